using System;
using System.Collections.Generic;
using UnityEngine;

public class SBBossLifeEmitterController : SFParticleSystemSet
{
	public override void Start()
	{
		foreach (ParticleSystem particleSystem in this.ParticleSystems)
		{
			particleSystem.startColor = this.PrimaryColor;
		}
		base.Start();
		this.BaseOrbEmitter.gameObject.SetActive(false);
	}

	public override void Update()
	{
		base.Update();
		this.UpdateAllOrbs();
		this.UpdateAngerVisual();
		this.UpdateHealth();
	}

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

	private void UnExplode()
	{
		this.RimEdgeEmitter.Play();
		this.CenterEyeEmitter.Play();
		this.MainExplosionEmitter.Stop();
		this.hasExploded = false;
	}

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
			float num = 0.25f + healthPercentage * healthPercentage * 0.75f;
			if (SFTime.gameplayTime - this.currentOrbLastBurstTime > num)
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
			foreach (ParticleSystem particleSystem2 in this.BlockEmitterSystems)
			{
				if (particleSystem2 != null)
				{
					particleSystem2.playbackSpeed = 1f + this.AngerValuePercentage * 4f;
					particleSystem2.startColor = Color.Lerp(this.PrimaryColor, this.AngerColor, this.AngerValuePercentage);
				}
			}
		}
		this.lastAngerValueUsed = this.AngerValuePercentage;
	}

	private void UpdateAngerShake()
	{
		float num = Mathf.PingPong(SFTime.gameplayTime * this.ShakeSpeed * this.AngerValuePercentage, 1f);
		float d = SFAnimatedValue.EasedPercentageForValueAndType(num, SBEaseType.EaseInOutCubic) * this.ShakeAmplitude * this.AngerValuePercentage * this.AngerAmplitudeScalar;
		Vector3 localPosition = new Vector3(d, 0f, 0f);
		base.transform.localPosition = localPosition;
	}

	private void CreateShellWithOrbs(int shellNum, int numOrbs)
	{
		ParticleSystem[] array = new ParticleSystem[numOrbs];
		this.OrbEmitterArray[shellNum] = array;
		GameObject gameObject = new GameObject("Orb Shell " + shellNum);
		gameObject.transform.parent = this.OrbField.transform;
		gameObject.transform.localPosition = Vector3.zero;
		for (int i = 0; i < numOrbs; i++)
		{
			GameObject gameObject2 = new GameObject("Orb layer " + i);
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = Vector3.zero;
			this.OrbEmitterArray[shellNum][i] = UnityEngine.Object.Instantiate<ParticleSystem>(this.BaseOrbEmitter);
			this.OrbEmitterArray[shellNum][i].transform.parent = gameObject2.transform;
			gameObject2.transform.localRotation = Quaternion.Euler(0f, 0f, 360f / (float)numOrbs * (float)i);
		}
	}

	private void UpdateAllOrbs()
	{
		if (this.OrbEmitterArray == null || this.OrbEmitterArray.Length <= 0)
		{
			return;
		}
		float num = SFTime.gameplayTime * this.orbitalSpeed;
		for (int i = 0; i < this.OrbEmitterArray.Length; i++)
		{
			ParticleSystem[] array = this.OrbEmitterArray[i];
			float percentage = (float)i * (1f / (float)this.OrbEmitterArray.Length);
			for (int j = 0; j < array.Length; j++)
			{
				this.UpdateOrbPosition(array[j], num + percentage, this.OrbRadii * (1f + (float)i * this.orbitalScalarPerShell));
			}
		}
	}

	private void UpdateOrbPosition(ParticleSystem orb, float percentage, Vector3 orbitalRadii)
	{
		float num = Mathf.Sin(percentage * 3.1415927f);
		float num2 = Mathf.Cos(percentage * 3.1415927f);
		orb.transform.localPosition = new Vector3(num * orbitalRadii.x, num * orbitalRadii.y, num2 * orbitalRadii.z);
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
