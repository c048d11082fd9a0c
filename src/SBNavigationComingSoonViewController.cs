/*
 * Shows a single centered, non-selectable "Coming Soon!" label as the view's only content.
 */
using UnityEngine;

public class SBNavigationComingSoonViewController : SBNavigationOptionsBaseViewController
{
    public override void LoadView()
    {
        AddNonSelectableLabel("Coming Soon!", Vector3.zero, SBTextAlignment.Center, 0.8f, 1, 0.5f, SBUITextType.NormalMidBright);
    }
}
