/*
 * Developer menu that shows build, graphics API and resolution info and offers actions that mark
 * the intro done or wipe saved data. Two invisible but tappable labels sit at the right edge. Each
 * acts only if the recently detected corner taps contain a given sequence: one pushes a nested
 * hidden developer screen, and the other, added only when SFDebug is enabled, temporarily unlocks
 * all locations. The hidden screen builds a scrollable grid of debug buttons. These send console
 * commands, change save data, push other developer screens or force resolutions through the shared
 * static ForceScreenAndVertexResolutionTo.
 */
using UnityEngine;
using System.Collections;

public class SBNavigationDeveloperViewController : SBNavigationOptionsBaseViewController
{
	public override void LoadView()
	{	
		AddLabelAutoAligned("Version: " + SBGameController.BuildVersion(true), SBTextAlignment.Center);
		AddLabelAutoAligned("Graphics API: " + SystemInfo.graphicsDeviceVersion, SBTextAlignment.Center);
		AddLabelAutoAligned("Resolution: " + Screen.width + " x " + Screen.height, SBTextAlignment.Center);
		AddSelectableLabelAutoAligned("Mark Intro Completed", TappedMarkIntroCompleted, SBTextAlignment.Center, 0.5f);
		AddSelectableLabelAutoAligned("Delete All Data", TappedDeleteAllData, SBTextAlignment.Center, 0.5f);
		
		// DisableAllRenderers hides the label while it stays selectable, giving an invisible tap
		// target at the lower right.
		AddSelectableLabel(" . . . . . l", new Vector3(0.45f, -0.475f, 0), TappedHiddenButton, SBTextAlignment.Center, 1 , 1, 0.5f).DisableAllRenderers();
		if (SFDebug.Enabled)
		{
			AddSelectableLabel(" . . . . . l", new Vector3(0.45f, 0.475f, 0), TappedUpperRightHiddenButton, SBTextAlignment.Center, 1 , 1, 0.5f).DisableAllRenderers();
		}	
	}
	
	void TappedMarkIntroCompleted(SF3DTextGameObject textLabel)
	{
		SBDataSaveController.SharedInstance.MarkGalaxyLocationAsCompleted(SBGalaxyLocationType.IntroSystemV2, SBLocationChallengeType.None);
		SBDataSaveController.SharedInstance.MarkPromptTypeAsPresented(SBOneTimePromptType.GalaxyMapIntro);
		LogInPlaceOfLabel("Intro Marked Completed", textLabel);
	}
	
	void TappedDeleteAllData(SF3DTextGameObject textLabel)
	{
		SBDataSaveController.SharedInstance.DeleteAllDataFromSavedFile();
		LogInPlaceOfLabel("Data Deleted", textLabel);
	}
	
	void TappedHiddenButton(SF3DTextGameObject textLabel)
	{
		// Acts only when the recent corner taps contain None, LowerLeft, LowerLeft, LowerRight;
		// any other tap does nothing.
		if (LastDetectedCornerTapsContainSequence(new SBCornerType[]{SBCornerType.None, SBCornerType.LowerLeft, SBCornerType.LowerLeft, SBCornerType.LowerRight}))
		{
			NavController.PushViewController<SBNavigationHiddenDeveloperViewController>(true);
		}
	}
	
	void TappedUpperRightHiddenButton(SF3DTextGameObject textLabel)
	{
		if (LastDetectedCornerTapsContainSequence(new SBCornerType[]{SBCornerType.UpperRight, SBCornerType.UpperRight}))
		{
			// Sets the data model's temporary unlock flag and shows a note. Nothing is written
			// through SBDataSaveController here.
			SBDataModelController.SharedInstance.temporarilyUnlockAllLocations = true;
			StartCoroutine(co_AddVisualNote("All locations temporarily unlocked"));
		}
	}
	
	void AddVisualNote(string noteToAdd)
	{
		StartCoroutine(co_AddVisualNote(noteToAdd));
	}
	
	IEnumerator co_AddVisualNote(string noteToAdd)
	{
		// Shows the note near the bottom, rotates it in over 0.3 s, holds it for 1.5 s via
		// WaitForRealSeconds, then animates it out. The label object itself is not destroyed here.
		SF3DTextGameObject noteLabel = AddNonSelectableLabel(noteToAdd, new Vector3(0, -0.4f, 0.1f), SBTextAlignment.Center, 0.6f, 1, 0.5f, SBUITextType.NormalMidBright);
		noteLabel.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.3f);
		yield return WaitForRealSeconds(1.5f);
		noteLabel.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, 0.3f);
	}
	
	/// <summary>
	/// Returns true only when the vertex grid controller was found and resized.
	/// Screen.SetResolution runs in fullscreen either way, so false still means a new screen
	/// resolution was requested.
	/// </summary>
	public static bool ForceScreenAndVertexResolutionTo(int width, int height)
	{
		// Looks the camera up by name; Unity appends "(Clone)" to instantiated prefab copies, so
		// this matches a runtime instance.
		GameObject vertexGameObject = GameObject.Find("VertexGridCamera(Clone)");
		SFScreenVertexGridController screenController = vertexGameObject != null ? vertexGameObject.GetComponent<SFScreenVertexGridController>() : null;
		bool screenControllerFound;
		if (screenController != null)
		{
			screenController.ForceToScreenSize(width, height);
			screenControllerFound = true;
		}
		else
		{
			screenControllerFound = false;
		}
		
		Screen.SetResolution(width, height, true);
		return screenControllerFound;
	}
	
	public class SBNavigationHiddenDeveloperViewController : SBNavigationOptionsBaseViewController
	{
		SFScrollView scrollView;
		/// <summary>
		/// Number of buttons added so far, which sets each new button's grid position.
		/// </summary>
		int labelsAdded;
		public override void LoadView()
		{	
			// The scroll view must exist before the AddLabelButton calls below, because each of
			// them adds its label to it.
			scrollView = SFScrollView.NewScrollViewOnGameObject(this.gameObject, 4);
			
			AddLabelButton("Kill ball", textLabel => {SBDebugController.SharedInstance.ConsoleDebugStringWasEntered("k");});
			AddLabelButton("Add ball", textLabel => {SBDebugController.SharedInstance.ConsoleDebugStringWasEntered("b");});
			AddLabelButton("Skip", textLabel => {SBDebugController.SharedInstance.ConsoleDebugStringWasEntered("s");});
			AddLabelButton("Unlock Cannon",  textLabel => {SBDataSaveController.SharedInstance.AddPurchasedUpgradeItem(SBUpgradeItemType.CannonUnlock, 0);});
			AddLabelButton("Switch Debug Mode", TappedSwitchDebug);
			AddLabelButton("Level Selector", textLabel => {NavController.PushViewController<SBDeveloperLevelSelectViewController>(true);});
			// Half and double are based on the current Screen size, so 1920x1080 becomes 960x540
			// or 3840x2160.
			AddLabelButton("Force Resolution to half", textLabel => {ForceScreenResolutionTo(Screen.width / 2, Screen.height / 2, textLabel);});
			AddLabelButton("Force Resolution to 2x", textLabel => {ForceScreenResolutionTo(Screen.width * 2, Screen.height * 2, textLabel);});
			AddLabelButton("Force Resolution to 1080p", ForceResolutionTo1080);
			AddLabelButton("Force Resolution to iPad Retina",  textLabel => {ForceScreenResolutionTo(2048, 1536, textLabel);});
			AddLabelButton("Test Rate Me",  textLabel => {Application.OpenURL("itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=APP_STORE_APP_ID&onlyLatestVersion=true&pageNumber=0&sortOrdering=1&type=Purple+Software");});
			
			// These buttons are added only when SFDebug is enabled, and they continue the same
			// grid after the ones above.
			if (SFDebug.Enabled)
			{
				AddLabelButton("Performance Level 1", TappedPerformanceLevel1);
				AddLabelButton("Performance Level 2", TappedPerformanceLevel2);
				AddLabelButton("Performance Level 3", TappedPerformanceLevel3);
				AddLabelButton("Enable Premium", TappedEnablePremium);
				AddLabelButton("Mark Intro Completed", UnlockFirstLevel);
				AddLabelButton("Unlock All Challenges", UnlockAllLevels);
				AddLabelButton("Add 1000 Ore", TappedAddOre);
				AddLabelButton("Unlock Level 1 Weapons", UnlockLevel1Weapons);
				AddLabelButton("Unlock All Weapon Levels", UnlockAllWeaponLevels);
				AddLabelButton("Paddle Input Tester", TappedPaddleInputTester);
				AddLabelButton("Loading Marketing Title", LoadMarkettingTitle);
				AddLabelButton("Switch Music Debug", SwitchMusicDebug);
				AddLabelButton("Force Resolution to 1080p", ForceResolutionTo1080);
				AddLabelButton("Force Resolution to 1440", ForceResolutionTo1440);
				AddLabelButton("Force Resolution to 1334", ForceResolutionTo1334);
				AddLabelButton("Force Resolution to 667", ForceResolutionTo667);
				AddLabelButton("Force Resolution to 1024",  textLabel => {ForceScreenResolutionTo(1024, 768, textLabel);});
				AddLabelButton("Force Resolution to 512",  textLabel => {ForceScreenResolutionTo(512, 384, textLabel);});
				AddLabelButton("Disable Music Controller",  textLabel => {SBMusicController.SharedInstance.ForceDisable();});
			}
		}

        void AddLabelButton(string labelText, DidSelectUIText onSelectCallback)
		{
			// Nine buttons per column, 0.1 apart from y = 0.35; the integer division moves each
			// ninth button to a new column one unit to the right. For example, button 12 lands at
			// x = 1, y = 0.05.
			float relativeYPosition = 0.35f - (((labelsAdded) % 9) * 0.1f);
			float relativeXPosition = (labelsAdded / 9);
			SF3DTextGameObject label = AddSelectableLabel(labelText, new Vector3(relativeXPosition, relativeYPosition, 0), onSelectCallback, SBTextAlignment.Center, 0.5f, 1, 0.5f, true);
			scrollView.AddSubview(label.gameObject);
			labelsAdded++;
		}
		
		void TappedGeneralTestSetup(SF3DTextGameObject textLabel)
		{
			SBDataSaveController.SharedInstance.GoToGeneralTestSetup();
		}

        void TappedAddOre(SF3DTextGameObject textLabel)
        {
            SBDataSaveController.SharedInstance.PlayerEarnedOre(1000);
        }
		
		void TappedSwitchDebug(SF3DTextGameObject textLabel)
		{
			// Flips debug mode by negating whether the debug console is currently accessible, then
			// lets the input controller run its debug handling.
			SBGameController.SharedInstance.SetGameDebugModeEnabled(!SBDebugController.SharedInstance.debugConsoleAccessible);
			SFInputController.SharedInstance.DoDebugLogic();
		}
		
		void TappedEnablePremium(SF3DTextGameObject textLabel)
		{
			SBDataSaveController.SharedInstance.SetPremiumModeToUnlocked();
		}
		
		void UnlockFirstLevel(SF3DTextGameObject textLabel)
		{
			SBDataSaveController.SharedInstance.MarkGalaxyLocationAsCompleted(SBGalaxyLocationType.IntroSystemV2, SBLocationChallengeType.None);
		}
		
		void UnlockLevel1Weapons(SF3DTextGameObject textLabel)
		{
			SBDataSaveController.SharedInstance.UnlockBaseWeapons();
		}
		
		void UnlockAllWeaponLevels(SF3DTextGameObject textLabel)
		{
			SBDataSaveController.SharedInstance.UnlockAllWeaponLevels();
		}
		
		void UnlockAllLevels(SF3DTextGameObject textLabel)
		{
			SBDataSaveController.SharedInstance.UnlockAllLevelsAndChallenges(false);
			// After unlocking, the intro location is also marked completed with the LevelChallenge
			// type.
			SBDataSaveController.SharedInstance.MarkGalaxyLocationAsCompleted(SBGalaxyLocationType.IntroSystemV2, SBLocationChallengeType.LevelChallenge);
		}
		
		void TappedPaddleInputTester(SF3DTextGameObject textLabel)
		{
			NavController.PushViewController<SBNavigationDeveloperPaddleInputTesterController>(true);
		}

        public void LoadMarkettingTitle(SF3DTextGameObject textLabel)
        {
            // Needs an object named _MainCamera carrying SBMainCameraController. The distant
            // background visuals and the navigation bar are then hidden.
            SBMainCameraController cameraController = GameObject.Find("_MainCamera").GetComponent<SBMainCameraController>();
            cameraController.backgroundVisualsController.activeDistantVisualsController.gameObject.SetActive(false);
            NavController.SetNavigationBarActive(false);
            
        }

        public void SwitchMusicDebug(SF3DTextGameObject textLabel)
        {
            SBMusicController.SharedInstance.SwitchMusicDebugView();
        }

        void TappedPerformanceLevel1(SF3DTextGameObject textLabel)
		{
			NavController.PushViewController<SBNavigationCreditsViewController>(true);
		}
		
		void TappedPerformanceLevel2(SF3DTextGameObject textLabel)
		{
			// The root lookup is used without a null check, so this requires the main menu to be
			// the navigation root.
			NavController.RootViewControllerIfOfType<SBNavigationMainMenuController>().SetupDebugTestForGameplayState(SBDataModelController.SharedInstance.DebugNewLevelSetGameplayState(SBGalaxyLocationType.SecondSystemMidcore));
		}
		
		void TappedPerformanceLevel3(SF3DTextGameObject textLabel)
		{
			NavController.RootViewControllerIfOfType<SBNavigationMainMenuController>().SetupDebugTestForGameplayState(SBDataModelController.SharedInstance.DebugNewLevelSetGameplayState(SBGalaxyLocationType.IntroSystemV2));
		}
		
		void ForceResolutionTo1080(SF3DTextGameObject textLabel)
		{
			ForceScreenResolutionTo(1920, 1080, textLabel);
		}
		
		void ForceResolutionTo1440(SF3DTextGameObject textLabel)
		{
			ForceScreenResolutionTo(2560, 1440, textLabel);
		}
		
		void ForceResolutionTo1334(SF3DTextGameObject textLabel)
		{
			ForceScreenResolutionTo(1334, 750, textLabel);
		}
		
		void ForceResolutionTo667(SF3DTextGameObject textLabel)
		{
			ForceScreenResolutionTo(667, 375, textLabel);
		}
		
		void ForceScreenResolutionTo(int width, int height, SF3DTextGameObject textLabel)
		{
			// The message reports only whether the vertex grid was resized; the screen resolution
			// was requested in both cases.
			if (SBNavigationDeveloperViewController.ForceScreenAndVertexResolutionTo(width, height))
			{
				LogInPlaceOfLabel("Vertex Res changed to " + width + "x" + height, textLabel);
			}
			else
			{
				LogInPlaceOfLabel("Vertex Res change failed", textLabel);
			}
		}
	}
}
