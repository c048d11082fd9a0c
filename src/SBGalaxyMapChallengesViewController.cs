/*
 * Shows one challenge of a galaxy map system at a time, with Previous and Next labels to step
 * through them. LoadView builds the title and buttons and picks the starting page.
 * SetActiveChallengeSubViewToIndex creates pages when they are first needed and swaps the visible
 * one. UpdateNextPreviousButtonStates keeps the buttons in step with currentChallengeSubViewIndex.
 * Slot 0 of challengeSubViews holds a default page built from an empty challenge model, and slot i
 * holds AvailableChallenges[i - 1], so every challenge index is offset by one.
 */
using UnityEngine;


public class SBGalaxyMapChallengesViewController : SBGalaxyMapNavViewController {

	/// <summary>
	/// Pages by slot, each created on its first visit; a null slot is a page that has not been
	/// shown yet.
	/// </summary>
	SBChallengeSubViewController[] challengeSubViews;
	/// <summary>
	/// Slot of the visible page; SetActiveChallengeSubViewToIndex hides whatever page sits in this
	/// slot before replacing the index.
	/// </summary>
	int currentChallengeSubViewIndex;

	SF3DTextGameObject nextButtonLabel, prevButtonLabel;


	#region SBGalaxyMapNavViewController Life cycle
	public override void LoadView() {

		// Without a system model nothing is built, so the page array and the button label fields
		// stay null.
		if (SystemModel == null) {
			Debug.LogWarning("Can't LoadView, no system model");
			return;
		}

		// load the subviews
		challengeSubViews = new SBChallengeSubViewController[this.SystemModel.AvailableChallenges.Count + 1]; // + 1 for default

		var locationTitleTextGameObj = AddNonSelectableLabel(this.SystemModel.SystemName, 
                                  new Vector3(0.0f, 0.364f, 0.0f), 
                                  SBTextAlignment.Center, 0.8f, 1.0f, 0.5f, SBUITextType.NormalMidBright);
        SetupLocationTitleTextForSystemModel(locationTitleTextGameObj, this.SystemModel);


		// Scanning from the end leaves indexToShow at the lowest challenge not yet completed, and
		// at the last one if all are completed. Example: with three challenges and only the first
		// completed, it ends at 1, so page slot 2 is shown.
		int indexToShow = this.SystemModel.AvailableChallenges.Count - 1;
		for (int i = this.SystemModel.AvailableChallenges.Count - 1; i >= 0; i--) {
			if (!SBDataSaveController.SharedInstance.HasGalaxyLocationBeenCompleted(this.SystemModel.SystemLocationType, this.SystemModel.AvailableChallenges[i].ChallengeType)) {
				indexToShow = i;
			}
		}
		
		if (this.SystemModel.AvailableChallenges.Count > 0) {
			// The index is set to the target before the call so that the hide-old-page step acts
			// on the new page itself and not on slot 0, which is still null. The page is then
			// hidden and shown again at once.
			currentChallengeSubViewIndex = indexToShow + 1;
			SBChallengeSubViewController subview = SetActiveChallengeSubViewToIndex(currentChallengeSubViewIndex, false);
			
			subview.AnimateTextIn();
		}



		Color bgBlue = new Color(0.2316176f, 0.4052796f, 0.6176471f, 1.0f);

		// With a single challenge there are only two pages, the default and the challenge, so the
		// buttons are named as a switch between modes.
		string prevTitle = this.SystemModel.AvailableChallenges.Count > 1 ? "Previous\nChallenge" : "Normal\nMode";
		string nextTitle = this.SystemModel.AvailableChallenges.Count > 1 ? "Next\nChallenge" : "Challenge\nMode";
		
		prevButtonLabel = AddSelectableLabel(prevTitle, new Vector3(-0.273f, -0.37f, 0.0f),
                                             TappedPreviousChallenge, SBTextAlignment.Center,
		                                     0.46818f, 1.0f, 0.5f, true, 0.5f);
		nextButtonLabel = AddSelectableLabel(nextTitle, new Vector3(0.273f, -0.37f, 0.0f),
                                             TappedNextChallenge, SBTextAlignment.Center, 
		                                     0.46818f, 1.0f, 0.5f, true, 0.5f);

		prevButtonLabel.SetMaterialColors(bgBlue, Color.white);
		nextButtonLabel.SetMaterialColors(bgBlue, Color.white);

		// With no challenges the array has one slot and the index stays 0, so both buttons end up
		// disabled.
		UpdateNextPreviousButtonStates(false);


	}
	#endregion

	#region SBChallengeSubViewController Helper methods

	SBChallengeSubViewController NewChallengeSubViewController(SBGalaxyLocationChallengeModel challengeModel) {
		GameObject subviewGameObj = new GameObject("Challenge SubView " + challengeModel.ChallengeType);
		SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(subviewGameObj, ParentContainerGameObj());

		
		SBChallengeSubViewController subview = subviewGameObj.AddComponent<SBChallengeSubViewController>();
		
		subview.SetupForChallenge(this, challengeModel, SBDataSaveController.SharedInstance.AvailibilityOfChallengeType(this.SystemModel.SystemLocationType, challengeModel.ChallengeType));
		
		return subview;

	}
	#endregion


	#region Logic


	void UpdateNextPreviousButtonStates(bool animated) {
		bool hasNext = currentChallengeSubViewIndex < challengeSubViews.Length - 1;
		bool hasPrev = currentChallengeSubViewIndex > 0;
		
		float animationTime = animated ? 0.15f : 0.0f;
		// The disabled state is only changed when it is wrong, that is, disabled while a next page
		// exists or enabled when none does.
		if (nextButtonLabel.IsInDisabledState() == hasNext) {
			nextButtonLabel.SetDisabledState(!hasNext, animationTime);
		}
		
		if (prevButtonLabel.IsInDisabledState() == hasPrev) {
			prevButtonLabel.SetDisabledState(!hasPrev, animationTime);
		}

		nextButtonLabel.DehighlightSelectedState();
		prevButtonLabel.DehighlightSelectedState();
	}

	SBChallengeSubViewController SetActiveChallengeSubViewToIndex(int newSubviewIndex, bool animated) {
		
		// Slot 0, and any slot past the end of the list, gets a fresh empty challenge model; any
		// other slot i uses AvailableChallenges[i - 1].
		if (challengeSubViews[newSubviewIndex] == null) {
			SBGalaxyLocationChallengeModel challengeModel;
			if (newSubviewIndex > 0 && newSubviewIndex -1  < this.SystemModel.AvailableChallenges.Count) {
				challengeModel = this.SystemModel.AvailableChallenges[newSubviewIndex -1];
			} else {
				challengeModel = new SBGalaxyLocationChallengeModel();
			}
			challengeSubViews[newSubviewIndex] = NewChallengeSubViewController(challengeModel);
		}
		
		// Direction compares against the old index, so it must be computed before the index is
		// overwritten below.
		bool slideToRight = newSubviewIndex > currentChallengeSubViewIndex;
		
		if (animated) {
			(challengeSubViews[currentChallengeSubViewIndex]).AnimateSlide(slideToRight, false);
		} else {
			challengeSubViews[currentChallengeSubViewIndex].gameObject.SetActive(false);
		}
		
		this.currentChallengeSubViewIndex = newSubviewIndex;
		
		if (animated) {
			(challengeSubViews[currentChallengeSubViewIndex]).AnimateSlide(slideToRight, true);
		} else {
			challengeSubViews[currentChallengeSubViewIndex].gameObject.SetActive(true);
		}
		
		return challengeSubViews[currentChallengeSubViewIndex];
	}
	
	/// <summary>
	/// Receives the chosen challenge from a page, which gets this controller through
	/// SetupForChallenge, and passes the warp request to the galaxy navigation controller.
	/// </summary>
	public void TappedBeginChallenge(SBGalaxyLocationChallengeModel challengeModel) {
		this.GalaxyNavController.GalaxyMapTappedWarp(this, SystemModel, challengeModel);
	}

	#endregion
   
    #region Button callbacks
    void TappedPreviousChallenge(SF3DTextGameObject textObj) {
        if (currentChallengeSubViewIndex > 0) {

            // we should have a current index, we should show previous
            var subview = SetActiveChallengeSubViewToIndex(currentChallengeSubViewIndex - 1, true);
            UpdateNextPreviousButtonStates(true);
            // Moves input focus to the new page's begin label, then tells the input controller
            // that the set of buttons has changed.
            subview.beginLabel.MarkAsNextFirstResponder(0.0f);

            SFInputController.SharedInstance.NavigationViewControllerDidUpdateOrChangeButtons(this);
        } else {
            Debug.LogWarning("tapped previous when shouldn't be avaiable, current index: " + currentChallengeSubViewIndex);
        }
    }
    
    void TappedNextChallenge(SF3DTextGameObject textObj) {
        if (currentChallengeSubViewIndex + 1 < challengeSubViews.Length) {
            
            // we should have a current index, we should show next
            var subview = SetActiveChallengeSubViewToIndex(currentChallengeSubViewIndex + 1, true);
            UpdateNextPreviousButtonStates(true);
            subview.beginLabel.MarkAsNextFirstResponder(0.0f);

            SFInputController.SharedInstance.NavigationViewControllerDidUpdateOrChangeButtons(this);
        } else {
            Debug.LogWarning("tapped next when shouldn't be avaiable, current index: " + currentChallengeSubViewIndex);
        }
    }
    

    // I don't think this is being called right now
    void TappedInfo(SF3DTextGameObject textObj) {
        this.NavController.PushViewController<SBGalaxyMapPointInfoViewController>(true, ContextObject);
    }
    #endregion
}
