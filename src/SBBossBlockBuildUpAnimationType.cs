/// <summary>
/// Build-up orders for boss blocks: Unsorted (0) or SortedBackToFront (1).
/// </summary>
public enum SBBossBlockBuildUpAnimationType
{
	Unsorted,
	SortedBackToFront
}
