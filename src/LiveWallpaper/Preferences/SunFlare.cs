/*
 * Toggles every DirtyLensFlare component from the boolean sun_flare preference. PreAwake collects
 * them with FindObjectsOfTypeAll, which includes inactive ones, before the first value is applied.
 */
using UnityEngine;

namespace LiveWallpaper.Preferences
{
    public class SunFlare : PreferenceBase<bool>
    {
        private DirtyLensFlare[] _LensFlare;

        protected override string _PreferenceKey
        {
            get
            {
                return "sun_flare";
            }
        }

        protected override void OnPreferenceChanged(bool value)
        {
            // An empty result array simply toggles nothing.
            for (int i = 0; i < _LensFlare.Length; i++)
                _LensFlare[i].enabled = value;
        }

        protected override void PreAwake()
        {
            _LensFlare = FindObjectsOfTypeAll(typeof(DirtyLensFlare)) as DirtyLensFlare[];
        }
    }
}
