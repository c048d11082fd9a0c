/*
 * Presents a one-time prompt showing how to hold and use the remote, built from 3D text labels, an
 * instantiated remote model and dotted-line renderers. SetupOnViewController creates everything
 * hidden, and BeginAnimatingIn hides the prior view's labels and staggers the prompt in. Continue
 * either returns to the prior view or, when saved data shows the intro completed or a game in
 * progress, replaces the prompt with a second one offering to play the intro. The isAnimating flag
 * is set by BeginAnimatingIn and by each tap handler and cleared at the end of each coroutine
 * chain, so taps are ignored mid-transition. SetupForInputAndControlsView builds a separate static
 * controls layout instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.SocialPlatforms;

public class SBNavigationMenuPromptHowToUseControls : SFInputSelectableItemsController
{
	/// <summary>
	/// Scene-assigned renderers that are animated directly in the prompt and also used as templates
	/// that SetupForInputAndControlsView copies.
	/// </summary>
	public MeshRenderer lineToTouchPad;
	public MeshRenderer lineToMenuButton;
	public MeshRenderer menuButtonHighlight;

	public SBSiriRemoteModelController siriRemotePrefab;
	public Transform siriRemoteHolder;
	/// <summary>
	/// Created from siriRemotePrefab by either setup method; each call instantiates a new copy
	/// under siriRemoteHolder.
	/// </summary>
	public SBSiriRemoteModelController siriRemoteController { get; private set; }

	SF3DTextGameObject firstInstructionText;
	SF3DTextGameObject secondInstructionText;
	SF3DTextGameObject thirdInstructionText;
	SF3DTextGameObject continueButton;
	SF3DTextGameObject playTutorialButton;
	SF3DTextGameObject toMainMenuButton;

	/// <summary>
	/// Labels of the prior view, scaled out when this prompt animates in and scaled back in when
	/// returning to that view; null entries are skipped both times.
	/// </summary>
	SF3DTextGameObject[] priorNavViewLabelsToHide;

	SBMainCameraController mainCamController;
	SBNavigationViewController priorNavView;

	/// <summary>
	/// Guards the tap handlers: while true they only log a warning, so a second press cannot start
	/// overlapping out-animations.
	/// </summary>
	bool isAnimating = false;
	/// <summary>
	/// Set only by SetupForInputAndControlsView; it makes OnEnable skip base.OnEnable.
	/// </summary>
	bool preventSelectableItemsActivation = false;

	/// <summary>
	/// Must run before BeginAnimatingIn, whose coroutine reads mainCamController,
	/// priorNavViewLabelsToHide and the labels created here. Everything starts inactive so the
	/// coroutine can reveal each piece in turn.
	/// </summary>
	public void SetupOnViewController(SBNavigationViewController navView, SBMainCameraController cameraController, SF3DTextGameObject[] existingLabelsToHide)
	{
		mainCamController = cameraController;
		priorNavViewLabelsToHide = existingLabelsToHide;
		priorNavView = navView;

		float kMainFontSize = 1.0f;

		firstInstructionText = New3DTextForPrompt("Please hold the remote sideways,\ntouch surface to the right.", new Vector2(0.0f, 0.526f * kMainFontSize), yRotation:0.0f).ApplyConcavity(22.4f, 0.0f, 6.5f);
		secondInstructionText = New3DTextForPrompt("Swipe to navigate.\nPress to select.", new Vector2(1.67f, -0.238f), sizeScalar:0.80f, yRotation:10.5f);
		thirdInstructionText = New3DTextForPrompt("Press MENU to\nnavigate back.", new Vector2(-1.84f, -0.159f), sizeScalar:0.80f, yRotation:-10.5f);

		continueButton = New3DTextForPrompt("Continue", new Vector2(0.0f, -0.949f), kMainFontSize * 1.75f, true, yRotation:0.0f).ApplyConcavity(-35.00f, 0.0f, -2.55f);
		// Tapping Continue calls TappedContinue; the callback is registered here only, so buttons
		// made elsewhere need their own.
		continueButton.AddSelectableAreaWithCallback(TappedContinue, 1.0f);
		continueButton.buttonTapPositionShiftIfNotOverridden = new Vector3(0.0f, 0.0f, 0.25f);

		// apple remote
		siriRemoteController = Instantiate(siriRemotePrefab);
		siriRemoteController.transform.AddChildGameObjectToParentAtZero(siriRemoteHolder.transform);

		firstInstructionText.gameObject.SetActive(false);
		secondInstructionText.gameObject.SetActive(false);
		thirdInstructionText.gameObject.SetActive(false);

		lineToTouchPad.gameObject.SetActive(false);
		lineToMenuButton.gameObject.SetActive(false);
		menuButtonHighlight.gameObject.SetActive(false);

		continueButton.gameObject.SetActive(false);

		// Stays hidden until co_BeginAnimatingIn zeroes its model scale and activates it.
		siriRemoteController.gameObject.SetActive(false);
	}

	/// <summary>
	/// Creates a label through the shared text controller with font size 0.11 * sizeScalar
	/// (Continue: 0.11 * 1.75 = 0.1925), parents it to this transform, rotates it about Y, and
	/// places it at a fixed local z of -7.5. Selectable labels use the Tappable type and keep its
	/// colour; others get a fixed purple tint.
	/// </summary>
	SF3DTextGameObject New3DTextForPrompt(string stringIn, Vector2 localXYPosition, float sizeScalar = 1, bool selectable = false, float yRotation = 0, SBTextAlignment alignment = SBTextAlignment.Center)
	{
		SF3DTextGameObject mainTextGameObject = SF3DTextController.SharedInstance.New3DTextWithString(stringIn, selectable ? SBUITextType.Tappable : SBUITextType.Normal, alignment, 0.11f * sizeScalar);
		SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(mainTextGameObject.transform, transform);
		if (!selectable)
			mainTextGameObject.SetMaterialMainColor(new Color(0.51985294f, 0.2675714f, 0.7426471f, 1.0f));
		mainTextGameObject.transform.localRotation = Quaternion.Euler(0, yRotation, 0);
		mainTextGameObject.transform.localPosition = new Vector3(localXYPosition.x, localXYPosition.y, -7.50f);
		return mainTextGameObject;
	}

	/// <summary>
	/// Builds a static layout for a controls screen; labels created here are not stored in fields,
	/// so unless SetupOnViewController also ran, AllSelectableInputResponders returns an empty
	/// list.
	/// </summary>
	public void SetupForInputAndControlsView(SBSiriControllerHowToSetupType setupType)
	{
		preventSelectableItemsActivation = true;

		siriRemoteController = Instantiate(siriRemotePrefab);
		siriRemoteController.transform.AddChildGameObjectToParentAtZero(siriRemoteHolder.transform);

		float kMainFontSize = 0.8f;
		// Remote-side labels use 0.8 * 0.9 = 0.72 of the base size.
		float kSiriFontSize = kMainFontSize * 0.9f;
		// The full list gets three labels, a copy of the touch-pad line, and a longer original
		// menu line.
		if (setupType == SBSiriControllerHowToSetupType.FullControlsList)
		{
			New3DTextForPrompt("Swipe to navigate\nPress to select\nPress to Fire Missile", new Vector2(1.605f, -0.238f), sizeScalar: kSiriFontSize, yRotation: 10.5f);

			New3DTextForPrompt("Navigate back\nPause gameplay", new Vector2(0.118f, 0.279f), sizeScalar: kSiriFontSize, yRotation: 0.0f);

			New3DTextForPrompt("Tilt to move space ship", new Vector2(0.0f, -0.667f), 0.80f);

			// dotted line to touch area
			var newTouchPathLine = SFUnityTransformUtilities.InstantiateAndFullyCopyTransform(lineToTouchPad);
			// The copy is rotated -90 degrees about Z.
			newTouchPathLine.transform.localPosition = new Vector3(0.12f, -0.021f, -7.376f);
			newTouchPathLine.transform.localRotation = Quaternion.Euler(0, 0, -90);
			newTouchPathLine.transform.localScale = new Vector3(0.30f, 0.109904f, 1);

			// extend dotted line a bit to the right
			lineToMenuButton.transform.localPosition = new Vector3(-0.796f, -0.175f, -7.376f);
			lineToMenuButton.transform.localScale = new Vector3(1.28f, 0.109904f, 1);
		}

		// Both full and cannon-only layouts get a copied menu-button highlight and a cannon label;
		// only the full list adds the unlock condition.
		if (setupType == SBSiriControllerHowToSetupType.FullControlsList || setupType == SBSiriControllerHowToSetupType.JustCannon)
		{
			// menu button highlight circle
			var newDimMenuButtonIndicator = SFUnityTransformUtilities.InstantiateAndFullyCopyTransform(menuButtonHighlight);
			newDimMenuButtonIndicator.transform.localPosition = new Vector3(-0.185f, -0.1759f, -7.357f);

			string subtitle = setupType == SBSiriControllerHowToSetupType.FullControlsList ? "Fire Cannon\n(if unlocked)" : "Fire Cannon";
			New3DTextForPrompt(subtitle, new Vector2(-1.855f, -0.151f), sizeScalar: kSiriFontSize, yRotation: -10.5f);
		}

		// Cannon-only uses its own longer copy of the touch-pad line and hides all three template
		// renderers, leaving only the copies visible.
		if (setupType == SBSiriControllerHowToSetupType.JustCannon)
		{
			// dotted line to touch area
			var newTouchPathLine = SFUnityTransformUtilities.InstantiateAndFullyCopyTransform(lineToTouchPad);
			newTouchPathLine.transform.localPosition = new Vector3(-0.188f, 0.012f, -7.376f);
			newTouchPathLine.transform.localRotation = Quaternion.Euler(0, 0, -90);
			newTouchPathLine.transform.localScale = new Vector3(0.40f, 0.109904f, 1);

			// hide others
			lineToMenuButton.gameObject.SetActive(false);
			menuButtonHighlight.gameObject.SetActive(false);
			lineToTouchPad.gameObject.SetActive(false);
		}

		// change the siri touch indicator to normal
		siriRemoteController.remoteTouchPadRenderer.SetGradientColorsToRGBA(new Color(1, 1, 1, 0.5f));
	}

	/// <summary>
	/// Registers this view with the input controller now and again when the coroutine ends, after
	/// Continue has been shown.
	/// </summary>
	public void BeginAnimatingIn(float initialDelay)
	{
		isAnimating = true;

		SFInputController.SharedInstance.NavigationViewControllerDidBecomeActive(this);

		StartCoroutine(co_BeginAnimatingIn(initialDelay));
	}

	/// <summary>
	/// Timeline after initialDelay: gradient, 0.1 s, prior labels out, 0.2 s, first text and 0.7 s
	/// remote spin-in, 0.25 s, second text and touch line, 0.3 s, third text with menu line and
	/// highlight, 0.35 s, Continue, 0.1 s, then input is re-registered and taps are allowed. That
	/// is about 2.0 s plus frame granularity.
	/// </summary>
	IEnumerator co_BeginAnimatingIn(float initialDelay)
	{
		if (initialDelay > 0.0f)
			yield return SFTimeController.WaitForSeconds(initialDelay);

		mainCamController.UICameraController.AnimateToBackgroundGradient(SFBackgroundGradientType.ForegroundPromptDark, 0.25f);
		yield return SFTimeController.WaitForSeconds(0.1f);

		for (int i = 0; i < priorNavViewLabelsToHide.Length; i++)
		{
			if (priorNavViewLabelsToHide[i] != null)
				priorNavViewLabelsToHide[i].Animate(SF3DTextAnimationType.ScaleRandomRotateOut, 0.35f);
		}

		yield return SFTimeController.WaitForSeconds(0.2f);

		float remoteAnimateInTime = 0.7f;

		firstInstructionText.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.45f);

		Quaternion startFromRotation = Quaternion.Euler(0, 110.0f, 0);
		// The prefab's authored rotation is captured before it is overwritten and becomes the
		// target of the spin from 110 degrees yaw.
		Quaternion endRotation = siriRemoteController.remoteModelRenderer.transform.localRotation;

		siriRemoteController.remoteModelRenderer.transform.localScale = Vector3.zero;
		siriRemoteController.gameObject.SetActive(true);
		siriRemoteController.remoteModelRenderer.transform.DOScale(1.0f, remoteAnimateInTime);

		float startTime = SFTime.menuTime;
		// Inside the loop the ratio stays between 0 and 1 because the condition is <=. It is eased
		// with in-out sine before interpolating rotation.
		while (SFTime.menuTime <= startTime + remoteAnimateInTime)
		{
			float percentage = SFAnimatedValue.EasedPercentageForValueAndType((SFTime.menuTime - startTime) / remoteAnimateInTime, SBEaseType.EaseInOutSine);
			siriRemoteController.remoteModelRenderer.transform.localRotation = Quaternion.Lerp(startFromRotation, endRotation, percentage);
			yield return null;
		}

		// in case we overshoot from the time aspects..
		siriRemoteController.remoteModelRenderer.transform.localRotation = endRotation;

		yield return SFTimeController.WaitForSeconds(0.25f);
		secondInstructionText.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.4f);

		{
			// The authored X scale is saved, zeroed and tweened back so the dotted line appears to
			// draw outward.
			float startScale = lineToTouchPad.transform.localScale.x;
			lineToTouchPad.transform.localScale = new Vector3(0.0f, lineToTouchPad.transform.localScale.y, lineToTouchPad.transform.localScale.z);
			lineToTouchPad.gameObject.SetActive(true);
			lineToTouchPad.transform.DOScaleX(startScale, 0.4f);
		}

		yield return SFTimeController.WaitForSeconds(0.3f);
		float duration = 0.4f;
		thirdInstructionText.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, duration);

		{
			float startScale = lineToMenuButton.transform.localScale.x;
			lineToMenuButton.transform.localScale = new Vector3(0.0f, lineToMenuButton.transform.localScale.y, lineToMenuButton.transform.localScale.z);
			lineToMenuButton.gameObject.SetActive(true);
			lineToMenuButton.transform.DOScaleX(startScale, duration);
		}

		{
			// The highlight grows uniformly from zero back to its saved X scale.
			float startScale = menuButtonHighlight.transform.localScale.x;
			menuButtonHighlight.transform.localScale = Vector3.zero;
			menuButtonHighlight.gameObject.SetActive(true);
			menuButtonHighlight.transform.DOScale(startScale, duration);
		}

		yield return SFTimeController.WaitForSeconds(0.35f);

		continueButton.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.65f);

		yield return SFTimeController.WaitForSeconds(0.1f);
		SFInputController.SharedInstance.NavigationViewControllerDidBecomeActive(this);
		isAnimating = false;
	}

	/// <summary>
	/// Sends every main-prompt element out over 0.6 s, with the first text taking half that. Lines
	/// shrink to zero, and Continue deactivates when its animation finishes, so
	/// AllSelectableInputResponders then drops it. The remote spins out concurrently. Next comes
	/// either the secondary prompt after 0.35 s or a direct return to the prior view.
	/// </summary>
	IEnumerator co_BeginAnimatingOutMainPrompt(bool prepareForSecondaryPrompt)
	{
		float duration = kAnimateOutAnimationValue;

		if (firstInstructionText != null)
			firstInstructionText.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, duration * 0.5f);
		if (secondInstructionText != null)
			secondInstructionText.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, duration * 1);
		if (thirdInstructionText != null)
			thirdInstructionText.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, duration * 1.0f);

		lineToTouchPad.transform.DOScale(0, duration);
		lineToMenuButton.transform.DOScale(0, duration);
		menuButtonHighlight.transform.DOScale(0, duration);

		if (continueButton != null)
			continueButton.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, duration * 1.0f, new TextAnimationDidFinishDelegate(continueButton.SetTextGameObjectActiveToFalse));

		StartCoroutine(co_AnimateSiriRemoteOut(duration));

		if (prepareForSecondaryPrompt)
			StartCoroutine(co_BeginAnimatingInPlayTutorialPrompt(0.35f));
		else
			StartCoroutine(co_FinishPromptToTransferBackToPriorMenu());

		yield return null;
	}

	/// <summary>
	/// Base out-duration of 0.6 s; callers scale it, for example 0.6 * 0.7 = 0.42 s before prior
	/// labels return.
	/// </summary>
	float kAnimateOutAnimationValue = 0.60f;

	/// <summary>
	/// Here firstInstructionText is the synced-progress text created by the secondary prompt, which
	/// replaced the main-prompt label.
	/// </summary>
	IEnumerator co_BeginAnimatingOutSecondaryPrompt(bool thenGoToNewGame)
	{
		if (firstInstructionText != null)
			firstInstructionText.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, kAnimateOutAnimationValue * 0.25f);

		if (playTutorialButton != null)
			playTutorialButton.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, kAnimateOutAnimationValue * 1.0f, new TextAnimationDidFinishDelegate(playTutorialButton.SetTextGameObjectActiveToFalse));
		if (toMainMenuButton != null)
			toMainMenuButton.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, kAnimateOutAnimationValue * 1.0f, new TextAnimationDidFinishDelegate(toMainMenuButton.SetTextGameObjectActiveToFalse));

		if (thenGoToNewGame)
			StartCoroutine(co_FinishPromptToTransferBackThenNewGame());
		else
			StartCoroutine(co_FinishPromptToTransferBackToPriorMenu());

		yield return null;
	}

	/// <summary>
	/// Waits 0.12 s, marks the prompt as presented, and clears isAnimating. After 0.2 s it forces a
	/// new game only when the prior view's exact runtime type is the main menu controller, then
	/// deactivates. Prior labels are not re-shown and input is not handed back here.
	/// </summary>
	IEnumerator co_FinishPromptToTransferBackThenNewGame()
	{
		mainCamController.UICameraController.AnimateToBackgroundGradient(SFBackgroundGradientType.Clear, 0.35f);
		yield return SFTimeController.WaitForSeconds(kAnimateOutAnimationValue * 0.2f);

		SBDataSaveController.SharedInstance.MarkPromptTypeAsPresented(SBOneTimePromptType.AppleTVHowToUseRemote);
		isAnimating = false;
		yield return SFTimeController.WaitForSeconds(0.2f);

		if (priorNavView.GetType() == typeof(SBNavigationMainMenuController))
			((SBNavigationMainMenuController)priorNavView).ForceGoToNewGame();

		gameObject.SetActive(false);
	}

	/// <summary>
	/// Waits 0.42 s, brings prior labels back over 0.75 s, and marks the prompt as presented. It
	/// then hands input back to the prior view and deactivates 0.2 s later.
	/// </summary>
	IEnumerator co_FinishPromptToTransferBackToPriorMenu()
	{
		mainCamController.UICameraController.AnimateToBackgroundGradient(SFBackgroundGradientType.Clear, 0.35f);
		yield return SFTimeController.WaitForSeconds(kAnimateOutAnimationValue * 0.7f);

		for (int i = 0; i < priorNavViewLabelsToHide.Length; i++)
		{
			if (priorNavViewLabelsToHide[i] != null)
				priorNavViewLabelsToHide[i].Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.75f);
		}

		yield return SFTimeController.WaitForSeconds(0.1f);

		SBDataSaveController.SharedInstance.MarkPromptTypeAsPresented(SBOneTimePromptType.AppleTVHowToUseRemote);
		SFInputController.SharedInstance.NavigationViewControllerDidBecomeActive(priorNavView);
		isAnimating = false;
		yield return SFTimeController.WaitForSeconds(0.2f);

		gameObject.SetActive(false);
	}

	/// <summary>
	/// Spins the model from its current rotation to 110 degrees yaw over the full duration.
	/// Shrinking starts halfway, so with 0.6 s the model turns for 0.3 s, then turns and shrinks
	/// for the final 0.3 s.
	/// </summary>
	IEnumerator co_AnimateSiriRemoteOut(float duration)
	{
		Quaternion endRotation = Quaternion.Euler(0, 110.0f, 0);
		Quaternion startFromRotation = siriRemoteController.remoteModelRenderer.transform.localRotation;

		siriRemoteController.gameObject.SetActive(true);
		siriRemoteController.remoteModelRenderer.transform.DOScale(0.0f, duration / 2.0f).SetDelay(duration / 2.0f);

		float startTime = SFTime.menuTime;
		while (SFTime.menuTime <= startTime + duration)
		{
			float percentage = SFAnimatedValue.EasedPercentageForValueAndType((SFTime.menuTime - startTime) / duration, SBEaseType.EaseInOutSine);
			siriRemoteController.remoteModelRenderer.transform.localRotation = Quaternion.Lerp(startFromRotation, endRotation, percentage);
			yield return null;
		}

		// in case we overshoot from the time aspects..
		siriRemoteController.remoteModelRenderer.transform.localRotation = endRotation;
	}

	/// <summary>
	/// Shows the synced-progress question, then the two buttons after 0.75 s. After 0.25 s more it
	/// tells the input controller the buttons changed and clears the isAnimating flag set by
	/// TappedContinue.
	/// </summary>
	IEnumerator co_BeginAnimatingInPlayTutorialPrompt(float delay)
	{
		yield return SFTimeController.WaitForSeconds(delay);

		float defaultLocalY = 0.526f;

		firstInstructionText = New3DTextForPrompt("Your game progress has been synced from iOS.\nWould you like to play the introduction to\nfamiliarize yourself with the controls?", new Vector2(0.0f, defaultLocalY), 1.00f, false, 0.0f).ApplyConcavity(22.4f, 0.0f, 6.5f);
		// Repositions children 1 and 2 only when the label has exactly three children.
		if (firstInstructionText.MainTextParentGameObject.transform.childCount == 3)
		{
			firstInstructionText.MainTextParentGameObject.transform.GetChild(1).localPosition = new Vector3(0, -1.510f, 0);
			firstInstructionText.MainTextParentGameObject.transform.GetChild(2).localPosition = new Vector3(0, -1.510f, 0);
		}
		firstInstructionText.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.4f);

		yield return SFTimeController.WaitForSeconds(0.75f);

		playTutorialButton = New3DTextForPrompt("Play Intro", new Vector2(0.0f, -0.394f), 1.0f * 1.575f, true, 0, SBTextAlignment.Center).ApplyConcavity(-35.00f, 0.0f, -2.55f);
		playTutorialButton.AddSelectableAreaWithCallback(TappedPlayTutorial, 1.0f);
		playTutorialButton.buttonTapPositionShiftIfNotOverridden = new Vector3(0.0f, 0.0f, 0.25f);
		playTutorialButton.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.30f);

		toMainMenuButton = New3DTextForPrompt("Not Now", new Vector2(0.0f, -1.048f), 1.0f * 1.575f, true, 0, SBTextAlignment.Center).ApplyConcavity(-26.00f, 0.0f, -2.55f);
		toMainMenuButton.AddSelectableAreaWithCallback(TappedMainMenu, 1.0f);
		toMainMenuButton.buttonTapPositionShiftIfNotOverridden = new Vector3(0.0f, 0.0f, 0.25f);
		toMainMenuButton.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.30f);

		yield return SFTimeController.WaitForSeconds(0.25f);

		SFInputController.SharedInstance.NavigationViewControllerDidUpdateOrChangeButtons(this);
		isAnimating = false;
	}

	void TappedContinue(SF3DTextGameObject textLabel)
	{
		if (!isAnimating)
		{
			isAnimating = true;

			// The secondary prompt appears only when the intro system is completed or a game was
			// in progress; otherwise the prompt ends.
			bool prepareForSecondaryPrompt = SBDataSaveController.SharedInstance.PlayerHasCompletedIntroSystem() || SBDataSaveController.SharedInstance.WasPreviouslyInMiddleOfGame();
			StartCoroutine(co_BeginAnimatingOutMainPrompt(prepareForSecondaryPrompt));
		}
		else
			Debug.LogWarning("can't, isAnimating is true");
	}

	void TappedPlayTutorial(SF3DTextGameObject textLabel)
	{
		if (!isAnimating)
		{
			isAnimating = true;
			StartCoroutine(co_BeginAnimatingOutSecondaryPrompt(thenGoToNewGame: true));
		}
		else
			Debug.LogWarning("can't, isAnimating is true");
	}

	void TappedMainMenu(SF3DTextGameObject textLabel)
	{
		if (!isAnimating)
		{
			isAnimating = true;
			StartCoroutine(co_BeginAnimatingOutSecondaryPrompt(thenGoToNewGame: false));
		}
		else
			Debug.LogWarning("can't, isAnimating is true");
	}

	/// <summary>
	/// Once both intro buttons exist they win, since those fields are never cleared; otherwise
	/// Continue counts only while its object is active.
	/// </summary>
	public override List<SF3DUIInputResponder> AllSelectableInputResponders()
	{
		// return the 2 play tutorial options if shown, otherwise return continue button
		var inputResponders = new List<SF3DUIInputResponder>();

		if (playTutorialButton != null && toMainMenuButton != null)
		{
			inputResponders.Add(playTutorialButton);
			inputResponders.Add(toMainMenuButton);
		}
		else if (continueButton != null && continueButton.gameObject.activeSelf)
		{
			inputResponders.Add(continueButton);
		}

		return inputResponders;
	}

	/// <summary>
	/// Back presses are ignored, so the prompt can only be left through its buttons.
	/// </summary>
	public override void UserPressedNavigateBack()
	{
		// no-op
	}

	public override void OnEnable()
	{
		if (!preventSelectableItemsActivation)
			base.OnEnable();
	}
}
