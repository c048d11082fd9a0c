/*
 * Runs the in-level tutorial for the game area. It holds a tutorial model and a per-tutorial logic
 * object built from it, and passes gameplay events and per-frame updates to that logic. It answers
 * the game's permission queries (weapon fire, accelerometer input, ball-miss prevention, disabled
 * buttons) from the logic's answers and the model's flags. It also owns what the tutorial shows:
 * 3D tutorial text that swaps in and out through chained animators, spinning and pulsing pointer
 * arrows, a Skip button on the UI camera and a Continue button shown by a coroutine.
 * SetupWithTutorialModel must run first; until then, forwarding methods do nothing and queries
 * return their defaults.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using Vellelix.iOS;
using UnityEngine;

public class SBGameAreaTutorialController : SFUnityAnimatableMonoBehavior
{
	/// <summary>
	/// Source of the tutorial type and the feature flags read by the query methods near the end of
	/// the class; while null, those queries return None or false.
	/// </summary>
	private SBLevelTutorialInfoModel tutorialModel;

	private SBGameAreaController gameAreaController;

	/// <summary>
	/// Built by the factory in SetupWithTutorialModel. Each event-forwarding method checks it for
	/// null, so events that arrive before setup are dropped.
	/// </summary>
	private SBGameAreaSpecificTutorialLogicController currentTutorialLogic;

	private int currentTutorialPhaseNumber;

	/// <summary>
	/// The text shown now, or the next text waiting, inactive, for the outgoing text to finish
	/// animating out.
	/// </summary>
	private SF3DTextGameObject currentTutorialTextGameObject;

	/// <summary>
	/// Text being animated out. It is destroyed when its out animation ends or when a newer out
	/// animation replaces it.
	/// </summary>
	private SF3DTextGameObject outGoingTutorialTextGameObject;

	/// <summary>
	/// Non-null only while the in animation runs; TextAnimateInDidFinish clears it, and
	/// TutorialTextIsFullVisible checks it.
	/// </summary>
	private SFAnimatedValue textInAnimator;

	/// <summary>
	/// Non-null only while the out animation runs. PresentTutorialText checks it to decide whether
	/// a new text must wait.
	/// </summary>
	private SFAnimatedValue textOutAnimator;

	private List<SBTutorialAnimatedArrowController> arrowControllers = new List<SBTutorialAnimatedArrowController>();

	/// <summary>
	/// Outer holder, yawed each LateUpdate by paddle position. It is created once and reused for
	/// unfocused texts.
	/// </summary>
	private GameObject tutorialTextHolder;

	/// <summary>
	/// Inner holder placed at the text's position, between the text and the outer holder.
	/// </summary>
	private GameObject innerTutorialTextHolder;

	private SF3DTextGameObject skipTutorialTextGameObject;

	/// <summary>
	/// Set by HideSkipButton so that Update stops turning the skip responder back on once a pause
	/// ends.
	/// </summary>
	private bool skipButtonHasBeenHidden;

	/// <summary>
	/// Tells the animate-in step which start scale to use: the switch scale when an old text was
	/// animated out first.
	/// </summary>
	private bool anAnimateOutPrecededTheAnimateIn;

	/// <summary>
	/// True when the current text is parented to an object the caller supplied rather than to this
	/// controller's tilted holders.
	/// </summary>
	private bool tutorialTextGameObjectIsInFocusTutorial;

	private float lastPresentTextTime;

	/// <summary>
	/// Menu-time stamp. On Apple TV, Update ignores touchpad clicks on Skip for 0.65 s after this.
	/// </summary>
	private float lastSkipButtonAnimateInTime;

	private SF3DTextGameObject continueButtonText;

	/// <summary>
	/// With continueButtonSetString, records how the existing button was built, so it is reused
	/// only when both match.
	/// </summary>
	private float continueButtonSetScale;

	private string continueButtonSetString;

	private SFAnimatedValue continueButtonAnimator;

	/// <summary>
	/// True from the start of _ShowContinueButton until its hide animation ends. While true,
	/// movement input may be blocked (see AllowAccelerometerInput).
	/// </summary>
	private bool isPresentingContinueButton;

	/// <summary>
	/// True only while _ShowContinueButton waits out its delay, so a hide ending in that window
	/// does not clear isPresentingContinueButton.
	/// </summary>
	private bool willPresentContinueButton;

	public float kArrowAnimateInDefaultDuration = 0.5f;

	public float kArrowAnimateOutDefaultDuration = 0.25f;

	public float kArrowAnimateDefaultBaseSpin = 120f;

	public float kArrowAnimateDefaultAniamtedSpin = 540f;

	public float kAnimationInDuration = 0.5f;

	public float kAnimationOutDuration = 0.2f;

	/// <summary>
	/// Tilt given to unfocused text, the continue button and the outer holder; animations start
	/// from or return to it.
	/// </summary>
	private Quaternion kMainTextPresentRotation = Quaternion.Euler(39.24364f, 0f, 0f);

	/// <summary>
	/// Start scale when text animates in with no text before it. Its z of 0 grows to 1 along with x
	/// and y.
	/// </summary>
	public Vector3 kMainTextAnimateInFromNotStartScale = new Vector3(0.75f, 0.75f, 0f);

	public Vector3 kMainTextAnimateSwitchStartScale = new Vector3(0.85f, 0.85f, 1f);

	/// <summary>
	/// Local position of the unfocused Continue button under this transform, before the logic's
	/// upward shift is added.
	/// </summary>
	private Vector3 kContinueButtonPos = new Vector3(0f, 0.8985744f, -4.165907f);

	private Tweener currentOnInputTweener;

	/// <summary>
	/// Position saved on tap-down so that tap-up can tween the button back to it.
	/// </summary>
	private Vector3 inputTweenStartPos;

	/// <summary>
	/// Length of each press or release tween. HideContinueButton waits twice this while a tween
	/// runs.
	/// </summary>
	private float inputTweenerDuration = 0.065f;

	/// <summary>
	/// Must be called before the controller does anything useful: it stores the model and builds
	/// the tutorial logic that later events and queries are passed to.
	/// </summary>
	public void SetupWithTutorialModel(SBLevelTutorialInfoModel tutModel, SBGameAreaController gameAreaControllerIn)
	{
		tutorialModel = tutModel;
		gameAreaController = gameAreaControllerIn;
		currentTutorialLogic = SBGameAreaSpecificTutorialLogicController.NewTutorialLogicController(tutModel, this, gameAreaControllerIn);
	}

	/// <summary>
	/// Animated values added by this controller default to SFTimeType.Real, not gameplay time.
	/// </summary>
	protected override SFTimeType AnimatedValueDefaultTimeType()
	{
		return SFTimeType.Real;
	}

	/// <summary>
	/// Returns None when no model has been set.
	/// </summary>
	public SBLevelTutorialInfoType TutorialType()
	{
		return (tutorialModel != null) ? tutorialModel.TutorialType : SBLevelTutorialInfoType.None;
	}

	private void Start()
	{
	}

	/// <summary>
	/// Per-frame order: base update, arrow spin and pulse, then tutorial logic. The missile-ready
	/// check is polled, so PlayerMissileIsReadyToCharge reaches the logic on every frame while the
	/// condition holds, not once.
	/// </summary>
	public override void Update()
	{
		base.Update();
		UpdateArrows();
		if (gameAreaController != null && gameAreaController.GameplayContext != null && gameAreaController.GameplayContext.PlayerCanBeginChargingMisile())
		{
			PlayerMissileIsReadyToCharge();
		}
		if (currentTutorialLogic != null)
		{
			currentTutorialLogic.UpdateTutorialComponents();
			currentTutorialLogic.Update();
		}
		if (skipTutorialTextGameObject != null)
		{
			// The skip responder is off while paused and comes back after the pause, unless
			// HideSkipButton has run.
			if (SFTimeController.SharedInstance.Paused)
			{
				skipTutorialTextGameObject.DisableResponder();
			}
			else if (!skipButtonHasBeenHidden)
			{
				skipTutorialTextGameObject.EnableResponder();
			}
			// On Apple TV a touchpad click stands in for a tap on Skip. It is ignored for 0.65 s
			// of menu time after the button appears, and only counts while the responder is
			// enabled.
			if (SFEngineController.DeviceIsAppleTV() && SFTime.menuTime - lastSkipButtonAnimateInTime > 0.65f && SFInputController.SharedInstance.TouchPadController().TouchPadIsBeingClicked() && skipTutorialTextGameObject != null && skipTutorialTextGameObject.ResponderIsEnabled())
			{
				skipTutorialTextGameObject.InputPositionEnded(null);
			}
		}
	}

	public void LateUpdate()
	{
		if (currentTutorialLogic != null)
		{
			currentTutorialLogic.LateUpdate();
		}
		if (tutorialTextHolder != null && gameAreaController != null && gameAreaController.PlayerPaddleController != null)
		{
			// Rotation is reset to the base tilt every frame before the yaw is added, so yaw does
			// not build up across frames.
			tutorialTextHolder.transform.localRotation = kMainTextPresentRotation;
			float maxTextYawDegrees = 165f;
			// Yaw is the paddle position as a fraction of field width, times -165 degrees.
			// Example: position 2 on a width of 8 gives 2/8 × -165 = -41.25 degrees about the
			// holder's own Y axis.
			tutorialTextHolder.transform.Rotate(0f, gameAreaController.PlayerPaddleController.CurrentPositionValue / gameAreaController.FieldWidth * -maxTextYawDegrees, 0f, Space.Self);
		}
	}

	public void LevelWillBegin()
	{
		if (currentTutorialLogic != null)
		{
			currentTutorialLogic.LevelWillBegin();
		}
	}

	public void PlayerPaddleDidMoveToPosition(float xPos)
	{
		if (currentTutorialLogic != null)
		{
			currentTutorialLogic.PlayerPaddleDidMoveToPosition(xPos);
		}
	}

	/// <summary>
	/// Destroys the current tutorial text and the Skip button.
	/// </summary>
	public void WillBeRemoved()
	{
		if (currentTutorialTextGameObject != null)
		{
			UnityEngine.Object.Destroy(currentTutorialTextGameObject.gameObject);
		}
		if (skipTutorialTextGameObject != null)
		{
			UnityEngine.Object.Destroy(skipTutorialTextGameObject.gameObject);
		}
	}

	/// <summary>
	/// Returns true when no tutorial logic exists, so firing is unrestricted outside tutorials.
	/// </summary>
	public bool PlayerWeaponFireIsAllowed()
	{
		if (currentTutorialLogic != null)
		{
			return currentTutorialLogic.AllowWeaponChargingAndFiring();
		}
		return true;
	}

	public void PlayerSwitchedBetweenWeapons(SBWeaponType previousWeaponType, SBWeaponType newWeaponType)
	{
		if (currentTutorialLogic != null)
		{
			currentTutorialLogic.PlayerSwitchedBetweenWeapons(previousWeaponType, newWeaponType);
		}
	}

	public void PlayerDidFireCannonShot()
	{
		if (currentTutorialLogic != null)
		{
			currentTutorialLogic.PlayerDidFireCannonShot();
		}
	}

	public void PlayerDidBeginChargingMissile()
	{
		if (currentTutorialLogic != null)
		{
			currentTutorialLogic.PlayerDidBeginChargingMissile();
		}
	}

	public void PlayerDidCancelChargingMissile()
	{
		if (currentTutorialLogic != null)
		{
			currentTutorialLogic.PlayerDidCancelChargingMissile();
		}
	}

	public void PlayerDidLaunchMissile()
	{
		if (currentTutorialLogic != null)
		{
			currentTutorialLogic.PlayerDidLaunchMissile();
		}
	}

	public void PlayerMissileFullyCharged()
	{
		if (currentTutorialLogic != null)
		{
			currentTutorialLogic.PlayerMissileFullyCharged();
		}
	}

	public void PlayerMissileIsReadyToCharge()
	{
		if (currentTutorialLogic != null)
		{
			currentTutorialLogic.PlayerMissileIsReadyToCharge();
		}
	}

	public void BallHitPaddle(SBBallController ballController, SBPaddleController paddleController)
	{
		if (currentTutorialLogic != null)
		{
			currentTutorialLogic.BallHitPaddle(ballController, paddleController);
		}
	}

	public void BlockWasDestroyed(SBBlockController blockController)
	{
		if (currentTutorialLogic != null)
		{
			currentTutorialLogic.BlockWasDestroyed(blockController);
		}
	}

	public void PlayerMissedBall(SBBallController ballController)
	{
		if (currentTutorialLogic != null)
		{
			currentTutorialLogic.PlayerMissedBall(ballController);
		}
	}

	public void OreWasCreated(GameObject oreGameObj)
	{
		if (currentTutorialLogic != null)
		{
			currentTutorialLogic.OreWasCreated(oreGameObj);
		}
	}

	public void OreWillGoToMainCollector(GameObject oreGameObj)
	{
		if (currentTutorialLogic != null)
		{
			currentTutorialLogic.OreWillGoToMainCollector(oreGameObj);
		}
	}

	public void OreDidGoToMainCollector(GameObject oreGameObj)
	{
		if (currentTutorialLogic != null)
		{
			currentTutorialLogic.OreDidGoToMainCollector(oreGameObj);
		}
	}

	public void PaddleCollectedCollectable(SBPaddleController paddleController, SBBlockCollectableItemController collectableItem)
	{
		if (currentTutorialLogic != null)
		{
			currentTutorialLogic.PaddleCollectedCollectable(paddleController, collectableItem);
		}
	}

	public void WeaponEnergyMeteorWillImpactGameArea(SBMeteorVisualController newMeteor, float timeToImpact)
	{
		if (currentTutorialLogic != null)
		{
			currentTutorialLogic.WeaponEnergyMeteorWillImpactGameArea(newMeteor, timeToImpact);
		}
	}

	public void WeaponEnergyCollectableCreated(SBWeaponEnergyCollectableController weaponEnergyCollectableIn)
	{
		if (currentTutorialLogic != null)
		{
			currentTutorialLogic.WeaponEnergyCollectableCreated(weaponEnergyCollectableIn);
		}
	}

	public void BossLaunchedBall(SBBossController bossController, SBBallController ballController)
	{
		if (currentTutorialLogic != null)
		{
			currentTutorialLogic.BossLaunchedBall(bossController, ballController);
		}
	}

	private void DidPressContinueButton()
	{
		if (currentTutorialLogic != null)
		{
			currentTutorialLogic.DidPressContinueButton();
		}
	}

	public void LevelWillEndWithoutLevelTransition()
	{
		if (currentTutorialLogic != null)
		{
			currentTutorialLogic.LevelWillEndWithoutLevelTransition();
		}
	}

	/// <summary>
	/// A pending fade to pause is cancelled, and SwitchPaused is called if the game is paused,
	/// before the logic hears the level is ending.
	/// </summary>
	public void LevelWillEnd()
	{
		if (SFTimeController.SharedInstance.IsGoingToFadeToPause())
		{
			SFTimeController.SharedInstance.CancelToFadeToPause();
		}
		if (SFTimeController.SharedInstance.Paused)
		{
			SFTimeController.SharedInstance.SwitchPaused(true);
		}
		if (skipTutorialTextGameObject != null)
		{
			// Moves the Skip button from the UI camera to this controller's transform.
			skipTutorialTextGameObject.transform.parent = base.transform;
		}
		if (currentTutorialLogic != null)
		{
			currentTutorialLogic.LevelWillEnd();
		}
	}

	/// <summary>
	/// Lets logic objects register their own animated values on this controller, with the same
	/// false flag used by the other animations here.
	/// </summary>
	public SFAnimatedValue AddAnimatedValueForTutorial(SFAnimatedValue animatedValue)
	{
		return AddAnimatedValue(animatedValue, false);
	}

	public bool LevelEndShouldBeHalted()
	{
		if (currentTutorialLogic != null)
		{
			return currentTutorialLogic.LevelEndShouldBeHalted();
		}
		return false;
	}

	/// <summary>
	/// With logic present: true if the logic allows accelerometer input and also allows movement
	/// during the Continue button. Otherwise false while the Continue button is presented, else the
	/// logic's accelerometer answer. With no logic: true.
	/// </summary>
	public bool AllowAccelerometerInput()
	{
		if (currentTutorialLogic != null)
		{
			if (currentTutorialLogic.AllowAccelerometerInput() && currentTutorialLogic.AllowMovementDuringContinueButton())
			{
				return true;
			}
			return !isPresentingContinueButton && currentTutorialLogic.AllowAccelerometerInput();
		}
		return true;
	}

	public bool CanShowBonusNames()
	{
		if (currentTutorialLogic != null)
		{
			return currentTutorialLogic.CanShowBonusNames();
		}
		return true;
	}

	public bool RequestsDirectPositionalInput()
	{
		return currentTutorialLogic != null;
	}

	/// <summary>
	/// The &amp;&amp; short-circuits, so the logic is asked only while the Continue button is
	/// presented.
	/// </summary>
	public bool RequestsAndConsumesDirectPositionalInput()
	{
		return isPresentingContinueButton && !currentTutorialLogic.AllowMovementDuringContinueButton();
	}

	/// <summary>
	/// Needs both logic and model; then either the logic's answer or the model flag is enough to
	/// prevent misses.
	/// </summary>
	public bool BallMissesShouldBePrevented()
	{
		if (currentTutorialLogic != null && tutorialModel != null)
		{
			return currentTutorialLogic.BallMissesShouldBePrevented() || tutorialModel.ballMissesShouldBePrevented;
		}
		return false;
	}

	public void BallMissPreventionSlowedBallToZero(SBBallController ball)
	{
		if (currentTutorialLogic != null)
		{
			currentTutorialLogic.BallMissPreventionSlowedBallToZero(ball);
		}
	}

	public bool ShouldForceShowTouchInputBar()
	{
		if (currentTutorialLogic != null)
		{
			return currentTutorialLogic.ShouldForceShowTouchInputBar();
		}
		return false;
	}

	/// <summary>
	/// Default arrow: scale 0.2, placed at local y 100 and pointing at y 102, up vector Vector3.up,
	/// normal spin.
	/// </summary>
	public SBTutorialAnimatedArrowController AddNewArrow()
	{
		return AddNewArrow(0.2f, new Vector3(0f, 100f, 0f), new Vector3(0f, 102f, 0f), Vector3.up, 1f);
	}

	/// <summary>
	/// Takes an arrow from the object cache, parents and aims it here, and starts its in-animation.
	/// Adding it to arrowControllers is what makes UpdateArrows spin and pulse it once the
	/// in-animation ends. Spin rates are the default base and animated spins times spinMultiplier.
	/// </summary>
	public SBTutorialAnimatedArrowController AddNewArrow(float sizeScale, Vector3 localFromPosition, Vector3 localPointToPosition, Vector3 localUpVector, float spinMultiplier = 1f)
	{
		SBArrowUIController arrowUIController = SBObjectCache.SharedInstance.NewUIArrow();
		arrowUIController.transform.parent = base.transform;
		arrowUIController.PointAtPositionFromPosition(sizeScale, localPointToPosition, localFromPosition, localUpVector);
		SBTutorialAnimatedArrowController newArrowController = new SBTutorialAnimatedArrowController(arrowUIController, kArrowAnimateDefaultBaseSpin * spinMultiplier, kArrowAnimateDefaultAniamtedSpin * spinMultiplier);
		AddAnimatedValue(newArrowController.CreateNewInAnimator(kArrowAnimateInDefaultDuration), false);
		arrowControllers.Add(newArrowController);
		return newArrowController;
	}

	/// <summary>
	/// Starts an out animation for each tracked arrow, then empties the list so UpdateArrows stops
	/// changing them.
	/// </summary>
	public void HideAllArrows()
	{
		foreach (SBTutorialAnimatedArrowController arrowController in arrowControllers)
		{
			AddAnimatedValue(arrowController.CreateNewOutAnimator(kArrowAnimateOutDefaultDuration), false);
		}
		arrowControllers.Clear();
	}

	/// <summary>
	/// The out animation starts even if the arrow is not in the list; Remove then does nothing.
	/// </summary>
	public void HideArrow(SBTutorialAnimatedArrowController arrow)
	{
		AddAnimatedValue(arrow.CreateNewOutAnimator(kArrowAnimateOutDefaultDuration), false);
		arrowControllers.Remove(arrow);
	}

	private void UpdateArrows()
	{
		// Only arrows that are not animating and still have a visual are changed, so in and out
		// animations are not overridden.
		foreach (SBTutorialAnimatedArrowController arrowController in arrowControllers)
		{
			if (!arrowController.IsAnimating && arrowController.ArrowController != null)
			{
				// Spins about local Z at baseRotationSpeed degrees per second of real time.
				arrowController.ArrowController.transform.Rotate(0f, 0f, arrowController.baseRotationSpeed * SFTime.realDeltaTime);
				// t swings between 0 and 1. The main color goes from white toward red by up to 80%
				// and the reflection by up to 35%. At t = 1 the main color is (1, 0.2, 0.2).
				float t = SFMath.SineOscilation0to1Value(SFTime.realTime, 0.5f);
				Color pulseColor = Color.red;
				Material material = arrowController.ArrowController.GetComponent<Renderer>().material;
				SFUnityMaterialUtilities.SetMainColorOfMaterial(Color.Lerp(Color.white, pulseColor, t * 0.8f), material);
				SFUnityMaterialUtilities.SetReflectionColorOfMaterial(Color.Lerp(Color.white, pulseColor, t * 0.35f), material);
			}
		}
	}

	/// <summary>
	/// Creates a new 3D text and returns info wrapping it. Passing textTransformGameObject selects
	/// focus mode: the text becomes that object's child at a fixed offset with identity rotation.
	/// Otherwise it sits under this controller, inside two holders, tilted.
	/// </summary>
	public SBPresentTutorialTextInfo PresentTutorialText(string tutorialString, float sizeScalar = 1f, GameObject textTransformGameObject = null)
	{
		lastPresentTextTime = SFTime.gameplayTime;
		if (gameAreaController != null)
		{
			gameAreaController.WillPresentTutorialText();
		}
		tutorialTextGameObjectIsInFocusTutorial = (textTransformGameObject != null);
		SF3DTextGameObject newTextGameObject = SF3DTextController.SharedInstance.New3DTextWithString(tutorialString, SBUITextType.Normal, SBTextAlignment.Center, 0.5f * sizeScalar, 1f, 20, 0.7f, tutorialTextGameObjectIsInFocusTutorial);
		newTextGameObject.transform.parent = ((!tutorialTextGameObjectIsInFocusTutorial) ? base.transform : textTransformGameObject.transform);
		// Where FieldWidth falls between 7 and 8.25 picks a point between two preset text
		// positions; the last argument is passed as true.
		Vector3 unfocusedTextPosition = Vector3.Lerp(new Vector3(0f, 1.736825f, -1f), new Vector3(0f, 2.099803f, -0.7269735f), SFMath.PercentageOfValueBetweenValues(gameAreaController.FieldWidth, 7f, 8.25f, true));
		newTextGameObject.transform.localPosition = ((!tutorialTextGameObjectIsInFocusTutorial) ? unfocusedTextPosition : new Vector3(0f, 1.45f, 4.5f));
		newTextGameObject.transform.localRotation = ((!tutorialTextGameObjectIsInFocusTutorial) ? kMainTextPresentRotation : Quaternion.identity);
		newTextGameObject.SetMaterialColors(gameAreaController.skyboxVisualData.TutorialTextMaterialMainColor, gameAreaController.skyboxVisualData.TutorialTextMaterialReflectionColor);
		if (!tutorialTextGameObjectIsInFocusTutorial)
		{
			if (innerTutorialTextHolder == null)
			{
				innerTutorialTextHolder = new GameObject("Inner Tutorial Text Holder");
			}
			// Setting transform.parent keeps world pose, so each reparent wraps the text in place:
			// text inside the inner holder, inner inside the outer holder, which carries the tilt
			// LateUpdate yaws.
			innerTutorialTextHolder.transform.parent = newTextGameObject.transform.parent;
			innerTutorialTextHolder.transform.localPosition = newTextGameObject.transform.localPosition;
			innerTutorialTextHolder.transform.localRotation = Quaternion.identity;
			newTextGameObject.transform.parent = innerTutorialTextHolder.transform;
			if (tutorialTextHolder == null)
			{
				tutorialTextHolder = new GameObject("Outer Tutorial Text Holder");
			}
			tutorialTextHolder.transform.parent = innerTutorialTextHolder.transform.parent;
			tutorialTextHolder.transform.localPosition = innerTutorialTextHolder.transform.localPosition;
			tutorialTextHolder.transform.localRotation = kMainTextPresentRotation;
			innerTutorialTextHolder.transform.parent = tutorialTextHolder.transform;
		}
		// Three cases. An old text is showing: animate it out, and keep the new one hidden until
		// TextAnimateOutDidFinish animates it in with the switch scale. An out animation is
		// already running with no current text: the new text just waits. Otherwise it animates in
		// at once.
		if (currentTutorialTextGameObject != null)
		{
			anAnimateOutPrecededTheAnimateIn = true;
			AnimateOutText(currentTutorialTextGameObject);
			currentTutorialTextGameObject = newTextGameObject;
			currentTutorialTextGameObject.gameObject.SetActive(false);
		}
		else if (textOutAnimator != null)
		{
			anAnimateOutPrecededTheAnimateIn = false;
			currentTutorialTextGameObject = newTextGameObject;
			currentTutorialTextGameObject.gameObject.SetActive(false);
		}
		else
		{
			anAnimateOutPrecededTheAnimateIn = false;
			AnimateInText(newTextGameObject);
		}
		return new SBPresentTutorialTextInfo(newTextGameObject);
	}

	/// <summary>
	/// With no current text, the out animator still runs, but its step callback finds no outgoing
	/// object and only logs.
	/// </summary>
	public void HideCurrentTutorialText()
	{
		anAnimateOutPrecededTheAnimateIn = false;
		AnimateOutText(currentTutorialTextGameObject);
		currentTutorialTextGameObject = null;
	}

	/// <summary>
	/// Replaces any existing Skip button. It needs the camera chain to parent the button under the
	/// UI camera; without it the method logs and returns.
	/// </summary>
	public void ShowSkipButton(DidSelectUIText onTapCallback)
	{
		if (skipTutorialTextGameObject != null)
		{
			Debug.LogWarning("!!! ShowSkipButton called when skip button already exists... !!!");
			UnityEngine.Object.Destroy(skipTutorialTextGameObject.gameObject);
		}
		if (gameAreaController == null || gameAreaController.CameraController == null || gameAreaController.CameraController.CameraController == null)
		{
			Debug.LogWarning("Can't show skip button, game area or game area camera controller is null... " + gameAreaController);
			return;
		}
		skipButtonHasBeenHidden = false;
		skipTutorialTextGameObject = SF3DTextController.SharedInstance.New3DTextWithString("Skip", SBUITextType.Tappable, SBTextAlignment.Center, 0.4f, 1.1f, 0, 0.5f, false);
		if (SFEngineController.DeviceIsAppleTV())
		{
			// On Apple TV the button is invisible; Update treats touchpad clicks as taps on it.
			skipTutorialTextGameObject.DisableAllRenderers();
		}
		// With the upper-right button layout the x offset flips to -0.43. When the live indicator
		// is showing, y drops by 0.075.
		float sideSign = (!SBSettingsController.CurrentButtonLayoutUsesUpperRight()) ? 1f : (-1f);
		float liveIndicatorYOffset = (!ReplayKitManager.SharedInstance.IsShowingLiveIndicatorButton()) ? 0f : (-0.075f);
		skipTutorialTextGameObject.AddSelectableAreaWithCallback(onTapCallback, 2f);
		skipTutorialTextGameObject.transform.transform.parent = gameAreaController.CameraController.CameraController.UICameraController.transform;
		// Non-4:3 screens use relative height 0.43; 4:3 screens use 0.48086956 (before the
		// live-indicator offset).
		if (SFEngineController.AspectRatioTypeForCurrentScreen() != SFAspectRatioType.Ratio4x3)
		{
			skipTutorialTextGameObject.transform.localPosition = SFNavigationController.LocalPositionForRelativePosition(new Vector3(0.43f * sideSign, 0.43f + liveIndicatorYOffset, 0f));
		}
		else
		{
			skipTutorialTextGameObject.transform.localPosition = SFNavigationController.LocalPositionForRelativePosition(new Vector3(0.43f * sideSign, 0.48086956f + liveIndicatorYOffset, 0f));
		}
		skipTutorialTextGameObject.transform.localRotation = Quaternion.identity;
		// Pushes the button 10 units along its local Z after placing it.
		skipTutorialTextGameObject.transform.Translate(0f, 0f, 10f);
		skipTutorialTextGameObject.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.3f, null, true, SFTimeType.Menu, false);
		lastSkipButtonAnimateInTime = SFTime.menuTime;
	}

	/// <summary>
	/// Disables the responder and marks the button hidden. The out animation plays only if the last
	/// animation was the in-animation, so repeated calls do not replay it.
	/// </summary>
	public void HideSkipButton()
	{
		if (skipTutorialTextGameObject != null)
		{
			skipButtonHasBeenHidden = true;
			skipTutorialTextGameObject.DisableResponder();
			if (skipTutorialTextGameObject.LastAnimatedAnimationType == SF3DTextAnimationType.ScaleRandomRotateIn)
			{
				skipTutorialTextGameObject.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, 0.3f, null, true, SFTimeType.Menu, false);
			}
		}
	}

	public float TimeSinceLastTutorialTextDisplayed()
	{
		return SFTime.gameplayTime - lastPresentTextTime;
	}

	public string TextCurrentlyBeingPresented()
	{
		if (currentTutorialTextGameObject != null)
		{
			return currentTutorialTextGameObject.Text;
		}
		return null;
	}

	private bool TutorialTextIsInFocusTutorial()
	{
		return tutorialTextGameObjectIsInFocusTutorial;
	}

	/// <summary>
	/// True only when a current text exists and neither the in nor the out animator is running.
	/// PositionInputActive uses this to accept taps on the text.
	/// </summary>
	private bool TutorialTextIsFullVisible()
	{
		return currentTutorialTextGameObject != null && textInAnimator == null && textOutAnimator == null;
	}

	/// <summary>
	/// Completes any running out animator and destroys any text still held as outgoing, so only the
	/// newest outgoing text is tracked. The new animator drives SetTutorialTextAnimateOutPercentage
	/// over kAnimationOutDuration, then TextAnimateOutDidFinish.
	/// </summary>
	private void AnimateOutText(SF3DTextGameObject textGameObject)
	{
		if (textOutAnimator != null)
		{
			textOutAnimator.Complete(false);
		}
		if (outGoingTutorialTextGameObject != null)
		{
			UnityEngine.Object.Destroy(outGoingTutorialTextGameObject.gameObject);
		}
		outGoingTutorialTextGameObject = textGameObject;
		textOutAnimator = AddAnimatedValue(new SFAnimatedValueDelegated(kAnimationOutDuration, SetTutorialTextAnimateOutPercentage).AddEndDelegate(TextAnimateOutDidFinish), false);
	}

	/// <summary>
	/// Snaps the text to its 0% pose before the animator starts, so it shows from the start pose
	/// and not its placed transform.
	/// </summary>
	private void AnimateInText(SF3DTextGameObject textGameObject)
	{
		textGameObject.gameObject.SetActive(true);
		currentTutorialTextGameObject = textGameObject;
		SetTutorialTextAnimateInPercentage(0f);
		if (textInAnimator != null)
		{
			textInAnimator.Complete(false);
		}
		textInAnimator = AddAnimatedValue(new SFAnimatedValueDelegated(kAnimationInDuration, SetTutorialTextAnimateInPercentage).AddEndDelegate(TextAnimateInDidFinish), false);
	}

	private void SetTutorialTextAnimateInPercentage(float percentage)
	{
		if (currentTutorialTextGameObject != null)
		{
			// The start scale depends on anAnimateOutPrecededTheAnimateIn, set by whichever call
			// started this text.
			SetAnimateInTextPercentage(currentTutorialTextGameObject, percentage, anAnimateOutPrecededTheAnimateIn, TutorialTextIsInFocusTutorial());
		}
		else
		{
			Log("SetTutorialTextAnimateInPercentage when currentTutorialTextGameObject is null");
		}
	}

	private void SetTutorialTextAnimateOutPercentage(float percentage)
	{
		if (outGoingTutorialTextGameObject != null)
		{
			SetAnimateOutTextPercentage(outGoingTutorialTextGameObject, percentage, currentTutorialTextGameObject != null, TutorialTextIsInFocusTutorial());
		}
		else
		{
			Log("SetTutorialTextAnimateOutPercentage when outGoingTutorialTextGameObject is null");
		}
	}

	/// <summary>
	/// End of an out animation: the outgoing text is destroyed, and a current text left waiting by
	/// PresentTutorialText is animated in.
	/// </summary>
	private void TextAnimateOutDidFinish()
	{
		if (outGoingTutorialTextGameObject != null)
		{
			UnityEngine.Object.Destroy(outGoingTutorialTextGameObject.gameObject);
			outGoingTutorialTextGameObject = null;
		}
		textOutAnimator = null;
		if (currentTutorialTextGameObject != null)
		{
			AnimateInText(currentTutorialTextGameObject);
		}
	}

	private void TextAnimateInDidFinish()
	{
		textInAnimator = null;
	}

	/// <summary>
	/// Runs as a coroutine so an optional delay can be waited out.
	/// </summary>
	public void ShowContinueButton(float delay = 0f, float scale = 1f, GameObject focusTextGameObject = null, string alternateTitle = null)
	{
		StartCoroutine(_ShowContinueButton(delay, scale, focusTextGameObject, alternateTitle));
	}

	private IEnumerator _ShowContinueButton(float delay, float scale, GameObject focusTextGameObject, string buttonTitle)
	{
		// Set before the delay, so movement input may be blocked during the wait too.
		isPresentingContinueButton = true;
		if (buttonTitle == null)
		{
			buttonTitle = "Continue";
		}
		if (delay > 0f)
		{
			willPresentContinueButton = true;
			// willPresentContinueButton brackets the wait, so a hide ending during it leaves
			// isPresentingContinueButton true.
			yield return SFTimeController.WaitForSeconds(delay, true);
			willPresentContinueButton = false;
		}
		// Rebuilt only if scale or title changed. Example: built at scale 1 as "Continue", then
		// shown at scale 1.2: it is destroyed and recreated at size 0.45 × 1.2 = 0.54.
		if (continueButtonText != null && (continueButtonSetScale != scale || !continueButtonSetString.Equals(buttonTitle)))
		{
			UnityEngine.Object.Destroy(continueButtonText.gameObject);
			continueButtonText = null;
		}
		if (continueButtonText == null)
		{
			continueButtonText = SF3DTextController.SharedInstance.New3DTextWithString(buttonTitle, SBUITextType.Normal, SBTextAlignment.Center, 0.45f * scale, 1f, 20, 1f, true);
			continueButtonText.SetMaterialMainColor(new Color(0.3602941f, 0.6480768f, 1f));
			continueButtonText.AddSelectableAreaWithCallback(DidSelectContinueButton, 2f);
			continueButtonSetScale = scale;
			continueButtonSetString = buttonTitle;
		}
		else
		{
			continueButtonText.gameObject.SetActive(true);
		}
		bool hasFocusTextGameObject = focusTextGameObject != null;
		// Without a focus object: tilted at kContinueButtonPos under this controller, raised by
		// the logic's upward shift. With one: the focus object's child at (0, -1.1, 3), unrotated.
		if (!hasFocusTextGameObject)
		{
			continueButtonText.transform.parent = base.transform;
			continueButtonText.transform.localPosition = kContinueButtonPos;
			continueButtonText.transform.localRotation = kMainTextPresentRotation;
			if (currentTutorialLogic != null)
			{
				continueButtonText.transform.Translate(0f, currentTutorialLogic.ContinueButtonUpwardsShift(), 0f);
			}
		}
		else
		{
			continueButtonText.transform.parent = focusTextGameObject.transform;
			continueButtonText.transform.localPosition = new Vector3(0f, -1.1f, 3f);
			continueButtonText.transform.localRotation = Quaternion.identity;
		}
		if (continueButtonAnimator != null)
		{
			continueButtonAnimator.Complete(false);
		}
		// Any unfinished show or hide animator is completed first. This one is registered with
		// true, unlike the other animators here.
		continueButtonAnimator = AddAnimatedValue(new SFAnimatedValueDelegated(0.4f, SetContinueButtonAnimateIn), true);
	}

	public void HideContinueButton()
	{
		if (continueButtonText == null)
		{
			Log("HideContinueButton when no continue button has been created");
			return;
		}
		if (continueButtonAnimator != null)
		{
			continueButtonAnimator.Complete(false);
		}
		// While a press or release tween runs, the hide waits 2 × 0.065 = 0.13 s before starting.
		float delay = (!ContinueButtonIsAnimating()) ? 0f : (inputTweenerDuration * 2f);
		continueButtonAnimator = AddAnimatedValue(new SFAnimatedValueDelegated(0.15f, SetContinueButtonAnimateOut).AddEndDelegate(SetContinueButtonAnimateOutDidFinish).AddDelay(delay), false);
	}

	/// <summary>
	/// Focus mode is judged by parent: any parent other than this transform counts as focus.
	/// </summary>
	private bool ContinueButtonIsInFocusTutorial()
	{
		return continueButtonText != null && continueButtonText.transform.parent != base.transform;
	}

	private void SetContinueButtonAnimateIn(float percentage)
	{
		SetAnimateInTextPercentage(continueButtonText, percentage, false, ContinueButtonIsInFocusTutorial());
	}

	private void SetContinueButtonAnimateOut(float percentage)
	{
		SetAnimateOutTextPercentage(continueButtonText, percentage, false, ContinueButtonIsInFocusTutorial());
	}

	/// <summary>
	/// Only deactivates the button so a later show can reuse it. isPresentingContinueButton stays
	/// true if another show is waiting out its delay.
	/// </summary>
	private void SetContinueButtonAnimateOutDidFinish()
	{
		continueButtonText.gameObject.SetActive(false);
		if (!willPresentContinueButton)
		{
			isPresentingContinueButton = false;
		}
	}

	private void DidSelectContinueButton(SF3DTextGameObject textObject)
	{
		DidPressContinueButton();
	}

	/// <summary>
	/// Only a touch that begins inside the upper-half middle bounds, while the text is fully shown,
	/// reports a tap on the text to the logic.
	/// </summary>
	public void PositionInputActive(SFInputPositionArray inputPosArray)
	{
		if (currentTutorialLogic != null && TutorialTextIsFullVisible())
		{
			SFInputPosition textTapPosition = inputPosArray.PositionWithinPercentageSides(SBGameController.TouchBoundsForUpperHalfMiddle());
			if (textTapPosition != null && textTapPosition.InputState() == SFInputPositionState.Began)
			{
				currentTutorialLogic.DidTapTutorialText();
			}
		}
	}

	/// <summary>
	/// Kills any running press tween so two tweens do not fight over localPosition. Then it pushes
	/// the button along its forward direction by its height over 0.065 s, in time that ignores time
	/// scale.
	/// </summary>
	private void DidTapDownForContinueButton()
	{
		if (continueButtonText != null)
		{
			if (currentOnInputTweener != null)
			{
				currentOnInputTweener.Kill();
			}
			inputTweenStartPos = continueButtonText.transform.localPosition;
			currentOnInputTweener = HOTween.To(continueButtonText.transform, inputTweenerDuration, new TweenParms().Prop("localPosition", inputTweenStartPos + SFUnityTransformUtilities.LocalDirectionInTransformForWorldDirection(continueButtonText.transform, continueButtonText.transform.forward) * continueButtonText.Size().y).Ease(EaseType.EaseOutSine).UpdateType(UpdateType.TimeScaleIndependentUpdate));
		}
	}

	/// <summary>
	/// Tweens back to the position saved on tap-down, then counts as a Continue press.
	/// </summary>
	private void DidTapUpForContinueButton()
	{
		if (continueButtonText != null)
		{
			if (currentOnInputTweener != null)
			{
				currentOnInputTweener.Kill();
			}
			currentOnInputTweener = HOTween.To(continueButtonText.transform, inputTweenerDuration, new TweenParms().Prop("localPosition", inputTweenStartPos).Ease(EaseType.EaseOutSine).UpdateType(UpdateType.TimeScaleIndependentUpdate));
		}
		DidPressContinueButton();
	}

	private bool ContinueButtonIsAnimating()
	{
		return currentOnInputTweener != null && !currentOnInputTweener.isComplete;
	}

	/// <summary>
	/// The raw percentage is eased with EaseOutSine. Focused text tips up from 270 degrees on X to
	/// identity; unfocused text from 286.0995 degrees to the present tilt. Scale grows to one from
	/// the switch or the fresh start scale.
	/// </summary>
	private void SetAnimateInTextPercentage(SF3DTextGameObject textGameObj, float percentage, bool forSwitch, bool useIdenityRotation = false)
	{
		if (textGameObj == null)
		{
			Debug.LogWarning("Can't SetAnimateInTextPercentage, textgameObj is null");
			return;
		}
		percentage = SFAnimatedValue.EasedPercentageForValueAndType(percentage, SBEaseType.EaseOutSine);
		if (useIdenityRotation)
		{
			textGameObj.transform.localRotation = Quaternion.Lerp(Quaternion.Euler(270f, 0f, 0f), Quaternion.identity, percentage);
		}
		else
		{
			textGameObj.transform.localRotation = Quaternion.Lerp(Quaternion.Euler(286.0995f, 0f, 0f), kMainTextPresentRotation, percentage);
		}
		textGameObj.transform.localScale = Vector3.Lerp((!forSwitch) ? kMainTextAnimateInFromNotStartScale : kMainTextAnimateSwitchStartScale, Vector3.one, percentage);
	}

	/// <summary>
	/// Only rotation changes, toward 74.01636 degrees on X; unfocused text also turns 180 degrees
	/// on Y and Z. Scale is left as it is.
	/// </summary>
	private void SetAnimateOutTextPercentage(SF3DTextGameObject textGameObj, float percentage, bool forSwitch, bool useIdenityRotation = false)
	{
		if (useIdenityRotation)
		{
			textGameObj.transform.localRotation = Quaternion.Lerp(Quaternion.identity, Quaternion.Euler(74.01636f, 0f, 0f), percentage);
		}
		else
		{
			textGameObj.transform.localRotation = Quaternion.Lerp(kMainTextPresentRotation, Quaternion.Euler(74.01636f, 180f, 180f), percentage);
		}
	}

	/// <summary>
	/// Each flag query below returns false when no model is set.
	/// </summary>
	public bool StartingBallsAreDisabled()
	{
		if (tutorialModel != null)
		{
			return tutorialModel.startingBallsDisabled;
		}
		return false;
	}

	public bool CannonIsDisabled()
	{
		if (tutorialModel != null)
		{
			return tutorialModel.cannonButtonDisabled;
		}
		return false;
	}

	public bool CannonButtonShouldBeHidden()
	{
		if (tutorialModel != null)
		{
			return tutorialModel.cannonButtonShouldBeHidden;
		}
		return false;
	}

	public bool MissileIsDisabled()
	{
		if (tutorialModel != null)
		{
			return tutorialModel.missileButtonDisabled;
		}
		return false;
	}

	public bool OreCollectionIsDisabled()
	{
		if (tutorialModel != null)
		{
			return tutorialModel.oreCollectionDisabled;
		}
		return false;
	}

	public bool HealthIsDisabled()
	{
		if (tutorialModel != null)
		{
			return tutorialModel.healthIsDisabled;
		}
		return false;
	}

	public bool BlocksShouldInitiallyBeHidden()
	{
		if (tutorialModel != null)
		{
			return tutorialModel.blocksShouldInitiallyBeHidden;
		}
		return false;
	}

	/// <summary>
	/// On a MotionLeap build nothing is recorded. Otherwise the flag is set on the model object
	/// passed in at setup.
	/// </summary>
	public void MarkTutorialAsCompleted()
	{
		if (!SFEngineController.IsMotionLeapBuild())
		{
			tutorialModel.hasBeenCompleted = true;
			Log("- Tutorial " + tutorialModel.TutorialType + " marked completed - ");
		}
	}
}
