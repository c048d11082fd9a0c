/*
 * The line runs between two game-area points, fromPosition and toPosition. A player shot gets them
 * each frame from Update, from the paddle to this object's position, until launch. An enemy shot
 * gets them once from SetupForEnemy. UpdateLineVisuals stretches the indicator over that segment.
 * BeginLaunch applies the hit once to whatever lies near the segment on the flat XZ plane, then
 * calls DieOut. SetupVisuals must run only once, because it multiplies emitter settings.
 */
using System.Collections.Generic;
using UnityEngine;

// A charged beam. The player's shot runs from the paddle to the ball (or to where the ball was when charging began) and on launch
// damages the blocks within DamageRadius of the line; the enemy's shot runs from a boss block to its target and hits the paddles on it.
public class SBLineChargeShotController : SBChargableIndicatorWeaponController {
    // Ball controller if the shot is charged along a ball
    public SBBallController BallController;

    public SBLineChargeModel LineChargeModel { get; set; }
    public SBPaddleController PaddleController { get; set; }

    bool followsBall;
    bool isEnemyShot;
    bool hasSetupVisuals;
    Vector3 fromPosition;
    Vector3 toPosition;

    ///////////////
    // Unity Events

    void Start()
    {
        // SetupVisuals scales emitter sizes and rates in place, so a second call would compound
        // them; the flag lets a caller run it early without Start repeating it.
        if(!hasSetupVisuals)
        {
            SetupVisuals();
        }
    }

    void Update()
    {
        // The ball's position is copied before the line is recomputed, so the line's end uses this
        // frame's ball position.
        if(followsBall && BallController != null)
        {
            transform.localPosition = BallController.GameAreaPosition();
        }

        // Once hasLaunched is set in BeginLaunch, the line stops following the paddle and stays
        // where it was at launch.
        if(PaddleController != null && !hasLaunched)
        {
            UpdateFromAndToPosition(PaddleController.GameAreaPosition(), transform.localPosition);
        }
    }

    #region Setup

    public void SetupToFollowBall()
    {
        followsBall = true;
    }

    public void SetupForEnemy(Vector3 gameAreaStart, Vector3 gameAreaEnd)
    {
        // This must be set before UpdateFromAndToPosition, which only moves the transform to the
        // start point for enemy shots.
        isEnemyShot = true;

        // Parenting to the game objects parent with identity rotation makes localPosition the same
        // as game-area coordinates.
        transform.parent = GameplayContext.GameAreaController.gameObjectsParent.transform;
        transform.localRotation = Quaternion.identity;

        UpdateFromAndToPosition(gameAreaStart, gameAreaEnd);
    }

    public void SetupVisuals()
    {
        hasSetupVisuals = true;

        if(LineChargeModel == null)
        {
            Debug.LogWarning("Line charge shot starting with null model", gameObject);
            LineChargeModel = SBLineChargeModel.PlayerModel(0.1f, 5f, 0.3f, 0);
        }

        // Visual upgrade - increase energy wire size
        if(LineChargeModel.VisualUpgradeLevel > 0)
        {
            // Level 1 scales by 1.33 and any higher level by 1.67; at level 1, a start size of 0.3
            // becomes about 0.4.
            float emissionScalar = LineChargeModel.VisualUpgradeLevel == 1 ? 1.33f : 1.67f;

            IndicatorReflectionEmitter.MultiplyEmissionRateSF(emissionScalar);
            IndicatorReflectionEmitter.startSize *= emissionScalar;
            ReadyPopEmitter.startSize *= emissionScalar;

            dotEmitterFullEmissionRate *= emissionScalar;
        }

        UpdateLineVisuals();
    }

    #endregion

    #region Line

    // Game area positions (the shot lives in the game area's object parent, unrotated)
    public void UpdateFromAndToPosition(Vector3 gameAreaFrom, Vector3 gameAreaTo)
    {
        fromPosition = gameAreaFrom;
        toPosition = gameAreaTo;

        if(isEnemyShot)
        {
            transform.localPosition = fromPosition;
        }

        UpdateLineVisuals();
    }

    // The indicator emitter is stretched along its local z over the length of the line
    void UpdateLineVisuals()
    {
        Vector3 lineVector = toPosition - fromPosition;

        // The emitter is a child of this transform, so the segment midpoint is taken relative to
        // this object's own position. For example, with from (0,0,0), to (0,0,4) and the transform
        // at (0,0,4), the local position is (0,0,-2) and the z scale is 4.
        IndicatorReflectionEmitter.transform.localPosition = (fromPosition + toPosition) / 2 - transform.localPosition;
        // LookRotation needs a non-zero vector, so a zero-length line keeps the previous rotation.
        if(lineVector.sqrMagnitude > 0)
        {
            IndicatorReflectionEmitter.transform.localRotation = Quaternion.LookRotation(lineVector);
        }

        Vector3 indicatorScale = IndicatorReflectionEmitter.transform.localScale;
        indicatorScale.z = lineVector.magnitude;
        IndicatorReflectionEmitter.transform.localScale = indicatorScale;
    }

    float FlatDistanceToLine(Vector3 gameAreaPosition)
    {
        Vector3 lineVector = toPosition - fromPosition;
        lineVector.y = 0;
        Vector3 pointVector = gameAreaPosition - fromPosition;
        pointVector.y = 0;

        // Clamping the projection to 0..1 measures distance to the segment rather than to the
        // infinite line. For from (0,0,0), to (4,0,0) and the point (6,1,3): 24/16 = 1.5 clamps to
        // 1, so the distance is measured to (4,0,0), which gives about 3.61. A zero-length line
        // measures from fromPosition.
        float alongLine = lineVector.sqrMagnitude > 0 ? Mathf.Clamp01(Vector3.Dot(pointVector, lineVector) / lineVector.sqrMagnitude) : 0;

        return Vector3.Distance(pointVector, lineVector * alongLine);
    }

    void DamageBlocksAlongLine()
    {
        List<SBBlockController> blockControllers = new List<SBBlockController>(GameplayContext.GameAreaController.BlockControllers); // damage can destroy blocks and change the list
        for(int i = 0; i < blockControllers.Count; i++)
        {
            SBBlockController blockController = blockControllers[i];
            // Null and dead blocks are skipped. A block counts as hit when the line passes within
            // DamageRadius plus half its size of the block's centre.
            if(blockController != null && blockController.IsAlive &&
               FlatDistanceToLine(blockController.GameAreaPosition()) <= LineChargeModel.DamageRadius + blockController.BlockSize() / 2)
            {
                blockController.HitWithDamage(LineChargeModel.Damage, SBDamageType.None);
            }
        }
    }

    void HitPaddlesAlongLine()
    {
        // Only the player paddle is tested, with half its current impact width added to the
        // radius.
        SBPaddleController playerPaddle = GameplayContext.GameAreaController.PlayerPaddleController;
        if(playerPaddle != null &&
           FlatDistanceToLine(playerPaddle.GameAreaPosition()) <= LineChargeModel.DamageRadius + playerPaddle.PaddleImpactCollider.CurrentWidth() / 2)
        {
            GameplayContext.PaddleWasHitWithWeapon(playerPaddle, this);
        }
    }

    #endregion

    #region SBChargableIndicatorWeaponController

    public override SBGameplayObjectType GameplayObjectType {
        get { return SBGameplayObjectType.LineShotFire; }
    }

    public override bool IsFromBall()
    {
        return BallController != null;
    }

    public override float DamageEffectAmount()
    {
        return LineChargeModel.Damage;
    }

    public override float ReadyChargeDuration()
    {
        return LineChargeModel.ReadyChargeDuration;
    }

    public override bool ShouldBeCanceled()
    {
        // A player shot is canceled as soon as it has no ball controller; this check never cancels
        // an enemy shot.
        return !isEnemyShot && BallController == null;
    }

    public override void BeginLaunch()
    {
        // Damage is applied exactly once, here, after the base launch and before DieOut.
        base.BeginLaunch();
        hasLaunched = true;

        if(isEnemyShot)
        {
            HitPaddlesAlongLine();
        }
        else
        {
            DamageBlocksAlongLine();
        }
        DieOut();
    }

    #endregion
}
