/// <summary>
/// Weapon kinds, valued from None (0) through LineCharge (6).
/// </summary>
public enum SBWeaponType
{
	None,
	Cannon,
	SphereShot,
	VelocitySphere,
	Missile,
	DetonationSphere,
	LineCharge
}
