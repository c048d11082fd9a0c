/*
 * Drives a cannon projectile's particle effects from setup to removal. SetCannonShotModel stores
 * the fire model and may replace MaxLiveTime with the model's fade time. It scales the emitters
 * for visual upgrade level 1 or 2 and shrinks the sphere collider for shots fired from a ball. The
 * launch and impact bursts are sized by oneTimeEmitterEmissionScalar, which only
 * SetCannonShotModel changes, so the model has to be set before launch for an upgrade to show in
 * them. Explode and DieOut are the two ways a shot ends; each shuts its emitters down and calls
 * DestroyAfterDelay, while Update stops the trail after a non-exploding shot's shell has emptied.
 */
using UnityEngine;

public class SBCannonShotController : SBWeaponShotController
{
    public ParticleSystem shellEmitter;
    public ParticleSystem trailEmitter;
    public ParticleSystem explosionEmitter;
    public ParticleSystem launchEmitter;
    public ParticleSystem impactEmitter;

    /// <summary>
    /// Multiplier for the one-off bursts: 1 by default, 1.5 at upgrade level 1 and 2 at level 2, so
    /// a 30-particle burst becomes 30, 45 or 60.
    /// </summary>
    private float oneTimeEmitterEmissionScalar = 1;

    public SBCannonFireModel CannonShotModel { get; private set; }

    public override bool IsFromBall()
    {
        // With no model set yet, the shot counts as not fired from a ball.
        return CannonShotModel != null ? CannonShotModel.IsFromBall : false;
    }

    public void SetCannonShotModel(SBCannonFireModel cannonShotModel)
    {
        CannonShotModel = cannonShotModel;
        
        // A fade time of zero or less keeps the inherited MaxLiveTime.
        if (cannonShotModel.FadeAwayTime > 0)
        {
            MaxLiveTime = cannonShotModel.FadeAwayTime;
        }

        // Visual upgrade - increase projectile emission rate and trail visibility
        if (CannonShotModel.VisualUpgradeLevel == 1)
        {
            shellEmitter.MultiplyEmissionRateSF(1.75f);
            shellEmitter.startSize *= 1.25f;
            // Scale is assigned outright rather than multiplied, so its result does not depend on
            // the transform's prior scale.
            shellEmitter.transform.localScale = Vector3.one * 1.37f;

            trailEmitter.startSize *= 1.125f;
            // Dividing shortens trail particle life, so a 1 second lifetime becomes 0.8 seconds
            // here.
            trailEmitter.startLifetime /= 1.25f;
            trailEmitter.MultiplyEmissionRateSF(1.75f);

            oneTimeEmitterEmissionScalar = 1.5f;
            
            impactEmitter.startLifetime *= 1.25f;
            impactEmitter.startSpeed *= 1.5f;

            launchEmitter.startSpeed *= 1.5f;
        }
        else if (CannonShotModel.VisualUpgradeLevel == 2)
        {
            shellEmitter.MultiplyEmissionRateSF(2.5f);
            shellEmitter.startSize *= 1.5f;
            shellEmitter.transform.localScale = Vector3.one * 1.75f;
            
            trailEmitter.startSize *= 1.25f;
            trailEmitter.startLifetime /= 1.5f;
            trailEmitter.MultiplyEmissionRateSF(2.5f);

            oneTimeEmitterEmissionScalar = 2f;

            impactEmitter.startLifetime *= 1.5f;
            impactEmitter.startSpeed *= 2f;

            launchEmitter.startSpeed *= 2f;
        }

        if(IsFromBall())
        {
            // Checked after CannonShotModel is assigned, because IsFromBall reads the model.
            GetComponent<SphereCollider>().radius = 0.18f;
        }
    }

    #region SBWeaponShotController

    public override SBGameplayObjectType GameplayObjectType { get { return SBGameplayObjectType.CannonFire; } }

    // Unity Events
    void Start()
    {
    }

    void Update()
    {
        UpdateWeaponMovement();

        // A shot that has ended without exploding keeps its trail emitting until the last shell
        // particle is gone. Only then is the trail rate set to zero, so the trail does not linger
        // on its own.
        if (hasEnded && !hasExploded && shellEmitter.particleCount == 0)
        {
            trailEmitter.SetEmissionRateSF(0);
        }
    }

    public override float DamageEffectAmount() {
		return CannonShotModel.Damage;
	}

	public override void LaunchWithSpeedAndDirection(float speed, Vector3 dir)
	{
		base.LaunchWithSpeedAndDirection(speed, dir);
		
		// The product is truncated to int, e.g. 30 * 1.5 gives 45 particles.
		launchEmitter.Emit((int)(30 * oneTimeEmitterEmissionScalar));
	}

	public override void Explode(){
		hasExploded = true;
		// Zeroing velocity holds the shot at the point of explosion while the burst plays.
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		
		trailEmitter.SetEmissionRateSF(0);
		shellEmitter.SetEmissionRateSF(0);
		shellEmitter.gameObject.SetActive(false);
		
		explosionEmitter.Emit(30);
		
		// Given a shorter delay than DieOut's 2.
		DestroyAfterDelay(1);
	}

	public override void DieOut(){
        if (CannonShotModel.ShouldStopOnFadeout)
        {
            GetComponent<Rigidbody>().velocity = Vector3.zero;
            trailEmitter.SetEmissionRateSF(0);

            // Tripled playback speed makes the remaining shell particles finish sooner, since the
            // shot has stopped in place.
            shellEmitter.playbackSpeed = 3;
        }

        // A fading shot does not explode, so the explosion emitter is switched off before End.
        explosionEmitter.gameObject.SetActive(false);
        End();
        shellEmitter.SetEmissionRateSF(0);
        DestroyAfterDelay(2);
    }
	
	public override void ImpactExplode(){
		// The count is truncated the same way as the launch burst, giving 30, 45 or 60 particles.
		impactEmitter.Emit((int)(30 * oneTimeEmitterEmissionScalar));
    }

    #endregion
}
