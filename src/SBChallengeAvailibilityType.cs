/// <summary>
/// Challenge availability states; Available comes first, at 0, and is the default.
/// </summary>
public enum SBChallengeAvailibilityType
{
	Available,
	LockedUntilPreviousChallenge,
	Hidden,
	Completed
}
