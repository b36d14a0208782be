/*
 * Parses the wall_fresnel preference string as an integer and passes it to
 * FramesManagerWall.SetWallFresnel on load and on each change.
 */
using UnityEngine;

namespace LiveWallpaper.Preferences
{
    public class WallFresnel : PreferenceBase<string>
    {
        protected override string _PreferenceKey
        {
            get
            {
                return "wall_fresnel";
            }
        }

        protected override void OnPreferenceChanged(string value)
        {
            FramesManagerWall.Instance.SetWallFresnel(int.Parse(value));
        }
    }
}
