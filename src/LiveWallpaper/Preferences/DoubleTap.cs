/*
 * Enables or disables the inspector-assigned TapToOpenSettings component from the boolean
 * double_tap preference, both at startup and whenever the setting changes.
 */
using LostPolygon.uLiveWallpaper;
using UnityEngine;

namespace LiveWallpaper.Preferences
{
    public class DoubleTap : PreferenceBase<bool>
    {
        [SerializeField]
        private TapToOpenSettings _DoubleTap;

        protected override string _PreferenceKey
        {
            get
            {
                return "double_tap";
            }
        }

        protected override void OnPreferenceChanged(bool value)
        {
            _DoubleTap.enabled = value;
        }
    }
}
