/// <summary>
/// One-time prompt kinds, valued from None (0) up to 12; declaration order sets each value, so
/// inserting a member shifts every later one.
/// </summary>
public enum SBOneTimePromptType
{
	None,
	GalaxyMapIntro,
	GalaxyMapChallenges,
	WeaponSwitchTutorial,
	FirstSphereMiss,
	WeaponEnergyMeteorIntro,
	UnlockCannonUpgrade,
	UnlockMissileUpgrade1,
	UnlockHealthIncrease1,
	RateMeDialog,
	OreMultiplierTutorial,
	AppleTVHowToUseRemote,
	AppleTVHowToFireCannon
}
