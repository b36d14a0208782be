/*
 * Enables or disables the scene's FXAA component from the boolean fxaa preference. PreAwake finds
 * it before the base Awake applies the loaded value.
 */
using UnityEngine;

namespace LiveWallpaper.Preferences
{
    public class Fxaa : PreferenceBase<bool>
    {
        private FXAA _Fxaa;


        protected override string _PreferenceKey
        {
            get
            {
                return "fxaa";
            }
        }

        protected override void OnPreferenceChanged(bool value)
        {
            _Fxaa.enabled = value;
        }

        protected override void PreAwake()
        {
            // FindObjectOfType searches active objects only and returns a single match.
            _Fxaa = FindObjectOfType(typeof(FXAA)) as FXAA;
        }
    }
}
