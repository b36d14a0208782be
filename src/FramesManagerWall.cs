/*
 * Holds shared assets for wall frames and the wall renderers, gathers its child frames on Awake,
 * and loads photos into frames. SetImage shows a loading canvas, loads a local file, shrinks it so
 * its longer side is at most 1024, hands it to a frame and hides the canvas again. The wall
 * methods set a material, the fresnel value or a normal map across all walls.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;


public class FramesManagerWall : Singleton<FramesManagerWall>
{
	// frame
	public Transform AspectRatio3x4;
	public Transform AspectRatio4x3;
	public Transform AspectRatio9x16;
	public Transform AspectRatio16x9;

	public Mesh[] FrameModels;
	public Material[] FrameTextures;
	public Material[] ImageBackgrounds;
	public Material[] Images;

	public Material[] WallsMat;
	public Texture2D[] WallsNormals;
	public MeshRenderer[] Wall;

	public FrameControllerWall[] Frames;
	public Text[] WallText;

	public GameObject _CanvasLoading;

	void Awake()
	{

		// Replaces any Inspector-set array; a child without FrameControllerWall leaves a null
		// slot.
		Frames = new FrameControllerWall[transform.childCount];

		for ( int i = 0; i < transform.childCount; i++){


			Frames[i] = transform.GetChild(i).GetComponent<FrameControllerWall>();
		}

	}

	public bool ShowFrameNumber
	{
		set
		{
			foreach (var frame in this.Frames)
				frame.ShowFrameNumber = value;
		}
	}



	public IEnumerator SetImage(string path, int frameIndex)
	{
		CanvasLoading = true;

		// Waits for the end of the frame after showing the loading canvas, before loading starts.
		yield return new WaitForEndOfFrame();

		WWW www = new WWW("file://" + path);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.Log(www.error);
			CanvasLoading = false;
		}
		else
		{
			var texture = new Texture2D(www.texture.width, www.texture.height, www.texture.format, true);
			www.LoadImageIntoTexture(texture);

			Debug.Log("Before " + texture.width + " x " + texture.height);

			int newWidth = texture.width;
			int newHeight = texture.height;


			// Keeps proportions: 4000×3000 scales by 0.256 to 1024×768; an oversize square becomes
			// 1024×1024.
			if (texture.width > 1024 || texture.height > 1024)
			{
				newWidth = 1024;
				newHeight = 1024;
				if (texture.width > texture.height)
				{
					//Scale to 1024 x ?
					float scaleRatio = 1024f / texture.width;
					newHeight = (int)(texture.height * scaleRatio);
				}
				else if (texture.width < texture.height)
				{
					//Scale to height at 1024 x ?
					float scaleRatio = 1024f / texture.height;
					newWidth = (int)(texture.width * scaleRatio);
				}
			}

			texture = TextureScaler.ScaleTexture(texture, newWidth, newHeight);
			Debug.Log("After " + texture.width + " x " + texture.height);

			// frameIndex is one-based, so 1 fills Frames[0].
			Frames[frameIndex - 1].Image = texture;
			Resources.UnloadUnusedAssets();
			GC.Collect();
			CanvasLoading = false;
		}
		www.Dispose();
	}

	public bool CanvasLoading
	{
		set { _CanvasLoading.SetActive(value);}
	}

	public void SetWallColor(int index)
	{
		foreach(MeshRenderer wall in Wall)
			wall.material = WallsMat[index];

	}

	public void SetWallFresnel(int index)
    {
        // Index 0 sets _Fresnel to 0 and any other index sets it to 1, on both the listed
        // materials and each wall's current shared material.
        if (index == 0)
        {
            foreach (Material wallMaterial in WallsMat)
            {
                wallMaterial.SetFloat("_Fresnel", 0);
            }
            foreach (MeshRenderer wall in Wall)
            {
                wall.sharedMaterial.SetFloat("_Fresnel", 0);
            }

        } 
        else
        {
            foreach (Material wallMaterial in WallsMat)
            {
                wallMaterial.SetFloat("_Fresnel", 1);
            }
            foreach (MeshRenderer wall in Wall)
            {
                wall.sharedMaterial.SetFloat("_Fresnel", 1);
            }
        }
    }

    public void SetWallNormalMap(int index)
	{
		foreach (Material wallMaterial in WallsMat)
		{
			// Applies the same normal map to the listed materials and each wall's current
			// material.
			wallMaterial.SetTexture("_BumpMap", WallsNormals[index]);
		}
		foreach(MeshRenderer wall in Wall)
			wall.sharedMaterial.SetTexture ("_BumpMap", WallsNormals [index]);

	}
}
