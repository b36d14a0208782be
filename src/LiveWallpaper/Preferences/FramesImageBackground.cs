/*
 * Sends one shared image background value to each direct child's FrameImageBackground. Each
 * child's DefaultValue setter stores and applies it, so it overrides that frame's own choice.
 */
using UnityEngine;

namespace LiveWallpaper.Preferences
{
    public class FramesImageBackground : PreferenceBase<string>
    {
        protected override string _PreferenceKey
        {
            get
            {
                return "images_background";
            }
        }

        protected override void OnPreferenceChanged(string value)
        {
            foreach (Transform preference in this.transform)
                preference.GetComponent<FrameImageBackground>().DefaultValue = value;
        }
    }
}
