/*
 * Runs a one-time tutorial around a weapon-energy collectable. Update watches how deep the
 * collectable has fallen and starts phase 1 once it passes a threshold. The phase coroutine slows
 * time, shows the text, saves the prompt as presented and blinks the collectable, then hands off
 * to WrapUpMainTutorial. A tap on the text or the skip button stops the phase and jumps straight
 * to that wrap-up, which restores time and motion and then asks the game area to remove the
 * tutorial.
 */
using UnityEngine;
using System.Collections;

public class SBGameAreaWeaponEnergyMeteorTutorialController : SBGameAreaSpecificTutorialLogicController {

    /// <summary>
    /// Set at the start of the wrap-up. It stops the real-time particle stepping in Update and
    /// makes later taps do nothing.
    /// </summary>
    bool completedMainPhase = false;
    /// <summary>
    /// Keeps phase 1 from running twice if PresentTutorial(1) is called again.
    /// </summary>
    bool haveBegunMainPhase = false;

    /// <summary>
    /// Only the impact notification below sets this, and only ever to true.
    /// </summary>
    bool ballMissesShouldBePrevented = false;

    /// <summary>
    /// Null until phase 1 creates it. The wrap-up and LevelWillEnd use it to undo the slowdown.
    /// </summary>
    SFVariableAnimatableTimeScalar variableTimeScalar = null;

    SBWeaponEnergyCollectableController weaponEnergyCollectable = null;

    /// <summary>
    /// Latch so the depth trigger in Update fires once.
    /// </summary>
    bool haveTriggeredMainTutorialPhase = false;
    bool levelHasEnded = false;

    public SBGameAreaWeaponEnergyMeteorTutorialController(SBGameAreaTutorialController tutController, SBGameAreaController gameAreaControllerIn) : base(tutController, gameAreaControllerIn) {

    }

    protected override IEnumerator _PresentTutorial(int phaseNum) {
        if (phaseNum == 1 && !haveBegunMainPhase) {
            haveBegunMainPhase = true;

            float ballMissTimeSlowDuration = 0.85f;
            float ballMissTimeSlowDelay = 0.1f;
            float delayToShowText = 0.65f;

            // The waits use real seconds, so the slowed time scale does not stretch them.
            // Timeline: slowdown at 0.1 s, text at 0.65 s, target 0 at 0.85 s, save at 1.35 s,
            // blinking at 1.9 s.
            yield return WaitForRealSeconds(ballMissTimeSlowDelay);

            var newVariableTimeScalar = SFTimeController.SharedInstance.NewAnimatableVariableTimeScalar(specificTutorialMonoBehaviour);
            variableTimeScalar = newVariableTimeScalar;

            newVariableTimeScalar.TimeScalarValue = 0.1f;

            yield return WaitForRealSeconds(delayToShowText - ballMissTimeSlowDelay);
            gameAreaController.BonusesLogicController.RemoveAllBonusNames();
            PresentTutorialText("Comet energy can be\ncollected to charge weapons.", 0.7f, null);
            ShowSkipButton(new DidSelectUIText(TappedSkipButton));

            yield return WaitForRealSeconds(ballMissTimeSlowDuration - delayToShowText);
            newVariableTimeScalar.TimeScalarAnimator.SetTimeScalar(0f, true);

            float delayToMarkCompleted = 0.5f;


            yield return WaitForRealSeconds(delayToMarkCompleted);

            SBDataSaveController.SharedInstance.MarkPromptTypeAsPresented(SBOneTimePromptType.WeaponEnergyMeteorIntro);


            // 2 - (0.1 + 0.85 + 0.5) = 0.55 s.
            yield return WaitForRealSeconds(2f - (ballMissTimeSlowDelay + ballMissTimeSlowDuration + delayToMarkCompleted));

            float flashDuration = 0.15f;

            bool emittersOn = true;

            // Keeps the explosion emitters from firing each time a blink reactivates the object.
            if (weaponEnergyCollectable != null) {
                weaponEnergyCollectable.ExplosionMainEmitter.playOnAwake = false;
                weaponEnergyCollectable.ExplosionReflectEmitter.playOnAwake = false;
            }

            // There are 18 toggles starting from true, an even number, so the object ends up
            // active. The blinking lasts 18 × 0.15 = 2.7 s.
            for (int i = 0; i < 18; i++) {
                emittersOn = !emittersOn;
                if (weaponEnergyCollectable != null) {
                    weaponEnergyCollectable.gameObject.SetActive(emittersOn);
                }

                yield return WaitForRealSeconds(flashDuration);
            }

            if (weaponEnergyCollectable != null) {
                weaponEnergyCollectable.ExplosionMainEmitter.playOnAwake = true;
                weaponEnergyCollectable.ExplosionReflectEmitter.playOnAwake = true;
            }

            yield return WaitForRealSeconds(1.75f);

            // A tap may already have run the wrap-up.
            if (!completedMainPhase) {
                StartCoroutine(WrapUpMainTutorial());
            }
        }
        else {
            // Other phase numbers, and repeats of phase 1, just yield one frame.
            yield return SFTimeController.WaitForEndOfFrame();
        }
        
    }

    public override void Update(){
        // Time is slowed to near zero here, so these particles are stepped by real delta time to
        // keep them visibly moving.
        if (haveBegunMainPhase && !completedMainPhase && weaponEnergyCollectable != null) {
            weaponEnergyCollectable.MainEmitter.Simulate(SFTime.realDeltaTime, true, false);
            weaponEnergyCollectable.ExplosionReflectEmitter.Simulate(SFTime.realDeltaTime, true, false);
        }

        if (!haveTriggeredMainTutorialPhase && !levelHasEnded && weaponEnergyCollectable != null && gameAreaController != null) {
            // Fires once the collectable is within 1.75 units of the field's near edge. For
            // example, FieldDepth 10 gives a z threshold of -3.25.
            if (weaponEnergyCollectable.GameAreaPosition().z < -gameAreaController.FieldDepth/2f + 1.75f) {
                haveTriggeredMainTutorialPhase = true;
                PresentTutorial(1);
            }
        }

        UpdateBallMissPreventionLogic();
    }

    public override bool BallMissesShouldBePrevented() {
        return ballMissesShouldBePrevented;
    }

    /// <summary>
    /// Shows no near-miss message during the main phase, and afterwards only while no text is
    /// showing.
    /// </summary>
    protected override bool PresentMessageUponNearBallMiss() {
        if (!completedMainPhase) {
            return false;
        }
        return !TextIsCurrentlyBeingPresented();
    }

    IEnumerator WrapUpMainTutorial() {
        // Set first so a tap during this coroutine is ignored.
        completedMainPhase = true;
        // Saved again because a skip can stop the phase before its own save runs.
        SBDataSaveController.SharedInstance.MarkPromptTypeAsPresented(SBOneTimePromptType.WeaponEnergyMeteorIntro);

        if (weaponEnergyCollectable != null) {
            weaponEnergyCollectable.DownwardSpeedScalar = 0.5f;
        }

        if (gameAreaController != null) {
            foreach (SBBallController ball in gameAreaController.BallControllers) {
                if (ball != null) {
                    ball.SetRigidbodyToLocalVelocity(new Vector3(0f,0f,1f));
                }
            }
        }
        if (weaponEnergyCollectable != null) {
            // A skip in mid-blink can leave the object inactive.
            weaponEnergyCollectable.gameObject.SetActive(true);
            weaponEnergyCollectable.MainEmitter.Play();
            weaponEnergyCollectable.ExplosionReflectEmitter.Play();
        }

        MarkTutorialAsCompleted();

        HideCurrentTutorialText();
        HideSkipButton();

        if (variableTimeScalar != null) {
            // Animates the scalar back to 1, then invalidates it after 1.5 real seconds.
            variableTimeScalar.TimeScalarAnimator.SetTimeScalarAnimationDelta(0.6666667f);
            variableTimeScalar.TimeScalarAnimator.SetTimeScalar(1f, true);
            yield return WaitForRealSeconds(1.5f);
            // LevelWillEnd can null this field during the wait.
            if (variableTimeScalar != null) {
                variableTimeScalar.Invalidate();
            }
        }

        yield return WaitForRealSeconds(8f);
        // After 8 s, polls every 0.25 s until no text is showing.
        while (TextIsCurrentlyBeingPresented()) {
            yield return WaitForRealSeconds(0.25f);
        }
        gameAreaController.CurrentTutorialShouldBeRemoved();
    }

    public override void DidPressContinueButton() {
        PresentNextTutorial();
    }

    public override void DidTapTutorialText() {
        if (!completedMainPhase) {
            // Stops the phase coroutine so its remaining blinking and its own wrap-up do not run.
            StopCurrentTutorialPhaseCoroutine();
            StartCoroutine(WrapUpMainTutorial());
        }
    }

    void TappedSkipButton (SF3DTextGameObject skipLabel) {
        DidTapTutorialText();
    }

    public override void LevelWillEnd() {
        base.LevelWillEnd();
        // Stops Update from triggering the tutorial after the level ends.
        levelHasEnded = true;
        StopCurrentTutorialPhaseCoroutine();
        if (variableTimeScalar != null) {
            variableTimeScalar.Invalidate();
            variableTimeScalar = null;
        }
    }

    public override void WeaponEnergyMeteorWillImpactGameArea(SBMeteorVisualController newMeteor, float timeToImpact) {
        ballMissesShouldBePrevented = true;
    }

    public override void WeaponEnergyCollectableCreated(SBWeaponEnergyCollectableController weaponEnergyCollectableIn) {
        weaponEnergyCollectable = weaponEnergyCollectableIn;
    }

    public override bool LevelEndShouldBeHalted() {
        return false;
    }
}
