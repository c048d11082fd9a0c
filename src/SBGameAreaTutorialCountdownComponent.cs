/*
 * Plays a three-to-one countdown on tutorial text, then hands control back to the tutorial
 * controller. PresentCountDownText is a coroutine. It asks the controller to show the text, picks
 * the digit and dot letters out of the resulting letter objects, and queues flip rotations on a
 * shared animated value set. Those rotations only progress while Update is called each frame,
 * since Update advances the set by gameplay delta time. When the sequence ends, or the letters
 * don't match the expected layout, the set is cleared and the controller's next tutorial is
 * presented.
 */
using System;
using UnityEngine;
using System.Collections;

/// <summary>
/// game area animate down tut component. Does an animated countdown, mostly seen in tut2
/// </summary>
public class SBGameAreaTutorialCountdownComponent : SBGameAreaTutorialComponent
{
	public delegate void OnTutorialComponentComplete();
	public delegate SBPresentTutorialTextInfo PresentTutorialTextMethod(string textString, float sizeScalar);
	
	/// <summary>
	/// Holds the flip animations of the running countdown. It is null outside PresentCountDownText,
	/// which makes Update do nothing.
	/// </summary>
	private SFAnimatedValueSet animatorSet;
	/// <summary>
	/// Supplies the text presentation used for the countdown, and is told to move on to the next
	/// tutorial when the countdown ends.
	/// </summary>
	private SBGameAreaSpecificTutorialLogicController specificTutorial; 
	
	public SBGameAreaTutorialCountdownComponent(SBGameAreaSpecificTutorialLogicController specificTutorialIn)
	{
		this.specificTutorial = specificTutorialIn; 
	}
	
	public override void	Update()
	{
		if(animatorSet!=null)
			animatorSet.Update(SFTime.gameplayDeltaTime);
	}
	
	/// <summary>
	/// presents the game area animate down tut
	/// </summary>
	/// <returns>The game area animate down tut.</returns>
	public IEnumerator PresentCountDownText(string leadingText, float sizeScalar=1.0f)
	{
		yield return SFTimeController.WaitForEndOfFrame ();

		// The letter objects are indexed without spaces, so the prefix counts only its non-space
		// characters; for example, 'Get ready' gives 8.
		int leadingTextLetterLength = leadingText.Replace (" ", string.Empty).Length;
		SBPresentTutorialTextInfo textInfo = specificTutorial.PresentTutorialText(leadingText+" Launching\n2Sphere in 3 . . . 1", 
		                                                                              sizeScalar, null);
		// Index 22 past the prefix is the highest one read below, so this check keeps every lookup
		// in range. Counted without spaces or the line break, the suffix puts 'Launching' at 0–8,
		// '2' at 9, '3' at 18, the three dots at 19–21 and '1' at 22.
		if (textInfo.tutorialTextGameObject.LetterGameObjects.Count > 22 + leadingTextLetterLength) {
			animatorSet = new SFAnimatedValueSet (textInfo.tutorialTextGameObject);

			SF3DTextLetterGameObject letterNum1 = textInfo.tutorialTextGameObject.LetterGameObjects[22  + leadingTextLetterLength]; 
			SF3DTextLetterGameObject letterNum2 = textInfo.tutorialTextGameObject.LetterGameObjects[9  + leadingTextLetterLength]; 
			SF3DTextLetterGameObject letterNum3 = textInfo.tutorialTextGameObject.LetterGameObjects[18 + leadingTextLetterLength]; 
		
			SF3DTextLetterGameObject[] letterDots = new SF3DTextLetterGameObject [3];
			letterDots [0] = textInfo.tutorialTextGameObject.LetterGameObjects[19 + leadingTextLetterLength];
			letterDots [1] = textInfo.tutorialTextGameObject.LetterGameObjects[20 + leadingTextLetterLength];
			letterDots [2] = textInfo.tutorialTextGameObject.LetterGameObjects[21 + leadingTextLetterLength];
		
			// Stacks 1 and 2 onto the position of 3 so every digit flips in the same slot, with
			// only 3 visible at first.
			letterNum1.transform.localPosition = letterNum3.transform.localPosition;
			letterNum2.transform.localPosition = letterNum3.transform.localPosition;

			letterNum1.gameObject.SetActive (false);
			letterNum2.gameObject.SetActive (false);
			letterNum3.gameObject.SetActive (true);
		
			// With 0.2, each dot waits about 0.067 s between its out and in flips, and each flip
			// animation lasts 0.3 s. A full dot pass therefore takes 0.4 s, and 3 flips in over
			// 0.4 s.
			float flipHalfDuration = 0.2f;
			float dotFlipHalfDuration = flipHalfDuration / 3.0f;
			float dotFlipLetterAnimationDuration = flipHalfDuration * 1.5f;
			float postSectionDelay = 0.3f;

			letterNum3.AnimateRotate(SF3DTextAnimateDirectionType.AnimateIn, SF3DTextAnimateRotationType.VerticalFlipOut, 
			                         animatorSet, 0.0f, flipHalfDuration * 2.0f);
			yield return SFTimeController.WaitForSeconds(flipHalfDuration * 2.0f);
		
			// Ripples the dots one after another. A dot's out and in rotations overlap because
			// each rotation lasts longer than the wait between them.
			for (int i = 0; i < 3; i++) {
				letterDots[i].AnimateRotate(SF3DTextAnimateDirectionType.AnimateOut, SF3DTextAnimateRotationType.VerticalFlipIn, 
				                            animatorSet, 0.0f, dotFlipLetterAnimationDuration);
				yield return SFTimeController.WaitForSeconds(dotFlipHalfDuration);
				letterDots[i].AnimateRotate(SF3DTextAnimateDirectionType.AnimateIn, SF3DTextAnimateRotationType.VerticalFlipOut, 
				                            animatorSet, 0.0f, dotFlipLetterAnimationDuration);
				yield return SFTimeController.WaitForSeconds(dotFlipHalfDuration);
			}
		
			yield return SFTimeController.WaitForSeconds(postSectionDelay);

			// Flips 3 out before visibility is swapped, so 2 can flip in at the same place.
			letterNum3.AnimateRotate(SF3DTextAnimateDirectionType.AnimateOut, SF3DTextAnimateRotationType.VerticalFlipIn, 
			                         animatorSet, 0.0f, flipHalfDuration);
			yield return SFTimeController.WaitForSeconds(flipHalfDuration);
		
			if (letterNum1 != null)
				letterNum1.gameObject.SetActive (false);
			if (letterNum2 != null)
				letterNum2.gameObject.SetActive (true);
			if (letterNum3 != null)
				letterNum3.gameObject.SetActive (false);

			// No wait follows this call, so 2 flips in while the dot pass below runs.
			letterNum2.AnimateRotate(SF3DTextAnimateDirectionType.AnimateIn, SF3DTextAnimateRotationType.VerticalFlipOut, 
			                         animatorSet, 0.0f, flipHalfDuration);
		
			for (int i = 0; i < 3; i++) {
				letterDots[i].AnimateRotate(SF3DTextAnimateDirectionType.AnimateOut, SF3DTextAnimateRotationType.VerticalFlipIn, 
				                            animatorSet, 0.0f, dotFlipLetterAnimationDuration);
				yield return SFTimeController.WaitForSeconds(dotFlipHalfDuration);
				letterDots[i].AnimateRotate(SF3DTextAnimateDirectionType.AnimateIn, SF3DTextAnimateRotationType.VerticalFlipOut, 
				                            animatorSet, 0.0f, dotFlipLetterAnimationDuration);
				yield return SFTimeController.WaitForSeconds(dotFlipHalfDuration);
			}
		
			yield return SFTimeController.WaitForSeconds(postSectionDelay);

			if (letterNum2 != null) {
				letterNum2.AnimateRotate(SF3DTextAnimateDirectionType.AnimateOut, SF3DTextAnimateRotationType.VerticalFlipIn, 
				                         animatorSet, 0.0f, flipHalfDuration);
			}
			yield return SFTimeController.WaitForSeconds(flipHalfDuration);
		
			if (letterNum1 != null)
				letterNum1.gameObject.SetActive (true);
			if (letterNum2 != null)
				letterNum2.gameObject.SetActive (false);
			if (letterNum3 != null)
				letterNum3.gameObject.SetActive (false);

			letterNum1.AnimateRotate(SF3DTextAnimateDirectionType.AnimateIn, SF3DTextAnimateRotationType.VerticalFlipOut, 
			                         animatorSet, 0.0f, flipHalfDuration);
		
			for (int i = 0; i < 3; i++) {
				letterDots[i].AnimateRotate(SF3DTextAnimateDirectionType.AnimateOut, SF3DTextAnimateRotationType.VerticalFlipIn, 
				                            animatorSet, 0.0f, dotFlipLetterAnimationDuration);
				yield return SFTimeController.WaitForSeconds(dotFlipHalfDuration);
				letterDots[i].AnimateRotate(SF3DTextAnimateDirectionType.AnimateIn, SF3DTextAnimateRotationType.VerticalFlipOut, 
				                            animatorSet, 0.0f, dotFlipLetterAnimationDuration);
				yield return SFTimeController.WaitForSeconds(dotFlipHalfDuration);
			}

			// Holds the final 1 on screen before the tutorial moves on.
			yield return SFTimeController.WaitForSeconds(postSectionDelay);
			yield return SFTimeController.WaitForSeconds(flipHalfDuration);
		} else {
			// With too few letters the digits can't be found, so the countdown is skipped, but the
			// tutorial still advances below.
			SFDebug.Assert("Something changed with Text Game Objects, textInfo.tutorialTextGameObject.LetterGameObjects.Count = " + textInfo.tutorialTextGameObject.LetterGameObjects.Count);
		}
		// Stops Update from driving the set now that the countdown is over.
		animatorSet = null;

		yield return SFTimeController.WaitForEndOfFrame ();
		specificTutorial.PresentNextTutorial ();	
	}
}
