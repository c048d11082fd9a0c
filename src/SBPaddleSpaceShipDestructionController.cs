/*
 * Plays the ship's destruction and recovery effects as two coroutines that drive the paddle, its
 * ship controller and its audio. The explosion sequence grows an implosion effect, then detonates,
 * switches the ship to its destroyed texture and starts the drift. The recover sequence restores
 * the look and state, ends the drift, and then destroys these effect objects and this object, so
 * each instance serves one destruction. Paddle must be set before either sequence starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SBPaddleSpaceShipDestructionController : MonoBehaviour {

	public ParticleSystem CoreImplosionEmitter;
	public SFDetonator CoreExplosionDetonation;
	public ParticleSystem CarcasSmokerEmitter;
	public ParticleSystem CoreRestorationEmitter;
	
	public AudioSource ImplosionAudioSource;
	public AudioSource ExplosionAudioSource;
	public AudioSource RestorationAudioSource;
	public AudioEchoFilter ExplosionEchoFilter;

	public SBPaddleController Paddle {get; set;}

	public void StartRecoverSequence(bool recoverOnlyForMainMenu) {
		StartCoroutine(RecoverSequence(recoverOnlyForMainMenu));
	}

	public void StartExplosionSequence() {
		StartCoroutine(ExplosionSequence());
	}

	/// <summary>
	/// Recovery uses RestorationSequenceDuration, doubled for the menu-only case, so the waits are
	/// 0.15 s and 0.35 s, or 0.3 s and 0.7 s. Drift recovery starts before EndDestroyedDrift so
	/// that the ship eases back instead of jumping.
	/// </summary>
	IEnumerator RecoverSequence(bool recoverOnlyForMainMenu) {
		if (CarcasSmokerEmitter != null) {
			Destroy(CarcasSmokerEmitter.gameObject);
			CarcasSmokerEmitter = null;
		}

		ExplosionEchoFilter.enabled = false;

		if (!recoverOnlyForMainMenu) {
			RestorationAudioSource.Play();
		}

		if (!recoverOnlyForMainMenu) {
			CoreRestorationEmitter.gameObject.SetActive(true);
		}

		float recoverDuration = RestorationSequenceDuration();
		if (recoverOnlyForMainMenu) {
			recoverDuration *= 2f;	//when recovering for the main menu we just spin longer for demo
		}

		Paddle.SpaceShipController.BeginRecoverFromDrift(recoverDuration);
		if (!recoverOnlyForMainMenu) {
			Paddle.ColorizeForDamage(SBPaddleDamageType.None, 0.5f, 0f);
			Paddle.SetToDamagedState(SBShipDamageState.Undamaged);
		}

		yield return SFTimeController.WaitForSeconds(recoverDuration*0.3f, true);
		// Detaching leaves the restoration particles in place instead of following their parent.
		CoreRestorationEmitter.transform.parent = null;		

		yield return SFTimeController.WaitForSeconds(recoverDuration*0.7f, true);
		
		Paddle.SpaceShipController.EndDestroyedDrift();
		
		if (!recoverOnlyForMainMenu) {
			Paddle.SetToPaddleState(SBPaddleState.GameAreaActive);
		}

		yield return SFTimeController.WaitForSeconds(1f, true); //Need to wait a bit before removing restoration particles
		
		if (CoreImplosionEmitter != null) {
			Destroy(CoreImplosionEmitter.gameObject);
		}
		
		if (CoreExplosionDetonation != null) {
			Destroy(CoreExplosionDetonation.gameObject);
		}
		
		if (CoreRestorationEmitter != null) {
			Destroy(CoreRestorationEmitter.gameObject);
		}

		Destroy(gameObject);
	}

	/// <summary>
	/// 0.625 s, the length of the implosion stage.
	/// </summary>
	public static float ExplosionSequenceDuration() {
		return (0.15f + 0.2f + 0.275f);
	}

	public static float RestorationSequenceDuration() {
		return 0.5f;
	}

	/// <summary>
	/// The animated value grows the implosion emitter and the engine throttle over the same span in
	/// which the Death tint ramps in.
	/// </summary>
	IEnumerator ExplosionSequence() {
		float firstStageDuration = ExplosionSequenceDuration();
		Paddle.ColorizeForDamage(SBPaddleDamageType.Death, firstStageDuration, 0f);
		Paddle.SetToPaddleState(SBPaddleState.Destroyed);

		CoreImplosionEmitter.gameObject.SetActive(true);
		SFTimeController.AddAnimatedValue(new SFAnimatedValueDelegated(0f, 1f, firstStageDuration, SBEaseType.Linear, UpdateCoreImplosionToPercentage));
		
		yield return SFTimeController.WaitForSeconds(firstStageDuration, true);

		Paddle.AudioController.SetupForDestroyed();
		ImplosionAudioSource.Stop();
		ExplosionEchoFilter.enabled = true;
		ExplosionAudioSource.Play();

		CoreImplosionEmitter.gameObject.SetActive(false);
		Paddle.ColorizeForDamage(SBPaddleDamageType.None, 0.5f, 0f);
		CoreExplosionDetonation.gameObject.SetActive(true);
		SFTimeController.SharedInstance.AddTimeScalarForDuration(0.15f, 0.9f, 0.2f);	//add a stutter effect to the core explosion at the detonation point
		Paddle.SetToDamagedState(SBShipDamageState.Destroyed);

		CarcasSmokerEmitter.gameObject.SetActive(true);
		Paddle.SpaceShipController.BeginDestroyedDrift();
	}

	/// <summary>
	/// Maps percentage to an emitter size of 0.1..1 and a playback speed of 0.3..1; for example,
	/// 0.5 gives size 0.55 and speed 0.65.
	/// </summary>
	void UpdateCoreImplosionToPercentage(float percentage) {
		const float startSize = 0.1f;
		const float endSize   = 1f;
		CoreImplosionEmitter.startSize = startSize + (percentage*(endSize-startSize));

		const float startSpeed = 0.3f;
		const float endSpeed = 1f;
		CoreImplosionEmitter.playbackSpeed = startSpeed + (percentage*(endSpeed-startSpeed));

		Paddle.AudioController.SetThrottlePercentageDirect(percentage);
	}

}
