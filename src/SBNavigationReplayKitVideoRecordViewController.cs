#pragma warning disable 1591

using UnityEngine;
using System.Collections;
using Vellelix.iOS;
using System.Collections.Generic;


public class SBNavigationReplayKitVideoRecordViewController : SBNavigationViewController
{
    #region Constants

    const string kBeginNewRecordingButtonText = "Begin New Recording";
    const string kViewOrShareRecordingButtonText = "View / Share Recording";
    const string kStopRecordingButtonText = "Stop Recording";

    const string kSetupBroadcastButtonText = "Setup Broadcast";
    const string kEndBoardcastButtonText = "End Broadcast";
    const string kPauseBoardcastButtonText = "Pause Broadcast";
    const string kResumeBoardcastButtonText = "Resume Broadcast";

    const string kBoardcastEnableMicrophoneButtonText = "Enable Microphone";
    const string kBoardcastDisableMicrophoneButtonText = "Disable Microphone";
    const string kBoardcastEnableCameraButtonText = "Enable Camera";
    const string kBoardcastDisableCameraButtonText = "Disable Camera";

    const string kTryAgainButtonText = "Try Again";

    #endregion

    #region Nested Classes

    class SB3DTextLabelStateInfo
    {
        public SF3DTextGameObject     textGameObject;
        public bool         markForPossibleRemoval;
        public bool         newlyCreated;
    }

    #endregion

    #region Variables

    int                              setupLabelsChangeCount = 0;
    bool                             isShowingErrorMessage = false;
    Coroutine                        observationCortouine = null;
    float                            startingMusicVolume = 1f;
    float                            startingAudioVolume = 1f;
    Dictionary<string, SB3DTextLabelStateInfo>    addedLabelsDictionary = new Dictionary<string, SB3DTextLabelStateInfo>();

    #endregion

    #region Properties

    public override string Title { get { return "Recording"; } }

    #endregion

    #region Methods

    public override void LoadView()
    {
        startingMusicVolume = SBMusicController.SharedInstance.MainVolume;
        startingAudioVolume = AudioListener.volume;

        SetupLabels();
    }

    void SetupLabels()
    {
        isShowingErrorMessage = false;

        //
        // Before we start, mark all existing labels for removal.
        // As each new label is re-added, we remove the marking.
        // At the end of this method, any labels still marked will
        // have been missing since the last render and be animated off screen.

        // Save counter of existing labels
        int lastLabelsCount = addedLabelsDictionary.Count;

        // Reset change count
        setupLabelsChangeCount = 0;

        // Mark all existing labels for removal
        foreach(SB3DTextLabelStateInfo stateInfo in addedLabelsDictionary.Values)
        {
            stateInfo.markForPossibleRemoval = true;
        }

        // Create an ampty local state to start building
        bool                    shouldHideRetryButton = false;
        bool                    shouldShowReplayButton = true;

        bool isRecordingVideo = IsRecordingVideo();
        bool recordedVideoIsAvailableToPreview = RecordedVideoIsAvailableToPreview();

        bool broadcastingIsAvailable = BroadcastingIsAvailable();
        bool broadcastingIsActive = BroadcastingIsActive();

        //
        // Setup Y Position Variables
        
        // Regular Buttons
        const float kMainButtonPos = -0.06956522f;      //main
        const float kSecondaryButtonPos = -0.1669565f;  //secondary
        const float kBottomButtonPos = -0.32f;          //bottom

        // Active broadcast buttons
        const float kActiveBroadcastTopButtonPos = 0.17f;                                       //top
        const float kActiveBroadcastMainButtonPos = -0.06956522f;                               //main
        const float kActiveBroadcastSecondaryButtonPos = -0.32f;                                //secondary

        const float kActiveBroadcastTopButtonSmallSizeScalar = 0.7f;                            //smaller buttons float both sides below top button
        const float kActiveBroadcastTopButtonSmallNormalOffset = 0.275f;

        //
        // Determine the state we want to be in, and add the buttons

        string lastRecordingError = ReplayKit.lastError;

        // Is an error present
        if(lastRecordingError != null && lastRecordingError.Length > 1)
        {
            // Hide retry button when an error needs to be shown
            isShowingErrorMessage = true;

            // Show the error
            AddStringKeyLabel("Sorry, encountered the following error:", new Vector3(0f, 0.2f, 0f), 1, false);
            AddStringKeyLabel(lastRecordingError.StringWordWrappedToMaxLength(42), new Vector3(0f, 0f, 0f), 0.8f, false);

            // Try again button
            AddStringKeyLabel(kTryAgainButtonText, kBottomButtonPos * Vector3.up, 1, true).MarkAsNextFirstResponder(0);

            // Clear after use, so user may try again smoothly
            ReplayKit.ClearLastError();
        }

        // Is a broadcast currently being made
        else if(broadcastingIsActive)
        {
            bool broadcastingIsPaused = ReplayKit.broadcastingIsPaused;
            if(broadcastingIsPaused)
            {
                // Show the broadcast is paused
                AddStringKeyLabel("Broadcasting is currently paused", kActiveBroadcastTopButtonPos * Vector3.up, 1.3f, false);

                AddStringKeyLabel(kResumeBoardcastButtonText, kActiveBroadcastMainButtonPos * Vector3.up, 1, true);
                AddStringKeyLabel(kEndBoardcastButtonText, kActiveBroadcastSecondaryButtonPos * Vector3.up, 1, true);
            }
            else
            {
                // Setup Center stack of buttons
                const float smallerButtonSizeScalar = kActiveBroadcastTopButtonSmallSizeScalar;
                const float smallerButtonOffset = kActiveBroadcastTopButtonSmallNormalOffset;

                // Left side of top center button
                bool isMicrophoneActive = ReplayKit.broadcastingMicrophoneIsActive;
                if(isMicrophoneActive)
                    AddStringKeyLabel(kBoardcastDisableMicrophoneButtonText, kActiveBroadcastTopButtonPos * Vector3.up + smallerButtonOffset * Vector3.right, smallerButtonSizeScalar, true);
                else
                    AddStringKeyLabel(kBoardcastEnableMicrophoneButtonText, kActiveBroadcastTopButtonPos * Vector3.up + smallerButtonOffset * Vector3.right, smallerButtonSizeScalar, true);

                // Right side of top center button
                bool isCameraActive = ReplayKit.broadcastingWebCamIsActive;
                if(isCameraActive)
                    AddStringKeyLabel(kBoardcastDisableCameraButtonText, kActiveBroadcastTopButtonPos * Vector3.up + -smallerButtonOffset * Vector3.right, smallerButtonSizeScalar, true);
                else
                    AddStringKeyLabel(kBoardcastEnableCameraButtonText, kActiveBroadcastTopButtonPos * Vector3.up + -smallerButtonOffset * Vector3.right, smallerButtonSizeScalar, true);

                // Standard buttons below
                AddStringKeyLabel(kPauseBoardcastButtonText, kActiveBroadcastMainButtonPos * Vector3.up, 1, true);
                AddStringKeyLabel(kEndBoardcastButtonText, kActiveBroadcastSecondaryButtonPos * Vector3.up, 1, true);
            }
        }

        // Is a recording currently being made
        else if(isRecordingVideo)
        {
            AddStringKeyLabel(kStopRecordingButtonText, kSecondaryButtonPos * Vector3.up, 1, true).MarkAsNextFirstResponder(0);
            AddStringKeyLabel("Your recording will automatically stop at the\nend of the last level or can be stopped at anytime\nfrom here.", new Vector3(0f, 0.126f, 0f), 1, false);
        }

        // Is a recording ready to be previewed or shared
        else if(recordedVideoIsAvailableToPreview)
        {
            shouldShowReplayButton = false;

            if(broadcastingIsAvailable)
            {
                // Show Center Stack of buttons
                AddStringKeyLabel(kViewOrShareRecordingButtonText, kActiveBroadcastTopButtonPos * Vector3.up, 1, true).MarkAsNextFirstResponder(0);
                AddStringKeyLabel(kBeginNewRecordingButtonText, kActiveBroadcastMainButtonPos * Vector3.up, 1, true);
                AddStringKeyLabel(kSetupBroadcastButtonText, kActiveBroadcastSecondaryButtonPos * Vector3.up, 1, true);
            }
            else
            {
                // Show Basic 2 Button menu
                shouldHideRetryButton = true;
                AddStringKeyLabel(kViewOrShareRecordingButtonText, kMainButtonPos * Vector3.up, 1, true).MarkAsNextFirstResponder(0);
                AddStringKeyLabel(kBeginNewRecordingButtonText, kBottomButtonPos * Vector3.up, 1, true);
            }
        }
        // Otherwise, setup to begin a new recording or setup a broadcast
        else
        {
            shouldHideRetryButton = true;
            shouldShowReplayButton = false;

            if(broadcastingIsAvailable)
            {
                // Show Standard 2 button menu
                AddStringKeyLabel(kBeginNewRecordingButtonText, kMainButtonPos * Vector3.up, 1, true);
                AddStringKeyLabel(kSetupBroadcastButtonText, kBottomButtonPos * Vector3.up, 1, true);
            }
            else
            {
                // Show Simple Centered Button
                AddStringKeyLabel(kBeginNewRecordingButtonText, kSecondaryButtonPos * Vector3.up, 1, true).MarkAsNextFirstResponder(0);
            }
        }

        // Finally, show the introductory description if specified
        if(shouldHideRetryButton)
        {
            AddStringKeyLabel("Use these options to make video recordings\nthat can be saved or shared with friends.", new Vector3(0f, 0.2f, 0f), 1, false);
        }

        //
        // Now that all our visible labels have been added, animate
        // any labels that were not stale out / off screen

        List<string>  removeFromAddedLabelsDictionary = new List<string>();

        foreach(string key in addedLabelsDictionary.Keys)
        {
            SB3DTextLabelStateInfo  stateInfo = addedLabelsDictionary[key];
            if(stateInfo == null) continue;

            if(stateInfo.markForPossibleRemoval)
            {
                if(stateInfo.textGameObject != null)
                {
                    float randomSpinSpeed = (stateInfo.textGameObject.Text != null && stateInfo.textGameObject.Text.Length < 30) ? 0.65f : 0.15f;
                    stateInfo.textGameObject.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, randomSpinSpeed, stateInfo.textGameObject.SetTextGameObjectActiveToFalse);
                }

                removeFromAddedLabelsDictionary.Add(key);
            }
        }

        // IMPORTANT - Cannot remove items from dictionary while iterating over keys
        // therefore, we need a secondary iteration to remove stale
        foreach(string key in removeFromAddedLabelsDictionary)
        {
            addedLabelsDictionary.Remove(key);
        }

        //
        // If we had content before this pass, animate all new labels in
        // otherwise, we set these non-animated a second time on screen load

        if(lastLabelsCount > 0)
        {
            foreach(SB3DTextLabelStateInfo textLabelstateInfo in addedLabelsDictionary.Values)
            {
                if(textLabelstateInfo.newlyCreated == true)
                {
                    float randomSpinSpeed = (textLabelstateInfo.textGameObject.Text != null && textLabelstateInfo.textGameObject.Text.Length < 30) ? 0.65f : 0.15f;
                    textLabelstateInfo.textGameObject.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, randomSpinSpeed);
                    textLabelstateInfo.newlyCreated = false;
                }
            }
        }

        //
        // After setting up labels, teh NavigationController must be informed
        // that the two global lists of SSelectableUIResponders, and hence their
        // marked inputs, navigation and references to NEXT or PREV responders are invalid.
        // The controller handles this scenario by first invalidating that
        // and then notifying a delegate - allowing this object to setup
        // and add the new add-on responders - then resorts the nav stacks
        // to be easily indexed.
        //
        // This has to happen only if an update above occured, and only
        // after one frame, so that everything is resolved (moved off screen, or back on ).

        if(setupLabelsChangeCount > 0 && SFInputController.SharedInstance.EnableSelectableNavigation())
        {
            StartCoroutine(co_DelayedNotifyUpdate());
        }

        //
        // Finally, resume app playback if needed

        if(shouldShowReplayButton == true)
        {
            SBMusicController.SharedInstance.MainVolume = startingMusicVolume;
            AudioListener.volume = startingAudioVolume;
        }
    }

    //
    // Primary button handling

    IEnumerator co_DelayedNotifyUpdate()
    {
        yield return WaitForRealSeconds(0.1f);
        SFInputController.SharedInstance.NavigationViewControllerDidUpdateOrChangeButtons(this);
    }
    SF3DTextGameObject AddStringKeyLabel(string buttonNameKey, Vector3 relativePosition, float sizeScalar = 1f, bool selectable = true)
    {
        SB3DTextLabelStateInfo  stateInfo = null;

        // If a 3D Text Label already exists with the target key
        if(addedLabelsDictionary.ContainsKey(buttonNameKey))
        {
            stateInfo = addedLabelsDictionary[buttonNameKey];

            // If this label was marked for removal, and its position is within a small epsilon of the target, reset the flags and return it
            if(stateInfo.markForPossibleRemoval && stateInfo.textGameObject != null)
            {
                if(Vector3.Distance(stateInfo.textGameObject.UIRelativePosition(), relativePosition) < 0.01f)
                {
                    stateInfo.markForPossibleRemoval = false;
                    stateInfo.newlyCreated = false;
                    return stateInfo.textGameObject;
                }
                else
                {
                    float randomSpinSpeed = (stateInfo.textGameObject.Text != null && stateInfo.textGameObject.Text.Length < 30) ? 0.65f : 0.15f;
                    stateInfo.textGameObject.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, randomSpinSpeed, stateInfo.textGameObject.SetTextGameObjectActiveToFalse);
                }
            }

            // Otherwise, delete the stale entry in the dictionary
            addedLabelsDictionary.Remove(buttonNameKey);
        }

        //
        // Otherwise, this is a new button that needs to be added
        // remaining keys are those that need to animate off screen

        stateInfo = new SB3DTextLabelStateInfo();

        if(selectable)
            stateInfo.textGameObject = AddSelectableLabel(buttonNameKey, relativePosition, TappedDynamicButton, SBTextAlignment.Center, 0.765f * sizeScalar, 1f, 0.5f, true).ApplyConcavity(-35f * sizeScalar, 0f, -8f * sizeScalar);
        else
            stateInfo.textGameObject = AddNonSelectableLabel(buttonNameKey, relativePosition, SBTextAlignment.Center, 0.475f * sizeScalar, 1f, 0.5f, SBUITextType.NormalMidBright).ApplyConcavity(-46.6f, 0f, -8f);
        ++setupLabelsChangeCount;

        stateInfo.newlyCreated = true;
        addedLabelsDictionary.Add(buttonNameKey, stateInfo);
        return stateInfo.textGameObject;
    }

    void TappedDynamicButton(SF3DTextGameObject textLabel)
    {
        if(textLabel == null)
        {
            Debug.LogWarning("Tapped null button...!?");
        }
        else if(textLabel.Text == kBeginNewRecordingButtonText)
        {
            TappedBeginRecording(textLabel);
        }
        else if(textLabel.Text == kStopRecordingButtonText)
        {
            TappedEndRecording(textLabel);
        }
        else if(textLabel.Text == kViewOrShareRecordingButtonText)
        {
            TappedViewRecording(textLabel);
        }
        else if(textLabel.Text == kSetupBroadcastButtonText)
        {
            TappedSetupBroadcast(textLabel);
        }
        else if(textLabel.Text == kEndBoardcastButtonText)
        {
            ReplayKit.BroadcastingEndBroadcast();
        }
        else if(textLabel.Text == kPauseBoardcastButtonText)
        {
            ReplayKit.BroadcastingPauseBroadcast();
        }
        else if(textLabel.Text == kResumeBoardcastButtonText)
        {
            ReplayKit.BroadcastingResumeBroadcast();
        }
        else if(textLabel.Text == kBoardcastEnableMicrophoneButtonText)
        {
            ReplayKit.BroadcastingEnableMicrophone();
        }
        else if(textLabel.Text == kBoardcastDisableMicrophoneButtonText)
        {
            ReplayKit.BroadcastingDisableMicrophone();
        }
        else if(textLabel.Text == kBoardcastEnableCameraButtonText)
        {
            ReplayKit.BroadcastingEnableWebCam();
        }
        else if(textLabel.Text == kBoardcastDisableCameraButtonText)
        {
            ReplayKit.BroadcastingDisableWebCam();
        }
        else if(textLabel.Text == kTryAgainButtonText)
        {
            TappedTryAgain(textLabel);
        }
        else
        {
            Debug.LogWarning("Tapped unknown button: " + textLabel.Text, textLabel.gameObject);
        }

        SetupObservationCoroutine(0.1f);
    }

    void SetupObservationCoroutine(float initialDelay)
    {
        if(observationCortouine != null)
            StopCoroutine(observationCortouine);

        observationCortouine = StartCoroutine(co_BeginStateChangeObservations(initialDelay));
    }

    IEnumerator co_BeginStateChangeObservations(float initialDelay)
    {
        yield return WaitForRealSeconds(initialDelay);
        while(true)
        {
            if (!isShowingErrorMessage)
            {
                SetupLabels();
            }
            yield return WaitForRealSeconds(initialDelay);
        }
    }

    IEnumerator co_SetupLabelsAfterDelay(float delay)
    {
        yield return WaitForRealSeconds(delay);
        SetupLabels();
    }

    //
    // Functionality for all buttons

    public override void ViewNavigationStateWillChange(SFNavigationViewControllerState viewState, bool animated)
    {
        base.ViewNavigationStateWillChange(viewState, animated);
        SBMusicController.SharedInstance.MainVolume = startingMusicVolume;
        AudioListener.volume = startingAudioVolume;
    }

    void TappedBeginRecording(SF3DTextGameObject label)
    {
        ReplayKit.StartRecording(true);
    }

    void TappedEndRecording(SF3DTextGameObject label)
    {
        ReplayKitManager.SharedInstance.StopNonBroadcastRecordings();
    }

    void TappedViewRecording(SF3DTextGameObject label)
    {
        SBMusicController.SharedInstance.MainVolume = 0f;
        AudioListener.volume = 0f;
        ReplayKit.Preview();
    }

    void TappedSetupBroadcast(SF3DTextGameObject label)
    {
        ReplayKit.SetupBroadcasting();
    }

    void TappedTryAgain(SF3DTextGameObject label)
    {
        isShowingErrorMessage = false;
        ReplayKit.ClearLastError();
        SetupObservationCoroutine(0.1f);
    }

    //
    // Status Updating

    bool IsRecordingVideo()
    {
        return ReplayKit.isRecording;
    }

    bool RecordedVideoIsAvailableToPreview()
    {
        return ReplayKit.recordingAvailable;
    }

    bool BroadcastingIsAvailable()
    {
        return ReplayKit.broadcastingIsAvailableOnDevice;
    }

    bool BroadcastingIsActive()
    {
        return ReplayKit.broadcastingIsActive;
    }
    #endregion
}
