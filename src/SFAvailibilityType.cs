/// <summary>
/// Availability answers; Undefined aliases Unknown, so both are 0 and both are the default.
/// </summary>
public enum SFAvailibilityType
{
	Unknown,
	Yes,
	No,
	Undefined = Unknown
}
