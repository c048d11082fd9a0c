/// <summary>
/// The three spatial axes; XAxis is 0 and so is the default value.
/// </summary>
public enum SBAxisType
{
	XAxis,
	YAxis,
	ZAxis
}
