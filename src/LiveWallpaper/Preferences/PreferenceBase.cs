/*
 * Generic base for settings kept both in PlayerPrefs and in the live wallpaper's preference store,
 * with T being int, float, bool or string. At Awake the subclass's PreAwake runs first. The value
 * is then read from PlayerPrefs, falling back to _DefaultValue, copied into the wallpaper store
 * and passed to OnPreferenceChanged, and PostAwake runs last. While enabled it listens for
 * wallpaper events named after _PreferenceKey: preference changes are read back, applied and saved
 * to PlayerPrefs, and custom events go to OnCustomEventReceived.
 */
using System;
using System.Text;
using Candlelight;
using UnityEngine;
using UnityEngine.UI;
using LostPolygon.uLiveWallpaper;

namespace LiveWallpaper.Preferences
{
    /// <summary>
    /// Each store call is chosen by comparing typeof(T) with int, float, bool and string; any other
    /// T matches no branch.
    /// </summary>
    public abstract class PreferenceBase<T> : MonoBehaviour
    {
        /// <summary>
        /// Fallback used when PlayerPrefs has no entry for the key, editable in the inspector and
        /// replaced by the DefaultValue setter.
        /// </summary>
        [SerializeField]
        [PropertyBackingField]
        protected T _DefaultValue;

        /// <summary>
        /// Serves as the PlayerPrefs key, the wallpaper preference key and the custom event name
        /// this component answers to.
        /// </summary>
        protected abstract string _PreferenceKey { get; }
        /// <summary>
        /// Runs on the startup load, on each wallpaper change and on each DefaultValue assignment,
        /// to push the value into the scene.
        /// </summary>
        protected abstract void OnPreferenceChanged(T value);

        public T DefaultValue
        {
            get
            {
                return _DefaultValue;
            }
            set
            {
                // Writes to the wallpaper store and applies the value at once but leaves
                // PlayerPrefs alone, so the next Awake still loads any previously saved value.
                _DefaultValue = value;
                UpdateValue(value);
            }
        }

        /// <summary>
        /// Order matters: PreAwake must find scene objects before the first OnPreferenceChanged
        /// uses them. Subclasses that declare their own Awake hide this one.
        /// </summary>
        protected void Awake()
        {
            PreAwake();
            UpdateValue(LoadPreference());
            PostAwake();
        }

        protected virtual void PreAwake() { }

        protected virtual void PostAwake() { }

        /// <summary>
        /// Copies the value into the wallpaper store and then applies it to the scene; PlayerPrefs
        /// is not written here.
        /// </summary>
        private void UpdateValue(T value)
        {
            SetPreference(value);
            OnPreferenceChanged(value);
        }

        /// <summary>
        /// Persists to PlayerPrefs; bools go through PlayerPrefsBool because PlayerPrefs has
        /// setters only for int, float and string.
        /// </summary>
        private void SavePreference(T prefValue)
        {
            object value = prefValue;
            if (typeof(T).Equals(typeof(int)))
            {
                PlayerPrefs.SetInt(_PreferenceKey, (int)value);
            }
            else if (typeof(T).Equals(typeof(float)))
            {
                PlayerPrefs.SetFloat(_PreferenceKey, (float)value);
            }
            else if (typeof(T).Equals(typeof(bool)))
            {
                PlayerPrefsBool.SetBool(_PreferenceKey, (bool)value);
            }
            else if (typeof(T).Equals(typeof(string)))
            {
                PlayerPrefs.SetString(_PreferenceKey, (string)value);
            }
        }

        private T LoadPreference()
        {
            // Boxed so it can be cast to whichever branch matches; for example, with T = bool and
            // no saved key, GetBool returns (bool)_DefaultValue.
            object defaultValue = _DefaultValue;
            object value = null;
            if (typeof(T).Equals(typeof(int)))
            {
                value = PlayerPrefs.GetInt(_PreferenceKey, (int)defaultValue);
            }
            else if (typeof(T).Equals(typeof(float)))
            {
                value = PlayerPrefs.GetFloat(_PreferenceKey, (float)defaultValue);
            }
            else if (typeof(T).Equals(typeof(bool)))
            {
                value = PlayerPrefsBool.GetBool(_PreferenceKey, (bool)defaultValue);
            }
            else if (typeof(T).Equals(typeof(string)))
            {
                value = PlayerPrefs.GetString(_PreferenceKey, (string)defaultValue);
            }

            return (T)value;
        }

        private void OnEnable()
        {
            // LiveWallpaper events subscription
            LostPolygon.uLiveWallpaper.LiveWallpaper.PreferenceChanged += LiveWallpaperOnPreferenceChanged;
            // These events are static, so the matching unsubscription in OnDisable keeps disabled
            // or destroyed components from being called.
            LostPolygon.uLiveWallpaper.LiveWallpaper.CustomEventReceived += LiveWallpaperOnCustomEventReceived;
        }

        private void OnDisable()
        {
            // LiveWallpaper events unsubscription
            LostPolygon.uLiveWallpaper.LiveWallpaper.PreferenceChanged -= LiveWallpaperOnPreferenceChanged;
            LostPolygon.uLiveWallpaper.LiveWallpaper.CustomEventReceived -= LiveWallpaperOnCustomEventReceived;
        }

        private void LiveWallpaperOnPreferenceChanged(string key)
        {
            // If preference key is not of this manager, skip this method
            if (!key.Equals(_PreferenceKey))
            {
                return;
            }

            // Reads the new value from the wallpaper store, not PlayerPrefs; a missing entry gives
            // 0, 0f, true or an empty string, not _DefaultValue.
            object newValue = null;
            if (typeof(T).Equals(typeof(int)))
            {
                newValue = LostPolygon.uLiveWallpaper.LiveWallpaper.Preferences.GetInt(key, 0);
            }
            else if (typeof(T).Equals(typeof(float)))
            {
                newValue = LostPolygon.uLiveWallpaper.LiveWallpaper.Preferences.GetFloat(key, 0f);
            }
            else if (typeof(T).Equals(typeof(bool)))
            {
                newValue = LostPolygon.uLiveWallpaper.LiveWallpaper.Preferences.GetBool(key, true);
            }
            else if (typeof(T).Equals(typeof(string)))
            {
                newValue = LostPolygon.uLiveWallpaper.LiveWallpaper.Preferences.GetString(key, string.Empty);
            }

            // Applied before it is saved to PlayerPrefs, and not written back to the wallpaper
            // store it came from.
            OnPreferenceChanged((T)newValue);
            SavePreference((T)newValue);

            Debug.Log("Preference changed: " + key);
        }

        /// <summary>
        /// Empty by default; subclasses override it to handle events named after their key.
        /// </summary>
        protected virtual void OnCustomEventReceived(string eventData)
        {
            
        }

        private void LiveWallpaperOnCustomEventReceived(string eventName, string eventData)
        {
            // If event name is not of this manager, skip this method
            if (!eventName.Equals(_PreferenceKey))
            {
                return;
            }

            OnCustomEventReceived(eventData);
            Debug.Log(string.Format("Custom event received:\n\tName: {0}\n\tData: {1}", eventName, eventData));
        }

        public void SetPreference(T prefValue)
        {
            // The write is wrapped in StartEditing and FinishEditing on the wallpaper preference
            // store.
            LostPolygon.uLiveWallpaper.LiveWallpaper.Preferences.StartEditing();

            object value = prefValue;
            if (typeof(T).Equals(typeof(int)))
            {
                LostPolygon.uLiveWallpaper.LiveWallpaper.Preferences.SetInt(_PreferenceKey, (int)value);
            }
            else if (typeof(T).Equals(typeof(float)))
            {
                LostPolygon.uLiveWallpaper.LiveWallpaper.Preferences.SetFloat(_PreferenceKey, (float)value);
            }
            else if (typeof(T).Equals(typeof(bool)))
            {
                LostPolygon.uLiveWallpaper.LiveWallpaper.Preferences.SetBool(_PreferenceKey, (bool)value);
            }
            else if (typeof(T).Equals(typeof(string)))
            {
                LostPolygon.uLiveWallpaper.LiveWallpaper.Preferences.SetString(_PreferenceKey, (string)value);
            }

            LostPolygon.uLiveWallpaper.LiveWallpaper.Preferences.FinishEditing();
        }
    }
}
