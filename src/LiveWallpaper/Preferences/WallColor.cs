/*
 * Parses the wall_color preference string as an integer and passes it to
 * FramesManagerWall.SetWallColor on load and on each change.
 */
using UnityEngine;

namespace LiveWallpaper.Preferences
{
    public class WallColor : PreferenceBase<string>
    {
        protected override string _PreferenceKey
        {
            get
            {
                return "wall_color";
            }
        }

        protected override void OnPreferenceChanged(string value)
        {
            FramesManagerWall.Instance.SetWallColor(int.Parse(value));
        }
    }
}
