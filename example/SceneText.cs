/*
 * Builds the end-of-run report by reading the live scene: each wall frame's parts, the single
 * frame's parts and layout transforms, the walls' materials, the wall texts and sky, which effect
 * components are on, the dust and floral objects, the frame rate, the camera pose, the screen and
 * the gyro offset. It reaches the scene through FramesManagerWall.Instance and
 * FramesManager.Instance, so WallpaperScene.Build must have run first. The three helpers at the
 * end only format values.
 */
using System.Linq;
using System.Text;
using LostPolygon.uLiveWallpaper;
using mset;
using UnityEngine;

/// <summary>
/// The scene as text, for the end of a run.
/// </summary>
public static class SceneText
{
    public static string Describe()
    {
        var text = new StringBuilder();
        // Frames are listed in the manager's own order, and each heading uses the frame's Number
        // text rather than its place in that list.
        foreach (FrameControllerWall frame in FramesManagerWall.Instance.Frames)
        {
            FrameControllerWall.References parts = frame._References;
            // The ?. operators leave an empty gap in the line where a mesh or material is not
            // assigned, instead of throwing.
            text.AppendLine($"Wall frame {parts.Number.text}: number {Shown(parts.Canvas.activeSelf)}, mesh {parts.FrameModel.mesh?.name}, frame {parts.FrameTexture.material?.name}, background {parts.ImageBackground.material?.name}, image {parts.Image.material?.name}, photo {Photo(parts.Image.material?.mainTexture)}");
            text.AppendLine($"  image rotation {parts.ImageTransform.localEulerAngles} scale {parts.ImageTransform.localScale}; frame rotation {frame.transform.localEulerAngles} scale {frame.transform.localScale}");
        }

        // Only the first single frame is reported, and Build gives that manager exactly one.
        FrameController.References single = FramesManager.Instance.Frames[0]._References;
        text.AppendLine($"Single frame: numbers {single.NumberFront.text} and {single.NumberBack.text} {Shown(single.Canvas.activeSelf)}, mesh {single.FrameModel.mesh?.name}, frame {single.FrameTexture.material?.name}, background {single.ImageBackground.material?.name}");
        text.AppendLine($"  front {single.ImageFront.material?.name} photo {Photo(single.ImageFront.material?.mainTexture)}, back {single.ImageBack.material?.name} photo {Photo(single.ImageBack.material?.mainTexture)}");
        // The four transforms of the frame's AspectRatio layout are printed under their object
        // names, such as Model or Image Front.
        foreach (Transform part in new[] { single.AspectRatio.ModelTransform, single.AspectRatio.ImageFrontTransform, single.AspectRatio.ImageBackTransform, single.AspectRatio.ImageBackgroundTransform })
            text.AppendLine($"  {part.gameObject.name}: position {part.localPosition} rotation {part.localEulerAngles} scale {part.localScale}");

        foreach (MeshRenderer wall in FramesManagerWall.Instance.Wall)
            text.AppendLine($"{wall.gameObject.name}: {wall.material.name}, _Fresnel {wall.material.GetFloat("_Fresnel")}, _BumpMap {wall.material.GetTexture("_BumpMap")?.name}");
        text.AppendLine("Wall texts: " + string.Join(", ", FramesManagerWall.Instance.WallText.Select(t => "\"" + t.text + "\"")));
        text.AppendLine("Sky: " + SkyManager.Get().GlobalSky?.gameObject.name);
        // FindObjectOfType picks one FXAA, one TapToOpenSettings and one CameraLookAround. All<T>
        // adds every FxPro and DirtyLensFlare, including those on inactive objects such as the
        // blur camera.
        text.AppendLine("On: " + string.Join(", ", new Behaviour[] { Object.FindObjectOfType<FXAA>(), Object.FindObjectOfType<TapToOpenSettings>(), Object.FindObjectOfType<CameraLookAround>() }
            .Concat(All<FxPro>()).Concat(All<DirtyLensFlare>()).Select(b => $"{b.GetType().Name} on {b.gameObject.name} {b.enabled}")));
        // These look up the Dust and Floral preference components and report whether the objects
        // they switch are active.
        text.AppendLine($"Objects: Dust {Object.FindObjectOfType<LiveWallpaper.Preferences.Dust>().DustObject.activeSelf}, Floral {Object.FindObjectOfType<LiveWallpaper.Preferences.Floral>().FloralObject.activeSelf}");
        text.AppendLine($"Target frame rate: {Application.targetFrameRate}; FPSDisplay drew: {string.Join(", ", GUI.Labels)}");

        Transform camera = Camera.main.transform;
        text.AppendLine($"Camera: position {camera.position} rotation {camera.rotation}");
        text.AppendLine($"Resolution: {Screen.width}x{Screen.height} on a {Screen.currentResolution.width}x{Screen.currentResolution.height} display, {Screen.orientation}");
        text.AppendLine("Gyro offset: " + GyroscopeManager.GyroDisplacement);
        return text.ToString();
    }

    private static string Shown(bool shown)
    {
        return shown ? "shown" : "hidden";
    }

    private static string Photo(Texture photo)
    {
        // A missing texture prints as none, and any other prints its size, for example 1024x768.
        return photo == null ? "none" : photo.width + "x" + photo.height;
    }

    private static T[] All<T>() where T : Object
    {
        return (T[])Object.FindObjectsOfTypeAll(typeof(T));
    }
}
