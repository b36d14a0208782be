/*
 * Starts the wall manager's image load from a fixed path into the given one-based frame.
 */
using UnityEngine;

public class LoadImage : MonoBehaviour {

	public void Load(int frameIndex)
	{
        StartCoroutine(FramesManagerWall.Instance.SetImage("/storage/emulated/0/DCIM/Camera/IMG_20160823_115101.jpg", frameIndex));

    }
}
