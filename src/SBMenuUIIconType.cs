/// <summary>
/// Menu icon kinds, valued from Ship (0) through LineCharge (9).
/// </summary>
public enum SBMenuUIIconType
{
	Ship,
	Armor,
	SphereDamage,
	BonusUpgrade,
	Cannon,
	SphereShot,
	VelocitySphere,
	Missile,
	DetonationSphere,
	LineCharge
}
