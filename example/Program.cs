using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Wallpaper = LostPolygon.uLiveWallpaper.LiveWallpaper;
using UnityEngine;

/// <summary>
/// Does the host's part: loads the scene on a phone held upright, runs its frames, and takes the
/// settings screen's, the inspector's and the device's input from the arguments, in order.
/// </summary>
public static class Program
{
    /// <summary>
    /// Frames run after the scene loads and after each argument.
    /// </summary>
    public const int Frames = 5;

    private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static void Main(string[] args)
    {
        Launch();
        RunFrames(Frames);
        foreach (string argument in args)
            Apply(argument);
        Console.Write(SceneText.Describe());
    }

    /// <summary>
    /// The display is 1080x1920 Portrait, no finger is down, and the phone leans back at the
    /// default gyro offset; then the scene is loaded.
    /// </summary>
    public static void Launch()
    {
        Screen.currentResolution = new Resolution { width = 1080, height = 1920, refreshRate = 60 };
        Screen.orientation = ScreenOrientation.Portrait;
        Input.touches = new Touch[0];
        Input.acceleration = new Vector3(0f, -0.5f, -0.87f);
        WallpaperScene.Build();
    }

    public static void RunFrames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.RunFrame();
    }

    /// <summary>
    /// Applies one argument, then runs a few frames. One that can't be read is reported and skipped.
    /// </summary>
    public static void Apply(string argument)
    {
        try
        {
            if (!Run(argument))
            {
                Console.WriteLine("Skipped, not an argument: " + argument);
                return;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("Skipped " + argument + ": " + (e.InnerException ?? e).Message);
            return;
        }
        RunFrames(Frames);
    }

    private static bool Run(string argument)
    {
        Match match;
        if (argument == "restart")
        {
            Engine.UnloadScene();
            WallpaperScene.Build();
        }
        else if ((match = Regex.Match(argument, @"^event:(\w+)=(.*)$")).Success)
            Wallpaper.SendCustomEvent(match.Groups[1].Value, match.Groups[2].Value);
        else if ((match = Regex.Match(argument, @"^(tilt|tap|hold)=(.+)$")).Success)
        {
            float[] v = match.Groups[2].Value.Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
            if (match.Groups[1].Value == "tilt")
                Input.acceleration = new Vector3(v[0], v[1], v[2]);
            else
                Press(new Vector2(v[0], v[1]), match.Groups[1].Value == "tap" ? 0f : 0.5f);
        }
        else if ((match = Regex.Match(argument, @"^turn=(\w+)$")).Success)
            Turn(Enum.Parse<ScreenOrientation>(match.Groups[1].Value));
        else if ((match = Regex.Match(argument, @"^(\w+)(?:\[(\d+)\])?\.(\w+)\((.*)\)$")).Success)
            Call(Find(match), match.Groups[3].Value, match.Groups[4].Value);
        else if ((match = Regex.Match(argument, @"^(\w+)(?:\[(\d+)\])?\.(\w+)=(.*)$")).Success)
            Edit(Find(match), match.Groups[3].Value, match.Groups[4].Value);
        else if ((match = Regex.Match(argument, @"^(\w+)=(.*)$")).Success)
        {
            string value = match.Groups[2].Value;
            Wallpaper.ChangePreference(match.Groups[1].Value, value == "true" ? true : value == "false" ? false : value);
        }
        else
            return false;
        return true;
    }

    /// <summary>
    /// A finger goes down, stays still for the given seconds of frame time, and is lifted.
    /// </summary>
    private static void Press(Vector2 position, float seconds)
    {
        Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = position } };
        Engine.RunFrame();
        float start = Time.time;
        while (Time.time - start < seconds)
        {
            Input.touches = new[] { new Touch { phase = TouchPhase.Stationary, position = position } };
            Engine.RunFrame();
        }
        Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = position } };
        Engine.RunFrame();
        Input.touches = new Touch[0];
    }

    /// <summary>
    /// The display turns: width and height swap when it goes from portrait to landscape or back.
    /// </summary>
    private static void Turn(ScreenOrientation orientation)
    {
        Resolution display = Screen.currentResolution;
        bool landscape = orientation == ScreenOrientation.LandscapeLeft || orientation == ScreenOrientation.LandscapeRight;
        if (landscape != display.width > display.height)
            display = new Resolution { width = display.height, height = display.width, refreshRate = display.refreshRate };
        Screen.currentResolution = display;
        Screen.orientation = orientation;
    }

    /// <summary>
    /// TYPE or TYPE[I]: the I-th component of that type in the scene, inactive ones too, from 0.
    /// </summary>
    private static Component Find(Match match)
    {
        string name = match.Groups[1].Value;
        Type type = typeof(FramesManagerWall).Assembly.GetTypes().Concat(typeof(Component).Assembly.GetTypes())
            .First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
        int index = match.Groups[2].Success ? int.Parse(match.Groups[2].Value) : 0;
        return (Component)UnityEngine.Object.FindObjectsOfTypeAll(type)[index];
    }

    private static void Edit(Component component, string member, string value)
    {
        PropertyInfo property = component.GetType().GetProperty(member, Members);
        if (property != null)
            property.SetValue(component, Parse(value, property.PropertyType));
        else
        {
            FieldInfo field = WallpaperScene.Field(component.GetType(), member);
            field.SetValue(component, Parse(value, field.FieldType));
        }
    }

    /// <summary>
    /// A button: the method with one argument, or none for (); a returned IEnumerator runs as a
    /// coroutine of the component.
    /// </summary>
    private static void Call(Component component, string name, string argument)
    {
        int count = argument.Length == 0 ? 0 : 1;
        MethodInfo method = component.GetType().GetMethods(Members).First(m => m.Name == name && m.GetParameters().Length == count);
        object[] arguments = method.GetParameters().Select(p => Parse(argument, p.ParameterType)).ToArray();
        if (method.Invoke(component, arguments) is IEnumerator routine)
            ((MonoBehaviour)component).StartCoroutine(routine);
    }

    /// <summary>
    /// Enum names, numbers, true or false, text, or a file path for a Texture2D.
    /// </summary>
    private static object Parse(string value, Type type)
    {
        if (type.IsEnum)
            return Enum.Parse(type, value);
        if (type == typeof(Texture2D))
        {
            var www = new WWW("file://" + value);
            if (www.error != null)
                throw new ArgumentException(www.error);
            return www.texture;
        }
        return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }
}
