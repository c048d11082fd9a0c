/*
 * Drives a boss's particle-based life display: shells of orbiting orb emitters that thin out as
 * health drops, an explosion at zero health, and anger tinting and shaking. Each frame, Update
 * repositions the orbs, applies the anger visuals, then maps HealthPercentage onto the orbs and
 * switches between the exploded and normal states. The orb grid lives in OrbEmitterArray, indexed
 * by shell and then by orb; CreateShellWithOrbs fills one shell of it from BaseOrbEmitter. The
 * inherited ParticleSystems list is shared by the start colour, the explosion stop and the anger
 * tint.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SBBossLifeEmitterController : SFParticleSystemSet
{
	/// <summary>
	/// Each system gets the primary colour before the base start runs. The orb template is then
	/// hidden so that only its clones show.
	/// </summary>
	public override void Start()
	{
		foreach (ParticleSystem particleSystem in this.ParticleSystems)
		{
			particleSystem.startColor = this.PrimaryColor;
		}
		base.Start();
		this.BaseOrbEmitter.gameObject.SetActive(false);
	}

	/// <summary>
	/// Orbs are positioned before health is applied, so a burst emitted this frame starts from the
	/// orb's new position.
	/// </summary>
	public override void Update()
	{
		base.Update();
		this.UpdateAllOrbs();
		this.UpdateAngerVisual();
		this.UpdateHealth();
	}

	/// <summary>
	/// The rim trail simulates in world space only while initializing, so its particles stay behind
	/// as the boss moves. In every other state they follow the boss locally.
	/// </summary>
	public void BossWillChangeToState(SBBossState bossState)
	{
		if (this.RimTrailEmitters == null)
		{
			return;
		}
		if (bossState == SBBossState.Initializing)
		{
			this.RimTrailEmitters.simulationSpace = ParticleSystemSimulationSpace.World;
		}
		else
		{
			this.RimTrailEmitters.simulationSpace = ParticleSystemSimulationSpace.Local;
		}
	}

	public void ShowAngerParticles()
	{
		this.RimTrailEmitters.Play();
	}

	/// <summary>
	/// Stops every non-null system in the set, then plays the explosion. The hasExploded flag makes
	/// UpdateHealth call this only once per drop to zero.
	/// </summary>
	private void Explode()
	{
		foreach (ParticleSystem particleSystem in this.ParticleSystems)
		{
			if (particleSystem != null)
			{
				particleSystem.Stop();
			}
		}
		this.MainExplosionEmitter.Play();
		this.hasExploded = true;
	}

	/// <summary>
	/// Only the rim edge and centre eye restart here, so other systems stopped by Explode stay
	/// stopped.
	/// </summary>
	private void UnExplode()
	{
		this.RimEdgeEmitter.Play();
		this.CenterEyeEmitter.Play();
		this.MainExplosionEmitter.Stop();
		this.hasExploded = false;
	}

	/// <summary>
	/// Each shell is given its own slice of the overall health, and each orb then gets a slice of
	/// that shell's value. The explode and un-explode branches fire only on a transition, so they
	/// are edge-triggered rather than repeated every frame.
	/// </summary>
	public void UpdateHealth()
	{
		if (this.OrbEmitterArray != null && this.OrbEmitterArray.Length > 0)
		{
			for (int i = 0; i < this.OrbEmitterArray.Length; i++)
			{
				this.SetShellToHealth(this.OrbEmitterArray[i], SFMath.SegmentedSetPercentageValue(i, this.OrbEmitterArray.Length, this.HealthPercentage));
			}
		}
		if (this.HealthPercentage <= 0f && !this.hasExploded)
		{
			this.Explode();
		}
		else if (this.hasExploded && this.HealthPercentage > 0f)
		{
			this.UnExplode();
		}
	}

	public void SetShellToHealth(ParticleSystem[] shellOrbs, float healthPercentage)
	{
		for (int i = 0; i < shellOrbs.Length; i++)
		{
			this.SetOrbToHealth(shellOrbs[i], SFMath.SegmentedSetPercentageValue(i, shellOrbs.Length, healthPercentage));
		}
	}

	/// <summary>
	/// A silent orb with positive health is restarted at full rate. Partial health scales rate,
	/// lifetime and speed. At zero health a still-emitting orb gives one last 50-particle puff and
	/// stops. For example, at 0.5 the burst interval is 0.25 + 0.25 × 0.75 = 0.4375 s, the rate is
	/// 20 + 35 = 55, the lifetime is 0.1 + 0.075 = 0.175 and the speed is 1 + 0.5 × 2 = 2.
	/// </summary>
	public void SetOrbToHealth(ParticleSystem orb, float healthPercentage)
	{
		if (orb.GetEmissionRateSF() == 0f && healthPercentage > 0f)
		{
			orb.Play();
			orb.startLifetime = 0.25f;
			orb.startSpeed = 1f;
			orb.SetEmissionRateSF(90f);
			orb.Play();
		}
		if (healthPercentage > 0f && healthPercentage < 1f)
		{
			float burstInterval = 0.25f + healthPercentage * healthPercentage * 0.75f;
			// currentOrbLastBurstTime is one timer shared by all orbs. The first orb that finds
			// the interval elapsed resets it, so orbs checked later in the same pass wait for the
			// next interval.
			if (SFTime.gameplayTime - this.currentOrbLastBurstTime > burstInterval)
			{
				orb.Emit(15);
				orb.Play();
				this.currentOrbLastBurstTime = SFTime.gameplayTime;
			}
			orb.SetEmissionRateSF(20f + healthPercentage * 70f);
			orb.startLifetime = 0.1f + healthPercentage * 0.15f;
			orb.startSpeed = 1f + (1f - healthPercentage) * 2f;
		}
		if (healthPercentage <= 0f && orb.GetEmissionRateSF() > 0f)
		{
			orb.startSpeed = 1.9f;
			orb.startLifetime = 0.6f;
			orb.SetEmissionRateSF(0f);
			orb.Emit(50);
			orb.Stop();
		}
	}

	/// <summary>
	/// Returns early only when anger is zero now and was zero on the last applied pass. After anger
	/// falls back to zero, one more pass runs and restores primary colours and normal speed.
	/// Playback speed runs from 1 at no anger to 5 at full anger.
	/// </summary>
	public void UpdateAngerVisual()
	{
		if (this.lastAngerValueUsed == 0f && this.AngerValuePercentage == 0f)
		{
			return;
		}
		this.UpdateAngerShake();
		foreach (ParticleSystem particleSystem in this.ParticleSystems)
		{
			particleSystem.playbackSpeed = 1f + this.AngerValuePercentage * 4f;
			particleSystem.startColor = Color.Lerp(this.PrimaryColor, this.AngerColor, this.AngerValuePercentage);
		}
		if (this.BlockEmitterSystems != null)
		{
			foreach (ParticleSystem blockEmitterSystem in this.BlockEmitterSystems)
			{
				if (blockEmitterSystem != null)
				{
					blockEmitterSystem.playbackSpeed = 1f + this.AngerValuePercentage * 4f;
					blockEmitterSystem.startColor = Color.Lerp(this.PrimaryColor, this.AngerColor, this.AngerValuePercentage);
				}
			}
		}
		this.lastAngerValueUsed = this.AngerValuePercentage;
	}

	private void UpdateAngerShake()
	{
		// PingPong moves back and forth between 0 and 1, faster as anger rises. At zero anger both
		// the speed and the offset are zero, so the transform rests at the origin on the x axis.
		float shakePercentage = Mathf.PingPong(SFTime.gameplayTime * this.ShakeSpeed * this.AngerValuePercentage, 1f);
		float shakeOffsetX = SFAnimatedValue.EasedPercentageForValueAndType(shakePercentage, SBEaseType.EaseInOutCubic) * this.ShakeAmplitude * this.AngerValuePercentage * this.AngerAmplitudeScalar;
		Vector3 localPosition = new Vector3(shakeOffsetX, 0f, 0f);
		base.transform.localPosition = localPosition;
	}

	/// <summary>
	/// OrbEmitterArray must already have room for shellNum. Each orb sits under its own layer
	/// object, rotated evenly about z, so 4 orbs give 0°, 90°, 180° and 270°.
	/// </summary>
	private void CreateShellWithOrbs(int shellNum, int numOrbs)
	{
		ParticleSystem[] shellOrbs = new ParticleSystem[numOrbs];
		this.OrbEmitterArray[shellNum] = shellOrbs;
		GameObject orbShell = new GameObject("Orb Shell " + shellNum);
		orbShell.transform.parent = this.OrbField.transform;
		orbShell.transform.localPosition = Vector3.zero;
		for (int i = 0; i < numOrbs; i++)
		{
			GameObject orbLayer = new GameObject("Orb layer " + i);
			orbLayer.transform.parent = orbShell.transform;
			orbLayer.transform.localPosition = Vector3.zero;
			this.OrbEmitterArray[shellNum][i] = UnityEngine.Object.Instantiate<ParticleSystem>(this.BaseOrbEmitter);
			this.OrbEmitterArray[shellNum][i].transform.parent = orbLayer.transform;
			orbLayer.transform.localRotation = Quaternion.Euler(0f, 0f, 360f / numOrbs * i);
		}
	}

	private void UpdateAllOrbs()
	{
		if (this.OrbEmitterArray == null || this.OrbEmitterArray.Length <= 0)
		{
			return;
		}
		// Shell i is phase-shifted by i / shellCount and its radii are scaled by 1 + i × 1.5. With
		// 3 shells this gives phases 0, 0.333 and 0.667 and scales 1, 2.5 and 4.
		float orbitalTime = SFTime.gameplayTime * this.orbitalSpeed;
		for (int i = 0; i < this.OrbEmitterArray.Length; i++)
		{
			ParticleSystem[] shellOrbs = this.OrbEmitterArray[i];
			float percentage = i * (1f / this.OrbEmitterArray.Length);
			for (int j = 0; j < shellOrbs.Length; j++)
			{
				this.UpdateOrbPosition(shellOrbs[j], orbitalTime + percentage, this.OrbRadii * (1f + i * this.orbitalScalarPerShell));
			}
		}
	}

	/// <summary>
	/// One full orbit takes 2 units of percentage, because the angle is percentage × π. x and y
	/// share the sine term, so the orb moves on a tilted ellipse whose depth is set by z.
	/// </summary>
	private void UpdateOrbPosition(ParticleSystem orb, float percentage, Vector3 orbitalRadii)
	{
		float sinValue = Mathf.Sin(percentage * Mathf.PI);
		float cosValue = Mathf.Cos(percentage * Mathf.PI);
		orb.transform.localPosition = new Vector3(sinValue * orbitalRadii.x, sinValue * orbitalRadii.y, cosValue * orbitalRadii.z);
	}

	public Vector3 OrbRadii = new Vector3(0.45f, 0.55f, 0.7f);

	private float orbitalScalarPerShell = 1.5f;

	[Range(0f, 1f)]
	public float HealthPercentage = 1f;

	public ParticleSystem CenterEyeEmitter;

	public ParticleSystem RimEdgeEmitter;

	public ParticleSystem RimTrailEmitters;

	public GameObject OrbField;

	public float orbitalSpeed = 1f;

	public ParticleSystem BaseOrbEmitter;

	public ParticleSystem MainExplosionEmitter;

	private bool hasExploded;

	private float currentOrbLastBurstTime;

	public ParticleSystem[][] OrbEmitterArray;

	public List<ParticleSystem> BlockEmitterSystems;

	public Color PrimaryColor = Color.gray;

	public Color AngerColor = Color.white;

	[Range(0f, 1f)]
	public float AngerValuePercentage;

	public float AngerAmplitudeScalar = 1f;

	private float lastAngerValueUsed;

	private float ShakeSpeed = 20f;

	private float ShakeAmplitude = 0.4f;
}
