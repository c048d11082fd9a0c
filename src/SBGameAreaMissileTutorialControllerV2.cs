/*
 * Runs the missile tutorial as a numbered phase sequence driven by gameplay callbacks. Beginning
 * to charge moves phase 0 or 2 to phase 1, cancelling moves 1 to 2, a full charge moves 1 to 3,
 * and launching moves 3 to 4. Each phase's coroutine swaps the prompt text and turns the button
 * highlight on or off. Update runs every frame to pulse or fade that highlight and to keep any
 * button arrow placed for the screen's aspect ratio. Phase 4 marks the tutorial complete and shows
 * a countdown, which a tap on the text skips to the phase that spawns the next ball.
 */
using System.Collections;
using UnityEngine;

public class SBGameAreaMissileTutorialControllerV2 : SBGameAreaSpecificTutorialLogicController
{
	public SBGameAreaMissileTutorialControllerV2(SBGameAreaTutorialController tutController, SBGameAreaController gameAreaControllerIn)
		: base(tutController, gameAreaControllerIn)
	{
	}

	/// <summary>
	/// Clearing the reference before the base hides the arrows stops Update from repositioning an
	/// arrow that is being hidden.
	/// </summary>
	protected override void HideAllArrows()
	{
		this.arrowToButton = null;
		base.HideAllArrows();
	}

	private void AddArrowForGuageIndicator()
	{
		// Mirrors the arrow's x when the UI is flipped, so -4.978589 becomes 4.978589.
		float flipMultiplier = this.gameAreaController.UIShouldBeFlipped ? -1 : 1;
		base.AddNewArrow(0.15f, new Vector3(-4.978589f * flipMultiplier, 0.85f, -4.358993f), new Vector3(-4.978589f * flipMultiplier, 0.1f, -4.358993f), Vector3.up, 1f);
	}

	private void AddArrowForButton()
	{
		this.arrowToButton = base.AddNewArrow();
	}

	protected override IEnumerator _PresentTutorial(int phaseNum)
	{
		if (phaseNum == kPhaseBegin)
		{
			// On this build the prompt asks for a fist gesture, and only the touch branch turns on
			// the button highlight.
			if (SFEngineController.IsMotionLeapBuild())
			{
				this.PresentTutorialText("Make a Fist to\ncharge your missile.", 0.8f, null);
			}
			else
			{
				this.PresentTutorialText("Tap and Hold to\ncharge your missile.", 0.8f, null);
				this.shouldHighlightMissileButton = true;
			}
		}
		else if (phaseNum == kPhaseKeepCharging)
		{
			this.HideAllArrows();
			this.PresentTutorialText("Keep Holding until\nfully charged.", 0.8f, null);
			// The highlight is switched off once charging starts, so UpdateMissileButtonHighlight
			// fades it out rather than cutting it.
			this.shouldHighlightMissileButton = false;
		}
		else if (phaseNum == kPhaseDidCancel)
		{
			this.HideAllArrows();
			// Phase 2 is the retry after a cancel, so the pulse comes back on.
			this.shouldHighlightMissileButton = true;
			if (SFEngineController.IsMotionLeapBuild())
			{
				this.PresentTutorialText("Make a fist!", 0.8f, null);
			}
			else
			{
				this.PresentTutorialText("Be sure to Tap\nand HOLD.", 0.8f, null);
			}
		}
		else if (phaseNum == kPhaseReadyToLaunch)
		{
			this.HideAllArrows();
			this.PresentTutorialText("Release to Launch.", 0.8f, null);
		}
		else if (phaseNum == kPhaseDidLaunch)
		{
			this.shouldHighlightMissileButton = false;
			base.MarkTutorialAsCompleted();
			// The short pause comes after completion is marked, so the countdown appears slightly
			// after the launch.
			yield return SFTimeController.WaitForSeconds(0.2f, true);
			SBGameAreaTutorialCountdownComponent newCountDownComp = base.AddTutorialComponent<SBGameAreaTutorialCountdownComponent>(new SBGameAreaTutorialCountdownComponent(this));
			IEnumerator countdownCoroutine = newCountDownComp.PresentCountDownText("Great!", 0.8f);
			// The countdown is registered with the current phase before it is started.
			base.AddCurrentTutorialPhaseSecondaryCoroutine(countdownCoroutine);
			base.StartCoroutine(countdownCoroutine);
		}
		else if (phaseNum == kPhasePostDidLaunch)
		{
			this.HideCurrentTutorialText();
			yield return SFTimeController.WaitForSeconds(0.35f, true);
			// The ball is spawned only after the text has had 0.35 s to hide, which ends the
			// tutorial.
			this.gameAreaController.CreateNewBall();
		}
	}

	public override void Update()
	{
		this.UpdateMissileButtonHighlight();
		if (this.arrowToButton != null && this.arrowToButton.ArrowController != null)
		{
			// Only 4:3 screens raise the arrow by 0.6. Only 3:2 screens shift it right by 0.42 and
			// shrink the margin by 0.2, and 4:3 shrinks the margin by 0.1. On 3:2 the target x is
			// -2.08932 and the margin x is 0.3.
			float verticalOffset = (SFEngineController.AspectRatioTypeForCurrentScreen() != SFAspectRatioType.Ratio4x3) ? 0f : 0.6f;
			float horizontalOffset = (SFEngineController.AspectRatioTypeForCurrentScreen() != SFAspectRatioType.Ratio3x2) ? 0f : 0.42f;
			float marginOffset = (SFEngineController.AspectRatioTypeForCurrentScreen() != SFAspectRatioType.Ratio3x2) ? 0f : 0.2f;
			if (SFEngineController.AspectRatioTypeForCurrentScreen() == SFAspectRatioType.Ratio4x3)
			{
				marginOffset = 0.1f;
			}
			this.SetArrowToPositionsWithinCamera(this.arrowToButton.ArrowController, new Vector3(-2.50932f + horizontalOffset, 0.6218619f + verticalOffset, 3.428008f), new Vector3(0.5f - marginOffset, 0f, 0f));
		}
	}

	private void UpdateMissileButtonHighlight()
	{
		float highlightPercentage;
		if (this.shouldHighlightMissileButton)
		{
			highlightPercentage = SFMath.PercentageValueForPulsationAnimation(SFTime.gameplayTime, 4f, PulsationAnimationAccelerationType.EASE_OUT, PulsationAnimationAccelerationType.EASE_IN, 0f);
		}
		else
		{
			// When the highlight is off it decays at 5 per second of gameplay time, so a full
			// highlight reaches 0 in 0.2 s and then stays clamped at 0.
			highlightPercentage = Mathf.Clamp01(this.lastHighlightMissilePercentage - SFTime.gameplayDeltaTime * 5f);
		}
		if (this.gameAreaController.HUDController != null)
		{
			this.gameAreaController.HUDController.SetMissileButtonHighlight(highlightPercentage, new Color(0.2058824f, 0.7042598f, 1f, 0.7529412f), new Vector2(1.1f, 1.1f), new int[]
			{
				1
			});
		}
		// This value is stored so the next frame's fade starts from what was actually shown.
		this.lastHighlightMissilePercentage = highlightPercentage;
	}

	public override void PlayerDidBeginChargingMissile()
	{
		// Charging only advances from the start or retry phases, so charging again later does not
		// restart the prompts.
		if (this.currentTutorialPhaseNumber == kPhaseBegin || this.currentTutorialPhaseNumber == kPhaseDidCancel)
		{
			this.PresentTutorial(kPhaseKeepCharging);
		}
	}

	public override void PlayerDidCancelChargingMissile()
	{
		if (this.currentTutorialPhaseNumber == kPhaseKeepCharging)
		{
			this.PresentTutorial(kPhaseDidCancel);
		}
	}

	public override void PlayerMissileFullyCharged()
	{
		if (this.currentTutorialPhaseNumber == kPhaseKeepCharging)
		{
			this.PresentTutorial(kPhaseReadyToLaunch);
		}
	}

	public override void PlayerDidLaunchMissile()
	{
		if (this.currentTutorialPhaseNumber == kPhaseReadyToLaunch)
		{
			this.PresentTutorial(kPhaseDidLaunch);
		}
	}

	public override void DidTapTutorialText()
	{
		// A tap only counts during the countdown phase. It stops that phase's coroutine before
		// moving on.
		if (this.currentTutorialPhaseNumber == kPhaseDidLaunch)
		{
			base.StopCurrentTutorialPhaseCoroutine();
			this.PresentNextTutorial();
		}
	}

	/// <summary>
	/// The tutorial's phase numbers.
	/// </summary>
	private const int kPhaseBegin = 0;

	private const int kPhaseKeepCharging = 1;

	private const int kPhaseDidCancel = 2;

	private const int kPhaseReadyToLaunch = 3;

	private const int kPhaseDidLaunch = 4;

	private const int kPhasePostDidLaunch = 5;

	private const int kPhasePostPostDidLaunch = 6;

	private bool shouldHighlightMissileButton;

	private float lastHighlightMissilePercentage;

	private SBTutorialAnimatedArrowController arrowToButton;
}
