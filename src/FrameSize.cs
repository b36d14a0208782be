/// <summary>
/// Three sizes with implicit values 0, 1 and 2 in declared order.
/// </summary>
public enum FrameSize
{
	S,
	M,
	L
}
