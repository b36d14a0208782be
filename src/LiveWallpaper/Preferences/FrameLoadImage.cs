/*
 * Loads an image into one frame. The image_N custom event's data goes to
 * FramesManagerWall.SetImage as a coroutine and is saved in PlayerPrefs under the same key, and
 * Awake replays the saved data at startup. A plain preference change sends an empty string down
 * the same path.
 */
using System.Text;

using UnityEngine;

using LostPolygon.uLiveWallpaper;

namespace LiveWallpaper.Preferences
{
    public class FrameLoadImage : PreferenceBase<bool>, IDontRunOnAwake
    {
        public int frameIndex;

        protected override string _PreferenceKey
        {
            get
            {
                return "image_" + frameIndex.ToString();
            }
        }

		protected override void OnPreferenceChanged(bool value)
		{
			OnCustomEventReceived(string.Empty);
		}

		protected override void OnCustomEventReceived(string eventData)
		{
			StartCoroutine(FramesManagerWall.Instance.SetImage(eventData, frameIndex));
			PlayerPrefs.SetString(_PreferenceKey, eventData);
		}

		public void Awake()
		{
			// With nothing saved, startup loads no image; the inherited load-and-apply Awake is
			// hidden by this one.
			if (PlayerPrefs.HasKey(_PreferenceKey))
				StartCoroutine(FramesManagerWall.Instance.SetImage(PlayerPrefs.GetString(_PreferenceKey), frameIndex));
		}
	}
}
