using UnityEngine;
using System.Collections.Generic;

// A particle column whose fill moves towards percentage x FullLength along the local z axis, at a limited rate.
public class SBStatBarMeterController : SBStatMeterBaseController
{
	#region Config
	public ParticleSystem FillEmitter;
	public ParticleSystem TopPointEmitter;
	public ParticleSystem TopConstantPointEmitter;

	const float kBaseChangeRate = 0.75f;
	const float kStartEndAnimationDuration = 0.5f;
	const float kFlashingSpeed = 6f;
	const float kSuperEffectScalar = 2f;
	#endregion

	#region State
	public float MaxChangeRateScalar = 1;
	public float FullLength = 1;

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
	bool isFlashing;
	bool superEffectIsActive;
	bool isTransitioning;

	ParticleSystem reflectiveFlashEmitter;
	List<ParticleSystem> subMarkerEmitters = new List<ParticleSystem>();
	SFAnimatedValue startEndAnimator;
	#endregion

	#region SFParticleSystemSet
	protected override void WillInit()
	{
		ParticleSystems = new ParticleSystem[] { FillEmitter, TopPointEmitter, TopConstantPointEmitter };
	}

	public override void Update()
	{
		base.Update();

		if (currentPercentage != targetPercentage)
		{
			float maxChange = kBaseChangeRate * MaxChangeRateScalar * SFTime.gameplayDeltaTime;
			currentPercentage = Mathf.MoveTowards(currentPercentage, targetPercentage, maxChange);
		}

		UpdateBarVisuals();
	}

	public override void EmitFlashBurst()
	{
		base.EmitFlashBurst();

		if (reflectiveFlashEmitter != null)
		{
			reflectiveFlashEmitter.Emit((int)(reflectiveFlashEmitter.GetEmissionRateSF() / 4) + 10);
		}
	}
	#endregion

	#region SBStatMeterBaseController
	public override ParticleSystem BaseIndicatorEmitter()
	{
		return TopPointEmitter;
	}

	public override void SetupForTransitionAnimation()
	{
		isTransitioning = true;
		base.SetupForTransitionAnimation();
	}
	#endregion

	#region Bar Value
	public void SetBarPercentageAnimated(float percentage, bool flashing, bool animated)
	{
		targetPercentage = Mathf.Clamp01(percentage);
		isFlashing = flashing;

		if (!animated)
		{
			currentPercentage = targetPercentage;
		}

		UpdateBarVisuals();
	}

	void UpdateBarVisuals()
	{
		float length = currentPercentage * FullLength * visibleScalar;

		if (!isTransitioning)
		{
			TopPointEmitter.transform.localPosition = new Vector3(0, 0, length);
		}

		Vector3 fillScale = FillEmitter.transform.localScale;
		fillScale.z = length;
		FillEmitter.transform.localScale = fillScale;
		FillEmitter.transform.localPosition = new Vector3(0, 0, length / 2);

		if (reflectiveFlashEmitter != null)
		{
			reflectiveFlashEmitter.transform.localScale = fillScale;
			reflectiveFlashEmitter.transform.localPosition = FillEmitter.transform.localPosition;
		}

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
		FillEmitter.startColor = color;
		TopPointEmitter.startColor = color;
		TopConstantPointEmitter.startColor = color;

		for (int i = 0; i < subMarkerEmitters.Count; i++)
		{
			subMarkerEmitters[i].startColor = color;
		}
	}

	public void SetFillEmittersEnabled(bool enabled)
	{
		ParticleSystem.EmissionModule emission = FillEmitter.emission;
		emission.enabled = enabled;
	}
	#endregion

	#region Markers
	public void AddReflectiveFlashEmitter()
	{
		if (reflectiveFlashEmitter == null)
		{
			reflectiveFlashEmitter = Instantiate(FillEmitter);
			reflectiveFlashEmitter.name = "Reflective Flash Emitter";
			reflectiveFlashEmitter.transform.AddChildGameObjectToParentAtZero(transform);
			reflectiveFlashEmitter.SetEmissionRateSF(0);
			reflectiveFlashEmitter.Play();
		}
	}

	public void AddEquallySpacedSubMarkers(int numberOfMarkers)
	{
		for (int i = 0; i < subMarkerEmitters.Count; i++)
		{
			Destroy(subMarkerEmitters[i].gameObject);
		}
		subMarkerEmitters.Clear();

		for (int i = 1; i <= numberOfMarkers; i++)
		{
			ParticleSystem marker = Instantiate(TopConstantPointEmitter);
			marker.name = "Sub Marker " + i;
			marker.transform.AddChildGameObjectToParentAtZero(transform);
			marker.transform.localPosition = new Vector3(0, 0, FullLength * i / (numberOfMarkers + 1));
			marker.startColor = baseColor;
			subMarkerEmitters.Add(marker);
		}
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
			TopPointEmitter.MultiplyEmissionRateSF(kSuperEffectScalar);
			TopPointEmitter.playbackSpeed *= kSuperEffectScalar;
		}
	}

	public void EndSuperEffect()
	{
		if (superEffectIsActive)
		{
			superEffectIsActive = false;
			TopPointEmitter.MultiplyEmissionRateSF(1 / kSuperEffectScalar);
			TopPointEmitter.playbackSpeed /= kSuperEffectScalar;
		}
	}
	#endregion

	#region Positioning
	public float CurrentXPosition()
	{
		return transform.localPosition.x;
	}

	public void SetXPosition(float xPosition)
	{
		Vector3 localPosition = transform.localPosition;
		localPosition.x = xPosition;
		transform.localPosition = localPosition;
	}
	#endregion
}
