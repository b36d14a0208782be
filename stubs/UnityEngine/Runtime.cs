// Stand-in for the Unity engine's runtime services: Application, Time, Screen, Input, PlayerPrefs,
// Debug, GUI and SerializeField. The host sets the display and the device's input here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public static class Application
    {
        /// <summary>
        /// 0 or less: frames run as fast as they can.
        /// </summary>
        public static int targetFrameRate { get; set; } = -1;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum ScreenOrientation
    {
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        LandscapeRight = 4
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
    }

    public static class Screen
    {
        private static Resolution _Display;

        /// <summary>
        /// The display; the host sets it, and the rendered size follows until SetResolution.
        /// </summary>
        public static Resolution currentResolution
        {
            get { return _Display; }
            set
            {
                _Display = value;
                width = value.width;
                height = value.height;
            }
        }

        /// <summary>
        /// The size that is rendered.
        /// </summary>
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool fullScreen { get; set; } = true;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;

        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended
    }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    /// <summary>
    /// The host sets the touches and the acceleration each frame, as the device would.
    /// </summary>
    public static class Input
    {
        public static Touch[] touches { get; set; } = new Touch[0];
        public static Vector3 acceleration { get; set; }

        public static int touchCount
        {
            get { return touches.Length; }
        }
    }

    /// <summary>
    /// Kept in memory for the process, each value under its own type.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> _Values = new Dictionary<string, object>();

        public static bool HasKey(string key)
        {
            return _Values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            _Values.Clear();
        }

        public static void SetInt(string key, int value)
        {
            _Values[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Get(key, defaultValue);
        }

        public static void SetFloat(string key, float value)
        {
            _Values[key] = value;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Get(key, defaultValue);
        }

        public static void SetString(string key, string value)
        {
            _Values[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, defaultValue);
        }

        private static T Get<T>(string key, T defaultValue)
        {
            return _Values.TryGetValue(key, out object value) && value is T typed ? typed : defaultValue;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum TextAnchor
    {
        UpperLeft
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        public TextAnchor alignment { get; set; }
        public int fontSize { get; set; }
        public GUIStyleState normal { get; } = new GUIStyleState();
    }

    public static class GUI
    {
        internal static readonly List<string> _Labels = new List<string>();

        /// <summary>
        /// Not an engine call: the text of the labels drawn in the last frame, for the host to show.
        /// </summary>
        public static IReadOnlyList<string> Labels
        {
            get { return _Labels; }
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            _Labels.Add(text);
        }
    }
}
