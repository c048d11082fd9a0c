/*
 * Runs each scripted tutorial as a series of numbered phases, one subclass per lesson. Each
 * subclass's _PresentTutorial coroutine sets up one phase: hint text, arrows, the continue button,
 * new spheres or time-scale changes. The event overrides compare currentTutorialPhaseNumber with
 * the phase they expect and then move the tutorial on, either with PresentNextTutorial or with
 * PresentTutorial and an explicit phase number. Update runs every frame to keep arrows positioned,
 * run timers and, in the miss-prevention subclasses, keep missed spheres from counting. Each
 * lesson ends when a phase calls MarkTutorialAsCompleted.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//----------------------------------------
// BALL MISS PREVENTION
//----------------------------------------
public class SBGameAreaBallMissPreventionTutorialController : SBGameAreaSpecificTutorialLogicController
{
    /// <summary>
    /// Passes both controllers to the base class and adds no state, so subclasses inherit miss
    /// prevention just by deriving from this class.
    /// </summary>
    public SBGameAreaBallMissPreventionTutorialController(SBGameAreaTutorialController tutController, SBGameAreaController gameAreaControllerIn) : base(tutController, gameAreaControllerIn)
    {
    }

    //----------------------------------------
    // SFGameAreaControllerFlowProtocol
    //----------------------------------------
    public override void Update()
    {
        // Every frame the shared miss-prevention step runs, so a subclass that overrides Update
        // must call it itself, as the paddle and ore controllers do.
        UpdateBallMissPreventionLogic();
    }

    //----------------------------------------
    // SBGameAreaAspectControllerProtocol
    //----------------------------------------
    public override bool BallMissesShouldBePrevented()
    {
        // Fixed at true, so misses stay blocked for the whole lesson in any subclass that does not
        // override this method; the ore controller narrows it to a single phase.
        return true;
    }
}

//----------------------------------------
// PADDLE
//----------------------------------------
public class SBGameAreaPaddleTutorialController : SBGameAreaBallMissPreventionTutorialController
{
    /// <summary>
    /// Gameplay time at which phase 3 began. It stays 0 until then, and Update treats 0 as "timer
    /// not started".
    /// </summary>
    private float phase3StartTime = 0f;
    /// <summary>
    /// Counts paddle hits across the whole lesson and is never reset, so hits made before phase 2
    /// also count.
    /// </summary>
    private int paddleHits = 0;

    public SBGameAreaPaddleTutorialController(SBGameAreaTutorialController tutController, SBGameAreaController gameAreaControllerIn) : base(tutController, gameAreaControllerIn)
    {
    }


    //----------------------------------------
    // Coroutines
    //----------------------------------------
    protected override IEnumerator _PresentTutorial(int phaseNum)
    {
        if (phaseNum == 0)
        {
            Vector3 paddleLocalPos = gameAreaController.PlayerPaddleController.GameAreaPosition();
            float levelWidth = gameAreaController.FieldWidth;
            float arrowSize = 0.2f;
            float zPos = paddleLocalPos.z - 0.15f;
            float widthBuffer = 0.5f;
            float innerEdge = 1.8f;
            // Half the field width minus the buffer sets how far out each arrow starts. For a
            // field 10 wide, outterEdge is 5 − 0.5 = 4.5, so the arrows run from x−4.5 to x−1.8
            // and from x+4.5 to x+1.8, 0.15 in front of the paddle.
            float outterEdge = levelWidth/2.0f - widthBuffer;
            // The two arrows mirror each other, and the last argument is 1 on the left and −1 on
            // the right.
            AddNewArrow(arrowSize, new Vector3(paddleLocalPos.x - outterEdge, 0.0f, zPos), new Vector3(paddleLocalPos.x - innerEdge, 0.0f, zPos), Vector3.up, 1.0f);
            AddNewArrow(arrowSize, new Vector3(paddleLocalPos.x + outterEdge, 0.0f, zPos), new Vector3(paddleLocalPos.x + innerEdge, 0.0f, zPos), Vector3.up, -1.0f);

            // Leap builds steer by hand position, so they get a different instruction; in both
            // builds, moving the paddle after the level begins is what ends phase 0.
            if (SFEngineController.IsMotionLeapBuild())
            {
                PresentTutorialText("Move your hand left and right\nto move your spaceship.", 1f, null);
            }
            else
            {
                PresentTutorialText("Drag your spaceship to\nmove it left and right.", 1f, null);
            }
        }
        else if (phaseNum == 1)
        {
            // Leap builds skip the tilt hint altogether: they go straight on to phase 2 and end
            // this coroutine before anything is shown.
            if (SFEngineController.IsMotionLeapBuild())
            {
                PresentNextTutorial();
                yield break;
            }

            HideAllArrows();
            
            yield return SFTimeController.WaitForSeconds(0.2f, true);
            
            PresentTutorialText("You can also let go and\ntilt your device to move.", 0.925f, null);
            
            yield return SFTimeController.WaitForSeconds(1.5f, true);
            
            // The continue button appears only 1.5 s after the tilt hint; pressing it calls
            // DidPressContinueButton, which moves on to phase 2.
            ShowContinueButton();
        }
        else if (phaseNum == 2)
        {
            HideAllArrows();
            HideContinueButton();
            
            yield return SFTimeController.WaitForSeconds(0.2f, true);
            
            PresentTutorialText("Move your ship to\nbounce the sphere.", 0.925f, null);
            
            yield return SFTimeController.WaitForSeconds(0.7f, true);
            
            // The sphere is created only after the hint has shown, and the first paddle hit on it
            // during phase 2 moves on to phase 3.
            gameAreaController.CreateNewBall();
        }
        else if (phaseNum == 3)
        {
            // Starts the 6 s timer that Update checks before moving on to phase 4.
            phase3StartTime = SFTime.gameplayTime;
            
            gameAreaController.ShowHiddenBlockOverDuration(0.75f);
            
            HideAllArrows();

            yield return SFTimeController.WaitForSeconds(0.15f, true);
            
            PresentTutorialText("Use the sphere to\ndestroy the blocks.", 0.85f, null);
            
            yield return SFTimeController.WaitForSeconds(0.25f, true);
        }
        else if (phaseNum == 4)
        {
            // Phase 4 is reached only through the timer in Update; from then on this class only
            // clears the text.
            HideCurrentTutorialText();
            MarkTutorialAsCompleted();
        }
        else if (phaseNum == 5)
        {
            // Ends the level with the twist animation, then shows the closing message for 3 s and
            // waits another 0.25 s after hiding it. Only then does it ask the gameplay context to
            // end the level.
            gameAreaController.EndLevel(false, false, SBGameAreaCompleteAnimationType.TwistTowardsCenter, false, false);

            PresentTutorialText("Destroying all of the blocks\nseals the spacetime rupture.", 0.85f, null);

            yield return SFTimeController.WaitForSeconds(3f, true);

            HideCurrentTutorialText();

            yield return SFTimeController.WaitForSeconds(0.25f, true);

            gameAreaController.GameplayContext.MarkLevelToEnd();
        }
    }

    //----------------------------------------
    // SFGameAreaControllerFlowProtocol
    //----------------------------------------
    public override void Update()
    {
        UpdateBallMissPreventionLogic();

        // All three conditions must hold. The start-time check keeps the timer from counting
        // before phase 3 has set it. For example, if phase 3 starts at 20.0 s of gameplay time,
        // the tutorial moves on at the first frame after 26.0 s; the phase then changes, so this
        // fires once.
        if (currentTutorialPhaseNumber == 3 && phase3StartTime > 0f && SFTime.gameplayTime - phase3StartTime > 6f)
        {
            PresentNextTutorial();
        }
    }

    //----------------------------------------
    // SBGameAreaAspectControllerProtocol
    //----------------------------------------
    public override void PlayerPaddleDidMoveToPosition(float xPos)
    {
        // Movement before the level has begun is ignored, so stray drags can't skip the movement
        // hint.
        if (currentTutorialPhaseNumber == 0 && haveReceivedLevelBegin)
        {
            PresentNextTutorial();
        }
    }
    
    public override void BallHitPaddle(SBBallController ballController, SBPaddleController paddleController)
    {
        paddleHits++;

        // paddleHits is incremented just above, so the count test always passes here and any hit
        // during phase 2 moves on.
        if (currentTutorialPhaseNumber == 2 && paddleHits >= 1)
        {
            PresentNextTutorial();
        }
    }
    
    /// <summary>
    /// Keeps the ship movable while the continue button is up, so the player can try tilting during
    /// phase 1.
    /// </summary>
    public override bool AllowMovementDuringContinueButton()
    {
        return true;
    }

    public override float ContinueButtonUpwardsShift()
    {
        return 0.6f;
    }

    public override bool AllowAccelerometerInput()
    {
        // Tilt input stays off in phase 0, so only a drag or hand move can end the first phase;
        // from phase 1 on, where tilting is taught, it is on.
        return currentTutorialPhaseNumber > 0;
    }

    public override void DidPressContinueButton()
    {
        // Every press moves on; in this lesson only phase 1 shows the button.
        PresentNextTutorial();
    }

    public override void BlockWasDestroyed(SBBlockController blockController)
    {
    }
}

//----------------------------------------
// HEALTH
//----------------------------------------
public class SBGameAreaHealthTutorialController : SBGameAreaSpecificTutorialLogicController
{
    public SBGameAreaHealthTutorialController(SBGameAreaTutorialController tutController, SBGameAreaController gameAreaControllerIn) : base(tutController, gameAreaControllerIn)
    {
    }
    

    //----------------------------------------
    // Coroutines
    //----------------------------------------
    protected override IEnumerator _PresentTutorial(int phaseNum)
    {
        if (phaseNum == 0)
        {
            PresentTutorialText("Keep an eye on your\nhealth gauge.", 1f, null);

            // Mirrors the gauge arrow when the UI is flipped, so x = −4.6 becomes 4.6.
            float flipMultiplier = gameAreaController.UIShouldBeFlipped ? -1 : 1;
            AddNewArrow(0.2f, new Vector3(-4.6f * flipMultiplier, 1.85f, -2.67f), new Vector3(-4.6f * flipMultiplier, 0.5f, -2.67f), Vector3.up, 1f);

            ShowContinueButton(0.3f);
        }
        else if (phaseNum == 1)
        {
            HideContinueButton();

            // Text and button are swapped in place while the arrow from phase 0 stays on the gauge
            // until phase 2.
            PresentTutorialText("If you miss a sphere, it will\ndetonate, damaging your ship.", 0.9f, null);
            
            ShowContinueButton(0.6f);
        }
        else if (phaseNum == 2)
        {
            HideAllArrows();
            HideContinueButton();
            HideCurrentTutorialText();
            // The sphere is created only once the hints are gone. Unlike the paddle lesson, this
            // class doesn't derive from the miss-prevention controller.
            gameAreaController.CreateNewBall();
            MarkTutorialAsCompleted();
        }
        else
        {
            // Any other phase number does nothing but wait one frame.
            yield return SFTimeController.WaitForEndOfFrame();
        }
    }
    
    //----------------------------------------
    // SBGameAreaAspectControllerProtocol
    //----------------------------------------
    public override void DidPressContinueButton()
    {
        // Each press moves on one phase: 0 to 1, then 1 to 2.
        PresentNextTutorial();
    }
}

//----------------------------------------
// CANNON
//----------------------------------------
public class SBGameAreaCannonTutorialController : SBGameAreaSpecificTutorialLogicController
{
    /// <summary>
    /// Arrow that points at the fire control. While it is set, Update moves it every frame; phase 1
    /// clears it.
    /// </summary>
    private SBTutorialAnimatedArrowController arrowToButton = null;

    public SBGameAreaCannonTutorialController(SBGameAreaTutorialController tutController, SBGameAreaController gameAreaControllerIn) : base(tutController, gameAreaControllerIn)
    {
    }
    
    //----------------------------------------
    // Coroutines
    //----------------------------------------
    protected override IEnumerator _PresentTutorial(int phaseNum)
    {
        if (phaseNum == 0)
        {
            if (SFEngineController.IsMotionLeapBuild())
            {
                PresentTutorialText("Point Forward to fire\nyour cannon.", 1f, null);
            }
            else
            {
                PresentTutorialText("Tap and Hold to fire\nyour cannon.", 1f, null);

                // The arrow is created without positions because Update places it each frame; Leap
                // builds get no arrow.
                arrowToButton = AddNewArrow();
            }
        }
        else if (phaseNum == 1)
        {
            // Clearing the field before hiding the arrows stops Update from moving an arrow that
            // is going away.
            arrowToButton = null;
            HideAllArrows();
            PresentTutorialText("Use it to destroy\nthese blocks.", 0.8f, null);
        }
        else if (phaseNum == 2)
        {
            // Phase 2 is entered when only 3 blocks are left, then waits 0.5 s before pointing at
            // the energy gauge.
            yield return SFTimeController.WaitForSeconds(0.5f, true);
            
            PresentTutorialText("Cannon energy will need\nto recharge after use.", 0.8f, null);
            float flipMultiplier = gameAreaController.UIShouldBeFlipped ? -1 : 1;
            AddNewArrow(0.2f, new Vector3(-5.6f * flipMultiplier, 1.45f, -2.67f), new Vector3(-5.6f * flipMultiplier, 0.1f, -2.67f), Vector3.up, 1f);
            
            // The lesson finishes by itself 6 s later and needs no more input.
            yield return SFTimeController.WaitForSeconds(6.0f, true);
            
            HideAllArrows();
            HideCurrentTutorialText();
            MarkTutorialAsCompleted();
        }
    }

    //----------------------------------------
    // SFGameAreaControllerFlowProtocol
    //----------------------------------------
    public override void Update()
    {
        // The arrow's own controller can be gone even while the field is set, so both are checked
        // before moving it.
        if (arrowToButton != null && arrowToButton.ArrowController != null)
        {
            float paddleYShift = SFEngineController.AspectRatioTypeForCurrentScreen() == SFAspectRatioType.Ratio4x3 ? 0.6f : 0f;
            float arrowXShift = SFEngineController.AspectRatioTypeForCurrentScreen() == SFAspectRatioType.Ratio3x2 ? 0.42f : 0f;
            float arrowEndingXShift = SFEngineController.AspectRatioTypeForCurrentScreen() == SFAspectRatioType.Ratio3x2 ? 0.2f : 0;
            // Aspect ratio adjusts the start point and the second vector. On 3:2, x becomes
            // −2.50932 + 0.42 = −2.08932 and the second vector's x becomes 0.5 − 0.2 = 0.3. On 4:3
            // only the height changes, 1.460315 + 0.6 = 2.060315; other ratios use the base
            // values.
            SetArrowToPositionsWithinCamera(arrowToButton.ArrowController, new Vector3(-2.50932f + arrowXShift, 1.460315f + paddleYShift, 3.428008f), new Vector3(0.5f - arrowEndingXShift, 0f, 0f));
        }
    }

    public override void PlayerDidFireCannonShot()
    {
        // The first shot in phase 0 moves on, with or without the arrow.
        if (currentTutorialPhaseNumber == 0)
        {
            PresentNextTutorial();
        }
    }

    public override void BlockWasDestroyed(SBBlockController blockController)
    {
        // Moves on only when a destruction leaves exactly 3 blocks, so the rest of the lesson
        // waits on that count.
        if (currentTutorialPhaseNumber == 1 && gameAreaController.DestroyableBlocksLeft() == 3)
        {
            PresentNextTutorial();
        }
    }
}


//----------------------------------------
// MISSILE
//----------------------------------------
public class SBGameAreaMissileTutorialController : SBGameAreaSpecificTutorialLogicController
{
    private SBTutorialAnimatedArrowController arrowToButton = null;

    /// <summary>
    /// Named phases that the event overrides jump to directly with PresentTutorial. The flow can
    /// therefore loop back: cancelling in phase 1 leads to phase 2, and charging again from phase 2
    /// returns to phase 1.
    /// </summary>
    private const int kPhaseBegin = 0;
    private const int kPhaseKeepCharging = 1;
    private const int kPhaseDidCancel = 2;
    private const int kPhaseReadyToLaunch = 3;
    private const int kPhaseDidLaunch = 4;
    private const int kPhasePostDidLaunch = 5;
    private const int kPhasePostPostDidLaunch = 6;

    public SBGameAreaMissileTutorialController(SBGameAreaTutorialController tutController, SBGameAreaController gameAreaControllerIn) : base(tutController, gameAreaControllerIn)
    {
    }

    #region Arrow management

    /// <summary>
    /// Also clears arrowToButton, so Update never moves a button arrow that has been hidden; every
    /// HideAllArrows call in this class goes through here.
    /// </summary>
    protected override void HideAllArrows()
    {
        arrowToButton = null;
        base.HideAllArrows();
    }

    private void AddArrowForGuageIndicator()
    {
        float flipMultiplier = gameAreaController.UIShouldBeFlipped ? -1 : 1;
        // Gauge arrow whose x is mirrored when the UI is flipped, in the same way as the health
        // and cannon gauge arrows.
        AddNewArrow(0.15f, new Vector3(-4.978589f * flipMultiplier, 0.85f, -4.358993f), new Vector3(-4.978589f * flipMultiplier, 0.1f, -4.358993f), Vector3.up, 1f);
    }

    private void AddArrowForButton()
    {
        // No positions are given here because Update places the arrow each frame while
        // arrowToButton is set.
        arrowToButton = AddNewArrow();
    }
    #endregion



    //----------------------------------------
    // Coroutines
    //----------------------------------------
    protected override IEnumerator _PresentTutorial(int phaseNum)
    {
        if (phaseNum == kPhaseBegin)
        {
            if (SFEngineController.IsMotionLeapBuild())
            {
                PresentTutorialText("Make a Fist to\ncharge your missile.", 1f, null);
            }
            else
            {
                PresentTutorialText("Tap and Hold to\ncharge your missile.", 1f, null);

                AddArrowForButton();
            }
        }
        else if (phaseNum == kPhaseKeepCharging)
        {
            // The button arrow gives way to the gauge arrow while charging continues.
            HideAllArrows();

            PresentTutorialText("Keep Holding until\nfully charged.", 1f, null);
            
            AddArrowForGuageIndicator();
        }
        else if (phaseNum == kPhaseDidCancel)
        {
            HideAllArrows();

            // After a cancel, Leap builds get a short prompt; touch builds get the button arrow
            // back with a reminder to hold.
            if (SFEngineController.IsMotionLeapBuild())
            {
                PresentTutorialText("Make a fist!", 1f, null);
            }
            else
            {
                AddArrowForButton();

                PresentTutorialText("Be sure to Tap\nand HOLD.", 1f, null);
            }
        }
        else if (phaseNum == kPhaseReadyToLaunch)
        {
            HideAllArrows();
            
            PresentTutorialText("Release to Launch.", 1f, null);
        }
        else if (phaseNum == kPhaseDidLaunch)
        {
            // Phase 4 waits 0.2 s after the launch, then points at the gauge that is now
            // recharging.
            yield return SFTimeController.WaitForSeconds(0.2f, true);
            
            PresentTutorialText("Missile energy will need\nto recharge after use.", 0.8f, null);
            
            AddArrowForGuageIndicator();
        }
        else if (phaseNum == kPhasePostDidLaunch)
        {
            // Entered once the missile can be charged again; the next block destroyed then
            // finishes the lesson.
            HideAllArrows();
            PresentTutorialText("Great. Now destroy\nthese blocks.", 0.8f, null);
        }
        else if (phaseNum == kPhasePostPostDidLaunch)
        {
            HideAllArrows();
            HideCurrentTutorialText();
            MarkTutorialAsCompleted();
        }
    }
    
    //----------------------------------------
    // SFGameAreaControllerFlowProtocol
    //----------------------------------------
    public override void Update()
    {
        if (arrowToButton != null && arrowToButton.ArrowController != null)
        {
            float paddleYShift = SFEngineController.AspectRatioTypeForCurrentScreen() == SFAspectRatioType.Ratio4x3 ? 0.6f : 0f;
            float arrowXShift = SFEngineController.AspectRatioTypeForCurrentScreen() == SFAspectRatioType.Ratio3x2 ? 0.42f : 0f;
            float arrowEndingXShift = SFEngineController.AspectRatioTypeForCurrentScreen() == SFAspectRatioType.Ratio3x2 ? 0.2f : 0;
            
            // On 4:3 the second vector's shift becomes 0.1 instead of 0, so its x is 0.4 and the
            // start height is 0.6218619 + 0.6 = 1.2218619. On 3:2 the shifts match the cannon
            // lesson.
            if (SFEngineController.AspectRatioTypeForCurrentScreen() == SFAspectRatioType.Ratio4x3)
            {
                arrowEndingXShift = 0.1f;
            }

            SetArrowToPositionsWithinCamera(arrowToButton.ArrowController, new Vector3(-2.50932f + arrowXShift, 0.6218619f + paddleYShift, 3.428008f), new Vector3(0.5f - arrowEndingXShift, 0f, 0f));
        }
    }

    public override void PlayerDidBeginChargingMissile()
    {
        // Charging is accepted both at the start and after a cancel; this is how the cancel loop
        // returns to phase 1.
        if (currentTutorialPhaseNumber == kPhaseBegin || currentTutorialPhaseNumber == kPhaseDidCancel)
        {
            PresentTutorial(kPhaseKeepCharging);
        }
    }

    public override void PlayerDidCancelChargingMissile()
    {
        // Letting go before full charge is caught only while in the keep-charging phase.
        if (currentTutorialPhaseNumber == kPhaseKeepCharging)
        {
            PresentTutorial(kPhaseDidCancel);
        }
    }

    public override void PlayerMissileFullyCharged()
    {
        // Full charge matters only while the player is still holding in phase 1.
        if (currentTutorialPhaseNumber == kPhaseKeepCharging)
        {
            PresentTutorial(kPhaseReadyToLaunch);
        }
    }

    public override void PlayerDidLaunchMissile()
    {
        // A launch counts only after the ready prompt, so a launch in any other phase has no
        // effect here.
        if (currentTutorialPhaseNumber == kPhaseReadyToLaunch)
        {
            PresentTutorial(kPhaseDidLaunch);
        }
    }

    public override void PlayerMissileIsReadyToCharge()
    {
        // Recharge finishing moves on only from the did-launch phase.
        if (currentTutorialPhaseNumber == kPhaseDidLaunch)
        {
            PresentTutorial(kPhasePostDidLaunch);
        }
    }

    public override void BlockWasDestroyed(SBBlockController blockController)
    {
        // Any block destroyed in phase 5 completes the lesson.
        if (currentTutorialPhaseNumber == kPhasePostDidLaunch)
        {
            PresentTutorial(kPhasePostPostDidLaunch);
        }
    }
}

//----------------------------------------
// ORE
//----------------------------------------
public class SBGameAreaOreTutorialController : SBGameAreaBallMissPreventionTutorialController
{
    /// <summary>
    /// Phase in which the sphere has picked up ore. It is also the only phase in which misses are
    /// blocked.
    /// </summary>
    private const int phaseIdx3SphereGotOre = 3;

    /// <summary>
    /// Ore object that the arrow follows. It is set when ore appears in phase 2 and again when ore
    /// heads to the collector in phase 3.
    /// </summary>
    private GameObject oreFocusObj = null;
    /// <summary>
    /// Arrow above the followed ore. Update drops it once its controller is gone.
    /// </summary>
    private SBTutorialAnimatedArrowController oreArrow = null;

    public SBGameAreaOreTutorialController(SBGameAreaTutorialController tutController, SBGameAreaController gameAreaControllerIn) : base(tutController, gameAreaControllerIn)
    {
    }
   
    //----------------------------------------
    // Coroutines
    //----------------------------------------
    protected override IEnumerator _PresentTutorial(int phaseNum)
    {
        // Leap builds skip the whole lesson's text: phase 0 only creates the sphere, and every
        // phase exits at once.
        if (SFEngineController.IsMotionLeapBuild())
        {
            if (phaseNum == 0)
            {
                gameAreaController.CreateNewBall();
            }

            yield break;
        }

        if (phaseNum == 0)
        {
            PresentTutorialText("Some blocks contain\nIridium Ore.", 1f, null);
            
            ShowContinueButton(0.3f);
        }
        else if (phaseNum == 1)
        {
            HideContinueButton();
            HideCurrentTutorialText();
            
            yield return SFTimeController.WaitForSeconds(0.3f, true);
            
            gameAreaController.CreateNewBall();
            
            yield return SFTimeController.WaitForSeconds(0.1f, true);
            
            PresentTutorialText("The collector sphere\nattracts the Ore.", 1f, null);

            BeginArrowBallTracking();
            
            // Time is faded toward zero while the hint is read; phase 2 restores it.
            SFTimeController.SharedInstance.AddFadeToZeroTimeScalar(0.3f);

            // The continue button is scheduled on real time, because game time is fading toward
            // zero at this point.
            SFTimeController.SharedInstance.AddTimerEventCallback(new SFUnityNoParameterMethod(ShowContinueButton), gameAreaController, 0.35f, SFTimeType.Real);
        }
        else if (phaseNum == 2)
        {
            SFTimeController.SharedInstance.ReturnFromFadeToZero(0.4f, 0f);

            HideContinueButton();
            HideCurrentTutorialText();
            HideAllArrows();
        }
        else if (phaseNum == phaseIdx3SphereGotOre || phaseNum == 4)
        {
            // The arrow is created at fixed positions, but Update moves it 0.75 above the followed
            // ore every frame.
            oreArrow = AddNewArrow(0.25f, new Vector3(0f, 1f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, -1f), 1f);

            float waitDuration = phaseNum == phaseIdx3SphereGotOre ? 0.6f : 0.3f;
            float slowDuration = phaseNum == phaseIdx3SphereGotOre ? 1.5f : 1.15f;
            // Phase 3 waits 0.6 s, then slows time to 0.1 for 1.5 s. Phase 4 waits 0.3 s, then
            // slows to 0.25 for 1.15 s. In both cases the arrow is hidden when the slow motion
            // ends.
            float slowTimeScalar = phaseNum == phaseIdx3SphereGotOre ? 0.1f : 0.25f;

            yield return SFTimeController.WaitForSeconds(waitDuration, true);

            SFTimeController.SharedInstance.AddTimeScalarForDuration(slowTimeScalar, slowDuration, 0f, new SFUnityNoParameterMethod(SlowMoEffectDidFinish), gameAreaController);
        }
        else if (phaseNum == 5)
        {
            // Entered when ore reaches the collector. The button then moves through phases 5, 6
            // and 7 while time is faded toward zero.
            PresentTutorialText("The Ore gets\ncollected here.", 1f, null);
            
            float flipMultiplier = gameAreaController.UIShouldBeFlipped ? -1 : 1;
            AddNewArrow(0.2f, new Vector3(4.95455f * flipMultiplier, 1.25f, -4.131717f), new Vector3(4.95455f * flipMultiplier, 0.25f, -4.131717f), Vector3.up, 1f);
            
            ShowContinueButton();

            SFTimeController.SharedInstance.AddFadeToZeroTimeScalar(0.1f);
        }
        else if (phaseNum == 6)
        {
            PresentTutorialText("It can be used to repair\nand upgrade your ship.", 0.85f, null);
        }
        else if (phaseNum == 7)
        {
            PresentTutorialText("But be careful. Sphere\ndetonations destroy Ore.", 0.8f, null);
        }
        else if (phaseNum == 8)
        {
            HideAllArrows();
            HideCurrentTutorialText();
            HideContinueButton();

            // Restores normal time that was faded in phase 5, then finishes the lesson.
            SFTimeController.SharedInstance.ReturnFromFadeToZero(0.5f, 0f);
            
            MarkTutorialAsCompleted();
        }
    }

    //----------------------------------------
    // SFGameAreaControllerFlowProtocol
    //----------------------------------------
    public override void Update()
    {
        // Tracking and miss prevention run before the arrow is moved each frame.
        UpdateGameplayObjectTracking();
        UpdateBallMissPreventionLogic();
        
        if (oreArrow != null)
        {
            // The arrow has been destroyed, for example after SlowMoEffectDidFinish hid it, so the
            // reference is dropped.
            if (oreArrow.ArrowController == null)
            {
                oreArrow = null;
            }
            else if (SFDebug.Assert(oreFocusObj != null, "this.oreFocusObj == null"))
            {
                // The assert's result guards the move, so the arrow follows the ore only while
                // oreFocusObj is set.
                oreArrow.ArrowController.transform.localPosition = oreFocusObj.transform.localPosition + new Vector3(0f, 0.75f, 0f);
            }
        }
    }

    private void SlowMoEffectDidFinish()
    {
        // Hides the ore arrow when a slow-motion period ends; Update then clears the reference.
        HideArrow(oreArrow);
    }


    //----------------------------------------
    // SBGameAreaAspectControllerProtocol
    //----------------------------------------
    public override void DidPressContinueButton()
    {
        // Button presses are ignored outside the phases that show the button.
        if (currentTutorialPhaseNumber == 0 || currentTutorialPhaseNumber == 1 || currentTutorialPhaseNumber == 5
            || currentTutorialPhaseNumber == 6 || currentTutorialPhaseNumber == 7)
        {
            PresentNextTutorial();
        }
    }

    public override void OreWasCreated(GameObject oreGameObj)
    {
        // Only ore created during phase 2 is followed; it starts the phase-3 slow motion.
        if (currentTutorialPhaseNumber == 2)
        {
            oreFocusObj = oreGameObj;
            PresentNextTutorial();
        }
    }

    public override void OreWillGoToMainCollector(GameObject oreGameObj)
    {
        // Ore heading to the collector in phase 3 becomes the new focus and starts phase 4.
        if (currentTutorialPhaseNumber == phaseIdx3SphereGotOre)
        {
            oreFocusObj = oreGameObj;
            PresentNextTutorial();
        }
    }

    public override void OreDidGoToMainCollector(GameObject oreGameObj)
    {
        // Arrival at the collector during phase 4 leads to the phase-5 hint about where ore is
        // collected.
        if (currentTutorialPhaseNumber == 4)
        {
            PresentNextTutorial();
        }
    }

    public override bool BallMissesShouldBePrevented()
    {
        // Misses are blocked only while the sphere holds ore; in every other phase they count.
        return currentTutorialPhaseNumber == phaseIdx3SphereGotOre;
    }
}

//----------------------------------------
// PAUSE
//----------------------------------------
public class SBGameAreaPauseTutorialController : SBGameAreaSpecificTutorialLogicController
{
    public SBGameAreaPauseTutorialController(SBGameAreaTutorialController tutController, SBGameAreaController gameAreaControllerIn) : base(tutController, gameAreaControllerIn)
    {
    }

    //----------------------------------------
    // Coroutines
    //----------------------------------------
    protected override IEnumerator _PresentTutorial(int phaseNum)
    {
        // Leap builds skip the pause hint and only create the sphere in phase 0.
        if (SFEngineController.IsMotionLeapBuild())
        {
            if (phaseNum == 0)
            {
                gameAreaController.CreateNewBall();
            }

            yield break;
        }

        if (phaseNum == 0)
        {
            PresentTutorialText("Tap the lower right\nif you need to pause.", 0.9f, null);

            Vector3 offsetVec = Vector3.zero;
            if (SFEngineController.AspectRatioTypeForCurrentScreen() == SFAspectRatioType.Ratio4x3)
            {
                offsetVec = new Vector3(0f, -0.53f, -0.41f);
            }
            else if (SFEngineController.AspectRatioTypeForCurrentScreen() == SFAspectRatioType.Ratio3x2)
            {
                offsetVec = new Vector3(0f, -0.3f, -0.12f);
            }
            // The arrow points at the pause area, with an offset for the aspect ratio. On 4:3 it
            // starts at (2.833777, 0.784793, −6.533649) and on 3:2 at (2.833777, 1.014793,
            // −6.243649).
            AddNewArrow(0.12f, new Vector3(2.833777f, 1.314793f, -6.123649f) + offsetVec, new Vector3(3.184052f, 1.035812f, -6.335453f) + offsetVec, Vector3.zero, 1f);

            ShowContinueButton(0.3f);
        }
        else if (phaseNum == 1)
        {
            HideAllArrows();
            HideContinueButton();
            HideCurrentTutorialText();
            // The sphere appears only when the hint is dismissed, and the lesson completes in the
            // same step.
            gameAreaController.CreateNewBall();
            MarkTutorialAsCompleted();
        }
        else
        {
            yield return SFTimeController.WaitForEndOfFrame();
        }
    }

    public override void DidPressContinueButton()
    {
        // A single press moves from phase 0 to phase 1, which ends the lesson.
        PresentNextTutorial();
    }
}
