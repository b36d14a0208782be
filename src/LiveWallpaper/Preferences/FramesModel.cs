/*
 * Sends one shared model value to each direct child's FrameModelType. Each child's DefaultValue
 * setter stores and applies it, replacing that frame's own model.
 */
using UnityEngine;

namespace LiveWallpaper.Preferences
{
    public class FramesModel : PreferenceBase<string>
    {
        protected override string _PreferenceKey
        {
            get
            {
                return "frames_model";
            }
        }

        protected override void OnPreferenceChanged(string value)
        {
            foreach (Transform preference in this.transform)
                preference.GetComponent<FrameModelType>().DefaultValue = value;
        }
    }
}
