/*
 * Pause menu for quick play with Continue, Back to Menu and Reset buttons. Each handler animates
 * the menu out and tells the navigation controller to continue, and Exit and Reset also forward to
 * the SBMenuQuickPlayController taken from the view context in LoadView. On Apple TV the touch
 * pad's menu button acts as Continue, and the navigate-back action is overridden to do nothing.
 */
using UnityEngine;

public class SBNavigationQuickPlayPauseViewController : SBNavigationGameplayInterruptBaseViewController
{
    // Member Variables
    SBMenuQuickPlayController quickPlayerController;


    // Properties
    public override string Title { get { return "More Options"; } }

    // Functions
    public override void LoadView()
    {
        // Must be set before Exit, Reset or Launch Sphere runs, because those handlers call it
        // without a null check.
        quickPlayerController = ContextObjectOfType<SBMenuQuickPlayController>(true);

        AddSelectableLabel("Continue", new Vector3(0f, 0.25f, 0f), TappedContinue, SBTextAlignment.Center, 0.75f, 1f, 0.5f, true).ApplyConcavity();

        // Back to Menu, not Continue, gets the initial focus.
        AddSelectableLabel("Back to Menu", new Vector3(0f, 0f, 0f), TappedExit, SBTextAlignment.Center, 0.75f, 1f, 0.5f, true).ApplyConcavity().MarkAsNextFirstResponder(0f);
        AddSelectableLabel("Reset", new Vector3(0f, -0.25f, 0f), TappedReset, SBTextAlignment.Center, 0.75f, 1f, 0.5f, true).ApplyConcavity();
        AnimateIn();
    }

    public override void Update()
    {
        base.Update();
        if (SFEngineController.DeviceIsAppleTV() && SFInputController.SharedInstance.TouchPadController().MenuButtonClickEnded())
        {
            // Passes null as the label, which TappedContinue ignores.
            TappedContinue(null);
        }
    }

    void TappedContinue(SF3DTextGameObject textGameObj)
    {
        AnimateOut(0);
        NavController.PauseMenuTappedContinue();
    }
    void TappedExit(SF3DTextGameObject textGameObj)
    {
        AnimateOut(0);
        // Continue is signalled before the quick-play exit runs, whereas TappedReset and
        // TappedLaunchSphere forward to quick play first.
        NavController.PauseMenuTappedContinue();
        quickPlayerController.TappedExit(textGameObj);
    }
    void TappedLaunchSphere(SF3DTextGameObject textGameObj)
    {
        AnimateOut(0);
        quickPlayerController.TappedLaunchSphere(this);
        NavController.PauseMenuTappedContinue();
    }
    void TappedReset(SF3DTextGameObject textGameObj)
    {
        AnimateOut(0);
        quickPlayerController.TappedReset(this);
        NavController.PauseMenuTappedContinue();
    }
    
public override void UserPressedNavigateBack()
    {
        // None
    }
}
