/*
 * Sets one frame's model. The frame_model_N string is parsed and cast to FrameModel, then written
 * to Frames[frameIndex - 1], so frameIndex counts from 1.
 */
using UnityEngine;

namespace LiveWallpaper.Preferences
{
    public class FrameModelType : PreferenceBase<string>
    {
        public int frameIndex;

        protected override string _PreferenceKey
        {
            get
            {
                return "frame_model_" + frameIndex.ToString();
            }
        }

        protected override void OnPreferenceChanged(string value)
        {
            FramesManagerWall.Instance.Frames[frameIndex - 1].FrameModel = (FrameModel)int.Parse(value);
        }
    }
}
