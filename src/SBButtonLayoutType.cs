/// <summary>
/// Button layout choices; Default aliases UpperLeft, so both equal 0.
/// </summary>
public enum SBButtonLayoutType
{
	UpperLeft,
	UpperRight,
	UpperLeftFlipped,
	UpperRightFlipped,
	MiddleSides,
	LowerCorners,
	MiddleSidesFlipped,
	LowerCornersFlipped,
	Default = UpperLeft
}
