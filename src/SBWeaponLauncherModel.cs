/*
 * Pairs a weapon's fire model with its charging rules: whether destroying blocks charges it, and
 * how many block units make a full charge. All three are set once in the constructor and are
 * read-only afterwards.
 */
using UnityEngine;

public class SBWeaponLauncherModel : SBModelObject 
{
	public SBWeaponLauncherModel(SBWeaponFireModel weaponFireModel, bool chargesByDestroyingBlocksIn, float blockUnitsToFullWeaponChargeIn)
	{
		this.WeaponFireModel = weaponFireModel;
		this.ChargesByDestroyingBlocks = chargesByDestroyingBlocksIn;
		this.BlockUnitsToFullWeaponCharge = blockUnitsToFullWeaponChargeIn;
	}

	/// <summary>
	/// Read through the fire model, so a launcher built with a null fire model throws when this
	/// property is read.
	/// </summary>
	public SBWeaponType WeaponType
	{
		get
		{
			return this.WeaponFireModel.WeaponType;
		}
	}

	public SBWeaponFireModel WeaponFireModel { get; private set; }
	public bool ChargesByDestroyingBlocks { get; private set; }
	public float BlockUnitsToFullWeaponCharge { get; private set; }
}
