/*
 * Runs a phased tutorial that teaches paddle movement by tilting the device or remote, or by
 * swiping, with the choice made from the device type, the gyro, the build and partNumber.
 * _PresentTutorial handles one phase at a time: phases 0 and 1 start a secondary coroutine that
 * shows tilt or touch guidance and then calls PresentNextTutorial, phase 2 runs a "Get Ready."
 * countdown, and phase 3 hides the text, spawns the ball and marks the tutorial complete. The
 * touch guidance shares touchPointQuadInfo, touchAreaBgQuadInfo and the two indication values with
 * Update, which slides the touch dot each frame while both quads are set. Skip and text taps stop
 * the running phase and jump ahead, and LevelWillEnd destroys the quads.
 */
using System.Collections;
using UnityEngine;
using Holoville.HOTween;

public class SBGameAreaPaddleTutorialControllerV2 : SBGameAreaBallMissPreventionTutorialController
{
	/// <summary>
	/// Seconds the touch area and moving dot stay on screen before they are faded away.
	/// </summary>
	const float kTouchAreaAnimationDuration = 3.5f;

	/// <summary>
	/// 0 shows both guidance types across phases 0 and 1, 1 goes from phase 1 to the countdown, and
	/// 2 skips from phase 1 straight to phase 3.
	/// </summary>
	int partNumber;
	/// <summary>
	/// When set, LevelWillEnd starts the speed-up tutorial, but only if the level ended through a
	/// level transition.
	/// </summary>
	bool setupForSpeedUpBetweenLevelTutorialAtEnd;
	/// <summary>
	/// Returned by ShouldForceShowTouchInputBar; set only while the lower-right-corner touch
	/// guidance runs, and cleared when it ends, is skipped or the text is tapped.
	/// </summary>
	bool shouldForceShowTouchInputBar;

	/// <summary>
	/// Non-null only while the moving touch dot exists; UpdateTouchInputPointMovement animates it
	/// only while this and the background quad are both set.
	/// </summary>
	SBGameAreaSpecificTutorialLogicController.SBGradientQuadHighlightInfo touchPointQuadInfo;
	SBGameAreaSpecificTutorialLogicController.SBGradientQuadHighlightInfo touchAreaBgQuadInfo;

	/// <summary>
	/// Horizontal endpoints the touch dot sweeps between, chosen per input mode in
	/// ShowTouchInputTutorial.
	/// </summary>
	float touchIndicationLeftValue;
	float touchIndicationRightValue;

	public SBGameAreaPaddleTutorialControllerV2 (SBGameAreaTutorialController tutController, SBGameAreaController gameAreaControllerIn, int partNum = 0, bool setupForSpeedUpBetweenLevelTutorialAtEndIn = false) : base(tutController, gameAreaControllerIn)
	{
		partNumber = partNum;
		setupForSpeedUpBetweenLevelTutorialAtEnd = setupForSpeedUpBetweenLevelTutorialAtEndIn;
	}

	protected override IEnumerator _PresentTutorial (int phaseNum)
	{
		// On Apple TV, every part except 1 skips phases 0 to 2 and goes straight to phase 3; yield
		// break stops this call from also running the requested phase.
		if (SFEngineController.DeviceIsAppleTV() && partNumber != 1 && phaseNum < 3) {
			PresentTutorial(3);

			yield break;
		}

		if (phaseNum == 0)
		{
			// Leap builds show only the hand text and then advance on their own after 3 seconds.
			if (SFEngineController.IsMotionLeapBuild()) {

				PresentTutorialText("Move your hand left and right\nto move your spaceship.", 0.8f);
				yield return SFTimeController.WaitForSeconds(3, true);
				PresentNextTutorial();
			} else if (!SFEngineController.DeviceSupportsGyro()) {

				// Without a gyro only touch guidance is possible, so part 1 shows it and other
				// parts finish at once, spawning the ball after 0.15 seconds.
				if (partNumber == 1) {
					StartPhaseSecondaryCoroutine(ShowTouchInputTutorial(false));
				} else {
					HideCurrentTutorialText();
					HideSkipButton();
					yield return SFTimeController.WaitForSeconds(0.15f, true);
					gameAreaController.CreateNewBall();
					MarkTutorialAsCompleted();
				}
			} else {
				
				// With a gyro, tablets start with ShowTouchInputTutorial and phones with
				// ShowTiltInputTutorial; part 2 swaps the two and uses the "You can also" wording.
				bool showTiltTutorial = SFEngineController.DeviceIsTablet();
				bool isSecondTutorial = false;
				if (partNumber == 2) {
					showTiltTutorial = !showTiltTutorial;
					isSecondTutorial = true;
				}
				
				if (showTiltTutorial) {
					StartPhaseSecondaryCoroutine(ShowTouchInputTutorial(isSecondTutorial));
				} else {
					StartPhaseSecondaryCoroutine(ShowTiltInputTutorial(isSecondTutorial));
				}
			}
		}
		else if (phaseNum == 1)
		{
			if (partNumber == 1) {
				PresentNextTutorial();
			} else if (partNumber == 2) {
				PresentTutorial(3);
			} else {
				if (SFEngineController.IsMotionLeapBuild()) {
					// Player already moved their hand, so no sense in showing the second paddle tutorial

					PresentNextTutorial();
				} else {

					// Phase 1 of part 0 shows the type phase 0 did not: tablets get tilt here and
					// phones touch, both with the second wording.
					bool showTiltTutorial = SFEngineController.DeviceIsTablet();
					bool isSecondTutorial = true;
					
					if (showTiltTutorial) {
						StartPhaseSecondaryCoroutine(ShowTiltInputTutorial(isSecondTutorial));
					} else {
						StartPhaseSecondaryCoroutine(ShowTouchInputTutorial(isSecondTutorial));
					}
				}
			}
		}
		else if (phaseNum == 2)
		{
			HideAllArrows();

			HideContinueButton();

			// The countdown coroutine is registered with the current phase like the other
			// secondary coroutines.
			SBGameAreaTutorialCountdownComponent newCountDownComp = this.AddTutorialComponent<SBGameAreaTutorialCountdownComponent>(new SBGameAreaTutorialCountdownComponent(this));

			IEnumerator countdownCoroutine = newCountDownComp.PresentCountDownText("Get Ready.", 0.825f);
			StartPhaseSecondaryCoroutine(countdownCoroutine);
		}
		else if (phaseNum == 3)
		{
			HideCurrentTutorialText();

			HideSkipButton();

			// Short pause so the text and skip button can clear before the ball appears.
			yield return SFTimeController.WaitForSeconds(0.35f, true);

			gameAreaController.CreateNewBall();

			MarkTutorialAsCompleted();
		}
	}

	IEnumerator ShowTiltInputTutorial (bool isShownSecond)
	{
		SBPresentTutorialTextInfo textInfo = null;
		// On Apple TV the first showing refers to the remote and brings up the remote model.
		if (SFEngineController.DeviceIsAppleTV() && !isShownSecond) {
			textInfo = PresentTutorialText("Tilt the remote\nleft and right to move.", 0.8f);
			SetupSiriRemoteVisual(1f);
		} else if (!isShownSecond) {
			textInfo = PresentTutorialText("Tilt your device\nleft and right to move.", 0.8f);
		} else {
			textInfo = PresentTutorialText("You can also tilt your device\nleft and right to move.", 0.7f);
		}

		ShowSkipButton(new DidSelectUIText(TappedSkipButton));

		// The wait gives the text time to appear before its letters are regrouped below.
		if (SFEngineController.DeviceIsAppleTV()) {
			yield return SFTimeController.WaitForSeconds(1.25f, true);
		} else {
			yield return SFTimeController.WaitForSeconds(1f, true);
		}

		// Spaces are removed because the index is looked up in the meshed-characters string, so
		// "leftandright" (12 letters) must match letter objects one for one.
		string actualCharactersString = textInfo.tutorialTextGameObject.StringWithOnlyMeshedCharacters ();
		string stringToTilt = "left and right".Replace(" ", string.Empty);
		int stringToTiltStartindex = actualCharactersString.IndexOf(stringToTilt);

		GameObject tiltGameObj = new GameObject ("Tilt Holder for " + stringToTilt);

		if (textInfo != null && textInfo.tutorialTextGameObject != null) {
			SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(tiltGameObj, textInfo.tutorialTextGameObject.MainTextParentGameObject);

			// The holder sits at the middle letter, start index plus 6, so the twist pivots around
			// the centre of the phrase.
			tiltGameObj.transform.localPosition = textInfo.tutorialTextGameObject.LetterGameObjectAtIndex(stringToTiltStartindex + stringToTilt.Length/2).transform.localPosition;

			// Reparenting the 12 letters under the holder lets one rotation twist the whole
			// phrase.
			for (int i = 0; i < stringToTilt.Length; i ++) {
				textInfo.tutorialTextGameObject.LetterGameObjectAtIndex(i + stringToTiltStartindex).transform.parent = tiltGameObj.transform;
			}
		}
		
		float twistSegDuration = 0.6f;
		float twistDegrees = 8.5f;

		if (SFEngineController.DeviceIsAppleTV()) {
			// Apple TV uses a third of the angle, about 2.83 degrees.
			twistDegrees /= 3f;
		}

		// Each entry is a duration (x) and a target yaw (y): right, left, right, left, then back
		// to zero, 2.7 seconds in total.
		Vector2[] twistValues = new Vector2[]
		{
			new Vector2(twistSegDuration * 0.75f, twistDegrees),
			new Vector2(twistSegDuration, -twistDegrees),
			new Vector2(twistSegDuration, twistDegrees),
			new Vector2(twistSegDuration, -twistDegrees),
			new Vector2(twistSegDuration * 0.75f, 0),
		};

		// Delays add up so the tweens run back to back: they start at 0, 0.45, 1.05, 1.65 and 2.25
		// seconds.
		float delaySoFar = 0;
		// The letters twist only off Apple TV; there the remote model moves instead.
		if (!SFEngineController.DeviceIsAppleTV()) {
			for (int i = 0; i < twistValues.Length; i ++) {
				HOTween.To(tiltGameObj.transform, twistValues[i].x, new TweenParms().Prop("localRotation", Quaternion.Euler(0, twistValues[i].y, 0)).Ease(EaseType.EaseInOutSine).Delay(delaySoFar));
				delaySoFar += twistValues[i].x;
			}
		}

		if (siriRemoteController != null && siriRemoteController.remoteModelRenderer != null) {
			delaySoFar = 0;
			for (int i = 0; i < twistValues.Length; i ++) {
				// The remote model pitches about X by the angle times 6.6, about 18.7 degrees on
				// Apple TV, using the same timings as the letters.
				HOTween.To(siriRemoteController.remoteModelRenderer.transform, twistValues[i].x, new TweenParms().Prop("localRotation", Quaternion.Euler(twistValues[i].y * 2.2f * 3f, 0, 0)).Ease(EaseType.EaseInOutSine).Delay(delaySoFar));
				delaySoFar += twistValues[i].x;
			}
		}

		// 2.7 seconds if either loop ran and 0 if neither did, so the wait below is 4.2 or 1.5
		// seconds.
		float tiltAnimationDuration = delaySoFar;

		// The remote model is hidden after the same delay this coroutine waits before advancing.
		HideSiriRemoteVisual(tiltAnimationDuration + 1.5f);

		yield return SFTimeController.WaitForSeconds(tiltAnimationDuration + 1.5f, true);
		
		PresentNextTutorial();
	}

	IEnumerator ShowTouchInputTutorial (bool isShownSecond)
	{
		bool isLowerRightInput = SBSettingsController.ControlFromLowerRightCorner();

		if (isLowerRightInput) {
			shouldForceShowTouchInputBar = true;
			
			if (!isShownSecond) {
				PresentTutorialText("Swipe your thumb in the\nlower right corner to move.", 0.725f);
			} else {
				PresentTutorialText("You can also swipe your thumb\nin the lower right corner.", 0.725f);
			}
		} else if (!isShownSecond) {
			PresentTutorialText("Swipe along the bottom\n of the screen to move.", 0.725f);
		} else {
			PresentTutorialText("You can also swipe along\nthe the bottom of the screen.", 0.725f);
		}

		ShowSkipButton(new DidSelectUIText(TappedSkipButton));

		yield return SFTimeController.WaitForSeconds(0.5f, true);

		// The gradients run from this colour at 0.7 alpha to the same colour at zero alpha.
		Color fullColor = new Color(0.9910745f, 90f/255f, 1, 0.7f);
		Color transparentColor = fullColor;
		transparentColor.a = 0;

		bool aspectIs4x3 = SFEngineController.AspectRatioTypeForCurrentScreen() == SFAspectRatioType.Ratio4x3;

		if (isLowerRightInput) {
			// In lower-right mode the dot sweeps between 0.15 and 0.45.
			touchIndicationLeftValue = 0.15f;
			touchIndicationRightValue = 0.45f;

			touchAreaBgQuadInfo = AddGradientQuad(new Vector2(0.72f, aspectIs4x3 ? 0 : 0.12f), new Vector2(0.7f, 0.25f), new Color[] {
				fullColor,
				transparentColor,
				fullColor,
				transparentColor
			}, true);
		} else {
			// In bottom-edge mode the sweep is symmetric, from -0.3328 to 0.3328.
			touchIndicationLeftValue = -0.3328f;
			touchIndicationRightValue = -touchIndicationLeftValue;

			touchAreaBgQuadInfo = AddGradientQuad(new Vector2(0.5f, aspectIs4x3 ? 0 : 0.1f), new Vector2(1f * SFEngineController.AspectRatioWidthScalarBasedOn16x9TowardsiPhoneXPercentage(2, false), 0.21f), new Color[] {
				fullColor,
				transparentColor,
				fullColor,
				transparentColor
			}, false);
		}

		// Creating the dot is what starts its movement in Update, which slides it along the sweep.
		touchPointQuadInfo = AddTouchPointGradientQuad(new Vector2(0.5f, aspectIs4x3 ? 0 : 0.125f), aspectIs4x3 ? 0.1f : 0.085f, fullColor);

		yield return SFTimeController.WaitForSeconds(kTouchAreaAnimationDuration, true);

		// Destroying the dot and nulling the field stops Update from moving it.
		if (touchPointQuadInfo != null && touchPointQuadInfo.gradientQuad != null) {
			GameObject.Destroy(touchPointQuadInfo.gradientQuad.gameObject);
		}
		touchPointQuadInfo = null;

		FadeAwayAllGradientQuads();

		yield return SFTimeController.WaitForSeconds(1f, true);

		PresentNextTutorial();
		// The flag is cleared only after the next phase has been requested.
		shouldForceShowTouchInputBar = false;
	}

	bool ShouldShowTiltTutorialFirst ()
	{
		return SFEngineController.DeviceIsTablet();
	}

	void StartPhaseSecondaryCoroutine (IEnumerator coroutine)
	{
		// Registered with the current phase before starting, so the phase keeps track of it.
		AddCurrentTutorialPhaseSecondaryCoroutine(coroutine);
		StartCoroutine(coroutine);
	}

	public override void Update ()
	{
		// The dot moves before the fade update runs.
		UpdateTouchInputPointMovement();

		UpdateBallMissPreventionLogic();

		UpdateGradientQuadFading();
	}

	void UpdateTouchInputPointMovement ()
	{
		if (touchPointQuadInfo != null && touchAreaBgQuadInfo != null) {
			// Elapsed time times the rate gives a keyframe number and a fraction; e.g. 1.5 s at
			// rate 1 gives keyframe 1 and fraction 0.5.
			int testKeyframeNum = (int)((SFTime.gameplayTime - touchPointQuadInfo.startTime) * touchPointQuadInfo.timingIterationValue);

			float testKeyframeXPercentage = (SFTime.gameplayTime - touchPointQuadInfo.startTime) * touchPointQuadInfo.timingIterationValue - testKeyframeNum;

			float leftPositionX = touchIndicationLeftValue;
			float rightPositionX = touchIndicationRightValue;

			touchPointQuadInfo.minAlpha = 0;
			// Keyframe 1 swaps the endpoints so the dot sweeps back; keyframes 0 and 2 go left to
			// right.
			if (testKeyframeNum == 1) {
				float temp = leftPositionX;
				leftPositionX = rightPositionX;
				rightPositionX = temp;
			}
			float actualKeyframePercentage = 0;

			actualKeyframePercentage = testKeyframeXPercentage;
			// The fraction is remapped so the dot holds for the first 20% and the last 30% and
			// eases in between; e.g. 0.45 maps to 0.5, the midpoint.
			actualKeyframePercentage = SFAnimatedValue.EasedPercentageForValueAndType(SFMath.PercentageOfValueBetweenValues(testKeyframeXPercentage, 0.2f, 0.7f, true), SBEaseType.EaseInOutQuad);

			// After keyframe 2 the dot is no longer moved and stays where it stopped.
			if (testKeyframeNum <= 2 && touchPointQuadInfo.gradientQuad != null) {
				touchPointQuadInfo.gradientQuad.transform.localPosition = new Vector3(SFMath.ValueAtPercentageBetweenValues(actualKeyframePercentage, leftPositionX, rightPositionX),
					touchPointQuadInfo.gradientQuad.transform.localPosition.y, touchPointQuadInfo.gradientQuad.transform.localPosition.z);
			}
		}
	}

	public override void LevelWillEnd ()
	{
		base.LevelWillEnd ();

		// Both quads are destroyed at level end, even if their coroutine never got that far.
		if (touchPointQuadInfo != null && touchPointQuadInfo.gradientQuad != null) {
			GameObject.Destroy(touchPointQuadInfo.gradientQuad.gameObject);
		}
		if (touchAreaBgQuadInfo != null && touchAreaBgQuadInfo.gradientQuad != null) {
			GameObject.Destroy(touchAreaBgQuadInfo.gradientQuad.gameObject);
		}

		if (!levelEndedWithoutLevelTransition && setupForSpeedUpBetweenLevelTutorialAtEnd) {
			SBSpeedUpBetweenLevelsTutorialController speedUpController = SBGameController.SharedInstance.AddTemporaryMonoBehavior<SBSpeedUpBetweenLevelsTutorialController>();
			
			speedUpController.BeginWithMainCamera(gameAreaController.CameraController.CameraController);
		}
	}

	/// <summary>
	/// Paddle moves are ignored, so the tutorial advances only by its timers, taps and buttons.
	/// </summary>
	public override void PlayerPaddleDidMoveToPosition (float xPos)
	{
	}

	public override bool AllowMovementDuringContinueButton ()
	{
		return true;
	}

	public override float ContinueButtonUpwardsShift ()
	{
		return 0.6f;
	}

	public override bool AllowAccelerometerInput ()
	{
		return true;
	}

	public override void DidPressContinueButton ()
	{
		PresentNextTutorial();
	}

	public override void DidTapTutorialText ()
	{
		// Phase 3 is excluded because it is already finishing and spawning the ball.
		if (currentTutorialPhaseNumber != 3) {
			StopCurrentTutorialPhaseCoroutine();
			shouldForceShowTouchInputBar = false;

			FadeAwayAllGradientQuads();

			PresentNextTutorial();
		}
	}

	void TappedSkipButton (SF3DTextGameObject skipLabel)
	{
		// Skipping jumps straight to phase 3, bypassing the countdown.
		if (currentTutorialPhaseNumber != 3) {
			StopCurrentTutorialPhaseCoroutine();
			shouldForceShowTouchInputBar = false;
			
			FadeAwayAllGradientQuads();
			
			PresentTutorial(3);
		}

		// On Apple TV the remote model is hidden at once, even when the phase was already 3.
		if (SFEngineController.DeviceIsAppleTV()) {
			HideSiriRemoteVisual(0f);
		}
	}

	public override void BlockWasDestroyed (SBBlockController blockController)
	{
	}

	public override bool ShouldForceShowTouchInputBar ()
	{
		return shouldForceShowTouchInputBar;
	}

}
