/*
 * Each redraw stretches the fill emitter along z to the current length and moves the top point to
 * its end. An optional reflective-flash copy of the fill is kept in step with it. The change speed
 * is a base rate times MaxChangeRateScalar. Sub-markers are copies of the constant point emitter,
 * placed at even fractions of FullLength and recoloured with the other emitters.
 */
using UnityEngine;
using System.Collections.Generic;

// A particle column whose fill moves towards percentage x FullLength along the local z axis, at a limited rate.
public class SBStatBarMeterController : SBStatMeterBaseController
{
	#region Config
	public ParticleSystem FillEmitter;
	public ParticleSystem TopPointEmitter;
	public ParticleSystem TopConstantPointEmitter;

	/// <summary>
	/// Fraction of the full bar per second before MaxChangeRateScalar is applied; at scalar 1, an
	/// empty-to-full change takes about 1.33 s.
	/// </summary>
	const float kBaseChangeRate = 0.75f;
	#endregion

	#region State
	public float MaxChangeRateScalar = 1;
	public float FullLength = 1;

	/// <summary>
	/// A copy of the fill made by AddReflectiveFlashEmitter; null until then.
	/// </summary>
	ParticleSystem reflectiveFlashEmitter;
	List<ParticleSystem> subMarkerEmitters = new List<ParticleSystem>();
	#endregion

	#region SFParticleSystemSet
	protected override void WillInit()
	{
		// Only these three are handed to the set; the reflective flash and marker copies are made
		// later and are set up directly by this class.
		ParticleSystems = new ParticleSystem[] { FillEmitter, TopPointEmitter, TopConstantPointEmitter };
	}

	public override void EmitFlashBurst()
	{
		base.EmitFlashBurst();

		if (reflectiveFlashEmitter != null)
		{
			// Emits a quarter of the copy's current emission rate plus ten particles; at the rate
			// of 0 it was given on creation, that is 10.
			reflectiveFlashEmitter.Emit((int)(reflectiveFlashEmitter.GetEmissionRateSF() / 4) + 10);
		}
	}
	#endregion

	#region SBStatMeterBaseController
	public override ParticleSystem BaseIndicatorEmitter()
	{
		return TopPointEmitter;
	}

	protected override float ChangeRate()
	{
		return kBaseChangeRate * MaxChangeRateScalar;
	}

	protected override void ScaleSuperEffect(float scalar)
	{
		TopPointEmitter.MultiplyEmissionRateSF(scalar);
		// Faster playback goes with the higher rate; ending the super effect scales both back by
		// the inverse scalar.
		TopPointEmitter.playbackSpeed *= scalar;
	}
	#endregion

	#region Bar Value
	public void SetBarPercentageAnimated(float percentage, bool flashing, bool animated)
	{
		SetTargetPercentage(percentage, flashing, animated);
	}

	protected override void UpdateVisuals()
	{
		// Example: current 0.5, FullLength 4 and visibleScalar 1 give a length of 2, so the fill's
		// z scale is 2, its centre is at z 1 and the top point is at z 2.
		float length = currentPercentage * FullLength * visibleScalar;

		// During a transition the top point is left wherever it is being moved.
		if (!isTransitioning)
		{
			TopPointEmitter.transform.localPosition = new Vector3(0, 0, length);
		}

		Vector3 fillScale = FillEmitter.transform.localScale;
		fillScale.z = length;
		FillEmitter.transform.localScale = fillScale;
		// The fill is centred at half its length, so it reaches from the base to the top point.
		FillEmitter.transform.localPosition = new Vector3(0, 0, length / 2);

		if (reflectiveFlashEmitter != null)
		{
			// The flash copy takes the fill's scale and position, so its bursts cover the same
			// column.
			reflectiveFlashEmitter.transform.localScale = fillScale;
			reflectiveFlashEmitter.transform.localPosition = FillEmitter.transform.localPosition;
		}

		UpdateColor();
	}

	protected override void SetEmittersToColor(Color color)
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
			// Only one copy is ever made; later calls do nothing.
			reflectiveFlashEmitter = Instantiate(FillEmitter);
			reflectiveFlashEmitter.name = "Reflective Flash Emitter";
			reflectiveFlashEmitter.transform.AddChildGameObjectToParentAtZero(transform);
			// A zero rate means it emits only in the bursts from EmitFlashBurst.
			reflectiveFlashEmitter.SetEmissionRateSF(0);
			reflectiveFlashEmitter.Play();
		}
	}

	public void AddEquallySpacedSubMarkers(int numberOfMarkers)
	{
		// Earlier markers are destroyed first, so each call leaves exactly numberOfMarkers
		// markers.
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
			// Markers split the bar into numberOfMarkers + 1 equal parts. Example: 3 markers with
			// FullLength 4 sit at z 1, 2 and 3. Positions are set at creation and do not follow
			// later changes to FullLength.
			marker.transform.localPosition = new Vector3(0, 0, FullLength * i / (numberOfMarkers + 1));
			// New markers take BaseColor; later colour changes reach them through
			// SetEmittersToColor.
			marker.startColor = BaseColor;
			subMarkerEmitters.Add(marker);
		}
	}
	#endregion

	#region Positioning
	public float CurrentXPosition()
	{
		return transform.localPosition.x;
	}

	/// <summary>
	/// Only x changes; y and z keep their values.
	/// </summary>
	public void SetXPosition(float xPosition)
	{
		Vector3 localPosition = transform.localPosition;
		localPosition.x = xPosition;
		transform.localPosition = localPosition;
	}
	#endregion
}
