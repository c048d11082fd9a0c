/// <summary>
/// Map point availability states; Unavailable aliases None, so both are 0 and both are the default.
/// </summary>
public enum SBGalaxyMapPointAvailibilityState
{
	None,
	Available,
	LockedButShown,
	Hidden,
	Unavailable = None
}
