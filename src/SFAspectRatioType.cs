/// <summary>
/// Aspect ratio kinds: None (0), then 16:9, 3:2 and 4:3.
/// </summary>
public enum SFAspectRatioType
{
	None,
	Ratio16x9,
	Ratio3x2,
	Ratio4x3
}
