/*
 * Holds the shared assets that FrameController properties index into, plus the frames it controls.
 * SetImage is a coroutine that loads a local file into a 1024×1024 mipmapped texture, scales it to
 * 1024×1024 and assigns it to the first frame's front image; a load error is only logged.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class AspectRatio
{ 
	public Transform ModelTransform;
	public Transform ImageFrontTransform;
	public Transform ImageBackTransform;
	public Transform ImageBackgroundTransform;
}

public class FramesManager : Singleton<FramesManager>
{
	// frame
	public AspectRatio AspectRatio_3x4;
	public AspectRatio AspectRatio_4x3;
	public AspectRatio AspectRatio_9x16;
	public AspectRatio AspectRatio_16x9;
	public Mesh[] FrameModels;
	public Material[] FrameTextures;
	public Material[] ImageBackgrounds;
	public Material[] ImagesFront;
	public Material[] ImagesBack;
	/// <summary>
	/// SetImage uses element 0, so this must hold at least one frame.
	/// </summary>
	public FrameController[] Frames;

	public bool ShowFrameNumber
	{
		set
		{
			foreach (var frame in this.Frames)
				frame.ShowFrameNumber = value;
		}
	}

	public IEnumerator SetImage(string path)
	{

		WWW www = new WWW("file://" + path);
		yield return www;
		if (!string.IsNullOrEmpty(www.error)) { 

			Debug.Log(www.error);
		}
		else {
			
			var texture = new Texture2D (1024, 1024, www.texture.format, true);
			www.LoadImageIntoTexture(texture);
			TextureScaler.scale(texture, 1024, 1024);
			this.Frames[0].ImageFront = texture;
		} 
		// Runs on both the error and success paths.
		www.Dispose();
	}
}
