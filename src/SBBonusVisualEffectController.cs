/*
 * Particle set tagged with a bonus type, a rotation option and audio.
 */
using UnityEngine;

public class SBBonusVisualEffectController : SFParticleSystemSet {

	public SBBonusType BonusType;
	public bool ShouldRotateWithBall = false;


	public AudioSource correspondingAudioSource;

}
