/*
 * The controller holds up to two labels: mainLabel and, during a change, incomingLabel.
 * CurrentlyActiveLabel prefers the incoming one, so colour changes and position queries follow the
 * newest text. A colour stored in textColor is applied to every label created afterwards, and
 * Color.clear means no override.
 */
using UnityEngine;

// A number shown as a 3D text label. AnimateToText flips the old label out and a new incoming label in, then swaps them.
public class SBNumericLabelController : MonoBehaviour
{
	#region Config
	public SBTextAlignment TextAlignment = SBTextAlignment.Center;
	public float TextScale = 1;
	public float CharacterSpacing = 1;
	public int Layer = 0;
	public SBUITextType TextType = SBUITextType.Normal;
	public float ExtrusionScalar = 1;

	const float kAnimateDuration = 0.5f;
	#endregion

	#region State
	SF3DTextGameObject mainLabel;
	SF3DTextGameObject incomingLabel;
	Color textColor = Color.clear;

	// Color.clear leaves the text material's own colour.
	public Color TextColor
	{
		get
		{
			// With no override, the getter reports the active label's material colour, or
			// Color.clear when no label exists yet.
			if (textColor == Color.clear && CurrentlyActiveLabel() != null)
			{
				return CurrentlyActiveLabel().MaterialMainColor();
			}
			return textColor;
		}
		set
		{
			textColor = value;
			SetCurrentlyActiveLabelToColor(value);
		}
	}
	#endregion

	public static SBNumericLabelController NewNumericLabelController(string text, Color color, SBTextAlignment textAlignment)
	{
		SBNumericLabelController labelController = new GameObject("Numeric Label").AddComponent<SBNumericLabelController>();
		labelController.TextAlignment = textAlignment;
		// The colour is set before the text, so NewLabel already applies it to the first label.
		labelController.TextColor = color;
		labelController.SetMainLabelText(text);

		return labelController;
	}

	#region Text
	public void SetMainLabelText(string text)
	{
		// Any change in progress is thrown away and the new text appears at once, without
		// animation.
		DestroyLabel(incomingLabel);
		incomingLabel = null;
		DestroyLabel(mainLabel);

		mainLabel = NewLabel(text);
	}

	// Returns the duration of the whole change.
	public float AnimateToText(string text)
	{
		// If a change is still animating, the old main label is destroyed at once and the incoming
		// label takes its place, so at most two labels are ever alive. The outgoing label destroys
		// itself through the callback after half the duration.
		if (incomingLabel != null)
		{
			DestroyLabel(mainLabel);
			mainLabel = incomingLabel;
		}

		if (mainLabel != null)
		{
			mainLabel.Animate(SF3DTextAnimationType.ScaleVerticalFlipOut, kAnimateDuration / 2, DestroyLabel);
		}

		incomingLabel = NewLabel(text);
		incomingLabel.Animate(SF3DTextAnimationType.ScaleVerticalFlipIn, kAnimateDuration, IncomingLabelDidFinishAnimating);

		return kAnimateDuration;
	}

	void IncomingLabelDidFinishAnimating(SF3DTextGameObject label)
	{
		// Only the latest incoming label is promoted; a callback from a label that has already
		// been superseded changes nothing.
		if (label == incomingLabel)
		{
			mainLabel = incomingLabel;
			incomingLabel = null;
		}
	}

	SF3DTextGameObject NewLabel(string text)
	{
		SF3DTextGameObject label = SF3DTextController.SharedInstance.New3DTextWithString(text, TextType, TextAlignment, TextScale, CharacterSpacing, Layer, ExtrusionScalar);
		label.transform.AddChildGameObjectToParentAtZero(transform);

		if (textColor != Color.clear)
		{
			label.SetMaterialMainColor(textColor);
		}

		return label;
	}

	void DestroyLabel(SF3DTextGameObject label)
	{
		if (label != null)
		{
			Destroy(label.gameObject);
		}
	}

	SF3DTextGameObject CurrentlyActiveLabel()
	{
		return incomingLabel != null ? incomingLabel : mainLabel;
	}

	public void SetCurrentlyActiveLabelToColor(Color color)
	{
		if (CurrentlyActiveLabel() != null)
		{
			CurrentlyActiveLabel().SetMaterialMainColor(color);
		}
	}
	#endregion

	#region Positions
	public Vector3 PositionForMainLetterAtIndexWithHorizontalShift(int index, float horizontalShift)
	{
		return PositionForLetterOfLabelAtIndexWithHorizontalShift(mainLabel, index, horizontalShift);
	}

	public Vector3 PositionForIncomingLetterAtIndexWithHorizontalShift(int index, float horizontalShift)
	{
		// This uses the incoming label while a change is running and falls back to the main label
		// otherwise.
		return PositionForLetterOfLabelAtIndexWithHorizontalShift(CurrentlyActiveLabel(), index, horizontalShift);
	}

	// World position of the letter, shifted along this label's x axis.
	Vector3 PositionForLetterOfLabelAtIndexWithHorizontalShift(SF3DTextGameObject label, int index, float horizontalShift)
	{
		Vector3 localPosition = Vector3.zero;
		// With a null label or an index past the last letter, the result is this object's origin
		// plus the shift; a shift of 0.5 then gives TransformPoint((0.5,0,0)).
		if (label != null && index < label.LetterGameObjectsCount())
		{
			localPosition = transform.InverseTransformPoint(label.LetterGameObjectAtIndex(index).transform.position);
		}
		localPosition.x += horizontalShift;

		return transform.TransformPoint(localPosition);
	}
	#endregion
}
