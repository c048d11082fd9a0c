/*
 * Runs a playable preview of the game from inside a menu screen. It flies the main camera and the
 * player paddle from the menu into a game area placed relative to the menu view, plays levels
 * there until Done is tapped, then flies both back and restores the menu. BeginQuickPlayTransition
 * must be called first, because it stores the controllers the other methods use. The owner must
 * call Update each frame to catch completed levels and to tick the animated value set. The pause
 * callbacks hide and restore the Done label while a pause screen is shown.
 */
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using UnityEngine;

public class SBMenuQuickPlayController {

    /// <summary>
    /// Fly-in length in seconds, split between the camera and paddle tween and the field animation.
    /// It is also the Done label's pause animation factor and the minimum scale in
    /// co_StartFieldAnimation.
    /// </summary>
    public const float kAnimateInDuration = 0.9f;
    /// <summary>
    /// Used only to size the touch-pad suspension when leaving; the fly-back tween itself runs for
    /// 1 second.
    /// </summary>
    public const float kAnimateOutDuration = 1.2f;

    private SBNavigationViewController fromViewController;
    private SBMenuQuickPlayOptions quickPlayOptions;

    private SBMainCameraController mainCamController;
    private SBGameInstanceController gameInstanceController;


    private SBPaddleController paddleController;
    private SF3DTextGameObject exitButton;

    /// <summary>
    /// Snapshots taken before any tween starts; co_EndQuickPlay tweens the camera and paddle back
    /// to them.
    /// </summary>
    private SFPositionRotation startMainCamPosRot;
    private SFPositionRotation startPaddlePosRot;

    /// <summary>
    /// UI camera children detached at the start and re-added at the end of co_EndQuickPlay.
    /// </summary>
    private Transform[] priorUICameraChildren;
    /// <summary>
    /// Paddle position value at the start of a transition. PaddleTweenUpdated eases it toward zero,
    /// and its sign picks the roll direction when leaving.
    /// </summary>
    private float priorPaddleMovementPosition;
    /// <summary>
    /// Set to true once leaving begins; it reverses the lighting blend and enables the sign-based
    /// roll.
    /// </summary>
    private bool animatingUp = false;

    /// <summary>
    /// Created on demand by co_StartFieldAnimation and ticked by Update.
    /// </summary>
    private SFAnimatedValueSet animatedValueSet;


    private SBLevelSetGameplayStateModel gameplayStateLevelSetData;
    /// <summary>
    /// Incremented on each advance and used modulo the level count, so play wraps around to the
    /// first level.
    /// </summary>
    private int currentLevelIndex;

    /// <summary>
    /// Stays true for the whole reset coroutine, so repeated triggers are ignored while a reset is
    /// running.
    /// </summary>
    private bool isPerformingResetAnimation;

    public SBMenuQuickPlayController() {
    }

    public void Update() {
        // This check runs every frame. The isPerformingResetAnimation guard in ResetLevel stops
        // later frames from starting another reset while one is in progress.
        if ( gameInstanceController != null && gameInstanceController.GameplayController.CurrentContext != null && 
            gameInstanceController.GameplayController.CurrentContext.LevelHasBeenCompleted == true ) {
            ResetLevel(true);
        }

        if ( animatedValueSet != null ) {
            animatedValueSet.Update();
        }
    }


    /// <summary>
    /// Stores the controllers and saves the paddle, camera and UI state for restoring later. It
    /// sets up any temporary upgrade, starts gameplay, builds the hidden Done label, then hands the
    /// animation to a coroutine on the menu view.
    /// </summary>
    public void BeginQuickPlayTransition( SBNavigationViewController fromViewControllerIn, SBMenuQuickPlayOptions quickPlayOptionsIn,
        SBMainCameraController mainCamControllerIn, SBGameInstanceController gameInstControllerIn ) {

        this.fromViewController = fromViewControllerIn;
        this.quickPlayOptions = quickPlayOptionsIn;

        this.mainCamController = mainCamControllerIn;
        this.gameInstanceController = gameInstControllerIn;

        // Cleared again as the last view step of co_EndQuickPlay.
        this.fromViewController.SetQuickPlaySuspendEnabled(true);

        this.paddleController = gameInstanceController.GameInstanceContext.PlayerPaddleController; 
        this.priorPaddleMovementPosition = paddleController.CurrentPositionValue;
        this.priorUICameraChildren = mainCamController.UICameraController.AllAddedChildren();
        // The children are only remembered here; co_EndQuickPlay re-adds them after the fly-back.
        mainCamController.UICameraController.UnparentAllChildren();

        // Places the game area 10 units below and 11 behind the menu view in its local space, with
        // the same rotation. This is written onto the options object before it is passed to
        // LevelSetDataForQuickMenuPlay below.
        quickPlayOptionsIn.gameAreaPosition = SFUnityTransformUtilities.WorldPositionForLocalPositionInTransform(new Vector3(0, -10, -11), fromViewControllerIn.transform); 
        quickPlayOptionsIn.gameAreaRotation = fromViewControllerIn.transform.rotation;

        // Setup the model data for the upgrade item test
        bool didSetTemporaryUpgradeItem = false;
        // Temporarily unlocks the tested upgrade and reloads the player model so it can be made
        // the active weapon. The tutorial check result is passed on to the level set data.
        // co_EndQuickPlay clears the unlock.
        if ( quickPlayOptions.upgradeItemTypeToTest != SBUpgradeItemType.None ) {
            SBDataSaveController.SharedInstance.AddTemporarilyUnlockedUpgradeItem(quickPlayOptions.upgradeItemTypeToTest);
            gameInstanceController.GameInstanceContext.PlayerModel.ReloadData(false);
            didSetTemporaryUpgradeItem = SBDataSaveController.SharedInstance.NeedToPresentWeaponSwitchTutorial();
            gameInstanceController.GameInstanceContext.PlayerModel.SetActiveWeaponToUpgradeType(quickPlayOptions.upgradeItemTypeToTest, didSetTemporaryUpgradeItem);
        }

        // Must be captured before the coroutine starts tweening the camera and paddle.
        this.startMainCamPosRot = new SFPositionRotation(mainCamControllerIn, true);
        this.startPaddlePosRot = new SFPositionRotation(paddleController, true);

        this.mainCamController.GatherUICam(true);

        this.gameplayStateLevelSetData = SBDataModelController.SharedInstance.LevelSetDataForQuickMenuPlay(quickPlayOptions, SBObjectCache.SharedInstance.CurrentSkyboxType, didSetTemporaryUpgradeItem);
        gameInstControllerIn.BeginGameplay(gameplayStateLevelSetData, null);

        // Mirrors the label's x offset for an upper-right layout. 4:3 screens place it higher, at
        // 0.526 instead of 0.39.
        int leftRightMult = SBSettingsController.CurrentButtonLayoutUsesUpperRight() ? -1 : 1;
        exitButton = fromViewController.AddSelectableLabel("Done",
                                                                             (SFEngineController.AspectRatioTypeForCurrentScreen() == SFAspectRatioType.Ratio4x3) ? new Vector3(0.39f * leftRightMult, 0.526087f, 0.0f) : new Vector3(0.39f * leftRightMult, 0.39f, 0.0f),
                                                                             new DidSelectUIText(TappedExit), SBTextAlignment.Center, .5f, 1.1f, .5f, false, 1f);
        // On Apple TV the label still exists but is not drawn.
        if (SFEngineController.DeviceIsAppleTV()) {
            exitButton.DisableAllRenderers();
        }
        // Parented to the UI camera so it moves with it, and kept hidden until the fly-in
        // finishes.
        exitButton.transform.parent = mainCamController.UICameraController.transform;
        exitButton.gameObject.SetActive(false);

        // Menu input stays off until co_EndQuickPlay reactivates it.
        fromViewControllerIn.ViewShouldDisableInputResponders();
        fromViewControllerIn.StartCoroutine(co_BeginQuickPlayTransition());
    }

    /// <summary>
    /// Timing: the camera and paddle tween for 0.9 s. After 0.475 s the field starts animating in
    /// over the remaining 0.425 s, so both finish together before the Done label appears. Collider
    /// input is blocked for the whole sequence.
    /// </summary>
    private IEnumerator co_BeginQuickPlayTransition() {

        if ( SFInputController.SharedInstance.EnableSelectableNavigation() ) {
            SFInputController.SharedInstance.TouchPadController().SuspendTouchPadUIInputForDuration(kAnimateInDuration);
        }

        SFInputController.SharedInstance.BeginPreventingColliderInput();

        SBGameAreaController gameAreaController = gameInstanceController.GameplayController.CurrentContext.GameAreaController;
        gameAreaController.PrepareForFieldAnimateIn();

        // Proxy child of the game area turns a local camera pose into world space: 4.56 up, 8.72
        // back, pitched 37.3 degrees down toward the field.
        GameObject cameraAnimateToProxyGameObj = new GameObject("QuickPlay Camera GameArea Animate To");
        cameraAnimateToProxyGameObj.transform.parent = gameAreaController.transform;
        cameraAnimateToProxyGameObj.transform.localPosition = new Vector3(0f, 4.563745f, -8.723331f);
        cameraAnimateToProxyGameObj.transform.localRotation = Quaternion.Euler(37.32079f, 0f, 0f);
        SFPositionRotation camAnimateToPosRot = default(SFPositionRotation);
        camAnimateToPosRot.Position = cameraAnimateToProxyGameObj.transform.position;
        camAnimateToPosRot.Rotation = cameraAnimateToProxyGameObj.transform.rotation;

        SFPositionRotation shipAnimateToPosRot = default(SFPositionRotation);
        // The paddle's target sits 5.63 units behind the game area's centre, aligned with its
        // rotation.
        shipAnimateToPosRot.Position = SFUnityTransformUtilities.WorldPositionForLocalPositionInTransform(new Vector3(0f, 0f, -5.628416f), gameAreaController.transform);
        shipAnimateToPosRot.Rotation = gameAreaController.transform.rotation;

        float delayToAnimateInGameArea = 0.475f;

        AnimateCameraAndPaddle(kAnimateInDuration, camAnimateToPosRot, shipAnimateToPosRot);

        yield return SFTimeController.WaitForSeconds(delayToAnimateInGameArea);

        gameAreaController.PerformFieldAnimateIn(kAnimateInDuration - delayToAnimateInGameArea);

        yield return SFTimeController.WaitForSeconds(kAnimateInDuration - delayToAnimateInGameArea);

        this.gameInstanceController.GameplayController.FinishLevelTransitionForPaddle(this.paddleController, 0f, false);
        exitButton.gameObject.SetActive(true);
        exitButton.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, .5f, null, true, SFTimeType.Menu);


        // No yield follows this line. The rest of this coroutine therefore still runs in this
        // frame, even though Unity stops coroutines on an inactive object.
        fromViewController.gameObject.SetActive(false);

        // Spheres launch on their own only when the level has no tutorial controller.
        if ( this.gameInstanceController.GameplayController.CurrentContext.GameAreaController.TutorialController == null ) {
            this.gameInstanceController.GameplayController.CurrentContext.GameAreaController.LaunchSpheresForLevel(0f);
        }

        // Runs on the game area rather than the menu view, which was just deactivated.
        this.gameInstanceController.GameplayController.CurrentContext.GameAreaController.StartCoroutine(co_DelayedAddWeaponChargeMeteor());

        SFInputController.SharedInstance.StopPreventingColliderInput();
    }

    /// <summary>
    /// Adds one weapon charge meteor 1.5 seconds after play starts or a level resets.
    /// </summary>
    private IEnumerator co_DelayedAddWeaponChargeMeteor() {
        yield return SFTimeController.WaitForSeconds(1.5f);
        this.gameInstanceController.GameplayController.CurrentContext.GameAreaController.AddWeaponChargeMeteor();
    }

    /// <summary>
    /// Leaving sequence. After 0.05 s the Done label animates out, and 0.15 s later it is destroyed
    /// and a 1 s fly-back to the saved poses starts. After that second, navigation is told quick
    /// play ended, input is restored and the UI children return.
    /// </summary>
    private IEnumerator co_EndQuickPlay() {

        if ( SFInputController.SharedInstance.EnableSelectableNavigation() ) {
            SFInputController.SharedInstance.TouchPadController().SuspendTouchPadUIInputForDuration(kAnimateOutDuration + .25f);
        }

        SFInputController.SharedInstance.BeginPreventingColliderInput();
        gameInstanceController.NavigationController.SetNavigationBarActive(true);

        animatingUp = true;
        // Re-sampled so the outward roll and re-centring start from where the player left the
        // paddle.
        this.priorPaddleMovementPosition = paddleController.CurrentPositionValue;

        this.fromViewController.ViewShouldActivateInputResponders();

        SFInputController.SharedInstance.BeginHoldingColliderInputInSuspension();
        this.mainCamController.GatherUICam(true);
        this.gameInstanceController.GameplayController.EndQuickMenuPlay();

        // Cleanup the model data for the temporary upgrade item test
        if ( quickPlayOptions.upgradeItemTypeToTest != SBUpgradeItemType.None ) {
            // Undoes the temporary unlock made in BeginQuickPlayTransition and reloads the player
            // model to match.
            SBDataSaveController.SharedInstance.ClearTemporarilyUnlockedUpgradeItems();
            gameInstanceController.GameInstanceContext.PlayerModel.ReloadData(false);
        }

        paddleController.SetToPaddleState(SBPaddleState.TransitioningToMainMenuWaiting);

        yield return SFTimeController.WaitForSeconds(.05f);
        exitButton.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, .35f, null, true, SFTimeType.Menu);

        yield return SFTimeController.WaitForSeconds(.15f);
        GameObject.Destroy(exitButton.gameObject);
        AnimateCameraAndPaddle(1f, startMainCamPosRot, startPaddlePosRot);


        yield return SFTimeController.WaitForSeconds(1.0f);

        gameInstanceController.NavigationController.MenuQuickPlayDidEnd();

        SFInputController.SharedInstance.StopHoldingColliderInputInSuspension();

        fromViewController.SetQuickPlaySuspendEnabled(false);

        // Restores the children detached at the start, after the camera is back at its starting
        // pose.
        foreach( Transform uiChild in priorUICameraChildren ) {
            this.mainCamController.UICameraController.AddChild(uiChild);
        }

        SFInputController.SharedInstance.StopPreventingColliderInput();
    }

    /// <summary>
    /// Starts two HOTween tweens of equal length, because the pause duration is zero. The camera
    /// uses quadratic easing; the paddle uses sine easing with per-frame and completion callbacks
    /// for roll, lateral position and lighting.
    /// </summary>
    private void AnimateCameraAndPaddle( float animationDuration, SFPositionRotation camAnimateToPosRot, SFPositionRotation shipAnimateToPosRot ) {
        float opaqueFinishPauseDuration = 0f;
        HOTween.To(mainCamController.transform, animationDuration, new TweenParms()
            .Prop("position", camAnimateToPosRot.Position)
            .Prop("rotation", camAnimateToPosRot.Rotation)
            .Ease(EaseType.EaseInOutQuad));

        HOTween.To(paddleController.transform, animationDuration - opaqueFinishPauseDuration, new TweenParms()
            .Prop("position", shipAnimateToPosRot.Position)
            .Prop("rotation", shipAnimateToPosRot.Rotation)
            .Ease(EaseType.EaseInOutSine)
            .OnUpdate(PaddleTweenUpdated)
            .OnComplete(PaddleTweenCompleted));
    }

    private void PaddleTweenUpdated(TweenEvent tweenEvent) {
        // Raw fraction elapsed, reshaped by ease-out sine. Example: halfway, 0.5 becomes about
        // 0.707.
        float movementPercent = tweenEvent.tween.elapsed / tweenEvent.tween.duration;
        movementPercent = SFAnimatedValue.EasedPercentageForValueAndType(movementPercent, SBEaseType.EaseOutSine);
        // Roll is one full turn over the tween. It is reversed only when leaving with the paddle
        // left of centre.
        float paddleTiltSign = animatingUp && this.priorPaddleMovementPosition < 0.0f ? -1 : 1;
        paddleController.SpaceShipController.LevelTransitioningTiltDegrees = new Vector3(0f, 0f, movementPercent * paddleTiltSign * 360);
        // Eases the paddle toward centre. Example: a prior value of 0.6 at a percent of 0.707
        // gives a target of about 0.176.
        paddleController.SetTargetPositionValueTo(this.priorPaddleMovementPosition * (1 - movementPercent));

        // Lighting changes only in the main navigation state. Going in, it blends from identity
        // and white toward the tilted, blue-tinted setting; leaving reverses the blend.
        if ( gameInstanceController.GameState == SBMainGameState.MainNavigation ) {
            float lightingPercent = animatingUp ? 1f - movementPercent : movementPercent;
            mainCamController.WorldLightingContorller.SetWorldLightingRotation(Quaternion.Lerp(Quaternion.identity, Quaternion.Euler(8.335056f, 287.1284f, 333.7555f), lightingPercent));
            mainCamController.WorldLightingContorller.WorldPaddleForwardLight.color = Color.Lerp(Color.white, new Color(0.6764706f, 0.6920893f, 1f, 1f), lightingPercent);
        }
    }

    /// <summary>
    /// Forces the exact end state whatever fraction the last update frame reached: no roll, paddle
    /// centred.
    /// </summary>
    private void PaddleTweenCompleted(TweenEvent tweenEvent) {
        paddleController.SpaceShipController.LevelTransitioningTiltDegrees = Vector3.zero;
        paddleController.SetTargetPositionValueTo(0f);
    }

    /// <summary>
    /// Records the upgrade trial for achievements and disables the label so it cannot trigger
    /// twice. It reactivates the menu view before starting co_EndQuickPlay on it, because Unity
    /// will not start a coroutine on an inactive object.
    /// </summary>
    public void TappedExit(SF3DTextGameObject textGameObj) {
        if( quickPlayOptions != null && quickPlayOptions.upgradeItemTypeToTest != SBUpgradeItemType.None )  {
            SBAchievementsManager.SharedInstance.PlayerFinishedTryingOutUpgrade(quickPlayOptions.upgradeItemTypeToTest);
        }

        exitButton.DisableResponder();
        fromViewController.gameObject.SetActive(true);
        this.fromViewController.StartCoroutine(co_EndQuickPlay());
    }


    /////////////////////////////
    // Pause delegate methods
    public void WillShowPauseViewController( SBNavigationQuickPlayPauseViewController pauseViewController ) {
        // Label animation time is the pause view's animation duration scaled by 0.9.
        exitButton.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, pauseViewController.AnimationDuration() * kAnimateInDuration);
        exitButton.DisableResponder();
    }

    /// <summary>
    /// Brings the label back and pops the pause view. It hides the navigation bar and the menu view
    /// again, then moves the pause view onto the menu view's pose. The pause view is destroyed
    /// after 1.1 times its animation duration, so its hide animation can finish first.
    /// </summary>
    public void WillHidePauseViewController( SBNavigationQuickPlayPauseViewController pauseViewController ) {
        exitButton.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, pauseViewController.AnimationDuration() * kAnimateInDuration);
        exitButton.EnableResponder();

        gameInstanceController.NavigationController.PopViewController(false, false);
        gameInstanceController.NavigationController.SetNavigationBarActive(false);

        if ( fromViewController != null ) {
            fromViewController.gameObject.SetActive(false);
        }
        if ( pauseViewController != null ) {
            pauseViewController.transform.position = fromViewController.transform.position;
            pauseViewController.transform.rotation = fromViewController.transform.rotation;
            pauseViewController.StartCoroutine(co_DestroyPauseViewControllerAfterDelay(pauseViewController, pauseViewController.AnimationDuration() * 1.1f));
        }
    }

    /// <summary>
    /// Launches an extra ball into the current level.
    /// </summary>
    public void TappedLaunchSphere( SBNavigationQuickPlayPauseViewController pauseViewController ) {
		gameInstanceController.GameplayController.CurrentContext.GameAreaController.CreateNewBall();
    }

    /// <summary>
    /// Restarts the current level rather than advancing.
    /// </summary>
    public void TappedReset( SBNavigationQuickPlayPauseViewController pauseViewController ) {
        ResetLevel( false );
    }

    private IEnumerator co_DestroyPauseViewControllerAfterDelay( SBNavigationQuickPlayPauseViewController pauseViewController, float delay ) {

        yield return SFTimeController.WaitForSeconds(delay);

        GameObject.Destroy(pauseViewController.gameObject);
    }

    /// <summary>
    /// Ignores the call while a reset is running. The coroutine runs on the game area, which stays
    /// active during play.
    /// </summary>
    private void ResetLevel(bool advanceToNextLevel) {
        if ( this.isPerformingResetAnimation == true ) {
            return; // reset already started
        }

        gameInstanceController.GameplayController.CurrentContext.GameAreaController.StartCoroutine(co_ResetLevelForCompleted(advanceToNextLevel));
    }

    /// <summary>
    /// Ends the current level's objects and bonuses and plays a 0.5 s twist-out. It then clears the
    /// field, loads the next level when advancing or resets the current one (null model), and
    /// animates the field back in over 0.5 s before relaunching spheres.
    /// </summary>
    private IEnumerator co_ResetLevelForCompleted(bool advanceToNextLevel) {
        // Only logs a warning; the reset still proceeds.
        if ( this.isPerformingResetAnimation == true ) {
            Debug.LogWarning("Reset animation courtine called during allready peforming reset");

        }
        this.gameInstanceController.GameplayController.CurrentContext.GameAreaController.CameraController.ControlHUD.MissileButton.GameAreaLevelWillEnd( this.gameInstanceController.GameplayController.CurrentContext.GameAreaController );
		this.gameInstanceController.GameplayController.CurrentContext.GameAreaController.CameraController.ControlHUD.CannonButton.GameAreaLevelWillEnd(this.gameInstanceController.GameplayController.CurrentContext.GameAreaController);

        // Set before the first yield, so Update in the following frames already sees the guard.
        isPerformingResetAnimation = true;
        gameInstanceController.GameplayController.CurrentContext.GameAreaController.ForceDisableAllCollectableItems();
        gameInstanceController.GameplayController.CurrentContext.GameAreaController.BonusesLogicController.EndAllBonusesImmediately();
        gameInstanceController.GameplayController.CurrentContext.GameAreaController.EndNonBlockGameplayObjects(false, false);
        gameInstanceController.GameplayController.CurrentContext.GameAreaController.PerformFieldEndAnimation(SBGameAreaCompleteAnimationType.TwistTowardsCenter, true);
        yield return SFTimeController.WaitForSeconds(0.5f);


        gameInstanceController.GameplayController.CurrentContext.GameAreaController.RestoreFieldToUnanimated();
        gameInstanceController.GameplayController.CurrentContext.GameAreaController.DestroyAllFieldGameplayObjects(true, true, true, true);
        gameInstanceController.GameplayController.CurrentContext.GameAreaController.FieldWaveController.ReflectionsEffectController.EndAllReflections();

        SBLevelModel nextLevelModel = null;
        if (advanceToNextLevel) {
            currentLevelIndex++;
            // Example: with 3 levels and the index going from 2 to 3, 3 % 3 selects the first
            // level again.
            nextLevelModel = gameplayStateLevelSetData.LevelSetModel.LevelModels[currentLevelIndex % gameplayStateLevelSetData.LevelSetModel.LevelModels.Count];
        }

        Water waterScript = gameInstanceController.GameplayController.CurrentContext.GameAreaController.FieldWaveController.gameObject.GetComponent<Water>();
        if ( waterScript != null ) {
            // Forces the water to keep updating across the reset; a missing component is only
            // logged.
            waterScript.forceConstantUpdates = true;
        } else {
            Debug.LogError("No water script found!");
        }

        gameInstanceController.GameplayController.CurrentContext.ResetLevel(nextLevelModel, false);
        gameInstanceController.GameplayController.CurrentContext.GameAreaController.PerformFieldAnimateIn(0.5f);
        yield return SFTimeController.WaitForSeconds(0.5f);
        gameInstanceController.GameplayController.CurrentContext.GameAreaController.LaunchSpheresForLevel(0f);
        isPerformingResetAnimation = false;

        // Delayed wepaon charge meteor
        gameInstanceController.GameplayController.CurrentContext.GameAreaController.StartCoroutine(co_DelayedAddWeaponChargeMeteor());
    }


    /// <summary>
    /// Pulses the field's scale from 1 down to 0.9 over 0.1 s and back over another 0.1 s. Update
    /// ticks the animated values.
    /// </summary>
    private IEnumerator co_StartFieldAnimation() {
        float minScale = kAnimateInDuration;
        float halfSectionDuration = .1f;
        if (animatedValueSet == null) {
            this.animatedValueSet = new SFAnimatedValueSet();
        }

        this.animatedValueSet.AddAnimatedValue(new SFAnimatedValueDelegated(1f, minScale, halfSectionDuration, SBEaseType.EaseOutSine, SetGameAreaFieldToScale));

        yield return SFTimeController.WaitForSeconds(halfSectionDuration);
        this.animatedValueSet.AddAnimatedValue(new SFAnimatedValueDelegated(minScale, 1f, halfSectionDuration, SBEaseType.EaseInSine, SetGameAreaFieldToScale));
    }

    /// <summary>
    /// Applies a uniform scale to the field's wave object, as the delegate for the animated values.
    /// </summary>
    private void SetGameAreaFieldToScale(float value) {
        gameInstanceController.GameplayController.CurrentContext.GameAreaController.FieldWaveController.transform.localScale = value * Vector3.one;
    }

    /// <summary>
    /// These three methods return fixed answers.
    /// </summary>
    public bool IsPresentingAViewControllerShouldBeOveridden() {
        return true;
    }


    public bool IsPresentingAViewControllerValue() { 
        return false;
    }
    public bool AllowMoreOptionsPause() { 
        return true; 
    }
}
