/// <summary>
/// Paddle damage kinds, valued from None (0) through Death (5).
/// </summary>
public enum SBPaddleDamageType
{
	None,
	CoreAbsorbsion,
	WeaponMinor,
	WeaponMajor,
	BallMiss,
	Death
}
