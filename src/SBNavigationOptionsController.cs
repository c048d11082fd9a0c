/*
 * Builds the root options list from a fixed set of link rows plus rows that depend on the platform
 * and on screen recording support. Off Apple TV, an invisible label in the lower right opens the
 * developer screen, but only after a secret corner-tap sequence. On Apple TV the rows are spaced
 * further apart, and LateUpdate shifts each row's chevron in depth as its label turns.
 */
using UnityEngine;

public class SBNavigationOptionsController : SBNavigationOptionsBaseViewController
{
    public override void LoadView()
    {
        AddSelectableLinkToNextView<SBNavigationOptionsMusicAndAudioViewController>("Music & Audio");
        AddSelectableLinkToNextView<SBNavigationOptionsInputAndControlViewController>("Input & Control");
        // Each row's height depends on how many rows came before it, so a skipped row moves the
        // following ones up.
        if (!SFEngineController.DeviceIsAppleTV()) {
            AddSelectableLinkToNextView<SBNavigationOptionsFeedbackViewController>("Contact & Support");
        }
        if(SFEngineController.DeviceIsAndroid()) {
            AddSelectableLinkToNextView<SBNavigationGraphicsSettingsViewController>("Graphics Settings");
        }
        if (Vellelix.iOS.ReplayKit.replayKitAvailableOnDevice) {
            AddSelectableLinkToNextView<SBNavigationReplayKitVideoRecordViewController>("Recording Options");
        }
        AddSelectableLinkToNextView<SBNavigationCreditsViewController> ("Credits");

        if (!SFEngineController.DeviceIsAppleTV()) {
            // Its renderers are disabled, so the label can be tapped but is not seen.
            AddSelectableLabel(" . . . . . l", new Vector3(0.45f, -0.475f, 0), TappedHiddenButton, SBTextAlignment.Center, 1.0f).DisableAllRenderers();
        }
    }

    protected override float VerticalCellSpacing()
    {
        if (SFEngineController.DeviceIsAppleTV()) {
            return 0.18f;
        }
        return base.VerticalCellSpacing();
    }

    protected override float VerticalCellStartingHeight()
    {
        if (SFEngineController.DeviceIsAppleTV()) {
            return 0.19f;
        }
        return base.VerticalCellStartingHeight();
    }

    private void LateUpdate()
    {
        // Move chevron to animate when scrolled
        if (SFEngineController.DeviceIsAppleTV ()) {
            if (nextViewLinkInfos != null) {
                for(int i = 0; i < nextViewLinkInfos.Count; i++) {
                    if(nextViewLinkInfos[i].SelectableLabel != null && nextViewLinkInfos[i].SelectableLabel.LetterGameObjectsCount() > 0) {

                        SF3DTextLetterGameObject lastLetter = nextViewLinkInfos[i].SelectableLabel.LetterGameObjects[nextViewLinkInfos[i].SelectableLabel.LetterGameObjects.Count-1];

                        // Created once per row, at the last letter's world pose after the label's
                        // scale is reset, as the rest position the chevron is offset from.
                        if(nextViewLinkInfos[i].ChevronReferenceTransform == null) {
                            nextViewLinkInfos[i].SelectableLabel.transform.localScale = Vector3.one;
                            nextViewLinkInfos[i].ChevronReferenceTransform = new GameObject("ChevronReference").transform;
                            nextViewLinkInfos[i].ChevronReferenceTransform.transform.parent = transform;
                            nextViewLinkInfos[i].ChevronReferenceTransform.transform.position = lastLetter.transform.position;
                            nextViewLinkInfos[i].ChevronReferenceTransform.transform.rotation = lastLetter.transform.rotation;
                        }
                        // Euler angles come back in the range 0 to 360, so values above 180 are
                        // wrapped to negative: 350 becomes -10.
                        float relativeY = nextViewLinkInfos[i].SelectableLabel.transform.localEulerAngles.y;
                        if(relativeY > 180) {
                            relativeY -= 360;
                        }
                        // The unclamped lerp scales the offset linearly with the angle: -10
                        // degrees gives a factor of -1, moving the chevron (0, 0, 1.174767) from
                        // rest, and 20 degrees gives twice the base offset.
                        lastLetter.transform.position = nextViewLinkInfos[i].ChevronReferenceTransform.position + Vector3.LerpUnclamped(Vector3.zero, new Vector3(0, 0, -1.174767f), relativeY/10);
                    }
                }
            }
        }
    }

    private void TappedTempCeption(SF3DTextGameObject textLabel)
    {
        NavController.PushViewController(SBNavigationViewControllerType.Options, true, null);
    }

    private void TempTappedPreReleaseNote(SF3DTextGameObject textLabel)
    {
        NavController.PushViewController(SBNavigationViewControllerType.PreReleaseNote, true, null);
    }

    private void TappedHiddenButton(SF3DTextGameObject textLabel)
    {
        // Requires the last four recorded corner taps to be None, LowerLeft, LowerLeft,
        // LowerRight, all recorded while both upper corners were held.
        if(LastDetectedCornerTapsContainSequence(SBCornerType.None, SBCornerType.LowerLeft, SBCornerType.LowerLeft, SBCornerType.LowerRight))
        {
            NavController.PushViewController<SBNavigationDeveloperViewController>(true);
        }
    }
}
