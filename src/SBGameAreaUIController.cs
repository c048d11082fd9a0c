/*
 * Builds and drives the in-game indicator UI: a health orb bar, an optional time-limit bar with a
 * countdown label and flare, sliding bonus bars, and a boss health orb bar. Each indicator is a
 * child of this transform, placed from the field width and depth and mirrored to the other side
 * when the layout is flipped. Each frame, Update slides the bonus bars toward their slots and runs
 * the countdown. LevelWillBegin turns the UI gate on and starts the meters' animations.
 * LevelDidEnd turns the gate off and runs an outro that pulls the meter emitters toward the
 * paddle's ship, then hides those meters and records them so the next LevelWillBegin can show them
 * again. GameAreaController must be assigned before the bars are created, and
 * SetupBarAttributesForPlayerInfo must run before that if the health orbs are to match the
 * player's full health.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//Class that does everything related to the games UI
public class SBGameAreaUIController : SFUnityAnimatableMonoBehavior {
    #region Config
    
    [SerializeField] private SBAttributeBarController StatBarPrefab;
    [SerializeField] private SBBonusBarController BonusBarPrefab;
    /// <summary>
    /// Instantiated for the time-limit bar, for every bonus bar and in AddStatBarAtIndexWithColor.
    /// </summary>
    [SerializeField] private SBStatBarMeterController StatBarMeterPrefab;
    [SerializeField] private SBStatBarMeterController BossStatBarMeterPrefab;
    [SerializeField] private SBStatPieMeterController StatPieMeterPrefab;
    /// <summary>
    /// Attached to the time-limit bar's top emitter, where its scale shows how urgent the countdown
    /// is.
    /// </summary>
    [SerializeField] private ProFlare StatBarFlareIndicatorPrefab;
    /// <summary>
    /// Used both for the player's health orbs and for each boss health bar.
    /// </summary>
    [SerializeField] private SBOrbStatBarController OrbStatMeterPrefab;
    #endregion

    #region Stat Bars Instances
    /// <summary>
    /// Shown or hidden by indicator setup and by the intro. While active, it is included in the
    /// transition subjects unless the end flag excludes it.
    /// </summary>
    public SBGameAreaIridiumOreController IridiumCollectorController { set; private get; }
    
    private SBStatBarMeterController CannonBarController { get; set; }
    private SBStatBarMeterController HealthBarController { get; set; }
    private SBStatPieMeterController MissileBarController { get; set; }
    private SBOrbStatBarController HealthOrbBarController { get; set; }
    /// <summary>
    /// Created on the first bonus bar. A bar's position in the list is its slot index for
    /// XPositionForBonusBarAtIndex.
    /// </summary>
    private List<SBStatBarMeterController> ActiveBonusBars;
    public SBStatBarMeterController BossHealthBarController {get; private set;}
    public SBOrbStatBarController BossHealthOrbBarController { get; private set; }
    private SBStatBarMeterController TimeLimitChallengeBar;
    private SBNumericLabelController TimeLimitNumericLabel;
    private ProFlare TimeLimitIndicatorFlare;
    /// <summary>
    /// The whole-second value the label currently shows. Comparing against it means the label
    /// animates only when the second changes, not every frame.
    /// </summary>
    private int lastSetTimeLimitValue = 0;

    public SBGameAreaController GameAreaController { private get; set; }

    /// <summary>
    /// Set by LevelWillBegin and cleared by LevelDidEnd. The bar setters ignore input while it is
    /// false, but the orb bars are still updated.
    /// </summary>
    private bool uiShouldBeActive;

    /// <summary>
    /// Lets CreateStatBars run only once, even though Start, SetupIndicatorBars and
    /// BeginIntroAnimationFromPaddle all call it.
    /// </summary>
    private bool haveCreatedIndicatorBars;
    /// <summary>
    /// Lets AnimateTimeLimitUI skip a transition to the state the bar is already in.
    /// </summary>
    private bool timeLimitBarIsAnimatedIn;

    public bool IndicatorsShouldBeFlipped { get {

        // False when no game area controller is assigned, so the layout then stays unflipped.
        return GameAreaController != null ? GameAreaController.UIShouldBeFlipped : false;
    } }
    #endregion

    #region UI Animation
    /// <summary>
    /// Read only inside CreateStatBars, so a value set after the bars exist does not resize them.
    /// </summary>
    private SBPlayerModel playerModelForBarAttributes;
    #endregion

    #region Setup

    /// <summary>
    /// If SetupIndicatorBars or the intro already ran, the creation flag turns this call into a
    /// no-op.
    /// </summary>
    private void Start() {

        CreateStatBars();
    }

    private void CreateStatBars() {

        if(!haveCreatedIndicatorBars) {

            // Set before any creation work, so a later call can never create a second orb bar.
            haveCreatedIndicatorBars = true;

            HealthOrbBarController = SFUnityTransformUtilities.InstantiatePrefabIntroTransform(OrbStatMeterPrefab, transform);
            HealthOrbBarController.transform.localPosition = PositionForHealthOrbBar();

            if(MissileBarController != null) {

                MissileBarController.FlipHandIndicator = IndicatorsShouldBeFlipped;
            }

            if(HealthBarController != null) {

                HealthBarController.SetEmissionRatesToPercentage(0);
            }

            if(CannonBarController != null) {

                CannonBarController.SetEmissionRatesToPercentage(0);
            }

            if(MissileBarController != null) {

                MissileBarController.SetEmissionRatesToPercentage(0);
            }

            if(playerModelForBarAttributes != null && HealthBarController != null) {

                // The bar gets FullHealth - 1 sub-markers, so 5 health gives 4 markers that split
                // the bar into 5 segments.
                HealthBarController.FullLength = playerModelForBarAttributes.FullHealth;
                HealthBarController.AddReflectiveFlashEmitter();
                HealthBarController.AddEquallySpacedSubMarkers(Mathf.RoundToInt(playerModelForBarAttributes.FullHealth) - 1);
            }

            if(playerModelForBarAttributes != null && HealthOrbBarController != null) {

                // Health is rounded to a whole orb count, so a FullHealth of 3.6 gives 4 orbs.
                HealthOrbBarController.PopulateWithNumberOfOrbs(Mathf.RoundToInt(playerModelForBarAttributes.FullHealth));
            }

            // GameAreaController is dereferenced here, so it must be set before the first call.
            if(GameAreaController.GameplayContext.CurrentLevelHasTimeLimit()) {

                CreateTimeLimitBar(GameAreaController.GameplayContext.TimeLimitForCurrentLevel());
            }
        }
    }

    public override void Update() {
        base.Update();

        UpdateBonusBars();
        UpdateTimeLimitLogic();
    }

    private void UpdateBonusBars() {
        if(ActiveBonusBars != null) {

            // Destroyed bars are pruned first, so the remaining bars compact into lower indices
            // and then slide to those slots.
            ActiveBonusBars.RemoveAll((SBStatBarMeterController bonusBar) => {

                return bonusBar == null || bonusBar.WillBeDestroyed;
            });

            for(var i = 0; i < ActiveBonusBars.Count; i++) {

                //get the existing things
                var aBonusBar = ActiveBonusBars[i];

                //move to target positions
                var aTargetXPosition = XPositionForBonusBarAtIndex(i);
                var aCurrentXPosition = aBonusBar.CurrentXPosition();
                // Moves 10% of the remaining distance each frame, with no delta time: from 5.0
                // toward 4.0 gives 4.9, then 4.81, and so on.
                aBonusBar.SetXPosition(aCurrentXPosition * 0.9f + aTargetXPosition * 0.1f);
            }
        }
    }

    public void SetupBarAttributesForPlayerInfo(SBPlayerModel playerModel) {
        playerModelForBarAttributes = playerModel;
    }

    private void CreateTimeLimitBar(float timeLimitDuration) {

        // Not mirrored by IndicatorsShouldBeFlipped. With FieldWidth 10 and FieldDepth 20, the
        // local position is (5.625, 0, -8.94).
        var aLocalPosition = new Vector3(
            GameAreaController.FieldWidth / 2 + 0.625f,
            0,
            -GameAreaController.FieldDepth / 2 + 1.06f);

        // Created at the matching world position, then parented, and its local position is set
        // again so it lands exactly at aLocalPosition.
        var aBarController = GameObject.Instantiate(StatBarMeterPrefab,
                                                        aLocalPosition.WorldPositionForLocalPositionInTransform(transform),
                                                        transform.rotation);
        aBarController.transform.parent = transform;
        aBarController.transform.localPosition = aLocalPosition;
        aBarController.BaseColor = new Color(255/255f, 0.7108316f, 141/255f, 255/255f);
        aBarController.MaxChangeRateScalar = 2;

        aBarController.FillEmitter.transform.localScale = new Vector3(0.25f, 0.25f, 1);

        aBarController.TopPointEmitter.startSpeed = 2;
        aBarController.TopPointEmitter.startLifetime *= 0.67f;
        aBarController.TopPointEmitter.MultiplyEmissionRateSF(1.33f);
        aBarController.TopPointEmitter.playbackSpeed = 1.5f;
        aBarController.TopConstantPointEmitter.gameObject.SetActive(false);

        // The length follows the field depth, so a depth of 20 gives a bar 18 units long.
        aBarController.FullLength = GameAreaController.FieldDepth - 2;

        TimeLimitChallengeBar = aBarController;

        var aFlare = GameObject.Instantiate(StatBarFlareIndicatorPrefab);
        aFlare.transform.AddChildGameObjectToParentAtZero(aBarController.TopPointEmitter.transform);
        // Starts invisible. UpdateTimeLimitLogic grows it as time runs low.
        aFlare.GlobalScale = 0;
        TimeLimitIndicatorFlare = aFlare;

        // Floored, so a 30.7 second limit first shows "30".
        lastSetTimeLimitValue = Mathf.FloorToInt(timeLimitDuration);
        var aLabelController = SBNumericLabelController.NewNumericLabelController(StringForTimeRemaining(lastSetTimeLimitValue),
                                                                                    GameAreaController.skyboxVisualData.lighterGameAreaColor,
                                                                                    SBTextAlignment.Center);
        aLabelController.transform.parent = aBarController.transform;
        aLabelController.transform.localPosition = new Vector3(0, 0, -0.5799999f);
        aLabelController.transform.localRotation = Quaternion.Euler(65.03514f, 0, 0);
        TimeLimitNumericLabel = aLabelController;

        //Move the other stat bar
        HealthOrbBarController.transform.localPosition = (aLocalPosition + new Vector3(0.71f, 0, 0.05f));

        // Marked as in without playing a start animation, so the first AnimateTimeLimitUI(true)
        // after creation returns early.
        timeLimitBarIsAnimatedIn = true;
    }

    private void AnimateTimeLimitUI(bool animateIn) {

        // Repeat calls with the same state do nothing, so callers can request show or hide freely.
        if(timeLimitBarIsAnimatedIn == animateIn) {

            return;
        }

        if(TimeLimitChallengeBar != null) {

            if(animateIn) {

                TimeLimitChallengeBar.SetEmissionRatesToPercentage(1);
                TimeLimitChallengeBar.BeginStartAnimation();
            } else {

                TimeLimitChallengeBar.BeginEndAnimation(true);
            }
        }

        if(TimeLimitNumericLabel != null && !animateIn) {

            // Clears the countdown text while the bar animates out.
            TimeLimitNumericLabel.AnimateToText(string.Empty);
        }
        
        timeLimitBarIsAnimatedIn = animateIn;
    }

    private void UpdateTimeLimitLogic() {

        // Once the game is over or the level is done or ended, only the flare keeps shrinking, by
        // 3200 per second of gameplay time.
        if(GameAreaController.GameplayContext.IsGameOver() ||
            GameAreaController.GameplayContext.LevelHasBeenCompleted ||
            GameAreaController.EndLevelHasOccured) {

            if(TimeLimitIndicatorFlare != null) {

                TimeLimitIndicatorFlare.GlobalScale -= 3200 * SFTime.gameplayDeltaTime;
            }
        } else {

            if(TimeLimitChallengeBar != null &&
                GameAreaController != null &&
                GameAreaController.GameplayContext != null) {

                // While paused or nearly frozen, real delta time is used, so the flare still
                // shrinks.
                if(SFTimeController.SharedInstance.Paused || SFTimeController.SharedInstance.TimeScalar < 0.001f) {
                    
                    TimeLimitIndicatorFlare.GlobalScale -= 3200 * SFTime.realDeltaTime;
                } else {

                    var aDuration = GameAreaController.GameplayContext.TimeLimitForCurrentLevel();
                    // Remaining time is the limit minus elapsed time, clamped at 0. For example, a
                    // limit of 60 with 55.3 elapsed gives 4.7.
                    var aNewSecondsRemaining = Mathf.Clamp(aDuration - GameAreaController.GameplayContext.TimeSinceLevelStart(), 0, 999999);

                    // Shows the bar again after it was animated out, but only while more than one
                    // second remains.
                    if(!timeLimitBarIsAnimatedIn && aNewSecondsRemaining > 1) {

                        AnimateTimeLimitUI(true);
                    }

                    var aNewNumberValue = Mathf.FloorToInt(aNewSecondsRemaining);
                    if(aNewNumberValue != lastSetTimeLimitValue) {

                        // The label turns red at 5 seconds or less: 6 uses the lighter area color,
                        // 5 uses red.
                        TimeLimitNumericLabel.TextColor = aNewNumberValue > 5 ? GameAreaController.skyboxVisualData.lighterGameAreaColor : Color.red;
                        TimeLimitNumericLabel.AnimateToText(StringForTimeRemaining(aNewNumberValue));
                        lastSetTimeLimitValue = aNewNumberValue;
                    }

                    //Indicator value
                    var aPercentageValue = SFMath.PercentageValueForPulsationAnimation(aNewSecondsRemaining,
                                                                                                4,
                                                                                                2, 4, 0.75f);

                    //Scale by whole seconds
                    var aWholeSecondsScale = aNewSecondsRemaining > 6 ? 1 : (aNewSecondsRemaining > 4 ? 2 : 4);
                    // The label scales up to 1 above 6 seconds, to 2 above 4 seconds, and to 4 at
                    // 4 seconds or less, weighted by the pulse value.
                    TimeLimitNumericLabel.transform.localScale = Vector3.Lerp(Vector3.one, Vector3.one * aWholeSecondsScale, aPercentageValue);

                    // InverseLerp(5, 1, s) rises from 0 at 5 seconds to 1 at 1 second. At 3
                    // seconds the multiplier is 2.25, so the flare peaks at 2.25 * 120 = 270.
                    var aWholeScalar = Mathf.Lerp(0.5f, 4.0f, Mathf.InverseLerp(5, 1, aNewSecondsRemaining));
                    var aIndicatorScale = aWholeScalar * Mathf.Lerp(0.0f, 120.0f, aPercentageValue);
                    if(aNewSecondsRemaining > 1) {

                        TimeLimitIndicatorFlare.GlobalScale = aIndicatorScale;
                    } else {

                        // In the final second the flare only grows or holds, never shrinks.
                        TimeLimitIndicatorFlare.GlobalScale = Mathf.Max(aIndicatorScale, TimeLimitIndicatorFlare.GlobalScale);
                    }

                    // The bar shows the fraction of time left, so 30 of 60 gives 0.5. It flashes
                    // under 4 seconds and stops updating at zero, keeping its last value.
                    var aBarValue = aNewSecondsRemaining / aDuration;
                    if(aNewSecondsRemaining > 0) {

                        TimeLimitChallengeBar.SetBarPercentageAnimated(aBarValue, aNewSecondsRemaining < 4, false);
                    }
                }
            }
        }
    }

    public void TimeLimitExplosionWillOccur() {
        
        if(TimeLimitIndicatorFlare != null) {

            // Blows the flare up to a large size. The ended or game-over branch of
            // UpdateTimeLimitLogic then shrinks it.
            TimeLimitIndicatorFlare.GlobalScale = 1600;
        }
        AnimateTimeLimitUI(false);
    }

    public void PlayerShipIsDestroyed() {

        AnimateTimeLimitUI(false);
    }

    private string StringForTimeRemaining(int secondsRemaining) {

        return secondsRemaining.ToString();
    }

    /// <summary>
    /// Reads the time-limit bar, so it is only valid after CreateTimeLimitBar has run.
    /// </summary>
    public Vector3 TimeLimitExplosionWorldPosition() {

        return TimeLimitChallengeBar.transform.position;
    }
    #endregion

    #region Health Bar
    public void SetHealthBarToPercentage(float percentage, bool flashing, bool animated) {

        // The bar needs to be both active and gated on. The orb bar below is updated regardless of
        // the gate.
        if(HealthBarController != null && HealthBarController.gameObject.activeSelf && uiShouldBeActive) {

            HealthBarController.SetBarPercentageAnimated(percentage, flashing, animated);
        }

        if(HealthOrbBarController != null) {

            HealthOrbBarController.SetBarValuePercentage(percentage);
        }
    }

    public void SetHealthBarFillEmittersEnabled(bool enabled) {

        if(HealthBarController != null) {

            HealthBarController.SetFillEmittersEnabled(enabled);
        }
    }

    public void SetFlashRemainingHealthOrbsVisible(bool enabled) {

        if(HealthOrbBarController != null) {

            HealthOrbBarController.SetFlashRemainingHealthOrbsVisible(enabled);
        }
    }

    public void RestoreFromFlashingRemainingHealthOrbs() {

        if(HealthOrbBarController != null) {

            // Makes the orbs visible first, so restoring does not leave them hidden.
            HealthOrbBarController.SetFlashRemainingHealthOrbsVisible(true);
            HealthOrbBarController.RestoreFromFlashingRemainingHealthOrbs();
        }
    }

    public void ForceRealTimeUpdateOfHealthOrbBar(float timeScalar = 1f) {

        if(HealthOrbBarController != null) {

            // Runs only while time is slowed. At TimeScalar 0.2 the slowdown is 0.8 and emitters
            // advance by real delta time times timeScalar. At 1.0 nothing happens.
            var aTimeSlowdown = 1.0f - SFTimeController.SharedInstance.TimeScalar;
            if(aTimeSlowdown > 0) {

                HealthOrbBarController.SimulateAllEmitters( 1 * SFTime.realDeltaTime * timeScalar);
            }
        }
    }
    #endregion


    #region Cannon / Laser Bar
    public void SetCannonBarFullHeight(float fullHeight) {

        if(CannonBarController != null) {

            CannonBarController.FullLength = fullHeight;
        }
    }

    public void SetCannonBarToPercentage(float percentage, bool flashing, bool animated) {
        
        if(CannonBarController != null && CannonBarController.gameObject.activeSelf && uiShouldBeActive) {

            CannonBarController.SetBarPercentageAnimated(percentage, flashing, animated);
        }
    }
    #endregion

    #region Missile Bar
    public void SetMissileBarToPercentageCharged(float percentage,
                                                 bool recovering,
                                                 bool flashing,
                                                 bool animated) {

        if(MissileBarController != null && MissileBarController.gameObject.activeSelf && uiShouldBeActive) {

            // The second argument is the inverse of recovering.
            MissileBarController.SetPercentageCharging(percentage, !recovering, flashing, animated);
        }
    }
    #endregion

    #region Boss bar
    public void SetupBossHealthBar(SBBossController bossController) {

        // Any previous boss bar is destroyed first, so only the newest boss has a bar.
        DestroyBossHealthBar();

        var bossPosition = PositionForStatBarAtIndex(0);
        // Mirrors slot 0 to the opposite side and moves it toward the far end: FieldWidth 10 and
        // FieldDepth 20 unflipped give (5.55, 0, 6).
        bossPosition.x *= -1;
        bossPosition.z = GameAreaController.FieldDepth / 2 - 4;

        BossHealthOrbBarController = SFUnityTransformUtilities.InstantiatePrefabIntroTransform(OrbStatMeterPrefab, transform);
        BossHealthOrbBarController.transform.localPosition = bossPosition;
        BossHealthOrbBarController.transform.localRotation = Quaternion.Euler(0, 180, 0);
        BossHealthOrbBarController.SetColor(bossController.BossModel.ParticleVisualsColor);
        // One orb per health unit reported by the boss.
        BossHealthOrbBarController.PopulateWithNumberOfOrbs(bossController.HealthBarUnits());
        BossHealthOrbBarController.ReverseRingEmitterDirection();

        // Prepared before animating in, following the same order the player orb bar uses in
        // LevelWillBegin.
        BossHealthOrbBarController.PrepareToAnimateIn();
        BossHealthOrbBarController.AnimateIn();
    }

    public void SetBossHealthBarToPercentage(float percentage, bool flashing, bool animated) {

        // The bar honours the UI gate. The orb bar below does not.
        if(BossHealthBarController != null && uiShouldBeActive) {

            BossHealthBarController.SetBarPercentageAnimated(percentage, flashing, animated);
        }

        if(BossHealthOrbBarController != null) {

            BossHealthOrbBarController.SetBarValuePercentage(percentage);
        }
    }

    public void ResetBossBarToFull() {

        if(BossHealthBarController != null) {

            BossHealthBarController.SetBarPercentageAnimated(1, false, true);
        }

        if(BossHealthOrbBarController != null) {

            BossHealthOrbBarController.SetBarValuePercentage(1);
        }
    }

    public void BeginBossHealthBarEndAnimation() {

        if(BossHealthBarController != null) {

            BossHealthBarController.CeaseAndDestroy();
        }

        if(BossHealthOrbBarController != null) {

            // Sets a raw value of 0 rather than a percentage, emptying the orbs.
            BossHealthOrbBarController.SetBarValue(0);
        }
    }

    public void DestroyBossHealthBar() {

        if(BossHealthBarController != null) {

            // Destroy takes effect at the end of the frame. After that, Unity's overloaded null
            // check treats these references as null.
            GameObject.Destroy(BossHealthBarController.gameObject);
        }

        if(BossHealthOrbBarController != null) {

            GameObject.Destroy(BossHealthOrbBarController.gameObject);
        }
    }
    #endregion

    #region Bonus Bar
    public SBStatBarMeterController AddNewBonusBarWithBonusCube(SBBlockBonusCubeController bonusCubeController) {
        
        if(ActiveBonusBars == null) {

            ActiveBonusBars = new List<SBStatBarMeterController>();
        }

        //Create the instanced bonus bar gui
        var aBarController = GameObject.Instantiate(StatBarMeterPrefab,
                                                        PositionForBonusBarAtIndex(ActiveBonusBars.Count) + transform.position,
                                                        transform.rotation);
        aBarController.transform.parent = transform;
        aBarController.transform.localPosition = PositionForBonusBarAtIndex(ActiveBonusBars.Count);
        aBarController.BaseColor = new Color(255/255f, 0.8577079f, 0.5514706f, 255/255f);
        aBarController.MaxChangeRateScalar = 2;

        aBarController.FillEmitter.transform.localScale = new Vector3(0.25f, 0.25f, 1);

        aBarController.TopPointEmitter.startSpeed = 2;
        aBarController.TopPointEmitter.startLifetime *= 0.67f;
        aBarController.TopPointEmitter.MultiplyEmissionRateSF(1.33f);
        aBarController.TopPointEmitter.playbackSpeed = 1.5f;

        //let the bonus command tell the bonus bar how to configure itself once its ready
        bonusCubeController.SetupForBonusUIBar(aBarController);
        
        // Added after the cube has configured it, so UpdateBonusBars only ever moves configured
        // bars.
        ActiveBonusBars.Add(aBarController);

        return aBarController;
    }

    public SBStatBarMeterController AddNewTextOnlyBonusBar(SBBonusItemModel bonusModel) {

        return null;
    }

    public void PaddleReceivedHealthCollectable(SBPaddleController paddleController, float delay) {

        // Only the player's paddle triggers the delayed flash.
        if(paddleController.IsPlayerPaddle) {
            
            StartCoroutine(_DelayedEmitHealthBarFlash(delay));
        }
    }

    private IEnumerator _DelayedEmitHealthBarFlash(float delay) {

        yield return SFTimeController.WaitForSeconds(delay, true);

        // Checked after the wait, since the bar may be gone by then.
        if(HealthBarController != null) {

            HealthBarController.EmitFlashBurst();
        }
    }

    public void PlayerPaddleWillBeginBonus(SBBonusType bonusType) {
        
        // Only SuperCannon and SuperMissile have a bar effect. Other bonus types are ignored.
        if(bonusType == SBBonusType.SuperCannon) {

            if(CannonBarController != null) {

                CannonBarController.BeginSuperEffect();
            }

        } else if(bonusType == SBBonusType.SuperMissile) {

            if(MissileBarController != null){

                MissileBarController.BeginSuperEffect();
            }
        }
    }

    public void PlayerPaddleWillEndBonus(SBBonusType bonusType) {

        if(bonusType == SBBonusType.SuperCannon) {

            if(CannonBarController != null) {

                CannonBarController.EndSuperEffect();
            }

        } else if(bonusType == SBBonusType.SuperMissile) {

            if(MissileBarController != null) {

                MissileBarController.EndSuperEffect();
            }
        }
    }
    #endregion

    #region Positioning & Creation
    public Vector3 HealthBarControllerPosition() {

        // Slot 0 pushed 1.24 forward, the same place AddStatBarAtIndexWithColor uses for index 0.
        return PositionForMainStatBarAtIndex(0);
    }

    private SBStatBarMeterController AddStatBarAtIndexWithColor(int index, Color color) {

        var aPosition = PositionForMainStatBarAtIndex(index);

        var aBarController = GameObject.Instantiate(StatBarMeterPrefab,
                                                        aPosition + transform.position,
                                                        transform.rotation);
        aBarController.transform.parent = transform;
        aBarController.transform.localPosition = aPosition;
        aBarController.BaseColor = color;

        return aBarController;
    }

    private SBStatPieMeterController AddStatPieAtIndexWithColor(int index, Color color) {

        // Halfway between slots index and index + 1.
        var aPosition = (PositionForStatBarAtIndex(index) + PositionForStatBarAtIndex(index + 1)) / 2;
        aPosition.z += 0.54f; //the convex shape of the pie bar requires this offset

        var aPieController = GameObject.Instantiate(StatPieMeterPrefab,
                                                        aPosition + transform.position,
                                                        transform.rotation);
        aPieController.transform.parent = transform;
        aPieController.transform.localPosition = aPosition;
        aPieController.BaseColor = color;

        return aPieController;
    }

    private float XPositionForBonusBarAtIndex(int index) {

        // With FieldWidth 10, slot 0 is at 5.4 and slot 1 at 6.15, negated when flipped.
        var aWhole = GameAreaController.FieldWidth / 2 + 0.4f + index * 0.75f;

        return IndicatorsShouldBeFlipped ? -aWhole : aWhole;
    }

    private Vector3 PositionForHealthOrbBar() {

        // With FieldWidth 10 the orb bar sits at x = -5.58, or 5.58 when flipped.
        var aXOffset = -GameAreaController.FieldWidth / 2 - 0.58f;
        if (IndicatorsShouldBeFlipped) {

            aXOffset *= -1;
        }

        return new Vector3(
            aXOffset,
            0,
            -GameAreaController.FieldDepth / 2 + 1.01f);
    }

    private Vector3 PositionForBonusBarAtIndex(int index) {

        var aXOffset = XPositionForBonusBarAtIndex(index);
        var aPosition = new Vector3(aXOffset,
            0,
            -GameAreaController.FieldDepth / 2 + 1.8f);

        return aPosition;
    }

    private Vector3 PositionForStatBarAtIndex(int index) {

        // Slots step 0.65 outward from the field edge, so with FieldWidth 10 slot 1 is at x =
        // -6.2.
        var aOffset = new Vector3(-GameAreaController.FieldWidth / 2 - 0.55f - index * 0.65f,
            0f,
            -GameAreaController.FieldDepth / 2);

        if(IndicatorsShouldBeFlipped) {

            aOffset.x *= -1;
        }

        return aOffset;
    } 

    private Vector3 PositionForMainStatBarAtIndex(int index) {

        var aPosition = PositionForStatBarAtIndex(index);
        aPosition.z += 1.24f;

        return aPosition;
    }

    /// <summary>
    /// Returns the active meters in the fixed order health, cannon, missile, then iridium. Inactive
    /// meters are skipped, so later meters shift down an index. excludeIridiumUIControllerFromEnd
    /// is assigned only in LevelDidEnd, so it also shapes later intros.
    /// </summary>
    private SBStatMeterBaseController[] AllMetersForTransitions() {

        var aArray = new List<SBStatMeterBaseController>();
        if(HealthBarController != null && HealthBarController.gameObject.activeSelf) {
            aArray.Add(HealthBarController);
        }
        if(CannonBarController != null && CannonBarController.gameObject.activeSelf) {
            aArray.Add(CannonBarController);
        }
        if(MissileBarController != null && MissileBarController.gameObject.activeSelf) {
            aArray.Add(MissileBarController);
        }

        if(!excludeIridiumUIControllerFromEnd &&
            IridiumCollectorController != null && IridiumCollectorController.gameObject.activeSelf) {

            aArray.Add(IridiumCollectorController);
        }
        
        return aArray.ToArray();
    }
    #endregion

    #region Animate UI Statbars

    public void SetupIndicatorBars(bool healthEnabled, bool cannonEnabled, bool missileEnabled, bool oreEnabled) {

        // Ensures the bars exist before their visibility is set. The orb bar follows the health
        // flag.
        CreateStatBars();

        if(HealthBarController != null) {

            HealthBarController.gameObject.SetActive(healthEnabled);
        }
        if(CannonBarController != null) {

            CannonBarController.gameObject.SetActive(cannonEnabled);
        }
        if(MissileBarController != null) {

            MissileBarController.gameObject.SetActive(missileEnabled);
        }
        if(HealthOrbBarController != null) {

            HealthOrbBarController.gameObject.SetActive(healthEnabled);
        }

        IridiumCollectorController.gameObject.SetActive(oreEnabled);
    }

    public void BeginIntroAnimationFromPaddle(SBPaddleController paddleController,
        float fullTransitionDuration,
        bool healthEnabled,
        bool cannonEnabled,
        bool missileEnabled,
        bool oreEnabled) {

        // Asserts and returns when there is no iridium controller to animate.
        if(IridiumCollectorController == null) {

            SFDebug.Assert(false, "can't intro, no iridium collector controller!");

            return;
        }

        CreateStatBars();

        // The intro runs only if all three main bars exist.
        if(HealthBarController == null || CannonBarController == null || MissileBarController == null ||
            IridiumCollectorController == null) {

            return;
        }

        HealthBarController.gameObject.SetActive(healthEnabled);
        CannonBarController.gameObject.SetActive(cannonEnabled);
        MissileBarController.gameObject.SetActive(missileEnabled);
        IridiumCollectorController.gameObject.SetActive(oreEnabled);

        // The stored paddle is used by the per-frame intro update and is later passed back into
        // the outro by LevelDidEnd.
        this.paddleController = paddleController;

        var aSubjects = AllMetersForTransitions();
        for(var i = 0; i < aSubjects.Length; i++) {

            // Each emitter starts at the paddle and travels to its meter.
            aSubjects[i].BaseIndicatorEmitter().transform.position = this.paddleController.transform.position;
            aSubjects[i].SetupForTransitionAnimation();

            // MiscDebugScalar returns 1, so the duration equals fullTransitionDuration.
            AddAnimatedValue(new SFAnimatedValueDelegated(0, 1, 
                fullTransitionDuration * MiscDebugScalar(3, "duration"),
                SBEaseType.EaseOutCubic, UpdateStatMetersForIntroToPercentage));
        }
    }

    private void UpdateStatMetersForIntroToPercentage(float percentage) {

        var aSubjects = AllMetersForTransitions();

        for(var i = 0; i < aSubjects.Length; i++) {
  
            //attract paths
            var aParticleSideOffset = (i - 1)
                * 3 * MiscDebugScalar(4, "side vec");

            if(i == 3) {

                aParticleSideOffset = 0;
            }

            // The paddle position is expressed in the emitter parent's local space, so it can be
            // combined with the local origin.
            var aParticlePosition = aSubjects[i].BaseIndicatorEmitter().transform.parent.InverseTransformPoint(paddleController.transform.position);

            var aEnd = new Vector3(aParticleSideOffset, -4.5f *
                MiscDebugScalar(1, "down vec"), 0f);
            // The outro passes the same two points to PositionOnAttractorPath in the opposite
            // order.
            aSubjects[i].BaseIndicatorEmitter()
                .transform.localPosition =
                    SFMath.PositionOnAttractorPath(
                        percentage,
                        aParticlePosition,
                        Vector3.zero,
                        (aEnd - aParticlePosition).normalized,
                        15 * MiscDebugScalar(0, "vel"),
                        (int)(3 * MiscDebugScalar(2, "attract")),
                        true);
            
        }

        if(IridiumCollectorController != null) {

            IridiumCollectorController.LevelUIIntroWillUpdateToPercentage(percentage);
        }
    }

    public void BeginOutroAnimationFromPaddle(SBPaddleController paddleController, float fullTransitionDuration) {

        if(HealthOrbBarController != null) {

            // The orb bar animates out on its own, before the iridium check, so it leaves even if
            // that check returns.
            HealthOrbBarController.AnimateOut();
        }

        if(IridiumCollectorController == null) {

            SFDebug.Assert(false, "can't intro, no iridium collector controller!");

            return;
        }

        this.paddleController = paddleController;

        var aSubjects = AllMetersForTransitions();
        for (var i = 0; i < aSubjects.Length; i++) {

            if (aSubjects[i] != null) {

                aSubjects[i].SetupForTransitionAnimation();

                // The outro callback and the end callback run on the gameplay time type.
                AddAnimatedValue(new SFAnimatedValueDelegated(0, 1, //converge on over time
                    fullTransitionDuration * MiscDebugScalar(3, "duration"),
                    SBEaseType.EaseOutCubic,
                    SFTimeType.Gameplay,
                    UpdateStatMetersForOutroToPercentage,
                    StatMetersOutroDidEnd));
            }
        }
    }

    private void UpdateStatMetersForOutroToPercentage(float percentage) {

        var aSubjects = AllMetersForTransitions();

        for(var i = 0; i < aSubjects.Length; i++) {

            //attract paths
            var isParticleCenterIndex = i == 3;
            var aParticleSideOffset = (i - 1)
                * 3 * MiscDebugScalar(4, "side vec");

            if(isParticleCenterIndex) {

                aParticleSideOffset = 0;
            }

            // With no paddle, each emitter stays where it is.
            if(this.paddleController != null) { //else it collected

                var aEnd = this.paddleController.SpaceShipController.transform.position;
                var aParticlePosition = aSubjects[i].BaseIndicatorEmitter().transform.parent.InverseTransformPoint(aEnd);
                var aTargetOfAttractor = new Vector3(aParticleSideOffset, -4.5f * MiscDebugScalar(1, "down vec"), 0f).normalized;
                var aPositionOnPath = SFMath.PositionOnAttractorPath(percentage,
                                                        Vector3.zero, aParticlePosition,
                                                        aTargetOfAttractor,
                                                        3 * MiscDebugScalar(0, "vel"),
                                                        (int)(3 * MiscDebugScalar(2, "attract")),
                                                        true);
                aSubjects[i].BaseIndicatorEmitter().transform.localPosition = aPositionOnPath;
                // Emission fades as the outro proceeds: 1 at the start, 0 at the end.
                aSubjects[i].SetEmitterToEmissionRatePercentage(aSubjects[i].BaseIndicatorEmitter(), 1- percentage);
            } else {

                //Whats on the screen can stay on the screen
            }
        }

        if(IridiumCollectorController != null && !excludeIridiumUIControllerFromEnd) {

            IridiumCollectorController.LevelUIOutroWillUpdateToPercentage(percentage);
        }
    }

    private void StatMetersOutroDidEnd() {

        // Only the active meters are hidden and recorded, so LevelWillBegin reactivates exactly
        // those.
        var aSubjects = AllMetersForTransitions();
        for(var i = 0; i < aSubjects.Length; i++) {

            aSubjects[i].gameObject.SetActive(false);
            metersHiddenByOutro.Add(aSubjects[i]);
        }
    }

    private float MiscDebugScalar(int index, string description) {

        // Returns 1 for every index, so each tuning factor leaves its base constant unchanged.
        return 1;
    }
    #endregion

    #region Control
    public void LevelWillBegin() {

        // After an ended level, meters hidden by the outro are shown again.
        if(haveEnded) {

            var aSubjects = metersHiddenByOutro.ToArray();
            metersHiddenByOutro.Clear();
            for(var i = 0; i < aSubjects.Length; i++) {

                aSubjects[i].gameObject.SetActive(true);
            }

            // Percentage 0 puts the emitters at the path start with full emission.
            UpdateStatMetersForOutroToPercentage(0);

            haveEnded = false;
        }

        // The gate is opened before the start animations, so bar updates made from here on take
        // effect.
        uiShouldBeActive = true;

        if(HealthBarController != null) {

            HealthBarController.SetEmissionRatesToPercentage(1);
            HealthBarController.BeginStartAnimation();
        }

        if(CannonBarController != null) {

            CannonBarController.SetEmissionRatesToPercentage(1);
            CannonBarController.BeginStartAnimation();
        }

        if(MissileBarController != null) {

            MissileBarController.SetEmissionRatesToPercentage(1);
            MissileBarController.BeginStartAnimation();
        }

        if(HealthOrbBarController != null) {

            HealthOrbBarController.PrepareToAnimateIn();
            HealthOrbBarController.AnimateIn();
        }

        // Has no effect if the time bar is already in.
        AnimateTimeLimitUI(true);
    }

    private bool haveEnded = false;
    /// <summary>
    /// Filled by StatMetersOutroDidEnd and drained by LevelWillBegin.
    /// </summary>
    private List<SBStatMeterBaseController> metersHiddenByOutro = new List<SBStatMeterBaseController>();
    private SBPaddleController paddleController;
    private bool excludeIridiumUIControllerFromEnd;

    public void LevelDidEnd(bool excludeIridiumUI = true) {

        // Ending twice is ignored until LevelWillBegin clears haveEnded.
        if(haveEnded) {

            return;
        }

        haveEnded = true;

        // Stored before the outro starts, because the outro's subject list and its iridium update
        // both read this flag.
        excludeIridiumUIControllerFromEnd = excludeIridiumUI;

        // Reuses the paddle stored by the last intro or outro.
        BeginOutroAnimationFromPaddle(paddleController, 0.75f);

        uiShouldBeActive = false;

        if (CannonBarController != null) {

            CannonBarController.BeginEndAnimation(false);
        }

        if (MissileBarController != null) {

            MissileBarController.BeginEndAnimation(false);
        }

        if (HealthBarController != null) {

            HealthBarController.BeginEndAnimation(false);
        }

        if(BossHealthBarController != null) {

            // Boss emission stops, but the boss bars are not destroyed here.
            BossHealthBarController.SetEmissionRatesToPercentage(0);
        }

        AnimateTimeLimitUI(false);
    }

    /// <summary>
    /// Stops the main meters and hides the orbs without touching haveEnded or the UI gate.
    /// </summary>
    public void StopEmitersForMainUI() {

        if (CannonBarController != null) {

            CannonBarController.BeginEndAnimation(true);
        }

        if (MissileBarController != null) {

            MissileBarController.BeginEndAnimation(true);
        }

        if (HealthBarController != null) {

            HealthBarController.BeginEndAnimation(true);
        }
        
        if(HealthOrbBarController != null) {

            HealthOrbBarController.AnimateOut();
        }
        
        if(BossHealthBarController != null) {

            BossHealthBarController.SetEmissionRatesToPercentage(0);
        }
    }
    #endregion
}
