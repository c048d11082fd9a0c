/// <summary>
/// Hand state kinds: None (0), plus the three poses RelaxedNormal, PointingForward and
/// FistClenched.
/// </summary>
public enum SBLeapHandState
{
	None,
	RelaxedNormal,
	PointingForward,
	FistClenched
}
