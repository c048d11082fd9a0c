/// <summary>
/// Boss weapon launch kinds: None (0), then Missile, Ball, Mortar and Laser.
/// </summary>
public enum SBBossWeaponLaunchType
{
	None,
	Missile,
	Ball,
	Mortar,
	Laser
}
