/*
 * Measures a smoothed frame rate and a running average of it, draws both as labels, and applies a
 * frame-rate cap through Application.targetFrameRate. Update feeds the smoothed value into the
 * average, ResetAvgFPS restarts the average every four seconds, and OnGUI only reads the results.
 */
using UnityEngine;

public class FPSDisplay: MonoBehaviour
{
	private float deltaTime;
	private int qty;
	private float currentFPS;
	private float currentAvgFPS;
	public Color fontColor =  Color.red;
	public bool showFps = true;
	public bool showAvgFps = true;
	

	[SerializeField, Candlelight.PropertyBackingField]
	bool _Unlimited = false;
	public bool Unlimited
	{
		get
		{ 
			return _Unlimited;
		}
		
		set
		{
			_Unlimited = value;
			
			// Zero lifts the cap; switching back reapplies the stored FrameRate through Refresh.
			if (_Unlimited)
				Application.targetFrameRate = 0;
			else
				Refresh();
		}
	}


	[SerializeField, Candlelight.PropertyBackingField]
	int _FrameRate = 60;
	public int FrameRate
	{
		get
		{ 
			return _FrameRate;
		}

		set
		{
			_FrameRate = value;
			
			// While unlimited the value is kept but not applied, so a later switch back uses it.
			if (!_Unlimited)
				Application.targetFrameRate = value;
		}
	}

	void Refresh()
	{
		// Self-assignment runs the setter to push the stored value.
		FrameRate = FrameRate;
	}

	void Start ()
	{
		InvokeRepeating("ResetAvgFPS", 4.0f, 4.0f);

		Refresh();
	}

	void Update()
	{
		// Each frame moves 10% toward the new delta: old 0.02 and new 0.03 gives 0.021, about 48
		// fps.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
		currentFPS = 1 / deltaTime;

		qty += 1;
		// Incremental mean of all samples since the last reset, with no sample storage; after a
		// reset the first sample becomes the mean.
		currentAvgFPS += ((currentFPS - currentAvgFPS) / qty);
	}
	
	void OnGUI()
	{
		int w = Screen.width, h = Screen.height;
		
		GUIStyle style = new GUIStyle();
		
		Rect rect = new Rect(0, h * 6 / 100, w, h * 3 / 100);
		Rect rect2 = new Rect(0, h * 9 / 100, w, h * 3 / 100);
		
		style.alignment = TextAnchor.UpperLeft;
		style.fontSize = h * 3 / 100;
		style.normal.textColor = this.fontColor;
		string text = string.Format("{0:0} fps", currentFPS);
		string text2 = string.Format("{0:0} avg fps", currentAvgFPS);

		if (showFps)
			GUI.Label(rect, text, style);

		if (showAvgFps)
			GUI.Label(rect2, text2, style);
	}
	
	public void ResetAvgFPS()
	{
		qty = 0;
		currentAvgFPS = 0;
	}
}
