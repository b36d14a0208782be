/*
 * Sends one shared texture value to each direct child's FrameTextureType. Each child's
 * DefaultValue setter stores and applies it, replacing that frame's own texture.
 */
using UnityEngine;

namespace LiveWallpaper.Preferences
{
    public class FramesTexture : PreferenceBase<string>
    {
        protected override string _PreferenceKey
        {
            get
            {
                return "frames_texture";
            }
        }

        protected override void OnPreferenceChanged(string value)
        {
			foreach(Transform preference in this.transform)
				preference.GetComponent<FrameTextureType>().DefaultValue = value;
        }
    }
}
