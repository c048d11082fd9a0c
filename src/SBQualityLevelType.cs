/// <summary>
/// Quality settings with two values only: low and medium.
/// </summary>
public enum SBQualityLevelType
{
	LowSetting,
	MediumSetting
}
