/// <summary>
/// Location challenge kinds: None (0), then level, boss and hide-and-seek challenges.
/// </summary>
public enum SBLocationChallengeType
{
	None,
	LevelChallenge,
	BossChallenge,
	HideAndSeek
}
