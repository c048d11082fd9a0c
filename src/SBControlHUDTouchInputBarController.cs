/*
 * Draws a touch bar as a background glass quad spanning the allowed range, plus a nub showing the
 * current value. SetTouchBarDetails steps alpha toward shown or hidden by an amount scaled by
 * realDeltaTime, so fades happen over repeated calls. It then squeezes the bounds toward the
 * centre, optionally smooths them against the previous call, and sizes and positions both quads.
 * SetAlpha recolours and toggles both quads only when alpha actually changes.
 */
using UnityEngine;

public class SBControlHUDTouchInputBarController : SBControlHUDItemController 
{
	public SFVertexGradientColorController NubGlassQuad;
	
	private float previousLeftBound;
	private float previousRightBound;
	private float currentAlpha = 1;
	
	public override void SetToRGBColoring( Color rgbColor, Material glassBgMat )
	{
		base.SetToRGBColoring(rgbColor, glassBgMat);
		NubGlassQuad.SetGradientColorsToRGB(rgbColor);
		// Resets alpha to 1 to match the fresh colours just applied.
		currentAlpha = 1;
		GlassQuad.gameObject.SetActive(true);
		NubGlassQuad.gameObject.SetActive(true);
	}
		
	public void SetTouchBarDetails(bool visible, float percentageValue, float leftBoundPercentage, float rightBoundPercentage, bool boundChangeAnimated)
	{
		float alphaAnimationScalar = visible ? 3.0f : 1.5f;
		// The step limit is realDeltaTime × 3 when fading in and realDeltaTime × 1.5 when fading
		// out.
		SetAlpha(SFMath.ValueWithMaxChange(currentAlpha, visible ? 1 : 0, SFTime.realDeltaTime * alphaAnimationScalar));
		
		percentageValue = SBPaddleController.AdjustedAndCappedPercentagePositionValue( percentageValue - 0.5f ) + 0.5f;
		
		// Bounds are squeezed toward 0.5 by a factor of 1.5, so 0 becomes 0.1667 and 1 becomes
		// 0.8333.
		leftBoundPercentage = (leftBoundPercentage - 0.5f ) / 1.5f + 0.5f;
		rightBoundPercentage = (rightBoundPercentage - 0.5f ) / 1.5f + 0.5f;
				
		// Previous bounds that are both zero are treated as unset and seeded with the current
		// bounds, so the first smoothing step does not start from 0.
		if (previousLeftBound == 0 && previousRightBound == 0)
		{
			previousLeftBound = leftBoundPercentage;
			previousRightBound = rightBoundPercentage;
		}
		
		if (boundChangeAnimated)
		{
			// Each animated call moves halfway toward the target. For example, a previous value of
			// 0.2 and a target of 0.4 give 0.3, then 0.35, then 0.375. Non-animated calls leave
			// the stored bounds untouched.
			leftBoundPercentage = Mathf.Lerp(previousLeftBound, leftBoundPercentage, 0.5f);
			rightBoundPercentage = Mathf.Lerp(previousRightBound, rightBoundPercentage, 0.5f);
			previousLeftBound = leftBoundPercentage;
			previousRightBound = rightBoundPercentage;
		}
		
		
		float baseScaleMultiplier = 7.150f;
		float baseGapMultiplier = 3.440f;
		
		float percentageDifference = rightBoundPercentage - leftBoundPercentage;
		
		// Width scales with the span; the full squeezed span of 0.6667 gives 7.15 × 0.6667 ≈ 4.77.
		GlassQuad.transform.localScale = new Vector3(baseScaleMultiplier * percentageDifference, GlassQuad.transform.localScale.y, GlassQuad.transform.localScale.z); 
	
		// Bound fractions map to local x around zero; for example, 0.8333 gives 0.3333 × 6.88 ≈
		// 2.29.
		float leftSideOfPaddleArea =  (leftBoundPercentage - 0.5f) * baseGapMultiplier * 2.0f;
		float rightSideOfPaddleArea = (rightBoundPercentage - 0.5f) * baseGapMultiplier * 2.0f;
		
		// The clamp keeps the nub inside the range even if the adjusted value falls outside 0 to
		// 1.
		float paddlePosition = Mathf.Clamp(Mathf.Lerp(leftSideOfPaddleArea, rightSideOfPaddleArea, percentageValue), leftSideOfPaddleArea, rightSideOfPaddleArea);
		float centerPosition = Mathf.Lerp(leftSideOfPaddleArea, rightSideOfPaddleArea, 0.5f);
		
		// Both quads shift outward by 0.575 of the centre, so off-centre ranges move further out
		// while a centred range gets no shift.
		float backgroundToPaddleGap = centerPosition * 0.575f;
		paddlePosition += backgroundToPaddleGap;
		centerPosition += backgroundToPaddleGap;
		
		NubGlassQuad.transform.localPosition = new Vector3(paddlePosition, NubGlassQuad.transform.localPosition.y, NubGlassQuad.transform.localPosition.z);
		GlassQuad.transform.localPosition = new Vector3(centerPosition, GlassQuad.transform.localPosition.y, GlassQuad.transform.localPosition.z);
	}
	
	private void SetAlpha( float newAlpha )
	{
		// Skipping an unchanged alpha avoids recolouring on every call; at 0 both quads are
		// deactivated.
		if (currentAlpha != newAlpha)
		{
			currentAlpha = newAlpha;
			GlassQuad.SetGradientColorsToRGB(baseRGBColor * newAlpha);
			NubGlassQuad.SetGradientColorsToRGB(baseRGBColor * newAlpha);
			GlassQuad.gameObject.SetActive(newAlpha > 0);
			NubGlassQuad.gameObject.SetActive(newAlpha > 0);
		}
	}
}
