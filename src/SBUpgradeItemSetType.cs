/// <summary>
/// Upgrade set kinds, valued from None (0) through SphereDamage (8).
/// </summary>
public enum SBUpgradeItemSetType
{
	None,
	Missile,
	Cannon,
	VelocitySphere,
	LineCharge,
	DetonationSphere,
	HealthIncrease,
	BonusTime,
	SphereDamage
}
