/*
 * Describes a launcher for rapid-fire weapons: its capacity, fire, cost and recharge rates, and
 * whether emptying it forces a recovery time. The base launcher is always given 2 block units to
 * full charge. ImmutableDefaultModel builds one shared instance on its first call, with a None
 * fire model, capacity 1 and zero rates, and returns that instance on every later call.
 */
using UnityEngine;

public class SBRapidFireWeaponLauncherModel : SBWeaponLauncherModel 
{
	public float Capacity;
	public float FireRate;
	public float CostRate;
	public float RechargeRate;

	public bool RequiresRecoveryTimeOnEmpty;

	private static SBRapidFireWeaponLauncherModel _immutableDefaultModel;

	/// <summary>
	/// Parameters are assigned by position in the order capacity, fireRate, costRate, rechargeRate,
	/// so callers must pass values in that order.
	/// </summary>
	public SBRapidFireWeaponLauncherModel(SBWeaponFireModel weaponFireModel, float capacity, float fireRate, float costRate, float rechargeRate, bool chargesByDestroyingBlocksIn, bool requiresRecoveryTimeOnEmpty) :
		base(weaponFireModel, chargesByDestroyingBlocksIn, 2)
	{
		this.Capacity = capacity;
		this.FireRate = fireRate;
		this.CostRate = costRate;
		this.RechargeRate = rechargeRate;
		this.RequiresRecoveryTimeOnEmpty = requiresRecoveryTimeOnEmpty;
	}

	public static SBRapidFireWeaponLauncherModel ImmutableDefaultModel()
	{
		if (_immutableDefaultModel == null)
		{
			_immutableDefaultModel = new SBRapidFireWeaponLauncherModel(new SBWeaponFireModel(SBWeaponType.None), 
			                                                            1.0f, 0f, 0f, 0f, false, false);
		}
		
		return _immutableDefaultModel;
	}


}
