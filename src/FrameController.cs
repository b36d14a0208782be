/*
 * Drives one double-sided frame: each property setter stores its value, then applies the matching
 * mesh, material, text or layout from the FramesManager singleton to the renderers in References.
 * Enum values index the manager's arrays directly, so those arrays must follow enum order.
 * Changing FrameNumber swaps the front and back materials and then reapplies the stored textures
 * onto them. AspectRatio copies a preset's local transforms onto this frame's own transforms.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class FrameController : MonoBehaviour {

	
	/// <summary>
	/// Serializable so these scene links show up and can be assigned in the Inspector.
	/// </summary>
	[Serializable]
	public class References {
		public AspectRatio AspectRatio;
		//for Model
		public MeshFilter FrameModel;
		public MeshRenderer FrameTexture; 
		public MeshRenderer ImageFront;
		public MeshRenderer ImageBack;

		public MeshRenderer ImageBackground;
		public Text NumberFront;
		public Text NumberBack;

		public GameObject Canvas; 
	}

	public References _References;
	
	[SerializeField, Candlelight.PropertyBackingField]
	private bool _ShowFrameNumber=false;

	[SerializeField, Candlelight.PropertyBackingField]
	private FrameNumber _FrameNumber=FrameNumber.Frame1;

	[SerializeField, Candlelight.PropertyBackingField]
	private Ratio _AspectRatio=Ratio._3x4;

	[SerializeField, Candlelight.PropertyBackingField]
	private FrameModel _FrameModel=FrameModel.ModelType1;

	[SerializeField, Candlelight.PropertyBackingField]
	private FrameTexture _FrameTexture=FrameTexture.Black;

	[SerializeField, Candlelight.PropertyBackingField]
	private ImageBackground _ImageBackground=ImageBackground.B1;

	
	[SerializeField, Candlelight.PropertyBackingField]
	private Texture2D _ImageFront;

	[SerializeField, Candlelight.PropertyBackingField]
	private Texture2D _ImageBack;

	public bool ShowFrameNumber
	{
		get
		{ 
			return _ShowFrameNumber;
		}

		set
		{
			_ShowFrameNumber=value;
			// Toggles the whole Canvas object rather than the individual number texts.
			_References.Canvas.SetActive(value);
		}
	}

	
	public FrameNumber FrameNumber
	{
		get
		{ 
			return _FrameNumber;
		}
		
		set
		{
			_FrameNumber=value; 
			// The newly assigned material may carry another texture, so the stored image is
			// written back onto it right after.
			_References.ImageFront.material = FramesManager.Instance.ImagesFront[(int) value];
			ImageFront=_ImageFront;

			_References.ImageBack.material = FramesManager.Instance.ImagesBack[(int) value];
			ImageBack=_ImageBack;

			// Enum is zero-based while the label is one-based, e.g. Frame1 at index 0 shows "1".
			_References.NumberFront.text = ((int) value + 1).ToString();
			_References.NumberBack.text = ((int) value + 1).ToString();
		}
	}
	
	
	public Ratio AspectRatio
	{
		get
		{ 
			return _AspectRatio;
		}
		
		set
		{
			_AspectRatio=value;
			
			// Each case copies the preset of the same name; any other value leaves the layout
			// unchanged.
			switch(value)
			{
			case Ratio._3x4:
				SetAspectRatio(_References.AspectRatio, FramesManager.Instance.AspectRatio_3x4); 
				break;
			case Ratio._4x3:
				SetAspectRatio(_References.AspectRatio, FramesManager.Instance.AspectRatio_4x3);
				break;
			case Ratio._9x16:
				SetAspectRatio(_References.AspectRatio, FramesManager.Instance.AspectRatio_9x16);
				break;
			case Ratio._16x9:
				SetAspectRatio(_References.AspectRatio, FramesManager.Instance.AspectRatio_16x9);
				break;
			default:
				break;
			}
		}
	}
	
	
	
	public FrameModel FrameModel
	{
		get
		{ 
			return _FrameModel;
		}
		
		set
		{
			_FrameModel=value; 
			// The enum's numeric value is the array index, so a value past the array's end throws.
			_References.FrameModel.mesh= FramesManager.Instance.FrameModels[(int) value];
		}
	}
	
	
	
	public FrameTexture FrameTexture
	{
		get
		{ 
			return _FrameTexture;
		}
		
		set
		{ 
			_FrameTexture=value;
			_References.FrameTexture.material= FramesManager.Instance.FrameTextures[(int) value];
		}
	}
	
	
	
	public ImageBackground ImageBackground
	{
		get
		{ 
			return _ImageBackground;
		}
		
		set
		{
			_ImageBackground=value; 
			_References.ImageBackground.material = FramesManager.Instance.ImageBackgrounds[(int) value];
		}
	}
	
	public Texture2D ImageFront 
	{
		get
		{ 
			return _ImageFront;
		}
		
		set
		{
			_ImageFront=value;
			// Writes into sharedMaterial, so every renderer using that material shows this
			// texture.
			_References.ImageFront.sharedMaterial.mainTexture = value; 
		}
	}

	public Texture2D ImageBack
	{
		get
		{ 
			return _ImageBack;
		}
		
		set
		{ 
			_ImageBack=value;
			_References.ImageBack.sharedMaterial.mainTexture = value;
		}
	}
	
	/// <summary>
	/// Copies local position, rotation and scale for all four parts from the preset; the preset
	/// objects themselves are not moved.
	/// </summary>
	void SetAspectRatio(AspectRatio target, AspectRatio source)
	{
		target.ImageBackgroundTransform.transform.localPosition = source.ImageBackgroundTransform.transform.localPosition;
		target.ImageBackgroundTransform.transform.localRotation = source.ImageBackgroundTransform.transform.localRotation;
		target.ImageBackgroundTransform.transform.localScale = source.ImageBackgroundTransform.transform.localScale;
		target.ImageBackTransform.transform.localPosition = source.ImageBackTransform.transform.localPosition;
		target.ImageBackTransform.transform.localRotation = source.ImageBackTransform.transform.localRotation;
		target.ImageBackTransform.transform.localScale = source.ImageBackTransform.transform.localScale;
		target.ImageFrontTransform.transform.localPosition = source.ImageFrontTransform.transform.localPosition;
		target.ImageFrontTransform.transform.localRotation = source.ImageFrontTransform.transform.localRotation;
		target.ImageFrontTransform.transform.localScale = source.ImageFrontTransform.transform.localScale;
		target.ModelTransform.transform.localPosition = source.ModelTransform.transform.localPosition;
		target.ModelTransform.transform.localRotation = source.ModelTransform.transform.localRotation;
		target.ModelTransform.transform.localScale = source.ModelTransform.transform.localScale;
	}
}
