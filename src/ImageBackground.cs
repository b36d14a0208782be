/// <summary>
/// Preferences cast a number into this type, and the value indexes ImageBackgrounds, so numbers
/// past B1 are valid too.
/// </summary>
public enum ImageBackground
{
	B1
}
