/// <summary>
/// Save keys for statistics; TotalNum equals 3, which is the key count.
/// </summary>
public enum SBSaveDataStatisticsEnumKeys
{
	AchievementValueWarpDistanceTraveled,
	AchievementValueBlocksDestroyed,
	AchievementValueMissilesLaunched,
	TotalNum
}
