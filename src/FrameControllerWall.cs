/*
 * Controls one wall frame: setters store a value and apply it to the referenced renderers from the
 * FramesManagerWall singleton, while orientation and size act on this object's own transform. The
 * image's rotation and scale come from one of four preset transforms, chosen by orientation and by
 * which preset ratio lies nearest the image's width-to-height ratio. Both the orientation and
 * image setters redo that choice. Start reruns the orientation, size and number setters so the
 * serialized values take effect.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FrameControllerWall : MonoBehaviour

{
	[Serializable]
	public class References
	{
		public MeshFilter FrameModel;
		public MeshRenderer FrameTexture;
		public MeshRenderer Image;
		public MeshRenderer ImageBackground;
		public Text Number;
		public GameObject Canvas;
		public Transform ImageTransform;
	}

	public References _References;

	[SerializeField, Candlelight.PropertyBackingField]
	private FrameOrientation _FrameOrientation = FrameOrientation.Vertical;
	[SerializeField, Candlelight.PropertyBackingField]
	private FrameSize _FrameSize;
	[SerializeField, Candlelight.PropertyBackingField]
	private bool _ShowFrameNumber = false;
	[SerializeField, Candlelight.PropertyBackingField]
	private int _FrameNumber = 1;
	[SerializeField, Candlelight.PropertyBackingField]
	private FrameModel _FrameModel = FrameModel.ModelType1;
	[SerializeField, Candlelight.PropertyBackingField]
	private FrameTexture _FrameTexture = FrameTexture.Black;
	[SerializeField, Candlelight.PropertyBackingField]
	private ImageBackground _ImageBackground = ImageBackground.B1;
	[SerializeField, Candlelight.PropertyBackingField]
	private Texture2D _Image;

	public FrameOrientation FrameOrientation
	{
		set
		{
			this._FrameOrientation = value;

			if (value == FrameOrientation.Horizontal)
			{
				// The frame turns 90° about Z and the Canvas turns back by -90°, so the number
				// stays upright.
				this.transform.localEulerAngles = new Vector3(0, 0, 90f);
				this._References.Canvas.transform.localEulerAngles = new Vector3(0, 0, -90f);
			}
			else
			{
				this.transform.localEulerAngles = new Vector3(0, 0, 0);
				this._References.Canvas.transform.localEulerAngles = new Vector3(0, 0, 0f);
			}
			UpdateImageAspectRatio();
		}
		get
		{
			return this._FrameOrientation;
		}
	}

	public FrameSize FrameSize
	{
		get
		{
			return this._FrameSize;
		}

		set
		{
			this._FrameSize = value;

			// Only X and Y are scaled, depth stays 1; an unlisted size leaves the scale untouched.
			float _normal = 1f;
			float _medium = 1.2f;
			float _big = 1.6f;

			switch (value)
			{
				case FrameSize.S:
					this.transform.localScale = new Vector3(_normal, _normal, 1);
					break;
				case FrameSize.M:
					this.transform.localScale = new Vector3(_medium, _medium, 1);
					break;
				case FrameSize.L:
					this.transform.localScale = new Vector3(_big, _big, 1);
					break;
			}
		}

	}

	public bool ShowFrameNumber
	{
		get
		{ 
			return _ShowFrameNumber;
		}

		set
		{
			_ShowFrameNumber = value;
			_References.Canvas.SetActive(value);
		}
	}
	
	public int FrameNumber
	{
		get
		{ 
			return _FrameNumber;
		}

		set
		{
			_FrameNumber = value;
			// One-based, unlike the enum properties: 1 selects Images[0], and 0 or less throws.
			_References.Image.material = FramesManagerWall.Instance.Images[value - 1];
			// Puts the stored texture on the newly assigned material and redoes the ratio match.
			Image=_Image;
			_References.Number.text = value.ToString();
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
			_FrameModel = value; 
			_References.FrameModel.mesh = FramesManagerWall.Instance.FrameModels[(int) value];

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
			_FrameTexture = value;
			_References.FrameTexture.material = FramesManagerWall.Instance.FrameTextures[(int) value];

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
			_ImageBackground = value; 
			_References.ImageBackground.material = FramesManagerWall.Instance.ImageBackgrounds[(int) value];

		}
	}
	
	public Texture2D Image 
	{
		get
		{ 
			return _Image;
		}
		
		set
		{
			_Image = value;
			_References.Image.sharedMaterial.mainTexture = value;
			UpdateImageAspectRatio();
		}
	}


	void UpdateImageAspectRatio()
	{
		// Without an image there is no ratio, so the current image transform is kept.
		if (_Image == null)
			return;

		// The float cast keeps 1080/1920 at 0.5625 instead of integer 0.
		var ratio = (float)_Image.width / _Image.height;
		switch (this._FrameOrientation)
		{
		case FrameOrientation.Vertical:
			// Nearer of 3:4 (0.75) and 9:16 (0.5625), ties to 3:4; e.g. 0.7 is 0.05 versus 0.1375
			// away, so 3:4.
			if (Mathf.Abs(ratio - 0.75f) <= Mathf.Abs(ratio - 0.5625f))
				SetImageTransform(FramesManagerWall.Instance.AspectRatio3x4);
			else
				SetImageTransform(FramesManagerWall.Instance.AspectRatio9x16);
			break;

		case FrameOrientation.Horizontal:
			// Same match for 4:3 and 16:9: 1.5 is 0.1667 versus 0.2777 away, so 4:3.
			if (Mathf.Abs(ratio - 1.3333f) <= Mathf.Abs(ratio - 1.7777f))
				SetImageTransform(FramesManagerWall.Instance.AspectRatio4x3);
			else
				SetImageTransform(FramesManagerWall.Instance.AspectRatio16x9);
			break;
		}
	}
	
	/// <summary>
	/// Copies rotation and scale only; the image keeps its own position.
	/// </summary>
	private void SetImageTransform(Transform source)
	{
		this._References.ImageTransform.localRotation = source.localRotation;
		this._References.ImageTransform.localScale = source.localScale;
	}


	void Start()
	{
		// Self-assignments rerun each setter to apply serialized values.
		this.FrameOrientation = this.FrameOrientation;
		this.FrameSize = this.FrameSize;
		this.FrameNumber = this.FrameNumber;

        UpdateImageAspectRatio();
	}
}
