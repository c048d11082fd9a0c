/// <summary>
/// Tilt input modes: Gravity (0, the default) or Orientation (1).
/// </summary>
public enum SBTiltModeInputType
{
	Gravity,
	Orientation
}
