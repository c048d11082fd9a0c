/*
 * Base for views that show the remote-controller how-to visual. SetupSiriControllerVisual creates
 * it as a child at local z 20 with three times scale. Every LateUpdate then moves the remote model
 * to follow the UI camera's position in this view's local space.
 */
using UnityEngine;

public abstract class SBNavigationOptionsSiriRemoteVisualViewController : SBNavigationOptionsBaseViewController
{
    protected SBNavigationMenuPromptHowToUseControls howToUseControlsView;

    private void LateUpdate()
    {
        LateUpdateSiriControllerLogic();
    }

    protected void SetupSiriControllerVisual(SBSiriControllerHowToSetupType setupType)
    {
        howToUseControlsView = SBObjectCache.SharedInstance.NewtvOSHowToUseControlsController();
        SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(howToUseControlsView.transform, transform);

        howToUseControlsView.SetupForInputAndControlsView(setupType);

        howToUseControlsView.transform.localPosition = new Vector3(0, 0, 20);
        howToUseControlsView.transform.localScale = new Vector3(3f, 3f, 3f);
    }

    protected void LateUpdateSiriControllerLogic()
    {
        if (howToUseControlsView != null && howToUseControlsView.siriRemoteController != null && howToUseControlsView.siriRemoteController.remoteModelRenderer != null)
        {
            Vector3 uiCameraLocalPos = SFUnityTransformUtilities.LocalPositionInTransformForWorldPosition(transform, NavController.MainCameraController().UICameraController.transform.position);
            // InverseLerp clamps to 0..1, so x runs from 0 to 30 as the camera's local y goes from
            // 0 to -5.4, and y runs from 0 to 62.5 as its x goes from 0 to -24; a camera at x -12
            // gives y 31.25.
            howToUseControlsView.siriRemoteController.remoteModelRenderer.transform.localPosition = new Vector3(Mathf.Lerp(0, 30, Mathf.InverseLerp(0, -5.4f, uiCameraLocalPos.y)), -Mathf.Lerp(0, -62.5f, Mathf.InverseLerp(0f, -24f, uiCameraLocalPos.x)), 0f);
        }
    }
}
