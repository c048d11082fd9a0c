/*
 * Describes a missile shot's charge timing and speeds, and its type within the player and enemy
 * missile families. Factories build the models. DefaultModelForType handles the enemy types,
 * scaling a standard speed of 16, while PlayerModel builds player missiles from values the caller
 * supplies. Speed after charging is ReadyChargeSpeed, and MaximumSpeed adds the full-velocity
 * addition on top of it. CanOvercharge depends only on whether FullVelocityChargeDuration is
 * positive.
 */
using UnityEngine;

public class SBMissileFireModel : SBWeaponFireModel 
{
	public float ReadyChargeSpeed;
	public float ReadyChargeDuration;

	public float FullVelocityChargeDuration;
	public float FullVelocityChargeSpeedAddition;

	public SBMissileFireType MissileType { get; private set; }

	/// <summary>
	/// Every model built in this file sets FullVelocityChargeDuration to -1 or leaves it at 0, so
	/// none of them can overcharge unless a caller later assigns a positive duration.
	/// </summary>
	public bool CanOvercharge 
	{
		get { return this.FullVelocityChargeDuration > 0 ? true : false; }
	}

	/// <summary>
	/// PlayerModel leaves the addition at 0, so MaximumSpeed equals ReadyChargeSpeed. For the
	/// default models, the addition of -1 makes MaximumSpeed one less than ReadyChargeSpeed.
	/// </summary>
	public float MaximumSpeed
	{
		get { return this.ReadyChargeSpeed + this.FullVelocityChargeSpeedAddition; }
	}

	public bool IsEnemyMissile = false;

	/// <summary>
	/// Base speed for all enemy missile types; speedScalar multiplies it.
	/// </summary>
	public const float kEnemyStandardMissileSpeed = 16f;

	private SBMissileFireModel(SBMissileFireType missileType) : base(SBWeaponType.Missile)
	{
		this.MissileType = missileType;
	}

	/// <summary>
	/// The only way to change MissileType after construction, because the property's setter is
	/// private.
	/// </summary>
	public void OverrideMissileType(SBMissileFireType newMissileTypeIn)
	{
		this.MissileType = newMissileTypeIn;
	}
	
	public static SBMissileFireModel DefaultEnemyModel(float chargeDuration)
	{
		return SBMissileFireModel.DefaultModelForType(SBMissileFireType.EnemyNormal, chargeDuration);
	}

	public static SBMissileFireModel PlayerModel(float chargeDuration, float damage, float speed, int visualUpgradeLevel)
	{
		return new SBMissileFireModel(SBMissileFireType.PlayerNormal)
		{ ReadyChargeDuration = chargeDuration, Damage = damage, ReadyChargeSpeed = speed, VisualUpgradeLevel = visualUpgradeLevel };
	}

	/// <summary>
	/// speedScalar scales the base speed: EnemyMortar at 0.5 gets ReadyChargeSpeed 8. The
	/// PlayerNormal branch logs an error but still returns a working model. An unrecognised type
	/// asserts and returns null, so callers must be ready for null.
	/// </summary>
	public static SBMissileFireModel DefaultModelForType(SBMissileFireType missileType, float chargeDuration, float speedScalar = 1f)
	{
		if (missileType == SBMissileFireType.PlayerNormal)
		{
			SBMissileFireModel missileModel = new SBMissileFireModel(missileType);
			Debug.LogError("Don't use this one, moved to +PlayerModel, called from SBPlayerModel.");

			missileModel.ReadyChargeDuration = chargeDuration;
			missileModel.Damage = 3f;
			missileModel.ReadyChargeSpeed = 19f * speedScalar;
			missileModel.FullVelocityChargeDuration = -1f; // Means never reaches full velocity, so should never overcharge
			missileModel.FullVelocityChargeSpeedAddition = -1f;
			
			return missileModel;
		}
		else if (missileType == SBMissileFireType.EnemyNormal)
		{
			// EnemyNormal and EnemyMortar receive identical values; only MissileType tells them
			// apart.
			return new SBMissileFireModel(missileType) 
			{ 
				Damage = 3f,
				ReadyChargeDuration = chargeDuration,
				FullVelocityChargeDuration = -1f, // Means never reaches full velocity, so should never overcharge
				ReadyChargeSpeed = kEnemyStandardMissileSpeed * speedScalar,
				FullVelocityChargeSpeedAddition = -1f,
				VisualUpgradeLevel = 4,
				IsEnemyMissile = true
			};
		}
		else if (missileType == SBMissileFireType.EnemyMortar)
		{
			return new SBMissileFireModel(missileType) 
			{ 
				Damage = 3f,
				ReadyChargeDuration = chargeDuration,
				FullVelocityChargeDuration = -1f, // Means never reaches full velocity, so should never overcharge
				ReadyChargeSpeed = kEnemyStandardMissileSpeed * speedScalar,
				FullVelocityChargeSpeedAddition = -1f,
				VisualUpgradeLevel = 4,
				IsEnemyMissile = true
			};
		}
		else if (missileType == SBMissileFireType.EnemyBallLaunch)
		{
			// Unlike the other enemy types, ball launches leave VisualUpgradeLevel at 0.
			return new SBMissileFireModel(missileType) 
			{ 
				Damage = 3f,
				ReadyChargeDuration = chargeDuration,
				FullVelocityChargeDuration = -1f, // Means never reaches full velocity, so should never overcharge
				ReadyChargeSpeed = kEnemyStandardMissileSpeed * speedScalar,
				FullVelocityChargeSpeedAddition = -1f,
				IsEnemyMissile = true
			};
		}
		else
		{
			SFDebug.Assert("Unknown missile fire type, " + missileType);
			return null;
		}
	}
}
