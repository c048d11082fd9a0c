/*
 * Builds the ordered upgrades for one set, with titles, descriptions and prices fixed per set
 * type. It then moves the upgrades the save data marks as earned from the locked list to the
 * unlocked list. Later unlocks go through UnlockUpgradeModelForType, which keeps the two lists
 * disjoint. The properties read the next locked item, the newest unlocked one and the combined
 * list. Static helpers map a set type to a display label, a try-out flag and a menu icon, and log
 * a warning for any type they don't match.
 */
using UnityEngine;
using System.Collections.Generic;

public class SBUpgradeItemSetModel : SBModelObject {

	//Specific Upgrades
	public List<SBUpgradeItemModel> LockedUpgradeModels = new List<SBUpgradeItemModel>();
	public List<SBUpgradeItemModel> UnlockedUpgradeModels = new List<SBUpgradeItemModel>();

	public SBUpgradeItemSetModel(SBUpgradeItemSetType upgradeSetType) {
		UpgradeSetType = upgradeSetType;
		// Price tiers. The weapon sets use tiers 1 to 3, while the passive sets start at tier 2
		// and end at tier 4 or 5.
		int costLevel1 = 75;
		int costLevel2 = 150;
		int costLevel3 = 300;
		int costLevel4 = 350;
		int costLevel5 = 500;
		
		//Set-specific Entries
		if (upgradeSetType == SBUpgradeItemSetType.Missile) {
			// Only this branch sets UpgradeSetName, so for every other type it stays null;
			// NameForType covers all eight types.
			UpgradeSetName = "Missile";
			LockedUpgradeModels.Add(new SBUpgradeItemModel(SBUpgradeItemType.MissileUpgrade1, "Missile Upgrade 1", "Missile Damage to 133%\nMissile Velocity to 150%", costLevel1));
			LockedUpgradeModels.Add(new SBUpgradeItemModel(SBUpgradeItemType.MissileUpgrade2, "Missile Upgrade 2", "Missile Damage to 167%\nMissile Velocity to 175%", costLevel2));
			LockedUpgradeModels.Add(new SBUpgradeItemModel(SBUpgradeItemType.MissileUpgrade3, "Missile Upgrade 3", "Missile Damage to 200%\nMissile Velocity to 200%", costLevel3));
		}
		else if (upgradeSetType == SBUpgradeItemSetType.Cannon) {
			// The weapon sets other than Missile begin with an unlock entry. A type that matches
			// no branch leaves both lists empty.
			LockedUpgradeModels.Add(new SBUpgradeItemModel(SBUpgradeItemType.CannonUnlock, "Unlock Level 1 Cannon", "The cannon is a rapid fire\nweapon for dealing quick damage.", costLevel1));
			LockedUpgradeModels.Add(new SBUpgradeItemModel(SBUpgradeItemType.CannonUpgrade1, "Cannon Level 2", "Cannon Damage to 150%\nCannon Velocity to 115%", costLevel2));
			LockedUpgradeModels.Add(new SBUpgradeItemModel(SBUpgradeItemType.CannonUpgrade2, "Cannon Level 3", "Cannon Damage to 200%\nCannon Recharge Rate to 140%\nCannon Fire Rate to 115%", costLevel3));
		}
		else if (upgradeSetType == SBUpgradeItemSetType.VelocitySphere) {
			LockedUpgradeModels.Add(new SBUpgradeItemModel(SBUpgradeItemType.VelocitySphereUnlock, "Unlock Velocity Sphere", "The Velocity Sphere charge\nincreases sphere speed and damage.", costLevel1));
			LockedUpgradeModels.Add(new SBUpgradeItemModel(SBUpgradeItemType.VelocitySphereUpgrade1, "Velocity Sphere Upgrade 2", "Increase the speed and\ndamage of the velocity sphere.", costLevel2));
			LockedUpgradeModels.Add(new SBUpgradeItemModel(SBUpgradeItemType.VelocitySphereUpgrade2, "Velocity Sphere Upgrade 3", "Maximum speed and damage.", costLevel3));
		}
		else if (upgradeSetType == SBUpgradeItemSetType.LineCharge) {
			LockedUpgradeModels.Add(new SBUpgradeItemModel(SBUpgradeItemType.LineChargeUnlock, "Line Charge Unlock", "This weapon creates a powerful\narc between the ship and\nthe sphere.", costLevel1));
			LockedUpgradeModels.Add(new SBUpgradeItemModel(SBUpgradeItemType.LineChargeUpgrade1, "Line Charge Upgrade 2", "Increase the size and\ndamage of the Line Charge.", costLevel2));
			LockedUpgradeModels.Add(new SBUpgradeItemModel(SBUpgradeItemType.LineChargeUpgrade2, "Line Charge Upgrade 3", "Maximum size and damage.", costLevel3));
		}
		else if (upgradeSetType == SBUpgradeItemSetType.DetonationSphere) {
			LockedUpgradeModels.Add(new SBUpgradeItemModel(SBUpgradeItemType.DetonationSphereUnlock, "Detonation Sphere Unlock", "This weapon generates a powerful\nexplosive force from the sphere.", costLevel1));
			LockedUpgradeModels.Add(new SBUpgradeItemModel(SBUpgradeItemType.DetonationSphereUpgrade1, "Detonation Sphere Level 2", "Increase the diameter and\ndamage of the Detonation Sphere.", costLevel2));
			LockedUpgradeModels.Add(new SBUpgradeItemModel(SBUpgradeItemType.DetonationSphereUpgrade2, "Detonation Sphere Level 3", "Maximum diameter and damage.", costLevel3));
		}
		else if (upgradeSetType == SBUpgradeItemSetType.HealthIncrease) {
			LockedUpgradeModels.Add(new SBUpgradeItemModel(SBUpgradeItemType.HealthIncrease1, "Ship Armor Upgrade 1", "Ship armor increase to\nsurive 4 sphere detonations.", costLevel2));
			LockedUpgradeModels.Add(new SBUpgradeItemModel(SBUpgradeItemType.HealthIncrease2, "Ship Armor Upgrade 2", "Ship armor increase to\nsurive 5 sphere detonations.", costLevel3));
			LockedUpgradeModels.Add(new SBUpgradeItemModel(SBUpgradeItemType.HealthIncrease3, "Ship Armor Upgrade 3", "Ship armor increase to\nsurive 6 sphere detonations.", costLevel5));
		}
		else if (upgradeSetType == SBUpgradeItemSetType.BonusTime) {
			LockedUpgradeModels.Add(new SBUpgradeItemModel(SBUpgradeItemType.BonusTimeIncrease1, "Bonus Time Upgrade 1", "Increase bonus durations\nto 125%.", costLevel2));
			LockedUpgradeModels.Add(new SBUpgradeItemModel(SBUpgradeItemType.BonusTimeIncrease2, "Bonus Time Upgrade 2", "Increase bonus durations\nto 150%.", costLevel3));
			LockedUpgradeModels.Add(new SBUpgradeItemModel(SBUpgradeItemType.BonusTimeIncrease3, "Bonus Time Upgrade 3", "Increase bonus durations\nto 200%.", costLevel4));
		}
		else if (upgradeSetType == SBUpgradeItemSetType.SphereDamage) {
			LockedUpgradeModels.Add(new SBUpgradeItemModel(SBUpgradeItemType.SphereDamageIncrease1, "Sphere Upgrade 1", "Increase Sphere Damage\nto 125%.", costLevel2));
			LockedUpgradeModels.Add(new SBUpgradeItemModel(SBUpgradeItemType.SphereDamageIncrease2, "Sphere Upgrade 2", "Increase Sphere Damage\nto 150%.", costLevel3));
			LockedUpgradeModels.Add(new SBUpgradeItemModel(SBUpgradeItemType.SphereDamageIncrease3, "Sphere Upgrade 3", "Increase Sphere Damage\nto 200%.", costLevel5));
		}

		//Unlock the ones we've earned and missed
		List<SBUpgradeItemModel> unlockUpgrades = new List<SBUpgradeItemModel>();
		foreach (SBUpgradeItemModel lockedModel in LockedUpgradeModels) {
			if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(lockedModel.UpgradeType)) {
				unlockUpgrades.Add(lockedModel);
			}
		}

		// Unlocking in list order keeps the saved unlocks in level order within
		// UnlockedUpgradeModels.
		foreach (SBUpgradeItemModel unlockModel in unlockUpgrades) {
			UnlockUpgradeModelForType(unlockModel.UpgradeType);
		}
	}

	//Properties
	public SBUpgradeItemSetType UpgradeSetType {get; private set;}
	public string UpgradeSetName {get; private set;}
	public SBUpgradeItemModel FirstLockedUpgradeItem {
		get {
			// Null once every upgrade in the set is unlocked, or when the set type created none.
			return LockedUpgradeModels.Count > 0 ? LockedUpgradeModels[0] : null;
		}
	}

	public SBUpgradeItemModel LastUnlockedUpgradeItem {
		get {
			// The most recently appended unlock, or null when nothing is unlocked.
			return UnlockedUpgradeModels.Count > 0 ? UnlockedUpgradeModels[UnlockedUpgradeModels.Count-1] : null;
		}
	}

	public List<SBUpgradeItemModel> AllUpgradeModels{
		get {
			// Builds a new list on each call, unlocked first and then locked, holding the same
			// item objects. If a save has levels 1 and 3 but not 2, the order is 1, 3, 2.
			List<SBUpgradeItemModel> returnModels = new List<SBUpgradeItemModel>(UnlockedUpgradeModels.ToArray());
			returnModels.AddRange(LockedUpgradeModels);
			return returnModels;
		}
	}

	public bool CanBeTriedOut {
		get {
			return UpgradeSetCanBeTriedOut(UpgradeSetType);
		}
	}
	
	//Methods
	public bool UnlockUpgradeModelForType(SBUpgradeItemType upgradeType) {
		// Find returns the first matching locked model. It returns null when the type is not in
		// this set or is already unlocked, so a second call for the same type logs a warning and
		// returns false.
		SBUpgradeItemModel model = LockedUpgradeModels.Find(x => x.UpgradeType == upgradeType);
		if (model != null) {
			LockedUpgradeModels.Remove(model);
			// Appended at the end, so LastUnlockedUpgradeItem is whichever upgrade was unlocked
			// last, not necessarily the highest level.
			UnlockedUpgradeModels.Add(model);
			return true;
		}
		else {
			Debug.LogWarning("Couldn't find an upgrade for type " + upgradeType);
			return false;
		}
	}

	//Statics
	public static string NameForType(SBUpgradeItemSetType upgradeSetType) {
		// Some labels contain line breaks for two-line display. Unknown types log a warning and
		// return "Unknown".
		if (upgradeSetType == SBUpgradeItemSetType.Missile) {
			return "Missile";
		}
		else if (upgradeSetType == SBUpgradeItemSetType.Cannon) {
			return "Cannon";
		}
		else if (upgradeSetType == SBUpgradeItemSetType.VelocitySphere) {
			return "Velocity\nSphere";
		}
		else if (upgradeSetType == SBUpgradeItemSetType.LineCharge) {
			return "Line Charge";
		}
		else if (upgradeSetType == SBUpgradeItemSetType.DetonationSphere) {
			return "Detonation\nSphere";
		}
		else if (upgradeSetType == SBUpgradeItemSetType.BonusTime) {
			return "Bonus\nUpgrades";
		}
		else if (upgradeSetType == SBUpgradeItemSetType.HealthIncrease) {
			return "Armor";
		}
		else if (upgradeSetType == SBUpgradeItemSetType.SphereDamage) {
			return "Sphere\nDamage";
		}
		
		Debug.LogWarning("Unknown upgrade set type: " + upgradeSetType);
		return "Unknown";
	}

	public static bool UpgradeSetCanBeTriedOut(SBUpgradeItemSetType upgradeSetType) {
		// The five weapon sets can be tried out and the three passive sets cannot; unknown types
		// also return false after a warning.
		if (upgradeSetType == SBUpgradeItemSetType.Missile ||
			upgradeSetType == SBUpgradeItemSetType.Cannon ||
			upgradeSetType == SBUpgradeItemSetType.VelocitySphere ||
			upgradeSetType == SBUpgradeItemSetType.LineCharge ||
		    upgradeSetType == SBUpgradeItemSetType.DetonationSphere) {
			return true;
		}
		else if (upgradeSetType == SBUpgradeItemSetType.BonusTime ||
			upgradeSetType == SBUpgradeItemSetType.HealthIncrease ||
		         upgradeSetType == SBUpgradeItemSetType.SphereDamage) {
			return false;
		}
		
		Debug.LogWarning("Unknown upgrade type " + upgradeSetType);
		return false;
	}

	public static SBMenuUIIconType MenuUIIconTypeForUpgradeSetType(SBUpgradeItemSetType upgradeSetType) {
		if (upgradeSetType == SBUpgradeItemSetType.Missile) {
			return SBMenuUIIconType.Missile;
		}
		else if (upgradeSetType == SBUpgradeItemSetType.Cannon) {
			return SBMenuUIIconType.Cannon;
		}
		else if (upgradeSetType == SBUpgradeItemSetType.VelocitySphere) {
			return SBMenuUIIconType.VelocitySphere;
		}
		else if (upgradeSetType == SBUpgradeItemSetType.LineCharge) {
			return SBMenuUIIconType.LineCharge;
		}
		else if (upgradeSetType == SBUpgradeItemSetType.DetonationSphere) {
			return SBMenuUIIconType.DetonationSphere;
		}
		else if (upgradeSetType == SBUpgradeItemSetType.BonusTime) {
			return SBMenuUIIconType.BonusUpgrade;
		}
		else if (upgradeSetType == SBUpgradeItemSetType.HealthIncrease) {
			return SBMenuUIIconType.Armor;
		}
		else if (upgradeSetType == SBUpgradeItemSetType.SphereDamage) {
			return SBMenuUIIconType.SphereDamage;
		}

		Debug.LogWarning("Unknown upgrade set type: " + upgradeSetType);
		// Unknown types fall back to the ship icon after a warning.
		return SBMenuUIIconType.Ship;
	}
}
