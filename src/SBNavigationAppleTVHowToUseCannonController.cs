/*
 * Teaches the cannon control on Apple TV, then starts a cannon quick play when Continue is tapped
 * and marks the prompt as shown. When the view is enabled again after that tap, touch-pad UI input
 * is suspended briefly and the screen removes itself.
 */
using UnityEngine;

public class SBNavigationAppleTVHowToUseCannonController : SBNavigationOptionsSiriRemoteVisualViewController
{
    /// <summary>
    /// Set only by the Continue tap; OnEnable uses it to tell a first showing apart from being
    /// shown again after the quick play began.
    /// </summary>
    private bool hasPressedContinue = false;

    public override void LoadView()
    {
        AddNonSelectableLabel("Press the Play/Play button\nto fire the cannon.", new Vector3(0f, 0.1527f, 0f)).ApplyConcavity();
        SetupSiriControllerVisual(SBSiriControllerHowToSetupType.JustCannon);
        AddSelectableLabel("Continue", new Vector3(0f, -0.27f, 0f), TappedContinue).ApplyConcavity().AddHighlightAnimation(1.5f, 1.5f, 0.05f, 0.6f);
    }

    private void TappedContinue(SF3DTextGameObject label)
    {
        hasPressedContinue = true;
        NavController.BeginMenuQuickPlay(this, new SBMenuQuickPlayOptions(SBUpgradeItemType.CannonUnlock));
        SBDataSaveController.SharedInstance.MarkPromptTypeAsPresented(SBOneTimePromptType.AppleTVHowToFireCannon);
    }

    public override void OnEnable()
    {
        base.OnEnable();
        if (hasPressedContinue)
        {
            // The pop is delayed by the same 1.44 seconds that input is held off.
            float inputSuspendDuration = 1.44f;
            SFInputController.SharedInstance.TouchPadController().SuspendTouchPadUIInputForDuration(inputSuspendDuration);
            PerformMethodAfterDelay((SFUnityNoParameterMethod)delegate
            {
                NavController.PopViewController(animated: true);
            }, inputSuspendDuration);
        }
    }
}
