/*
 * Sets Unity's target frame rate from the frame_rate preference string; for example, "30" makes
 * Application.targetFrameRate 30.
 */
using UnityEngine;

namespace LiveWallpaper.Preferences
{
    public class FrameRate : PreferenceBase<string>
    {
        protected override string _PreferenceKey
        {
            get
            {
                return "frame_rate";
            }
        }

        protected override void OnPreferenceChanged(string value)
        {
            Application.targetFrameRate = int.Parse(value);
        }
    }
}
