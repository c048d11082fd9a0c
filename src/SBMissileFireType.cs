/// <summary>
/// Missile fire sources: None (0), one player kind and four enemy kinds.
/// </summary>
public enum SBMissileFireType
{
	None,
	PlayerNormal,
	EnemyNormal,
	EnemyMortar,
	EnemyBallLaunch,
	EnemyLaser
}
