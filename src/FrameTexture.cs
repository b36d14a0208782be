/// <summary>
/// Four textures valued 0–3 in declared order; FrameTextureType casts parsed preference integers to
/// these.
/// </summary>
public enum FrameTexture
{
	Black,
	Brown,
	White,
	Gold
}
