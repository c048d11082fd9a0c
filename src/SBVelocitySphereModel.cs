/*
 * Describes a velocity sphere with a damage scalar, stored in the inherited Damage property, and a
 * speed scalar. PlayerModel simply forwards its three values to the constructor.
 */
using UnityEngine;

public class SBVelocitySphereModel : SBWeaponFireModel 
{
	public float SpeedScalar;

	public SBVelocitySphereModel(float damageScalar, float speedScalar, int visualUpgradeLevel) : base(SBWeaponType.VelocitySphere)
	{
		this.Damage = damageScalar;
		this.SpeedScalar = speedScalar;
		this.VisualUpgradeLevel = visualUpgradeLevel;
	}

	public static SBVelocitySphereModel PlayerModel(float damageScalar, float speedScalar, int visualUpgradeLevel)
	{
		return new SBVelocitySphereModel(damageScalar, speedScalar, visualUpgradeLevel);
	}
}
