/*
 * Checks screen-level helpers: the FPS labels and frame cap, the render resolution through
 * rotations, RotateItself, the three TextureScaler entry points, and how PlayerPrefsBool reads
 * stored integers.
 */
using UnityEngine;
using Xunit;

public class ScreenTests
{
    [Fact]
    public void FpsDisplayDrawsBothRatesRestartsTheAverageEvery4SecondsAndUnlimitedLiftsTheCap()
    {
        // Launch without the warm-up frames, so the FPS timing starts at the first frame.
        Device.Reset();
        Program.Launch();
        Engine.RunFrame();
        float started = Time.time;
        Assert.Matches(@"^\d+ fps$", GUI.Labels[0]);
        Assert.Matches(@"^[1-9]\d* avg fps$", GUI.Labels[1]);
        // The loop stops once the average label reads "0 avg fps", which is the restart. The
        // 5-second bound stops the loop if no restart ever shows up.
        while (Time.time < started + 5f && GUI.Labels[1] != "0 avg fps")
            Engine.RunFrame();
        Assert.InRange(Time.time, started + 4f, started + 4.5f);

        // FrameRate is set while Unlimited is on, so the cap stays 0 until Unlimited is turned
        // off, and 45 then takes effect.
        Device.Apply("FPSDisplay.Unlimited=true", "FPSDisplay.FrameRate=45");
        Assert.Equal(0, Application.targetFrameRate);
        Device.Apply("FPSDisplay.Unlimited=false");
        Assert.Equal(45, Application.targetFrameRate);
    }

    [Fact]
    public void SetResolutionRendersAtHalfTheDisplayThroughRotations()
    {
        Device.Launch();
        Assert.Equal((540, 960), (Screen.width, Screen.height));
        // Each rotation swaps width and height. Upside-down portrait returns to 540 by 960.
        Device.Apply("turn=LandscapeLeft");
        Assert.Equal((960, 540), (Screen.width, Screen.height));
        Device.Apply("turn=PortraitUpsideDown");
        Assert.Equal((540, 960), (Screen.width, Screen.height));
    }

    [Fact]
    public void RotateItselfTurnsSpeedDegreesASecondAboutLocalY()
    {
        Device.Launch();
        var rotate = Object.FindObjectOfType<RotateItself>();
        Quaternion before = rotate.transform.localRotation;
        float start = Time.time;
        Program.RunFrames(Program.Frames);
        // Multiplying by the inverse of the start rotation gives the turn in the object's own
        // axes. eulerAngles.y falls between 0 and 360, so the check holds only while the turn
        // stays under a full circle.
        Vector3 turned = (Quaternion.Inverse(before) * rotate.transform.localRotation).eulerAngles;
        Assert.Equal(rotate.speed * (Time.time - start), turned.y, 2);
        Assert.Equal((0f, 0f), (turned.x, turned.z));
    }

    [Fact]
    public void TextureScalerGivesTheGradientAtTheNewSizeWithItsColoursInPlace()
    {
        // Pixel i sits at column i % 4 and row i / 4, with red = column / 3 and green = row / 3.
        // For example, i = 5 gives (1/3, 1/3).
        Texture2D Gradient()
        {
            var texture = new Texture2D(4, 4, TextureFormat.RGBA32, false);
            var pixels = new Color[16];
            for (int i = 0; i < 16; i++)
                pixels[i] = new Color(i % 4 / 3f, i / 4 / 3f, 0f, 1f);
            texture.SetPixels(pixels, 0);
            return texture;
        }
        Texture2D inPlace = Gradient();
        // scale changes the texture it is given, while ScaleTexture and scaled are checked on
        // their returned textures.
        TextureScaler.scale(inPlace, 2, 3);

        foreach (Texture2D scaled in new[] { TextureScaler.ScaleTexture(Gradient(), 2, 3), TextureScaler.scaled(Gradient(), 2, 3), inPlace })
        {
            Assert.Equal((2, 3), (scaled.width, scaled.height));
            // At width 2, index 1 is column 1 of row 0 and index 4 is column 0 of row 2. In Unity
            // row 0 is at the bottom, so index 4 lies higher.
            Color[] pixels = scaled.GetPixels(0);
            Assert.True(pixels[1].r > pixels[0].r && pixels[1].g == pixels[0].g, "red grows to the right");
            Assert.True(pixels[4].g > pixels[0].g && pixels[4].r == pixels[0].r, "green grows to the top");
        }
    }

    [Fact]
    public void PlayerPrefsBoolReadsOnlyOneAsTrueAndTheDefaultOnlyForAKeyNeverWritten()
    {
        // Only PlayerPrefs is cleared, because no scene is needed here.
        PlayerPrefs.DeleteAll();
        Assert.True(PlayerPrefsBool.GetBool("flag", true));
        PlayerPrefsBool.SetBool("flag", false);
        Assert.False(PlayerPrefsBool.GetBool("flag", true));
        PlayerPrefsBool.SetBool("flag", true);
        Assert.True(PlayerPrefsBool.GetBool("flag"));
        // A stored 2 reads false: only 1 counts as true, and the default true is ignored because
        // the key has been written.
        PlayerPrefs.SetInt("flag", 2);
        Assert.False(PlayerPrefsBool.GetBool("flag"));
    }
}
