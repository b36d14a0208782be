/// <summary>
/// Five frame models, valued 0–4, the range FrameModelType casts parsed preference integers into.
/// </summary>
public enum FrameModel
{
	ModelType1,
	ModelType2,
	ModelType3,
	ModelType4,
	ModelType5
}
