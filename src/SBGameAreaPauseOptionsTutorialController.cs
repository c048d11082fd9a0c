/*
 * Runs a short tutorial pointing players to the pause menu. Phase 0 shows the hint and a skip
 * button, starts a watcher that reacts to pausing, pulses the pause button after 0.5 s, and moves
 * on by itself after 4 more seconds. Pausing, tapping the text or tapping skip during phase 0 also
 * stop it and move on. Any later phase stops the pulse, restores the button, hides the text and
 * skip button, and spawns a ball.
 */
using System.Collections;
using UnityEngine;

public class SBGameAreaPauseOptionsTutorialController : SBGameAreaSpecificTutorialLogicController
{
	public SBGameAreaPauseOptionsTutorialController(SBGameAreaTutorialController tutController, SBGameAreaController gameAreaControllerIn)
		: base(tutController, gameAreaControllerIn)
	{
	}

	protected override IEnumerator _PresentTutorial(int phaseNum)
	{
		// Every phase waits one frame before acting.
		yield return null;
		if (phaseNum == kPhaseBeginMessage)
		{
			base.StartCoroutine(this.co_WatchForPause());
			// The colour is captured before any animation runs, so a highlight of 0 restores the
			// button's original colour.
			this.pauseQuadStartColor = this.gameAreaController.CameraController.ControlHUD.PauseButton.GlassQuad.UpperRightColor;
			this.PresentTutorialText("More control options are also\navailable from the pause menu.", 0.6f, null);
			this.ShowSkipButton(new DidSelectUIText(this.TappedSkipButton));
			yield return SFTimeController.WaitForSeconds(0.5f, true);
			this.pauseButtonAnimateCoroutine = base.StartCoroutine(this.co_AnimatePauseButton());
			yield return SFTimeController.WaitForSeconds(4f, true);
			this.PresentNextTutorial();
		}
		else
		{
			if (this.pauseButtonAnimateCoroutine != null)
			{
				base.StopCoroutines(this.pauseButtonAnimateCoroutine);
			}
			// After the endless pulse loop is stopped, the button is set back to its start colour
			// and unit scale.
			this.SetPauseButtonToHighlightPercentage(0f);
			this.HideCurrentTutorialText();
			this.HideSkipButton();
			yield return SFTimeController.WaitForSeconds(0.35f, true);
			this.gameAreaController.CreateNewBall();
		}
	}

	private IEnumerator co_AnimatePauseButton()
	{
		float startTime = SFTime.gameplayTime;
		for (;;)
		{
			// PingPong of twice the elapsed time rises from 0 to 1 in 0.5 s and falls back, so at
			// 0.75 s the value is 0.5.
			this.SetPauseButtonToHighlightPercentage(Mathf.PingPong((SFTime.gameplayTime - startTime) * 2f, 1f));
			yield return null;
		}
	}

	private IEnumerator co_WatchForPause()
	{
		while (!SFTimeController.SharedInstance.Paused)
		{
			yield return null;
		}
		// The phase check makes a pause that comes after phase 0 has already ended do nothing.
		if (this.currentTutorialPhaseNumber == kPhaseBeginMessage)
		{
			base.StopCurrentTutorialPhaseCoroutine();
			this.PresentNextTutorial();
		}
	}

	private void SetPauseButtonToHighlightPercentage(float percengage)
	{
		this.gameAreaController.CameraController.ControlHUD.PauseButton.GlassQuad.UpperRightColor = Color.Lerp(this.pauseQuadStartColor, new Color(0.5588235f, 0.5618661f, 1f, 1f), percengage);
		// At full highlight the button grows to 1.75 times its size.
		this.gameAreaController.CameraController.ControlHUD.PauseButton.transform.localScale = Vector3.Lerp(Vector3.one, Vector3.one * 1.75f, percengage);
	}

	public override void DidTapTutorialText()
	{
		if (this.currentTutorialPhaseNumber == kPhaseBeginMessage)
		{
			base.StopCurrentTutorialPhaseCoroutine();
			this.PresentNextTutorial();
		}
	}

	public override void LevelWillEnd()
	{
		base.LevelWillEnd();
	}

	private void TappedSkipButton(SF3DTextGameObject skipLabel)
	{
		if (this.currentTutorialPhaseNumber == kPhaseBeginMessage)
		{
			base.StopCurrentTutorialPhaseCoroutine();
			this.PresentNextTutorial();
		}
	}

	private const int kPhaseBeginMessage = 0;

	private Color pauseQuadStartColor;

	private Coroutine pauseButtonAnimateCoroutine;
}
