/*
 * Base for game menu screens: holds the owning SBNavigationController, tells it when the screen is
 * about to appear, and offers shared label and background animations all timed by
 * kAnimateDuration.
 */
using UnityEngine;

public abstract class SBNavigationViewController : SFNavigationViewController
{
    protected const float kAnimateDuration = 0.5f;
    
    public override float TransitionAnimationDuration { get { return 0.4f; } }
    
    public SBNavigationController NavController { get; set; }

    /// <summary>
    /// Null unless the controller's runtime type is exactly SBMainNavigationController; a subclass
    /// of it also gives null.
    /// </summary>
    public SBMainNavigationController MainNavController { get { return (NavController != null && NavController.GetType() == typeof(SBMainNavigationController)) ? (SBMainNavigationController)NavController : null; } }
    
    protected SBNavigationViewController() {}

    public override void ViewNavigationStateWillChange(SFNavigationViewControllerState viewState, bool animated)
    {
        // Only incoming states notify the controller; the push flag tells whether the screen was
        // pushed or uncovered by a pop.
        if (NavController != null && SFNavigationViewController.ViewNavigationStateIsIn(viewState))
            NavController.NavigationViewControllerWillAppear(this, SFNavigationViewController.ViewNavigationStateIsPush(viewState), animated);
    }

    private bool isQuickPlaySuspended = false;

    public bool IsQuickPlaySuspended()
    {
        return isQuickPlaySuspended;
    }
    
    public void SetQuickPlaySuspendEnabled(bool enableSuspend)
    {
        // The menu button is reset to navigate back on every call, whether suspension is being
        // turned on or off.
        isQuickPlaySuspended = enableSuspend;

        SFTouchPadInputController.SetMenuButtonToNavigateBack();
    }
    
    public void AnimateOutAllLabels(bool andDisableResponders = false)
    {
        foreach (SF3DTextGameObject textObj in AddedSubLabels)
        {
            textObj.StopHighlightAnimation(true);
            
            // This runs on menu time with the same duration as the background fade, so labels and
            // background finish together.
            textObj.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, kAnimateDuration, null, true, SFTimeType.Menu, false);
            if (andDisableResponders)
                textObj.DisableResponder();
        }
    }
    
    public void AnimateInAllLabels()
    {
        foreach (SF3DTextGameObject textObj in AddedSubLabels)
        {
            textObj.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, kAnimateDuration, null, true, SFTimeType.Menu, false);
        }
    }
    
    public void AnimateDarkBackgroundIn()
    {
        // This needs NavController to be set, which every push does before the screen is shown.
        NavController.SetUICameraGradientTypeOverDuration(SFBackgroundGradientType.Paused, kAnimateDuration);
    }
    
    public void AnimateDarkBackgroundOut()
    {
        NavController.SetUICameraGradientTypeOverDuration(SFBackgroundGradientType.Clear, kAnimateDuration);
    }
}
