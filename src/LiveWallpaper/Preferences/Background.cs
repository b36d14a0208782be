/*
 * Picks the global sky from the sky_background preference by parsing its text as a zero-based
 * index into Skies.
 */
using UnityEngine;

using mset;

namespace LiveWallpaper.Preferences
{
    public class Background : PreferenceBase<string>
    {
        public Sky[] Skies;

        protected override string _PreferenceKey
        {
            get
            {
                return "sky_background";
            }
        }

        protected override void OnPreferenceChanged(string value)
        {
            // For example, "2" selects Skies[2]; int.Parse throws on text that is not a number.
            SkyManager.Get().GlobalSky = Skies[int.Parse(value)];
        }
    }
}
