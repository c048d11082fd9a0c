/*
 * Describes a launcher for charged weapons by adding a charge duration and a recover duration to
 * the base launcher. The base launcher is always given 2 block units to full charge.
 * ImmutableDefaultModel builds one shared instance on its first call, with a None fire model and
 * one-second durations, and returns that same instance on every later call.
 */
using UnityEngine;

public class SBChargedWeaponLauncherModel : SBWeaponLauncherModel 
{
	public float ChargeDuration;
	public float RecoverDuration;

	private static SBChargedWeaponLauncherModel _immutableDefaultModel;

	public SBChargedWeaponLauncherModel(SBWeaponFireModel weaponFireModel, float chargeDurationIn, float recoverDurationIn, bool chargesByDestroyingBlocksIn) :
		base(weaponFireModel, chargesByDestroyingBlocksIn, 2)
	{
		this.ChargeDuration = chargeDurationIn;
		this.RecoverDuration = recoverDurationIn;
	}

	public static SBChargedWeaponLauncherModel ImmutableDefaultModel()
	{
		if (_immutableDefaultModel == null)
		{
			_immutableDefaultModel = new SBChargedWeaponLauncherModel(new SBWeaponFireModel(SBWeaponType.None), 
			                                                          1.0f, 1.0f, false);
		}

		return _immutableDefaultModel;
	}
}
