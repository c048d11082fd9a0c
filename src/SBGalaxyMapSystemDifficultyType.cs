/// <summary>
/// Difficulty levels, valued from None (0) and Easy (1) up to VeryHard (4).
/// </summary>
public enum SBGalaxyMapSystemDifficultyType
{
	None,
	Easy,
	Medium,
	Hard,
	VeryHard
}
