/// <summary>
/// Boss challenge variants: None (0), then three variants valued 1 to 3.
/// </summary>
public enum SBLocationBossChallengeSubType
{
	None,
	FastBoss,
	DoubleHealthBoss,
	DoubleSphereBoss
}
