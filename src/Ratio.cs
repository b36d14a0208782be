/// <summary>
/// Aspect ratios of FrameController, each with its preset in FramesManager.
/// </summary>
public enum Ratio
{
	_3x4,
	_4x3,
	_9x16,
	_16x9
}
