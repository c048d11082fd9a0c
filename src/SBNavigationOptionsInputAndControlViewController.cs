/*
 * Builds the input-and-control options screen and writes each control's value into
 * SBSettingsController. On Apple TV it shows only a tilt sensitivity slider and the Siri remote
 * visual. On iOS it shows four stacked rows: button layout, touch mode, touch sensitivity and tilt
 * sensitivity. Their titles, controls and laid-out Y positions are kept in parallel arrays so a
 * coroutine can fold the two touch rows away when the chosen layout has no touch input, and unfold
 * them when it does. Navigation state changes manage a nav bar Reset label, restore the background
 * gradient and, on Apple TV, save slider values when the screen is popped. Two nested controllers
 * show the stored sensitivity values and a tilt mode chooser with a description.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class SBNavigationOptionsInputAndControlViewController : SBNavigationOptionsSiriRemoteVisualViewController
{
	private SF3DUISlider touchSlider;
	private SF3DUISlider tiltSlider;
	private SF3DUIMultiSelector touchModeSelector;
	private SF3DUIMultiSelector buttonLayoutSelector;
	private SF3DTextGameObject touchDisabledLabel;
	/// <summary>
	/// Set when a layout change made outside main navigation switches the background gradient, so
	/// the gradient is switched once per visit and restored when the view leaves.
	/// </summary>
	private bool haveLightenedBackground;

	/// <summary>
	/// These three arrays are indexed 0..3 in the order button layout, touch mode, touch
	/// sensitivity, tilt sensitivity, and are filled only on iOS; the Y positions are the original
	/// laid-out rows used as tween targets.
	/// </summary>
	private SF3DTextGameObject[] cellTitles;
	private MonoBehaviour[] cellControls;
	private float[] cellYPositions;
	/// <summary>
	/// Holds the target state of the last fold or unfold, so layout changes can tell whether an
	/// animation is needed.
	/// </summary>
	private bool touchOptionsAreVisible;

	/// <summary>
	/// Created lazily on the first push-in or pop-in and cleared on pop-out, so a return from a
	/// pushed child reuses the same label.
	/// </summary>
	private SF3DTextGameObject upperRightResetButton;

	public SBNavigationOptionsInputAndControlViewController() : base()
	{
	}
	
	public override void LoadView ()
	{
		if (SFEngineController.DeviceIsAppleTV())
		{
			LoadtvOSView();
		}
		else
		{
			LoadiOSView();
		}
	}

	void LoadtvOSView()
	{
		float maxWidth = 0.85f;
		
		// The tilt key depends on the current device, so each device keeps its own tilt
		// sensitivity.
		tiltSlider = AddNewUISliderCell("Tilt Sensitivity", SBSettingsController.SettingsValueForKey(SBSettingsController.SettingFloatTiltSensitivityKeyForCurrentDevice()), TiltSensitivitySliderChanged, TiltSensitivitySliderFinishedChanging, maxWidth, 16f/14f);
		if (IsInMenuNavigation())
		{
			AddSelectableLabel("Test Out", new Vector3(-0.3150f, -0.3565217f, 0f), TappedTryOut, SBTextAlignment.Center, 0.6435f, 1f, 0.5f, true, 1f);
		}
		SetupSiriControllerVisual(SBSiriControllerHowToSetupType.FullControlsList);
	}

	void LoadiOSView()
	{
		float maxWidth = 0.85f;
		
		buttonLayoutSelector = AddNewUIMultiSelectionCell("Button Layout", ButtonLayoutTypeUpdatedValue, maxWidth, 0.44f, SBSettingsController.SettingsValueForKey(SBSettingsIntKeys.ButtonLayoutType),
		                                                  new string[]{"Upper Left", "Upper Right", "Upper Left Flipped", "Upper Right Flipped", "Middle Sides", "Lower Corners", "Middle Sides Flipped", "Lower Corners Flipped"});
		
		touchModeSelector = AddNewUIMultiSelectionCell("Touch Input Mode", TouchInputTypeUpdatedValue, maxWidth, 0.515f, SBSettingsController.SettingsValueForKey(SBSettingsIntKeys.TouchInputType),
		                                               new string[]{"Bottom Wide", "Lower Right Corner"});
		
		touchSlider = AddNewUISliderCell("Touch Sensitivity", SBSettingsController.SettingsValueForKey(SBSettingsFloatKeys.TouchInputSensitivity), TouchSensitivitySliderChanged, TouchSensitivitySliderFinishedChanging, maxWidth, 16f/14f);
		
		tiltSlider = AddNewUISliderCell("Tilt Sensitivity", SBSettingsController.SettingsValueForKey(SBSettingsController.SettingFloatTiltSensitivityKeyForCurrentDevice()), TiltSensitivitySliderChanged, TiltSensitivitySliderFinishedChanging, maxWidth, 16f/14f);
		
		// These snapshots must be taken right after the rows are laid out and before the coroutine
		// at the end of this method, which reads and moves these transforms.
		cellControls = new MonoBehaviour[] {buttonLayoutSelector, touchModeSelector, touchSlider, tiltSlider};
		cellTitles = new SF3DTextGameObject[] {buttonLayoutSelector.optionalTitleLabel, touchModeSelector.optionalTitleLabel, touchSlider.optionalTitleLabel, tiltSlider.optionalTitleLabel};
		cellYPositions = new float[]{buttonLayoutSelector.transform.localPosition.y, touchModeSelector.transform.localPosition.y, touchSlider.transform.localPosition.y, tiltSlider.transform.localPosition.y};
		
		if (IsInMenuNavigation())
		{
			AddSelectableLabel("Test Out", new Vector3(-0.3105f, -0.3565217f, 0f), TappedTryOut, SBTextAlignment.Center, 0.585f, 1f, 0.5f, true, 1f);
		}
		else
		{
			AddSelectableLabel("Reset", new Vector3(-0.3105f, -0.3565217f, 0f), TappedReset, SBTextAlignment.Center, 0.5265f, 1f, 0.5f, true, 1f);
		}

		// Outside menu navigation the Tilt Modes label is narrowed, for example 0.49725 * 0.9 =
		// 0.447525 instead of 0.49725.
		float tutorialButtonXScale = (IsInMenuNavigation() ? 1f : 0.9f);
		AddSelectableLabel("Tilt Modes", new Vector3(0.3105f, -0.3565217f, 0f), TappedAboutTilt, SBTextAlignment.Center, 0.49725f * tutorialButtonXScale, 1f, 0.5f, true, 0.5f);
		
		touchDisabledLabel = AddNonSelectableLabel("This layout is tilt mode only\n(touch movement is disabled)", Vector3.zero, SBTextAlignment.Center, 0.4212f, 1f, 0.5f, SBUITextType.NormalMidBright);
		// Centred vertically between the touch and tilt sliders, which is where the collapsed rows
		// leave empty space.
		touchDisabledLabel.transform.localPosition = new Vector3(0f, (touchSlider.transform.localPosition.y + tiltSlider.transform.localPosition.y)/2, touchSlider.transform.localPosition.z);
		
		touchDisabledLabel.SetMaterialMainColor(Color.black);

		// Non-animated, so the layout matching the current button setting is applied with a
		// zero-length tween at load.
		StartCoroutine(co_SetTouchOptionsToVisibleAnimated(SBSettingsController.CurrentButtonLayoutSupportTouchInput(), animated : false));
	}
	
	public override void ViewNavigationStateWillChange (SFNavigationViewControllerState viewState, bool animated)
	{
		base.ViewNavigationStateWillChange (viewState, animated);
		
		// Restores the gradient that ButtonLayoutTypeUpdatedValue changed, and resets the flag so
		// the next visit can change it again.
		if (viewState == SFNavigationViewControllerState.PopOut || viewState == SFNavigationViewControllerState.PushOut)
		{
			if (haveLightenedBackground)
			{
				NavController.SetUICameraGradientTypeOverDuration(SFBackgroundGradientType.Paused, 0.3f);
				haveLightenedBackground = false;
			}

		}
		
		// The nav bar Reset label exists only on iOS in main navigation; elsewhere Reset is one of
		// the in-view labels.
		if (IsInMenuNavigation() && !SFEngineController.DeviceIsAppleTV())
		{
			if (viewState == SFNavigationViewControllerState.PushIn || viewState == SFNavigationViewControllerState.PopIn)
			{
				if (upperRightResetButton == null)
				{
					upperRightResetButton = AddSelectableLabel("Reset", Vector3.zero, TappedReset, SBTextAlignment.Center, 0.3978f, 1f, 0.5f, true, 1f);
					NavController.SetNavBarRightItem(upperRightResetButton.gameObject);
					upperRightResetButton.transform.localPosition = new Vector3(7.73f, 4.46f, 0f);
					upperRightResetButton.transform.localRotation = Quaternion.identity;
				}
				
				upperRightResetButton.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, TransitionAnimationDuration, null, true, SFTimeType.Menu, false);
			}
			
			if (viewState == SFNavigationViewControllerState.PopOut || viewState == SFNavigationViewControllerState.PushOut)
			{
				if (upperRightResetButton != null)
				{
					// On push-out the label only animates away, because a later pop-in animates it
					// back; on pop-out it is destroyed after one second and removed from the nav
					// bar.
					if (viewState == SFNavigationViewControllerState.PushOut)
					{
						upperRightResetButton.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, TransitionAnimationDuration, null, true, SFTimeType.Menu, false);
						
					}
					else if (viewState == SFNavigationViewControllerState.PopOut)
					{
						Destroy(upperRightResetButton.gameObject, 1);
						NavController.SetNavBarRightItem(null);
						upperRightResetButton = null;
					}
				}
			}
				
		}

		// Tilt changes are saved only when a slider finishes, so on Apple TV the current values
		// are saved on pop; touchSlider is never created there, which is why it is null-checked.
		if (viewState == SFNavigationViewControllerState.PopOut && SFEngineController.DeviceIsAppleTV())
		{
			if (tiltSlider != null)
			{
				TiltSensitivitySliderFinishedChanging(tiltSlider.CurrentValue(), tiltSlider);
			}

			if (touchSlider != null)
			{
				TouchSensitivitySliderFinishedChanging(touchSlider.CurrentValue(), touchSlider);
			}
		}
	}

	/// <summary>
	/// First both touch rows and the tilt-only label are activated so that either set can tween.
	/// The flag is set at once, so a second layout change during the animation compares against the
	/// new target.
	/// </summary>
	IEnumerator co_SetTouchOptionsToVisibleAnimated(bool toVisible, bool animated = true)
	{
		float animationDuration = (animated ? .5f : 0f);
		SetTouchOptionsToVisible(!toVisible, forceAllEnabled : true);
		touchOptionsAreVisible = toVisible;

		if (toVisible)
		{
			// Unfolding sends rows 1 to 3 back to their stored Y. The touch rows rotate from -90
			// to 0 and grow, while the label rotates from 0 to -90 and shrinks.
			for (int i = 1; i < 4; i++)
			{
				MoveTransformsToYPosition(cellTitles[i].transform, cellControls[i].transform, cellYPositions[i], animationDuration);
			}

			RotateTransforms(cellTitles[1].transform, cellControls[1].transform, -90f, 0f, animationDuration);
			RotateTransforms(cellTitles[2].transform, cellControls[2].transform, -90f, 0f, animationDuration);
			RotateTransforms(touchDisabledLabel.transform, touchDisabledLabel.transform, 0f, -90f, animationDuration);
		}
		else
		{
			// Folding squeezes the touch rows between rows 0 and 1 as they shrink, and moves the
			// tilt row up into row 1's place. For example, with row 0 at 0.3 and row 1 at 0.1,
			// they go to about 0.233, 0.167 and 0.1.
			MoveTransformsToYPosition(cellTitles[1].transform, cellControls[1].transform, Mathf.Lerp(cellYPositions[0], cellYPositions[1], 0.333f), animationDuration);
			MoveTransformsToYPosition(cellTitles[2].transform, cellControls[2].transform, Mathf.Lerp(cellYPositions[0], cellYPositions[1], 0.667f), animationDuration);
			MoveTransformsToYPosition(cellTitles[3].transform, cellControls[3].transform, cellYPositions[1], animationDuration);
			
			RotateTransforms(cellTitles[1].transform, cellControls[1].transform, 0f, 90f, animationDuration);
			RotateTransforms(cellTitles[2].transform, cellControls[2].transform, 0f, 90f, animationDuration);
			RotateTransforms(touchDisabledLabel.transform, touchDisabledLabel.transform, -90f, 0f, animationDuration);
		}

		yield return WaitForRealSeconds(animationDuration);
		// After the tween time, whichever set ended at scale 0 is deactivated.
		SetTouchOptionsToVisible(toVisible, forceAllEnabled : false);
	}

	/// <summary>
	/// The tilt-only label is active when the touch rows are hidden and inactive when they are
	/// shown; forceAllEnabled keeps both sets active.
	/// </summary>
	void SetTouchOptionsToVisible(bool toVisible, bool forceAllEnabled = false)
	{
		touchDisabledLabel.gameObject.SetActive(!toVisible || forceAllEnabled);

		touchModeSelector.gameObject.SetActive(toVisible || forceAllEnabled);
		touchModeSelector.optionalTitleLabel.gameObject.SetActive(toVisible || forceAllEnabled);
		touchSlider.gameObject.SetActive(toVisible || forceAllEnabled);
		touchSlider.optionalTitleLabel.gameObject.SetActive(toVisible || forceAllEnabled);

		touchOptionsAreVisible = toVisible;
	}

	void MoveTransformsToYPosition(Transform tA, Transform tB, float yPosition, float duration)
	{
		// An independent update lets the DOTween tween ignore Time.timeScale, so it still plays
		// while the game is paused.
		tA.DOLocalMoveY(yPosition, duration).SetUpdate(isIndependentUpdate : true);
		tB.DOLocalMoveY(yPosition, duration).SetUpdate(isIndependentUpdate : true);
	}

	/// <summary>
	/// Snaps both transforms to the start angle, then tweens the X rotation. The scale target comes
	/// from the start angle: starting at 0 means rotating away, so the scale goes to 0; any other
	/// start angle scales up to 1.
	/// </summary>
	void RotateTransforms(Transform tA, Transform tB, float fromXRotation, float toXRotation, float duration)
	{
		Quaternion fromQ = Quaternion.Euler(fromXRotation, 0f, 0f);
		tB.transform.localRotation = fromQ;
		tA.localRotation = fromQ;
		tA.DOLocalRotate(new Vector3(toXRotation, 0f, 0f), duration).SetUpdate(isIndependentUpdate : true);
		tB.DOLocalRotate(new Vector3(toXRotation, 0f, 0f), duration).SetUpdate(isIndependentUpdate : true);

		tA.DOScale(fromXRotation == 0f ? 0 : 1, duration).SetUpdate(isIndependentUpdate : true);
		tB.DOScale(fromXRotation == 0f ? 0 : 1, duration).SetUpdate(isIndependentUpdate : true);
	}

	bool IsInMenuNavigation()
	{
		// True only in the main menu flow; a null MainNavController counts as being in game.
		return MainNavController != null && MainNavController.GameState == SBMainGameState.MainNavigation;
	}

	void TouchInputTypeUpdatedValue (int selectedIndex, string selectedText, SF3DUIMultiSelector multiSelector)
	{
		SBSettingsController.SetSettingsValueForKey(SBSettingsIntKeys.TouchInputType, selectedIndex, SBSettingsValueSaveMode.SaveToDiskIfChanged);
	}

	void ButtonLayoutTypeUpdatedValue (int selectedIndex, string selectedText, SF3DUIMultiSelector multiSelector)
	{

		// Applies only in game and only once until the view leaves.
		if (!IsInMenuNavigation() && !haveLightenedBackground)
		{
			NavController.SetUICameraGradientTypeOverDuration(SFBackgroundGradientType.FlatDarkQuater, 0.3f);
			haveLightenedBackground = true;
		}

		SBSettingsController.SetSettingsValueForKey(SBSettingsIntKeys.ButtonLayoutType, selectedIndex, SBSettingsValueSaveMode.SaveToDiskIfChanged);

		// An animation starts only when the new layout's touch support differs from what is
		// currently shown, so selecting another touch layout changes no rows.
		if (touchOptionsAreVisible && !SBSettingsController.CurrentButtonLayoutSupportTouchInput())
		{
			StartCoroutine(co_SetTouchOptionsToVisibleAnimated(false, animated : true));
		}
		else if (!touchOptionsAreVisible && SBSettingsController.CurrentButtonLayoutSupportTouchInput())
		{
			StartCoroutine(co_SetTouchOptionsToVisibleAnimated(true, animated : true));
		}
	}

	void TouchSensitivitySliderChanged (float newValue, SF3DUISlider uiSlider)
	{
		// Dragging updates the value live without writing to disk; the finished callback below
		// forces the save.
		SBSettingsController.SetSettingsValueForKey(SBSettingsFloatKeys.TouchInputSensitivity, newValue, SBSettingsValueSaveMode.DoNotSaveToDisk);
	}

	void TouchSensitivitySliderFinishedChanging (float newValue, SF3DUISlider uiSlider)
	{
		SBSettingsController.SetSettingsValueForKey(SBSettingsFloatKeys.TouchInputSensitivity, newValue, SBSettingsValueSaveMode.ForceSaveToDisk);
	}

	/// <summary>
	/// Left empty; tilt sensitivity is stored only when the drag finishes.
	/// </summary>
	void TiltSensitivitySliderChanged (float newValue, SF3DUISlider uiSlider)
	{
	}

	void TiltSensitivitySliderFinishedChanging (float newValue, SF3DUISlider uiSlider)
	{
		SBSettingsController.SetSettingsValueForKey(SBSettingsController.SettingFloatTiltSensitivityKeyForCurrentDevice(), newValue, SBSettingsValueSaveMode.ForceSaveToDisk);
	}

	void TappedTryOut (SF3DTextGameObject textLabel)
	{
		NavController.BeginMenuQuickPlay(this, new SBMenuQuickPlayOptions(1));
	}
	
	void TappedAboutTilt (SF3DTextGameObject textLabel)
	{
		NavController.PushViewController<SBNavigationOptionsAboutTiltModeViewController>(true);
	}
	
	/// <summary>
	/// Reset is reachable only from iOS paths, where all four controls exist, so none of these
	/// fields is null here.
	/// </summary>
	void TappedReset (SF3DTextGameObject textLabel)
	{
		touchSlider.SetSliderValue(SBSettingsController.DefaultSettingsValueForKey(SBSettingsFloatKeys.TouchInputSensitivity), true, true, false);
		tiltSlider.SetSliderValue(SBSettingsController.DefaultSettingsValueForKey(SBSettingsController.SettingFloatTiltSensitivityKeyForCurrentDevice()), true, true, false);
		touchModeSelector.SetSelectedIndex(SBSettingsController.DefaultSettingsValueForKey(SBSettingsIntKeys.TouchInputType), true, true);
		buttonLayoutSelector.SetSelectedIndex(SBSettingsController.DefaultSettingsValueForKey(SBSettingsIntKeys.ButtonLayoutType), true, true);
	}

	public override float PostScaledSelectedItemScale (float originalScaleIn)
	{
		// Halves the enlargement applied to the selected item, for example 1.2 becomes 1.1 and 1.0
		// stays 1.0.
		return 1f + (originalScaleIn - 1f) * 0.5f;
	}

	public override Vector2 NavigationMoveSelectionSecondaryMinimumDelta()
	{
		return new Vector2(2f, 0.25f);
	}


	
	/// <summary>
	/// Shows the stored touch and tilt sensitivity as text, read once when the view loads.
	/// </summary>
	class SBNavigationHiddenSettingsValuesViewController : SBNavigationOptionsBaseViewController
	{
		public SBNavigationHiddenSettingsValuesViewController() : base()
		{
		}
		
		public override void LoadView ()
		{
			AddNonSelectableLabel("Touch Input Sensitivity: " + SBSettingsController.SettingsValueForKey(SBSettingsFloatKeys.TouchInputSensitivity), new Vector3(0f, 0.15f, 0f), SBTextAlignment.Center, 0.5f, 1f, 0.5f, SBUITextType.NormalMidBright);
			AddNonSelectableLabel("Tilt Input Sensitivity: " + SBSettingsController.SettingsValueForKey(SBSettingsController.SettingFloatTiltSensitivityKeyForCurrentDevice()), new Vector3(0f, -0.15f, 0f), SBTextAlignment.Center, 0.5f, 1f, 0.5f, SBUITextType.NormalMidBright);
		}
	}

	/// <summary>
	/// Lets the player choose the iOS tilt input mode and explains the chosen mode; option index 0
	/// is Gravity and 1 is Orientation.
	/// </summary>
	class SBNavigationOptionsAboutTiltModeViewController : SBNavigationOptionsBaseViewController
	{
		private SF3DTextGameObject currentDescriptionString;

		public SBNavigationOptionsAboutTiltModeViewController() : base()
		{
		}

		public override string Title
		{
			get
			{
				return "Tilt Modes";
			}
		}
		
		public override void LoadView ()
		{
			AddNewUIMultiSelectionCell("Tilt Input Mode", TiltInputTypeUpdatedValue, 0.9f, 0.65f, SBSettingsController.SettingsValueForKey(SBSettingsIntKeys.TiltInputType_iOS), new string[]{"Gravity", "Orientation"});

			UpdateDescriptionString();
		}

		void UpdateDescriptionString()
		{
			// When replacing a description, the old label scales out and deactivates itself on
			// completion while the new one scales in; on first load the label appears without
			// animation.
			bool createdStringPreviously = false;

			if (currentDescriptionString != null)
			{
				currentDescriptionString.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, 0.1f, currentDescriptionString.SetTextGameObjectActiveToFalse, true, SFTimeType.Menu, false);
				createdStringPreviously = true;
			}

			string descriptionString;
			if (SBSettingsController.CurrentTiltModeIsGravity())
			{
				descriptionString = "Gravity tilt mode will always stay centered with the downward direction and does not need to be re-centered.\nThis mode works well while standing and sitting but in other positions orientation tilt mode may be easier to use.";
			}
			else
			{
				descriptionString = "Orientation tilt mode can be used with your device facing any direction.\nIt auto re-centers itself right before each level begins, when returning from pause, and can be manually recentered by tapping the bottom of the screen.";
			}

			float maxWidth = 0.38f;
			
			// The text is wrapped to 42 characters per line before being laid out with the concave
			// curve.
			currentDescriptionString = AddNonSelectableLabel(SFDotNetExtensions.StringWordWrappedToMaxLength(descriptionString, 42), new Vector3(0f, -0.1f, 0f), SBTextAlignment.Center, maxWidth, 1f, 0.5f, SBUITextType.NormalMidBright).ApplyConcavity(-120.5f, 0f, -8f);
			
			// When the text parent has exactly five children, the first two are placed at local Y
			// -0.58 and the other three at 0.58, overriding their laid-out positions.
			if (currentDescriptionString.MainTextParentGameObject.transform.childCount == 5)
			{
				for (int i = 0; i < 5; i++)
				{
					currentDescriptionString.MainTextParentGameObject.transform.GetChild(i).localPosition = new Vector3(0f, (i < 2) ? -0.58f : 0.58f, 0f);
				}
			}
			
			if (createdStringPreviously)
			{
				currentDescriptionString.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.1f, null, true, SFTimeType.Menu, false);
			}
		}

		void TiltInputTypeUpdatedValue (int selectedIndex, string selectedText, SF3DUIMultiSelector multiSelector)
		{
			// The setting must be written before the refresh, because UpdateDescriptionString
			// reads the current tilt mode back from SBSettingsController.
			SBSettingsController.SetSettingsValueForKey(SBSettingsIntKeys.TiltInputType_iOS, selectedIndex, SBSettingsValueSaveMode.SaveToDiskIfChanged);
			UpdateDescriptionString();
		}
	}
}
