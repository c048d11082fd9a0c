/*
 * Builds the main menu: the logo, three stacked labels chosen from the save state (whether the
 * intro is complete and whether a mid-game state exists), an optional options icon, a corner
 * premium label, and an Apple TV controls prompt. Taps on the stacked labels are sent by their
 * text to handlers that call the music and navigation controllers. Two flags record which layout
 * was built. CheckForResettingMenuOptions compares them with the save data after an external load,
 * after a re-enable, or on pop-in, and rebuilds the view when they disagree. AnimateOut runs a
 * coroutine that pulls every letter and icon into the logo, breaks the logo apart and hands it
 * back to the object cache.
 */
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class SBNavigationMainMenuController : SBNavigationViewController
{

	/// <summary>
	/// These texts also act as identifiers, because TappedDynamicMainMenuButton matches a label's
	/// Text against them; changing one changes both what is shown and which handler runs.
	/// </summary>
	private const string kNewGameButtonText = "New Game";
	private const string kContinueButtonText = "Continue";
	private const string kGalaxyMapButtonText = "Galaxy Map";
	private const string kUpgradesButtonText = "Upgrades";
	private const string kOptionsButtonText = "Options";

	/// <summary>
	/// Set in LoadView only when premium is not unlocked; CheckForResettingMenuOptions animates it
	/// away once premium becomes unlocked.
	/// </summary>
	private SF3DTextGameObject getPremiumLabel = null;
	private SBMiniGalaxyController miniGalaxy = null;
	private SBBrokenSpaceLogoController brokenSpaceLogo = null;

	/// <summary>
	/// Both flags describe the layout LoadView last built, so CheckForResettingMenuOptions can tell
	/// when the save data no longer matches what is on screen.
	/// </summary>
	private bool isShowingNewGameMenu = false;
	private bool isShowingContinueButton = false;

	private SBNavigationMenuPromptHowToUseControls howToUseControlsController = null;
	/// <summary>
	/// Set by OnDisable so OnEnable skips the state check on the very first enable.
	/// </summary>
	private bool hasBeenDisabledAtLeastOnce = false;

	/// <summary>
	/// Kept between SetupDebugTestForGameplayState and the tap on its "Do Test" label.
	/// </summary>
	private SBLevelSetGameplayStateModel gameplayStateToTest = null;

	public SF3DTextAnimationType TextAnimationType = SF3DTextAnimationType.RandomSlideInFromLeft;

	/// <summary>
	/// Icons placed besides the text labels; AllLetterGameObjects includes them so they fly into
	/// the logo with the letters during the outro.
	/// </summary>
	private List<GameObject> addedIconGameObjects = new List<GameObject>();

	public float animateOutDivsior = 5.59f;
	/// <summary>
	/// Maximum start delay for each outro letter tween: a letter waits this value times (1 - its
	/// distance / the farthest distance), so with 0.4 a letter at half the farthest distance waits
	/// 0.2 s and the farthest starts at once.
	/// </summary>
	public float animateOutDelayPercentage = 0.4f;
	/// <summary>
	/// Letter tweens use this times 1.25 (0.55 gives about 0.69 s); the mini galaxy implosion uses
	/// half of it.
	/// </summary>
	public float animateOutDuration = 0.55f;
	public float animateOutScaleDownTo = 0.24f;
	/// <summary>
	/// Scaled by 1.25 in the outro (0.8 becomes 1.0 s), then split into a 20% wait before the logo
	/// breaks, a break animation of 70%, and a full-length wait before the labels are hidden.
	/// </summary>
	public float aniamteOutDetonateDelay = 0.8f;

	public EaseType aniamteOutEaseType = EaseType.EaseInCubic;


	public SBNavigationMainMenuController()
	{
	
	}


	public override string Title
	{
		get
		{
			return "Main Menu";
		}
	}
	
	public override void LoadView()
	{
		// Both flags are cleared first and set again by whichever layout is chosen below, so they
		// always match the latest build.
		isShowingNewGameMenu = false;
		isShowingContinueButton = false;


		// Return from game purchases menu if we came from there
		SBDataModelController.SharedInstance.ReturnedToMainMenu();

		float menuTextScale = 0.664f;
		bool showMiniGalaxy = false;
		if(showMiniGalaxy)
		{
			miniGalaxy = SBObjectCache.SharedInstance.NewMiniGalaxyController();
			this.AddSubview(miniGalaxy.gameObject);
			miniGalaxy.transform.localPosition = SFNavigationController.LocalPositionForRelativePosition(new Vector3(0.03034161f, 0.3531571f, 0.009875452f));
		}
		
		// Relative vertical positions for the stacked labels: after the decrement below, the first
		// starts at 0.35 - 0.187 = 0.163, then -0.024, then -0.211.
		float menuTextStart = 0.35f;
		float menuTextStep = 0.187f;

		brokenSpaceLogo = SBObjectCache.SharedInstance.NewBrokenSpaceLogo();
		brokenSpaceLogo.transform.parent = this.transform;
		
		brokenSpaceLogo.transform.localPosition = SFNavigationController.LocalPositionForRelativePosition(new Vector3(0f, 0.3539131f, 0f));
		brokenSpaceLogo.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
		brokenSpaceLogo.transform.localScale = Vector3.one  * 1.05f;
		
		brokenSpaceLogo.gameObject.SetActive(true);
		// On tablets the relative position above is replaced by a fixed local position and a
		// larger scale.
		if(SFEngineController.DeviceIsTablet())
		{
			// ipad has some issue with scaling math somewhere
			brokenSpaceLogo.transform.localPosition = new Vector3(0f, 4.61f, 0f);
			brokenSpaceLogo.transform.localScale = Vector3.one * 1.2f;
		}

		brokenSpaceLogo.directionalLight.intensity = 1f;
		menuTextStart -= menuTextStep;

		SF3DTextGameObject newGameLabel = null;
		SF3DTextGameObject optionsLabel = null;
		SF3DTextGameObject getPremLabel = null;

		// First-time layout, with no completed intro and no saved mid-game state: only New Game
		// and Options appear, at fixed positions, so the menuTextStart arithmetic in this branch
		// does not move them.
		if(!SBDataSaveController.SharedInstance.PlayerHasCompletedIntroSystem() && !SBDataSaveController.SharedInstance.WasPreviouslyInMiddleOfGame())
		{
			isShowingNewGameMenu = true;

			menuTextStart -= (menuTextStep / 4f);
			// The scale works out to 0.664 * 1.1 * 1.05 * 0.9, about 0.69, which is larger than
			// the stacked labels in the other layouts.
			newGameLabel = AddSelectableLabel(kNewGameButtonText, new Vector3(0f, 0.1f, 0f), TappedNewGame, SBTextAlignment.Center, menuTextScale * 1.1f * 1.05f * 0.9f, 1f, 1f, true).ApplyConcavity(-35, 0, -8);
	
			menuTextStart -= menuTextStep;

			menuTextStart -= (menuTextStep / 4f);
			optionsLabel = AddSelectableLabel(kOptionsButtonText, new Vector3(0f, -0.15f, 0f), TappedOptions, SBTextAlignment.Center, menuTextScale * 1.1f * 1.05f * 0.9f, 1f, 1f, true).ApplyConcavity(-35, 0, -8);
			menuTextStart -= (menuTextStep * 1.5f);
		}
		else
		{
			// Reaching here means the intro is complete or a mid-game state exists. Each case
			// below fills exactly three texts, which the three labels index by 0 to 2.
			isShowingNewGameMenu = false;
			string[] mainMenuButtonTexts = null;
			bool showOptionsIcon = false;
			bool highlightFirstButton = false;
			if(!SBDataSaveController.SharedInstance.WasPreviouslyInMiddleOfGame())
			{
				mainMenuButtonTexts = new string[]{ kGalaxyMapButtonText, kUpgradesButtonText, kOptionsButtonText };
				// Galaxy Map pulses until the one-time galaxy map intro prompt has been presented.
				highlightFirstButton = !(SBDataSaveController.SharedInstance.HavePresentedPromptType(SBOneTimePromptType.GalaxyMapIntro));
			}
			else if(!SBDataSaveController.SharedInstance.PlayerHasCompletedIntroSystem())
			{
				mainMenuButtonTexts = new string[]{ kContinueButtonText, kNewGameButtonText, kOptionsButtonText };
				// A mid-game state without a completed intro still counts as a new-game menu,
				// because New Game is one of its labels.
				isShowingNewGameMenu = true;
				isShowingContinueButton = true;
				highlightFirstButton = true;
			}
			else
			{
				mainMenuButtonTexts = new string[]{ kContinueButtonText, kGalaxyMapButtonText, kUpgradesButtonText };
				highlightFirstButton = true;
				isShowingContinueButton = true;
				// Options is not among these three labels, so an icon gives access to it instead.
				showOptionsIcon = true;
			}
			
			// All three labels share one handler, because which action a slot triggers depends on
			// the chosen text array. The local names keep the first, second and third labels
			// whatever their text.
			newGameLabel = AddSelectableLabel(mainMenuButtonTexts[0], new Vector3(0f, menuTextStart, 0f), TappedDynamicMainMenuButton, SBTextAlignment.Center, menuTextScale, 1f, 1f, true).ApplyConcavity(-35, 0, -8);
			
			menuTextStart -= menuTextStep;

			if(highlightFirstButton)
			{
				newGameLabel.AddHighlightAnimation(1.5f, 1.5f, 0.05f, 0.6f, 0.5f);
			}

			optionsLabel = AddSelectableLabel(mainMenuButtonTexts[1], new Vector3(0f, menuTextStart, 0f), TappedDynamicMainMenuButton, SBTextAlignment.Center, menuTextScale, 1f, 1f, true).ApplyConcavity(-35, 0, -8);
			
			menuTextStart -= menuTextStep;
			
			getPremLabel = AddSelectableLabel(mainMenuButtonTexts[2], new Vector3(0f, menuTextStart, 0f), TappedDynamicMainMenuButton, SBTextAlignment.Center, menuTextScale, 1f, 1f, true).ApplyConcavity(-35, 0, -8);
			
			menuTextStart -= menuTextStep;

			if(showOptionsIcon)
			{
				SF3DUIInputResponder optionsIcon = SBObjectCache.SharedInstance.NewOptionsIcon();
				optionsIcon.transform.parent = this.transform;

				// Per-axis aspect scalars adjust the relative position; on 4:3 screens the
				// position and scale are replaced by fixed values below.
				float optionsIconXScale = SFEngineController.AspectRatioWidthScalarBasedOn16x9TowardsiPhoneXPercentage(1.1715577f);
				float optionsIconYScale = SFEngineController.AspectRatioWidthScalarBasedOn16x9TowardsiPhoneXPercentage(0.8942091f, true);
				optionsIcon.transform.localPosition = SFNavigationController.LocalPositionForRelativePosition(new Vector3(0.443f * optionsIconXScale, -0.4249565f * optionsIconYScale, 0f));

				// The BoxCollider added here gives the icon its hit area for taps.
				BoxCollider optionsIconCollider = optionsIcon.gameObject.AddComponent<BoxCollider>();
				optionsIconCollider.size = new Vector3(1.7f,1.7f,0.5f);

				optionsIcon.gameObject.layer = 17;
				
				optionsIcon.DidSelectResponderMethod = TappedOptionsIcon;
				optionsIcon.SetTransformForButtonTapResponse(optionsIcon.transform.GetChild(0));

				if(SFEngineController.AspectRatioTypeForCurrentScreen() == SFAspectRatioType.Ratio4x3)
				{
					optionsIcon.transform.localPosition = new Vector3(8.86f,-6.4f,0);
					optionsIcon.transform.localScale = 1.25f * Vector3.one;
				}
				// Tracking the icon here makes it part of the outro animation.
				addedIconGameObjects.Add(optionsIcon.gameObject);
				AddSubview(optionsIcon.gameObject);

				// On Apple TV, focus navigation from the icon straight to the first two labels is
				// blocked.
				if(SFEngineController.DeviceIsAppleTV())
				{
					if(newGameLabel != null)
					{
						optionsIcon.PreventDirectNavigationToInputResponder(newGameLabel);
					}
					if(optionsLabel != null)
					{
						optionsIcon.PreventDirectNavigationToInputResponder(optionsLabel);
					}

				}
			}

			if(!SBDataSaveController.SharedInstance.HasUnlockedPremium())
			{
				float getPremiumLabelXScale = SFEngineController.AspectRatioWidthScalarBasedOn16x9TowardsiPhoneXPercentage(1.0961099f);
				float getPremiumLabelYScale = SFEngineController.AspectRatioWidthScalarBasedOn16x9TowardsiPhoneXPercentage(0.8831461f, true);

				// Placed in the upper right and turned -45 degrees about Z; its scale is 0.664 *
				// 0.6 / 0.8, about 0.5.
				getPremiumLabel = AddSelectableLabel("Get\nPremium", new Vector3(0.437f * getPremiumLabelXScale, 0.3869565f * getPremiumLabelYScale, 0f), TappedGetPremium, SBTextAlignment.Center, menuTextScale * 0.6f / 0.8f, 1f, 1f, true);
				getPremiumLabel.transform.localRotation = Quaternion.Euler(0f, 0f, -45f);
			}
		}

		bool showMultiplayer = true;
		showMultiplayer = false;
		if(showMultiplayer)
		{
			SF3DUIInputResponder gameCenterIcon = SBObjectCache.SharedInstance.NewGameCenterIcon();
			gameCenterIcon.transform.parent = this.transform;
			gameCenterIcon.transform.localPosition = new Vector3(-9.31f * SFEngineController.AspectRatioWidthScalarBasedOn16x9TowardsiPhoneXPercentage(1.1847475f), -4.887f * SFEngineController.AspectRatioWidthScalarBasedOn16x9TowardsiPhoneXPercentage(0.910579f, true),0f);
			gameCenterIcon.gameObject.layer = 17;
			
			gameCenterIcon.DidSelectResponderMethod = TappedGameCenterIcon;
			gameCenterIcon.SetTransformForButtonTapResponse(gameCenterIcon.transform.GetChild(0));

			if(SFEngineController.AspectRatioTypeForCurrentScreen() == SFAspectRatioType.Ratio4x3)
			{
				gameCenterIcon.transform.localPosition = new Vector3(-9.31f, -6.69f,0);
				gameCenterIcon.transform.localScale = 0.95f * Vector3.one;
			}

			addedIconGameObjects.Add(gameCenterIcon.gameObject);
			AddSubview(gameCenterIcon.gameObject);

			if(SFEngineController.DeviceIsAppleTV())
			{
				if(newGameLabel != null && optionsLabel != null)
				{
					gameCenterIcon.PreventDirectNavigationToInputResponder(newGameLabel);
				}
				if(optionsLabel != null && getPremLabel != null)
				{
					gameCenterIcon.PreventDirectNavigationToInputResponder(optionsLabel);
				}
				
			}
		}

		// Created at most once per controller, on Apple TV only, and only while the remote prompt
		// has not been presented; it receives the three labels, and some of them may be null.
		bool showHowToUseControlsPrompt = SFEngineController.DeviceIsAppleTV() && howToUseControlsController == null && !AppleTVPromptHasBeenCompletedNowOrPreviously();
		if(showHowToUseControlsPrompt)
		{

			howToUseControlsController = SBObjectCache.SharedInstance.NewtvOSHowToUseControlsController();

			SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(howToUseControlsController.transform, this.transform);
			howToUseControlsController.SetupOnViewController(this, MainNavController.MainCameraController(), new SF3DTextGameObject[] { newGameLabel, optionsLabel, getPremLabel });
		}

	}

	private bool AppleTVPromptHasBeenCompletedNowOrPreviously()
	{
		return SBDataSaveController.SharedInstance.HavePresentedPromptType(SBOneTimePromptType.AppleTVHowToUseRemote);
	}

	/// <summary>
	/// Starts the prompt animation over 80% of the given time, for example 1.6 s for 2 s. It does
	/// nothing if no prompt was created or the prompt is already done.
	/// </summary>
	public void IntroWillCompleteInDuration(float duration)
	{
		if(howToUseControlsController != null && !AppleTVPromptHasBeenCompletedNowOrPreviously())
		{
			howToUseControlsController.BeginAnimatingIn(duration * 0.8f);
		}
	}

	public override void Update()
	{
		base.Update();
		// The check runs only on frames where save data was loaded from outside, not on every
		// frame.
		if(SBDataSaveController.SharedInstance.LoadFromExternalDataOccuredThisFrame())
		{
			// We could be signing in to cloud, changing mid-game state etc since last time we actually updated
			CheckForResettingMenuOptions();
		}

	}

	private void OnDisable()
	{
		// Wait til we've been here at leas once to do this check...
		hasBeenDisabledAtLeastOnce = true;
	}

	public override void OnEnable()
	{
		base.OnEnable();

		if(hasBeenDisabledAtLeastOnce)
		{
			// We could be signing in to cloud, changing mid-game state etc since last time we actually updated
			CheckForResettingMenuOptions();
		}
	}

	private void TappedDynamicMainMenuButton(SF3DTextGameObject textLabel)
	{
		// A null label is logged and ignored. New Game stops its label responding before starting,
		// so further taps on it do nothing.
		if(textLabel == null)
		{
			Debug.LogWarning("Tapped null button...!?");
		}
		else if(textLabel.Text == kContinueButtonText)
		{
			TappedContinueGame(textLabel);
		}
		else if(textLabel.Text == kNewGameButtonText)
		{
			textLabel.DisableResponder();
			TappedNewGame(textLabel);
		}
		else if(textLabel.Text == kGalaxyMapButtonText)
		{
			TappedGalaxyMap(textLabel);
		}
		else if(textLabel.Text == kUpgradesButtonText)
		{
			TappedUpgrades(textLabel);
		}
		else if(textLabel.Text == kOptionsButtonText)
		{
			TappedOptions(textLabel);
		}
		else
		{
			Debug.LogWarning("Tapped unknown button: " + textLabel.Text, textLabel.gameObject);
		}
	}

	/// <summary>
	/// The label is never read, so ForceGoToNewGame and the first-time layout can both call this.
	/// On Apple TV any current mid-game state is copied aside before the new game begins.
	/// </summary>
	private void TappedNewGame(SF3DTextGameObject textLabel)
	{
		// reset here
		SBDataSaveController.SharedInstance.RestoreRetriesAvailable();

		if(SFEngineController.DeviceIsAppleTV())
		{
			SBDataSaveController.SharedInstance.StoreTemporaryCopyOfCurrentMidGameplayStateIfExists();
		}

		SBMusicController.SharedInstance.MainMenuTappedNewGameOrContinueGame();
		NavController.MainMenuTappedNewGame();
	}

	private void TappedContinueGame(SF3DTextGameObject textLabel)
	{
		SBMusicController.SharedInstance.MainMenuTappedNewGameOrContinueGame();
		NavController.MainMenuTappedContinueGame();
	}

	private void TappedGalaxyMap(SF3DTextGameObject textLabel)
	{
		SBMusicController.SharedInstance.MainMenuTappedGalaxyMap();
		NavController.BeginGalaxyMapTransition();
	}

	private void TappedUpgrades(SF3DTextGameObject textLabel)
	{
		NavController.PushViewController<SBNavigationUpgradesController>(true);
	}

	private void TappedGetPremium(SF3DTextGameObject textLabel)
	{
		NavController.PushViewController<SBNavigationPremiumUnlockController>(true);
	}

	private void TappedMultiplayer(SF3DTextGameObject textLabel)
	{
	}

	private void TappedOptionsIcon(SF3DUIInputResponder iconGameObj)
	{
		// TappedOptions ignores its label, so null is passed.
		TappedOptions(null);
	}

	private void TappedGameCenterIcon(SF3DUIInputResponder iconGameObj)
	{
		SBAchievementsManager.SharedInstance.ShowAchievementsUI();
	}

	private void TappedOptions(SF3DTextGameObject textLabel)
	{
		NavController.PushViewController(SBNavigationViewControllerType.Options, true);
	}

	/// <summary>
	/// The four layout conditions are tested in order, and at most one ResetView runs per call. For
	/// example, if the first-time menu is showing and a cloud load marks the intro complete, the
	/// first branch rebuilds. The premium check runs independently afterwards.
	/// </summary>
	private void CheckForResettingMenuOptions()
	{
		bool addMultiplayerControls = howToUseControlsController == null;

		if(isShowingNewGameMenu && SBDataSaveController.SharedInstance.PlayerHasCompletedIntroSystem())
		{
			ResetView(addMultiplayerControls);
			Log("Resetting view due to change in intro level completed state, presumably marked intro complete");
		}
		else if(!isShowingNewGameMenu && !SBDataSaveController.SharedInstance.PlayerHasCompletedIntroSystem())
		{
			ResetView(addMultiplayerControls);
			Log("Resetting view due to change in intro level completed state, presumably deleted all data");
		}
		else if(isShowingContinueButton && !SBDataSaveController.SharedInstance.WasPreviouslyInMiddleOfGame())
		{
			ResetView(addMultiplayerControls);
			Log("Resetting view due to previous mid game data no longer available");
		}
		else if(!isShowingContinueButton && SBDataSaveController.SharedInstance.WasPreviouslyInMiddleOfGame())
		{
			ResetView(addMultiplayerControls);
			Log("Resetting view due to previous mid game data now available");
		}

		// Once premium is unlocked, the corner label animates out after a 0.4 s wait.
		if(getPremiumLabel != null && SBDataSaveController.SharedInstance.HasUnlockedPremium())
		{
			StartCoroutine(co_BeginAnimateOutOfPremiumLabel());
		}
	}

	protected override void Log(string logString, Object context = null)
	{
	}

	public override void ViewNavigationStateWillChange(SFNavigationViewControllerState viewState, bool animated)
	{
		base.ViewNavigationStateWillChange(viewState, animated);

		// When this view is popped back in, the menu is checked again, because the save state may
		// have changed while another view was on top.
		if(viewState == SFNavigationViewControllerState.PopIn)
		{
			CheckForResettingMenuOptions();
		}
	}

	/// <summary>
	/// Waits 0.4 s, then plays a 0.5 s scale-and-rotate-out, whose completion callback removes and
	/// destroys the label.
	/// </summary>
	private IEnumerator co_BeginAnimateOutOfPremiumLabel()
	{
		yield return SFTimeController.WaitForSeconds(0.4f);
		getPremiumLabel.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, 0.5f, DestroyGetPremiumButton);
	}
	
	private void DestroyGetPremiumButton(SF3DTextGameObject textObject)
	{
		if(getPremiumLabel != null)
		{
			RemoveAndDestroySubLabel(getPremiumLabel);
		}
	}


	/// <summary>
	/// Adds a "Do Test" label in the lower left; tapping it starts gameplay with the stored state.
	/// That cast to SBMainNavigationController throws InvalidCastException if NavController is
	/// another type.
	/// </summary>
	public void SetupDebugTestForGameplayState(SBLevelSetGameplayStateModel gameplayState)
	{
		gameplayStateToTest = gameplayState;
		AddSelectableLabel("Do Test", new Vector3(-0.4f, -0.4f, 0f), BeginTestGameplayState, SBTextAlignment.Center, 0.5f);
	}

	private void BeginTestGameplayState(SF3DTextGameObject textObject)
	{
		SBMusicController.SharedInstance.MainMenuTappedNewGameOrContinueGame();
		((SBMainNavigationController)NavController).BeginTransitionFromMainMenuToGameplay(gameplayStateToTest);
	}

	/// <summary>
	/// Collects the letters of every added label, the logo's letters and the added icons, skipping
	/// null labels and icons. It reads brokenSpaceLogo, which the outro sets to null at its end.
	/// </summary>
	private List<GameObject> AllLetterGameObjects()
	{
		List<GameObject> back = new List<GameObject>();
		// get our letters
		foreach(SF3DTextGameObject textObject in AddedSubLabels)
		{
			if(textObject != null)
			{
				for(int i = 0;i < textObject.LetterGameObjectsCount(); ++i)
				{
					back.Add(textObject.LetterGameObjectAtIndex(i));
				}
			}
		}
		back.AddRange(brokenSpaceLogo.AllLetterGameObjects);
		foreach(GameObject addedIcon in addedIconGameObjects)
		{
			if(addedIcon != null)
			{
				back.Add(addedIcon);
			}
		}
		return back;
	}
	
	private void BeginLetterOutroAnimation(float delay)
	{
		// A positive delay is treated as leaving for the galaxy map. That path skips the initial
		// pop and final pop sounds and plays one lower-pitched pop as the letters start moving;
		// AnimateOut(0) gets the full sound sequence.
		StartCoroutine(co_BeginLetterOutroAnimation(delay, delay > 0));
	}
	
	private IEnumerator co_BeginLetterOutroAnimation(float delay, bool fromGalaxyMap)
	{
		foreach(SF3DTextGameObject textLabel in AddedSubLabels)
		{
			// When our letters are moving, letter highlighting is garbage
			if(textLabel != null && textLabel.HighlightAnimationIsActive())
			{
				textLabel.StopHighlightAnimation(true);
			}
		}

		yield return SFTimeController.WaitForSeconds(delay);

		if(!fromGalaxyMap)
		{
			// Make the ball "Pop" outwards
			brokenSpaceLogo.audioSource.clip = brokenSpaceLogo.initialPopAudioClip;
			brokenSpaceLogo.audioSource.time = 0.35f;
			brokenSpaceLogo.audioSource.volume = 0.65f;
			brokenSpaceLogo.audioSource.Play();
			brokenSpaceLogo.shockwaveOut.Play();
		}

		// The letters converge on the mini galaxy if one exists, otherwise on the logo's sphere.
		Vector3 worldAnimateToPos = Vector3.zero;
		if(miniGalaxy != null)
		{
			SFAnimatedValueDelegated miniGalaxyAnimation = new SFAnimatedValueDelegated(0, 1, animateOutDuration/2f, SBEaseType.EaseOutCubic, miniGalaxy.SetImplosionPerentage);
			AddAnimatedValue(miniGalaxyAnimation);

			SFAnimatedValueDelegated miniGalaxyAnimation2 = new SFAnimatedValueDelegated(1, 0.2f, aniamteOutDetonateDelay, SBEaseType.EaseOutCubic, miniGalaxy.SetEmissionPercentage);
			AddAnimatedValue(miniGalaxyAnimation2);

			HOTween.To(miniGalaxy.transform, animateOutDuration + animateOutDelayPercentage, new TweenParms().Prop("localScale", Vector3.one * animateOutScaleDownTo));

			worldAnimateToPos = miniGalaxy.transform.position;
		}
		else
		{
			worldAnimateToPos = brokenSpaceLogo.sphere.transform.position;
		}

		float outroDuration = animateOutDuration * 1.25f;
		float outroDetonateDelay = aniamteOutDetonateDelay * 1.25f;


		// The first pass finds the farthest letter, so that the second pass can scale each
		// letter's delay by its relative distance.
		float farthestDistSqr = 0f;
		foreach(GameObject letter in AllLetterGameObjects())
		{
			if(letter != null)
			{
				float sqrDist = SFMath.SquaredDistance(letter.transform.position, worldAnimateToPos);
				if(sqrDist > farthestDistSqr)
				{
					farthestDistSqr = sqrDist;
				}
			}
		}

		float farthestDist = Mathf.Sqrt(farthestDistSqr);
		SFInputController.SharedInstance.NavigationViewControllerDidBecomeActive(null);
		foreach(GameObject letter in AllLetterGameObjects())
		{
			if(letter != null)
			{

				float dist = Vector3.Distance(letter.transform.position, worldAnimateToPos);


				// Make all the letters fly to the centre of the ball
				Vector3 randomRot = new Vector3(SFMath.RandomNegToPos(180f), SFMath.RandomNegToPos(180f), SFMath.RandomNegToPos(180f));
				// Each letter moves to the target, shrinks to 0.07 scale and turns to a random
				// rotation; its delay comes from animateOutDelayPercentage and its relative
				// distance.
				HOTween.To(letter.transform, outroDuration, new TweenParms().Prop("position", worldAnimateToPos).Prop("localScale", Vector3.one * 0.07f).Prop("rotation", Quaternion.Euler(randomRot)).Ease(aniamteOutEaseType).Delay(animateOutDelayPercentage * (1f - dist/farthestDist)));
			}
		}
		
		if(fromGalaxyMap)
		{
			brokenSpaceLogo.audioSource.pitch = 0.8f;
			brokenSpaceLogo.audioSource.PlayOneShot(brokenSpaceLogo.initialPopAudioClip, 0.65f);
		}

		// With the defaults (outroDetonateDelay 1.0 s), the logo starts breaking after 0.2 s over
		// 0.7 s, the labels are hidden 1.0 s later, and the logo is released after a further 1 s.
		yield return SFTimeController.WaitForSeconds(outroDetonateDelay * 0.2f);

		// Break it into pieces, damnit!
		brokenSpaceLogo.BeginPeicesBreakAnimation(outroDetonateDelay * 0.7f);
		brokenSpaceLogo.shockwaveIn.Play();


		float popDelay = 0;
		yield return SFTimeController.WaitForSeconds(popDelay);

		if(!fromGalaxyMap)
		{
			brokenSpaceLogo.audioSource.pitch = 1.5f;
			brokenSpaceLogo.audioSource.PlayOneShot(brokenSpaceLogo.finalPopInAudio, brokenSpaceLogo.finalPopVolume);
		}
		yield return SFTimeController.WaitForSeconds(outroDetonateDelay - popDelay);

		
		foreach(SF3DTextGameObject textLabel in AddedSubLabels)
		{
			if(textLabel != null)
			{
				textLabel.gameObject.SetActive(false);
			}
		}

		yield return SFTimeController.WaitForSeconds(1f);

		// The logo goes back to the object cache, and the field is cleared so this controller no
		// longer uses it.
		brokenSpaceLogo.gameObject.SetActive(false);
		SBObjectCache.SharedInstance.DoneWithBrokenSpaceLogo(brokenSpaceLogo);
		brokenSpaceLogo = null;

		if(miniGalaxy != null)
		{
			miniGalaxy.DetonateGalaxy();
		}
	}
	
	/// <summary>
	/// Returns true at once; the outro keeps running in its coroutine after this returns.
	/// </summary>
	public override bool AnimateOut(float delay = 0)
	{

		BeginLetterOutroAnimation(delay);

		return true;
	}


	public override bool AllowNonEnabledResponderSelection()
	{
		// Responders that are not enabled can still be selected in this menu.
		return true;
	}

	public override bool AllowItemSelection()
	{
		// On Apple TV, selection stays blocked until the remote how-to prompt has been presented.
		if(SFEngineController.DeviceIsAppleTV() && !AppleTVPromptHasBeenCompletedNowOrPreviously())
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Passes a null label, which TappedNewGame never reads.
	/// </summary>
	public void ForceGoToNewGame()
	{
		TappedNewGame(null);
	}

}
