/*
 * Confirmation screen shown before restarting the player's current location. It builds two concave
 * information labels and a Yes/No pair of selectable labels. Yes hands this controller and the
 * system model to the galaxy nav controller's warp handler, and No pops this screen.
 */
using UnityEngine;

public class SBGalaxyMapPointConfirmRestartViewController : SBGalaxyMapNavViewController
{
    public override void LoadView()
    {
        // Without a system model there is nothing to restart, so no labels are built and the view
        // stays empty.
        if(SystemModel == null)
        {
            SFDebug.LogWarning("Can't LoadView, no system model");
            return;
        }
        
        AddNonSelectableLabel("This is your current location.",
                              new Vector3(0, 0.257f, 0.0f), 
                              SBTextAlignment.Center,
                              0.575f * 1.0f, 1.0f, 0.500f, SBUITextType.NormalMidBright)
            .ApplyConcavity();
        
        AddNonSelectableLabel("Are you sure you want to restart\nthis location from the beginning?",
                              new Vector3(0, 0.0217391304f, 0.0f), 
                              SBTextAlignment.Center,
                              0.45f, 1.0f, 0.500f, SBUITextType.NormalMidBright)
        .ApplyConcavity();
        
        AddSelectableLabel("Yes",
                                new Vector3(-0.2f, -0.2295652174f, 0.0f), 
                                new DidSelectUIText(TappedWarp), 
                                SBTextAlignment.Center,
                                0.70f, 1.0f, 0.500f, true).ApplyConcavity();;
        
        AddSelectableLabel("No", 
                                new Vector3(0.2f, -0.2295652174f, 0.0f), 
                                new DidSelectUIText(TappedCancel),
                                SBTextAlignment.Center, 
                                0.70f, 1.0f, 0.500f, true).ApplyConcavity();
    }
    
    private void TappedWarp(SF3DTextGameObject textObj)
    {
        // Restart goes through the same GalaxyMapTappedWarp call that a normal warp uses from the
        // map-point view, with this controller and its system model.
        GalaxyNavController.GalaxyMapTappedWarp(this, SystemModel);
    }
    
    private void TappedCancel(SF3DTextGameObject textObj)
    {
        // Leaves the restart unconfirmed and pops this screen off the nav stack.
        GalaxyNavController.PopViewController(true, true);
    }
}
