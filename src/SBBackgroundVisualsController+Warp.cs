/*
 * Tears down the distant-visuals controller when a warp transition reaches its switch point. The
 * begin and end hooks only log or do nothing.
 */
using UnityEngine;
using System;

using Random = System.Random;

public partial class SBBackgroundVisualsController
{
    public void WarpTransitionWillBegin(SBWarpSkyboxTransitionController warpTransitionController) {
        Log("BG - WarpTransitionWillBegin", null);
    }

    public void WarpTransitionReachedSwitchPoint(SBWarpSkyboxTransitionController warpTransitionController) {
        Log("BG - WarpTransitionReachedSwitchPoint", null);
        
        if (activeDistantVisualsController != null) {
           // Called before Destroy so the shared materials and the separate root holder are
           // released as well.
           activeDistantVisualsController.WillBeDestroyed();
           Destroy(activeDistantVisualsController.gameObject);
           activeDistantVisualsController = null;
        }
    }

    public void WarpTransitionWillEnd(SBWarpSkyboxTransitionController warpTransitionController) {
    }
}
