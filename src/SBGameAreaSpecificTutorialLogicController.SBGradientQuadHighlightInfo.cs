/*
 * Keeps the animation state for one tutorial highlight quad: its full colors, a zero-alpha copy of
 * them, a scratch color buffer and the time its animation started. The constructor shows the quad
 * fully transparent at once, and the owning controller then drives its pulse and fade.
 */
using UnityEngine;

public abstract partial class SBGameAreaSpecificTutorialLogicController
{
	public class SBGradientQuadHighlightInfo
	{
		public SFVertexGradientColorController gradientQuad;

		public Color[] fullColors;

		public Color[] transparentColors;

		public Color[] currentColors;

		public float startTime;

		public float minAlpha;

		public bool shouldFadeAway;

		public bool shouldBeRemoved;

		public float timingIterationValue
		{
			get
			{
				return 0.85f;
			}
		}

		public SBGradientQuadHighlightInfo(SFVertexGradientColorController gradQuadIn, Color[] fullColorsIn)
		{
			this.gradientQuad = gradQuadIn;
			this.fullColors = fullColorsIn;
			this.transparentColors = new Color[fullColorsIn.Length];
			for (int i = 0; i < this.transparentColors.Length; i++)
			{
				this.transparentColors[i] = this.fullColors[i];
				this.transparentColors[i].a = 0f;
			}
			this.startTime = SFTime.gameplayTime;
			// The scratch buffer always has four entries, one per quad corner, whatever the length
			// of fullColorsIn.
			this.currentColors = new Color[4];
			this.gradientQuad.SetGradientColors(this.transparentColors, false);
		}

		/// <summary>
		/// Measures time from startTime, so resetting startTime restarts the pulse; the helper's
		/// result is inverted with 1 minus it.
		/// </summary>
		public float AnimationValueForTime(float timeVal)
		{
			return 1f - SFMath.PercentageValueForPulsationAnimation(timeVal - this.startTime, this.timingIterationValue, 2, 2, 0f);
		}
	}
}
