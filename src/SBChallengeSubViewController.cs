/*
 * Builds and animates one challenge cog on the galaxy map. SetupForChallenge asks the parent view
 * controller to create the title, description and button labels, and takes a neutron core icon and
 * a status icon from the shared object cache. It then reparents all of them under this object's
 * transform. AnimateTextIn must come after setup: it hides every created piece and starts a
 * coroutine that reveals them in a staggered, real-time sequence. AnimateSlide moves the whole cog
 * horizontally on or off screen, and the begin button hands the challenge model back to the
 * parent.
 */
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

// This class controls the set of components that make up the cog on the galaxy map challenges view.

class SBChallengeSubViewController : SFUnityMonoBehaviour
{
	// UI views
	public SF3DTextGameObject beginLabel {get; private set;}
	
	// Internal
	private SBGalaxyLocationChallengeModel challengeModel;
	/// <summary>
	/// Used twice: it creates every label for this cog, and it receives the begin tap together with
	/// the challenge model.
	/// </summary>
	private SBGalaxyMapChallengesViewController parentViewController;
	public GameObject SubViewHolderGameObject { get; private set; }

	private SF3DTextGameObject titleLabel;
	private SF3DTextGameObject descriptionLabel;
	
	private SBNeutronCoreIconController neutronCoreIcon;
	private GameObject neutronCoreStatusIcon;
	private SF3DTextGameObject neutronCoreStatusLabel;
	/// <summary>
	/// Captured in AnimateTextIn before the coroutine zeroes the status icon's scale; the tween
	/// grows the icon back to it, for example 0.75 for the padlock.
	/// </summary>
	private Vector3 scaleForNeutronCoreStatusIcon;
	
	public void SetupForChallenge(SBGalaxyMapChallengesViewController parentViewControllerIn, SBGalaxyLocationChallengeModel challengeModelIn, SBChallengeAvailibilityType challengeAvailibility)
	{
		parentViewController = parentViewControllerIn;
		challengeModel = challengeModelIn;
		
		// Do we need to adjust for 2 line descriptions?
		bool requires2LineDescription = challengeModel.ChallengeDescription.Contains("\n");
		// A newline in the model's description lifts the title by 0.028 and lowers the begin
		// button by the same amount, so both clear the extra line.
		float requires2LineMovement = requires2LineDescription ? 0.028f : 0f;
		
		// A None challenge type shows the location itself: a level count and a difficulty line
		// replace the challenge title and description.
		if (challengeModel.ChallengeType != SBLocationChallengeType.None)
		{
			titleLabel = parentViewController.AddNonSelectableLabel(challengeModel.ChallengeTitle, new Vector3(0f, 0.1473727f + requires2LineMovement, 0f), SBTextAlignment.Center, 0.6f, 1.05f, 0.5f, SBUITextType.NormalMidBright).ApplyConcavity();
			titleLabel.SetMaterialColors(SFColorUtilities.GreyWithAlpha(155f, 1f), SBGalaxyLocationChallengeModel.TitleColorForChallengeType(challengeModel.ChallengeType));
			float descriptionTextScale = requires2LineDescription ? 1f : 1.1f; 		// big text move up to ensure is within cog
			
			// When locked, the description becomes a fixed two-line text moved down 0.043. The
			// 2-line spacing above is still worked out from the model's own description, not from
			// this text.
			string useDescription = challengeAvailibility == SBChallengeAvailibilityType.LockedUntilPreviousChallenge ? "Unlock by completing the\nprevious challenge." : challengeModel.ChallengeDescription;
			float descriptionMove = challengeAvailibility == SBChallengeAvailibilityType.LockedUntilPreviousChallenge ? 0f-0.043f : 0f;
			descriptionLabel = parentViewController.AddNonSelectableLabel(useDescription, new Vector3(0f, 0f + descriptionMove, 0f), SBTextAlignment.Center, 0.48f * descriptionTextScale, 1f, 0.5f, SBUITextType.NormalMidBright).ApplyConcavity();
		}
		else
		{
			titleLabel = parentViewController.AddNonSelectableLabel("Number of Levels: " + SBDataModelController.SharedInstance.NumberOfLevelsInSystemModel(parentViewControllerIn.SystemModel), new Vector3(0f, 0.1473727f, 0f), SBTextAlignment.Center, 0.54f, 1f, 0.5f, SBUITextType.NormalMidBright).ApplyConcavity();
			descriptionLabel = parentViewController.AddNonSelectableLabel("Difficulty: " + parentViewControllerIn.SystemModel.DifficultyString, new Vector3(0f, 0.043f, 0f), SBTextAlignment.Center, 0.54f, 1f, 0.5f, SBUITextType.NormalMidBright).ApplyConcavity();
			// Only the difficulty substring takes the difficulty colours; the "Difficulty: "
			// prefix keeps the normal text colours.
			descriptionLabel.SetSubTextSectionToColors(parentViewControllerIn.SystemModel.DifficultyString, parentViewControllerIn.SystemModel.TextMainColorForDifficulty, parentViewControllerIn.SystemModel.TextReflectionColorForDifficulty);
		}
		
		// Neutron core Icon
		Vector3 startButtonPos = new Vector3(0f, -0.1363f - requires2LineMovement, 0f);
		float buttonScale = 0.66f;
		// The final system gets the pulsar variant of the icon; every other system gets the
		// standard neutron core icon.
		if (parentViewControllerIn.SystemModel.SystemLocationType == SBGalaxyLocationType.FinalSystem)			// special icon for pulsar neutron core in final system... 
		{
			neutronCoreIcon = SBObjectCache.SharedInstance.NewPulsarNeutronCoreIcon();
		}
		else
		{
			neutronCoreIcon = SBObjectCache.SharedInstance.NewNeutronCoreIcon();
		}
		neutronCoreIcon.transform.parent = gameObject.transform;
		neutronCoreIcon.transform.localRotation = Quaternion.identity;
		// The checkmark and padlock below are placed at offsets from this position, so it has to
		// be set before those branches run.
		neutronCoreIcon.transform.localPosition = SFNavigationController.LocalPositionForRelativePosition(new Vector3(0.37f, 0f, 0f));
		
		// Add desired label or interaction component
		if (challengeAvailibility == SBChallengeAvailibilityType.Available)
		{
			// Begin button
			beginLabel = parentViewController.AddSelectableLabel("Begin", startButtonPos, new DidSelectUIText(TappedBeginChallenge), SBTextAlignment.Center, buttonScale, 1f, 0.5f, true, 1f);
			beginLabel.AddHighlightAnimation(1f, 2f, 0.05f, 0.6f, 0.5f);
		}
		else if (challengeAvailibility == SBChallengeAvailibilityType.Completed)
		{
			// Begin again button
			string xString = challengeModel.ChallengeType == SBLocationChallengeType.None ? "Play Location Again" : "Play Challenge Again";
			beginLabel = parentViewController.AddSelectableLabel(xString, startButtonPos, new DidSelectUIText(TappedBeginChallenge), SBTextAlignment.Center, buttonScale, 1f, 0.5f, true, 1f);
			
			// Checkmark
			SBAngleArrowIconController checkMarkIcon = SBObjectCache.SharedInstance.NewAngleArrowIcon();
			checkMarkIcon.transform.parent = transform;
			checkMarkIcon.transform.localRotation = Quaternion.identity;
			// The checkmark sits 0.2 left of, 0.1 below and 0.25 in front of the core icon.
			checkMarkIcon.transform.localPosition = neutronCoreIcon.transform.localPosition + new Vector3(-0.2f, -0.1f, -0.25f);
			checkMarkIcon.SetupAsCheckMark();
			
			// Kept as a plain GameObject so AnimateTextIn and the coroutine can treat the
			// checkmark and the padlock the same way.
			neutronCoreStatusIcon = checkMarkIcon.gameObject;
			
			// x of 0.372 puts the status text under the core icon at relative x 0.37.
			neutronCoreStatusLabel = parentViewController.AddNonSelectableLabel ("Completed!", new Vector3(0.372f, 0f-0.08434783f, 0f), SBTextAlignment.Center, 0.3f, 1f, 0.5f, SBUITextType.NormalMidBright);
		}
		else if (challengeAvailibility == SBChallengeAvailibilityType.LockedUntilPreviousChallenge)
		{
			GameObject lockedStatusIcon = SBObjectCache.SharedInstance.NewPadlockIcon ();
			lockedStatusIcon.transform.parent = transform;
			lockedStatusIcon.transform.localRotation = Quaternion.identity;
			lockedStatusIcon.transform.localPosition = neutronCoreIcon.transform.localPosition + new Vector3(0f, 0f, -0.1f);
			lockedStatusIcon.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
			
			neutronCoreStatusIcon = lockedStatusIcon;
			neutronCoreStatusLabel = parentViewController.AddNonSelectableLabel ("Locked", new Vector3(0.372f, 0f-0.08434783f, 0f), SBTextAlignment.Center, 0.3f, 1f, 0.5f, SBUITextType.NormalMidBright);
		}
		
		
		// Now add parenting for button collider
		titleLabel.transform.parent = transform;
		// The parent's label overrides may attach labels to its own container. Moving them under
		// this transform makes them slide with the cog in AnimateSlide.
		descriptionLabel.transform.parent = transform;
		// The locked branch creates no button, so beginLabel may be null here.
		if (beginLabel != null)
		{
			beginLabel.transform.parent = transform;
			beginLabel.MarkAsNextFirstResponder(0f);
		}
		
		if (neutronCoreStatusLabel != null)
		{
			neutronCoreStatusLabel.transform.parent = transform;
		}
	}

	/// <summary>
	/// Requires SetupForChallenge to have run, because titleLabel and descriptionLabel are used
	/// without null checks.
	/// </summary>
	public void AnimateTextIn()
	{
		// Start off invisible if we are animating in
		titleLabel.gameObject.SetActive(false);
		descriptionLabel.gameObject.SetActive(false);
		
		if (beginLabel != null)
		{
			beginLabel.gameObject.SetActive(false);
		}
		
		if (neutronCoreIcon != null)
		{
			neutronCoreIcon.gameObject.SetActive(false);
		}
		
		if (neutronCoreStatusIcon != null) 
		{
			neutronCoreStatusIcon.gameObject.SetActive (false);
			// The scale is read here, before the coroutine sets it to zero, so the original size
			// is not lost.
			scaleForNeutronCoreStatusIcon = neutronCoreStatusIcon.transform.localScale;
		}
		
		if (neutronCoreStatusLabel != null) {
			neutronCoreStatusLabel.gameObject.SetActive (false);
		}
		
		StartCoroutine(co_AnimateTextIn());
	}
	
	/// <summary>
	/// The timeline uses real seconds, so it runs even when time is scaled. Title at 0.2s,
	/// description at 0.35s, button at 0.5s, then core icon and status at 0.65s, each animating for
	/// 0.4s.
	/// </summary>
	private IEnumerator co_AnimateTextIn()
	{
		// Title and description labels
		yield return WaitForRealSeconds(0.2f);
		titleLabel.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.4f);
		yield return WaitForRealSeconds(0.15f);
		descriptionLabel.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.4f);
		
		// Start Button
		yield return WaitForRealSeconds(0.15f);
		if (beginLabel != null)
		{
			beginLabel.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.4f);
		}
		// The input controller is told about the begin button once it is animating, so controller
		// navigation can reach it.
		SFInputController.SharedInstance.NavigationViewControllerDidUpdateOrChangeButtons(parentViewController);
		yield return WaitForRealSeconds(0.15f);
		
		// Icon
		if (neutronCoreIcon != null)
		{
			neutronCoreIcon.AnimateIn(0.4f);
		}
		
		
		if (neutronCoreStatusLabel != null) 
		{
			neutronCoreStatusLabel.Animate (SF3DTextAnimationType.ScaleRandomRotateIn, 0.4f); 
		}
		
		if (neutronCoreStatusIcon != null) {
			neutronCoreStatusIcon.gameObject.SetActive (true);
			// The icon starts at zero scale and grows to the recorded scale over 0.4s, independent
			// of time scale.
			neutronCoreStatusIcon.transform.localScale = Vector3.zero;
			HOTween.To(neutronCoreStatusIcon.transform, 0.4f, new TweenParms().Prop("localScale", scaleForNeutronCoreStatusIcon).UpdateType(UpdateType.TimeScaleIndependentUpdate));
		}
	}
	
	//! Begin Challenge button tap
	private void TappedBeginChallenge(SF3DTextGameObject textObj)
	{
		// Only the challenge model is passed on; the tapped text object is ignored.
		parentViewController.TappedBeginChallenge(challengeModel);
	}
	/// Slide code borrow from more info view control
	public void AnimateSlide(bool slideLeft, bool slideIn)
	{
		// SetActive here to be sure
		gameObject.SetActive (true);
		
		// 21 units is far enough to place the cog fully off screen on either side.
		float amountToSlideBy = 21f;
		
		Vector3 slideRightPos = new Vector3(amountToSlideBy, 0f, 0f);
		Vector3 slideLeftPos = new Vector3(0f-amountToSlideBy, 0f, 0f);
		Vector3 onPos = Vector3.zero;
		
		Vector3 startPos = Vector3.zero;
		Vector3 endPos = Vector3.zero;
		// Sliding left in goes from +21 to 0, and sliding left out from 0 to -21. Sliding right
		// mirrors this: in from -21, out to +21.
		if (slideLeft)
		{
			if (slideIn)
			{
				startPos = slideRightPos;
				endPos = onPos;
			}
			else
			{
				startPos  = onPos;
				endPos = slideLeftPos;
			}
		}
		else
		{
			if (slideIn)
			{
				startPos  = slideLeftPos;
				endPos = onPos;
			}
			else
			{
				startPos = onPos;
				endPos = slideRightPos;
			}
		}
		
		// Set to start position
		this.transform.localPosition = startPos;
		// The slide takes 0.3s with a sine ease-out, independent of time scale.
		TweenParms svcTweenParams = new TweenParms().Prop("localPosition", endPos).Ease(EaseType.EaseOutSine).UpdateType(UpdateType.TimeScaleIndependentUpdate);
		if (slideIn)
		{
			svcTweenParams.OnComplete(FinishedSlidingIn);
		}
		else
		{
			svcTweenParams.OnComplete(FinishedSlidingOut);
		}
		HOTween.To(this.transform, 0.3f, svcTweenParams);
	}
	
	/// <summary>
	/// Nothing to do once the slide-in ends, because the object was already made active at the
	/// start of AnimateSlide.
	/// </summary>
	private void FinishedSlidingIn(TweenEvent tweenEvent)
	{
	}
	
	/// <summary>
	/// A cog that slid out is deactivated. AnimateSlide reactivates it before any later slide.
	/// </summary>
	private void FinishedSlidingOut(TweenEvent tweenEvent)
	{	
		// Ensure to setActive(false)/hide
		gameObject.SetActive (false);
	}
}
