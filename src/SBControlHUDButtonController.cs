/*
 * Drives one HUD control button. It can mirror the button for the right side of the screen, rotate
 * it into its pressed pose, and grow an optional indicator bar under it that fills toward a
 * percentage. The bar background and fill are cloned from the glass quad the first time the bar is
 * shown. Each SetIndicatorBarPercentage call also steps the main-button pulse, which moves a
 * highlight across the glass quad's four corner colors once the target reaches 1 and copies the
 * result onto the bar background. Block glow particle emitters handed to the button are drawn
 * toward the bar fill until GameAreaLevelWillEnd reparents and stops them.
 */
using UnityEngine;
using System.Collections.Generic;

public class SBControlHUDButtonController : SBControlHUDItemController
{
	/// <summary>
	/// Background strip of the indicator bar. If left unassigned, CreateIndicatorBar clones it from
	/// GlassQuad, and hiding the bar does nothing until it exists.
	/// </summary>
	public SFVertexGradientColorController indicatorBarBackground;
	/// <summary>
	/// Last value passed to ShiftSubTransformsBy. CreateIndicatorBar subtracts it from the bar
	/// background's y position.
	/// </summary>
	public float subTransformShift { get; set; }
	/// <summary>
	/// Euler angles of the pressed pose. SetupOnRightSide rewrites the sign of y, so after that
	/// call only the magnitudes matter.
	/// </summary>
	public Vector3 PressedRotation;

// Pulsing and Highlighting
	public bool ShouldScaleWithPulseAnimation { private get; set; }
	private SFVertexGradientColorController indicatorBarFill;
	/// <summary>
	/// Displayed fill level, which trails the requested percentage when SetIndicatorBarPercentage
	/// animates.
	/// </summary>
	private float lastBarPercentageValue;

	/// <summary>
	/// Copy of baseGradientColors taken the first time the fill is drawn and reused on every later
	/// call.
	/// </summary>
	private Color[] barFillBaseGridentColors;

// Main Button Highlights State
	private Color[] originalGradientColors;
	/// <summary>
	/// Pulse keyframes built once in UpdateMainButtonPulsing: left changes corners 0 and 3, right
	/// changes corners 1 and 2, and pulsingGradientColors holds the current frame's blend.
	/// </summary>
	private Color[] pulsingGradientLeftColors;
	private Color[] pulsingGradientRightColors;
	private Color[] pulsingGradientColors;
	/// <summary>
	/// Pulse cycles per second of real time. With 1, a full cycle of sweep, optional second sweep
	/// and rest takes one second.
	/// </summary>
	public float pulsingTimeScalar = 1;

// Main Button Highlighting
	private Color[] gradientLerpedColorsCache;
	/// <summary>
	/// How strongly the pulse shows on the glass quad, from 0 to 1. It ramps by 5 per real second
	/// toward 1 while pulsing is requested and back toward 0 otherwise.
	/// </summary>
	private float mainButtonPulsingStrengthPercentage = 0;
	/// <summary>
	/// When true, the three-step sweep runs twice per cycle before resting. When false, it runs
	/// once and rests for the remaining five eighths of the cycle.
	/// </summary>
	public bool enableDoublePulsing = true;
	
// Particles and effects
	private List<ParticleSystem> glowEmitters = new List<ParticleSystem>();
	
	/// <summary>
	/// Copies the other button's position and scale and then mirrors them, so this button sits
	/// opposite otherButton.
	/// </summary>
	public void SetupOnRightSideOppositeToButton(SBControlHUDButtonController otherButton)
	{
		this.transform.localPosition = otherButton.transform.localPosition;
		this.transform.localScale = otherButton.transform.localScale;
		
		this.SetupOnRightSide(true);
	}

	public void SetupOnRightSide(bool onRightSide)
	{
		// -1 mirrors values for the right side, and 1 leaves them as they are.
		int xMult = (onRightSide) ? -1 : 1;

		// The flip is applied to the y component of the scale but the x component of the position,
		// and baseScale receives the same flipped scale.
		Vector3 newScale = SFMath.Vector3ValuesMultipliedByVector3(this.transform.localScale, new Vector3(1, xMult, 1));
		this.transform.localScale = newScale;
		this.baseScale = newScale;
		
		// Mirrors the position about the parent's x = 0. Because scale and position are
		// multiplied, a second call with true undoes the flip.
		this.transform.localPosition = SFMath.Vector3ValuesMultipliedByVector3(this.transform.localPosition, new Vector3(xMult, 1, 1));
		
		// Rotations are rebuilt from absolute values, so unlike scale and position they do not
		// toggle on repeated calls. The left side gives a negative pressed y and a positive hidden
		// y, and the right side the reverse.
		this.PressedRotation = new Vector3(Mathf.Abs(this.PressedRotation.x), -Mathf.Abs(this.PressedRotation.y) * xMult, Mathf.Abs(this.PressedRotation.z));
		this.HiddenRotation = new Vector3(Mathf.Abs(this.HiddenRotation.x), Mathf.Abs(this.HiddenRotation.y) * xMult, Mathf.Abs(this.HiddenRotation.z));
		
		this.transform.localRotation = Quaternion.Euler(this.HiddenRotation);
	}

	public void ShiftSubTransformsBy(float shift)
	{
		// Translate without a space argument moves each direct child along its own local x. Shifts
		// add up across calls, but the field keeps only the latest value.
		foreach(Transform subItem in this.transform) {
			subItem.Translate(shift, 0, 0);
		}
		this.subTransformShift = shift;
	}

	public void ShiftMainBgQuad(float newXShift, float newXScale)
	{
		// The shift goes into local y and the new scale into local x, with the y scale fixed at
		// 0.725.
		this.GlassQuad.transform.localPosition = new Vector3(0, newXShift, 0);
		this.GlassQuad.transform.localScale = new Vector3(newXScale, 0.725f, 1);
	}

	public void BecomePressed(float duration)
	{
		if (this.ControlState == SBControlHUDItemState.Hidden) {
			return;
		}
		
		this.gameObject.SetActive(true);
		
		// Buttons already Pressed or Switching are left alone, so repeated calls do not restart
		// the rotation.
		if (this.ControlState != SBControlHUDItemState.Pressed && this.ControlState != SBControlHUDItemState.Switching) {
			this.ControlState = SBControlHUDItemState.Pressed;
			this.SetToRotationOverDuration(Quaternion.Euler(this.PressedRotation), duration, 0f, true);
		}
	}

	public override void SetToRGBColoring(Color rgbColor, Material glassBgMat)
	{
		base.SetToRGBColoring(rgbColor, glassBgMat);

		// The bar background takes the glass material so that it matches the button's coloring.
		if (glassBgMat != null && this.indicatorBarBackground != null) {
			this.indicatorBarBackground.GetComponent<MeshRenderer>().material = glassBgMat;
		}
	}
	
	public void SetIndicatorBarVisible(bool shouldBeVisible)
	{
		// The first request to show the bar builds it, and later requests only reactivate it.
		if (shouldBeVisible && this.indicatorBarFill == null) {
			this.CreateIndicatorBar();
		} else if (shouldBeVisible) {
			this.indicatorBarBackground.gameObject.SetActive(true);
			this.indicatorBarFill.gameObject.SetActive(true);
		} else if (!shouldBeVisible && this.indicatorBarBackground != null) {
			if (this.indicatorBarBackground != null) {
				this.indicatorBarBackground.gameObject.SetActive(false);
			}
			if (this.indicatorBarFill != null) {
				this.indicatorBarFill.gameObject.SetActive(false);
			}
		}
	}
	
	public void AddBlockGlowParticlesToIndicatorFromPosition(Vector3 worldPos, Color baseColor)
	{
		// The emitter comes from the shared pool. Layer 22 is set only when overlay optimized
		// rendering is on.
		ParticleSystem emitter = SBObjectCache.SharedInstance.BlockGlowParticlesPool.NewObjectInstance();
		if (SBPerformanceSettings.EnableOverlayOptimizedRendering()) {
			emitter.gameObject.layer = 22;
		}
		emitter.transform.position = worldPos;
		SBBlockController.SetColorOfGlowParticles(emitter, baseColor);
		
		this.AddBlockGlowParticlesToIndicator(emitter);
	}
	
	public void AddBlockGlowParticlesToIndicator(ParticleSystem blockGlowParticles)
	{
		// The emitter is parented to the button and prewarmed for one second with Simulate.
		// Listing it in glowEmitters lets SetIndicatorBarPercentage steer it and
		// GameAreaLevelWillEnd release it.
		blockGlowParticles.transform.parent = this.transform;
		blockGlowParticles.transform.localRotation = Quaternion.identity;
		blockGlowParticles.startSize = 0.2f;
		blockGlowParticles.transform.localScale = Vector3.one * 0.01f;
		blockGlowParticles.Simulate(1);
		blockGlowParticles.Play();
		
		this.glowEmitters.Add(blockGlowParticles);
	}
	
	public void ResetIndicatorBarAndPulsing()
	{
		// Snaps the bar to empty, then zeroes the strength and runs one more pulse update, so the
		// glass quad and bar background show the original colors at once instead of fading.
		this.SetIndicatorBarPercentage(0, false);
		this.mainButtonPulsingStrengthPercentage = 0;
		this.UpdateMainButtonPulsing(false);
	}

	public void SetIndicatorBarPercentage(float percentage, bool animated = true)
	{
		if (animated) {
			// Steps the displayed value toward the target, passing realDeltaTime*4 as the maximum
			// change. Called every frame at 60 fps, that is about 0.067 per call, so empty to full
			// takes about a quarter second.
			this.lastBarPercentageValue = SFMath.ValueWithMaxChange(this.lastBarPercentageValue, percentage, SFTime.realDeltaTime*4);
		} else {
			this.lastBarPercentageValue = percentage;
		}

		this.SetIndicatorBarToPercentageValue(this.lastBarPercentageValue);

		// Pulsing depends on the requested value, not the displayed one, and needs gameplay time
		// to be advancing, so a paused game fades the pulse out.
		this.UpdateMainButtonPulsing(percentage == 1 && SFTime.gameplayDeltaTime > 0);

		if (this.indicatorBarFill != null) {
			for (int gle = 0; gle < this.glowEmitters.Count; gle++) {
				ParticleSystem glowEmitter = this.glowEmitters[gle];
				// Emitters that have stopped stay in the list but are skipped.
				if (glowEmitter != null && glowEmitter.isPlaying) {
					// A near-empty bar stops the emitter. Otherwise it is pulled toward the fill
					// with a frame-rate independent lerp of 0.15.
					if (percentage < 0.01f) {
						glowEmitter.Stop();
					} else {
						glowEmitter.transform.position = Vector3.Lerp(glowEmitter.transform.position, this.indicatorBarFill.transform.position, SFTimeController.FrameRateIndependentLerpValue(0.15f, SFTimeType.Gameplay));
					}
					
					// On Apple TV the bar is vertical, so the emitter's height follows the
					// percentage; elsewhere its width does.
					if (SBControlHUDController.ShouldUseAppleTVUserInterface()) {
						glowEmitter.transform.localScale = new Vector3(0.35f, 0.7f * percentage, 0.05f);
					} else {
						glowEmitter.transform.localScale = new Vector3(0.7f * percentage, 0.35f, 0.05f);
					}
					// Playback speed runs from 1x when the bar is empty to 4x when it is full.
					glowEmitter.playbackSpeed = Mathf.Lerp(1, 4, percentage);
					
					Color emitterColor = SFUnityMaterialUtilities.TintColorOfMaterial(glowEmitter.GetComponent<Renderer>().material);
					// Each call moves the tint 2% toward a fixed orange whose alpha is
					// sqrt(p)*40/255. For example, p = 1 gives about 0.157 and p = 0.25 about
					// 0.078.
					SBBlockController.SetColorOfGlowParticles(glowEmitter, Color.Lerp(emitterColor, new Color(1f, 0.5819608f, 0.2475294f, Mathf.Sqrt(percentage)*40f/255f), 0.02f));
				}
			}
		}
	}

	private void SetIndicatorBarToPercentageValue(float percentage)
	{
		if (this.indicatorBarFill != null) {
			// The fill grows from a zero-height strip at closedPos to full size at defaultPos. For
			// example, p = 0.5 puts x at -0.162 and the y scale at about 0.325.
			Vector3 defaultPos = new Vector3(0, this.indicatorBarBackground.transform.localPosition.y, 0);
			Vector3 defaultScale = new Vector3(0.3258985f, 0.6490964f, 1);
			Vector3 closedPos = new Vector3(-0.324f, this.indicatorBarBackground.transform.localPosition.y, 0);
			Vector3 closedScale = new Vector3(0.3258984f, 0, 1);
			
			if (SBControlHUDController.ShouldUseAppleTVUserInterface()) {
				closedPos = new Vector3(0.005f, -0.923f, 0);
				closedScale = new Vector3(0.3258985f, 0, 1);
			}

			this.indicatorBarFill.transform.localPosition = Vector3.Lerp(closedPos, defaultPos, percentage);
			this.indicatorBarFill.transform.localScale = Vector3.Lerp(closedScale, defaultScale, percentage);
			
			// The base colors are copied once, so later changes to baseGradientColors do not reach
			// the fill.
			if (this.barFillBaseGridentColors == null) {
				this.barFillBaseGridentColors = (Color[])this.baseGradientColors.Clone();
			}
			this.indicatorBarFill.SetGradientColors(this.barFillBaseGridentColors, true);
			
			// The alpha scale rises from 0.75 when empty to 2.75 when full.
			this.indicatorBarFill.ScaleAlphaValues(0.75f + 2*percentage);
		}
	}

	private void CreateIndicatorBar()
	{
		// An inspector-assigned background is kept. Otherwise it is cloned from GlassQuad, the
		// fill is cloned from the background, and each gets its own copy of the glass colors.
		if (this.indicatorBarBackground == null) {
			this.indicatorBarBackground = SFUnityTransformUtilities.InstantiateAndFullyCopyTransform<SFVertexGradientColorController>(this.GlassQuad);
		}
		
		if (this.indicatorBarFill == null) {
			this.indicatorBarFill = SFUnityTransformUtilities.InstantiateAndFullyCopyTransform<SFVertexGradientColorController>(this.indicatorBarBackground);
		}
		
		this.indicatorBarBackground.SetGradientColors((Color[])this.GlassQuad.GradientColors.Clone(), false);
		this.indicatorBarFill.SetGradientColors((Color[])this.GlassQuad.GradientColors.Clone(), false);
		
		// Places the background below the button. Because subTransformShift is subtracted,
		// ShiftSubTransformsBy must run before the bar is first shown for its offset to apply
		// here.
		this.indicatorBarBackground.transform.localPosition = new Vector3(0, -1.264f - this.subTransformShift, 0);
		this.indicatorBarBackground.transform.localScale = new Vector3(0.3894545f, 0.7249998f, 1);

		// Runs the first fill update, which also builds the pulse colors and copies them onto the
		// new background.
		this.SetIndicatorBarPercentage(0);
	}
	

	/// <summary>
	/// Editor menu helper that resets the background to its default placement, without the
	/// subTransformShift offset.
	/// </summary>
	[ContextMenu ("Setup Bar Bg")]
	void SetupBarBg()
	{
		this.indicatorBarBackground.transform.localPosition = new Vector3(0, -1.264f, 0);
		this.indicatorBarBackground.transform.localScale = new Vector3(0.3894545f, 0.7249998f, 1);
	}

	/// <summary>
	/// Rise-and-fall value of the current pulse scale, from 0 to 1. It is updated only when
	/// ShouldScaleWithPulseAnimation is set.
	/// </summary>
	public float currentPulsingPercentage {get; private set;}
	private void UpdateMainButtonPulsing(bool enablePulsing)
	{
		// The first call builds the keyframes from baseGradientColors. Corners 0 to 3 are indexed,
		// so at least four colors are needed.
		if (this.originalGradientColors == null) {
			this.originalGradientColors = (Color[])this.baseGradientColors.Clone();
			this.pulsingGradientColors = (Color[])this.baseGradientColors.Clone();
			this.pulsingGradientLeftColors = (Color[])this.baseGradientColors.Clone();
			this.pulsingGradientRightColors = (Color[])this.baseGradientColors.Clone();

			this.pulsingGradientLeftColors[0] = SFColorUtilities.ColorWithAlpha(Color.Lerp(this.originalGradientColors[0], Color.white, 0.24f), 255);
			this.pulsingGradientLeftColors[3] = SFColorUtilities.ColorWithAlpha(this.baseRGBColor, 1);
			
			this.pulsingGradientRightColors[1] = this.pulsingGradientLeftColors[0];
			this.pulsingGradientRightColors[2] = SFColorUtilities.ColorWithAlpha(this.baseRGBColor, 1);

		}

		float timeScale = SFTime.realDeltaTime * 5;
		if (enablePulsing) {
			// Strength changes by 5 per real second, so a full fade in or out takes 0.2 s.
			this.mainButtonPulsingStrengthPercentage = Mathf.Clamp01(this.mainButtonPulsingStrengthPercentage + timeScale);
		} else {
			this.mainButtonPulsingStrengthPercentage = Mathf.Clamp01(this.mainButtonPulsingStrengthPercentage - timeScale);
		}
		
		float pulsingPrimaryTime = this.pulsingTimeScalar;
		float tn = SFTime.realTime * pulsingPrimaryTime;
		// The fractional part of scaled real time, times 8, gives a phase from 0 to 8 per cycle.
		// For example, realTime 10.3 with a scalar of 1 gives 2.4.
		float pulsingT = (tn - (int)tn) * 8;
		
		Color[] colorArrayA, colorArrayB;
		float tVal = 0;
		int arrayStateValue = 0;
		
		float testVal = pulsingT;
		// With double pulsing, phases 3 to 6 replay 0 to 3, so 4.0 becomes 1.0. Any phase still
		// above 3 is the rest.
		if (this.enableDoublePulsing && testVal > 3 && testVal <= 6) {
			testVal -= 3;
		}
		// Three one-unit steps go from original to left, left to right, and right back to
		// original, sweeping the highlight across the corners. A phase of 2.4 lands in the third
		// step at tVal 0.4.
		if (testVal <= 1) {
			colorArrayA = this.originalGradientColors;
			colorArrayB = this.pulsingGradientLeftColors;
			tVal = testVal;
			
			arrayStateValue = 1;
		} else if (testVal <= 2) {
			colorArrayA = this.pulsingGradientLeftColors;
			colorArrayB = this.pulsingGradientRightColors;
			
			tVal = testVal - 1;
			
			arrayStateValue = 2;
		} else if (testVal <= 3) {
			colorArrayA = this.pulsingGradientRightColors;
			colorArrayB = this.originalGradientColors;
			
			tVal = testVal - 2;
			
			arrayStateValue = 3;
		} else {
			colorArrayA = this.originalGradientColors;
			colorArrayB = this.originalGradientColors;
			
			tVal = 0;
		}
		
		// Writes into the preallocated pulsing array, so this loop allocates nothing.
		for (var cnt = 0; cnt < this.originalGradientColors.Length; cnt++) {
			this.pulsingGradientColors[cnt] = Color.Lerp(colorArrayA[cnt], colorArrayB[cnt], tVal);
		}

		if (gradientLerpedColorsCache == null) {
			gradientLerpedColorsCache = new Color[4];
		}
		// The glass quad blends between the original and pulsed colors by strength, using a
		// reusable four-entry buffer. The bar background then copies the glass colors, so this
		// method needs indicatorBarBackground to exist.
		this.GlassQuad.SetGradientColorsLerped(this.originalGradientColors, this.pulsingGradientColors, mainButtonPulsingStrengthPercentage, gradientLerpedColorsCache);

		this.indicatorBarBackground.SetGradientColors(this.GlassQuad.GradientColors, false);

		if (this.ShouldScaleWithPulseAnimation) {
			if (enablePulsing && arrayStateValue > 0) {
				// Maps the three steps onto 0 to 1 and folds that into a rise and fall. Step 2 at
				// tVal 0.5 gives 0.5, which folds to 1; step 3 at 0.5 gives 0.833, which folds to
				// 0.333.
				float scalePercentage = (tVal + (arrayStateValue-1)) / 3f;
				
				if (scalePercentage <= 0.5f) {
					scalePercentage *= 2;
				} else {
					scalePercentage = 1 - (scalePercentage - 0.5f) * 2;
				}

				this.ScaleTo(scalePercentage, Vector2.one * 1.034f);
				
				this.currentPulsingPercentage = scalePercentage;
			} else {
				// During the rest phase, or with pulsing off, ScaleTo receives 0.
				this.ScaleTo(0, Vector2.one);
				this.currentPulsingPercentage = 0;
			}
		}
	}
	
	public void GameAreaLevelWillEnd(SBGameAreaController gameAreaController)
	{
		// Emitters are handed to the level's object parent and stopped. Clearing the list means
		// this button no longer moves or recolors them.
		foreach (ParticleSystem glowEmitter in this.glowEmitters) {
			glowEmitter.playOnAwake = false;
			glowEmitter.transform.parent = gameAreaController.gameObjectsParent.transform;
			glowEmitter.Stop();
		}
		this.glowEmitters.Clear();
	}
}
