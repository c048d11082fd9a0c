/*
 * Holds runtime state for two kinds of weapon launcher behind one base for fire count, per-frame
 * update, reset and model access. A charged launcher builds charge up to ChargeDuration, can
 * launch only when full, and then counts down a RecoverDuration in Update. A rapid-fire launcher
 * spends energy per shot and limits shots by FireRate. In Update it regenerates at RechargeRate,
 * or refills to capacity when charged by destroying blocks, and it can lock into recovery when
 * empty until it is back above half.
 */
using UnityEngine;

abstract class SBWeaponLauncherInfo
{
    public abstract int FireCount{get;}
    public abstract void Update();
    public abstract void Reset();

    public abstract SBWeaponLauncherModel WeaponLauncherModel();
}


class SBChargedWeaponLauncherInfo : SBWeaponLauncherInfo
{
    public float CurrentCharge;
    public float CurrentRecovery;

    SBChargedWeaponLauncherModel ChargedLauncherModel;

    public SBChargedWeaponLauncherInfo(SBChargedWeaponLauncherModel chargedModelIn)
    {
        ChargedLauncherModel = chargedModelIn;
    }

    int launchCount;
    public override int FireCount {
        get{ return launchCount;}
    }

    public override SBWeaponLauncherModel WeaponLauncherModel()
    {
        return ChargedLauncherModel;
    }

    public override void Update()
    {
        // Recovery counts down in gameplay time and is clamped at 0 so it ends exactly.
        if (CurrentRecovery > 0) {
            CurrentRecovery -= SFTime.gameplayDeltaTime;
            CurrentRecovery = Mathf.Clamp(CurrentRecovery, 0, ChargedLauncherModel.RecoverDuration);
        }
    }

    public override void Reset() {
        CurrentCharge = 0;
        CurrentRecovery = 0;
    }

    #region Charged Weapon Methods

    public float IndicatorPercentage() {
        if (CurrentRecovery > 0) {
            // While recovering the gauge shows the fraction of recovery left, for example 0.5 of 2
            // seconds reads 0.25. Otherwise it shows charge progress.
            return CurrentRecovery / ChargedLauncherModel.RecoverDuration;
        } else {
           return CurrentCharge / ChargedLauncherModel.ChargeDuration;
        }
    }

    public float ChargePercentage() {
        return CurrentCharge / ChargedLauncherModel.ChargeDuration;
    }

    public bool IsRecovering() {
        return CurrentRecovery > 0;
    }

    public void IncreaseCharge(float fireReateMultiplier)
    {
        // Charge is measured in gameplay seconds. A multiplier of 5 at a 0.02 delta adds 0.1.
        float increaseAmount = SFTime.gameplayDeltaTime * fireReateMultiplier;
        CurrentCharge = Mathf.Clamp(CurrentCharge + increaseAmount, 0, ChargedLauncherModel.ChargeDuration);
    }

    public bool CanBeginCharge() {
        return !IsRecovering();
    }

    public bool CanBeLaunched()
    {
        return CurrentCharge >= ChargedLauncherModel.ChargeDuration;
    }

    public void DidLaunch()
    {
        // A launch starts the full recovery and empties the charge.
        CurrentRecovery = ChargedLauncherModel.RecoverDuration;
        CurrentCharge = 0;
        launchCount++;
    }

    public void DidCancel() {
        CurrentCharge = 0;
        CurrentRecovery = 0;
    }

    #endregion
}

class SBRapidFireWeaponLauncherInfo : SBWeaponLauncherInfo
{
    public float CurrentEnergyRemaining;

    public bool IsRecovering;

    SBRapidFireWeaponLauncherModel RapidFireModel;

    public SBRapidFireWeaponLauncherInfo(SBRapidFireWeaponLauncherModel rapidFireModelIn)
    {
        RapidFireModel = rapidFireModelIn;
        // Starts with full capacity.
        CurrentEnergyRemaining = rapidFireModelIn.Capacity;
    }

    float lastFireTime;
    int fireCount;
    public override int FireCount {
        get{ return fireCount;}
    }

    public override SBWeaponLauncherModel WeaponLauncherModel()
    {
        return RapidFireModel;
    }

    public override void Update()
    {
        // Block-charged launchers keep their own energy full; their limit is the controller's
        // shared pool.
        if (WeaponLauncherModel().ChargesByDestroyingBlocks) {
            CurrentEnergyRemaining = RapidFireModel.Capacity;
            IsRecovering = false;
        } else {
            CurrentEnergyRemaining += SFTime.gameplayDeltaTime * RapidFireModel.RechargeRate;
            CurrentEnergyRemaining = Mathf.Clamp(CurrentEnergyRemaining, 0, RapidFireModel.Capacity);

            // Recovery ends only once energy is above half capacity.
            if (IsRecovering && EnergyPercentageRemaing() > .5f) {
                IsRecovering = false;
            }
        }
    }

    public override void Reset() {
        CurrentEnergyRemaining = 0;
        IsRecovering = false;
    }

    #region Rapid Fire Weapon Methods

    public float EnergyPercentageRemaing() {
        return CurrentEnergyRemaining / RapidFireModel.Capacity;
    }

    public bool CanFire(float fireRateMultiplier) {
        if (CurrentEnergyRemaining < SingleShotCost() || IsRecovering) {
            return false;
        }
        float timeSinceLastShot = SFTime.gameplayTime - lastFireTime;


        // For example, FireRate 4 with multiplier 2 needs at least 0.125 seconds between shots.
        if (timeSinceLastShot < 1f/(RapidFireModel.FireRate * fireRateMultiplier)) {
            return false;
        }
        return true;
    }

    public void DidFire(bool shouldBeInfinite) {
        lastFireTime = SFTime.gameplayTime;
        fireCount++;
        if (shouldBeInfinite == false) {
            CurrentEnergyRemaining -= SingleShotCost();
        }

        // Recovery begins only if the model requires it and what is left cannot pay for another
        // shot.
        if (CurrentEnergyRemaining < SingleShotCost() && RapidFireModel.RequiresRecoveryTimeOnEmpty) {
            IsRecovering = true;
        }
    }

    public float SingleShotCost() {
        // One shot costs the shot interval times CostRate. For example, FireRate 4 and CostRate 2
        // give 0.25 × 2 = 0.5.
        return (1/RapidFireModel.FireRate) * RapidFireModel.CostRate;
    }
    #endregion
}
