/*
 * Tracks one player's health, weapon energy and per-launcher firing state across levels, all built
 * from a player model. SetupForPlayerModel wraps each launcher model in a charged or rapid-fire
 * info object, indexes it by weapon type and also keeps it in one list.
 * UpdateActiveWeaponLauncherInfos then picks the infos that match the model's active weapons, and
 * it must run again after a weapon switch. LevelWillBegin enables Update, which ticks the launcher
 * infos, and GameAreaLevelWillEnd disables it. Flags and multipliers set by ReceivedStatBonus
 * change fire checks, energy readings and the returned weapon models until WillStopStatBonus
 * clears them.
 */
using UnityEngine;

using System.Collections.Generic;
using SFSwiftLibExtensions;

public class SBPlayerInfoController : SFSystemObject {

    public SBPlayerInfoController(SBPlayerModel playerModelIn)
    {
        SetupForPlayerModel(playerModelIn);

        // Health starts full only here, because SetupForPlayerModel never touches it, so
        // ReloadPlayerModel keeps the current health.
        CurrentHealth = PlayerModel.FullHealth;
    }

    public SBPlayerModel PlayerModel { get; private set; }

    public int ChargedWeaponLaunchCount { get; private set; }

    /// <summary>
    /// Rebuilds every info object from the same model, so the charge, recovery, energy and fire
    /// counts held by the old infos are lost.
    /// </summary>
    public void ReloadPlayerModel()
    {
        SetupForPlayerModel(PlayerModel);
    }

    void SetupForPlayerModel(SBPlayerModel playerModelIn)
    {
        PlayerModel = playerModelIn;

        // Clearing first lets setup run again without Dictionary.Add throwing on keys left from
        // the previous run. Two launchers with the same weapon type in one model still throw.
        rapidFireWeaponInfos.Clear();
        chargedWeaponInfos.Clear();
        allWeaponLauncherInfos.Clear();

        foreach (var weaponLauncher in playerModelIn.WeaponLaunchersDictionary.Values) {

            // The test is on the exact runtime type, so a subclass of either launcher model falls
            // to the last branch, which only logs when SFDebug.ThrowErrors is set.
            if (weaponLauncher.GetType() == typeof(SBChargedWeaponLauncherModel)) {

                SBChargedWeaponLauncherModel chargedModel = (SBChargedWeaponLauncherModel)weaponLauncher;
                SBChargedWeaponLauncherInfo chargedInfo = new SBChargedWeaponLauncherInfo(chargedModel);

                chargedWeaponInfos.Add(chargedModel.WeaponType, chargedInfo);
                allWeaponLauncherInfos.Add(chargedInfo);

            } else if (weaponLauncher.GetType() == typeof(SBRapidFireWeaponLauncherModel)) {

                SBRapidFireWeaponLauncherModel rapidFireModel = (SBRapidFireWeaponLauncherModel)weaponLauncher;
                SBRapidFireWeaponLauncherInfo rapidFireInfo = new SBRapidFireWeaponLauncherInfo(rapidFireModel);

                rapidFireWeaponInfos.Add(rapidFireModel.WeaponType, rapidFireInfo);

                allWeaponLauncherInfos.Add(rapidFireInfo);

            } else if (SFDebug.ThrowErrors) {
                Debug.LogError("Uknown weaponLauncherType: " + weaponLauncher);
            }
        }

        // The active infos must be re-picked because the old ones belonged to the cleared
        // collections.
        UpdateActiveWeaponLauncherInfos();
    }

    public void DidSwitchWeapons()
    {
        UpdateActiveWeaponLauncherInfos();
    }

    /// <summary>
    /// An active weapon type with no matching info leaves the active info null. The accessors below
    /// then fall back to false, 0 or an immutable default model.
    /// </summary>
    void UpdateActiveWeaponLauncherInfos()
    {
        if (rapidFireWeaponInfos.ContainsKey(PlayerModel.ActiveRapidFireWeapon)) {
            activeRapidFireWeaponLauncherInfo = rapidFireWeaponInfos[PlayerModel.ActiveRapidFireWeapon];
        } else {
            activeRapidFireWeaponLauncherInfo = null;
        }
        if (chargedWeaponInfos.ContainsKey(PlayerModel.ActiveChargedWeapon)) {
            activeChargedWeaponLauncherInfo = chargedWeaponInfos[PlayerModel.ActiveChargedWeapon];
        } else {
            activeChargedWeaponLauncherInfo = null;
        }
    }

    #region Update Methods

    public void Update()
    {
        // Nothing ticks before LevelWillBegin or after GameAreaLevelWillEnd.
        if (levelGameplayIsActive == false) {
            return;
        }
        for (int i = 0; i < allWeaponLauncherInfos.Count; i++) {
            allWeaponLauncherInfos[i].Update();
        }

        // While the SuperMissile bonus is on, charged energy is pinned to a full charge every
        // frame.
        if (chargedWeaponCapacityShouldBeInfinite) {
            chargedWeaponBlockUnitEnergy = CurrentChargedWeaponLauncherModel().BlockUnitsToFullWeaponCharge;
        }
    }

    #endregion

    #region BlockUnit Energy Methods.

    /// <summary>
    /// Shared pools, counted in block units, that grow in BlockUnitsOfWeaponEnergyCollected with no
    /// cap there. The percentage reads clamp them to 0..1.
    /// </summary>
    float chargedWeaponBlockUnitEnergy;
    float rapidFireWeaponBlockUnitEnergy;

    #endregion

    #region Game Info Methods

    /// <summary>
    /// DecreaseHealthBy keeps this value within 0..FullHealth.
    /// </summary>
    public float CurrentHealth;
    /// <summary>
    /// Health lost per missed ball. With FullHealth 5, each miss removes 20% of the bar.
    /// </summary>
    float DamagePerBallMiss = 1f;

    bool levelGameplayIsActive;

    // Remove previous level energies.
    public void LevelWillBegin()
    {
        levelGameplayIsActive = true;

        if (CurrentHealth <= 0) {
            CurrentHealth = 0.01f;
        }
        // Energy left over from the previous level is dropped before play starts.
        ResetRapidFireWeaponEnergy();
        ResetChargedWeaponEnergy();

        for (int i = 0; i < allWeaponLauncherInfos.Count; i++) {
            SBWeaponLauncherInfo launcherInfo = allWeaponLauncherInfos[i];

            // The cannon launcher carries its state into the next level. Every other launcher has
            // its charge, recovery and energy zeroed.
            if (launcherInfo.WeaponLauncherModel().WeaponType != SBWeaponType.Cannon) {
                launcherInfo.Reset();
            }
        }
    }

    public float HealthPercentageLeft()
    {
        // Float division, so a FullHealth of 0 gives infinity or NaN rather than an exception.
        return CurrentHealth/PlayerModel.FullHealth;
    }

    public int RemainingHealthOrbUnits()
    {
        // Rounds to the nearest whole orb, for example 2.6 health shows 3.
        return Mathf.RoundToInt(CurrentHealth);
    }

    public bool NextBallMissWillDepleteHealth()
    {
        // Compares fractions of full health. With FullHealth 5 and health 1, 0.2 <= 1/5 is true,
        // so the next miss empties the bar.
        return (HealthPercentageLeft() <= (DamagePerBallMiss / PlayerModel.FullHealth));
    }

    public void PlayerMissedBall()
    {
        float multiplier = 1;
        // A debug flag multiplies miss damage by 100. After the clamp this zeroes health unless
        // FullHealth is above 100.
        if (SBDebugController.SharedInstance.instantDeathBalls) {
            multiplier = 100;
        }
        DecreaseHealthBy(DamagePerBallMiss * multiplier);
    }

    public void PlayerEncounteredInstantDeath()
    {
        // Removes exactly the current health, which leaves 0.
        DecreaseHealthBy(CurrentHealth);
    }

    public void DecreaseHealthForWeaponFire(SBWeaponShotController weaponShot) {
        // Missile and line-shot fire cost one miss's damage. Cannon fire costs 0.05 × 3 = 0.15 and
        // any other shot 0.2 × 3 = 0.6.
        if (weaponShot.GameplayObjectType == SBGameplayObjectType.MissileFire || weaponShot.GameplayObjectType == SBGameplayObjectType.LineShotFire) {
            DecreaseHealthBy(DamagePerBallMiss);
        } else {
            float intentionalMultiple = 3f;
            DecreaseHealthBy( (weaponShot.GameplayObjectType == SBGameplayObjectType.CannonFire ? 0.05f : 0.2f) * intentionalMultiple);
        }
    }

    void IncreaseHealthBy(float health)
    {
        // Negating the amount reuses the clamp, so healing never exceeds FullHealth.
        DecreaseHealthBy(-health);
    }

    void DecreaseHealthBy(float dmg)
    {
        CurrentHealth -= dmg;
        CurrentHealth = Mathf.Clamp(CurrentHealth, 0, PlayerModel.FullHealth);
    }

    public bool IsGameOver()
    {
        // The debug infinite-health flag overrides the health check.
        if (SBDebugController.SharedInstance.debugInfiniteHealth) {
            return false;
        }

        // Uses a small threshold instead of 0, so health at 0.03 or below already ends the game.
        return CurrentHealth <= 0.03f;
    }

    // For after revive.
    public void ResetHealth()
    {
        CurrentHealth = PlayerModel.FullHealth;
    }

    // For after revive.
    public void SetHealthPercentage(float healthPercentageIn)
    {
        // Scales full health by the given fraction, for example 0.5 of 5 sets 2.5.
        CurrentHealth = PlayerModel.FullHealth * healthPercentageIn;
    }

    #endregion

    #region Maintainting Weapon Energies.

    public float CurrentChargedWeaponEnergyPercentage()
    {
        // For example, 12 units collected against 8 units for a full charge reads as 1.
        return Mathf.Clamp01(chargedWeaponBlockUnitEnergy / CurrentChargedWeaponLauncherModel().BlockUnitsToFullWeaponCharge);
    }

    public float CurrentRapidFireWeaponEnergyPercentage()
    {
        // While SuperCannon is on, the rapid-fire gauge always reads full.
        if (rapidFireCapacityShouldBeInfinite) {
            return 1f;
        } else {
            return Mathf.Clamp01(rapidFireWeaponBlockUnitEnergy / CurrentRapidFireWeaponLauncherModel().BlockUnitsToFullWeaponCharge);
        }
    }

    public void BlockUnitsOfWeaponEnergyCollected(float blockUnits)
    {
        // Both pools receive the same block units from each collection.
        chargedWeaponBlockUnitEnergy += blockUnits;
        rapidFireWeaponBlockUnitEnergy += blockUnits;
    }

    public void SetWeaponEnergiesToMax()
    {
        // The targets come from the active launcher models, or from the default models when no
        // launcher is active.
        chargedWeaponBlockUnitEnergy = CurrentChargedWeaponLauncherModel().BlockUnitsToFullWeaponCharge;
        rapidFireWeaponBlockUnitEnergy = CurrentRapidFireWeaponLauncherModel().BlockUnitsToFullWeaponCharge;
    }

    public void ResetChargedWeaponEnergy()
    {
        chargedWeaponBlockUnitEnergy = 0;
    }

    public void ResetRapidFireWeaponEnergy()
    {
        rapidFireWeaponBlockUnitEnergy = 0;
    }

    public bool IsCurrentRapidFireWeaponChargedByBlockHits()
    {
        return CurrentRapidFireWeaponLauncherModel().ChargesByDestroyingBlocks;
    }

    public bool IsCurrentChargedWeaponChargedByBlockHits()
    {
        return CurrentChargedWeaponLauncherModel().ChargesByDestroyingBlocks;
    }

    /// <summary>
    /// Returns the immutable default model when no charged launcher is active, so energy and
    /// block-charge queries still get a model to read.
    /// </summary>
    SBChargedWeaponLauncherModel CurrentChargedWeaponLauncherModel()
    {
        if (activeChargedWeaponLauncherInfo == null) {
            return SBChargedWeaponLauncherModel.ImmutableDefaultModel();
        }
        return (SBChargedWeaponLauncherModel)activeChargedWeaponLauncherInfo.WeaponLauncherModel();
    }

    SBRapidFireWeaponLauncherModel CurrentRapidFireWeaponLauncherModel()
    {
        if (activeRapidFireWeaponLauncherInfo == null) {
            return SBRapidFireWeaponLauncherModel.ImmutableDefaultModel();
        }
        return (SBRapidFireWeaponLauncherModel)activeRapidFireWeaponLauncherInfo.WeaponLauncherModel();
    }

    #endregion

    #region Rapid Fire Weapon Methods

    public float RapidFirePercentageLeft()
    {
        // The checks run in order: the infinite bonus wins, then no launcher gives 0, then a
        // block-charged weapon reads the shared pool, and otherwise the launcher's own energy is
        // used.
        if (rapidFireCapacityShouldBeInfinite) {
            return 1f;
        }

        if (activeRapidFireWeaponLauncherInfo == null) {
            return 0f;
        }

        if (IsCurrentRapidFireWeaponChargedByBlockHits()) {
            return CurrentRapidFireWeaponEnergyPercentage();
        }

        return activeRapidFireWeaponLauncherInfo.EnergyPercentageRemaing();
    }

    public bool CanFireRapidFire()
    {
        if (activeRapidFireWeaponLauncherInfo == null) {
            return false;
        }

        // A rate multiplier of 2 during SuperCannon halves the minimum interval between shots.
        var canFire = activeRapidFireWeaponLauncherInfo.CanFire(rapidFireRateMultiplier);

        if (IsCurrentRapidFireWeaponChargedByBlockHits()) {
            // A block-charged weapon also needs some shared energy, but not a full shot's cost.
            return (canFire && CurrentRapidFireWeaponEnergyPercentage() > 0);
        }
        return canFire;
    }

    public bool RapidFireWeaponIsRecovering()
    {
        // A block-charged weapon never reports recovering. With no active launcher, this check
        // reads the default model.
        if (IsCurrentRapidFireWeaponChargedByBlockHits()) {
            return false;
        } else {
            if (activeRapidFireWeaponLauncherInfo == null) {
                return false;
            }
            return activeRapidFireWeaponLauncherInfo.IsRecovering;
        }
    }

    public void DidFireRapidFire()
    {
        if (activeRapidFireWeaponLauncherInfo == null) {
            return;
        }
        // During the bonus, the launcher's own energy is not spent.
        activeRapidFireWeaponLauncherInfo.DidFire(rapidFireCapacityShouldBeInfinite);

        if (IsCurrentRapidFireWeaponChargedByBlockHits()) {
            if (SBDebugController.SharedInstance.debugInfiniteWeaponEnergy == false && !rapidFireCapacityShouldBeInfinite) {
                // The shared pool can drop below zero here, because firing only needed it above 0.
                // Percentage reads clamp it back to 0.
                rapidFireWeaponBlockUnitEnergy -= activeRapidFireWeaponLauncherInfo.SingleShotCost();
            }
        }
    }

    public bool SuperCannonBonusIsEnabled()
    {
        return rapidFireCapacityShouldBeInfinite;
    }

    #endregion

    #region Maintaing Charged Weapon Information. Charging, Recovering, Etc.

    public float ChargedWeaponIndicatorPercentage()
    {
        if (activeChargedWeaponLauncherInfo == null) {
            return 0f;
        }
        return activeChargedWeaponLauncherInfo.IndicatorPercentage();
    }

    public float ChargedWeaponChargePercentage()
    {
        if (activeChargedWeaponLauncherInfo == null) {
            return 0f;
        }
        return activeChargedWeaponLauncherInfo.ChargePercentage();
    }

    public bool ChargedWeaponIsRecovering()
    {
        if (activeChargedWeaponLauncherInfo == null) {
            return false;
        }
        return activeChargedWeaponLauncherInfo.IsRecovering();
    }

    public void IncreaseChargedWeaponCharge()
    {
        // With debug infinite energy, weapons that are not charged by block hits gain no charge
        // here.
        if (SBDebugController.SharedInstance.debugInfiniteWeaponEnergy && !IsCurrentChargedWeaponChargedByBlockHits()) {
            return;
        }

        if (activeChargedWeaponLauncherInfo == null) {
            return;
        }
        activeChargedWeaponLauncherInfo.IncreaseCharge(chargedWeaponFireRateMultiplier);
    }

    public bool CanBeginChargedWeaponCharge()
    {
        if (activeChargedWeaponLauncherInfo == null) {
            return false;
        }
        return activeChargedWeaponLauncherInfo.CanBeginCharge();
    }

    public bool ChargedWeaponCanBeLaunched()
    {
        if (activeChargedWeaponLauncherInfo == null) {
            return false;
        }
        return activeChargedWeaponLauncherInfo.CanBeLaunched();
    }

    public void DidLaunchChargedWeapon()
    {
        // The launch count rises even when no charged launcher is active.
        ChargedWeaponLaunchCount++;
        if (activeChargedWeaponLauncherInfo == null) {
            return;
        }
        activeChargedWeaponLauncherInfo.DidLaunch();
    }

    public void DidCancelChargedWeapon()
    {
        if (activeChargedWeaponLauncherInfo == null) {
            return;
        }
        activeChargedWeaponLauncherInfo.DidCancel();
    }

    #endregion

    #region Bonus Stat Methods.

    /// <summary>
    /// Each multiplier is 1 outside its bonus. ReceivedStatBonus raises it and WillStopStatBonus
    /// restores it.
    /// </summary>
    float rapidFireRateMultiplier = 1.0f;
    float chargedWeaponFireRateMultiplier = 1.0f;
    float rapidFireStrengthMultiplier = 1.0f;
    float chargedWeaponStrengthMultiplier = 1.0f;

    public void RecievedHealthBonus(float healthAmount)
    {
        IncreaseHealthBy(healthAmount);
    }

    public void ReceivedStatBonus(SBBonusType bonusType)
    {
        switch (bonusType)
        {
            case SBBonusType.SuperCannon:
                // Resetting zeroes each rapid-fire launcher's own energy and clears recovery
                // before the bonus starts. Update then refills or recharges it.
                foreach (var info in rapidFireWeaponInfos.Values) {
                    info.Reset();
                }
                rapidFireCapacityShouldBeInfinite = true;
                rapidFireRateMultiplier = 2f;
                rapidFireStrengthMultiplier = 2f;
                break;
            case SBBonusType.SuperMissile:
                // Charge and recovery are cleared, and the fire-rate multiplier of 5 makes
                // IncreaseCharge fill five times as fast.
                foreach (var info in chargedWeaponInfos.Values) {
                    info.Reset();
                }
                chargedWeaponCapacityShouldBeInfinite = true;
                chargedWeaponFireRateMultiplier = 5f;
            Debug.LogWarning("Charged Weapon Info will need this.chargedWeaponFireRateMultiplier...");
                chargedWeaponStrengthMultiplier = 2f;
                break;
            default:
                SFDebug.LogWarning("-[SBPlayerInfoController ReceivedStatBonus:], unknown bonus: " + bonusType);
                break;
        }
    }

    bool rapidFireCapacityShouldBeInfinite;
    bool chargedWeaponCapacityShouldBeInfinite;
    /// <summary>
    /// Restores the multipliers and clears the infinite flags. Bonus types other than the two
    /// handled are ignored, and the launcher infos are not reset here.
    /// </summary>
    public void WillStopStatBonus(SBBonusType bonusType)
    {
        switch (bonusType)
        {
            case SBBonusType.SuperCannon:
                rapidFireCapacityShouldBeInfinite = false;
                rapidFireRateMultiplier = 1f;
                rapidFireStrengthMultiplier = 1f;
                break;
            case SBBonusType.SuperMissile:
                chargedWeaponCapacityShouldBeInfinite = false;
                chargedWeaponFireRateMultiplier = 1f;
                chargedWeaponStrengthMultiplier = 1f;
                break;
        }
    }

    #endregion

    #region Weapon Level Method

    /// <summary>
    /// Linear search that returns the first info in list order whose model has this weapon type, or
    /// null.
    /// </summary>
    SBWeaponLauncherInfo WeaponLauncherInfoForWeaponType(SBWeaponType weaponType)
    {
        foreach (var weaponInfo in allWeaponLauncherInfos) {
            if (weaponInfo.WeaponLauncherModel().WeaponType == weaponType) {
                return weaponInfo;
            }
        }
        return null;
    }

    public int CurrentRapidFireLaunchCount() {
        // Returns the fire count of the active rapid-fire weapon's info, or 0 when the model has
        // no launcher of that type.
        var output = WeaponLauncherInfoForWeaponType(PlayerModel.ActiveRapidFireWeapon);

        if (output != null) {

            return WeaponLauncherInfoForWeaponType(PlayerModel.ActiveRapidFireWeapon).FireCount;
        }
        return 0;
    }

    #endregion

    #region Weapon Model Creation

    public SBCannonFireModel CurrentCannonFireModel()
    {
        SBCannonFireModel model = PlayerModel.WeaponModel<SBCannonFireModel>();
        // Damage is scaled on the object returned by ShallowCopy, not on the one returned by
        // WeaponModel. For example, Damage 10 under a multiplier of 2 becomes 20.
        if (rapidFireStrengthMultiplier != 1.0f) {
            model = (SBCannonFireModel)model.ShallowCopy();
            model.Damage *= rapidFireStrengthMultiplier;
        }
        return model;
    }

    public SBSphereShotFireModel CurrentSphereShotModel()
    {
        SBSphereShotFireModel model = PlayerModel.WeaponModel<SBSphereShotFireModel>();
        if (rapidFireStrengthMultiplier != 1.0f) {
            model = (SBSphereShotFireModel)model.ShallowCopy();
            model.Damage *= rapidFireStrengthMultiplier;
        }
        return model;
    }

    public SBVelocitySphereModel CurrentVelocitySphereModel()
    {
        SBVelocitySphereModel model = PlayerModel.WeaponModel<SBVelocitySphereModel>();
        if (rapidFireStrengthMultiplier != 1.0f) {
            model = (SBVelocitySphereModel)model.ShallowCopy();
            model.Damage *= rapidFireStrengthMultiplier;
        }
        return model;
    }

    public SBMissileFireModel CurrentMissileFireModel()
    {
        SBMissileFireModel model = PlayerModel.WeaponModel<SBMissileFireModel>();
        // Missile damage follows the charged-weapon multiplier instead of the rapid-fire one.
        if (chargedWeaponStrengthMultiplier != 1.0f) {
            model = (SBMissileFireModel)model.ShallowCopy();
            model.Damage *= chargedWeaponStrengthMultiplier;
        }
        return model;
    }

    public SBDetonationSphereModel CurrentDetonationShotModel()
    {
        // No strength multiplier applies to detonation or line-charge models.
        SBDetonationSphereModel model = PlayerModel.WeaponModel<SBDetonationSphereModel>();

        return model;
    }

    public SBLineChargeModel CurrentLineChargeModel()
    {
        SBLineChargeModel model = PlayerModel.WeaponModel<SBLineChargeModel>();

        return model;
    }

    #endregion

    #region WeaponLauncher Info

    /// <summary>
    /// Each is null when the model's active weapon type has no matching launcher info.
    /// </summary>
    SBRapidFireWeaponLauncherInfo activeRapidFireWeaponLauncherInfo;
    SBChargedWeaponLauncherInfo activeChargedWeaponLauncherInfo;
    Dictionary<SBWeaponType, SBRapidFireWeaponLauncherInfo> rapidFireWeaponInfos = new Dictionary<SBWeaponType, SBRapidFireWeaponLauncherInfo>();
    Dictionary<SBWeaponType, SBChargedWeaponLauncherInfo> chargedWeaponInfos = new Dictionary<SBWeaponType, SBChargedWeaponLauncherInfo>();
    /// <summary>
    /// Holds infos of both kinds, in the dictionary order of the model's launchers, for per-frame
    /// ticking, level resets and type lookup.
    /// </summary>
    List<SBWeaponLauncherInfo> allWeaponLauncherInfos = new List<SBWeaponLauncherInfo>();
    #endregion

    #region GameAreaController Information

    public void GameAreaLevelWillEnd(bool dueToShipDestruction)
    {
        // Energies are zeroed and Update stops until the next LevelWillBegin.
        ResetChargedWeaponEnergy();
        ResetRapidFireWeaponEnergy();
        levelGameplayIsActive = false;
    }

    #endregion
}
