/*
 * Holds one upgrade's type, name, description and cost, and provides static lookups over the
 * upgrade type enum. The lookups give a value per tier, a weapon family, whether the weapon is
 * rapid or charged fire, whether a type is the final tier of its set, and an ore cost. Each lookup
 * is an explicit comparison chain, so a new enum value is recognised only where it is added to the
 * chain. Types not listed fall through to a default: 0, false or SBWeaponType.None.
 */
using UnityEngine;

public class SBUpgradeItemModel : SBModelObject
{
	public SBUpgradeItemType UpgradeType;
	
	public string Name;
	public string Description;
	
	public int Cost;

	public SBUpgradeItemModel (SBUpgradeItemType typeIn,string nameIn, string descriptionIn, int costIn)
	{
		UpgradeType = typeIn;
		Name = nameIn;
		Description = descriptionIn;
		Cost = costIn;
	}

	/// <summary>
	/// Health tiers each give 1.0, while bonus-time and sphere-damage tiers rise 1.25, 1.5, 2.0
	/// from tier 1 to 3. Any other type logs a warning and returns 0, so callers should not pass
	/// weapon upgrades here.
	/// </summary>
	public static float ValueAssociatedWithUpgrade(SBUpgradeItemType upgradeType) {
		if (upgradeType == SBUpgradeItemType.HealthIncrease1 || upgradeType == SBUpgradeItemType.HealthIncrease2 || upgradeType == SBUpgradeItemType.HealthIncrease3) {
			return 1.0f;
		} else if (upgradeType == SBUpgradeItemType.BonusTimeIncrease1) {
			return 1.25f;
		} else if (upgradeType == SBUpgradeItemType.BonusTimeIncrease2) {
			return 1.5f;
		} else if (upgradeType == SBUpgradeItemType.BonusTimeIncrease3) {
			return 2.0f;
		} else if (upgradeType == SBUpgradeItemType.SphereDamageIncrease1) {
			return 1.25f;
		} else if (upgradeType == SBUpgradeItemType.SphereDamageIncrease2) {
			return 1.5f;
		} else if (upgradeType == SBUpgradeItemType.SphereDamageIncrease3) {
			return 2.0f;
		} else {
			Debug.LogWarning("Unexpected value for type " + upgradeType);
			return 0.0f;
		}
	}

	/// <summary>
	/// Rapid-fire covers the cannon and velocity sphere families; UpgradeIsChargedFireWeapon covers
	/// missile, line charge and detonation sphere. Non-weapon types are false in both.
	/// </summary>
	public static bool UpgradeIsRapidFireWeapon(SBUpgradeItemType upgradeType) {
		return upgradeType == SBUpgradeItemType.CannonUnlock || upgradeType == SBUpgradeItemType.CannonUpgrade1 || upgradeType == SBUpgradeItemType.CannonUpgrade2 || upgradeType == SBUpgradeItemType.CannonUpgrade3 || upgradeType == SBUpgradeItemType.VelocitySphereUnlock || upgradeType == SBUpgradeItemType.VelocitySphereUpgrade1 || upgradeType == SBUpgradeItemType.VelocitySphereUpgrade2;
	}

	public static bool UpgradeIsChargedFireWeapon(SBUpgradeItemType upgradeType) {
		return upgradeType == SBUpgradeItemType.MissileUnlock || upgradeType == SBUpgradeItemType.MissileUpgrade1 || upgradeType == SBUpgradeItemType.MissileUpgrade2 || upgradeType == SBUpgradeItemType.MissileUpgrade3 || upgradeType == SBUpgradeItemType.MissileUpgrade4 || upgradeType == SBUpgradeItemType.LineChargeUnlock || upgradeType == SBUpgradeItemType.LineChargeUpgrade1 || upgradeType == SBUpgradeItemType.LineChargeUpgrade2 || upgradeType == SBUpgradeItemType.DetonationSphereUnlock || upgradeType == SBUpgradeItemType.DetonationSphereUpgrade1 || upgradeType == SBUpgradeItemType.DetonationSphereUpgrade2;
	}

	/// <summary>
	/// Groups each unlock and its upgrades into one weapon family. Non-weapon upgrades such as
	/// health or bonus time map to None.
	/// </summary>
	public static SBWeaponType WeaponTypeForUpgradeType(SBUpgradeItemType upgradeType) {
		if (upgradeType == SBUpgradeItemType.MissileUnlock || upgradeType == SBUpgradeItemType.MissileUpgrade1 || upgradeType == SBUpgradeItemType.MissileUpgrade2 || upgradeType == SBUpgradeItemType.MissileUpgrade3 || upgradeType == SBUpgradeItemType.MissileUpgrade4 ) {
			return SBWeaponType.Missile;
		} else if (upgradeType == SBUpgradeItemType.LineChargeUnlock || upgradeType == SBUpgradeItemType.LineChargeUpgrade1 || upgradeType == SBUpgradeItemType.LineChargeUpgrade2) {
			return SBWeaponType.LineCharge;
		} else if (upgradeType == SBUpgradeItemType.DetonationSphereUnlock || upgradeType == SBUpgradeItemType.DetonationSphereUpgrade1 || upgradeType == SBUpgradeItemType.DetonationSphereUpgrade2) {
			return SBWeaponType.DetonationSphere;
		} else if (upgradeType == SBUpgradeItemType.CannonUnlock || upgradeType == SBUpgradeItemType.CannonUpgrade1 || upgradeType == SBUpgradeItemType.CannonUpgrade2 || upgradeType == SBUpgradeItemType.CannonUpgrade3) {
			return SBWeaponType.Cannon;
		} else if (upgradeType == SBUpgradeItemType.VelocitySphereUnlock || upgradeType == SBUpgradeItemType.VelocitySphereUpgrade1 || upgradeType == SBUpgradeItemType.VelocitySphereUpgrade2) {
			return SBWeaponType.VelocitySphere;
		} else {
			return SBWeaponType.None;
		}
	}

	/// <summary>
	/// Names the final tier of each set, which differs per family. For example, the missile set
	/// ends at MissileUpgrade3 and the cannon set ends at CannonUpgrade2.
	/// </summary>
	public static bool UpgradeTypeIsLastOfSet(SBUpgradeItemType upgradeItemType) {
		return 
				upgradeItemType == SBUpgradeItemType.SphereDamageIncrease3 ||
				upgradeItemType == SBUpgradeItemType.BonusTimeIncrease3 ||
				upgradeItemType == SBUpgradeItemType.HealthIncrease3 ||
				upgradeItemType == SBUpgradeItemType.DetonationSphereUpgrade2 ||
				upgradeItemType == SBUpgradeItemType.LineChargeUpgrade2 ||
				upgradeItemType == SBUpgradeItemType.VelocitySphereUpgrade2 ||
				upgradeItemType == SBUpgradeItemType.CannonUpgrade2 ||
				upgradeItemType == SBUpgradeItemType.MissileUpgrade3;
	}

	/// <summary>
	/// Weapon families cost 75, 150 and 300 for unlock, upgrade 1 and upgrade 2. The missile unlock
	/// is free, so its three upgrades cost 75, 150 and 300. Health and sphere damage cost 150, 300,
	/// 500, and bonus time costs 150, 300, 350. Unlisted types return 0 without a warning. This is
	/// separate from the instance's Cost field.
	/// </summary>
	public static int OreCostOfUpgradeItemType(SBUpgradeItemType upgradeItemType) {
		if (upgradeItemType == SBUpgradeItemType.MissileUnlock) {
			return 0;
		} else if (upgradeItemType == SBUpgradeItemType.MissileUpgrade1) {
			return 75;
		} else if (upgradeItemType == SBUpgradeItemType.MissileUpgrade2) {
			return 150;
		} else if (upgradeItemType == SBUpgradeItemType.MissileUpgrade3) {
			return 300;
		} else if (upgradeItemType == SBUpgradeItemType.CannonUnlock) {
			return 75;
		} else if (upgradeItemType == SBUpgradeItemType.CannonUpgrade1) {
			return 150;
		} else if (upgradeItemType == SBUpgradeItemType.CannonUpgrade2) {
			return 300;
		} else if (upgradeItemType == SBUpgradeItemType.VelocitySphereUnlock) {
			return 75;
		} else if (upgradeItemType == SBUpgradeItemType.VelocitySphereUpgrade1) {
			return 150;
		} else if (upgradeItemType == SBUpgradeItemType.VelocitySphereUpgrade2) {
			return 300;
		} else if (upgradeItemType == SBUpgradeItemType.LineChargeUnlock) {
			return 75;
		} else if (upgradeItemType == SBUpgradeItemType.LineChargeUpgrade1) {
			return 150;
		} else if (upgradeItemType == SBUpgradeItemType.LineChargeUpgrade2) {
			return 300;
		} else if (upgradeItemType == SBUpgradeItemType.DetonationSphereUnlock) {
			return 75;
		} else if (upgradeItemType == SBUpgradeItemType.DetonationSphereUpgrade1) {
			return 150;
		} else if (upgradeItemType == SBUpgradeItemType.DetonationSphereUpgrade2) {
			return 300;
		} else if (upgradeItemType == SBUpgradeItemType.HealthIncrease1) {
			return 150;
		} else if (upgradeItemType == SBUpgradeItemType.HealthIncrease2) {
			return 300;
		} else if (upgradeItemType == SBUpgradeItemType.HealthIncrease3) {
			return 500;
		} else if (upgradeItemType == SBUpgradeItemType.BonusTimeIncrease1) {
			return 150;
		} else if (upgradeItemType == SBUpgradeItemType.BonusTimeIncrease2) {
			return 300;
		} else if (upgradeItemType == SBUpgradeItemType.BonusTimeIncrease3) {
			return 350;
		} else if (upgradeItemType == SBUpgradeItemType.SphereDamageIncrease1) {
			return 150;
		} else if (upgradeItemType == SBUpgradeItemType.SphereDamageIncrease2) {
			return 300;
		} else if (upgradeItemType == SBUpgradeItemType.SphereDamageIncrease3) {
			return 500;
		} else {
			return 0;
		}
	}
}
