/// <summary>
/// Boss kinds, valued from None (0) through AlphaGalaxyBossPart3 (7).
/// </summary>
public enum SBEnemyBossType
{
	None,
	BaseBossEnemy,
	IntroBoss,
	SecondBoss,
	ThirdBoss,
	AlphaGalaxyBossPart1,
	AlphaGalaxyBossPart2,
	AlphaGalaxyBossPart3
}
