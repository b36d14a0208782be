/*
 * Writes the wall_text_N preference string into one wall text element. textIndex counts from 1, so
 * textIndex 1 sets WallText[0].
 */
using UnityEngine;

namespace LiveWallpaper.Preferences
{
    public class WallText : PreferenceBase<string>
    {
        public int textIndex;

        protected override string _PreferenceKey
        {
            get
            {
                return "wall_text_" + textIndex.ToString();
            }
        }

        protected override void OnPreferenceChanged(string value)
        {
            FramesManagerWall.Instance.WallText[textIndex - 1].text = value;
        }
    }
}
