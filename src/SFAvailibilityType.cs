public enum SFAvailibilityType
{
	Unknown,
	Yes,
	No
}
