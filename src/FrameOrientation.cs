/// <summary>
/// Two orientations with implicit values: Vertical is 0, Horizontal is 1.
/// </summary>
public enum FrameOrientation
{
	Vertical,
	Horizontal
}
