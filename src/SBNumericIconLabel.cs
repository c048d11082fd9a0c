/*
 * Shows a number as text with an icon to its left. A right-aligned SBNumericLabelController child
 * is created on first use, and MainIcon is placed IconSpacing to the left of the label's first
 * letter. SetIridumText sets the text and icon instantly. AnimateIridiumToNewText animates the
 * label and tweens the icon toward where the incoming first letter will be.
 */
using UnityEngine;
using Holoville.HOTween;

public class SBNumericIconLabel : MonoBehaviour
{

	SBNumericLabelController mainLabel;
	public GameObject MainIcon;
	public float IconSpacing = 1f;
	public float TextScale = 1f;
	public float CharacterSpacing = 1f;

	public float ExtrusionScalar = 1;

	public void SetIridumText(string iridiumText)
	{
		if (mainLabel == null)
		{
			mainLabel = NewInfoLabel("" + this.gameObject + " Numeric Label", SBTextAlignment.Right);
		}
		mainLabel.SetMainLabelText(iridiumText);
		// The label is right aligned, so letter 0 moves as the text length changes; the icon is
		// therefore repositioned on every call.
		MainIcon.transform.position = mainLabel.PositionForMainLetterAtIndexWithHorizontalShift(0, -IconSpacing);
	}

	public void AnimateIridiumToNewText(string newIridiumText)
	{
		if (mainLabel == null)
		{
			// Without a label yet there is nothing to animate, so the text is set directly.
			this.SetIridumText(newIridiumText);
		}
		else
		{
			// Copies the current scale and spacing so changes made since creation apply to the
			// animation.
			mainLabel.TextScale = TextScale;
			mainLabel.CharacterSpacing = CharacterSpacing;

			float animDuration = mainLabel.AnimateToText(newIridiumText);
			
			// The icon tween takes the second half of the label animation and ignores time scale;
			// with a 1 s animation it starts at 0.5 s and ends at 1 s. The target is converted
			// into this object's local space before being set as localPosition.
			HOTween.To(
				MainIcon.transform, (animDuration / 2f),
				new TweenParms().Prop("localPosition", 
						this.transform.InverseTransformPoint( 
							mainLabel.PositionForIncomingLetterAtIndexWithHorizontalShift(
								0, -IconSpacing
							)
						)
					).Delay(animDuration / 2f).UpdateType(UpdateType.TimeScaleIndependentUpdate)
			);
		}
	}

	SBNumericLabelController NewInfoLabel(string gameObjName, SBTextAlignment textAlignment)
	{
		// Child at zero local position and rotation, taking this component's scale, spacing and
		// extrusion settings.
		GameObject labelObj = new GameObject(gameObjName);
		labelObj.transform.parent = transform;
		labelObj.transform.localRotation = Quaternion.identity;
		labelObj.transform.localPosition = Vector3.zero;
		
		var mainLabelScript = labelObj.AddComponent<SBNumericLabelController>();
		mainLabelScript.TextAlignment = textAlignment;
		mainLabelScript.TextScale = TextScale;
		mainLabelScript.CharacterSpacing = CharacterSpacing;
		mainLabelScript.TextType = SBUITextType.NormalMidBright;
		mainLabelScript.ExtrusionScalar = ExtrusionScalar;

		return mainLabelScript;
	}

	[ContextMenu("Test 1")]
	void DoTest1()
	{
		this.AnimateIridiumToNewText("1234");
	}

	[ContextMenu("Test 2")]
	void DoTest2()
	{
		this.AnimateIridiumToNewText("5678");
	}


}
