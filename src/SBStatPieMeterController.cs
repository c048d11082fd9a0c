using UnityEngine;

// A round charge meter: the fill emission follows the charge and a hand indicator turns around the centre (mirrored for the flipped layout).
public class SBStatPieMeterController : SBStatMeterBaseController
{
	#region Config
	public ParticleSystem PieFillEmitter;
	public ParticleSystem HandIndicatorEmitter;
	public ParticleSystem RimEmitter;

	public float HandRadius = 0.5f;

	const float kChangeRate = 1.5f;
	const float kStartEndAnimationDuration = 0.5f;
	const float kFlashingSpeed = 6f;
	const float kChargingPlaybackSpeed = 2f;
	const float kSuperEffectScalar = 2f;
	#endregion

	#region State
	public bool FlipHandIndicator { get; set; }

	Color baseColor = Color.white;
	public Color BaseColor
	{
		get { return baseColor; }
		set
		{
			baseColor = value;
			SetEmittersToColor(baseColor);
		}
	}

	float currentPercentage;
	float targetPercentage;
	float visibleScalar = 1;
	bool isCharging;
	bool isFlashing;
	bool superEffectIsActive;
	bool isTransitioning;

	SFAnimatedValue startEndAnimator;
	#endregion

	#region SFParticleSystemSet
	protected override void WillInit()
	{
		ParticleSystems = new ParticleSystem[] { PieFillEmitter, HandIndicatorEmitter, RimEmitter };
	}

	public override void Update()
	{
		base.Update();

		if (currentPercentage != targetPercentage)
		{
			currentPercentage = Mathf.MoveTowards(currentPercentage, targetPercentage, kChangeRate * SFTime.gameplayDeltaTime);
		}

		UpdatePieVisuals();
	}
	#endregion

	#region SBStatMeterBaseController
	public override ParticleSystem BaseIndicatorEmitter()
	{
		return HandIndicatorEmitter;
	}

	public override void SetupForTransitionAnimation()
	{
		isTransitioning = true;
		base.SetupForTransitionAnimation();
	}
	#endregion

	#region Pie Value
	public void SetPercentageCharging(float percentage, bool charging, bool flashing, bool animated)
	{
		targetPercentage = Mathf.Clamp01(percentage);
		isCharging = charging;
		isFlashing = flashing;

		if (!animated)
		{
			currentPercentage = targetPercentage;
		}

		UpdatePieVisuals();
	}

	void UpdatePieVisuals()
	{
		float shownPercentage = currentPercentage * visibleScalar;

		if (!isTransitioning)
		{
			float handAngle = shownPercentage * 360f * (FlipHandIndicator ? -1 : 1);
			HandIndicatorEmitter.transform.localPosition = Quaternion.Euler(0, handAngle, 0) * new Vector3(0, 0, HandRadius);
			HandIndicatorEmitter.transform.localRotation = Quaternion.Euler(0, handAngle, 0);
		}

		PieFillEmitter.transform.localScale = Vector3.one * shownPercentage;
		HandIndicatorEmitter.playbackSpeed = (isCharging ? kChargingPlaybackSpeed : 1) * (superEffectIsActive ? kSuperEffectScalar : 1);

		if (isFlashing)
		{
			float flashPercentage = Mathf.PingPong(SFTime.gameplayTime * kFlashingSpeed, 1);
			SetEmittersToColor(baseColor.ColorWithAlpha(baseColor.a * Mathf.Lerp(0.2f, 1, flashPercentage)));
		}
		else
		{
			SetEmittersToColor(baseColor);
		}
	}

	void SetEmittersToColor(Color color)
	{
		PieFillEmitter.startColor = color;
		HandIndicatorEmitter.startColor = color;
		RimEmitter.startColor = color;
	}
	#endregion

	#region Start & End
	public void BeginStartAnimation()
	{
		hasEnded = false;
		isTransitioning = false;

		BeginVisibleScalarAnimation(visibleScalar, 1, null);
	}

	public void BeginEndAnimation(bool immediate)
	{
		hasEnded = true;

		if (immediate)
		{
			StopStartEndAnimation();
			visibleScalar = 0;
			EndAnimationDidFinish();
		}
		else
		{
			BeginVisibleScalarAnimation(visibleScalar, 0, EndAnimationDidFinish);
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

	void BeginVisibleScalarAnimation(float from, float to, DidUpdateToEndValueDelegate didEnd)
	{
		StopStartEndAnimation();

		visibleScalar = from;
		startEndAnimator = AddAnimatedValue(new SFAnimatedValueDelegated(from, to, kStartEndAnimationDuration, SBEaseType.EaseOutCubic, SFTimeType.Gameplay, UpdateVisibleScalar, didEnd));
	}

	void UpdateVisibleScalar(float scalar)
	{
		visibleScalar = scalar;
	}

	void EndAnimationDidFinish()
	{
		SetEmissionRatesToPercentage(0);
	}
	#endregion

	#region Super Effect
	public void BeginSuperEffect()
	{
		if (!superEffectIsActive)
		{
			superEffectIsActive = true;
			RimEmitter.MultiplyEmissionRateSF(kSuperEffectScalar);
		}
	}

	public void EndSuperEffect()
	{
		if (superEffectIsActive)
		{
			superEffectIsActive = false;
			RimEmitter.MultiplyEmissionRateSF(1 / kSuperEffectScalar);
		}
	}
	#endregion
}
