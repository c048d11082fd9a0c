/*
 * The screen shows a two-line prompt and two selectable labels. Each tap handler passes a fixed
 * URL to Application.OpenURL, which leaves it to the platform's default mail or web handler.
 */
using UnityEngine;

public class SBNavigationOptionsFeedbackViewController : SBNavigationOptionsBaseViewController
{
	public override string Title
	{
		get
		{
			return "Contact & Support";
		}
	}

	public override void LoadView()
	{
		AddNonSelectableLabel("Questions, problems or ideas?\nWe would love to hear from you.", new Vector3(0f, 0.2f, 0f), SBTextAlignment.Center, 0.45f).ApplyConcavity();

		AddSelectableLabel("Email Support", new Vector3(0f, -0.02f, 0f), TappedEmailSupport, SBTextAlignment.Center, 0.7f).ApplyConcavity();
		AddSelectableLabel("Support Website", new Vector3(0f, -0.22f, 0f), TappedSupportWebsite, SBTextAlignment.Center, 0.7f).ApplyConcavity();
	}

	void TappedEmailSupport(SF3DTextGameObject textLabel)
	{
		Application.OpenURL("mailto:support@studio.example?subject=Support");
	}

	void TappedSupportWebsite(SF3DTextGameObject textLabel)
	{
		Application.OpenURL("http://support.studio.example");
	}
}
