/*
 * Passes the boolean show_frame_number preference to FramesManagerWall's ShowFrameNumber flag on
 * load and on each change.
 */
using UnityEngine;

namespace LiveWallpaper.Preferences
{
    public class ShowFrameNumber : PreferenceBase<bool>
    {
        protected override string _PreferenceKey
        {
            get
            {
                return "show_frame_number";
            }
        }

        protected override void OnPreferenceChanged(bool value)
        {
            FramesManagerWall.Instance.ShowFrameNumber = value;
        }
    }
}
