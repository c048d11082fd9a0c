/*
 * Describes a detonation sphere shot: its ready charge time, its damage radius, and how many balls
 * it supports, which the constructor sets to 1. Instances come only from PlayerModel, whose
 * initializer fills the remaining values after the constructor has run.
 */
using UnityEngine;

public class SBDetonationSphereModel : SBWeaponFireModel 
{
	public float ReadyChargeDuration;
	public float DamageRadius;
	public int NumberOfBallsSupported = 1;

	private SBDetonationSphereModel() : base(SBWeaponType.DetonationSphere)
	{
		this.NumberOfBallsSupported = 1;
	}
	
	public static SBDetonationSphereModel PlayerModel(float chargeDuration, float damage, float damageRadius, int visualUpgradeLevel)
	{
		return new SBDetonationSphereModel()
		{ ReadyChargeDuration = chargeDuration, Damage = damage, DamageRadius = damageRadius, VisualUpgradeLevel = visualUpgradeLevel };
	}
}
