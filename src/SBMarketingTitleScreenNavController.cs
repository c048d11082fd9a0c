/*
 * Menu view that shows a mini galaxy above two title words. When asked to animate out, it pulls
 * every letter of its labels into the galaxy and then detonates it. LoadView builds the galaxy and
 * the labels. AnimateOut starts a coroutine that drives the galaxy's implosion and emission
 * values, tweens the galaxy and all letters with HOTween, then hides the labels and detonates.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using DG.Tweening;

public class SBMarketingTitleScreenNavController : SBNavigationViewController {

	SF3DTextGameObject gameTitleLabelLeft;
	SF3DTextGameObject gameTitleLabelRight;

	SF3DTextGameObject newGameLabel;
	SF3DTextGameObject multiplayerLabel;
	SF3DTextGameObject optionsLabel;

	public float animateOutDivsior = 5.59f;
	public float animateOutDelayPercentage = 0.4f;
	public float animateOutDuration = 0.55f;
	public float animateOutScaleDownTo = 0.24f;
	public float aniamteOutDetonateDelay = 0.8f;
	public EaseType aniamteOutEaseType = EaseType.EaseInCubic;

	SBMiniGalaxyController miniGalaxy;

	public SF3DTextAnimationType TextAnimationType = SF3DTextAnimationType.RandomSlideInFromLeft;


	public override string Title
	{
		get{
			return "Main Menu";
		}
	}

	public override void LoadView () {
		float titleLabelSize = (1.0f);

		miniGalaxy = SBObjectCache.SharedInstance.NewMiniGalaxyController();
		AddSubview(miniGalaxy.gameObject, true);
		miniGalaxy.transform.localPosition = SFNavigationController.LocalPositionForRelativePosition(new Vector3(0.03034161f,0.3531571f,0.009875452f));


		float titleOffset = 0.35f;

		gameTitleLabelLeft = AddNonSelectableLabel(	"SuperBall",
	                                     new Vector3(-0.2260839f,
	                                 	 titleOffset,
	                           			 0),
	                           			SBTextAlignment.Center,
	                          			titleLabelSize,
	                          			1.07f,
	                          			.5f,
		                     			 SBUITextType.NormalMidBright);

		gameTitleLabelRight = AddNonSelectableLabel("Galactic",
	                                      new Vector3(0.2583314f,
		                                       titleOffset,
	                           			 0),
	                           			SBTextAlignment.Center,
	                          			titleLabelSize,
				                          			1.1f,
			                          			.5f,
	                          			SBUITextType.NormalMidBright);
	}

	void TappedNewGame(SF3DTextGameObject textLabel) {
	}
	
	void TappedMultiplayer(SF3DTextGameObject textLabel) {
	}
	
	void TappedOptions(SF3DTextGameObject textLabel) {
	}

	/// <summary>
	/// Flattens the letters of every added label into one list, label by label in order.
	/// </summary>
	List<GameObject> AllLetterGameObjects() {
		List<GameObject> list = new List<GameObject>();

		foreach (SF3DTextGameObject textObject in AddedSubLabels) {
			for (int i = 0; i < textObject.LetterGameObjectsCount(); i++) {
				list.Add(textObject.LetterGameObjectAtIndex(i));
			}
		}
		return list;
	}

	void AnimateAllLettersIntoGalaxy() {
		StartCoroutine(_AnimateAllLettersIntoGalaxy());
	}

	IEnumerator _AnimateAllLettersIntoGalaxy() {
		


		// Implosion runs from 0 to 1 over half the out duration, 0.275 s with the defaults.
		SFAnimatedValueDelegated miniGalaxyAnimation = new SFAnimatedValueDelegated(0,
		                                                                            1,
		                                                                            animateOutDuration / 2, SBEaseType.EaseOutCubic,
		                                                                            miniGalaxy.SetImplosionPerentage);
		SFTimeController.AddAnimatedValue(miniGalaxyAnimation);

		
		// Emission falls from 1 to 0.2 over the same 0.8 s that passes before detonation.
		SFAnimatedValueDelegated miniGalaxyAnimation2 = new SFAnimatedValueDelegated(1,
		                                                                            0.2f,
		                                                                            aniamteOutDetonateDelay, SBEaseType.EaseOutCubic,
		                                                                            miniGalaxy.SetEmissionPercentage);
		SFTimeController.AddAnimatedValue(miniGalaxyAnimation2);




		// Runs for the duration plus the largest letter delay, 0.55 + 0.4 = 0.95 s, so the galaxy
		// keeps shrinking while the latest letter can still be moving.
		HOTween.To(miniGalaxy.transform, animateOutDuration + animateOutDelayPercentage,  new TweenParms().Prop("localScale", Vector3.one * animateOutScaleDownTo));

		// Captured once, so every letter targets the same point even while the galaxy scales.
		Vector3 worldAnimateToPos = miniGalaxy.transform.position;
		
		foreach (var letter in  AllLetterGameObjects()) {
			float dist = Vector3.Distance(letter.transform.position, worldAnimateToPos);
			Vector3 randomRot = new Vector3(SFMath.RandomNegToPos(180),SFMath.RandomNegToPos(180),SFMath.RandomNegToPos(180));
			HOTween.To(letter.transform, animateOutDuration, new TweenParms().Prop("position", worldAnimateToPos)
			           .Prop("localScale", Vector3.one * 0.07f).Prop("rotation", Quaternion.Euler(randomRot)).Ease(aniamteOutEaseType)
			           .Delay(animateOutDelayPercentage * (1- (dist / animateOutDivsior)))
			           );
		}

		// Detonation at 0.8 s can come before the latest letter lands at 0.95 s, so labels are
		// hidden while some letters may still be in flight.
		yield return SFTimeController.WaitForSeconds(aniamteOutDetonateDelay);
		foreach (var textLabel in AddedSubLabels) {
			textLabel.gameObject.SetActive(false);
		}
		

		miniGalaxy.DetonateGalaxy();
	}

	IEnumerator DelayReset(float delay) {
		yield return SFTimeController.WaitForSeconds(delay);
		ResetView(true);
	}

	public override bool AnimateOut (float delay = 0)
	{
		AnimateAllLettersIntoGalaxy();
		return true;
	}
}
