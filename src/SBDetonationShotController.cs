/*
 * A charged shot that, when launched, asks the game area to create a detonation explosion at its
 * position, then dies out. Start supplies a fallback model if none was set. For upgrade levels it
 * enlarges the reflection and ready-pop effects and raises the orbit radius and the "full" rates
 * the base class captured in Awake. While BallController is set, Update keeps the shot at the
 * ball's game-area position. Without a ball, ShouldBeCanceled returns true.
 */
using UnityEngine;

public class SBDetonationShotController : SBChargableIndicatorWeaponController {
    // Ball controller if the shot is triggered from a ball
    public SBBallController BallController;
	
    public SBDetonationSphereModel DetonationShotModel { get; set; }

    ///////////////
    // Unity Events

    void Start()
    {
        if(DetonationShotModel == null)
        {
            Debug.LogWarning("Detonation shot starting with null model", gameObject);
            // Logs a warning and continues with a fallback player model instead of failing on the
            // null.
            DetonationShotModel = SBDetonationSphereModel.PlayerModel(0.1f, 5f, 3f, 0);
        }

        // Visual upgrade - increase energy wire size
        if(DetonationShotModel.VisualUpgradeLevel == 1)
        {
            float emissionScalar = 1.33f;

            // Scale is assigned outright, while the sizes below are multiplied.
            IndicatorReflectionEmitter.transform.localScale = Vector3.one * emissionScalar; // particles are authored at this scale
            IndicatorReflectionEmitter.MultiplyEmissionRateSF(emissionScalar);

            IndicatorReflectionEmitter.startSize *= emissionScalar;
            ReadyPopEmitter.startSize *= emissionScalar;
            
            rotationRadius *= 1.2f;
            // These multiply the values Awake already recorded, so the charge curves peak higher:
            // at level 1 the main emitter's full rate becomes 1.5 times its authored rate.
            dotEmitterFullEmissionRate *= 1.33f;
            mainEmitterFullEmissionRate *= 1.5f;
        }
        else if(DetonationShotModel.VisualUpgradeLevel == 2)
        {
            float emissionScalar = 1.67f;
            
            IndicatorReflectionEmitter.transform.localScale = Vector3.one * emissionScalar; // particles are authored at this scale
            IndicatorReflectionEmitter.MultiplyEmissionRateSF(emissionScalar);

            IndicatorReflectionEmitter.startSize *= emissionScalar;
            ReadyPopEmitter.startSize *= emissionScalar;

            rotationRadius *= 1.4f;
            dotEmitterFullEmissionRate *= 1.67f;
            // At level 2 the main emitter's full rate doubles.
            mainEmitterFullEmissionRate *= 2f;
        }
    }

    void Update()
    {
        if(BallController != null)
        {
            // The shot follows the ball every frame instead of moving on its own.
            transform.localPosition = BallController.GameAreaPosition();
        }
    }

    #region SBChargableIndicatorWeaponController

    public override SBGameplayObjectType GameplayObjectType {
        get { return SBGameplayObjectType.DetonationShotFire; }
    }

    public override bool IsFromBall()
    {
        return BallController != null;
    }

    public override float DamageEffectAmount()
    {
        return DetonationShotModel.Damage;
    }

    public override float ReadyChargeDuration()
    {
        return DetonationShotModel.ReadyChargeDuration;
    }

    public override bool ShouldBeCanceled()
    {
        // Losing the ball marks the charge for cancelling.
        return BallController == null;
    }

    public override void BeginLaunch()
    {
        // Runs the base launch first so the charge visuals and audio switch to launch before the
        // explosion is created.
        base.BeginLaunch();

        // Defaults for no upgrade; levels 1 and 2 raise explosion scale, debris count and debris
        // speed.
        float primaryExplosionScalar = 2.5f;
        float debrisCount = 5;
        float debrisVelocityMaxMagnitude = 5;
        if(DetonationShotModel.VisualUpgradeLevel == 1)
        {
            primaryExplosionScalar = 2.9f;
            debrisCount = 7;
            debrisVelocityMaxMagnitude = 6;
        }
        else if(DetonationShotModel.VisualUpgradeLevel == 2)
        {
            primaryExplosionScalar = 3.333f;
            debrisCount = 9;
            debrisVelocityMaxMagnitude = 7;
        }
        // Damage and radius come from the model, and the scale and debris values from the upgrade
        // level.
        GameplayContext.GameAreaController.CreateDetonationExplosion(GameAreaPosition(), primaryExplosionScalar, DetonationShotModel.DamageRadius, debrisCount, debrisVelocityMaxMagnitude, DetonationShotModel.Damage, 0);
        // The shot itself only winds down; the explosion created above carries the hit.
        DieOut();
    }

    #endregion
}
