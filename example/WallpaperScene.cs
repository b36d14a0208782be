/*
 * Creates the whole wallpaper scene in code. Twelve inactive roots hold the camera and its
 * effects, the three-frame wall with its presets and two walls, the single frame with its presets,
 * the skies, the dust and floral objects, the wallpaper helpers, and one component per preference.
 * References are assigned directly, or through Serialize and Field for serialized fields set by
 * name; Program also uses those two methods to edit fields. The roots are activated only after
 * everything is wired, in creation order, with Preferences last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LiveWallpaper.Preferences;
using LostPolygon.uLiveWallpaper;
using mset;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The wallpaper's scene, set up in code as the engine's loader would: every root is built
/// inactive, the serialized fields are filled, then the roots are activated in order, so that each
/// Awake finds what it looks for. Meshes, materials and textures are blank placeholders whose names
/// tell them apart.
/// </summary>
public static class WallpaperScene
{
    public static void Build()
    {
        var roots = new List<GameObject>();
        // Each root is created inactive and recorded in roots, so components added under it stay
        // inactive until the final loop. Objects made by Child are never recorded and wake with
        // their root.
        GameObject Root(string name)
        {
            var root = new GameObject(name);
            root.SetActive(false);
            roots.Add(root);
            return root;
        }

        // There is one placeholder per enum name, in enum order, so index n of these arrays
        // carries the name of the enum's nth member. The wall and the single frame share these
        // arrays.
        Mesh[] models = Enum.GetNames(typeof(FrameModel)).Select(n => new Mesh { name = n }).ToArray();
        Material[] textures = Enum.GetNames(typeof(FrameTexture)).Select(n => new Material { name = n }).ToArray();
        Material[] backgrounds = Materials("Background", 3);

        GameObject camera = Root("Main Camera");
        // The camera is 5 units back and 1.5 up, level with the wall frames' centres at y 1.5.
        camera.transform.localPosition = new Vector3(0f, 1.5f, -5f);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraManager>();
        camera.AddComponent<TapToStartAutoCamera>();
        camera.AddComponent<CameraLookAround>();
        camera.AddComponent<FXAA>();
        camera.AddComponent<FxPro>();
        camera.AddComponent<DirtyLensFlare>();
        GameObject blurCamera = Child(camera, "Blur Camera");
        blurCamera.AddComponent<FxPro>();
        // The blur camera is switched off on its own, so activating the camera root later leaves
        // it and its FxPro inactive.
        blurCamera.SetActive(false);

        GameObject wall = Root("Frames Wall");
        var wallManager = wall.AddComponent<FramesManagerWall>();
        for (int number = 1; number <= 3; number++)
        {
            GameObject frame = Child(wall, "Frame " + number);
            // Frames 1, 2 and 3 sit at x -2.5, 0 and 2.5, at z 0.8, which is 0.2 in front of the
            // back wall at z 1.
            frame.transform.localPosition = new Vector3((number - 2) * 2.5f, 1.5f, 0.8f);
            GameObject model = Child(frame, "Model"), image = Child(frame, "Image"), canvas = Child(frame, "Canvas");
            var controller = frame.AddComponent<FrameControllerWall>();
            controller._References = new FrameControllerWall.References
            {
                FrameModel = model.AddComponent<MeshFilter>(),
                FrameTexture = model.AddComponent<MeshRenderer>(),
                Image = image.AddComponent<MeshRenderer>(),
                ImageBackground = Child(frame, "Background").AddComponent<MeshRenderer>(),
                Number = Child(canvas, "Number").AddComponent<Text>(),
                Canvas = canvas,
                ImageTransform = image.transform,
            };
            // The frame number goes through Serialize rather than a public member, and it counts
            // from 1.
            Serialize(controller, "_FrameNumber", number);
        }
        GameObject presets = Root("Wall Presets");
        // The wall presets make landscape ratios by rotating, not by swapping scales. 4x3 and 16x9
        // reuse the 3x4 and 9x16 scales turned -90 degrees about Z, so 0.75 wide by 1 high becomes
        // 1 wide by 0.75 high.
        wallManager.AspectRatio3x4 = Preset(presets, "3x4", 0f, 0.75f, 1f);
        wallManager.AspectRatio9x16 = Preset(presets, "9x16", 0f, 0.5625f, 1f);
        wallManager.AspectRatio4x3 = Preset(presets, "4x3", -90f, 0.75f, 1f);
        wallManager.AspectRatio16x9 = Preset(presets, "16x9", -90f, 0.5625f, 1f);
        wallManager.FrameModels = models;
        wallManager.FrameTextures = textures;
        wallManager.ImageBackgrounds = backgrounds;
        wallManager.Images = Materials("Image", 3);
        wallManager.WallsMat = Materials("Wall", 3);
        // Two 1x1 RGBA textures named Normal 1 and Normal 2 stand for the normal maps.
        wallManager.WallsNormals = Enumerable.Range(1, 2).Select(i => new Texture2D(1, 1, TextureFormat.RGBA32, false) { name = "Normal " + i }).ToArray();
        // Both walls start with WallsMat[0]. The back wall comes first in Wall and also holds the
        // two wall texts.
        MeshRenderer backWall = Wall(Root("Back Wall"), new Vector3(0f, 2.5f, 1f), 0f, wallManager.WallsMat[0]);
        wallManager.Wall = new[] { backWall, Wall(Root("Side Wall"), new Vector3(-6f, 2.5f, -2f), -90f, wallManager.WallsMat[0]) };
        wallManager.WallText = new[] { Child(backWall.gameObject, "Wall Text 1").AddComponent<Text>(), Child(backWall.gameObject, "Wall Text 2").AddComponent<Text>() };
        // The loading canvas is not made through Root, so it has no parent and stays inactive
        // after the final loop.
        wallManager._CanvasLoading = new GameObject("Loading Canvas");
        wallManager._CanvasLoading.SetActive(false);

        GameObject single = Root("Single Frame");
        var manager = single.AddComponent<FramesManager>();
        GameObject singleFrame = Child(single, "Frame");
        GameObject singleCanvas = Child(singleFrame, "Canvas");
        // This canvas is switched off on its own, so the single frame's numbers start hidden even
        // after its root wakes.
        singleCanvas.SetActive(false);
        // The frame's own layout uses the same 0.75 by 1 numbers as the AspectRatio_3x4 preset
        // below.
        AspectRatio parts = Parts(singleFrame, 0.75f, 1f);
        var frameController = singleFrame.AddComponent<FrameController>();
        frameController._References = new FrameController.References
        {
            AspectRatio = parts,
            FrameModel = parts.ModelTransform.gameObject.AddComponent<MeshFilter>(),
            FrameTexture = parts.ModelTransform.gameObject.AddComponent<MeshRenderer>(),
            ImageFront = parts.ImageFrontTransform.gameObject.AddComponent<MeshRenderer>(),
            ImageBack = parts.ImageBackTransform.gameObject.AddComponent<MeshRenderer>(),
            ImageBackground = parts.ImageBackgroundTransform.gameObject.AddComponent<MeshRenderer>(),
            NumberFront = Child(singleCanvas, "Number Front").AddComponent<Text>(),
            NumberBack = Child(singleCanvas, "Number Back").AddComponent<Text>(),
            Canvas = singleCanvas,
        };
        // Unlike the wall presets, these presets swap width and height for the landscape ratios;
        // for example 4x3 is 1 by 0.75.
        GameObject singlePresets = Root("Single Presets");
        manager.AspectRatio_3x4 = Parts(Child(singlePresets, "3x4"), 0.75f, 1f);
        manager.AspectRatio_4x3 = Parts(Child(singlePresets, "4x3"), 1f, 0.75f);
        manager.AspectRatio_9x16 = Parts(Child(singlePresets, "9x16"), 0.5625f, 1f);
        manager.AspectRatio_16x9 = Parts(Child(singlePresets, "16x9"), 1f, 0.5625f);
        manager.FrameModels = models;
        manager.FrameTextures = textures;
        manager.ImageBackgrounds = backgrounds;
        // The single frame gets twenty front and twenty back photo materials, while the wall has
        // three images.
        manager.ImagesFront = Materials("Front", 20);
        manager.ImagesBack = Materials("Back", 20);
        manager.Frames = new[] { frameController };
        // Before activation, the single frame's renderers are filled with index 0 of each array
        // and both numbers read 1.
        FrameController.References references = frameController._References;
        references.FrameModel.mesh = models[0];
        references.FrameTexture.material = textures[0];
        references.ImageBackground.material = backgrounds[0];
        references.ImageFront.material = manager.ImagesFront[0];
        references.ImageBack.material = manager.ImagesBack[0];
        references.NumberFront.text = references.NumberBack.text = "1";

        GameObject skies = Root("Skies");
        skies.AddComponent<SkyManager>();
        // The Day and Night skies are handed to the Background preference in that order.
        Sky[] sky = { Child(skies, "Day Sky").AddComponent<Sky>(), Child(skies, "Night Sky").AddComponent<Sky>() };
        // Dust and Floral are empty roots that their preferences show or hide; Floral also gets a
        // RotateItself with speed 20.
        GameObject dust = Root("Dust");
        GameObject floral = Root("Floral");
        floral.AddComponent<RotateItself>().speed = 20f;
        GameObject wallpaper = Root("Wallpaper");
        var tapToOpenSettings = wallpaper.AddComponent<TapToOpenSettings>();
        wallpaper.AddComponent<FPSDisplay>();
        wallpaper.AddComponent<SetResolution>();
        wallpaper.AddComponent<LoadImage>();

        GameObject preferences = Root("Preferences");
        // FramesModel, FramesTexture and FramesImageBackground each get their own object, which
        // then parents the per-frame preferences for frames 1 to 3.
        GameObject framesModel = Preference<FramesModel, string>(preferences, "0").gameObject;
        GameObject framesTexture = Preference<FramesTexture, string>(preferences, "0").gameObject;
        GameObject framesImageBackground = Preference<FramesImageBackground, string>(preferences, "0").gameObject;
        for (int number = 1; number <= 3; number++)
        {
            Preference<FrameModelType, string>(framesModel, "0").frameIndex = number;
            Preference<FrameTextureType, string>(framesTexture, "0").frameIndex = number;
            Preference<FrameImageBackground, string>(framesImageBackground, "0").frameIndex = number;
            // FrameLoadImage has no group object; one per frame sits directly under Preferences.
            Preference<FrameLoadImage, bool>(preferences, false).frameIndex = number;
        }
        Preference<ShowFrameNumber, bool>(preferences, false);
        Preference<WallColor, string>(preferences, "0");
        Preference<WallFresnel, string>(preferences, "1");
        Preference<WallNormalMap, string>(preferences, "0");
        // Two WallText preferences, with textIndex 1 and 2, default to Home and Sweet home.
        Preference<WallText, string>(preferences, "Home").textIndex = 1;
        Preference<WallText, string>(preferences, "Sweet home").textIndex = 2;
        Preference<Background, string>(preferences, "0").Skies = sky;
        Preference<Blur, bool>(preferences, true);
        Preference<Fxaa, bool>(preferences, true);
        Preference<SunFlare, bool>(preferences, true);
        Preference<Dust, bool>(preferences, true).DustObject = dust;
        Preference<Floral, bool>(preferences, true).FloralObject = floral;
        // DoubleTap is given the Wallpaper root's TapToOpenSettings through its _DoubleTap field.
        Serialize(Preference<DoubleTap, bool>(preferences, true), "_DoubleTap", tapToOpenSettings);
        Preference<UseGyro, bool>(preferences, true);
        Preference<CalibrateGyroscope, bool>(preferences, false);
        // Each default's type must match the preference's PreferenceBase<TValue>, so indexes and
        // the frame rate 60 are given as text.
        Preference<FrameRate, string>(preferences, "60");

        // Roots are activated in creation order, so Preferences, the last root, becomes active
        // after every manager, frame, sky and object it refers to.
        foreach (GameObject root in roots)
            root.SetActive(true);
    }

    /// <summary>
    /// Sets a serialized field, private ones of base classes too, as the engine's loader does.
    /// </summary>
    public static void Serialize(object target, string field, object value)
    {
        // The field is looked up on the object's runtime type. When no type in the chain declares
        // it, Field throws MissingMemberException.
        Field(target.GetType(), field).SetValue(target, value);
    }

    public static FieldInfo Field(Type type, string name)
    {
        // The loop walks from the given type up through its base types, because GetField with
        // NonPublic does not return private fields declared on a base class. The first type that
        // declares the name wins, so a subclass field hides a base field of the same name.
        for (Type t = type; t != null; t = t.BaseType)
        {
            FieldInfo field = t.GetField(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (field != null)
                return field;
        }
        // This is reached when no class in the chain declares the name. Program's Edit gets here
        // for an unknown member once no property has matched.
        throw new MissingMemberException(type.Name, name);
    }

    private static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    private static Material[] Materials(string name, int count)
    {
        // Names count from 1; for example, Materials("Wall", 3) gives Wall 1, Wall 2 and Wall 3.
        return Enumerable.Range(1, count).Select(i => new Material { name = name + " " + i }).ToArray();
    }

    private static T Preference<T, TValue>(GameObject parent, TValue defaultValue) where T : PreferenceBase<TValue>
    {
        // The child object takes the preference type's name, such as ShowFrameNumber, and the
        // generic constraint ties the default's type to the preference's TValue.
        T preference = Child(parent, typeof(T).Name).AddComponent<T>();
        Serialize(preference, "_DefaultValue", defaultValue);
        return preference;
    }

    private static Transform Preset(GameObject parent, string name, float rotation, float scaleX, float scaleY)
    {
        Transform preset = Child(parent, name).transform;
        // The preset turns about Z only, and its depth scale stays 1.
        preset.localEulerAngles = new Vector3(0f, 0f, rotation);
        preset.localScale = new Vector3(scaleX, scaleY, 1f);
        return preset;
    }

    /// <summary>
    /// A frame's four parts laid out for a width to height ratio: the photos a little inside the
    /// model, the back one turned round.
    /// </summary>
    private static AspectRatio Parts(GameObject frame, float width, float height)
    {
        var parts = new AspectRatio
        {
            ModelTransform = Child(frame, "Model").transform,
            ImageFrontTransform = Child(frame, "Image Front").transform,
            ImageBackTransform = Child(frame, "Image Back").transform,
            ImageBackgroundTransform = Child(frame, "Image Background").transform,
        };
        // Worked example for 0.75 by 1: the model is 0.75x1, the photos are 0.675x0.9 and the
        // background is 0.7125x0.95.
        parts.ModelTransform.localScale = new Vector3(width, height, 1f);
        parts.ImageFrontTransform.localScale = parts.ImageBackTransform.localScale = new Vector3(width * 0.9f, height * 0.9f, 1f);
        // The front photo moves 0.02 toward -Z and the back photo 0.02 toward +Z; the background
        // stays at the model's centre.
        parts.ImageFrontTransform.localPosition = new Vector3(0f, 0f, -0.02f);
        parts.ImageBackTransform.localPosition = new Vector3(0f, 0f, 0.02f);
        parts.ImageBackTransform.localEulerAngles = new Vector3(0f, 180f, 0f);
        parts.ImageBackgroundTransform.localScale = new Vector3(width * 0.95f, height * 0.95f, 1f);
        return parts;
    }

    private static MeshRenderer Wall(GameObject wall, Vector3 position, float turn, Material material)
    {
        wall.transform.localPosition = position;
        wall.transform.localEulerAngles = new Vector3(0f, turn, 0f);
        // Each wall is a 12 by 6 slab, 0.2 thick, with a BoxCollider. The turn is about Y, so the
        // side wall turned -90 stands at x -6 facing along the X axis.
        wall.transform.localScale = new Vector3(12f, 6f, 0.2f);
        wall.AddComponent<BoxCollider>();
        MeshRenderer renderer = wall.AddComponent<MeshRenderer>();
        renderer.material = material;
        return renderer;
    }
}
