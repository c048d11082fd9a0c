/*
 * Describes a line charge shot: its ready charge time, a damage radius that defaults to 0.3 in the
 * constructor, and a supported-ball count of 1. PlayerModel's initializer runs after the
 * constructor, so the radius it passes replaces the 0.3 default.
 */
using UnityEngine;

public class SBLineChargeModel : SBWeaponFireModel 
{
	public float ReadyChargeDuration;
	public float DamageRadius;
	public int NumberOfBallsSupported = 1;

	private SBLineChargeModel() : base(SBWeaponType.LineCharge)
	{
		this.NumberOfBallsSupported = 1;
		this.DamageRadius = 0.3f;
	}
	
	public static SBLineChargeModel PlayerModel(float chargeDuration, float damage, float damageRadius, int visualUpgradeLevel)
	{
		return new SBLineChargeModel()
		{ ReadyChargeDuration = chargeDuration, Damage = damage, DamageRadius = damageRadius, VisualUpgradeLevel = visualUpgradeLevel };
	}
}
