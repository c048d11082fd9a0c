/*
 * Shows a fixed screen titled Upgrades that tells the player more iridium ore is needed and offers
 * a Go Back label.
 */
using UnityEngine;

public class SBNavigationNeedMoreOreController : SBNavigationViewController 
{
    public override string Title { get { return "Upgrades"; } }

    public SBNavigationNeedMoreOreController()
        : base()
    {
    }

    public override void LoadView()
    {
        AddNonSelectableLabel("More Iridium Ore Needed", new Vector3(0.0f, 0.1949366f, 0f), SBTextAlignment.Center, 0.648f, 1.05f, 0.5f, SBUITextType.NormalMidBright);
        AddNonSelectableLabel("Explore the Galaxy and destroy\nmore blocks to collect more ore.", new Vector3(0.0f, -0.02661216f, 0f), SBTextAlignment.Center, 0.48000002f, 1f, 0.5f, SBUITextType.NormalMidBright);
        AddSelectableLabel("Go Back", new Vector3(0.0f, -0.2378694f, 0f), TappedGoBack, SBTextAlignment.Center, 0.648f, 1f, 0.5f, true, 1.0f);
    }

    /// <summary>
    /// Tapping Go Back calls NavController.PopViewController to leave this screen.
    /// </summary>
    private void TappedGoBack(SF3DTextGameObject textGameObj)
    {
        NavController.PopViewController(true, true);
    }
}
