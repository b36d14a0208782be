/*
 * Parses the image_background_N string as an integer and casts it to ImageBackground for one
 * frame.
 */
using UnityEngine;

namespace LiveWallpaper.Preferences
{
    public class FrameImageBackground : PreferenceBase<string>
    {
        public int frameIndex;

        protected override string _PreferenceKey
        {
            get
            {
                return "image_background_" + frameIndex.ToString();
            }
        }

        protected override void OnPreferenceChanged(string value)
        {
            // frameIndex counts from 1: frameIndex 1 writes Frames[0].
            FramesManagerWall.Instance.Frames[frameIndex - 1].ImageBackground = (ImageBackground)int.Parse(value);
        }
    }
}
