/*
 * Checks the wall scene. Keys with a trailing number address frames by 1-based number, and
 * Device.Frame(n) reads Frames[n - 1]. Group keys reach every frame. The wall options change the
 * wall materials and texts. Photo events load, downscale and restore images, and the frame's
 * aspect preset follows its photo and orientation. AssertPreset compares only the image's rotation
 * and scale.
 */
using UnityEngine;
using Xunit;
using Wallpaper = LostPolygon.uLiveWallpaper.LiveWallpaper;

public class WallTests
{
    [Fact]
    public void FrameLookComesFromTheArraysForItsOwnFrameAndGroupsReachEveryFrame()
    {
        Device.Launch();
        FramesManagerWall wall = FramesManagerWall.Instance;
        Device.Apply("frame_model_2=3", "frame_texture_3=2", "image_background_1=2");

        // frame_model_2=3 gives frame 2 FrameModels[3]. Frame 1 keeps FrameModels[0], so one
        // frame's key leaves the others alone.
        Assert.Same(wall.FrameModels[3], Device.Frame(2)._References.FrameModel.mesh);
        Assert.Same(wall.FrameModels[0], Device.Frame(1)._References.FrameModel.mesh);
        Assert.Same(wall.FrameTextures[2], Device.Frame(3)._References.FrameTexture.material);
        Assert.Same(wall.ImageBackgrounds[2], Device.Frame(1)._References.ImageBackground.material);

        Device.Apply("frames_model=4", "frames_texture=1", "images_background=1");
        foreach (FrameControllerWall frame in wall.Frames)
        {
            Assert.Same(wall.FrameModels[4], frame._References.FrameModel.mesh);
            Assert.Same(wall.FrameTextures[1], frame._References.FrameTexture.material);
            Assert.Same(wall.ImageBackgrounds[1], frame._References.ImageBackground.material);
        }
        // The group value is also written to each frame's own key, as frame 3's saved "4" shows.
        Assert.Equal("4", Wallpaper.Preferences.GetString("frame_model_3", null));
    }

    [Fact]
    public void ShowFrameNumberShowsOrHidesEveryNumber()
    {
        Device.Launch();
        Assert.All(FramesManagerWall.Instance.Frames, f => Assert.False(f._References.Canvas.activeSelf));
        Device.Apply("show_frame_number=true");
        Assert.All(FramesManagerWall.Instance.Frames, f => Assert.True(f._References.Canvas.activeSelf));
    }

    [Fact]
    public void WallTakesColourFresnelNormalMapAndTexts()
    {
        Device.Launch();
        FramesManagerWall wall = FramesManagerWall.Instance;
        Device.Apply("wall_color=2", "wall_fresnel=0", "wall_normalmap=1", "wall_text_2=Hello");

        Assert.All(wall.Wall, w => Assert.Same(wall.WallsMat[2], w.material));
        // Fresnel and normal-map values are set on every wall material, not only on the one in
        // use.
        Assert.All(wall.WallsMat, m => Assert.Equal(0f, m.GetFloat("_Fresnel")));
        Assert.All(wall.WallsMat, m => Assert.Same(wall.WallsNormals[1], m.GetTexture("_BumpMap")));
        // wall_text_2 changes only the second text; the first keeps "Home".
        Assert.Equal(new[] { "Home", "Hello" }, new[] { wall.WallText[0].text, wall.WallText[1].text });

        // Option 2 gives a _Fresnel of 1, so the option is not the float itself.
        Device.Apply("wall_fresnel=2");
        Assert.All(wall.WallsMat, m => Assert.Equal(1f, m.GetFloat("_Fresnel")));
    }

    [Fact]
    public void PhotoEventShowsTheCanvasDownscalesAndComesBackAfterRestart()
    {
        Device.Launch();
        GameObject canvas = FramesManagerWall.Instance._CanvasLoading;
        // The event is sent directly, and the loading canvas shows at once, before any frame runs.
        Wallpaper.SendCustomEvent("image_2", Device.Photo(2000, 1500));
        Assert.True(canvas.activeSelf);

        Program.RunFrames(2);
        Assert.False(canvas.activeSelf);
        Texture2D photo = Device.Frame(2).Image;
        // 2000 by 1500 comes down to 1024 by 768: the longer side becomes 1024 and the 4:3 ratio
        // is kept.
        Assert.Equal((1024, 768), (photo.width, photo.height));
        // Frame 2's photo is the main texture of Images[1].
        Assert.Same(photo, FramesManagerWall.Instance.Images[1].mainTexture);

        Device.Apply("restart");
        // After the restart, frame 2 reloads its photo at the same size, and frame 1, which never
        // had one, stays null.
        Assert.Equal((1024, 768), (Device.Frame(2).Image.width, Device.Frame(2).Image.height));
        Assert.Null(Device.Frame(1).Image);
    }

    [Fact]
    public void PhotoThatCannotBeReadIsLoggedAndTheFrameKeepsItsPhoto()
    {
        Device.Launch();
        Device.Apply("event:image_1=" + Device.Photo(600, 1000));
        Texture2D kept = Device.Frame(1).Image;

        // The unreadable path appears in single quotes in the log, the loading canvas stays
        // hidden, and the same texture instance stays on the frame.
        string log = Device.Log("event:image_1=/nonexistent/photo.jpg");
        Assert.Contains("'/nonexistent/photo.jpg'", log);
        Assert.False(FramesManagerWall.Instance._CanvasLoading.activeSelf);
        Assert.Same(kept, Device.Frame(1).Image);

        // LoadImage.Load(2) must log the expected path and leave the canvas hidden as well.
        Assert.Contains("/storage/emulated/0/DCIM/Camera/IMG_20160823_115101.jpg", Device.Log("LoadImage.Load(2)"));
        Assert.False(FramesManagerWall.Instance._CanvasLoading.activeSelf);
    }

    [Fact]
    public void FrameTakesThePresetNearestItsPhotosRatio()
    {
        Device.Launch();
        FramesManagerWall wall = FramesManagerWall.Instance;
        FrameControllerWall frame = Device.Frame(1);
        // 600 by 1000 gives 0.6, which is 0.0375 from 9:16 (0.5625) and 0.15 from 3:4 (0.75), so
        // 9:16 is chosen.
        Device.Apply("event:image_1=" + Device.Photo(600, 1000));
        Assert.Equal((600, 1000), (frame.Image.width, frame.Image.height));
        AssertPreset(wall.AspectRatio9x16, frame);

        Device.Apply("event:image_1=" + Device.Photo(900, 1200));
        AssertPreset(wall.AspectRatio3x4, frame);
        // FrameControllerWall[0] is frame 1. With the same 3:4 photo, the horizontal orientation
        // switches the preset to 4:3.
        Device.Apply("FrameControllerWall[0].FrameOrientation=Horizontal");
        AssertPreset(wall.AspectRatio4x3, frame);
        Device.Apply("event:image_1=" + Device.Photo(1600, 900));
        AssertPreset(wall.AspectRatio16x9, frame);
    }

    [Fact]
    public void OrientationSizeAndNumberApplyToTheFrame()
    {
        Device.Reset();
        Program.Launch();
        // Frame 1 starts with the number that a frame has before the inspector sets one.
        WallpaperScene.Serialize(Device.Frame(1), "_FrameNumber", WallpaperScene.Field(typeof(FrameControllerWall), "_FrameNumber").GetValue(new FrameControllerWall()));
        Program.RunFrames(Program.Frames);
        FramesManagerWall wall = FramesManagerWall.Instance;
        Assert.Equal("1", Device.Frame(1)._References.Number.text);
        Assert.Same(wall.Images[0], Device.Frame(1)._References.Image.material);
        FrameControllerWall frame = Device.Frame(2);
        Assert.Equal("2", frame._References.Number.text);
        Assert.Same(wall.Images[1], frame._References.Image.material);

        // FrameControllerWall[1] is frame 2. FrameNumber=3 moves it to Images[2] and the number
        // "3".
        Device.Apply("event:image_2=" + Device.Photo(1600, 900), "FrameControllerWall[1].FrameOrientation=Horizontal",
            "FrameControllerWall[1].FrameSize=M", "FrameControllerWall[1].FrameNumber=3");
        Assert.Equal(90f, frame.transform.localEulerAngles.z, 3);
        // The canvas at 270 degrees inside a frame turned 90 adds up to a full turn, so the number
        // stays upright.
        Assert.Equal(270f, frame._References.Canvas.transform.localEulerAngles.z, 3);
        AssertPreset(wall.AspectRatio16x9, frame);
        // Size M scales the frame to 1.2 in x and y and leaves z at 1.
        Assert.Equal(new Vector3(1.2f, 1.2f, 1f), frame.transform.localScale);
        Assert.Same(wall.Images[2], frame._References.Image.material);
        Assert.Same(frame.Image, wall.Images[2].mainTexture);
        Assert.Equal("3", frame._References.Number.text);
    }

    /// <summary>
    /// Only the image transform's local rotation and scale are compared with the preset; position
    /// is not checked.
    /// </summary>
    private static void AssertPreset(Transform preset, FrameControllerWall frame)
    {
        Assert.Equal(preset.localRotation, frame._References.ImageTransform.localRotation);
        Assert.Equal(preset.localScale, frame._References.ImageTransform.localScale);
    }
}
