/*
 * Sets one frame's texture. The frame_texture_N string is parsed and cast to FrameTexture, then
 * written to Frames[frameIndex - 1], so frameIndex counts from 1.
 */
using UnityEngine;

namespace LiveWallpaper.Preferences
{
    public class FrameTextureType : PreferenceBase<string>
    {
        public int frameIndex;

        protected override string _PreferenceKey
        {
            get
            {
                return "frame_texture_" + frameIndex.ToString();
            }
        }

        protected override void OnPreferenceChanged(string value)
        {
            FramesManagerWall.Instance.Frames[frameIndex - 1].FrameTexture = (FrameTexture)int.Parse(value);
        }
    }
}
