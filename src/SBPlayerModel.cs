/*
 * Builds the player's state from saved upgrade unlocks: maximum health, a launcher model for each
 * unlocked weapon (kept in a dictionary by weapon type), and two ordered lists of available
 * weapons. One list holds rapid-fire weapons and the other charged weapons, and each has an active
 * entry. ReloadData must run before the lists or the dictionary are used, and LoadMainPlayerModel
 * calls it on creation. Each setup method applies the upgrade tiers in order, so a later tier
 * overrides the values it sets, and the last weapon it adds becomes the active one. The switch
 * methods cycle through each list in the order weapons were added.
 */
using UnityEngine;
using System.Collections.Generic;

public class SBPlayerModel : SBModelObject
{
	public SBPlayerModel()
	{
	}

	public float FullHealth { get; set; }

	/// <summary>
	/// ReloadData adds or replaces entries but never clears the dictionary, so a launcher added by
	/// an earlier load stays present.
	/// </summary>
	public Dictionary<SBWeaponType, SBWeaponLauncherModel> WeaponLaunchersDictionary =
		new Dictionary<SBWeaponType, SBWeaponLauncherModel>();

	public SBWeaponType ActiveChargedWeapon
	{
		get;
		private set;
	}

	public SBWeaponType ActiveRapidFireWeapon
	{
		get;
		private set;
	}

	/// <summary>
	/// The order entries are added in is the order that switching cycles through. Both lists are
	/// cleared and rebuilt on every reload.
	/// </summary>
	private List<SBWeaponType> availableChargedWeapons = new List<SBWeaponType>();
	private List<SBWeaponType> availableRapidFireWeapons = new List<SBWeaponType>();
	
	public bool AnyRapidFireWeaponIsUnlocked
	{
		get { return this.availableRapidFireWeapons.Count > 0; }
	}

	public static SBPlayerModel LoadMainPlayerModel()
	{
		SBPlayerModel playerModel = new SBPlayerModel();

		playerModel.ReloadData();

		return playerModel;
	}

	/// <summary>
	/// Returns the weapon that a switch would select, without changing the active weapon.
	/// </summary>
	public SBWeaponType NextChargedWeaponType()
	{
		return this.NextWeaponTypeInArray(this.ActiveChargedWeapon, this.availableChargedWeapons);
	}

	public SBWeaponType SwitchToNextChargedWeaponType()
	{
		this.ActiveChargedWeapon = this.NextWeaponTypeInArray(this.ActiveChargedWeapon, this.availableChargedWeapons);
		return this.ActiveChargedWeapon;
	}

	public SBWeaponType NextRapidFireWeaponType()
	{
		return this.NextWeaponTypeInArray(this.ActiveRapidFireWeapon, this.availableRapidFireWeapons);
	}

	public SBWeaponType SwitchToNextRapidFireWeaponType()
	{
		this.ActiveRapidFireWeapon = this.NextWeaponTypeInArray(this.ActiveRapidFireWeapon, this.availableRapidFireWeapons);

		return this.ActiveRapidFireWeapon;
	}

	/// <summary>
	/// With zero or one available weapon this returns None, so switching from a single weapon sets
	/// the active weapon to None. Otherwise it steps to the next entry and wraps around: in
	/// [Cannon, VelocitySphere], VelocitySphere is at index 1, and (1 + 1) % 2 = 0 gives Cannon. If
	/// the current weapon is missing from the list, it warns and returns the first entry.
	/// </summary>
	private SBWeaponType NextWeaponTypeInArray(SBWeaponType currentWeaponType, List<SBWeaponType> availableWeaponTypes)
	{
		if (availableWeaponTypes.Count <= 1)
		{
			return SBWeaponType.None;
		}

		if (availableWeaponTypes.Contains(currentWeaponType) == true)
		{
			int index = availableWeaponTypes.IndexOf(currentWeaponType);

			return availableWeaponTypes[(index + 1) % availableWeaponTypes.Count];
		}
		else
		{
			Debug.LogWarning("Active weapon type not in array!!! For type " + currentWeaponType);
			return availableWeaponTypes[0];
		}
	}

	/// <summary>
	/// Health starts at 2.95 and gains the value of each health upgrade that has been unlocked.
	/// Rapid-fire weapons are set up before charged weapons. forceAddCannon adds the cannon even if
	/// it has not been unlocked.
	/// </summary>
	public void ReloadData(bool forceAddCannon = false)
	{
		this.FullHealth = 2.95f;
		
		if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.HealthIncrease1))
		{
			this.FullHealth += SBUpgradeItemModel.ValueAssociatedWithUpgrade(SBUpgradeItemType.HealthIncrease1);
		}
		
		if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.HealthIncrease2))
		{
			this.FullHealth += SBUpgradeItemModel.ValueAssociatedWithUpgrade(SBUpgradeItemType.HealthIncrease2);
		}
		
		if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.HealthIncrease3))
		{
			this.FullHealth += SBUpgradeItemModel.ValueAssociatedWithUpgrade(SBUpgradeItemType.HealthIncrease3);
		}

		this.SetupRapidFireWeapons(forceAddCannon);
		this.SetupChargedFireWeapons();
	}

	/// <summary>
	/// Each upgrade tier overwrites only the values it names. With tiers 1 and 2 unlocked, the
	/// result is charge duration 0.2, speed 20, capacity 8.5, damage 0.35 and visual level 2.
	/// </summary>
	private void SetupRapidFireWeapons(bool forceAddCannon)
	{
		this.availableRapidFireWeapons.Clear();

		// Setup cannon player model
		float chargeDuration = 0.1f;
		float cannonSpeed = 17f;
		float fireRate = 1.25f;
		float damage = 0.25f;
		float costRate = 0.9f;
		float capacity = 7.5f;

		int cannonVisualUpgradeLevel = 0;

		if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.CannonUpgrade1))
		{
			chargeDuration = 0.15f;
			cannonSpeed = 20f;

			cannonVisualUpgradeLevel = 1;
		}

		if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.CannonUpgrade2))
		{
			chargeDuration = 0.2f;
			capacity = 8.5f;
			damage = 0.35f;

			cannonVisualUpgradeLevel = 2;
		}

		if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.CannonUpgrade3))
		{
			chargeDuration = 0.35f;
			cannonSpeed = 25f;
			fireRate = 1.25f;
			damage = 0.55f;
			costRate = 1f;
			capacity = 10f;

			cannonVisualUpgradeLevel = 3;
		}

		if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.CannonUnlock) || forceAddCannon)
		{
			SBCannonFireModel cannonModel = SBCannonFireModel.PlayerModel(chargeDuration, cannonSpeed, cannonVisualUpgradeLevel);
			SBRapidFireWeaponLauncherModel cannonPlayerModel = new SBRapidFireWeaponLauncherModel(cannonModel, fireRate, capacity, costRate, damage, false, false);
			this.WeaponLaunchersDictionary[SBWeaponType.Cannon] = cannonPlayerModel;
			// The cannon becomes active here, but the velocity sphere, set up next, takes over
			// whenever it is unlocked.
			this.ActiveRapidFireWeapon = SBWeaponType.Cannon;
			this.availableRapidFireWeapons.Add(SBWeaponType.Cannon);
		}

		// Setup velocity sphere player model
		if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.VelocitySphereUnlock))
		{
			float velocitySphereDamageScalar = 1.5f;
			float velocitySphereSpeedScalar = 1.5f;

			cannonVisualUpgradeLevel = 0;

			if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.VelocitySphereUpgrade1))
			{
				velocitySphereDamageScalar = 1.75f;
				velocitySphereSpeedScalar = 1.6f;
				cannonVisualUpgradeLevel = 1;
			}

			if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.VelocitySphereUpgrade2))
			{
				velocitySphereDamageScalar = 2f;
				velocitySphereSpeedScalar = 1.7f;
				cannonVisualUpgradeLevel = 2;
			}

			SBVelocitySphereModel velocitySphereModel = SBVelocitySphereModel.PlayerModel(velocitySphereDamageScalar, velocitySphereSpeedScalar, cannonVisualUpgradeLevel);
			SBRapidFireWeaponLauncherModel velocitySpherePlayerModel = new SBRapidFireWeaponLauncherModel(velocitySphereModel, fireRate, capacity, costRate, damage, false, true);
			this.WeaponLaunchersDictionary[SBWeaponType.VelocitySphere] = velocitySpherePlayerModel;

			this.availableRapidFireWeapons.Add(SBWeaponType.VelocitySphere);

			this.ActiveRapidFireWeapon = SBWeaponType.VelocitySphere;
		}
	}

	/// <summary>
	/// The missile is set up first, then the detonation sphere, then the line charge. Whichever is
	/// unlocked last becomes the active charged weapon.
	/// </summary>
	private void SetupChargedFireWeapons()
	{
		// Setup missile charged weapon
		this.availableChargedWeapons.Clear();

		float readyChargeTime = 1.5f;
		float damage = 3f;
		float speed = 3f;
		float missileSpeed = 20f;

		int missileVisualUpgradeLevel = 0;
		if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.MissileUpgrade1))
		{
			readyChargeTime = 1.25f;
			damage = 2.5f;
			speed = 4f;
			missileSpeed = 30f;
			missileVisualUpgradeLevel = 1;
		}

		if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.MissileUpgrade2))
		{
			readyChargeTime = 1.25f;
			damage = 2.5f;
			speed = 5f;
			missileSpeed = 35f;
			missileVisualUpgradeLevel = 2;
		}

		if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.MissileUpgrade3))
		{
			readyChargeTime = 1.0f;
			damage = 2f;
			speed = 6f;
			missileSpeed = 40f;
			missileVisualUpgradeLevel = 3;
		}

		// Missile tiers overwrite each other in the same way as the cannon tiers. Tier 4 leaves
		// missileSpeed at 40, the same as tier 3.
		if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.MissileUpgrade4))
		{
			readyChargeTime = 0.5f;
			damage = 1.5f;
			speed = 9.75f;
			missileSpeed = 40f;
			missileVisualUpgradeLevel = 4;
		}

        // This flag is set to true here, so the charge time 0.001 and damage 0.5 replace the
        // values chosen by every missile tier. The same values then carry into the detonation
        // sphere and line charge launchers below.
        bool blockDestructionCharges = true;
        if (blockDestructionCharges)
        {
            readyChargeTime = 0.001f;
            damage = 0.5f;
        }
		
		// A missing missile unlock only logs a warning, so the missile is always added.
		bool playerHasUnlockedMissile = SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.MissileUnlock);
		if (playerHasUnlockedMissile == false)
		{
			Debug.LogWarning("Missile should automatically be unlocked...");
			playerHasUnlockedMissile = true;
		}
		if (playerHasUnlockedMissile)
		{
			SBMissileFireModel missileModel = SBMissileFireModel.PlayerModel(damage, speed, missileSpeed, missileVisualUpgradeLevel);
			SBChargedWeaponLauncherModel missilePlayerModel = new SBChargedWeaponLauncherModel(missileModel, damage, readyChargeTime, blockDestructionCharges);
			this.WeaponLaunchersDictionary[SBWeaponType.Missile] = missilePlayerModel;
			this.availableChargedWeapons.Add(SBWeaponType.Missile);
			this.ActiveChargedWeapon = SBWeaponType.Missile;
		}

		// Setup detonation sphere weapon
		if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.DetonationSphereUnlock))
		{
			// The visual level is reset so that missile tiers do not carry over; the sphere's own
			// two tiers then set it.
			missileVisualUpgradeLevel = 0;
			float detonationSphereDamage = 5f;
			float detonationRadius = 3f;

			if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.DetonationSphereUpgrade1))
			{
				missileVisualUpgradeLevel = 1;
				detonationSphereDamage = 7f;
				detonationRadius = 4.5f;
			}

			if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.DetonationSphereUpgrade2))
			{
				missileVisualUpgradeLevel = 2;
				detonationSphereDamage = 9f;
				detonationRadius = 6f;
			}
			
			SBDetonationSphereModel missileModel = SBDetonationSphereModel.PlayerModel(damage, detonationSphereDamage, detonationRadius, missileVisualUpgradeLevel);
			SBChargedWeaponLauncherModel missilePlayerModel = new SBChargedWeaponLauncherModel(missileModel, damage, readyChargeTime, blockDestructionCharges);
			this.WeaponLaunchersDictionary[SBWeaponType.DetonationSphere] = missilePlayerModel;
			this.availableChargedWeapons.Add(SBWeaponType.DetonationSphere);
			this.ActiveChargedWeapon = SBWeaponType.DetonationSphere;
		}

		// Setup line charge weapon
		if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.LineChargeUnlock))
		{
			// As with the sphere, only the line charge's own tiers set its visual level and
			// damage.
			missileVisualUpgradeLevel = 0;
			float lineChargeDamage = 0.2f;

			if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.LineChargeUpgrade1))
			{
				missileVisualUpgradeLevel = 1;
				lineChargeDamage = 0.35f;
			}

			if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.LineChargeUpgrade2))
			{
				missileVisualUpgradeLevel = 2;
				lineChargeDamage = 0.5f;
			}
			
			SBLineChargeModel missileModel = SBLineChargeModel.PlayerModel(damage, speed, lineChargeDamage, missileVisualUpgradeLevel);
			SBChargedWeaponLauncherModel missilePlayerModel = new SBChargedWeaponLauncherModel(missileModel, damage, readyChargeTime, blockDestructionCharges);
			this.WeaponLaunchersDictionary[SBWeaponType.LineCharge] = missilePlayerModel;
			this.availableChargedWeapons.Add(SBWeaponType.LineCharge);
			this.ActiveChargedWeapon = SBWeaponType.LineCharge;
		}
	}
	
	/// <summary>
	/// T is compared with each fire model type exactly, not by inheritance: asking for
	/// SBCannonFireModel looks up only the Cannon entry. An unlisted T, or a weapon with no
	/// launcher in the dictionary, logs a warning and returns null.
	/// </summary>
	public T WeaponModel<T>() where T : SBWeaponFireModel
	{
		if ((typeof(T) == typeof(SBCannonFireModel)) 
		    && this.WeaponLaunchersDictionary.ContainsKey(SBWeaponType.Cannon))
		{
			return (T)this.WeaponLaunchersDictionary[SBWeaponType.Cannon].WeaponFireModel;
		}
		else if ((typeof(T) == typeof(SBMissileFireModel)) 
		    && this.WeaponLaunchersDictionary.ContainsKey(SBWeaponType.Missile))
		{
			return (T)this.WeaponLaunchersDictionary[SBWeaponType.Missile].WeaponFireModel;
		}
		else if ((typeof(T) == typeof(SBSphereShotFireModel))
		    && this.WeaponLaunchersDictionary.ContainsKey(SBWeaponType.SphereShot))
		{
			return (T)this.WeaponLaunchersDictionary[SBWeaponType.SphereShot].WeaponFireModel;
		}
		else if ((typeof(T) == typeof(SBVelocitySphereModel))
		    && this.WeaponLaunchersDictionary.ContainsKey(SBWeaponType.VelocitySphere))
		{
			return (T)this.WeaponLaunchersDictionary[SBWeaponType.VelocitySphere].WeaponFireModel;
		}
		else if ((typeof(T) == typeof(SBDetonationSphereModel))
		    && this.WeaponLaunchersDictionary.ContainsKey(SBWeaponType.DetonationSphere))
		{
			return (T)this.WeaponLaunchersDictionary[SBWeaponType.DetonationSphere].WeaponFireModel;
		}
		else if ((typeof(T) == typeof(SBLineChargeModel))
		    && this.WeaponLaunchersDictionary.ContainsKey(SBWeaponType.LineCharge))
		{
			return (T)this.WeaponLaunchersDictionary[SBWeaponType.LineCharge].WeaponFireModel;
		}
		else
		{
			Debug.LogWarning("Unknown or unfound SBWeaponFireModel: " + typeof(T));
			return default(T);
		}
	}

	/// <summary>
	/// Selects the weapon linked to an upgrade in whichever list contains it; a weapon in neither
	/// list changes nothing. For the weapon-swap tutorial it then switches Count - 1 times, which
	/// leaves the active weapon one step before the chosen one. In [A, B, C], choosing B switches
	/// to C and then to A, so the player's next switch lands on B.
	/// </summary>
	public void SetActiveWeaponToUpgradeType(SBUpgradeItemType upgradeType, bool prepForWeaponSwapTutorial)
	{
		SBWeaponType weaponType = SBUpgradeItemModel.WeaponTypeForUpgradeType(upgradeType);
		if (this.availableRapidFireWeapons.Contains(weaponType))
		{
			this.ActiveRapidFireWeapon = weaponType;

			if (prepForWeaponSwapTutorial)
			{
				for (int i = 0; i < this.availableRapidFireWeapons.Count - 1; i++)
				{
					this.SwitchToNextRapidFireWeaponType();
				}
			}
		}
		else if (this.availableChargedWeapons.Contains(weaponType))
		{
			this.ActiveChargedWeapon = weaponType;

			if (prepForWeaponSwapTutorial)
			{
				for (int i = 0; i < this.availableChargedWeapons.Count - 1; i++)
				{
					this.SwitchToNextChargedWeaponType();
				}
			}
		}
	}
}
