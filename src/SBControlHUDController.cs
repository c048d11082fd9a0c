/*
 * Lays out and animates the in-game control HUD. It places the cannon, missile and pause buttons
 * for the chosen button layout and screen aspect ratio, passes matching touch regions to
 * SBGameController, and shows, hides and presses those items over set durations. Start applies the
 * stored layout. Each frame, Update pulses the near-death overlay, animates the tilt re-center
 * prompt, and, while paused, swaps in a changed layout setting through a hide, rearrange and show
 * coroutine. SetUIColoring clones the shared materials and tints them, and weapon icons built
 * later take those clones. The mainButtonsAreVisible flag gates press feedback and fades the
 * near-death overlay.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class SBControlHUDController : SFUnityMonoBehaviour
{
	/// <summary>
	/// X positions for the console layout. In SetupForButtonLayoutType the first button slot takes
	/// the second value and the second slot takes the first. ShowAllButtons reuses them to move the
	/// missile button into the cannon's slot when the cannon is left out.
	/// </summary>
	private const float kConsoleUpperLeftFirstXPosition = -4.188f;
	private const float kConsoleUpperLeftSecondXPosition = -3.288f;

	/// <summary>
	/// Seconds used by BecomePressed and by the BecomeVisible call on release in the
	/// Set*ButtonPressed methods.
	/// </summary>
	public float PressDuration = 0.08f;
	public float HideDuration = 0.4f;
	/// <summary>
	/// Also used as the hide duration in SetTopBarVisible(false), so the top bar hides over this
	/// time, not HideDuration.
	/// </summary>
	public float ShowDuration = 0.6f;
	public float SecondButtonDelayPercentage = 0.25f;
	public float ButtonSwitchDuration = 0.5f;
	/// <summary>
	/// End-of-level top bar timings. levelEndIridiumDelay is split: half of it before the iridium
	/// count, then 0.67 or 0.5 of it before the high score update.
	/// </summary>
	public float levelEndTopBarInDelay = 0.25f;
	public float levelEndHighScoreDelay = 0.15f;
	public float levelEndIridiumDelay = 0.5f;
	public float levelEndLastWaitDuration = 1.0f;
	
	/// <summary>
	/// Timings for _BeginTopBarScoreResetSequence only. With the defaults the bar appears 0.95s in
	/// and hides again 2.3s in.
	/// </summary>
	public float levelGameOverTopBarInStartDelay = 0.95f;
	public float levelGameOverLastWaitDuration = 1.2f;

	/// <summary>
	/// ApplyTiltEffect yaws the HUD by percentage × 2 × this value, so full effect at 1.5 is 3
	/// degrees.
	/// </summary>
	public float tiltStrengthValue = 1.5f;

	public SBControlHUDButtonController CannonButton;
	public SBControlHUDButtonController MissileButton;
	public SBControlHUDButtonController PauseButton;
	/// <summary>
	/// Optional; SetUIColoring gives it HighlightIconMaterial only when it is assigned.
	/// </summary>
	[SerializeField] private MeshRenderer pauseButtonHighlightRenderer;
	public SBControlHUDTopInfoController TopInfoBar;
	public SBControlHUDTouchInputBarController TouchInputBar;
	/// <summary>
	/// Indexed by (int)SBWeaponType - 1. createdWeaponIcons is a cache of the same length, filled
	/// lazily with one instance per slot that is then reused.
	/// </summary>
	public SBWeaponIconController[] WeaponIconPrefabs;
	private SBWeaponIconController[] createdWeaponIcons;
		
	public SFVertexGradientColorController nearDeathGradientQuad;
	/// <summary>
	/// Zero means the indicator is inactive; UpdateNearDeathIndicator runs only while this is
	/// positive.
	/// </summary>
	private float nearDeathIndicatorStartTime;
	/// <summary>
	/// A request to stop. It takes effect only on a frame where the pulsing overlay has become
	/// inactive.
	/// </summary>
	private bool nearDeathIndicatorShouldEnd;
	/// <summary>
	/// Moves toward 1 while the main buttons are visible and toward 0 otherwise, and scales the
	/// near-death alpha. It changes only while the indicator is active.
	/// </summary>
	public float mainButtonsHiddenScalar = 1f;

	/// <summary>
	/// Replaced by a per-instance clone in SetUIColoring; icons created afterwards receive the
	/// clone.
	/// </summary>
	public Material IconMaterial; // Both charged and normal cannons
	public Material HighlightIconMaterial; // The icon on the pause button and top score symbol
	public Material GlassBgMaterial;
	
	public SFVertexGradientColorController tiltRecenterButtonGlassQuad;
	/// <summary>
	/// The re-center prompt is scaled, rotated and toggled as a whole through this parent of the
	/// glass quad.
	/// </summary>
	private Transform tiltRecenterButtonHolder { get { return tiltRecenterButtonGlassQuad.transform.parent; } }
	private SF3DTextGameObject tiltRecenterButtonText;
	public bool shouldShowRecenterTiltButton { get; private set; }
	public float lastShowingRecenterButtonTime { get; private set; }

	/// <summary>
	/// Read by other objects that need the HUD color; assigned only in SetUIColoring.
	/// </summary>
	public Color currentUIColoring { get; private set; } // Set later by other class	
	
	public bool showAllOnStart;
	/// <summary>
	/// The layout actually applied, after the console override. UpdateLayoutDidChangeDetection
	/// compares it with the setting to spot changes; it skips the console, whose forced layout
	/// would otherwise differ from the setting.
	/// </summary>
	private SBButtonLayoutType lastSetLayoutType;
	/// <summary>
	/// Captured the first time the 4:3 branch runs, so later layout changes offset from the
	/// original position instead of stacking offsets.
	/// </summary>
	private Vector3? topInfoBarBaseLocalPosition;
	/// <summary>
	/// Gates the Set*ButtonPressed methods and drives mainButtonsHiddenScalar.
	/// </summary>
	private bool mainButtonsAreVisible = false;
	
	/// <summary>
	/// Non-null while a layout swap is running, which stops a second swap from starting; the
	/// coroutine clears it at its end.
	/// </summary>
	private Coroutine changeButtonLayoutCoroutine;
	
	/// <summary>
	/// Created on first AddBonusNameText; the Clear methods destroy its entries and empty it.
	/// </summary>
	private List<SF3DTextGameObject> addedBonusTextGameObjs;
	
	/// <summary>
	/// Left and Right are aliases with the same values as AnimateLeft and AnimateRight.
	/// SwitchWeaponButtonToWeaponType tests only AnimateLeft, so any other non-None value animates
	/// with the right-hand direction.
	/// </summary>
	public enum ButtonAnimateType
	{
		None,
		AnimateLeft,
		AnimateRight,
		Left = AnimateLeft,
		Right = AnimateRight
	}
	
	void Awake() 
	{
		// Sized in Awake so the cache exists before Start or any weapon switch uses it.
		createdWeaponIcons = new SBWeaponIconController[WeaponIconPrefabs.Length];
	}
	
	void Start() 
	{
		var buttonLayoutType = (SBButtonLayoutType)SBSettingsController.SettingsValueForKey(SBSettingsIntKeys.ButtonLayoutType);
		SetupForButtonLayoutType(buttonLayoutType);
		
		// Hidden through the parameterless BecomeHidden overloads; TouchInputBar is not touched
		// here.
		if (showAllOnStart == false)
		{
			mainButtonsAreVisible = false;
			CannonButton.BecomeHidden();
			MissileButton.BecomeHidden();
			PauseButton.BecomeHidden();
			TopInfoBar.BecomeHidden();
		}
		else
		{
			mainButtonsAreVisible = true;
		}
	}
	
	/// <summary>
	/// The three per-frame tasks are independent of one another; the layout check starts a
	/// coroutine rather than relaying out inline.
	/// </summary>
	void Update()
	{
		UpdateNearDeathIndicator();
		UpdateTiltRecenterButtonVisual();
		UpdateLayoutDidChangeDetection();
	}
	
	/// <summary>
	/// Positions and scales both weapon buttons and the pause button from hand-tuned values for
	/// 4:3, 3:2, or 16:9 and wider screens. It then sends four touch regions to SBGameController
	/// and, on the console, overrides the button transforms. Flipped layouts swap which weapon
	/// takes the first slot; UpperRight layouts mirror the touch regions.
	/// </summary>
	private void SetupForButtonLayoutType(SBButtonLayoutType buttonLayoutType)
	{
		// The override happens before lastSetLayoutType is stored, so on the console the stored
		// layout is MiddleSides whatever the setting says.
		if (ShouldUseAppleTVUserInterface())
		{
			// The controller layout currently only works for this.
			buttonLayoutType = SBButtonLayoutType.MiddleSides;
		}
		
		var aspectRatio = SFEngineController.AspectRatioTypeForCurrentScreen();
		
		// The same fixed region is used for every layout and ratio.
		SFRectSides fixedTouchBounds = new SFRectSides(0f, 1f, 0.4f, 0.0f);
		// Regular baseline touch bounds for most layouts
		SFRectSides lowerTouchBounds = new SFRectSides(0f, 0.125f, 0.25f, 0.0f);
		// Stays zero until a ratio branch sets it; only LowerCorners layouts copy it into
		// lowerTouchBounds.
		SFRectSides lowerCornerBounds = SFRectSides.zero;
		SFRectSides upperTouchBounds = SFRectSides.zero;
		
		// Remains zero if the layout matches none of the three branches below.
		SFRectSides touchBoundsToUse = SFRectSides.zero;
		
		// True for MiddleSides and LowerCorners variants. SetTouchInputBounds receives its
		// negation, so that argument is true exactly for the upper corner layouts.
		bool useLowerBaseline = (buttonLayoutType == SBButtonLayoutType.MiddleSides || buttonLayoutType == SBButtonLayoutType.LowerCorners
			|| buttonLayoutType == SBButtonLayoutType.MiddleSidesFlipped || buttonLayoutType == SBButtonLayoutType.LowerCornersFlipped);
		
		lastSetLayoutType = buttonLayoutType;
		
		// Mirrors the pause button vertically for lower-corner layouts; in 4:3 its y becomes
		// -2.331013 × -1 = 2.331013.
		int BASELINE_SIGN_VALUE = (buttonLayoutType == SBButtonLayoutType.LowerCorners || buttonLayoutType == SBButtonLayoutType.LowerCornersFlipped) ? -1 : 1;
		
		// Unflipped layouts put the missile button first and the cannon second; flipped layouts
		// reverse this.
		bool baseIsFlipped = (buttonLayoutType == SBButtonLayoutType.LowerCornersFlipped || buttonLayoutType == SBButtonLayoutType.MiddleSidesFlipped
			|| buttonLayoutType == SBButtonLayoutType.UpperLeftFlipped || buttonLayoutType == SBButtonLayoutType.UpperRightFlipped);
		
		// True only for UpperRight variants. It selects right-side placement, smaller scales and
		// mirrored touch regions.
		bool isUpperValue = (buttonLayoutType == SBButtonLayoutType.UpperRight || buttonLayoutType == SBButtonLayoutType.UpperRightFlipped);
		
		var firstButton = baseIsFlipped ? CannonButton : MissileButton;
		var secondButton = baseIsFlipped ? MissileButton : CannonButton;
		
		bool isUpperCornerLayout = (buttonLayoutType == SBButtonLayoutType.UpperLeft || buttonLayoutType == SBButtonLayoutType.UpperRight
			|| buttonLayoutType == SBButtonLayoutType.UpperLeftFlipped || buttonLayoutType == SBButtonLayoutType.UpperRightFlipped);

		// Only the 4:3 branch also moves the touch input bar and lifts the top bar by 0.66.
		if (aspectRatio == SFAspectRatioType.Ratio4x3)
		{
			TouchInputBar.transform.localPosition = new Vector3(0f, -3.84f, 0f);
			if (topInfoBarBaseLocalPosition == null)
			{
				topInfoBarBaseLocalPosition = TopInfoBar.transform.localPosition;
			}
			TopInfoBar.transform.localPosition = topInfoBarBaseLocalPosition.Value + new Vector3(0f, 0.66f, 0f);
			
			PauseButton.transform.localPosition = new Vector3(-3.654549f, -2.331013f * BASELINE_SIGN_VALUE, 0f);
			
			// Each ratio branch defines its own vertical bands for the first slot, second slot and
			// middle.
			var firstCornerButtonBounds = new SFRectSides(0f, 0.25f, 0.82f, 0.612f);
			var secondCornerButtonBounds = new SFRectSides(0f, 0.25f, 0.612f, 0.400f);
			var middleCornerButtonBounds = new SFRectSides(0f, 0.25f, 0.300f, 0.0f);
			lowerCornerBounds = new SFRectSides(0f, 0.17f, 1f, 0.77f);
			
			// Both buttons share one x and stack at different heights;
			// SetupOnRightSide(isUpperValue) moves them to the right for UpperRight.
			if (isUpperCornerLayout)
			{
				var iconScaleValue = isUpperValue ? 0.9f : 1f;
				var xPositionValue = isUpperValue ? 3.8f : 3.75f;
				firstButton.transform.localPosition = new Vector3(-xPositionValue, 0.18f, 0f);
				firstButton.transform.localScale = Vector3.one * iconScaleValue;
				firstButton.SetupOnRightSide(isUpperValue);
				secondButton.transform.localPosition = new Vector3(-xPositionValue, 1.18f, 0f);
				secondButton.transform.localScale = Vector3.one * iconScaleValue;
				secondButton.SetupOnRightSide(isUpperValue);
				
				// Flipping swaps which band is the main region and which is the upper one, so each
				// region stays with its weapon.
				touchBoundsToUse = baseIsFlipped ? firstCornerButtonBounds : secondCornerButtonBounds;
				upperTouchBounds = baseIsFlipped ? secondCornerButtonBounds : firstCornerButtonBounds;

				// For UpperRight both regions are mirrored across the x axis to match buttons on
				// the right.
				if (isUpperValue)
				{
					touchBoundsToUse = touchBoundsToUse.RectSidesFlippedOverXAxis();
					upperTouchBounds = upperTouchBounds.RectSidesFlippedOverXAxis();
				}
			}
			else if (buttonLayoutType == SBButtonLayoutType.MiddleSides || buttonLayoutType == SBButtonLayoutType.MiddleSidesFlipped)
			{
				// Only the first button is placed explicitly; the second is mirrored from it by
				// SetupOnRightSideOppositeToButton.
				firstButton.transform.localPosition = new Vector3(-3.8f, 0.18f, 0f);
				firstButton.transform.localScale = Vector3.one * 0.95f;
				firstButton.SetupOnRightSide(false);
				secondButton.SetupOnRightSideOppositeToButton(firstButton);
				
				// Both regions come from the second-slot band, one of them mirrored; flipping
				// chooses which side is the main region.
				touchBoundsToUse = baseIsFlipped ? secondCornerButtonBounds.RectSidesFlippedOverXAxis() : secondCornerButtonBounds;
				upperTouchBounds = baseIsFlipped ? secondCornerButtonBounds : secondCornerButtonBounds.RectSidesFlippedOverXAxis();
			}
			else if (buttonLayoutType == SBButtonLayoutType.LowerCorners || buttonLayoutType == SBButtonLayoutType.LowerCornersFlipped)
			{
				// Lower corners
				firstButton.transform.localPosition = new Vector3(-3.75f, -1.8f, 0f);
				firstButton.transform.localScale = Vector3.one * 0.975f;
				firstButton.SetupOnRightSide(false);
				secondButton.SetupOnRightSideOppositeToButton(firstButton);
				
				// Custom touch bounds
				lowerTouchBounds = lowerCornerBounds; // Along baseline
				// LowerCorners replaces the baseline region with lowerCornerBounds and uses the
				// middle band for the two weapon regions.
				touchBoundsToUse = baseIsFlipped ? middleCornerButtonBounds.RectSidesFlippedOverXAxis() : middleCornerButtonBounds;
				upperTouchBounds = baseIsFlipped ? middleCornerButtonBounds : middleCornerButtonBounds.RectSidesFlippedOverXAxis();
			}	
		}
		else if (aspectRatio == SFAspectRatioType.Ratio3x2)
		{
			// The 3:2 branch leaves the touch bar and top bar where they are, and its buttons use
			// z -0.4.
			PauseButton.transform.localPosition = new Vector3(-3.06f, -1.69f * BASELINE_SIGN_VALUE, 0f);
			
			var firstCornerButtonBounds = new SFRectSides(0f, 0.25f, 1f, 0.78f);
			var secondCornerButtonBounds = new SFRectSides(0f, 0.25f, 0.78f, 0.5f);
			var middleCornerButtonBounds = new SFRectSides(0f, 0.25f, 0.300f, 0.0f);
			lowerCornerBounds = new SFRectSides(0f, 0.17f, 1f, 0.77f);
			
			if (isUpperCornerLayout)
			{
				var iconScaleValue = isUpperValue ? 0.8f : 0.9f;
				var xPositionValue = isUpperValue ? 2.87f : 2.83f;
				
				firstButton.transform.localPosition = new Vector3(-xPositionValue,  0.611f, -0.4f); // Forces slightly more upwards perspective
				firstButton.transform.localScale = Vector3.one * iconScaleValue;
				firstButton.SetupOnRightSide(isUpperValue);
				secondButton.transform.localPosition = new Vector3(-xPositionValue, 1.36f, -0.4f);  // Forces slightly more upwards perspective
				secondButton.transform.localScale = Vector3.one * iconScaleValue;
				secondButton.SetupOnRightSide(isUpperValue);
				
				touchBoundsToUse = baseIsFlipped ? firstCornerButtonBounds : secondCornerButtonBounds;
				upperTouchBounds = baseIsFlipped ? secondCornerButtonBounds : firstCornerButtonBounds;
				
				if (isUpperValue)
				{
					touchBoundsToUse = touchBoundsToUse.RectSidesFlippedOverXAxis();
					upperTouchBounds = upperTouchBounds.RectSidesFlippedOverXAxis();
				}
			}
			else if (buttonLayoutType == SBButtonLayoutType.MiddleSides || buttonLayoutType == SBButtonLayoutType.MiddleSidesFlipped)
			{
				firstButton.transform.localPosition = new Vector3(-2.88f, 0.611f, -0.4f); // Forces slightly more upwards perspective
				firstButton.transform.localScale = Vector3.one * 0.7f;
				firstButton.SetupOnRightSide(false);
				secondButton.SetupOnRightSideOppositeToButton(firstButton);
				
				touchBoundsToUse = baseIsFlipped ? secondCornerButtonBounds.RectSidesFlippedOverXAxis() : secondCornerButtonBounds;
				upperTouchBounds = baseIsFlipped ? secondCornerButtonBounds : secondCornerButtonBounds.RectSidesFlippedOverXAxis();
			}
			else if (buttonLayoutType == SBButtonLayoutType.LowerCorners || buttonLayoutType == SBButtonLayoutType.LowerCornersFlipped)
			{
				// Lower corners
				firstButton.transform.localPosition = new Vector3(-2.83f, -1.29f, -0.4f); // Forces slightly more upwards perspective
				firstButton.transform.localScale = Vector3.one * 0.85f;
				firstButton.SetupOnRightSide(false);
				secondButton.SetupOnRightSideOppositeToButton(firstButton);
				
				// Custom touch bounds
				lowerTouchBounds = lowerCornerBounds; // Along baseline
				touchBoundsToUse = baseIsFlipped ? middleCornerButtonBounds.RectSidesFlippedOverXAxis() : middleCornerButtonBounds;
				upperTouchBounds = baseIsFlipped ? middleCornerButtonBounds : middleCornerButtonBounds.RectSidesFlippedOverXAxis();
			}	
		}
		else
		{
			// Handles 16:9 and any unrecognised ratio; unknown ones only log a warning and then
			// use these values.
			if (aspectRatio != SFAspectRatioType.Ratio16x9)
			{
				Debug.LogWarning("Unknown ratio!");
			}
			
			float actualAspectRatio = SFEngineController.AspectRatioValue();
			// blendValue measures where the real aspect ratio lies between 16/9 and 2.1653333.
			// widthIncreaseFactor grows from 1 at 16:9 to about 1.189 at the upper value, where
			// the pause x becomes -3.654549 × 1.189333 ≈ -4.346.
			float blendValue = SFMath.PercentageOfValueBetweenValues(actualAspectRatio, 16f/9f, 2.1653333f, false);
			
			float widthIncreaseFactor = (1f + (blendValue * 0.189333320363347f));
			
			// Since this is false, the ternaries below depend only on isUpperValue.
			bool useNew16x9Bounds = false;
			
			var firstCornerButtonBounds = new SFRectSides(0f, 0.25f, 1f, 0.71f);
			var secondCornerButtonBounds = new SFRectSides(0f, 0.25f, 0.71f, 0.4f);
			var middleCornerButtonBounds = new SFRectSides(0f, 0.25f, 0.300f, 0.0f);
			lowerCornerBounds = new SFRectSides(0f, 0.17f, 1f, 0.77f);
			
			PauseButton.transform.localPosition = new Vector3(-3.654549f * widthIncreaseFactor, -1.661013f * BASELINE_SIGN_VALUE, 0f);
			
			if (isUpperCornerLayout)
			{
				// UpperRight gets scale 0.875 and x 3.786; UpperLeft gets scale 1 and x 3.75, and
				// both x values are widened by widthIncreaseFactor.
				var iconScaleValue = isUpperValue && !useNew16x9Bounds ? 0.875f : 1f;
				var xPositionValue = isUpperValue && !useNew16x9Bounds ? 3.786f : 3.75f;
				
				firstButton.transform.localPosition = new Vector3(-xPositionValue * widthIncreaseFactor, 0.342f, 0f);
				firstButton.transform.localScale = Vector3.one * iconScaleValue;
				firstButton.SetupOnRightSide(isUpperValue);
				secondButton.transform.localPosition = new Vector3(-xPositionValue * widthIncreaseFactor, 1.358f, 0f);
				secondButton.transform.localScale = Vector3.one * iconScaleValue;
				secondButton.SetupOnRightSide(isUpperValue);
				
				touchBoundsToUse = baseIsFlipped ? firstCornerButtonBounds : secondCornerButtonBounds;
				upperTouchBounds = baseIsFlipped ? secondCornerButtonBounds : firstCornerButtonBounds;
				
				if (isUpperValue)
				{
					touchBoundsToUse = touchBoundsToUse.RectSidesFlippedOverXAxis();
					upperTouchBounds = upperTouchBounds.RectSidesFlippedOverXAxis();
				}
			}
			else if (buttonLayoutType == SBButtonLayoutType.MiddleSides || buttonLayoutType == SBButtonLayoutType.MiddleSidesFlipped)
			{
				firstButton.transform.localPosition = new Vector3(-3.786f * widthIncreaseFactor, 0.342f, 0f);
				// useNew16x9Bounds is false, so the scale here is 0.875.
				float iconScaleValue = !useNew16x9Bounds ? 0.875f : 1f;
				firstButton.transform.localScale = Vector3.one * iconScaleValue;
				firstButton.SetupOnRightSide(false);
				secondButton.SetupOnRightSideOppositeToButton(firstButton);
				
				touchBoundsToUse = baseIsFlipped ? secondCornerButtonBounds.RectSidesFlippedOverXAxis() : secondCornerButtonBounds;
				upperTouchBounds = baseIsFlipped ? secondCornerButtonBounds : secondCornerButtonBounds.RectSidesFlippedOverXAxis();
			}
			else if (buttonLayoutType == SBButtonLayoutType.LowerCorners || buttonLayoutType == SBButtonLayoutType.LowerCornersFlipped)
			{
				// Lower corners
				firstButton.transform.localPosition = new Vector3(-3.75f * widthIncreaseFactor, -1.5f, 0f);
				firstButton.transform.localScale = Vector3.one * 0.95f;
				firstButton.SetupOnRightSide(false);
				secondButton.SetupOnRightSideOppositeToButton(firstButton);
				
				// Custom touch bounds
				lowerTouchBounds = lowerCornerBounds; // Along baseline
				touchBoundsToUse = baseIsFlipped ? middleCornerButtonBounds.RectSidesFlippedOverXAxis() : middleCornerButtonBounds;
				upperTouchBounds = baseIsFlipped ? middleCornerButtonBounds : middleCornerButtonBounds.RectSidesFlippedOverXAxis();
			}	
		}
		
		// Sent before the console block, so console layouts use the MiddleSides regions computed
		// above.
		SBGameController.SharedInstance.SetTouchInputBounds(touchBoundsToUse, upperTouchBounds, lowerTouchBounds, fixedTouchBounds, !useLowerBaseline, isUpperCornerLayout);
		
		// Runs after the ratio-specific placement and overrides it with fixed positions and scales
		// for the buttons and for their glass, bar and icon children. IconController is
		// null-checked because some buttons may not have one.
		if (ShouldUseAppleTVUserInterface())
		{
			TopInfoBar.SetupForAppleTV();
			
			for (int iterator = 0; iterator < 2; iterator++)
			{
				bool isFirstButton = (iterator == 0);
				SBControlHUDButtonController targetButton = isFirstButton ? firstButton : secondButton;
				targetButton.transform.localPosition = new Vector3(isFirstButton ? kConsoleUpperLeftSecondXPosition : kConsoleUpperLeftFirstXPosition, 1.360f, 0f);
				targetButton.transform.localScale = new Vector3(0.5f, 1f, 0.875f);
				
				targetButton.GlassQuad.transform.localPosition = new Vector3(0.62f, -1.266f, 0f);
				targetButton.GlassQuad.transform.localScale = new Vector3(0.73f, 0.69f, 1f);
				targetButton.indicatorBarBackground.transform.localRotation = Quaternion.identity;
				
				if (targetButton.IconController != null)
				{
					targetButton.IconController.transform.localPosition = new Vector3(0.59f, -1.283f, 0f);
					targetButton.IconController.transform.localScale = new Vector3(1f, 1.93f, 1f);
				}
				targetButton.SetupOnRightSide(false);
			}
		}
	}
	
	public static bool ShouldUseAppleTVUserInterface()
	{
		return SFEngineController.DeviceIsAppleTV();
	}
	
	// For animating out into a different layout animated after switching the button layout
	private void UpdateLayoutDidChangeDetection()
	{
		// There is no change notification for the layout setting, so it is polled every frame.
		// This happens only while paused, off the console, and when no swap is already running.
		if (ShouldUseAppleTVUserInterface() == false && SFTimeController.SharedInstance.Paused && changeButtonLayoutCoroutine == null)
		{
			// Basically if the settings say the layout has changed, then animate it silently to swap out the layout type
			// This is because there is no notification when we emulate what the app settings notifies - that the value has changed.
			if (lastSetLayoutType != (SBButtonLayoutType)SBSettingsController.SettingsValueForKey(SBSettingsIntKeys.ButtonLayoutType))
			{
				changeButtonLayoutCoroutine = StartCoroutine(co_ChangeLayoutAnimated((SBButtonLayoutType)SBSettingsController.SettingsValueForKey(SBSettingsIntKeys.ButtonLayoutType)));
			}
		}
	}
	
	/// <summary>
	/// Hides whichever buttons are visible at half of HideDuration, waits for the hide plus 0.01s,
	/// re-lays out, then re-shows the same buttons at half of ShowDuration. With defaults that is a
	/// 0.2s hide, a 0.21s wait and a 0.3s show. Buttons that were already hidden stay hidden.
	/// </summary>
	private System.Collections.IEnumerator co_ChangeLayoutAnimated(SBButtonLayoutType newLayoutType)
	{
		var quickHideDuration = HideDuration * 0.5f;
		var quickShowDuration = ShowDuration * 0.5f;
		
		var missileWasHidden = MissileButton.ControlState == SBControlHUDItemState.Hidden;
		var cannonWasHidden = CannonButton.ControlState == SBControlHUDItemState.Hidden;
		var pauseWasHidden = PauseButton.ControlState == SBControlHUDItemState.Hidden;
		
		if (missileWasHidden == false)
		{
			MissileButton.BecomeHidden(quickHideDuration);
		}
		if (cannonWasHidden == false)
		{
			CannonButton.BecomeHidden(quickHideDuration);
		}
		if (pauseWasHidden == false)
		{
			PauseButton.BecomeHidden(quickHideDuration);
		}
		
		// WaitForRealSeconds is used because this coroutine runs only while the game is paused.
		yield return WaitForRealSeconds(quickHideDuration + 0.01f);
		
		SetupForButtonLayoutType(newLayoutType);
		
		if (missileWasHidden == false)
		{
			MissileButton.BecomeVisible(quickShowDuration, 0f);
		}
		if (cannonWasHidden == false)
		{
			CannonButton.BecomeVisible(quickShowDuration, 0f);
		}
		if (pauseWasHidden == false)
		{
			PauseButton.BecomeVisible(quickShowDuration, 0f);
		}
		
		// Pulses the missile icon from scale 1 to 1.5 over 0.15s, starting 0.15s into the show
		// with defaults. The true passed to SetUpdate makes DOTween ignore Time.timeScale, so the
		// pulse plays while paused.
		var tween = DOTween.To(() => Vector3.one, x => {
				MissileButton.IconController.transform.localScale = x;
		}, Vector3.one * 1.5f, 0.15f).SetDelay(quickShowDuration / 2f).SetAutoKill(false).SetUpdate(UpdateType.Normal, true);
		
		// Auto-kill is off, so the completed tween can play backwards; the rewind callback then
		// kills it.
		tween.OnComplete(() => 
		{
			tween.PlayBackwards();
		});
		tween.OnRewind(() => tween.Kill());
		
		yield return WaitForRealSeconds(quickShowDuration + 0.01f);
		
		changeButtonLayoutCoroutine = null;
	}

	// Loaded after secondary scene load
	public void SetUIColoring(Color uiColor, Color highlightColor)
	{
		currentUIColoring = uiColor; // Keep track for other objects

		GlassBgMaterial = Instantiate(GlassBgMaterial);
		CannonButton.SetToRGBColoring(uiColor, GlassBgMaterial);
		MissileButton.SetToRGBColoring(uiColor, GlassBgMaterial);
		PauseButton.SetToRGBColoring(uiColor, GlassBgMaterial);
		TouchInputBar.SetToRGBColoring(uiColor, GlassBgMaterial);
		// The top bar gets the color but no glass material.
		TopInfoBar.SetToRGBColoring(uiColor, null);

		IconMaterial = Instantiate(IconMaterial);
		HighlightIconMaterial = Instantiate(HighlightIconMaterial);
		
		// Main charge/cannon icons
		SFUnityMaterialUtilities.SetReflectionColorOfMaterial(uiColor, IconMaterial);
		// Extra for highlight
		SFUnityMaterialUtilities.SetTintColorOfMaterial(highlightColor, HighlightIconMaterial);
		
		if (pauseButtonHighlightRenderer != null)
		{
			pauseButtonHighlightRenderer.material = HighlightIconMaterial;
		}
		foreach (var icon in createdWeaponIcons) 
		{  
			if (icon != null)
			{
				icon.SetMeshRenderersToMaterial(IconMaterial);
				icon.SetHighlightMeshRenderersToMaterial(HighlightIconMaterial);	
			}
		}
		
		// The pause icon uses the normal icon material, while its separate highlight renderer uses
		// the highlight material.
		PauseButton.IconReferenceGameObject.GetComponent<MeshRenderer>().material = IconMaterial;

		// Tilt recenter button
		if (tiltRecenterButtonText == null)
		{
			tiltRecenterButtonText = SF3DTextController.SharedInstance.New3DTextWithString("Tap to re-center\ntilt mode", SBUITextType.Normal, SBTextAlignment.Center, 0.15f, 1.0f, 20, 0.67f, false);
			SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(tiltRecenterButtonText.transform, tiltRecenterButtonHolder);
		}
		tiltRecenterButtonText.SetMaterialMainColor(uiColor);
		tiltRecenterButtonGlassQuad.SetGradientColorsToRGB(uiColor);
		tiltRecenterButtonHolder.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// startHighscore is an ore multiplier shown as a percentage bonus: 1.25 shows "25%" in the
	/// highlight color, and 1.0 shows "0%" in grey.
	/// </summary>
	public void SetTopBarInitialValues(float startHighscore, int startIridium)
	{
		TopInfoBar.SetHighScoreText(StringForOreMultiplierValue(startHighscore), ColorForOreMultiplierValue(startHighscore));
		TopInfoBar.SetIridumText(startIridium.ToString());
	}
	
	private string StringForOreMultiplierValue(float oreMultiplierValue)
	{             
		// Subtracts 1 and converts to a rounded percent: 1.5 gives 50 and "50%".
		return Mathf.RoundToInt((oreMultiplierValue - 1.0f) * 100f) + "%";
	}
	
	private Color ColorForOreMultiplierValue(float oreMultiplierValue)
	{
		// Grey only on an exact 1.0; any other value gets the fixed highlight color.
		return oreMultiplierValue == 1.0 ? SFColorUtilities.GreyWithAlpha(0.47058824f, 1) : new Color(1f, 0.7947261f, 0.3529412f, 1);
	}
	
	public void BeginTopBarScoreAndOreSequence(float newHighScore, int newIridiumAmount, int nonBonusOreAmount, int bonusOreAmount, float delay, bool automaticallyHideTopBar)
	{
		// The coroutines run on this behaviour, so they stop if its GameObject is destroyed or
		// deactivated.
		StartCoroutine(co_BeginTopBarScoreAndOreSequence(newHighScore, newIridiumAmount, nonBonusOreAmount, bonusOreAmount, delay, automaticallyHideTopBar));
	}
	
	public void BeginTopBarScoreResetSequence(float newHighScore)
	{
		StartCoroutine(_BeginTopBarScoreResetSequence(newHighScore));
	}
	
	#region Top Bar Sequence Coroutines
		
	/// <summary>
	/// After the optional delay, the bar appears at 0.25s, then ore plays, iridium updates 0.4s
	/// later, and the high score updates after a further 0.335s with bonus ore or 0.25s without.
	/// The bar hides 1s after that if requested. With defaults and bonus ore that totals 1.985s
	/// after the delay.
	/// </summary>
	private System.Collections.IEnumerator co_BeginTopBarScoreAndOreSequence(float newHighScore, int newIridiumAmount, int nonBonusOreAmount, int bonusOreAmount, float delay, bool automaticallyHideTopBar)
	{
		if (delay > 0f)
		{
			yield return SFTimeController.WaitForSeconds(delay, true);
		}

		// A negative score hides the high score icon and text before the bar appears.
		if (newHighScore < 0.0)
		{
			TopInfoBar.HighScoreIcon.gameObject.SetActive(false);
			TopInfoBar.SetHighScoreText(null);		
		}
		
		yield return SFTimeController.WaitForSeconds(levelEndTopBarInDelay, true);
		
		SetTopBarVisible(true);
		
		if (bonusOreAmount > 0)
		{
			// The ore animation is started, not awaited, so it runs alongside the iridium and
			// score steps below.
			StartCoroutine(TopInfoBar.co_AnimateOverMultiplierOreChunks(bonusOreAmount));
		}
		else
		{	
			StartCoroutine(TopInfoBar.co_PlayNonBonusOreCollection(nonBonusOreAmount));
		}
		
		yield return SFTimeController.WaitForSeconds(levelEndHighScoreDelay, true);
		
		yield return SFTimeController.WaitForSeconds(levelEndIridiumDelay / 2.0f, true);
		
		TopInfoBar.AnimateIridiumToNewText(newIridiumAmount.ToString());
		
		if (bonusOreAmount > 0)
		{
			yield return SFTimeController.WaitForSeconds(levelEndIridiumDelay * 0.67f, true);
		}
		else
		{
			yield return SFTimeController.WaitForSeconds(levelEndIridiumDelay * 0.5f, true);
		}
		
		TopInfoBar.AnimateHighScoreToNewText(StringForOreMultiplierValue(newHighScore), ColorForOreMultiplierValue(newHighScore));
		
		yield return SFTimeController.WaitForSeconds(levelEndLastWaitDuration, true);
		
		if (automaticallyHideTopBar)
		{
			SetTopBarVisible(false);
		}
	}
	
	/// <summary>
	/// Shows the bar at 0.95s, updates the high score 0.15s later, and always hides the bar 1.2s
	/// after that.
	/// </summary>
	private System.Collections.IEnumerator _BeginTopBarScoreResetSequence(float newHighScore)
	{
		if (newHighScore < 0f)
		{
			TopInfoBar.HighScoreIcon.gameObject.SetActive(false);
			TopInfoBar.SetHighScoreText(null);		
		}
		
		yield return SFTimeController.WaitForSeconds(levelGameOverTopBarInStartDelay, true);
		
		SetTopBarVisible(true);
		 
		yield return SFTimeController.WaitForSeconds(levelEndHighScoreDelay, true);
		
		TopInfoBar.AnimateHighScoreToNewText(StringForOreMultiplierValue(newHighScore), ColorForOreMultiplierValue(newHighScore));
		
		yield return SFTimeController.WaitForSeconds(levelGameOverLastWaitDuration, true);

		SetTopBarVisible(false);
	}
	
	#endregion

	/// <summary>
	/// Charged fire is the missile button and rapid fire the cannon button; both share one
	/// switching routine.
	/// </summary>
	public void SwitchChargedFireButtonToWeapon(SBWeaponType weaponType, ButtonAnimateType animated)
	{
		SwitchWeaponButtonToWeaponType(MissileButton, weaponType, animated);
	}
	
	public void SwitchRapidFireButtonToWeapon(SBWeaponType weaponType, ButtonAnimateType animated)
	{
		SwitchWeaponButtonToWeaponType(CannonButton, weaponType, animated);
	}
	
	public bool RapidFireButtonIsSwitching()
	{
		return CannonButton.ControlState == SBControlHUDItemState.Switching;
	}
	
	public bool ChargedFireButtonIsSwitching()
	{
		return MissileButton.ControlState == SBControlHUDItemState.Switching;
	}
	
	/// <summary>
	/// Uses the cached icon for the weapon slot or, failing that, instantiates the prefab, gives it
	/// the current icon materials and caches it. If neither exists it logs a warning and leaves the
	/// button unchanged. None swaps the icon at once; AnimateLeft passes true and other values pass
	/// false.
	/// </summary>
	private void SwitchWeaponButtonToWeaponType(SBControlHUDItemController weaponButton, SBWeaponType weaponType, ButtonAnimateType animated)
	{
		// Weapon type values start at 1 for slot 0, so a value of 3 uses index 2.
		int actualWeaponIndex = (int)weaponType - 1;
		
		SBWeaponIconController newIcon;
		if (actualWeaponIndex < createdWeaponIcons.Length && createdWeaponIcons[actualWeaponIndex] != null) // If already created it before, use that
		{
			newIcon = createdWeaponIcons[actualWeaponIndex];
		}
		else if (actualWeaponIndex < WeaponIconPrefabs.Length && WeaponIconPrefabs[actualWeaponIndex] != null) // Create it from cache
		{
			var newWeaponIcon = Instantiate(WeaponIconPrefabs[actualWeaponIndex]);
			newWeaponIcon.SetMeshRenderersToMaterial(IconMaterial);
			newWeaponIcon.SetHighlightMeshRenderersToMaterial(HighlightIconMaterial);
			newIcon = createdWeaponIcons[actualWeaponIndex] = newWeaponIcon;
		}
		else
		{
			Debug.LogWarning("Unable to switch weapon type, can't find prefab or instantance! For: " + weaponType);
			return;
		}
		
		if (animated == ButtonAnimateType.None)
		{
			weaponButton.SetWeaponIcon(newIcon);
		}
		else
		{
			weaponButton.BeginSwitchAnimationToIcon(newIcon, ((animated == ButtonAnimateType.AnimateLeft) ? true : false), ButtonSwitchDuration);
		}
	}
	
	/// <summary>
	/// Returns before setting mainButtonsAreVisible when IsMotionLeapBuild is true, so presses stay
	/// ignored in that build. The missile highlight is cleared before showing. The pause button and
	/// touch bar are shown only off the console.
	/// </summary>
	public void ShowAllButtons(bool exceptCannon, bool exceptMissile)
	{
		if (SFEngineController.IsMotionLeapBuild())
		{
			return;
		}

		mainButtonsAreVisible = true;
		
		RemoveMissileHighlight();
		
		if (exceptCannon == false)
		{
			CannonButton.BecomeVisible(ShowDuration, 0f);
		}
		if (exceptMissile == false)
		{
			MissileButton.BecomeVisible(ShowDuration, 0f);
		}
		
		if (ShouldUseAppleTVUserInterface() == false)
		{
			PauseButton.BecomeVisible(ShowDuration, 0f);
			TouchInputBar.BecomeVisible(ShowDuration, 0f);
		}
		
		// On the console, the missile button moves into the cannon's x slot when the cannon is
		// left out; otherwise both buttons are moved to their slots. Their hidden and pressed
		// rotations change to match.
		if (ShouldUseAppleTVUserInterface())
		{
			// Custom location adjustments
			if (exceptCannon)
			{
				MissileButton.transform.localPosition = new Vector3(kConsoleUpperLeftFirstXPosition, MissileButton.transform.localPosition.y, MissileButton.transform.localPosition.z);
				MissileButton.HiddenRotation = new Vector3(0f, 45f, 90f);
				MissileButton.PressedRotation = new Vector3(0f , -12f, 90f);
			}
			else
			{
				MissileButton.transform.localPosition = new Vector3(kConsoleUpperLeftSecondXPosition, MissileButton.transform.localPosition.y, MissileButton.transform.localPosition.z);
				MissileButton.HiddenRotation = new Vector3(0f, 70f, 90f);
				MissileButton.PressedRotation = new Vector3(0f , -12f, 90f);
				
				CannonButton.transform.localPosition = new Vector3(kConsoleUpperLeftFirstXPosition, CannonButton.transform.localPosition.y, CannonButton.transform.localPosition.z);
				CannonButton.HiddenRotation = new Vector3(0f, 45f, 90f);
				CannonButton.PressedRotation = new Vector3(0f , -3f, 90f);
			}
		}
	}
	
	/// <summary>
	/// Resets the rapid fire button to the plain cannon without animation and shows it.
	/// mainButtonsAreVisible is neither checked nor changed.
	/// </summary>
	public void ForceShowCannonButton()
	{
		SwitchRapidFireButtonToWeapon(SBWeaponType.Cannon, ButtonAnimateType.None);
		CannonButton.BecomeVisible(ShowDuration, 0f);
	}
	
	public void ForceHideCannonButton()
	{
		CannonButton.BecomeHidden(HideDuration);
	}
	
	// Used for pausing state updating ourselves
	public void HideAllAndDestroy()
	{
		// Bonus text goes at 0.75 of HideDuration, 0.3s with defaults, before the 0.4s
		// DestroyAfterDelay. HideMainButtons also schedules its own 1.5s clear.
		ClearAllBonusText(HideDuration * 0.75f);
		HideMainButtons();
		PauseButton.BecomeHidden(HideDuration);
		TouchInputBar.BecomeHidden(HideDuration);
		TopInfoBar.BecomeHidden(HideDuration);
		DestroyAfterDelay(HideDuration);
	}
	
	/// <summary>
	/// The flag is cleared first so press calls stop at once; the top bar is left as it is.
	/// </summary>
	public void HideMainButtons()
	{
		mainButtonsAreVisible = false;
		CannonButton.BecomeHidden(HideDuration);
		MissileButton.BecomeHidden(HideDuration);
		PauseButton.BecomeHidden(HideDuration);
		TouchInputBar.BecomeHidden(HideDuration);
		
		// Bonus text stays 1.5s after the buttons start hiding.
		ClearAllBonusText(1.5f);
	}
	
	// Used for panning in the introduction
	public void HideAllButtonsImmediately()
	{
		mainButtonsAreVisible = false;
		CannonButton.BecomeHidden();
		MissileButton.BecomeHidden();
		PauseButton.BecomeHidden();
		TouchInputBar.BecomeHidden();
		TopInfoBar.BecomeHidden();
		
		ClearAllBonusText();
	}
	
	public void SetTopBarVisible(bool visible)
	{
		if (visible)
		{
			TopInfoBar.BecomeVisible(ShowDuration, 0f);
		}
		else
		{
			TopInfoBar.BecomeHidden(ShowDuration);
		}
	}
	
	/// <summary>
	/// Ignored while the main buttons are hidden. Release returns the button to its visible state
	/// over PressDuration.
	/// </summary>
	public void SetCannonButtonPressed(bool pressed)
	{
		// Was not showing
		if (mainButtonsAreVisible == false)
		{
			return;
		}
		
		// Are just in a non pressed state
		if (pressed == false)
		{
			CannonButton.BecomeVisible(PressDuration, 0f);
		}
		else if (pressed == true)
		{
			CannonButton.BecomePressed(PressDuration);
		}
	}
	
	public void SetMissileButtonPressed(bool pressed)
	{
		if (mainButtonsAreVisible == false)
		{
			return;
		}
		
		// Release calls BecomeVisible whatever the current state; only a press checks that the
		// button is not hidden.
		if (pressed == false)
		{
			MissileButton.BecomeVisible(PressDuration, 0f);
		}
		else if (pressed == true)
		{
			if (MissileButton.ControlState != SBControlHUDItemState.Hidden)
			{
				MissileButton.BecomePressed(PressDuration); 
			}
		}
	}
	
	public void SetPauseButtonPressed(bool pressed)
	{
		if (mainButtonsAreVisible == false)
		{
			return;
		}
		
		// On the console, a release does not bring the pause button back, since the console never
		// shows it.
		if (pressed == true)
		{
			PauseButton.BecomePressed(PressDuration);
		}
		else if (ShouldUseAppleTVUserInterface() == false)
		{
			PauseButton.BecomeVisible(PressDuration, 0f);
		}
	}
	
	public bool MainButtonsAreVisible()
	{
		return mainButtonsAreVisible;
	}
	
	#region Bonus Text
	
	/// <summary>
	/// Parents the text to this HUD at a fixed local pose and tracks it so the Clear methods can
	/// destroy it. Setting transform.parent keeps the world pose, which the next two lines then
	/// replace.
	/// </summary>
	public void AddBonusNameText(SF3DTextGameObject textGameObj)
	{
		if (addedBonusTextGameObjs == null)
		{
			addedBonusTextGameObjs = new List<SF3DTextGameObject>();
		}
		
		textGameObj.transform.parent = this.transform;
		textGameObj.transform.localPosition = new Vector3(-0.002900507f, 4.851136f, 6.717806f);
		textGameObj.transform.localRotation = Quaternion.Euler(new Vector3(7.552769f, 359.7715f, 0.00332302f));
		
		addedBonusTextGameObjs.Add(textGameObj);
	}
	
	/// <summary>
	/// A delay of zero or less clears at once; a positive delay clears from a coroutine.
	/// </summary>
	private void ClearAllBonusText(float delay = 0)
	{
		if (delay > 0)
		{
			StartCoroutine(_ClearAllBonusText(delay));
		}
		else
		{
			ImmediatelyClearAllBonusText();
		}
	}

	private System.Collections.IEnumerator _ClearAllBonusText(float delay)
	{
		yield return SFTimeController.WaitForSeconds(delay, true);		
		ImmediatelyClearAllBonusText();
	}
	
	/// <summary>
	/// The null check skips entries already destroyed elsewhere, because Unity's overloaded
	/// equality treats them as null; the list is then emptied.
	/// </summary>
	private void ImmediatelyClearAllBonusText()
	{
		if (addedBonusTextGameObjs != null)
		{
			foreach (var addedObj in addedBonusTextGameObjs)
			{
				if (addedObj != null)
				{
					Destroy(addedObj.gameObject);
				}
			}
			
			addedBonusTextGameObjs.Clear();
		}
	}
	
	#endregion
	
	/// <summary>
	/// An effect of 0.5 with the default strength yaws the HUD 0.5 × 2 × 1.5 = 1.5 degrees.
	/// </summary>
	public void ApplyTiltEffect(float effectPercentage)
	{
		transform.localRotation = Quaternion.Euler(0f, effectPercentage * 2.0f * tiltStrengthValue, 0.0f);
	}
	
	/// <summary>
	/// A percentage of 0 with a clear color and unit scale sets the missile button to its
	/// unhighlighted look.
	/// </summary>
	public void RemoveMissileHighlight()
	{
		SetMissileButtonHighlight(0f, Color.clear, Vector2.one);
	}
	
	/// <summary>
	/// Passes the blend amount on to the button's scale and gradient animations; indexes is
	/// forwarded as given.
	/// </summary>
	public void SetMissileButtonHighlight(float percentage, Color fullColor, Vector2 fullScale, params int[] indexes)
	{
		MissileButton.ScaleTo(percentage, fullScale);
		MissileButton.ColorGradientTo(percentage, fullColor, indexes);
	}
	
	public void BeginNearDeathIndicator()
	{
		nearDeathIndicatorShouldEnd = false;
		// Timed on the gameplay clock, so the pulse phase starts fresh on each begin.
		nearDeathIndicatorStartTime = SFTime.gameplayTime;
		if (SBPerformanceSettings.EnableOverlayOptimizedRendering())
		{
			// The quad's layer is changed only here and is not restored elsewhere in this class.
			nearDeathGradientQuad.gameObject.layer = 22;
		}
	}
	
	public void EndNearDeathIndicator()
	{
		// Only a request; the overlay keeps pulsing until its alpha next drops to zero.
		nearDeathIndicatorShouldEnd = true;
	}

	/// <summary>
	/// Each active frame it first eases mainButtonsHiddenScalar by 3 × the menu delta toward 1 or
	/// 0. It then sets the red overlay alpha from the pulse value, times the scalar, times 76/255 ×
	/// 0.75. A pulse of 1 at full scalar gives about 0.224. The quad is inactive whenever alpha is
	/// 0, so an end request completes at a trough rather than mid-pulse.
	/// </summary>
	private void UpdateNearDeathIndicator()
	{
		if (nearDeathIndicatorStartTime > 0.0f)
		{
			var deltaSign = (mainButtonsAreVisible == true) ? 1 : -1;
			mainButtonsHiddenScalar = Mathf.Clamp01(mainButtonsHiddenScalar + (SFTime.menuDeltaTime * 3f * deltaSign));
			
			var nearDeathAlphaValue = SFMath.PercentageValueForPulsationAnimation(SFTime.gameplayTime - nearDeathIndicatorStartTime, 1.8000001f, 2, 10) * mainButtonsHiddenScalar;
			nearDeathGradientQuad.SetGradientColorsToRGBA(new Color(1f, 0f, 0f, (nearDeathAlphaValue * (76f / 255f)) * 0.75f));
			nearDeathGradientQuad.gameObject.SetActive(nearDeathAlphaValue > 0.0f);

			if (nearDeathIndicatorShouldEnd && (nearDeathGradientQuad.gameObject.activeSelf == false))
			{
				nearDeathIndicatorStartTime = 0.0f;
			}
		}
	}
	
	/// <summary>
	/// In gravity tilt mode the prompt is always suppressed, whatever is passed; otherwise the
	/// argument becomes shouldShowRecenterTiltButton.
	/// </summary>
	public void SetShouldDisableTiltRecenterButton(bool shouldShowRecenterTiltButtonIn)
	{
		// In gravity always true...
		if (SBSettingsController.CurrentTiltModeIsGravity())
		{
			shouldShowRecenterTiltButtonIn = false;
		}
		
		shouldShowRecenterTiltButton = shouldShowRecenterTiltButtonIn;
	}
	
	/// <summary>
	/// Eased visibility of the re-center prompt, stepped by 4 or 6 times the gameplay delta each
	/// frame depending on whether the prompt is wanted.
	/// </summary>
	private float tiltButtonVisiblityPercentage;
	private Color[] tiltButtonQuadColorBuffer;
	
	private void UpdateTiltRecenterButtonVisual()
	{
		// Skips all work once the prompt is fully hidden, not wanted, and already inactive.
		if (tiltButtonVisiblityPercentage <= 0f && shouldShowRecenterTiltButton == false && tiltRecenterButtonHolder.gameObject.activeSelf == false)
		{
			return; // Early no op
		}
		
		if (shouldShowRecenterTiltButton)
		{
			lastShowingRecenterButtonTime = SFTime.gameplayTime;
		}
		
		tiltButtonVisiblityPercentage = SFMath.ValueWithIncreaseOrDecreaseDelta(tiltButtonVisiblityPercentage, SFTime.gameplayDeltaTime * 4f, SFTime.gameplayDeltaTime * 6f, shouldShowRecenterTiltButton); 
		
		// Scale follows an overshoot ease of the visibility; rotation tips from -70 degrees at 0
		// to upright at 1, so 0.5 gives -35 degrees.
		tiltRecenterButtonHolder.transform.localScale = Vector3.one * SFAnimatedValue.EasedPercentageForValueAndType(tiltButtonVisiblityPercentage, SBEaseType.EaseOutQuadOvershoot);
		tiltRecenterButtonHolder.transform.localRotation = Quaternion.Euler(Mathf.Lerp(-70f, 0f, tiltButtonVisiblityPercentage), 0f, 0f);
		
		// The gradient colors are cloned once, so alpha edits never write into the quad's own
		// array. At least three entries are needed, because indexes 0 to 2 are read.
		if (tiltButtonQuadColorBuffer == null)
		{
			tiltButtonQuadColorBuffer = (Color[])tiltRecenterButtonGlassQuad.GradientColors.Clone();
		}
		
		// Color 0 pulses its alpha between 0 and 0.75. Color 1 blends from color 2's alpha toward
		// 1 by a phase-shifted ping-pong that peaks at 0.75, so it never reaches 1.
		tiltButtonQuadColorBuffer[0] = SFColorUtilities.ColorWithAlpha(tiltButtonQuadColorBuffer[0], Mathf.PingPong(SFTime.gameplayTime * 1.75f, 0.75f));
		tiltButtonQuadColorBuffer[1] = SFColorUtilities.ColorWithAlpha(tiltButtonQuadColorBuffer[1], Mathf.Lerp(tiltButtonQuadColorBuffer[2].a, 1f, Mathf.PingPong((SFTime.gameplayTime + 0.5f) * 1.85f, 0.75f)));

		tiltRecenterButtonGlassQuad.SetGradientColors(tiltButtonQuadColorBuffer, false);
		
		// The holder turns off when visibility hits zero, which lets the early exit above apply
		// from the next frame.
		if (tiltButtonVisiblityPercentage <= 0f && tiltRecenterButtonHolder.gameObject.activeSelf)
		{
			tiltRecenterButtonHolder.gameObject.SetActive(false);
		}
		else if (tiltButtonVisiblityPercentage > 0 && tiltRecenterButtonHolder.gameObject.activeSelf == false)
		{
			tiltRecenterButtonHolder.gameObject.SetActive(true);
		}
	}
}
