using UnityEngine;

public class TextureScaler
{
    /// <summary>
    /// Returns a new texture. The source gets its filter mode changed and is uploaded as a side
    /// effect.
    /// </summary>
    public static Texture2D scaled(Texture2D src, int width, int height, FilterMode mode = FilterMode.Trilinear)
    {
        Rect texR = new Rect(0, 0, width, height);
        _gpu_scale(src, width, height, mode);

        //Get rendered data back to a new texture
        Texture2D result = new Texture2D(width, height, TextureFormat.ARGB32, true);
        result.Resize(width, height);
        // ReadPixels reads the active render target, which _gpu_scale left set to the scaled
        // RenderTexture.
        result.ReadPixels(texR, 0, 0, true);
        result.Apply(true);
        RenderTexture rtt = RenderTexture.active;
        RenderTexture.active = null;
        Object.Destroy(rtt);
        return result;
    }
    public static void scale(Texture2D tex, int width, int height, FilterMode mode = FilterMode.Trilinear)
    {
        Rect texR = new Rect(0, 0, width, height);
        _gpu_scale(tex, width, height, mode);

        //Get rendered data back into the texture
        tex.Resize(width, height);
        // Reads from the render target that _gpu_scale left active, then uploads with mipmaps.
        tex.ReadPixels(texR, 0, 0, true);
        tex.Apply(true);
        RenderTexture rtt = RenderTexture.active;
        RenderTexture.active = null;
        Object.Destroy(rtt);
    }

    /// <summary>
    /// Leaves the new RenderTexture as the active target so that the caller's ReadPixels reads the
    /// scaled image.
    /// </summary>
    static void _gpu_scale(Texture2D src, int width, int height, FilterMode fmode)
    {
        //We need the source texture in VRAM because we render with it
        src.filterMode = fmode;
        src.Apply(true);

        //Using RTT for best quality and performance. Thanks, Unity 5
        RenderTexture rtt = new RenderTexture(width, height, 32);
        Graphics.SetRenderTarget(rtt);

        //Setup 2D matrix in range 0..1, so nobody needs to care about sized
        GL.LoadPixelMatrix(0, 1, 1, 0);

        //Then clear & draw the texture to fill the entire RTT.
        GL.Clear(true, true, new Color(0, 0, 0, 0));
        // The rect is in the 0..1 space set above, so the source fills the whole target at any
        // size.
        Graphics.DrawTexture(new Rect(0, 0, 1, 1), src);
    }

    /// <summary>
    /// CPU path that samples the source bilinearly once per target pixel. The source must be
    /// readable.
    /// </summary>
    public static Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight)
    {
        Texture2D result = new Texture2D(targetWidth, targetHeight, source.format, true);
        // Only mip level 0 is filled here, and Apply() rebuilds the other levels.
        Color[] rpixels = result.GetPixels(0);
        float incX = 1.0f / targetWidth;
        float incY = 1.0f / targetHeight;
        for (int px = 0; px < rpixels.Length; px++)
        {
            // Pixels are row by row. With a 4x4 target, px 6 is column 2, row 1, sampled at u 0.5,
            // v 0.25.
            rpixels[px] = source.GetPixelBilinear(incX * ((float)px % targetWidth), incY * Mathf.Floor((float)px / targetWidth));
        }
        result.SetPixels(rpixels, 0);
        result.Apply();
        return result;
    }
}
