/*
 * Shows a full-screen 2D note containing the build version once the view's transition has
 * finished, and destroys the note when the view pops out.
 */
using UnityEngine;
using System.Collections;

public class SBNavigationPreReleaseNoteController : SBNavigationViewController
{
	/// <summary>
	/// Static, so it can be read or changed without an instance; Title returns it.
	/// </summary>
	public static string TitleString = "Alpha Note";
	public override string Title
	{
		get { return TitleString; }
	}

	GUIText textLabel;

	public override void LoadView()
	{
		// The {0} placeholder receives SBGameController.BuildVersion(false).
		string welcomeText = string.Format("Welcome to Alpha Build {0}! It is NOT feature\ncomplete or bug free, nor is it intended to be.\n\nThe core purpose is to get your feedback on:\n    1. Is the tutorial enjoyable and does it make sense?\n    2. Thoughts on the graphics and visual style?\n    3. Most importantly, is the overall gameplay fun?\n         What tweaks could make it more fun?\n\nBugs and other issues can be worried about during the Beta.\n\nI look forward to your feedback, thanks!", SBGameController.BuildVersion(false));
		StartCoroutine(_PresentFullScreen2DText(welcomeText));
	}

	IEnumerator _PresentFullScreen2DText(string fullScreenText)
	{
		// The label is created only after the transition plus 0.05 s, so it does not appear
		// mid-animation.
		yield return SFTimeController.WaitForSeconds(TransitionAnimationDuration + 0.05f);

		GameObject textLabelGameObj = new GameObject("PreRelease Note GameObject");
		textLabelGameObj.transform.parent = transform;
		textLabelGameObj.transform.position = new Vector3(0.1f, 0.78f);
		textLabel = textLabelGameObj.AddComponent<GUIText>();
		textLabel.text = fullScreenText;
		// Font size follows screen height: 1080 * 0.046875 = 50.625, truncated to 50.
		textLabel.fontSize = (int)(Screen.height * 0.04687500f);
	}

	// SFNavigationController Implementation
	public override void ViewNavigationStateWillChange(SFNavigationViewControllerState viewState, bool animated)
	{
		base.ViewNavigationStateWillChange(viewState, animated);

		// textLabel is still null if the view pops before the coroutine has created it.
		if (viewState == SFNavigationViewControllerState.PopOut && textLabel != null)
		{
			Destroy(textLabel.gameObject);
		}
	}
}
