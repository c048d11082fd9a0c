/*
 * Detonation particle effect that can move some emitters to another layer on start, scales itself
 * to a blast radius, and can ease emitter playback speed down.
 */
using UnityEngine;

public class SBDetonationExplosionEffectController : SFParticleSystemSet {

	// Use this for initialization
	public override void Start () {
		base.Start();

		if (SBPerformanceSettings.EnableOverlayOptimizedRendering()) {
			if (ParticleSystems != null) {
				for (int i = 0; i < this.ParticleSystems.Length; i++) {
					if (ParticleSystems[i] != null) {
						// Indices 0, 1, 2 and 4 are moved; index 3 and any index above 4 keep
						// their layer.
						if (i < 3 || i == 4) { //all but airbubbles
							ParticleSystems[i].gameObject.layer = 22; //put detonation effect into overlay layer for blur
						}
					}
				}
			}
		}
	}

	public void SetDetonationRadius(float radius) {
		// A radius of 8 gives scale 2: the transform and start sizes double, while lifetime, speed
		// and playback use its square root, about 1.41.
		ScaleEffectTo(radius / 4f);
	}

	private void ScaleEffectTo(float newScale) {
		transform.localScale = new Vector3(1f, 1f, 1f) * newScale;

		float squareRootScale = Mathf.Sqrt(newScale);

		this.SetStartSizesToPercentage(newScale);
		this.SetStartLifetimeRatesToPercentage(squareRootScale);
		this.SetStartSpeedsToPercentage(squareRootScale);
		SetAllEmittersToPlaybackSpeed(squareRootScale);
	}

	float MiscDebugScalar(int index, string description) {
		return 1f;
	}

	void BeginSlowDown() {

		// MiscDebugScalar returns 1, so 1, 0.275 and 0.25 pass unchanged, and each animated value
		// is fed to SetSlowDownEffectToPercentage as a playback speed.
		this.AddAnimatedValue(new SFAnimatedValueDelegated(1f, 0.275f * MiscDebugScalar(1,"stop playback rate"), 0.25f * MiscDebugScalar(2,"playback change duration"), SBEaseType.EaseInSine, SetSlowDownEffectToPercentage), false);

	}

	void SetSlowDownEffectToPercentage(float percentage) {
		SetAllEmittersToPlaybackSpeed(percentage);
	}

}
