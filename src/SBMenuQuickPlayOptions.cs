/*
 * Holds the settings for a quick-play session: a public ball count, ore and sphere-detonation
 * flags, an upgrade type to test and a game-area pose, plus weapon flags that only the
 * constructors can set. The upgrade constructor launches one ball and turns on the cannon for
 * rapid-fire upgrades, or the missile and charge meteors for charged-fire upgrades.
 */
using UnityEngine;

public class SBMenuQuickPlayOptions
{
    #region Member Variables

    public int numBallsToLaunchAtStart;
    public bool allowOreCollection;
    public bool allowSphereDetonations;
    public SBUpgradeItemType upgradeItemTypeToTest;
    public Vector3 gameAreaPosition;
    public Quaternion gameAreaRotation;

    #endregion

    #region Constructors

    public SBMenuQuickPlayOptions()
    {
    }

    /// <summary>
    /// enableMissile defaults to false, so new SBMenuQuickPlayOptions(3) launches three balls with
    /// the missile off.
    /// </summary>
    public SBMenuQuickPlayOptions(int numBalls, bool enableMissile = false)
    {
        numBallsToLaunchAtStart = numBalls;
        allowMissile = enableMissile;
    }

    public SBMenuQuickPlayOptions(SBUpgradeItemType upgradeToTryOut)
    {
        upgradeItemTypeToTest = upgradeToTryOut;
        numBallsToLaunchAtStart = 1;

        // Only one of the two branches can run, and an upgrade that matches neither test leaves
        // every weapon flag false.
        if (SBUpgradeItemModel.UpgradeIsRapidFireWeapon(upgradeToTryOut))
        {
            allowCannon = true;
        }
        else if (SBUpgradeItemModel.UpgradeIsChargedFireWeapon(upgradeToTryOut))
        {
            allowMissile = true;
            allowWeaponChargeMeteors = true;
        }
    }

    #endregion

    #region Public Properties

    public bool allowMissile { get; private set; }
    public bool allowCannon { get; private set; }
    public bool allowHealthBar { get; private set; }
    public bool allowWeaponChargeMeteors { get; private set; }

    #endregion
}
