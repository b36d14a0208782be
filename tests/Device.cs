using System;
using System.IO;
using StbImageWriteSharp;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new device for each test: nothing saved, the gyro offset as at a fresh start, then the scene
/// loaded by the start program.
/// </summary>
static class Device
{
    public static void Reset()
    {
        Engine.UnloadScene();
        PlayerPrefs.DeleteAll();
        GyroscopeManager.GyroDisplacement = new Vector2(0f, -0.5f);
    }

    public static void Launch()
    {
        Reset();
        Program.Launch();
        Program.RunFrames(Program.Frames);
    }

    public static void Apply(params string[] arguments)
    {
        foreach (string argument in arguments)
            Program.Apply(argument);
    }

    /// <summary>
    /// What the arguments logged.
    /// </summary>
    public static string Log(params string[] arguments)
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            Apply(arguments);
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    /// <summary>
    /// A black PNG of that size in the temp folder.
    /// </summary>
    public static string Photo(int width, int height)
    {
        string path = Path.Combine(Path.GetTempPath(), $"photo_{width}x{height}.png");
        using (FileStream file = File.Create(path))
            new ImageWriter().WritePng(new byte[width * height * 3], width, height, ColorComponents.RedGreenBlue, file);
        return path;
    }

    public static FrameControllerWall Frame(int number)
    {
        return FramesManagerWall.Instance.Frames[number - 1];
    }
}
