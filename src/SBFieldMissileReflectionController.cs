/*
 * Particle trail reflection that ends only once and is ready for destruction when all its line
 * particles have died.
 */
using UnityEngine;

public class SBFieldMissileReflectionController : SBFieldItemReflectionController {

	public ParticleSystem LinePathEmitter;
	public ParticleSystem SpeedPointEmitter;

	void Start() {
		SpeedPointEmitter.gameObject.SetActive(false);
	}

	void Update() {
	}

	public override void WillEnd(bool withLaunch) {
		if (HasEnded == false) {
			HasEnded = true;

			// A launch ending plays faster, brighter and quicker, emitting a 50-particle burst
			// before emission stops.
			if (withLaunch) {
				LinePathEmitter.playbackSpeed = 1.5f;
				LinePathEmitter.startColor = LinePathEmitter.startColor.ColorWithAlpha(LinePathEmitter.startColor.a * 1.75f);
				LinePathEmitter.startSpeed *= 2f;

				LinePathEmitter.Emit(50);
			}

			LinePathEmitter.Stop();
			SpeedPointEmitter.Stop();
		}
	}

	public override bool ShouldBeDestroyed() {
		// Stopping emission leaves live particles, so this waits for them to finish.
		return HasEnded && LinePathEmitter.particleCount == 0;
	}

	public override void SetupForBossFire() {
		LinePathEmitter.startColor = SFColorUtilities.ColorWith255Values(255, 36, 36, 255);
		LinePathEmitter.startSize *= 2f;
	}
}
