/*
 * Parses the wall_normalmap preference string as an integer and passes it to
 * FramesManagerWall.SetWallNormalMap on load and on each change.
 */
using UnityEngine;

namespace LiveWallpaper.Preferences
{
    public class WallNormalMap : PreferenceBase<string>
    {
        protected override string _PreferenceKey
        {
            get
            {
                return "wall_normalmap";
            }
        }

        protected override void OnPreferenceChanged(string value)
        {
            FramesManagerWall.Instance.SetWallNormalMap(int.Parse(value));
        }
    }
}
