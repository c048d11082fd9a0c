/// <summary>
/// Boss intro styles: None (0), QuickSetup (1) and FullNormalSequence (2).
/// </summary>
public enum SBBossIntroAnimationType
{
	None,
	QuickSetup,
	FullNormalSequence
}
