// Stand-in for the Unity engine's textures and its render-target path (Texture2D, RenderTexture,
// Graphics, GL), done on the CPU, and for WWW reading a local file, decoded with StbImageSharp.
using System;
using System.IO;
using StbImageSharp;

namespace UnityEngine
{
    public enum FilterMode
    {
        Bilinear,
        Trilinear
    }

    public enum TextureFormat
    {
        RGB24,
        RGBA32,
        ARGB32
    }

    public class Texture : Object
    {
        public int width { get; private set; }
        public int height { get; private set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        internal Color[] _Pixels;

        internal void Allocate(int width, int height)
        {
            this.width = width;
            this.height = height;
            _Pixels = new Color[width * height];
        }
    }

    /// <summary>
    /// Only mip level 0 is kept; rows run from the bottom of the image up.
    /// </summary>
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.format = format;
            Resize(width, height);
        }

        public TextureFormat format { get; }

        public bool Resize(int width, int height)
        {
            Allocate(width, height);
            return true;
        }

        public Color[] GetPixels(int miplevel)
        {
            return (Color[])_Pixels.Clone();
        }

        public void SetPixels(Color[] colors, int miplevel = 0)
        {
            Array.Copy(colors, _Pixels, _Pixels.Length);
        }

        /// <summary>
        /// u and v run from 0 to 1 over the image, pixel centres at (i + 0.5) / size; the edges clamp.
        /// </summary>
        public Color GetPixelBilinear(float u, float v)
        {
            float fx = u * width - 0.5f, fy = v * height - 0.5f;
            int x0 = (int)Math.Floor(fx), y0 = (int)Math.Floor(fy);
            Color bottom = Color.Lerp(Pixel(x0, y0), Pixel(x0 + 1, y0), fx - x0);
            Color top = Color.Lerp(Pixel(x0, y0 + 1), Pixel(x0 + 1, y0 + 1), fx - x0);
            return Color.Lerp(bottom, top, fy - y0);
        }

        private Color Pixel(int x, int y)
        {
            return _Pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];
        }

        /// <summary>
        /// Nothing to upload: the pixels are used where they are.
        /// </summary>
        public void Apply(bool updateMipmaps = true)
        {
        }

        /// <summary>
        /// Copies the rect of the active render target into this texture at destX, destY.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            RenderTexture target = RenderTexture.active;
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                    _Pixels[(destY + y) * width + destX + x] = target._Pixels[((int)source.y + y) * target.width + (int)source.x + x];
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            Allocate(width, height);
        }

        public static RenderTexture active { get; set; }
    }

    public static class Graphics
    {
        public static void SetRenderTarget(RenderTexture rt)
        {
            RenderTexture.active = rt;
        }

        /// <summary>
        /// Fills the part of the active target that the rect covers in the space GL.LoadPixelMatrix
        /// set, the texture upright (its top row at the rect's y) and sampled bilinearly.
        /// </summary>
        public static void DrawTexture(Rect screenRect, Texture texture)
        {
            RenderTexture target = RenderTexture.active;
            Texture2D source = (Texture2D)texture;
            for (int py = 0; py < target.height; py++)
                for (int px = 0; px < target.width; px++)
                {
                    float x = GL._Left + (px + 0.5f) / target.width * (GL._Right - GL._Left);
                    float y = GL._Bottom + (py + 0.5f) / target.height * (GL._Top - GL._Bottom);
                    float u = (x - screenRect.x) / screenRect.width;
                    float v = 1f - (y - screenRect.y) / screenRect.height;
                    if (u >= 0f && u <= 1f && v >= 0f && v <= 1f)
                        target._Pixels[py * target.width + px] = source.GetPixelBilinear(u, v);
                }
        }
    }

    public static class GL
    {
        internal static float _Left, _Right = 1f, _Bottom, _Top = 1f;

        /// <summary>
        /// left and right are the target's left and right edges, bottom and top its bottom and top.
        /// </summary>
        public static void LoadPixelMatrix(float left, float right, float bottom, float top)
        {
            _Left = left;
            _Right = right;
            _Bottom = bottom;
            _Top = top;
        }

        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor)
        {
            if (clearColor)
                Array.Fill(RenderTexture.active._Pixels, backgroundColor);
        }
    }

    /// <summary>
    /// Reads a file:// URL at once; error is set when the file is missing or no image.
    /// </summary>
    public class WWW : IDisposable
    {
        private readonly ImageResult _Image;

        public WWW(string url)
        {
            try
            {
                _Image = ImageResult.FromMemory(File.ReadAllBytes(url.Replace("file://", "")), ColorComponents.RedGreenBlueAlpha);
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public string error { get; }

        /// <summary>
        /// A new texture of the photo each time.
        /// </summary>
        public Texture2D texture
        {
            get
            {
                var texture = new Texture2D(_Image.Width, _Image.Height, _Image.SourceComp == ColorComponents.RedGreenBlueAlpha ? TextureFormat.RGBA32 : TextureFormat.RGB24, false);
                LoadImageIntoTexture(texture);
                return texture;
            }
        }

        public void LoadImageIntoTexture(Texture2D texture)
        {
            texture.Resize(_Image.Width, _Image.Height);
            for (int y = 0; y < _Image.Height; y++)
                for (int x = 0; x < _Image.Width; x++)
                {
                    int i = ((_Image.Height - 1 - y) * _Image.Width + x) * 4;
                    byte[] d = _Image.Data;
                    texture._Pixels[y * _Image.Width + x] = new Color(d[i] / 255f, d[i + 1] / 255f, d[i + 2] / 255f, d[i + 3] / 255f);
                }
        }

        public void Dispose()
        {
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Nothing to do: the runtime's collector frees unused textures.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }
    }
}
