/// <summary>
/// The four screen corners, with UpperLeft first at value 0.
/// </summary>
public enum SBCornerType
{
	UpperLeft,
	UpperRight,
	LowerLeft,
	LowerRight
}
