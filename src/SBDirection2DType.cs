/// <summary>
/// Four 2D directions; Up comes first, so it is 0 and the default.
/// </summary>
public enum SBDirection2DType
{
	Up,
	Down,
	Left,
	Right
}
