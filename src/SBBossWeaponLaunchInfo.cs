/*
 * Holds the schedule and runtime state of one boss weapon launch: its type, its launch and charge
 * times, how it aims, its weapon slot, and the objects spawned for it. Typed accessors give back
 * the spawned gameplay object only if it is exactly the type asked for.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

internal class SBBossWeaponLaunchInfo
{
	/// <summary>
	/// Without an explicit charge duration, charging lasts 0.5 s.
	/// </summary>
	public SBBossWeaponLaunchInfo(SBBossWeaponLaunchType launchTypeIn, float launchTimeIn, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType targettingTypeIn, SBBossOwnedBlockSubType weaponSlotTypeIn, float speedScalarIn = 1f)
	{
		this.LaunchType = launchTypeIn;
		this.LaunchTime = launchTimeIn;
		this.TargettingType = targettingTypeIn;
		this.SpeedScalar = speedScalarIn;
		this.WeaponSlotType = weaponSlotTypeIn;
		this.ChargeDuration = 0.5f;
	}

	public SBBossWeaponLaunchInfo(SBBossWeaponLaunchType launchTypeIn, float launchTimeIn, float chargeDurationIn, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType targettingTypeIn, SBBossOwnedBlockSubType weaponSlotTypeIn, float speedScalarIn = 1f)
	{
		this.LaunchType = launchTypeIn;
		this.LaunchTime = launchTimeIn;
		this.ChargeDuration = chargeDurationIn;
		this.TargettingType = targettingTypeIn;
		this.SpeedScalar = speedScalarIn;
		this.WeaponSlotType = weaponSlotTypeIn;
	}

	/// <summary>
	/// Charging begins ChargeDuration before launch: a launch at 3.0 with 0.5 s of charge begins
	/// charging at 2.5.
	/// </summary>
	public float BeginChargingTime
	{
		get
		{
			return this.LaunchTime - this.ChargeDuration;
		}
	}

	public bool IsSlowingDownTime
	{
		get
		{
			return this.TimeSlowDownInfluence > 0f;
		}
	}

	public SBMissileShotController MissileShotController
	{
		get
		{
			return this.GameplayObjectWithType<SBMissileShotController>();
		}
	}

	public SBBallController BallController
	{
		get
		{
			return this.GameplayObjectWithType<SBBallController>();
		}
	}

	public SBLineChargeShotController LineChargeShotController
	{
		get;
		set;
	}

	/// <summary>
	/// Reports only the first flare's scale, since SetFlareGlobalScales gives all non-null flares
	/// the same value.
	/// </summary>
	public float CurrentFlareGlobalScale()
	{
		if (this.flareEffects != null && this.flareEffects.Length > 0)
		{
			return this.flareEffects[0].GlobalScale;
		}
		return 0f;
	}

	public void SetFlareGlobalScales(float value)
	{
		if (this.flareEffects != null)
		{
			for (int i = 0; i < this.flareEffects.Length; i++)
			{
				if (this.flareEffects[i] != null)
				{
					this.flareEffects[i].GlobalScale = value;
				}
			}
		}
	}

	/// <summary>
	/// Zero on both axes counts as unset, so a real target at the origin reads as unset.
	/// </summary>
	public bool TargetPositionIsSet()
	{
		return !(this.TargetPosition.x == 0f) || !(this.TargetPosition.y == 0f);
	}

	public bool TargetVectorIsSet()
	{
		return !(this.TargetVector.x == 0f) || !(this.TargetVector.y == 0f);
	}

	/// <summary>
	/// Needs an exact runtime type match, so a subclass of T also returns null. It logs a warning
	/// when an object of another type is stored.
	/// </summary>
	private T GameplayObjectWithType<T>() where T : SBGameplayObjectController
	{
		if (this.GameplayObject != null && this.GameplayObject.GetType() == typeof(T))
		{
			return (T)this.GameplayObject;
		}
		if (this.GameplayObject != null)
		{
			Debug.LogWarning("this.GameplayObject Not a " + typeof(T));
		}
		return null;
	}

	public SBBossWeaponLaunchType LaunchType;

	public float LaunchTime;

	public float ChargeDuration;

	public SBBossWeaponLaunchInfo.SBBossWeaponTargettingType TargettingType;

	public float SpeedScalar;

	public SBBossOwnedBlockSubType WeaponSlotType;

	public ProFlare[] flareEffects;

	public SBFieldItemReflectionController reflectionIndicator;

	public Vector2 TargetPosition;

	public Vector2 TargetVector;

	public Vector3 LaunchTargetPosition;

	public Vector3 LaunchPosition;

	public bool HasLaunched;

	public bool ShouldBeRemoved;

	public float TimeSlowDownInfluence;

	public SBGameplayObjectController GameplayObject;

	public SBBlockController OriginLaunchBlock;

	public Vector3 VariableTargettingPosition;

	public enum SBBossWeaponTargettingType
	{
		None,
		IncreasingAngle,
		AimToMissPaddle,
		AimToHitPaddle,
		Random
	}
}
