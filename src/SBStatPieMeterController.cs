/*
 * Charging and the super effect each double the hand's playback speed, so together it runs at 4x.
 * The fill emitter scales uniformly with the shown value, which includes the start and end
 * animations' visibleScalar. The rim's emission rate carries the super effect.
 */
using UnityEngine;

// A round charge meter: the fill emission follows the charge and a hand indicator turns around the centre (mirrored for the flipped layout).
public class SBStatPieMeterController : SBStatMeterBaseController
{
	#region Config
	public ParticleSystem PieFillEmitter;
	public ParticleSystem HandIndicatorEmitter;
	public ParticleSystem RimEmitter;

	public float HandRadius = 0.5f;

	/// <summary>
	/// The pie moves 1.5 of its full range per second, so empty to full takes about 0.67 s.
	/// </summary>
	const float kChangeRate = 1.5f;
	const float kChargingPlaybackSpeed = 2f;
	#endregion

	#region State
	/// <summary>
	/// When true the hand turns the other way, so the two layouts mirror each other.
	/// </summary>
	public bool FlipHandIndicator { get; set; }

	bool isCharging;
	#endregion

	#region SFParticleSystemSet
	protected override void WillInit()
	{
		ParticleSystems = new ParticleSystem[] { PieFillEmitter, HandIndicatorEmitter, RimEmitter };
	}

	#endregion

	#region SBStatMeterBaseController
	public override ParticleSystem BaseIndicatorEmitter()
	{
		return HandIndicatorEmitter;
	}

	protected override float ChangeRate()
	{
		return kChangeRate;
	}

	protected override void ScaleSuperEffect(float scalar)
	{
		// Only the rim's rate is scaled here; the hand's speed comes from the flag in
		// UpdateVisuals.
		RimEmitter.MultiplyEmissionRateSF(scalar);
	}
	#endregion

	#region Pie Value
	public void SetPercentageCharging(float percentage, bool charging, bool flashing, bool animated)
	{
		// Stored before SetTargetPercentage, which redraws, so the hand speed reflects it at once.
		isCharging = charging;
		SetTargetPercentage(percentage, flashing, animated);
	}

	protected override void UpdateVisuals()
	{
		float shownPercentage = currentPercentage * visibleScalar;

		if (!isTransitioning)
		{
			// Example: a shown value of 0.25 gives 90 degrees and, at HandRadius 0.5, a hand at
			// local (0.5, 0, 0); flipped, it gives -90 degrees and (-0.5, 0, 0).
			float handAngle = shownPercentage * 360f * (FlipHandIndicator ? -1 : 1);
			HandIndicatorEmitter.transform.localPosition = Quaternion.Euler(0, handAngle, 0) * new Vector3(0, 0, HandRadius);
			// The hand also faces along its radius, turning by the same angle.
			HandIndicatorEmitter.transform.localRotation = Quaternion.Euler(0, handAngle, 0);
		}

		PieFillEmitter.transform.localScale = Vector3.one * shownPercentage;
		// Playback speed is recomputed from both flags on every redraw rather than multiplied, so
		// repeated redraws do not compound it.
		HandIndicatorEmitter.playbackSpeed = (isCharging ? kChargingPlaybackSpeed : 1) * (superEffectIsActive ? kSuperEffectScalar : 1);

		UpdateColor();
	}

	protected override void SetEmittersToColor(Color color)
	{
		PieFillEmitter.startColor = color;
		HandIndicatorEmitter.startColor = color;
		RimEmitter.startColor = color;
	}
	#endregion

}
