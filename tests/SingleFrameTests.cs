/*
 * Checks the single-frame scene. Each FrameController option must select the element of the
 * FramesManager array it names, or copy the named aspect preset's transforms. FramesManager's own
 * options must reach the first frame.
 */
using UnityEngine;
using Xunit;

public class SingleFrameTests
{
    [Fact]
    public void FrameControllerTakesEachOptionFromFramesManager()
    {
        Device.Launch();
        FramesManager manager = FramesManager.Instance;
        FrameController frame = manager.Frames[0];
        // _References holds the renderers, texts and transforms that the options change.
        FrameController.References parts = frame._References;
        string photo = Device.Photo(8, 6);
        // Frame3 is checked below as index 2 and the number "3". ModelType2 is checked as
        // FrameModels[1]. White is checked as FrameTextures[2]. ImageBackground=2 is checked as
        // ImageBackgrounds[2].
        Device.Apply("FrameController.ImageFront=" + photo, "FrameController.ImageBack=" + photo, "FrameController.FrameNumber=Frame3",
            "FrameController.ShowFrameNumber=true", "FrameController.AspectRatio=_16x9", "FrameController.FrameModel=ModelType2",
            "FrameController.FrameTexture=White", "FrameController.ImageBackground=2");

        Assert.Same(manager.ImagesFront[2], parts.ImageFront.material);
        Assert.Same(manager.ImagesBack[2], parts.ImageBack.material);
        Assert.NotNull(frame.ImageFront);
        // The loaded photo becomes the main texture of the front and back materials chosen by the
        // frame number.
        Assert.Same(frame.ImageFront, parts.ImageFront.material.mainTexture);
        Assert.Same(frame.ImageBack, parts.ImageBack.material.mainTexture);
        Assert.Equal(("3", "3"), (parts.NumberFront.text, parts.NumberBack.text));
        // ShowFrameNumber shows the canvas that carries the number texts.
        Assert.True(parts.Canvas.activeSelf);
        Assert.Same(manager.FrameModels[1], parts.FrameModel.mesh);
        Assert.Same(manager.FrameTextures[2], parts.FrameTexture.material);
        Assert.Same(manager.ImageBackgrounds[2], parts.ImageBackground.material);

        AspectRatio preset = manager.AspectRatio_16x9, own = parts.AspectRatio;
        // The frame's own transforms must take the preset's position, rotation and scale, one pair
        // at a time.
        foreach ((Transform target, Transform source) in new[] { (own.ModelTransform, preset.ModelTransform), (own.ImageFrontTransform, preset.ImageFrontTransform),
            (own.ImageBackTransform, preset.ImageBackTransform), (own.ImageBackgroundTransform, preset.ImageBackgroundTransform) })
            Assert.Equal((source.localPosition, source.localRotation, source.localScale), (target.localPosition, target.localRotation, target.localScale));
    }

    [Fact]
    public void FramesManagerShowsNumbersAndPutsThePhotoAt1024OnTheFirstFront()
    {
        Device.Launch();
        // The 300 by 200 photo is expected at 1024 by 1024 on the first frame's front, so its
        // ratio is not kept.
        Device.Apply("FramesManager.ShowFrameNumber=true", "FramesManager.SetImage(" + Device.Photo(300, 200) + ")");
        FrameController frame = FramesManager.Instance.Frames[0];
        Assert.True(frame._References.Canvas.activeSelf);
        Assert.Equal((1024, 1024), (frame.ImageFront.width, frame.ImageFront.height));
    }
}
