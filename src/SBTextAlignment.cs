/// <summary>
/// Text alignments: Left (0, the default), Center and Right.
/// </summary>
public enum SBTextAlignment
{
	Left,
	Center,
	Right
}
