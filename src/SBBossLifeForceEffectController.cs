/*
 * Controls the boss's main life-force particle emitter and its explosion and anger distortion
 * emitters. Anger raises playback speed and the tint alpha of the material. The intro reveal
 * scales the emitter up from nothing. BossMovedToLocalPositionInTransform keeps the emitter under
 * the boss on the game area's floor plane.
 */
using System.Collections.Generic;
using UnityEngine;

public class SBBossLifeForceEffectController : MonoBehaviour
{
	public List<ParticleSystem> BlockEmitterSystems
	{
		private get;
		set;
	}

	private void Start()
	{
		this.SetAngerPercentage(0f);
	}

	public void SetMainParticlesColor(Color c)
	{
		this.MainLifeForceEmitter.startColor = c;
	}

	public void BossWillChangeToState(SBBossState bossState)
	{
	}

	public void BossWillBeginGameplay()
	{
		this.MainLifeForceEmitter.simulationSpace = ParticleSystemSimulationSpace.Local;
	}

	public void BossMovedToLocalPositionInTransform(Vector3 localPos, Transform gameAreaTransform)
	{
		// The y of the local position is dropped, so the emitter stays at the game area's zero
		// height while following x and z.
		this.MainLifeForceEmitter.transform.position = SFUnityTransformUtilities.WorldPositionForLocalPositionInTransform(new Vector3(localPos.x, 0f, localPos.z), gameAreaTransform);
		this.MainLifeForceEmitter.transform.rotation = gameAreaTransform.rotation;
	}

	/// <summary>
	/// At 0 the emitter is deactivated and scaled to zero. At 1 it has full scale and the resting
	/// alpha of 0.27.
	/// </summary>
	public void SetInitialRevealPercentage(float percentage)
	{
		this.MainLifeForceEmitter.gameObject.SetActive(percentage > 0f);
		this.MainLifeForceEmitter.transform.localScale = Vector3.one * percentage;
		this.SetTintColorAlpha(Mathf.Lerp(0f, this.generalLifeForceMinAlpha, percentage));
	}

	public void SetupForIntroSequence()
	{
		this.SetInitialRevealPercentage(0f);
	}

	public void SetHealthPercentage(float healthPercentage)
	{
	}

	public void PlayExplosionEffect()
	{
		this.MainExplosionEmitter.Play();
		if (this.MainExplosionDistortionEmitters != null)
		{
			foreach (ParticleSystem particleSystem in this.MainExplosionDistortionEmitters)
			{
				particleSystem.Play();
			}
		}
	}

	public void ShowAngerParticles()
	{
		this.AngerDistortionEmitter.Play();
	}

	public void EndAngerParticles()
	{
		this.AngerDistortionEmitter.Stop();
	}

	/// <summary>
	/// At 0.5 anger, playback speed is 1 + 2 = 3 and alpha is halfway between 0.27 and 0.54, which
	/// is 0.405. Start calls this with 0, which sets the resting alpha.
	/// </summary>
	public void SetAngerPercentage(float percentage)
	{
		this.MainLifeForceEmitter.playbackSpeed = 1f + percentage * 4f;
		this.SetTintColorAlpha(Mathf.Lerp(this.generalLifeForceMinAlpha, this.generalLifeForceAngerAlpha, percentage));
	}

	/// <summary>
	/// Renderer.material gives this renderer its own material instance, so the tint change stays on
	/// this emitter.
	/// </summary>
	private void SetTintColorAlpha(float newAlpha)
	{
		this.MainLifeForceEmitter.GetComponent<Renderer>().material.SetColor("_TintColor", SFUnityUtilities.ColorWithAlpha(Color.white, newAlpha));
	}

	[SerializeField]
	private ParticleSystem MainLifeForceEmitter;

	[SerializeField]
	private ParticleSystem MainExplosionEmitter;

	public ParticleSystem AngerDistortionEmitter;

	public ParticleSystem[] MainExplosionDistortionEmitters;

	private float generalLifeForceMinAlpha = 0.27f;

	private float generalLifeForceAngerAlpha = 0.54f;
}
