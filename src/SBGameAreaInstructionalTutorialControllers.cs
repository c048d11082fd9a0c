/*
 * Two phased tutorial controllers, in which each phase number passed to _PresentTutorial runs as a
 * coroutine that shows text, gradient highlight quads and animations. The weapon-switching
 * tutorial shows its prompt in phase 0 and starts a looping swipe animation. While
 * tutorialShouldBeActive is set, firing is blocked. A weapon switch calls PresentNextTutorial, and
 * phase 1 then stops the loop, launches the level's spheres and records the tutorial as done. The
 * recenter-tilt tutorial shows its prompt, animated word, highlight and skip button only for
 * certain tilt-use levels; any later phase tears these down and creates a ball. Both controllers
 * destroy their quads in LevelWillEnd.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Holoville.HOTween;

public class SBGameAreaWeaponSwitchingTutorialController : SBGameAreaSpecificTutorialLogicController
{
	/// <summary>
	/// Dot that marks the finger. It stays null until ShowTouchInputSwipeIndicator creates it,
	/// which is why every setter checks for null first.
	/// </summary>
	private SBGradientQuadHighlightInfo touchPointQuadInfo;
	private SBGradientQuadHighlightInfo touchAreaBgQuadInfo;
	
	/// <summary>
	/// X positions the dot moves between as the swipe percentage goes from 0 to 1.
	/// </summary>
	float touchIndicationLeftValue;
	float touchIndicationRightValue;
	Vector3 touchIndicationDefaultScale;
	Color touchIndicatorFullColor;
	/// <summary>
	/// Corner colours for the touch-area quad; only the last entry is opaque, and the hide array is
	/// fully transparent so the two can be lerped.
	/// </summary>
	Color[] touchAreaFullColors;
	Color[] touchAreaHideColors;
	
	/// <summary>
	/// Gates firing, the swipe loop and the reaction to weapon switches. It is set in the
	/// constructor and in phase 0, and cleared in phase 1.
	/// </summary>
	bool tutorialShouldBeActive;
	
	public SBGameAreaWeaponSwitchingTutorialController(SBGameAreaTutorialController tutController, SBGameAreaController gameAreaControllerIn) : base( tutController, gameAreaControllerIn )
	{
		tutorialShouldBeActive = true;
	}
	
	protected override IEnumerator _PresentTutorial( int phaseNum )
	{
		if( phaseNum == 0 )
		{
			tutorialShouldBeActive = true;
			
			PresentTutorialText( "Use a swipe gesture\nto switch weapons.", 0.85f );
			
			// Small delay before starting animation
			yield return SFTimeController.WaitForSeconds( 0.3f );
			
			// Started without yielding, so the loop keeps running after this phase coroutine ends,
			// until the flag is cleared.
			StartCoroutine( ShowTouchInputSwipeIndicator() );
		}
		else if( phaseNum == 1 )
		{
			// Cleared first so the swipe loop exits after its current pass and further weapon
			// switches no longer advance the tutorial.
			tutorialShouldBeActive = false;
			
			// Hide tut text
			HideCurrentTutorialText();
			
			yield return SFTimeController.WaitForSeconds( 0.35f );
			
			// Kick off the game
			gameAreaController.LaunchSpheresForLevel( 0 );

			MarkTutorialAsCompleted();
			SBDataSaveController.SharedInstance.MarkPromptTypeAsPresented( SBOneTimePromptType.WeaponSwitchTutorial );
		}
	}
	
	IEnumerator ShowTouchInputSwipeIndicator()
	{
		// Same tint as the recenter highlight, but with alpha 0.6.
		Color fullColor = new Color( 0.9910745f, 90.0f/255.0f, 255.0f/255.0f, 0.6f );
		touchIndicatorFullColor = fullColor;
		Color transparentColor = fullColor;
		transparentColor.a = 0.0f;
		
		bool aspectIs4x3 = (SFEngineController.AspectRatioTypeForCurrentScreen() == SFAspectRatioType.Ratio4x3);
		
		touchIndicationLeftValue = -0.45f;
		touchIndicationRightValue = -0.25f;
		touchIndicationDefaultScale = new Vector3( 0.1f, 0.1f, 0.1f );
		
		// Picks the upper or lower layout: upper when at least two charged weapons are unlocked,
		// but quick play with allowCannon always forces the lower one.
		bool isUpperButton = ( SBDataSaveController.SharedInstance.NumberOfChargedWeaponsUnlocked() >= 2 );
		
		if( gameAreaController.GameplayContext.MenuQuickPlayOptions != null && gameAreaController.GameplayContext.MenuQuickPlayOptions.allowCannon )
		{
			// cannon is against a wall, so lower area for both sides
			isUpperButton = false;
		}
		
		touchPointQuadInfo = AddTouchPointGradientQuad();
		
		touchPointQuadInfo.gradientQuad.transform.localScale = touchIndicationDefaultScale;
		
		touchAreaFullColors = new Color [] { transparentColor, transparentColor, transparentColor, fullColor };
		touchAreaHideColors = new Color [] { transparentColor, transparentColor, transparentColor, transparentColor };
		
		touchAreaBgQuadInfo = AddGradientQuad();
		touchAreaBgQuadInfo.gradientQuad.SetGradientColors( touchAreaFullColors, false );
		
		// Move in bg to right point on screen
		if( !aspectIs4x3 )
		{
			// Only the y values differ between aspect ratios; x positions and background scales
			// are the same in both branches.
			touchPointQuadInfo.gradientQuad.transform.localPosition = new Vector3( -0.37f, isUpperButton ? 0.22f : 0.088f, touchPointQuadInfo.gradientQuad.transform.localPosition.z );
			touchAreaBgQuadInfo.gradientQuad.transform.localPosition = new Vector3( isUpperButton ? -0.305f : -0.078f, isUpperButton ? 0.167f : 0.075f, touchAreaBgQuadInfo.gradientQuad.transform.localPosition.z );
			touchAreaBgQuadInfo.gradientQuad.transform.localScale = isUpperButton ? new Vector3( 0.5f, 0.4f, 1f ) : new Vector3( 0.9225745f, 0.6233478f, 1f );
		}
		else
		{
			// 4:3
			touchPointQuadInfo.gradientQuad.transform.localPosition = new Vector3( -0.37f, isUpperButton ? 0.302f : 0.169f, touchPointQuadInfo.gradientQuad.transform.localPosition.z );
			touchAreaBgQuadInfo.gradientQuad.transform.localPosition = new Vector3( isUpperButton ? -0.305f : -0.078f , isUpperButton ? 0.203f : 0.075f, touchAreaBgQuadInfo.gradientQuad.transform.localPosition.z );
			touchAreaBgQuadInfo.gradientQuad.transform.localScale = isUpperButton ? new Vector3( 0.5f, 0.4f, 1f ) : new Vector3( 0.9225745f, 0.6233478f, 1f );
		}
		
		// One pass takes about 1.4 s: grow 0.25 s, settle 0.05 s, swipe wait 0.4 s, hide 0.2 s,
		// then a 0.5 s pause. This is longer than the 1.2 s area highlight, so each highlight ends
		// before the next pass resets it.
		while( tutorialShouldBeActive )
		{
			// Hide indicators at start
			SetTouchDotSwipePositionToPercentage( 0 );
			// Reset the dot position and the area colour at the start of every pass.
			SetGradientTouchAreaShowPercentage( 0 );
			
			// Runs alongside the dot animation rather than being awaited.
			StartCoroutine( co_TouchAreaHighlightAnimation() );
			
			// Show dot at left position
			float overShotAmount = 1.4f;
			float dotShowDurationFirstHalf = 0.25f;
			// Driving the value to 1.4 and then back to 1.0 gives a pop overshoot in size.
			AddAnimatedValue( new SFAnimatedValueDelegated( 0, overShotAmount, dotShowDurationFirstHalf,SetTouchDotShowPercentage ) );
			
			yield return SFTimeController.WaitForSeconds( dotShowDurationFirstHalf );

			float dotShowDurationSecondHalf = 0.1f;
			AddAnimatedValue( new SFAnimatedValueDelegated( overShotAmount, 1.0f, dotShowDurationSecondHalf, SetTouchDotShowPercentage ) );
		
			// Only half of the settle time is waited, so the swipe overlaps the end of the settle.
			yield return SFTimeController.WaitForSeconds( dotShowDurationSecondHalf / 2.0f ); // start wipe before 2nd half complets
			
			// Slide touch point
			float swipeDuration = 0.4f;
			// The dot reaches the right end after 0.25 s and stays there for the rest of the 0.4 s
			// wait.
			AddAnimatedValue( new SFAnimatedValueDelegated( 0, 1, 0.25f, SetTouchDotSwipePositionToPercentage ) );
			
			yield return SFTimeController.WaitForSeconds( swipeDuration );
			
			// Hide dot at end
			
			float dotHideDuration = 0.2f;
			AddAnimatedValue( new SFAnimatedValueDelegated( 1.0f, 0.0f, dotHideDuration, SetTouchDotShowPercentage ) );
			
			yield return SFTimeController.WaitForSeconds( dotHideDuration );
			
			yield return SFTimeController.WaitForSeconds( 0.5f );
		}
	}
	
	/// <summary>
	/// Fades the touch area in over 0.6 s, then back out over 0.6 s.
	/// </summary>
	IEnumerator co_TouchAreaHighlightAnimation()
	{
		float segmentDuration = 0.6f;
		AddAnimatedValue( new SFAnimatedValueDelegated( 0, 1f, segmentDuration, SetGradientTouchAreaShowPercentage ) );
		
		yield return SFTimeController.WaitForSeconds( segmentDuration );
		
		AddAnimatedValue( new SFAnimatedValueDelegated( 1f, 0, segmentDuration, SetGradientTouchAreaShowPercentage ) );
		
		yield return SFTimeController.WaitForSeconds( segmentDuration );
	}
	
	void SetGradientTouchAreaShowPercentage( float percentage )
	{
		if( touchAreaBgQuadInfo != null && touchAreaBgQuadInfo.gradientQuad != null )
		{
			// A percentage of 0 gives the hide colours and 1 gives the full colours; the result is
			// written into currentColors.
			touchAreaBgQuadInfo.gradientQuad.SetGradientColorsLerped( touchAreaHideColors, touchAreaFullColors, percentage, touchAreaBgQuadInfo.currentColors );
		}
	}
	
	void SetTouchDotShowPercentage( float percentage )
	{
		if( touchPointQuadInfo != null && touchPointQuadInfo.gradientQuad != null )
		{
			touchPointQuadInfo.gradientQuad.SetGradientColorsToRGBA( Color.Lerp( Color.clear, touchIndicatorFullColor, percentage ) );
			
			// Unity's Color.Lerp clamps to 1, so during the 1.4 overshoot the colour stays at full
			// while the scale is computed through SFMath.LerpUnbound.
			touchPointQuadInfo.gradientQuad.transform.localScale = (touchIndicationDefaultScale * SFMath.LerpUnbound( 0, 1, percentage ));
		}
	}
	
	void SetTouchDotSwipePositionToPercentage( float percentage )
	{
		if( touchPointQuadInfo != null && touchPointQuadInfo.gradientQuad != null )
		{
			// Only x follows the swipe; y and z keep the layout set in
			// ShowTouchInputSwipeIndicator.
			touchPointQuadInfo.gradientQuad.transform.localPosition = new Vector3( SFMath.ValueAtPercentageBetweenValues( percentage, touchIndicationLeftValue, touchIndicationRightValue ), touchPointQuadInfo.gradientQuad.transform.localPosition.y, touchPointQuadInfo.gradientQuad.transform.localPosition.z );
		}
	}
	
	public override void LevelWillEnd()
	{
		base.LevelWillEnd();
		
		if( touchPointQuadInfo != null && touchPointQuadInfo.gradientQuad != null )
		{
			UnityEngine.Object.Destroy( touchPointQuadInfo.gradientQuad.gameObject );
		}
		
		if( touchAreaBgQuadInfo != null && touchAreaBgQuadInfo.gradientQuad != null )
		{
			UnityEngine.Object.Destroy( touchAreaBgQuadInfo.gradientQuad.gameObject );
		}
	}

	
	public override bool AllowWeaponChargingAndFiring()
	{
		// Charging and firing stay blocked until phase 1 clears the flag.
		return !tutorialShouldBeActive;
	}
	
	public override void PlayerSwitchedBetweenWeapons( SBWeaponType previousWeaponType, SBWeaponType newWeaponType )
	{
		// Only the first switch while the tutorial is active advances it; later switches are
		// ignored once phase 1 clears the flag.
		if( tutorialShouldBeActive )
		{
			PresentNextTutorial();
		}
	}
	
	public override bool AllowMovementDuringContinueButton()
	{
		return true;
	}
	
	public override bool AllowAccelerometerInput()
	{
		return true;
	}
}

public class SBGameAreaRecenterTiltTutorialController : SBGameAreaSpecificTutorialLogicController
{
	const int kPhaseBeginMessage = 0;
	
	SBGradientQuadHighlightInfo touchAreaBgQuadInfo;
	
	/// <summary>
	/// A value of -1 means not yet read. The value is captured once, so every phase takes the same
	/// branch below.
	/// </summary>
	private float tiltModeUsePercentageAtStart = -1.0f;
	
	public SBGameAreaRecenterTiltTutorialController(SBGameAreaTutorialController tutController, SBGameAreaController gameAreaControllerIn) : base( tutController, gameAreaControllerIn )
	{
	}
	
	protected override IEnumerator _PresentTutorial( int phaseNum )
	{
		if( tiltModeUsePercentageAtStart < 0.0f )
		{
			tiltModeUsePercentageAtStart = gameAreaController.GameplayContext.LevelSetLocationPlayStats.PercentageOfTiltModeUse();
		}
		
		// The full tutorial runs only when tilt is supported and tilt use is under 1% or over 50%.
		// Otherwise phase 0 just waits 0.35 s and creates the ball.
		if( SFInputController.SharedInstance.TiltModeIsSupported &&
		    (tiltModeUsePercentageAtStart < 0.01f || tiltModeUsePercentageAtStart > 0.5f) )
		{
			if( phaseNum == kPhaseBeginMessage )
			{
				yield return null;
				SBPresentTutorialTextInfo textInfo = PresentTutorialText( "Tap below at any time\nto re-center tilt mode.", 0.75f );
				SF3DTextGameObject promptText = textInfo.tutorialTextGameObject;
				
				GameObject recenterWordHolder = null;
				// Both boundary letters must be 'r' before the range is grouped. Otherwise a
				// warning is logged and the text stays ungrouped; the Count check keeps index 27
				// in range.
				int firstLetterIndex = 19;
				int lastLetterIndex = 27;
				if( promptText.LetterGameObjects.Count > lastLetterIndex )
				{
					if( promptText.LetterGameObjects[ firstLetterIndex ].LetterCharacter == 'r' &&
					    promptText.LetterGameObjects[ lastLetterIndex ].LetterCharacter == 'r' )
					{
						recenterWordHolder = promptText.GroupAndScaleLettersInRange( firstLetterIndex, lastLetterIndex, 1.0f );
						
						for( int i = firstLetterIndex; i <= lastLetterIndex; i++ )
						{
							// The grouped letters are set back to unit scale inside the holder.
							promptText.LetterGameObjects[ i ].transform.localScale = Vector3.one;
						}
						
						// Roll in letters
						recenterWordHolder.transform.localRotation = Quaternion.Euler( -13, 20, 4 );
					}
					else
					{
						Debug.LogWarning( "Can't create text word holder, char20: " + promptText.LetterGameObjects[ firstLetterIndex ].LetterCharacter + " char28: " + promptText.LetterGameObjects[ lastLetterIndex ].LetterCharacter );
					}	
				}
				
				ShowSkipButton( TappedSkipButton );
				
				yield return SFTimeController.WaitForSeconds( 1.0f );
				
				if( recenterWordHolder != null )
				{
					// Show the words as if poking a ball out
					float initialDelay = 1.65f;
					float initialDuration = 0.15f;
					// These delays count from when the tweens are created, 1 s into the phase. The
					// word straightens from 1.65 s to 1.8 s, shrinks to 0.9 by 1.875 s, then
					// returns to full size by 1.95 s.
					HOTween.To( recenterWordHolder.transform, initialDuration, new TweenParms().Prop( "localRotation", Quaternion.identity ).Ease( EaseType.Linear ).Delay( initialDelay ) );
					HOTween.To( recenterWordHolder.transform, (initialDuration / 2.0f), new TweenParms().Prop( "localScale", Vector3.one * 0.9f ).Ease( EaseType.Linear ).Delay( initialDelay + initialDuration ) );
					HOTween.To( recenterWordHolder.transform, (initialDuration / 2.0f), new TweenParms().Prop( "localScale", Vector3.one ).Ease( EaseType.Linear ).Delay( initialDelay + initialDuration + (initialDuration / 2.0f) ) );
				}
				
				bool aspectIs4x3 = (SFEngineController.AspectRatioTypeForCurrentScreen() == SFAspectRatioType.Ratio4x3);
				
				Color fullColor = new Color( 0.9910745f, 90.0f/255.0f, 255.0f/255.0f, 0.49f );
				Color transparentColor = fullColor;
				transparentColor.a = 0.0f;
				
				// Sits lower on 4:3 screens (y 0 rather than 0.12); opaque and transparent corners
				// alternate.
				touchAreaBgQuadInfo = AddGradientQuad( new Vector2( 0.5f, (aspectIs4x3 ? 0 : 0.12f) ), new Vector2( 0.82f, 0.25f ), new Color[] { fullColor, transparentColor, fullColor, transparentColor }, true );
				
				// Wait for all text to show
				yield return SFTimeController.WaitForSeconds( 4.47f );
				
				PresentNextTutorial();
			}
			else
			{
				// Runs for any phase after the first.
				FadeAwayAllGradientQuads();
				HideCurrentTutorialText();
				
				HideSkipButton();
				
				yield return SFTimeController.WaitForSeconds( 0.35f );
				
				gameAreaController.CreateNewBall();
			}
		}
		else
		{
			if( phaseNum == kPhaseBeginMessage )
			{
				yield return SFTimeController.WaitForSeconds( 0.35f );
				
				gameAreaController.CreateNewBall();
			}
		}
	}
	
	public override void Update()
	{
		// Fading only progresses because this runs every frame, which FadeAwayAllGradientQuads
		// relies on.
		UpdateGradientQuadFading();
	}
	
	public override void DidTapTutorialText()
	{
		if( currentTutorialPhaseNumber == kPhaseBeginMessage )
		{
			// The phase coroutine is stopped first, so its own PresentNextTutorial at the end of
			// the wait cannot fire a second time.
			StopCurrentTutorialPhaseCoroutine();
			PresentNextTutorial();
		}
	}
	
	public override void LevelWillEnd()
	{
		base.LevelWillEnd();
		
		if( touchAreaBgQuadInfo != null && touchAreaBgQuadInfo.gradientQuad != null )
		{
			UnityEngine.Object.Destroy( touchAreaBgQuadInfo.gradientQuad.gameObject );
		}
	}
	
	/// <summary>
	/// Skip button callback; it does the same as tapping the text and has an effect only in phase
	/// 0.
	/// </summary>
	private void TappedSkipButton( SF3DTextGameObject skipLabel )
	{
		if( currentTutorialPhaseNumber == kPhaseBeginMessage )
		{
			StopCurrentTutorialPhaseCoroutine();
			
			PresentNextTutorial();
		}
	}
}
