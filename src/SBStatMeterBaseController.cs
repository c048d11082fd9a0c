/*
 * Subclasses supply the rate, emitters and drawing through the virtual hooks. Update moves
 * currentPercentage towards targetPercentage each frame and then redraws. visibleScalar, animated
 * by the start and end animations, scales what subclasses draw, so a meter grows from and shrinks
 * to nothing. The colour setter, the flashing and the super effect all reach the emitters through
 * SetEmittersToColor and ScaleSuperEffect.
 */
using UnityEngine;

// The shared base of the HUD stat meters (and of the ore collector): a value that moves towards its target at a limited
// rate, a colour that can flash, start and end animations and a super effect. The UI flies each meter's base emitter
// from and to the paddle at level start and end.
public abstract class SBStatMeterBaseController : SFParticleSystemSet
{
	#region Config
	const float kStartEndAnimationDuration = 0.5f;
	const float kFlashingSpeed = 6f;
	/// <summary>
	/// The super effect multiplies by this value when it begins and by its inverse when it ends.
	/// </summary>
	protected const float kSuperEffectScalar = 2f;
	#endregion

	#region State
	/// <summary>
	/// True after BeginEndAnimation, false after BeginStartAnimation.
	/// </summary>
	protected bool hasEnded;

	Color baseColor = Color.white;
	public Color BaseColor
	{
		get { return baseColor; }
		// Setting the colour pushes it to the emitters at once; a flashing meter then changes its
		// alpha on every redraw.
		set
		{
			baseColor = value;
			SetEmittersToColor(baseColor);
		}
	}

	protected float currentPercentage;
	protected float targetPercentage;
	/// <summary>
	/// Ranges from 0 to 1 and is driven by the start and end animations; subclasses multiply their
	/// drawn value by it.
	/// </summary>
	protected float visibleScalar = 1;
	protected bool isFlashing;
	protected bool superEffectIsActive;
	/// <summary>
	/// While true, subclasses leave the base indicator emitter's position to whatever moves it for
	/// the transition.
	/// </summary>
	protected bool isTransitioning;

	SFAnimatedValue startEndAnimator;
	#endregion

	#region Meter
	public abstract ParticleSystem BaseIndicatorEmitter();
	protected virtual float ChangeRate() { return 0; }
	protected virtual void UpdateVisuals() { }
	protected virtual void SetEmittersToColor(Color color) { }
	protected virtual void ScaleSuperEffect(float scalar) { }

	public override void Update()
	{
		base.Update();

		if (currentPercentage != targetPercentage)
		{
			// Moves at most ChangeRate times the gameplay frame time per frame; MoveTowards never
			// overshoots the target.
			currentPercentage = Mathf.MoveTowards(currentPercentage, targetPercentage, ChangeRate() * SFTime.gameplayDeltaTime);
		}

		UpdateVisuals();
	}

	protected void SetTargetPercentage(float percentage, bool flashing, bool animated)
	{
		// Targets outside 0 to 1 are clamped, so a meter never draws past full or below empty.
		targetPercentage = Mathf.Clamp01(percentage);
		isFlashing = flashing;

		// Unanimated changes jump at once. UpdateVisuals runs here either way, so the change shows
		// before the next Update.
		if (!animated)
		{
			currentPercentage = targetPercentage;
		}

		UpdateVisuals();
	}

	protected void UpdateColor()
	{
		if (isFlashing)
		{
			// Alpha swings between 20% and 100% of the base alpha; at speed 6, one rise or fall
			// takes a sixth of a second.
			float flashPercentage = Mathf.PingPong(SFTime.gameplayTime * kFlashingSpeed, 1);
			SetEmittersToColor(baseColor.ColorWithAlpha(baseColor.a * Mathf.Lerp(0.2f, 1, flashPercentage)));
		}
		else
		{
			SetEmittersToColor(baseColor);
		}
	}

	public virtual void SetupForTransitionAnimation()
	{
		isTransitioning = true;
		ParticleSystem baseEmitter = BaseIndicatorEmitter();
		// The base emitter runs at full rate during the transition, whatever rate the meter had
		// set.
		SetEmitterToEmissionRatePercentage(baseEmitter, 1);
		baseEmitter.Play();
	}
	#endregion

	#region Start & End
	public void BeginStartAnimation()
	{
		hasEnded = false;
		isTransitioning = false;

		BeginVisibleScalarAnimation(1, null);
	}

	public void BeginEndAnimation(bool immediate)
	{
		hasEnded = true;

		// An immediate end skips the animation: the meter vanishes and emission stops in the same
		// call.
		if (immediate)
		{
			StopStartEndAnimation();
			visibleScalar = 0;
			EndAnimationDidFinish();
		}
		else
		{
			BeginVisibleScalarAnimation(0, EndAnimationDidFinish);
		}
	}

	void StopStartEndAnimation()
	{
		if (startEndAnimator != null)
		{
			animatedValueSet.RemoveAnimatedValue(startEndAnimator);
			startEndAnimator = null;
		}
	}

	void BeginVisibleScalarAnimation(float to, DidUpdateToEndValueDelegate didEnd)
	{
		// Any running start or end animation is removed first. The new one starts from the current
		// visibleScalar, so a start that interrupts an end continues from where the end had
		// reached, over 0.5 s.
		StopStartEndAnimation();

		startEndAnimator = AddAnimatedValue(new SFAnimatedValueDelegated(visibleScalar, to, kStartEndAnimationDuration, SBEaseType.EaseOutCubic, SFTimeType.Gameplay, UpdateVisibleScalar, didEnd));
	}

	void UpdateVisibleScalar(float scalar)
	{
		visibleScalar = scalar;
	}

	void EndAnimationDidFinish()
	{
		// Emission stops only once the shrink is done, so the meter stays visible while it
		// shrinks.
		SetEmissionRatesToPercentage(0);
	}
	#endregion

	#region Super Effect
	public void BeginSuperEffect()
	{
		// The flag pairs each begin with one end, so repeated begins do not compound the 2x
		// scaling.
		if (!superEffectIsActive)
		{
			superEffectIsActive = true;
			ScaleSuperEffect(kSuperEffectScalar);
		}
	}

	public void EndSuperEffect()
	{
		if (superEffectIsActive)
		{
			superEffectIsActive = false;
			ScaleSuperEffect(1 / kSuperEffectScalar);
		}
	}
	#endregion
}
