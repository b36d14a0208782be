/*
 * Checks that preference keys reach the scene components they drive, that blur is applied only
 * after the first frame, and that a saved value survives a restart. Most tests begin with
 * Device.Launch; the blur test writes its value before the scene starts.
 */
using LiveWallpaper.Preferences;
using LostPolygon.uLiveWallpaper;
using mset;
using UnityEngine;
using Xunit;
using Wallpaper = LostPolygon.uLiveWallpaper.LiveWallpaper;

public class PreferenceTests
{
    [Fact]
    public void SceneOptionsReachTheirComponents()
    {
        Device.Launch();
        Device.Apply("sky_background=1", "fxaa=false", "sun_flare=false", "dust=false", "floral=false",
            "double_tap=false", "use_gyro=false", "frame_rate=24");

        // The value 1 picks Skies[1] from Background as the sky manager's global sky.
        Assert.Same(Object.FindObjectOfType<Background>().Skies[1], SkyManager.Get().GlobalSky);
        Assert.False(Object.FindObjectOfType<FXAA>().enabled);
        // FindObjectsOfTypeAll also returns inactive flares, so every one of them must be
        // disabled.
        Assert.All((DirtyLensFlare[])Object.FindObjectsOfTypeAll(typeof(DirtyLensFlare)), f => Assert.False(f.enabled));
        // Dust and floral hide their child objects rather than disabling their own components.
        Assert.False(Object.FindObjectOfType<Dust>().DustObject.activeSelf);
        Assert.False(Object.FindObjectOfType<Floral>().FloralObject.activeSelf);
        Assert.False(Object.FindObjectOfType<TapToOpenSettings>().enabled);
        Assert.False(Object.FindObjectOfType<CameraLookAround>().enabled);
        Assert.Equal(24, Application.targetFrameRate);
    }

    [Fact]
    public void BlurAppliesOnceTheFirstFrameHasEndedAndReachesTheInactiveFxPro()
    {
        // Reset and Program.Launch without the warm-up frames, so the state can be seen before the
        // first frame ends.
        Device.Reset();
        PlayerPrefsBool.SetBool("blur", false);
        Program.Launch();
        var fxPro = (FxPro[])Object.FindObjectsOfTypeAll(typeof(FxPro));
        // Both FxPro objects start enabled even though the saved blur value is false.
        Assert.Equal(2, fxPro.Length);
        Assert.All(fxPro, f => Assert.True(f.enabled));

        Engine.RunFrame();
        Assert.All(fxPro, f => Assert.False(f.enabled));
        Device.Apply("blur=true");
        Assert.All(fxPro, f => Assert.True(f.enabled));
    }

    [Fact]
    public void SavedValueWinsAfterRestartAndDisabledOrOtherKeysChangeNothing()
    {
        Device.Launch();
        // Before anything is set, the wallpaper preference already reads "0".
        Assert.Equal("0", Wallpaper.Preferences.GetString("wall_color", null));
        Device.Apply("wall_color=2", "restart");
        FramesManagerWall wall = FramesManagerWall.Instance;
        Assert.Same(wall.WallsMat[2], wall.Wall[0].material);
        Assert.Equal("2", Wallpaper.Preferences.GetString("wall_color", null));

        // With WallColor disabled, the new value neither changes the material nor overwrites the
        // saved "2".
        Object.FindObjectOfType<WallColor>().enabled = false;
        Device.Apply("wall_color=1");
        Assert.Same(wall.WallsMat[2], wall.Wall[0].material);
        Assert.Equal("2", PlayerPrefs.GetString("wall_color"));
    }
}
