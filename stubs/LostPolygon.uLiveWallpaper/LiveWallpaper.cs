// Stand-in for uLiveWallpaper (LostPolygon), the Android live-wallpaper host: the wallpaper's
// shared preferences, the events that the settings screen raises, TapToOpenSettings and the
// IDontRunOnAwake marker. The settings screen itself is the host's: the start program and the tests
// play it through ChangePreference and SendCustomEvent.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LostPolygon.uLiveWallpaper
{
    public static class LiveWallpaper
    {
        public static event Action<string> PreferenceChanged;
        public static event Action<string, string> CustomEventReceived;

        public static LiveWallpaperPreferences Preferences { get; } = new LiveWallpaperPreferences();

        /// <summary>
        /// The settings screen's side, not the host's API: it stores a value and raises PreferenceChanged.
        /// </summary>
        public static void ChangePreference(string key, object value)
        {
            Preferences.StartEditing();
            Preferences.Set(key, value);
            Preferences.FinishEditing();
            PreferenceChanged?.Invoke(key);
        }

        /// <summary>
        /// The settings screen's side, not the host's API: it sends a custom event.
        /// </summary>
        public static void SendCustomEvent(string eventName, string eventData)
        {
            CustomEventReceived?.Invoke(eventName, eventData);
        }
    }

    /// <summary>
    /// A key-value store standing for the wallpaper's shared preferences. Writes since StartEditing
    /// take effect at FinishEditing; a value read under another type gives the default.
    /// </summary>
    public class LiveWallpaperPreferences
    {
        private readonly Dictionary<string, object> _Values = new Dictionary<string, object>();
        private readonly Dictionary<string, object> _Edits = new Dictionary<string, object>();

        public void StartEditing()
        {
            _Edits.Clear();
        }

        public void FinishEditing()
        {
            foreach (KeyValuePair<string, object> edit in _Edits)
                _Values[edit.Key] = edit.Value;
            _Edits.Clear();
        }

        internal void Set(string key, object value)
        {
            _Edits[key] = value;
        }

        public void SetInt(string key, int value) { Set(key, value); }
        public void SetFloat(string key, float value) { Set(key, value); }
        public void SetBool(string key, bool value) { Set(key, value); }
        public void SetString(string key, string value) { Set(key, value); }

        public int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
        public bool GetBool(string key, bool defaultValue) { return Get(key, defaultValue); }
        public string GetString(string key, string defaultValue) { return Get(key, defaultValue); }

        private T Get<T>(string key, T defaultValue)
        {
            return _Values.TryGetValue(key, out object value) && value is T typed ? typed : defaultValue;
        }
    }

    /// <summary>
    /// Opens the settings screen on a double tap; opening it is the host's, so here it is only a
    /// component turned on and off.
    /// </summary>
    public class TapToOpenSettings : MonoBehaviour
    {
    }

    /// <summary>
    /// Marks a preference component that does not load its value in Awake.
    /// </summary>
    public interface IDontRunOnAwake
    {
    }
}
