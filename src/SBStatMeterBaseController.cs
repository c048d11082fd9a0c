using UnityEngine;

// The shared base of the HUD stat meters. The UI flies each meter's base emitter from and to the paddle at level start and end.
public abstract class SBStatMeterBaseController : SFParticleSystemSet
{
	protected bool hasEnded;

	public abstract ParticleSystem BaseIndicatorEmitter();

	public virtual void SetupForTransitionAnimation()
	{
		ParticleSystem baseEmitter = BaseIndicatorEmitter();
		SetEmitterToEmissionRatePercentage(baseEmitter, 1);
		baseEmitter.Play();
	}
}
