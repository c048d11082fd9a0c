/*
 * Schedules, charges and launches a boss's missiles, mortars, balls and lasers, and slows gameplay
 * time while launched missiles and mortars close in on the paddle. Each Update first recomputes
 * the time scalar from the monitored shots. Then, when allowed, it moves every
 * SBBossWeaponLaunchInfo in nextFiringInfos through creation at a firing block, per-frame
 * charging, a fairness check before launch, and post-launch handling. New launch infos are
 * appended each time the integer part of the clock grows, chosen by boss type, attacking phase and
 * segment number. Firing blocks must be registered through AddFiringOriginBlock before any shot
 * can be created, and ProFlare effects come from per-type pools and go back to them afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using UDebug = UnityEngine.Debug;

/**
* SBBossFiringController - For managing the complex firing AI of SBBossController
*/
public class SBBossFiringController {

    // MARK: - Private Variables
    private List<ProFlare>                              missileProflareCache = new List<ProFlare>();
    /// <summary>
    /// The three ProFlare lists are pools used as stacks. SetupProFlareCache fills them according
    /// to boss type, CachedProflareForWeaponType pops from the end, and
    /// AddProFlareFromMissileToArrayCache pushes flares back after resetting them to scale zero and
    /// disabling them.
    /// </summary>
    private List<ProFlare>                              mortarProflareCache = new List<ProFlare>();
    private List<ProFlare>                              laserProflareCache = new List<ProFlare>();
    /// <summary>
    /// Parent of every idle pooled ProFlare. It is created as a child of the boss transform in
    /// SetupProFlareCache, and returned flares are reparented here.
    /// </summary>
    private Transform                                   proflareCacheHolderTransform;

    private SBBossController                            bossController;
    /// <summary>
    /// Firing blocks grouped by weapon slot sub-type. BeginEnemyMissile looks up a launch's
    /// WeaponSlotType here; a missing or empty list makes it log a warning and skip creation, so
    /// that launch info tries again on the next frame.
    /// </summary>
    private Dictionary<SBBossOwnedBlockSubType, List<SBBlockController>>   missileFiringBlocks = new Dictionary<SBBossOwnedBlockSubType, List<SBBlockController>>();
    /// <summary>
    /// Integer part of the clock at which launch infos were last generated. AIUpdateFiring
    /// generates a new set only when (int)timeVal exceeds it, so each segment is generated at most
    /// once. ResetForRetry sets it back to 0, and SetupForAttackingPhase sets it to the segment
    /// where the phase starts.
    /// </summary>
    private int                                         prevSegRunNum;
    /// <summary>
    /// Launches made in the current segment. It is reset to 0 on each new segment and incremented
    /// in LaunchEnemyMissile before targeting is computed; IncreasingAngle ball targeting
    /// multiplies it by 12.5 degrees.
    /// </summary>
    private int                                         launchNumForThisSegment;
    /// <summary>
    /// Running count of created shots across all slot types, taken modulo the block count to rotate
    /// through firing blocks.
    /// </summary>
    private int                                         missilesCreatedCount;
    /// <summary>
    /// Ball material shared by every ball this controller releases. It is instantiated lazily on
    /// the first release and reused afterwards.
    /// </summary>
    private Material                                    ballColoredMaterial;

    /// <summary>
    /// Time scalar created for the first monitored shot. ResetTimeScalar invalidates it and sets it
    /// to null, so a fresh one is requested for the next monitored shot.
    /// </summary>
    private SFVariableTimeScalar                        variableTimeScalar;
    /// <summary>
    /// Launch infos of launched missiles and mortars that feed the slowdown computation; the list
    /// is allocated on first use.
    /// </summary>
    private List<SBBossWeaponLaunchInfo>                monitoredMissiles;

    /// <summary>
    /// Pending and in-flight launch infos processed each frame. Entries with ShouldBeRemoved set
    /// are dropped at the end of AIUpdateFiring, and RemoveAllPendingFirings and ResetForRetry
    /// empty the list.
    /// </summary>
    private List<SBBossWeaponLaunchInfo>              nextFiringInfos = new List<SBBossWeaponLaunchInfo>();


    /// <summary>
    /// The ProFlare pools are built here, and SetupProFlareCache reads the boss model's type, so
    /// the boss controller must already expose its BossModel when this constructor runs.
    /// </summary>
    public SBBossFiringController(SBBossController bossControllerIn) {
        this.bossController                                    = bossControllerIn;
        this.SetupProFlareCache();
        return;
    }

    /// <summary>
    /// Context, model and phase are read through the boss controller on every access rather than
    /// stored, so they follow any change the boss makes.
    /// </summary>
    private SBGameplayContext       GameplayContext {
        get {
            return this.bossController.GameplayContext;
        }
    }

    private SBEnemyBossModel        BossModel {
        get {
            return this.bossController.BossModel;
        }
    }

    private int                     AttackingPhaseNumber    {
        get    {
            return this.bossController.AttackingPhaseNumber;
        }
    }

    /// <summary>
    /// timeVal is the firing clock: its integer part is the segment number, and every launch time
    /// is compared against it. timeValDelta is only used to slow mortars. The time-scalar update
    /// runs before the firing AI and regardless of shouldUpdateFiringAI, so slowdown keeps tracking
    /// shots already in flight.
    /// </summary>
    public void Update(bool shouldUpdateFiringAI, SBPaddleController paddleToTrack, float timeVal, float timeValDelta, int currentAttackingPhaseNum) {

        //
        //  Handle time scalar for missiles
        //      NOTE: this is independent of being paused
        //
        this.UpdateVariableTimeMonitor(paddleToTrack);

        if (shouldUpdateFiringAI) {
            this.AIUpdateFiring(paddleToTrack, timeVal, timeValDelta, currentAttackingPhaseNum);
        }
        return;
    }
    #region PUBLIC API

    /// <summary>
    /// Cancels everything still charging and invalidates and drops the time scalar; a later
    /// monitored launch creates a new scalar.
    /// </summary>
    public void PaddleWasDistroyed(SBPaddleController paddleController) {
        //
        //  Remove all pending firings and restore time
        //      NOTE: we do not delete existing missiles on the field
        //
        this.RemoveAllPendingFirings();
        this.ResetTimeScalar();
        return;
    }

    /// <summary>
    /// Same teardown as PaddleWasDistroyed. Afterwards nextFiringInfos is empty, so nothing more is
    /// created until new infos are generated.
    /// </summary>
    public void BossWillBeginDeathSequence() {
        //
        //  Remove all pending firings and restore time
        //      NOTE: we do not delete existing missiles on the field
        //
        this.RemoveAllPendingFirings();
        this.ResetTimeScalar();
        return;
    }
    
    #endregion


    #region 'AI'

    /// <summary>
    /// Moves each launch info through its states by comparing timeVal with its LaunchTime and
    /// ChargeDuration. Example: a missile with LaunchTime 9.5 and ChargeDuration 1.5 is created
    /// once timeVal reaches 8.0 and is charged every frame until 9.5. It launches on the first
    /// frame at or after 9.5 that IsFairTimeToLaunchWeapon accepts; until then it keeps charging
    /// with a percentage above 1.
    /// </summary>
    private void AIUpdateFiring(SBPaddleController paddleToTrack, float timeVal, float timeValDelta, int currentAttackingPhaseNum) {

        // While the paddle is destroyed, nothing is created, charged or cleaned up, and
        // prevSegRunNum does not advance. The first update afterwards generates a single set for
        // the current segment, not one set per skipped segment.
        if (paddleToTrack.IsDestroyed()) {
            return; // abort, no need to update anymore
        } // endif

        //
        //  Create next set of missiles if we are in next segment
        //
        int currentSegRunNum = (int)timeVal;
        // The cast truncates, so with a positive clock timeVal 7.3 gives segment 7. Passing
        // (int)timeVal as the run start makes the generator schedule from segment + 1, so launches
        // generated during 7.x are timed from 8.0 onward.
        if (this.prevSegRunNum < currentSegRunNum) {
            this.prevSegRunNum = currentSegRunNum;
            // Reset before generation so that the IncreasingAngle ball spread of the new segment
            // starts again from its first step.
            this.launchNumForThisSegment   = 0;
            this.GenerateNextSegmentWeaponLaunchInfos(this.BossModel.BossType, this.bossController.AttackingPhaseNumber, (int)timeVal, currentSegRunNum, false);
        } // endif

        //
        //  Iterave all nextFiringInfos to advance if needed
        //
        for (int lIdx = 0; lIdx < this.nextFiringInfos.Count; lIdx++)
        {
            SBBossWeaponLaunchInfo launchInfo = this.nextFiringInfos[lIdx];

            //
            //  Handle missiles not yet launched
            //
            if (!launchInfo.HasLaunched) {

                if (launchInfo.LaunchType == SBBossWeaponLaunchType.Missile
                    || launchInfo.LaunchType == SBBossWeaponLaunchType.Mortar
                    || launchInfo.LaunchType == SBBossWeaponLaunchType.Ball
                    || launchInfo.LaunchType == SBBossWeaponLaunchType.Laser) {

                    // check for need to create missile
                    if (   timeVal >= (launchInfo.LaunchTime - launchInfo.ChargeDuration)
                        && (launchInfo.GameplayObject == null)) {
                        // GameplayObject is still null on the frame the charge window opens, and
                        // also after a BeginEnemyMissile that found no firing block. Creation is
                        // therefore attempted every frame until it succeeds.
                        this.BeginEnemyMissile(paddleToTrack, launchInfo);
                    } else if (   timeVal < launchInfo.LaunchTime
                               && launchInfo.MissileShotController != null
                               && launchInfo.OriginLaunchBlock != null) {
                        // Runs from the frame after creation up to LaunchTime; because of the
                        // branch order, the creation frame itself gets no charging update.
                        this.ContinueChargingEnemyMissile(paddleToTrack, launchInfo, launchInfo.ChargeDuration, timeVal);
                    } else if (timeVal >= launchInfo.LaunchTime) {

                        //
                        //  Check that it's not a dangerous time to launch the missile
                        //
                        if (this.IsFairTimeToLaunchWeapon(launchInfo, paddleToTrack)) {
                            // An unfair moment only postpones the launch: the shot stays on its
                            // block and keeps charging, and the check repeats on the next frame.
                            this.LaunchEnemyMissile(paddleToTrack, launchInfo);
                        } else {
                            this.ContinueChargingEnemyMissile(paddleToTrack, launchInfo, launchInfo.ChargeDuration, timeVal);
                        }
                    }
                }
            }
            else  {
                //
                //  Handle missiles already launched
                //

                //
                //  Check for sphere missles that have gone past the level of the field, to set their velocity to 0
                //
                if (launchInfo.LaunchType == SBBossWeaponLaunchType.Ball) {
                    if (launchInfo.MissileShotController != null) {
                        // Ball shots are launched along a direction tilted down by -0.5 in y in
                        // TargetingPositionForLaunchInfo. Once the shot's game-area y reaches 0,
                        // it is replaced by a real ball on the field.
                        if (launchInfo.MissileShotController.GameAreaPosition().y <= 0f) {
                            this.LaunchBallFromMissileToFieldImpact(paddleToTrack, launchInfo);
                        } // endif
                    } // endif
                } else if (launchInfo.LaunchType == SBBossWeaponLaunchType.Missile) {
                    if (launchInfo.MissileShotController != null) {

                        // Missiles are retired one unit past the field's negative-z edge: with
                        // FieldDepth 20 the cut-off is z <= -11.
                        if (launchInfo.MissileShotController.GameAreaPosition().z <= -(GameplayContext.GameAreaController.FieldDepth / 2f + 1f)) {
                            launchInfo.MissileShotController.DieOut();
                        } // endif
                    } // endif
                } else if (launchInfo.LaunchType == SBBossWeaponLaunchType.Mortar) {
                    if (launchInfo.MissileShotController != null) {

                        // Mortars have their own movement updates switched off at launch, so this
                        // per-frame call is what places them along their arc.
                        this.UpdatePostLaunchForMortar(paddleToTrack, launchInfo, timeVal, timeValDelta);
                    } // endif
                } else if (launchInfo.LaunchType == SBBossWeaponLaunchType.Laser) {
                    // LaunchLaserWeapon already calls DieOut on the charging shot, so this branch
                    // acts only while that shot still reports IsAlive.
                    if (launchInfo.MissileShotController != null && launchInfo.MissileShotController.IsAlive) {

                        UDebug.Log("Fire the \"Laser Beam\"");
                        launchInfo.MissileShotController.DieOut(); // for now
                    } // endif
                } // endif

            } // endif
        } // endfor

        //
        //  Clean up launch info
        //
        this.nextFiringInfos.RemoveAll( x => x.ShouldBeRemoved );
    }

    #endregion


    #region PUBLIC INTERFACES

    /// <summary>
    /// Called ahead of a phase change. Each laser flare set is animated from its current global
    /// scale to 0 over 0.25 through the boss controller's animated values, and charge audio stops.
    /// The launch infos stay in the list until SetupForAttackingPhase removes them.
    /// </summary>
    public void WillChangeToNewAttackingPhase(int newAttackingPhase) {

        for (int lIdx = 0; lIdx < this.nextFiringInfos.Count; lIdx++)
        {
            SBBossWeaponLaunchInfo launchInfo = this.nextFiringInfos[lIdx];
            
            if (launchInfo.flareEffects != null) {
                //
                //  Animate flare storing up to shoot out
                //
                this.bossController.AddAnimatedValue(new SFAnimatedValueDelegated(launchInfo.CurrentFlareGlobalScale(), 0f, 0.25f, new DidUpdateToValueDelegate(launchInfo.SetFlareGlobalScales)));

                if (launchInfo.MissileShotController != null) {
                    launchInfo.MissileShotController.StopAllChargeAudio();
                } // endif
            } // endif
        } // endfor
    }

    /// <summary>
    /// Drops all pending launches, then generates twice at the phase start. The first call has
    /// isFirstRunOfNewPhase true and schedules from timeVal itself, so branches that test the flag
    /// fire regardless of segment. The second call schedules from timeVal + 1, as a normal
    /// per-segment call would. Example: intro boss phase 0 at timeVal 7.0 gets a missile at 8.5
    /// from the first call and, since 7 is odd, another at 9.5 from the second.
    /// </summary>
    public void SetupForAttackingPhase(int newAttackingPhase, float timeVal) {

        //
        //  Remove all existing firing infos
        //
        this.RemoveAllPendingFirings();

        // Recording the segment here stops the next AIUpdateFiring from generating this same
        // segment a third time.
        this.prevSegRunNum     = (int)timeVal;

        //
        //  Build the next firing infos
        //
        this.GenerateNextSegmentWeaponLaunchInfos(this.BossModel.BossType, newAttackingPhase, timeVal, (int)timeVal, true);
        
        //
        //  Add next set of launches
        //
        this.GenerateNextSegmentWeaponLaunchInfos(this.BossModel.BossType, newAttackingPhase, timeVal, (int)timeVal, false);
    }

    /// <summary>
    /// Blocks are appended per sub-type, so registering one block twice gives it two turns in the
    /// firing rotation. A block that is not boss-owned only logs a warning and is still stored if
    /// its sub-type is a weapon slot. Damagable blocks are ignored quietly, and other sub-types are
    /// logged.
    /// </summary>
    public void AddFiringOriginBlock(SBBlockController blockController) {
        SBBossOwnedBlockSubType subType = blockController.BlockTypeBossOwnedSubType;
        if (blockController.BlockType != SBBlockType.BossOwned) {
            UDebug.LogWarning("Encountered non boss owned firing block", blockController);
        }
        if (SBTypes.BossOwnedBlockSubTypeIsWeaponSlot(blockController.BlockTypeBossOwnedSubType)) {

            List<SBBlockController> blockCounts = null;
            if (this.missileFiringBlocks.ContainsKey(subType)) {

                blockCounts = this.missileFiringBlocks[subType];
            } else {

                blockCounts = new List<SBBlockController>();
                this.missileFiringBlocks[subType] = blockCounts;
            } // endif

            blockCounts.Add(blockController);
        }
        else if (subType != SBBossOwnedBlockSubType.Damagable)
        {
            UDebug.Log("Encountered block with type: " + blockController.BlockTypeBossOwnedSubType);
        } // endif
    }

    /// <summary>
    /// After this, no shot can be created until blocks are registered again; every creation attempt
    /// logs a warning and retries on the next frame.
    /// </summary>
    public void ClearAllFiringBlocks() {

        this.missileFiringBlocks.Clear();

        return;
    }

    #endregion


    #region PUBLIC

    /// <summary>
    /// Zeroes the segment, launch and creation counters and empties the launch list and firing
    /// blocks. Unlike RemoveAllPendingFirings, it cancels no shot that has already been created.
    /// The ProFlare pools, the shared ball material and the time scalar are kept.
    /// </summary>
    public void ResetForRetry() {

        //
        //  Explicitly reset our variables
        //
        prevSegRunNum = 0;
        launchNumForThisSegment = 0;
        missilesCreatedCount = 0;

        // With prevSegRunNum back at 0, the first update whose clock is at least 1 generates a new
        // set at once.
        nextFiringInfos.Clear();

        // delete all blocks
        missileFiringBlocks.Clear();

        return;
    }

    #endregion


    #region PRIVATE


    /// <summary>
    /// Returns false to hold a launch while any ball would reach the paddle's z inside a danger
    /// window. For each ball, meetingTime is the z gap to the paddle divided by the ball's negated
    /// z velocity. Example: paddle z -5, ball z -3 and velocity z -4 give 2 / 4 = 0.5, inside the
    /// missile window of 0.25 to 0.6, so a missile waits. Ball and mortar launches are never held,
    /// and with no balls on the field every launch passes.
    /// </summary>
    private bool IsFairTimeToLaunchWeapon(SBBossWeaponLaunchInfo launchInfo, SBPaddleController paddleToTrack)
    {
        Vector3 movingPaddlePosition = paddleToTrack.GameAreaPosition();

        const float MISSILE_DANGER_Z_TOP = 0.6f;
        const float MISSILE_DANGER_Z_BOTTOM = 0.25f;

        const float LASER_VELOCITY_Z_THRESHOLD = 0.3f;

        foreach (SBBallController ballController in GameplayContext.GameAreaController.BallControllers)
        {

            Vector3 ballLocalVelocity = ballController.RigidbodyLocalVelocity();
            Vector3 ballPosition = ballController.GameAreaPosition();

            float distanceFromMeeting = Mathf.Abs(movingPaddlePosition.z - ballPosition.z);
            // A ball with zero z velocity makes this division infinite or NaN; such a ball cannot
            // hold a missile because of the velocity sign test, and its absolute value is never
            // below the laser threshold.
            float meetingTime = distanceFromMeeting / -ballLocalVelocity.z;

            if (launchInfo.LaunchType == SBBossWeaponLaunchType.Ball)
            {
                //
                //  Launch it all the time
                //
            }
            else if (launchInfo.LaunchType == SBBossWeaponLaunchType.Mortar)
            {
                //
                //  Launch it all the time for now cuz it moves much faster than the positions in which they aim at - shorter than the miss lane
                //
            }
            else if (launchInfo.LaunchType == SBBossWeaponLaunchType.Missile)
            {
                // Only balls heading toward negative z can hold a missile.
                if ((ballLocalVelocity.z < 0f) && (SFMath.ValueIsInBetweenStartAndEnd(meetingTime, MISSILE_DANGER_Z_BOTTOM, MISSILE_DANGER_Z_TOP, false)))
                {
                    return false;
                }
            }
            else if (launchInfo.LaunchType == SBBossWeaponLaunchType.Laser)
            {
                // Lasers use the absolute meeting time, so a ball moving either way within 0.3
                // counts. The launch is held only when the paddle's x is also within half its
                // width of the laser's current aim. Example: width 2, paddle x 0.8 and aim x 0
                // give 0.8 < 1, so the laser waits.
                if (Mathf.Abs(meetingTime) < LASER_VELOCITY_Z_THRESHOLD)
                {
                    if (Mathf.Abs(paddleToTrack.GameAreaPosition().x - launchInfo.VariableTargettingPosition.x) < paddleToTrack.PaddleImpactCollider.CurrentWidth() / 2f)
                    {
                        return false;
                    }
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Creates the shot for a launch info when its charge window opens. The firing block is chosen
    /// round-robin: with two blocks in the slot and missilesCreatedCount 5, the index is 5 % 2 = 1.
    /// The shot is placed half a unit in front of the block and parented to the boss so it moves
    /// with it while charging. It gets a per-type fire model and is registered for charging; for
    /// lasers, a line-charge indicator is also started.
    /// </summary>
    private void BeginEnemyMissile(SBPaddleController paddleToTrack, SBBossWeaponLaunchInfo launchInfo) {


        List<SBBlockController> originLaunchBlocks = null;
        if (missileFiringBlocks.ContainsKey(launchInfo.WeaponSlotType))
        {
            originLaunchBlocks = missileFiringBlocks[launchInfo.WeaponSlotType];
        }

        // ensure we've a firing block
        if (originLaunchBlocks == null
            || (originLaunchBlocks != null && originLaunchBlocks.Count == 0)
            ) {
            UDebug.LogWarning("Can't fire missile, don't know where to fire from! missileFiringBlocks sub array count = 0 for " + launchInfo.WeaponSlotType
                              + " array: " + originLaunchBlocks);
            return; // abort no firing block!
        } // endif

        // determine which firing block to fire from
        launchInfo.OriginLaunchBlock = originLaunchBlocks[missilesCreatedCount % originLaunchBlocks.Count];
        // The counter is shared by all slot types and advances before the null check below, so a
        // null block still uses up its turn.
        missilesCreatedCount++;

        if (launchInfo.OriginLaunchBlock == null) {
            UDebug.LogError("Firing block became null, can't fire from it!");
            return; // abort
        } // endif

        // find where we fire from
        Vector3 firingFromPos = launchInfo.OriginLaunchBlock.GameAreaPosition();

        // determine our target direction
        Vector3 firingFromVector = -GameplayContext.GameAreaController.transform.forward;


        //
        //  Setup to Launch
        //
        if (launchInfo.LaunchType == SBBossWeaponLaunchType.Missile
            || launchInfo.LaunchType == SBBossWeaponLaunchType.Mortar
            || launchInfo.LaunchType == SBBossWeaponLaunchType.Ball
            || launchInfo.LaunchType == SBBossWeaponLaunchType.Laser
          ) {

            // The model depends on the phase read from the boss controller and on the launch's
            // SpeedScalar. Lasers reuse the missile model with its type overridden to EnemyLaser,
            // and ChargableShotWillBeDestroyed later uses that type to pick the laser pool.
            SBMissileFireModel missileModel;

            if (launchInfo.LaunchType == SBBossWeaponLaunchType.Missile || launchInfo.LaunchType == SBBossWeaponLaunchType.Laser) {
                missileModel                       = this.BossModel.MissileFireModelForPhase(this.bossController.AttackingPhaseNumber, launchInfo.SpeedScalar);

                if (launchInfo.LaunchType == SBBossWeaponLaunchType.Laser) {
                    missileModel.OverrideMissileType(SBMissileFireType.EnemyLaser); // Change Missile Type...
                } // endif

            } else if (launchInfo.LaunchType == SBBossWeaponLaunchType.Mortar) {
                missileModel                       = this.BossModel.MortarFireModelForPhase(this.bossController.AttackingPhaseNumber, launchInfo.SpeedScalar);
            } else if (launchInfo.LaunchType == SBBossWeaponLaunchType.Ball) {
                missileModel                       = this.BossModel.MissileBallLaunchModelForPhase(this.bossController.AttackingPhaseNumber, launchInfo.SpeedScalar);
            } else {
                UDebug.LogWarning("Unknown launch type, " + launchInfo.LaunchType);
                return;
            } // endif
            // The creation call receives the block's game-area position and the field's reversed
            // forward axis. The next two lines then move the shot to the block's world position
            // plus half a unit along the boss's forward axis and reparent it under the boss.
            SBMissileShotController missileShotController = this.GameplayContext.GameAreaController.WeaponFireController.CreateMissileWithPositionDirectionAndModel(firingFromPos, firingFromVector, missileModel, 1.25f, SBDefines.EnemyMultiplayerId, false);

            missileShotController.transform.position       = launchInfo.OriginLaunchBlock.transform.position + (this.bossController.transform.forward * 0.5f);
            missileShotController.transform.parent         = this.bossController.transform;

            Vector3 originLaunchBlockLocalPos  = this.bossController.transform.LocalPositionInTransformForWorldPosition(launchInfo.OriginLaunchBlock.transform.position);
            // dir is -1 for blocks left of the boss's local origin and 1 otherwise, so missiles,
            // mortars and balls are tilted 30 degrees about z with a sign that mirrors between the
            // two sides; lasers keep no rotation.
            float dir                          = originLaunchBlockLocalPos.x < 0 ? -1 : 1;

            missileShotController.transform.localRotation  = (launchInfo.LaunchType == SBBossWeaponLaunchType.Laser) ?
            Quaternion.identity       : Quaternion.Euler(0f, 0f, 30f * dir);


            // Aesthetic Only: Give Missiles and Mortars ProFlares
            if (launchInfo.LaunchType == SBBossWeaponLaunchType.Missile || launchInfo.LaunchType == SBBossWeaponLaunchType.Mortar) {
                // Each missile or mortar takes one flare from its pool, and
                // ChargableShotWillBeDestroyed puts it back when the shot is destroyed. Lasers get
                // their three flares later, in UpdateChargingForLaserWeapon.
                missileShotController.flareEffect = this.CachedProflareForWeaponType(launchInfo.LaunchType);
                missileShotController.flareEffect.transform.AddChildGameObjectToParentAtZero(missileShotController.transform);
            }


            launchInfo.GameplayObject = missileShotController;

            if (launchInfo.LaunchType == SBBossWeaponLaunchType.Missile) {

                // Only missiles get a field reflection indicator; ContinueChargingEnemyMissile
                // keeps it between the block and the paddle while charging.
                launchInfo.reflectionIndicator                 = GameplayContext.GameAreaController.FieldWaveController.ReflectionsEffectController.BossWillBeginChargingWeapon(
                                                                    bossController,
                                                                    missileShotController
                                                                    );

            } // endif

            // Registration lets the weapon fire controller charge the shot. Release happens later
            // through LaunchMissile or, for lasers, LaunchLaserWeapon.
            GameplayContext.GameAreaController.WeaponFireController.AddChargableWeaponShotForCharging(missileShotController);

            if (launchInfo.LaunchType == SBBossWeaponLaunchType.Laser) {
                // firingFromPos is the block's game-area position and becomes the start of the
                // laser's line-charge indicator.
                this.BeginLaserWeapon(paddleToTrack, launchInfo, firingFromPos);
            } // endif
        } else {
            UDebug.LogWarning("Unknown launch type, " + launchInfo.LaunchType);
            return;
        } // endif

        return;
    }

    // Note: This function gets called a lot, once every frame during the charging/anticipation period
    private void ContinueChargingEnemyMissile(SBPaddleController paddleToTrack, SBBossWeaponLaunchInfo launchInfo, float chargeDuration, float timeVal) {

        // our time since launching
        float chargeDurationPercentage = (timeVal - launchInfo.LaunchTime + chargeDuration) / chargeDuration;

        // snap missile to block
        launchInfo.MissileShotController.SetChargeDurationPercentage(chargeDurationPercentage);
        // chargeDurationPercentage grows from 0 at creation to 1 at LaunchTime. With LaunchTime
        // 9.5, ChargeDuration 1.5 and timeVal 8.75 it is (8.75 - 9.5 + 1.5) / 1.5 = 0.5, and it
        // passes 1 while a launch is held as unfair. Re-snapping the position each frame keeps the
        // shot on its block while the boss moves or recoils.
        launchInfo.MissileShotController.transform.position = launchInfo.OriginLaunchBlock.transform.position + (this.bossController.transform.forward * 0.5f);

        if (launchInfo.reflectionIndicator != null) {

            Vector3 firingFromPos              = launchInfo.OriginLaunchBlock.GameAreaPosition();
            Vector3 impactPos                  = paddleToTrack.GameAreaPosition();

            // The indicator is placed at the midpoint of block and paddle in game-area coordinates
            // and turned to face the block.
            launchInfo.reflectionIndicator.transform.localPosition    = (firingFromPos + impactPos) / 2;
            launchInfo.reflectionIndicator.transform.LookAt(launchInfo.OriginLaunchBlock.transform);

        } // endif

        //
        //  If it is a laser, we need to fire the laser at the right time
        //
        if (launchInfo.LaunchType == SBBossWeaponLaunchType.Laser) {
            // Laser charging also steers the aim and grows the warning effects; the launch itself
            // still waits for LaunchTime and the fairness check.
            this.UpdateChargingForLaserWeapon(paddleToTrack, launchInfo, launchInfo.ChargeDuration, timeVal);
        } // endif
    }

    /// <summary>
    /// Turns a ball-type shot that has come down to field level into a real ball. The shot is
    /// killed, stopped and marked for removal from nextFiringInfos. The new ball starts at the
    /// shot's position and moves along the flat TargetVector mapped to x and z. It uses the phase's
    /// ball fire model scaled by SpeedScalar and gets a trail emitter tinted with the boss's
    /// particle colour.
    /// </summary>
    private void LaunchBallFromMissileToFieldImpact(SBPaddleController paddleToTrack, SBBossWeaponLaunchInfo launchInfo)
    {
        //
        //  Destroy the missile
        //
        launchInfo.MissileShotController.DieOut();
        launchInfo.MissileShotController.GetComponent<Rigidbody>().velocity = Vector3.zero;
        launchInfo.ShouldBeRemoved = true;

        // TargetingPositionForLaunchInfo writes TargetVector when a Ball launches; the ball is
        // still created if it is unset.
        if (!launchInfo.TargetVectorIsSet()) {
            UDebug.LogWarning("agh! TargetVector not set!");
        } // endif

        //
        //  Create and launch the ball
        //
        SBBallController evilBallController = this.bossController.GameplayContext.GameAreaController.CreateNewBallWithPositionVectorModel(launchInfo.MissileShotController.GameAreaPosition(), new Vector3(launchInfo.TargetVector.x, 0, launchInfo.TargetVector.y), this.BossModel.BallFireModelForPhase(this.AttackingPhaseNumber, launchInfo.SpeedScalar));

        //
        //  Create BonusVisualEffectController for emitter
        //
        SBBonusVisualEffectController evilEmitterController = Object.Instantiate(bossController.BallLaunchTrailEffectPrefab);

        //
        //  Add to gameplay ball and color particles
        //
        evilBallController.AddTrailEmitterController(evilEmitterController);
        evilEmitterController.SetAllEmittersToColor(BossModel.ParticleVisualsColor);

        //
        //  Color ball to boss hue
        //
        if (this.ballColoredMaterial == null) {
            // The material is copied once from the first released ball's renderer, with its
            // reflection colour set to the boss mesh colour blended 55% toward white. Every later
            // ball is assigned this same instance, so any change to it shows on all of them.
            this.ballColoredMaterial = Object.Instantiate(evilBallController.BallMesh.GetComponent<Renderer>().material);
            SFUnityMaterialUtilities.SetReflectionColorOfMaterial(Color.Lerp(BossModel.BossMeshColor, Color.white, 0.55f), this.ballColoredMaterial);
        } // endif
        evilBallController.BallMesh.GetComponent<Renderer>().material = this.ballColoredMaterial;

        //
        //  If we are in tutorial mode, notify the tutorial controller
        //
        if (GameplayContext.GameAreaController.TutorialController != null) {
            // When no tutorial controller is present, no notice is sent.
            this.GameplayContext.GameAreaController.TutorialController.BossLaunchedBall(this.bossController, evilBallController);
        } // endif
    }

    /// <summary>
    /// Releases a charged shot toward its target. launchFromPos is the direction from block to
    /// target, not a position, and is handed to the shot as LaunchDirection. Before release, the
    /// boss receives a recoil force at the block, opposite its forward axis.
    /// </summary>
    private void LaunchEnemyMissile(SBPaddleController paddleToTrack, SBBossWeaponLaunchInfo launchInfo) {

        // ensure we've a missile before we attempt to launch one....
        if (launchInfo.OriginLaunchBlock != null
            && launchInfo.MissileShotController != null) {


            // Incremented before targeting, so the first launch in a segment already uses step 1:
            // an IncreasingAngle ball turns 12.5 degrees from 270.
            this.launchNumForThisSegment++;

            // find where we fire from
            Vector3 firingFromPos              = launchInfo.OriginLaunchBlock.GameAreaPosition();
            // calculate our time
            Vector3 targetingPosition          = TargetingPositionForLaunchInfo(paddleToTrack, launchInfo, firingFromPos);

            // Store it for Mortars in order to keep track of its time
            launchInfo.LaunchTargetPosition    = targetingPosition;

            // determine our target direction
            Vector3 launchFromPos              = targetingPosition - firingFromPos;


            //
            //  First, apply the recoil force to the boss while it's shooting
            //
            this.bossController.ApplyPointForce(launchInfo.OriginLaunchBlock.transform.position, -this.bossController.transform.forward, 5f, 5000f, 2f);

            // Ball shots lose their collider at release, so they no longer collide until
            // LaunchBallFromMissileToFieldImpact swaps them for a real ball.
            if (launchInfo.LaunchType == SBBossWeaponLaunchType.Ball)
            {
                Object.Destroy(launchInfo.MissileShotController.GetComponent<Collider>());
            } // endif

            if (launchInfo.LaunchType == SBBossWeaponLaunchType.Ball || launchInfo.LaunchType == SBBossWeaponLaunchType.Missile) {
                //
                //  turn missile flight, immediately
                //
                // Allow the missiles to move with the field when it shakes... shaking is done seperately - Not via the whole world like it was before
                launchInfo.MissileShotController.transform.parent = GameplayContext.GameAreaController.gameObjectsParent.transform;

                launchInfo.MissileShotController.LaunchDirection   = launchFromPos;

                GameplayContext.GameAreaController.WeaponFireController.LaunchMissile(launchInfo.MissileShotController);

            } else if (launchInfo.LaunchType == SBBossWeaponLaunchType.Mortar) {

                // Allow the missiles to move with the field when it shakes... shaking is done seperately - Not via the whole world like it was before
                launchInfo.MissileShotController.transform.parent = GameplayContext.GameAreaController.gameObjectsParent.transform;

                launchInfo.MissileShotController.LaunchDirection   = launchFromPos;

                GameplayContext.GameAreaController.WeaponFireController.LaunchMissile(launchInfo.MissileShotController);

                // Mortars are launched like missiles, but their own movement updates are then
                // switched off, because UpdatePostLaunchForMortar sets their position along the
                // arc every frame.
                launchInfo.MissileShotController.SetMovementUpdatesEnabled(false);
            } else if (launchInfo.LaunchType == SBBossWeaponLaunchType.Laser) {
                this.LaunchLaserWeapon(paddleToTrack, launchInfo);
            } else {
                UDebug.LogWarning("Unknown launchType: " + launchInfo.LaunchType);
            } // endif

            launchInfo.HasLaunched = true;
            // LaunchPosition is read after release. UpdatePostLaunchForMortar starts the arc one
            // unit below it.
            launchInfo.LaunchPosition = launchInfo.MissileShotController.GameAreaPosition(); // for mortars, it's their reference "spawn" y-pos

            // Setup missiles and mortars to use variable time calculations to impact falls when close to paddles
            if (launchInfo.LaunchType == SBBossWeaponLaunchType.Missile) {
                // Only missiles and mortars feed the time slowdown; lasers and balls are not
                // monitored.
                this.MonitorMissileForVariableTime(launchInfo);
            } else if (launchInfo.LaunchType == SBBossWeaponLaunchType.Mortar) {
                this.MonitorMissileForVariableTime(launchInfo);
            } // endif

        } else {
            UDebug.LogWarning("Can't launch, no missile yet created!");
        } // endif

    }

    /// <summary>
    /// Starts the laser's line-charge indicator from the block to the paddle's current position and
    /// records that position as the starting aim; UpdateChargingForLaserWeapon then drifts the aim
    /// toward the paddle. The indicator emitter is enabled and set to its 0% charge look before it
    /// plays.
    /// </summary>
    private void BeginLaserWeapon(SBPaddleController paddleToTrack, SBBossWeaponLaunchInfo launchInfo, Vector3 firingFromPos) {
        Vector3 impactPos                  = paddleToTrack.GameAreaPosition();
        launchInfo.LineChargeShotController    = GameplayContext.GameAreaController.WeaponFireController.CreateLineChargeQuickShotWithModel(SBLineChargeModel.PlayerModel(0f, 3f, 0.05f, 1), firingFromPos, impactPos, SBDefines.EnemyMultiplayerId);
        launchInfo.VariableTargettingPosition  = impactPos;

        // Charge Up Beam - Turn on Warning
        launchInfo.LineChargeShotController.IndicatorReflectionEmitter.gameObject.SetActive(true);

        // Also, Update Particle Action for Charging
        this.SetLaserIndicatorEffectPercentage(launchInfo, 0f);
        launchInfo.LineChargeShotController.IndicatorReflectionEmitter.Play();
    }

    /// <summary>
    /// Places a launched mortar on its arc each frame from its fall progress, (timeVal -
    /// LaunchTime) / 0.7: 0 at launch, 0.5 after 0.35 and 1 after 0.7. Along the way it may slow
    /// the mortar near balls, enables its collider mid-flight, drives the landing marker emitter,
    /// and kills the mortar once progress passes 1.5.
    /// </summary>
    private void UpdatePostLaunchForMortar (SBPaddleController paddleToTrack, SBBossWeaponLaunchInfo launchInfo, float timeVal, float timeValDelta)
    {
        //
        //  Make sure we have a mortar to manipulate!
        //
        if (launchInfo.MissileShotController.IsDead) {

            if (launchInfo.MissileShotController.ReadyPopEmitter.isPlaying) {
                launchInfo.MissileShotController.ReadyPopEmitter.Stop();
            } // endif

            return;
        } // endif

        // Determine Mortar movement calculations
        const float MORTAR_FALL_DURATION    = 0.7f;
        float mortarFallingPercentage       = ((timeVal - launchInfo.LaunchTime) / MORTAR_FALL_DURATION);


        //
        //  Check if mortars should be slowed by paddles
        //
        if (0.85f <= mortarFallingPercentage && mortarFallingPercentage <= 0.98f) {
            // Between 85% and 98% progress, a mortar flagged IsSlowingDownTime that is within 4
            // units of any ball on the flat plane has its LaunchTime pushed later by 0.7 of the
            // frame delta. This leaves 30% of the normal progress rate: with a delta of 0.02,
            // progress grows by about 0.0086 instead of 0.0286.
            if (launchInfo.IsSlowingDownTime) {

                Vector2 mortarPosition = launchInfo.MissileShotController.GameAreaFlatPosition();
                bool mortarIsCloseToBall = false;

                for (int i = 0; i < GameplayContext.GameAreaController.BallControllers.Count; i++) {
                    if (GameplayContext.GameAreaController.BallControllers[i] != null) {
                        // Squared distance is compared with 4 * 4, so no square root is needed.
                        if (Vector2.SqrMagnitude(mortarPosition - GameplayContext.GameAreaController.BallControllers[i].GameAreaFlatPosition()) < 4f * 4f) {
                            mortarIsCloseToBall = true;
                        } // endif
                    } // endif
                } // endfor

                if (mortarIsCloseToBall) {

                    launchInfo.LaunchTime                               += timeValDelta * MORTAR_FALL_DURATION;
                } // endif
            } // endif
        } // endif

        // Determine Mortar Position
        /*
        //  Lerps from..
        // @param t      - To what degree along the path you want to determine the position [0,1]
        // @param start  - Starting point of path
        // @param init   - Control point of AttractorSplineJoint2 at end of path
        // @param end    - Ending point of path
        // @param lerp   - How close the AttractorSplineJoint2 is to the init point vs the end point - only affects middle of path, not ends
        // @param speedMultiplier   - Lerps x scalar from bottom (0) to top of Mortar Path
        // @param direction  - change this x position calculation to the mirror opposite left or right
        // @param isClamping - Clamp ends of the path, always
        // @return       - Describes Vector 3 Position you are checking along the path
        */
        Vector3 launchPositionAboveField = launchInfo.LaunchPosition + new Vector3 (0f, -1f, 0f);
        float mortarTimePosition         = mortarFallingPercentage;
        // The control point is blended from (0, 1, 0) toward the start point mirrored in x, by at
        // most 10%, depending on how far the mortar travels sideways. With FieldWidth 10, a
        // sideways gap up to 2 gives 0, a gap of 7.5 or more gives 0.1, and 4.75 gives 0.05.
        launchInfo.MissileShotController.transform.localPosition = SFMath.PositionOnAttractorPath ( mortarTimePosition,
                                                                                                    launchPositionAboveField,
                                                                                                    launchInfo.LaunchTargetPosition,
                                                                                                    Vector3.Lerp( new Vector3 ( 0f, 1f,   0f ), new Vector3 ( -launchPositionAboveField.x, launchPositionAboveField.y, launchPositionAboveField.z ), Mathf.Lerp( 0f, 0.1f, Mathf.InverseLerp( GameplayContext.GameAreaController.FieldWidth * 0.2f, GameplayContext.GameAreaController.FieldWidth * 0.75f, Mathf.Abs( launchPositionAboveField.x - launchInfo.LaunchTargetPosition.x ) ) ) ),
                                                                                                    9f, // Scales Mortar's Trajectory Arc Speed from bottom (0) to top
                                                                                                    2,
                                                                                                    false );


        //
        //  Update the collider if needed
        //
        if (launchInfo.MissileShotController.IsAlive) {

            // The collider is enabled on frames where the mortar is alive and progress is strictly
            // between 0.5 and 0.75.
            if (0.5f < mortarFallingPercentage && mortarFallingPercentage < 0.75f) { // Needs to have risen above the surface before falling back to field
                launchInfo.MissileShotController.GetComponent<Collider>().enabled  = true;
            } // endif
        } // endif
        
        //
        //  Update the home field warning indicator
        //
        const float LARGER_FACTOR = 0.25f;
        const float MAX_SCALE = 4f, MIN_SCALE = 0.1f;

        // The landing marker sits a quarter unit beyond the target in z and is converted from
        // game-area to world coordinates. It shrinks from scale 4 to 0.1 as progress runs from 0
        // to 1, for example 2.05 at 0.5. Mathf.Lerp clamps, so the scale stays at 0.1 after the
        // landing time.
        Vector3 MissileHomeInGamePosition = launchInfo.LaunchTargetPosition + new Vector3(0f, 0f, LARGER_FACTOR);
        Vector3 WorldHomePosition = SFUnityTransformUtilities.WorldPositionForLocalPositionInTransform(MissileHomeInGamePosition, GameplayContext.GameAreaController.gameObjectsParent.transform);

        launchInfo.MissileShotController.ReadyPopEmitter.transform.position = WorldHomePosition;
        launchInfo.MissileShotController.ReadyPopEmitter.transform.rotation = GameplayContext.GameAreaController.gameObjectsParent.transform.rotation * Quaternion.Euler(90, 0, 0); //90degrees from flat rotation to reverse it B4E being on field
        launchInfo.MissileShotController.ReadyPopEmitter.transform.localScale = Mathf.Lerp(MAX_SCALE, MIN_SCALE, mortarFallingPercentage) * Vector3.one;

        // The marker plays between 35% and 100% progress and is stopped after that. The mortar is
        // killed once progress exceeds 1.5, which is 1.05 after launch when it was never slowed.
        if ((0.35f < mortarFallingPercentage && mortarFallingPercentage < 1f) && !launchInfo.MissileShotController.ReadyPopEmitter.isPlaying) {
            launchInfo.MissileShotController.ReadyPopEmitter.Play();
        } // endif

        if (mortarFallingPercentage > 1f && launchInfo.MissileShotController.ReadyPopEmitter.isPlaying) {
            launchInfo.MissileShotController.ReadyPopEmitter.Stop();
        } // endif

        //
        //  Kill the mortar if it has taken too long
        //
        if (mortarFallingPercentage > 1.5f) {
            launchInfo.MissileShotController.DieOut();
        } // endif
    }

    /// <summary>
    /// Runs on each charging frame of a laser. While the laser is not launched, the aim moves
    /// toward the paddle by a frame-rate independent step based on 0.0125, so the laser trails the
    /// paddle instead of locking on. chargingPercentage is the time since BeginChargingTime divided
    /// by ChargeDuration; it drives the indicator, field ripples past 50%, and the flares.
    /// </summary>
    private void UpdateChargingForLaserWeapon(SBPaddleController paddleToTrack, SBBossWeaponLaunchInfo launchInfo, float chargeDuration, float timeVal) {

        if (launchInfo.LineChargeShotController != null // 'launch' of the ChargingLine shot
            && launchInfo.OriginLaunchBlock != null
           ) {

            Vector3 impactPos = paddleToTrack.GameAreaPosition();

            //
            //  Track the paddle position slowly with the targetting position
            //
            const float LERP_FACTOR = 0.0125f;

            if (!launchInfo.HasLaunched) {
                launchInfo.VariableTargettingPosition = Vector3.Lerp(
                                                            launchInfo.VariableTargettingPosition,
                                                            impactPos,
                                                            SFTimeController.FrameRateIndependentLerpValue(LERP_FACTOR, SFTimeType.Gameplay)
                                                        );
            } // endif

            launchInfo.LineChargeShotController.UpdateFromAndToPosition(
                                                    launchInfo.OriginLaunchBlock.GameAreaPosition(),
                                                    launchInfo.VariableTargettingPosition
                                                );

            // Update effect in phases
            float timeSinceCharging            = timeVal - launchInfo.BeginChargingTime;
            // Example: with ChargeDuration 3 and 1.5 elapsed since BeginChargingTime, the
            // percentage is 0.5, and ripples start just after that.
            float chargingPercentage           = timeSinceCharging / launchInfo.ChargeDuration;
            this.SetLaserIndicatorEffectPercentage(launchInfo, chargingPercentage);

            // Add Rippling when about to fire
            if (chargingPercentage > 0.5f)
            {
                // Noise is added at the wave-grid cell of the current aim on every frame past half
                // charge, so the ripples mark where the beam will land.
                GameplayContext.GameAreaController.FieldWaveController.AddNoiseRandomizationEffect(GameplayContext.GameAreaController.FieldWaveController.WaveGridPositionForGameAreaPosition(launchInfo.VariableTargettingPosition), 3f, 0.5f, 50f);
            } // endif

            // Show a launcher and shooter indicator
            // Initialize Special Flare Effect if not done so already
            if (launchInfo.MissileShotController != null && launchInfo.flareEffects == null) {
                // Three flares are taken from the laser pool on the first pass and parented to the
                // shot's parent, which BeginEnemyMissile set to the boss transform. They start at
                // scale 0 with every element tinted yellow. For AlphaGalaxyBossPart3 the pool
                // holds six, enough for two lasers charging at once; beyond that, the pool's
                // emergency path is used.
                launchInfo.flareEffects                            = new ProFlare[3];

                for (int i = 0; i < launchInfo.flareEffects.Length; i++) {
                    launchInfo.flareEffects[i] = CachedProflareForWeaponType ( SBBossWeaponLaunchType.Laser );
                    launchInfo.flareEffects[i].transform.AddChildGameObjectToParentAtZero(launchInfo.MissileShotController.transform.parent);
                }

                launchInfo.MissileShotController.flareEffect = null;

                for (int i = 0; i < launchInfo.flareEffects.Length; i++)
                {
                    launchInfo.flareEffects[i].GlobalScale          = 0f;
                    for (int j = 0; j < launchInfo.flareEffects[i].Elements.Count; j++) {
                        launchInfo.flareEffects[i].Elements[j].ElementTint       = Color.yellow;
                    }
                } // endfor
            }// endif

            //
            //  Animate flare storing up to shoot out
            //
            if (launchInfo.flareEffects != null && launchInfo.flareEffects.Length == 3) {

                // Flares 0 and 1 follow the shot's left and right dot emitters and grow with the
                // square of the charge: 25 at 50% charge and 100 at full charge.
                float gsScalar                     = chargingPercentage * chargingPercentage; // quadratic motion law, from 0 to 1
                for (int i = 0; i < 2; i++) {
                    launchInfo.flareEffects[i].GlobalScale = gsScalar * 100.0f;
                    launchInfo.flareEffects[i].transform.position = (i == 0) ? launchInfo.MissileShotController.LeftDotEmitter.transform.position : launchInfo.MissileShotController.RightDotEmitter.transform.position;
                }

                // Update Index 2 - the laser brightening effect
                const float MAX_FLARE_SCALAR = 175f;
                const float MIN_FLARE_SCALAR =  75f;

                // Flare 2 is the brightening at the target. Its scale stays 0 until the squared
                // charge reaches 0.925, about 96% charge, and is then set from the two scalar
                // constants.
                float beginBrightScalar = 0.925f;
                float lerpScalar = Mathf.InverseLerp(beginBrightScalar, beginBrightScalar, gsScalar);
                launchInfo.flareEffects[2].GlobalScale = gsScalar >= beginBrightScalar ? (1f - lerpScalar) * MAX_FLARE_SCALAR + MIN_FLARE_SCALAR : 0;

                // The constant part of it
                if (!launchInfo.HasLaunched) {
                    // While charging, flare 2 follows the aim, converted from game-area to world
                    // coordinates.
                    launchInfo.flareEffects[2].transform.position  = SFUnityTransformUtilities.WorldPositionForLocalPositionInTransform(launchInfo.VariableTargettingPosition, GameplayContext.GameAreaController.gameObjectsParent.transform);
                } // endif
            } // endif
        } else {
            UDebug.LogWarning("Can't update laser enemy weapon, line shot or origin block null");
        } // endif
    }

    /// <summary>
    /// Switches a charged laser from warning to firing. The indicator emitter gets its firing size,
    /// rate and speed, the target pop stops, the charging shot is removed, and the line-charge shot
    /// begins its launch. The three flares are animated from 100 to 0 over 0.25 and put back in the
    /// laser pool in this same call, so the pool can hand them out again.
    /// </summary>
    private void LaunchLaserWeapon(SBPaddleController paddleToTrack, SBBossWeaponLaunchInfo launchInfo) {

        //
        //  update Warning Indicator Beam
        //
        launchInfo.LineChargeShotController.IndicatorReflectionEmitter.startSize  = 0.3f;
        launchInfo.LineChargeShotController.IndicatorReflectionEmitter.SetEmissionRateSF ( 200f );
        launchInfo.LineChargeShotController.IndicatorReflectionEmitter.playbackSpeed        = 1f;
        launchInfo.LineChargeShotController.IndicatorReflectionEmitter.gameObject.layer     = 19; // glowing layer


        //
        //  Stop the ready pop emitter
        //
        launchInfo.LineChargeShotController.ReadyPopEmitter.Stop();


        //
        //  Remove the charging missile
        //
        launchInfo.MissileShotController.DieOut();
        launchInfo.MissileShotController.StopAllChargeAudio();


        //
        //  Turn on Line Charging Shot to Act Like Quick Shot
        //
        launchInfo.LineChargeShotController.BeginLaunch();
        launchInfo.HasLaunched = true;

        //
        //  Begin Timer Fade Decay
        //
        if (launchInfo.flareEffects != null) {

            //
            //  Animate flare storing up to shoot out
            //
            this.bossController.AddAnimatedValue(new SFAnimatedValueDelegated(100f, 0f, 0.25f, new DidUpdateToValueDelegate(launchInfo.SetFlareGlobalScales)));

            for (int i = 0; i < launchInfo.flareEffects.Length; i++) {
                if (launchInfo.flareEffects[i] != null) {
                    this.AddProFlareFromMissileToArrayCache(launchInfo.flareEffects[i], this.laserProflareCache);
                } // endif
            } // endfor

        } // endif
    }

    /// <summary>
    /// Maps charge progress onto the warning effects with Mathf.Lerp, which clamps, so values past
    /// 1 hold the full look. Start size goes from 0.05 to 0.9, emission from 100 to 200, playback
    /// from 0.25 to 2, and x/y scale from 0.1 to 1, while z keeps its current value.
    /// </summary>
    private void SetLaserIndicatorEffectPercentage(SBBossWeaponLaunchInfo launchInfo, float percentage) {

        //
        //  Control Particle Visuals
        //
        launchInfo.LineChargeShotController.IndicatorReflectionEmitter.startSize    = Mathf.Lerp(0.05f, 0.9f, percentage);
        launchInfo.LineChargeShotController.IndicatorReflectionEmitter.SetEmissionRateSF( Mathf.Lerp(100f, 200f, percentage));
        launchInfo.LineChargeShotController.IndicatorReflectionEmitter.playbackSpeed        = Mathf.Lerp(0.25f, 2f, percentage);

        float zScaleMin                    = launchInfo.LineChargeShotController.IndicatorReflectionEmitter.transform.localScale.z;
        float xAndYScale                   = Mathf.Lerp(0.1f, 1, percentage);
        launchInfo.LineChargeShotController.IndicatorReflectionEmitter.transform.localScale = new Vector3(xAndYScale, xAndYScale, zScaleMin);
            // defines how large the laser's watery appearance is: scales x/y lob, lengthwize of the laser.

        //
        //  Control Target Indicator Pop
        //
        if (percentage > 0.1f) {
            // The pop emitter is activated once, on the first frame past 10%; the activeSelf check
            // keeps later frames from clearing it again.
            if (!launchInfo.LineChargeShotController.ReadyPopEmitter.gameObject.activeSelf) {
                launchInfo.LineChargeShotController.ReadyPopEmitter.SetEmissionRateSF( 100f );
                launchInfo.LineChargeShotController.ReadyPopEmitter.loop        = true;
                launchInfo.LineChargeShotController.ReadyPopEmitter.gameObject.SetActive(true);
                launchInfo.LineChargeShotController.ReadyPopEmitter.Clear(); // reset it's work effort before really playing it

            } // endif
            // Create Second Percentage for when pop effect is active
            float popPercentage                = Mathf.InverseLerp(0.1f, 1, percentage);
            popPercentage                     *= popPercentage;

            launchInfo.LineChargeShotController.ReadyPopEmitter.transform.localScale = Vector3.one * 0.5f; // Control - any LXWH scaling just moves the 3rd emitter location only - but no scaling
            launchInfo.LineChargeShotController.ReadyPopEmitter.startSpeed           = Mathf.Lerp(-2f, -10f, popPercentage);
            launchInfo.LineChargeShotController.ReadyPopEmitter.SetEmissionRateSF( Mathf.Lerp(0f, 100f, popPercentage) );

            // The pop sits three quarters of a unit beyond the aim in z, converted to world space.
            Vector3 missilePosition     = launchInfo.VariableTargettingPosition + new Vector3(0, 0, 0.75f);
            Vector3 worldHomeBasePos    = SFUnityTransformUtilities.WorldPositionForLocalPositionInTransform(missilePosition, GameplayContext.GameAreaController.gameObjectsParent.transform);
            launchInfo.LineChargeShotController.ReadyPopEmitter.transform.position   = worldHomeBasePos; // this is the 3rd emitter - the home base
        } // endif
    }

    /// <summary>
    /// Returns the game-area point a launch aims at, by launch type. Missiles and mortars take the
    /// paddle's position, with x drawn at random across the field width for Random targeting.
    /// Lasers take the paddle's position with x forced to 0. Balls pick a flat direction and store
    /// it in TargetVector. They then project where a shot along that direction, tilted down by -0.5
    /// in y, would reach y 0, and clamp that point's x to the field.
    /// </summary>
    private Vector3 TargetingPositionForLaunchInfo(SBPaddleController paddleToTrack, SBBossWeaponLaunchInfo launchInfo, Vector3 firingFromPos) {

        Vector2 firingFromFlat          = new Vector2(firingFromPos.x, firingFromPos.z);
        const float GAME_WIDTH_RESTRICTION = 0.0f;
        // Origins with x above 0 count as right-hand, and IncreasingAngle turns the other way for
        // them.
        bool isFiringOriginRight        = firingFromPos.x > GAME_WIDTH_RESTRICTION;
        Vector3 targetingPosition       = Vector3.zero;

        if (launchInfo.LaunchType == SBBossWeaponLaunchType.Missile || launchInfo.LaunchType == SBBossWeaponLaunchType.Mortar) {

            if (launchInfo.TargettingType == SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.AimToHitPaddle) {
                targetingPosition           = paddleToTrack.GameAreaPosition();
            } else if (launchInfo.TargettingType == SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.Random) {
                targetingPosition           = paddleToTrack.GameAreaPosition();
                targetingPosition.x         = SFMath.RandomWithinRange(-GameplayContext.GameAreaController.FieldWidth / 2, GameplayContext.GameAreaController.FieldWidth / 2);
            } else {
                targetingPosition           = paddleToTrack.GameAreaPosition();
                UDebug.LogWarning("Unsupported targetting type: " + launchInfo.TargettingType + " for LaunchType: " + launchInfo.LaunchType);
            } // endif


        } else if (launchInfo.LaunchType == SBBossWeaponLaunchType.Ball) {

            Vector2 targetVectorFlat        = new Vector2(0, -1); // straight down by default

            if (launchInfo.TargettingType == SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.IncreasingAngle) {

                // Example: the second launch this segment from a left-side block gives 25 degrees,
                // so the direction is the one for 295 degrees; from a right-side block it is 245.
                float angle                     = launchNumForThisSegment * 12.5f;
                if (isFiringOriginRight) { angle *= -1; } // change to go other way
                targetVectorFlat                = SFMath.VectorForAngleInDegrees(270.0f + angle);

            } else if (launchInfo.TargettingType == SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.AimToHitPaddle) {

                targetVectorFlat                = (paddleToTrack.GameAreaFlatPosition() - firingFromFlat).normalized;
                launchInfo.TargetPosition       = paddleToTrack.GameAreaFlatPosition();

            } else if (launchInfo.TargettingType == SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.AimToMissPaddle) {

                // The miss point starts at x = half the field width and at the field's negative-z
                // edge. A paddle inside the middle 40% of the field (|x / width| < 0.2) gets the
                // point scaled by a random factor from 0.95 and 0.8, on a random side. Any other
                // paddle gets a factor from 0.95 and 0.6, always on the side opposite the paddle.
                float percentageFromTar         = (paddleToTrack.GameAreaFlatPosition().x / GameplayContext.GameAreaController.FieldWidth);
                Vector2 movingMissLocation      = new Vector2((GameplayContext.GameAreaController.FieldWidth / 2), -(GameplayContext.GameAreaController.FieldDepth / 2));

                if (Mathf.Abs(percentageFromTar) < 0.2f) {
                    // In the mid paddle region
                    movingMissLocation.x *= SFMath.RandomWithinRange(0.95f, 0.8f);
                    if (SFMath.RandomBool()) { movingMissLocation.x *= -1; } // Randomize left and right considering in the middle of the paddle
                    targetVectorFlat            = (movingMissLocation - firingFromFlat).normalized;

                } else {
                    // On the outside region of the paddle
                    movingMissLocation.x *= SFMath.RandomWithinRange(0.95f, 0.6f);
                    if (paddleToTrack.GameAreaFlatPosition().x > 0f) { movingMissLocation.x *= -1; } // Always fire the opposite way for paddles on both sides of the center field
                    targetVectorFlat            = (movingMissLocation - firingFromFlat).normalized;
                }

                launchInfo.TargetPosition       = movingMissLocation;

            } else {
                UDebug.LogWarning("Unknown targetting type " + launchInfo.TargettingType);
            } // endif

            launchInfo.TargetVector        = targetVectorFlat; // easier to do this here

            // Example: flat direction (0, -1) becomes (0, -0.5, -1), normalised to about (0,
            // -0.447, -0.894). With ReadyChargeSpeed 10 and a block at y 2, the y velocity is
            // -4.47, so the shot reaches y 0 after 0.447 and lands about 4 units further toward
            // negative z.
            Vector3 targetVectorTemp       = new Vector3(targetVectorFlat.x, -0.5f, targetVectorFlat.y);

            // Get the velocity we want to achieve
            float movingSpeed                   = launchInfo.MissileShotController.MissileShotModel.ReadyChargeSpeed;
            // ReadyChargeSpeed comes from the shot's model, so the shot must exist;
            // LaunchEnemyMissile checks this before calling.
            Vector3 movingVelocity              = targetVectorTemp.normalized * movingSpeed;


            // Establish the time we'll reach our Z position by dividing position difference by dz
            float timeUntilBallHitsField        = Mathf.Abs(firingFromPos.y) / Mathf.Abs(movingVelocity.y);

            // Calculate our guess at the ball's position when hitting the field, based on dt
            Vector3 positionThatBallWillHit     = firingFromPos + (timeUntilBallHitsField * movingVelocity);
            targetingPosition                   = positionThatBallWillHit;

            //
            //  Make sure we never hit the sides of the game
            //
            if (targetingPosition.x > GameplayContext.GameAreaController.FieldWidth / 2)
            {
                // Only the landing x is clamped; the TargetVector already stored is left as
                // chosen.
                targetingPosition.x             = GameplayContext.GameAreaController.FieldWidth / 2;
                UDebug.LogWarning("Sphere Missile would have exceeded right bound, corrected");
            } else if (targetingPosition.x < -GameplayContext.GameAreaController.FieldWidth / 2)
            {
                targetingPosition.x             = -GameplayContext.GameAreaController.FieldWidth / 2;
                UDebug.LogWarning("Sphere Missile would have exceeded left bound, corrected");
            } // endif
        } else if (launchInfo.LaunchType == SBBossWeaponLaunchType.Laser) {

            Vector3 impactPos              = paddleToTrack.GameAreaPosition();
            targetingPosition              = impactPos;
            // Lasers aim at the paddle's y and z but at x 0, the centre of a field that spans half
            // its width on either side.
            targetingPosition.x            = 0;
        } else {
            UDebug.LogWarning("Unknown launch type " + launchInfo.LaunchType);
            targetingPosition              = Vector3.zero;
        } // endif

        return targetingPosition;
    }

    #endregion

    #region PRIVATE - Mortar General Methods

    /// <summary>
    /// Four missile flares are made for every boss except ThirdBoss, four mortar flares for
    /// ThirdBoss and AlphaGalaxyBossPart2 and Part3, and six laser flares for AlphaGalaxyBossPart3.
    /// Each starts disabled at scale 0 under a holder object attached to the boss.
    /// </summary>
    private void SetupProFlareCache()
    {

        //
        //  Give Each sort of enemy proflares needed to prevent lag in the future
        //
        SBEnemyBossType BossType                     = this.bossController.BossModel.BossType;


        //
        //  Create an empty game object that holds all proflares and is held under the boss controller
        //
        proflareCacheHolderTransform                 = (new GameObject ( "ProFlare Cache" ).transform).AddChildGameObjectToParentAtZero( this.bossController.transform );


        //
        //  Create Missile ProFlares for all bosses except the third boss
        //
        if ( BossType != SBEnemyBossType.ThirdBoss ) {
            for ( int i = 0; i < 4; i++ ) {
                var proFlare                            = Object.Instantiate( bossController.missileFireProflarePrefab );
                proFlare.GlobalScale                    = 0f;
                proFlare.enabled                        = false;
                proFlare.transform.parent               = proflareCacheHolderTransform;

                this.missileProflareCache.Add( proFlare );

            } // endfor
        } // endif


        //
        //  Create Mortar ProFlares only for T3, Alpha 2, and Alpha 3 Bosses
        //
        if ( BossType == SBEnemyBossType.ThirdBoss || BossType == SBEnemyBossType.AlphaGalaxyBossPart2 || BossType == SBEnemyBossType.AlphaGalaxyBossPart3 ) {
            for ( int i = 0; i < 4; i++ ) {
                var proFlare                            = Object.Instantiate( bossController.mortarFireProflarePrefab );
                proFlare.GlobalScale                    = 0f;
                proFlare.enabled                        = false;
                proFlare.transform.parent               = proflareCacheHolderTransform;

                this.mortarProflareCache.Add( proFlare );

            } // endfor
        } // endif


        //
        //  Create Laser ProFlares only for Alpha 3 Boss
        //
        if ( BossType == SBEnemyBossType.AlphaGalaxyBossPart3 ) {
            for ( int i = 0; i < 6; i++ ) { // three per each laser
                var proFlare                            = Object.Instantiate( bossController.laserFireProflarePrefab );
                proFlare.GlobalScale                    = 0f;
                proFlare.enabled                        = false;
                proFlare.transform.parent               = proflareCacheHolderTransform;

                this.laserProflareCache.Add( proFlare );

            } // endfor
        } // endif
    }

    /// <summary>
    /// Maps a launch type to its pool and to the prefab used when that pool is exhausted; an
    /// unrecognised type, such as Ball, falls back to the missile pool.
    /// </summary>
    private ProFlare CachedProflareForWeaponType ( SBBossWeaponLaunchType weaponFireType ) {

        if ( weaponFireType == SBBossWeaponLaunchType.Missile ) {

            return ProFlareFromCacheArrayWithPrefabBackup ( missileProflareCache, bossController.missileFireProflarePrefab );

        } else if ( weaponFireType == SBBossWeaponLaunchType.Mortar ) {

            return ProFlareFromCacheArrayWithPrefabBackup ( mortarProflareCache, bossController.mortarFireProflarePrefab );

        } else if ( weaponFireType == SBBossWeaponLaunchType.Laser ) {

            return ProFlareFromCacheArrayWithPrefabBackup ( laserProflareCache, bossController.laserFireProflarePrefab );

        } else {

            UDebug.LogWarning ( "Unknown weapon fire type: " + weaponFireType );
            return ProFlareFromCacheArrayWithPrefabBackup( missileProflareCache, bossController.missileFireProflarePrefab );
        }


    }

    //
    //  Produces Proflares from a certain ProFlareArray Cache type specified.
    //
    private ProFlare ProFlareFromCacheArrayWithPrefabBackup ( List<ProFlare> proFlareCache, ProFlare prefabBackup ) {

        // The last entry is removed, enabled and returned. If the list is empty or its last entry
        // is null, UDebug.Break pauses the editor player and a new flare is instantiated from the
        // prefab; that flare joins a pool only when it is returned.
        if ( proFlareCache.Count > 0 && proFlareCache[ proFlareCache.Count - 1 ] != null ) {

            ProFlare proFlare             = proFlareCache[ proFlareCache.Count - 1 ];
            proFlareCache.RemoveAt ( proFlareCache.Count - 1 );
            proFlare.enabled = true;
            return proFlare;

        } else { //probably has no more proFlares, instantiate a new emergency one

            UDebug.Break(); // If this break were to fire, the for loops in setup proflare cache need to have their i values increased
            return Object.Instantiate( prefabBackup );
        }

    }

    //
    //  Removes a proflare from a missile shot or a mortar shot before the missile is deleted
    //
    public void ChargableShotWillBeDestroyed ( SBChargableWeaponShotController chargableShot ) {

        //
        //  If it is a Missile Shot Controller, add the proflare back to cache, where it will belong.
        //
        if ( chargableShot.GetType() == typeof( SBMissileShotController ) ) {

            // The exact-type comparison means subclasses of SBMissileShotController are not
            // handled. The flare goes to the pool matching the shot's missile type, and the shot's
            // reference is cleared so it cannot be returned twice this way. Laser shots have a
            // null flareEffect by now, which AddProFlareFromMissileToArrayCache ignores.
            SBMissileShotController missileShotController = ( SBMissileShotController )chargableShot;

            //
            //  Depending on the missle controller type, add it to the appropriate flare effect type
            //
            if ( missileShotController.MissileShotModel.MissileType == SBMissileFireType.EnemyNormal ) {

                this.AddProFlareFromMissileToArrayCache ( missileShotController.flareEffect, missileProflareCache );
                missileShotController.flareEffect = null;

            } else if ( missileShotController.MissileShotModel.MissileType == SBMissileFireType.EnemyMortar ) {

                this.AddProFlareFromMissileToArrayCache ( missileShotController.flareEffect, mortarProflareCache );
                missileShotController.flareEffect = null;

            } else if ( missileShotController.MissileShotModel.MissileType == SBMissileFireType.EnemyLaser ) {

                this.AddProFlareFromMissileToArrayCache ( missileShotController.flareEffect, laserProflareCache );
                missileShotController.flareEffect = null;

            }

        }
    }

    //
    //  Handles the adding of proflares back to the cache
    //
    private void AddProFlareFromMissileToArrayCache ( ProFlare proFlare, List<ProFlare> arrayCache ) {

        // Null flares are ignored. A returned flare is hidden at scale 0, disabled and moved back
        // under the cache holder, the same state it had when first created.
        if ( proFlare != null ) {
            arrayCache.Add( proFlare );
            proFlare.GlobalScale            = 0;
            proFlare.enabled                = false;
            proFlare.transform.parent       = proflareCacheHolderTransform;
        }
    }

    /// <summary>
    /// Adds a launched missile or mortar to the slowdown list. On first use it creates the list and
    /// a time scalar tied to the boss; UpdateVariableTimeMonitor reads the entries every frame.
    /// </summary>
    private void MonitorMissileForVariableTime(SBBossWeaponLaunchInfo missileShotLaunchInfo)
    {
        if (this.monitoredMissiles == null)
        {
            this.monitoredMissiles                   = new List<SBBossWeaponLaunchInfo>();
        } // endif

        if (this.variableTimeScalar == null)
        {
            this.variableTimeScalar                  = SFTimeController.SharedInstance.NewVariableTimeScalar ( this.bossController );
        } // endif

        this.monitoredMissiles.Add(missileShotLaunchInfo);

        return;
    }

    /// <summary>
    /// Sets one time scalar from the strongest slowdown among the monitored shots. A shot counts
    /// only while the boss is alive and not switching phases, and while the shot's z is between
    /// slowdownBottomZ and 0. Its strength combines how far below slowdownTopZ the shot has come
    /// with how close the paddle's x is to the shot's target x. The scalar is 1 minus the strongest
    /// value, so it never drops below 0.4.
    /// </summary>
    private void UpdateVariableTimeMonitor(SBPaddleController paddleToTrack)
    {
        if (   (this.variableTimeScalar != null)
            && (this.monitoredMissiles != null))
        {
            //
            //  When the paddle is dead, revert to default time! No missile force nor slow down needed
            //
            if (paddleToTrack.IsDestroyed()) {
                // With the paddle gone, the scalar is forced to 1 and the per-shot influences are
                // left as they were.
                this.variableTimeScalar.TimeScalarValue  = 1f;
                return; // back out
            }

            float maxAffectingForceScalar            = 0.0f;
            Vector3 movingPaddleLocation             = paddleToTrack.GameAreaPosition();

            // depends on the device and if farther or closer than this value it won't be slowed.
            float fieldHeight                        = GameplayContext.GameAreaController.FieldDepth;

            float paddleWidth                        = paddleToTrack.PaddleImpactCollider.CurrentWidth();

            // Paddle's effecting value: y = paddleDist + 0.5 --- The +0.5 affects convolution for sharper slowdown
            float paddleCenterSensetiveBorder        = (paddleWidth / 2f) + 0.5f;
            // Paddle's slowdown is enabled if the missile is less than x = paddleDist + 1.25
            float paddleCenterSlowdownZone           = (paddleWidth / 2f) + 1.25f;
            // Example with FieldDepth 20: slowdownTopZ is -6 and slowdownBottomZ is -8.75; the z
            // factor is 0 at -6 and reaches 1 at -7.5 after the 1.5 ramp.
            float slowdownTopZ                       = -fieldHeight / 2f + 4.0f;
            float slowdownBottomZ                    = -fieldHeight / 2f + 1.25f;
            float slowdownZoneRampUp                 = 1.5f;


            //
            //  Calculate missile affecting force if missile is close to or on the "paddle"
            //
            for (int i = 0; i < monitoredMissiles.Count; i++)
            {
                SBBossWeaponLaunchInfo shotLaunchInfo    = monitoredMissiles[i];
                SBMissileShotController missileShotController = shotLaunchInfo.MissileShotController;



                // Mortars need somewhat different directions and distances
                if (shotLaunchInfo.LaunchType == SBBossWeaponLaunchType.Mortar) {

                    // Border and zone widths are recomputed for every shot because mortars use
                    // wider ones, and wider still in phase 0. Example for a missile with paddle
                    // width 2: sensitive border 1.5 and slowdown zone 2.25.
                    if (bossController.AttackingPhaseNumber == 0) {
                        // In attacking phase zero, they are much slower and wider
                        // No change needed to top or bottom bounds
                        paddleCenterSensetiveBorder      = (paddleWidth / 2f) + 1.25f;
                        paddleCenterSlowdownZone         = (paddleWidth / 2f) + 2.50f;

                    } else {
                        // for normal mortars at faster velocities
                        paddleCenterSensetiveBorder      = (paddleWidth / 2f) + 0.75f;
                        paddleCenterSlowdownZone         = (paddleWidth / 2f) + 1.75f;
                    }

                } else {
                    paddleCenterSensetiveBorder          = (paddleWidth / 2f) + 0.5f;
                    paddleCenterSlowdownZone             = (paddleWidth / 2f) + 1.25f;
                } // endif

                //
                //  Check if this missile is within affecting distance
                //
                if (   missileShotController != null
                    && bossController.IsAlive
                    && !bossController.isSwitchingBetweenPhases
                   ) {

                    Vector3 missilePosition = missileShotController.GameAreaPosition();

                    if ((missilePosition.z < 0f) && (missilePosition.z > slowdownBottomZ))
                    {
                        // InverseLerp clamps, so shots above slowdownTopZ contribute nothing and
                        // shots below slowdownTopZ minus 1.5 get the full z factor.
                        float slowDownConvolutionForZ       = Mathf.InverseLerp(slowdownTopZ, slowdownTopZ - slowdownZoneRampUp, missilePosition.z);

                        float paddleMissileDistance         = Mathf.Abs(movingPaddleLocation.x - shotLaunchInfo.LaunchTargetPosition.x);
                        if (   (paddleMissileDistance) < paddleCenterSlowdownZone)
                        {
                            // projected affecting force for Slowdown effect
                            float paddleMissileProjectedForce = Mathf.Pow(
                                                                  Mathf.InverseLerp(paddleCenterSlowdownZone, paddleCenterSensetiveBorder, paddleMissileDistance),
                                                                  2);

                            // Example: paddle width 2 and an x gap of 1.875 give InverseLerp(2.25,
                            // 1.5, 1.875) = 0.5, squared to 0.25. With a full z factor the force
                            // is 0.6 * 0.25 = 0.15, so the scalar becomes 0.85. A gap of 1.5 or
                            // less gives the full 0.6.
                            float affectingForceScalar  = Mathf.Lerp(0f, 0.6f, paddleMissileProjectedForce * slowDownConvolutionForZ);   // 0 < |0.6|
                            shotLaunchInfo.TimeSlowDownInfluence = affectingForceScalar;
                            maxAffectingForceScalar     = Mathf.Max(maxAffectingForceScalar, affectingForceScalar);
                        } else {
                            // TimeSlowDownInfluence is zeroed when the paddle is outside the zone;
                            // shots outside the z band keep their last value.
                            shotLaunchInfo.TimeSlowDownInfluence = 0f;
                        }
                    }
                }
            } // endfor

            // Set to new Time Value, with maxes at 60% slowdown
            this.variableTimeScalar.TimeScalarValue  = 1f - maxAffectingForceScalar;

            // Chop paddle force when the paddle is affected - allows missiles to aim us!
            if (maxAffectingForceScalar == 0f) {
                // While any shot slows time, the paddle's movement influence is set to 0.9. It is
                // reset only if it still equals 0.9, so any other value is left untouched.
                paddleToTrack.ResetTimeScalarMovementInfluenceIfEqualTo(0.9f);
            } else {
                paddleToTrack.SetTimeScalarMovementInfluencePercentage(0.9f);
            }
        } // endif
    }

    /// <summary>
    /// Dropping the scalar makes MonitorMissileForVariableTime request a new one on the next
    /// launch, and UpdateVariableTimeMonitor skips its work until then.
    /// </summary>
    private void ResetTimeScalar()
    {
        if (null != this.variableTimeScalar)
        {
            this.variableTimeScalar.Invalidate();
            this.variableTimeScalar                  = null;

        } // endif
    }

    /// <summary>
    /// Charging shots are cancelled, halted and detached from their launch info. Unlaunched line
    /// charges are cancelled and their target pop stopped. Laser flares go back to the laser pool,
    /// and mortar emitters are stopped. A ball held by an info without flares fades away. The list
    /// is emptied at the end.
    /// </summary>
    private void RemoveAllPendingFirings()
    {
        //
        //  Cancel all pending firings
        //
        for (int lIdx = 0; lIdx < nextFiringInfos.Count; lIdx++)
        {
            SBBossWeaponLaunchInfo launchInfo      = nextFiringInfos[lIdx];


            if (launchInfo.MissileShotController != null
                && !launchInfo.MissileShotController.HasLaunched()) {

                launchInfo.MissileShotController.CancelLaunch();
                launchInfo.MissileShotController.HaltMovement();
                launchInfo.GameplayObject     = null; // no longer needed..
            } // endif

            if (launchInfo.LineChargeShotController != null
                && !launchInfo.LineChargeShotController.HasLaunched()) {
                // cancel the charge/target indicator
                launchInfo.LineChargeShotController.CancelLaunch();
                if (launchInfo.LineChargeShotController.ReadyPopEmitter != null) {
                    launchInfo.LineChargeShotController.ReadyPopEmitter.Stop();
                }
            } // endif

            if (launchInfo.flareEffects != null) {

                for (int i = 0; i < launchInfo.flareEffects.Length; i++) {

                    if (launchInfo.flareEffects[i] != null) {

                        // Lasers are the only type that sets a flareEffects array here; flares on
                        // any other type are logged and destroyed instead of pooled.
                        if ( launchInfo.LaunchType == SBBossWeaponLaunchType.Laser ) {

                            AddProFlareFromMissileToArrayCache ( launchInfo.flareEffects[i], laserProflareCache );
                            launchInfo.flareEffects[i] = null;

                        } else {
                            UDebug.LogError("Only expected laser type, was actually: " + launchInfo.LaunchType);
                            Object.Destroy( launchInfo.flareEffects[i].gameObject );
                        }

                    } // endif
                } // endfor

            } else if ( launchInfo.LaunchType == SBBossWeaponLaunchType.Ball && launchInfo.BallController != null ) {

                // Make Clean up of a boss ball look less weird a less jarring
                launchInfo.BallController.FadeAwayAndEnd();

            } // endif

            //
            //  If a mortar launch info is being destroyed
            //
            if (launchInfo.LaunchType == SBBossWeaponLaunchType.Mortar && launchInfo.MissileShotController != null && launchInfo.MissileShotController.ReadyPopEmitter != null && launchInfo.MissileShotController.MainEmitter != null)
            {
                launchInfo.MissileShotController.ReadyPopEmitter.Stop();
                launchInfo.MissileShotController.MainEmitter.Stop(); // we can always restart it again using "Play" if needed
            }

        } // endfor
        nextFiringInfos.Clear(); // we just grab from here as we go, full flexibility
    }

    /// <summary>
    /// Appends the launch infos for one segment. runTime is the segment start plus 1 for normal
    /// calls, or the given start unchanged on a phase's first run, and every launch is scheduled at
    /// runTime plus an offset. Most branches fire only on certain segment numbers modulo 2, 3 or 4,
    /// and isFirstRunOfNewPhase forces firing in the branches that test it. Boss types or phases
    /// not listed add nothing.
    /// </summary>
    private void GenerateNextSegmentWeaponLaunchInfos(SBEnemyBossType bossType, int phaseNumber, float currentRunStartTime, int segmentRunNumber, bool isFirstRunOfNewPhase = false) {

        float runTime                          = currentRunStartTime;
        if (!isFirstRunOfNewPhase) {
            runTime++;
        }

        // Intro, base and None bosses fire one paddle-aimed missile from WeaponSlotType0 on odd
        // segments, at 1.5, 1.0 or 0.75 after runTime as the phase rises, always with speed scalar
        // 0.75. Example: segment 9 in phase 1 gives a launch at 10 + 1.0 = 11.0.
        if (bossType == SBEnemyBossType.IntroBoss || bossType == SBEnemyBossType.BaseBossEnemy || bossType == SBEnemyBossType.None) {

            if (phaseNumber == 0) {
                if ((segmentRunNumber % 2 == 1) || isFirstRunOfNewPhase) {
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Missile, runTime + 1.5f, 1.5f, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.AimToHitPaddle, SBBossOwnedBlockSubType.WeaponSlotType0, 0.75f));
                }
            } else if (phaseNumber == 1) {
                if ((segmentRunNumber % 2 == 1) || isFirstRunOfNewPhase) {
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Missile, runTime + 1.0f, 1.0f, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.AimToHitPaddle, SBBossOwnedBlockSubType.WeaponSlotType0, 0.75f));
                }
            } else {
                if ((segmentRunNumber % 2 == 1) || isFirstRunOfNewPhase) {
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Missile, runTime + 0.75f, 0.75f, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.AimToHitPaddle, SBBossOwnedBlockSubType.WeaponSlotType0, 0.75f));
                }
            }


        } else if (bossType == SBEnemyBossType.SecondBoss) {

            // Same rhythm as the intro boss, with speed scalars 0.8625, 0.94875 and about 0.992
            // for phase 0, phase 1, and phase 2 or higher.
            const float bossSpeedScalar                   = 0.8625f;

            if (phaseNumber == 0) {
                if ((segmentRunNumber % 2 == 1) || isFirstRunOfNewPhase) {
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Missile, runTime + 1.5f, 1.5f, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.AimToHitPaddle, SBBossOwnedBlockSubType.WeaponSlotType0, 1.0f * bossSpeedScalar));
                }
            } else if (phaseNumber == 1) {
                if ((segmentRunNumber % 2 == 1) || isFirstRunOfNewPhase) {
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Missile, runTime + 1.0f, 1.0f, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.AimToHitPaddle, SBBossOwnedBlockSubType.WeaponSlotType0, 1.1f * bossSpeedScalar));
                }
            } else {
                if ((segmentRunNumber % 2 == 1) || isFirstRunOfNewPhase) {
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Missile, runTime + 0.75f, 0.75f, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.AimToHitPaddle, SBBossOwnedBlockSubType.WeaponSlotType0, 1.15f * bossSpeedScalar));
                }
            }


        } else if (bossType == SBEnemyBossType.ThirdBoss) {

            // ThirdBoss fires random-target mortars; challenge mode raises the speed scalar from
            // 1.2 to 1.75 and cuts the delay from 1.25 to 0.75. Phase 0 fires one on segments with
            // remainder 1 mod 3. Phase 1 fires two, 0.7 apart, on remainder 1 mod 4. Phase 2 fires
            // two, 0.4 apart, and phase 3 three, 0.4 apart, on remainder 1 mod 3. Later phases add
            // nothing.
            float bossSpeedScalar        = 1.2f;
            float timeDelay              = 1.25f;

            if (BossModel.IsChallengeMode)
            {
                bossSpeedScalar = 1.75f;
                timeDelay       = 0.75f;
            }

            if (phaseNumber == 0) {

                if ((segmentRunNumber % 3 == 1) || isFirstRunOfNewPhase) {
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Mortar, runTime + timeDelay, timeDelay, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.Random, SBBossOwnedBlockSubType.WeaponSlotType0, 1.0f * bossSpeedScalar));
                }

            } else if (phaseNumber == 1) {

                if (   (segmentRunNumber % 4 == 1)
                    || isFirstRunOfNewPhase) {

                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Mortar, runTime + timeDelay,        timeDelay,  SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.Random, SBBossOwnedBlockSubType.WeaponSlotType0, 1.0f * bossSpeedScalar));
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Mortar, runTime + timeDelay + 0.7f,  timeDelay,  SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.Random, SBBossOwnedBlockSubType.WeaponSlotType0, 1.0f * bossSpeedScalar));
                }

            } else if (phaseNumber == 2) {

                if ((segmentRunNumber % 3 == 1) || isFirstRunOfNewPhase) {

                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Mortar, runTime + timeDelay,        timeDelay,  SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.Random, SBBossOwnedBlockSubType.WeaponSlotType0, 1.0f * bossSpeedScalar));
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Mortar, runTime + timeDelay + 0.4f,  timeDelay, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.Random, SBBossOwnedBlockSubType.WeaponSlotType0, 1.0f * bossSpeedScalar));
                }

            } else if (phaseNumber == 3) {

                if ((segmentRunNumber % 3 == 1) || isFirstRunOfNewPhase) {

                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Mortar, runTime + timeDelay,        timeDelay,  SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.Random, SBBossOwnedBlockSubType.WeaponSlotType0, 1.0f * bossSpeedScalar));
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Mortar, runTime + timeDelay + 0.4f,  timeDelay,  SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.Random, SBBossOwnedBlockSubType.WeaponSlotType0, 1.0f * bossSpeedScalar));
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Mortar, runTime + timeDelay + 0.8f,  timeDelay,  SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.Random, SBBossOwnedBlockSubType.WeaponSlotType0, 1.0f * bossSpeedScalar));
                }
            }


        } else if (bossType == SBEnemyBossType.AlphaGalaxyBossPart1) {

            // AlphaGalaxyBossPart1 repeats the intro rhythm, using WeaponSlotType1 and speed
            // scalars 1.0, 1.1 and 1.15.
            const float bossSpeedScalar                   = 1.0f;

            if (phaseNumber == 0) {
                if ((segmentRunNumber % 2 == 1) || isFirstRunOfNewPhase) {
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Missile, runTime + 1.5f, 1.5f, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.AimToHitPaddle, SBBossOwnedBlockSubType.WeaponSlotType1, 1.0f * bossSpeedScalar));
                }
            } else if (phaseNumber == 1) {
                if ((segmentRunNumber % 2 == 1) || isFirstRunOfNewPhase) {
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Missile, runTime + 1.0f, 1.0f, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.AimToHitPaddle, SBBossOwnedBlockSubType.WeaponSlotType1, 1.1f * bossSpeedScalar));
                }
            } else {
                if ((segmentRunNumber % 2 == 1) || isFirstRunOfNewPhase) {
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Missile, runTime + 0.75f, 0.75f, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.AimToHitPaddle, SBBossOwnedBlockSubType.WeaponSlotType1, 1.15f * bossSpeedScalar));
                }
            }


        }
        else if (bossType == SBEnemyBossType.AlphaGalaxyBossPart2) {

            // Part 2 fires missiles in phase 0 and mortars in phase 1, on odd segments. Phases 2
            // and 3 fire missiles on remainder 0 and a mortar on remainder 1 mod 3, with phase 3
            // doubling the missiles 0.1 apart. These two phases do not test isFirstRunOfNewPhase,
            // so the phase-start call fires only if its segment matches. Example: phase 2 at
            // segment 10 queues a mortar at 11 + 1.25 + 0.4 = 12.65.
            const float bossSpeedScalar                   = 1.2f;
            const float timeDelay                         = 1.25f;

            if (phaseNumber == 0) {
                if ((segmentRunNumber % 2 == 1) || isFirstRunOfNewPhase) {
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Missile, runTime + 1.5f, 1.5f, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.AimToHitPaddle, SBBossOwnedBlockSubType.WeaponSlotType1, 1.0f * bossSpeedScalar));
                }
            }  else if (phaseNumber == 1) {
                if ((segmentRunNumber % 2 == 1) || isFirstRunOfNewPhase) {
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Mortar, runTime + timeDelay, timeDelay, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.Random, SBBossOwnedBlockSubType.WeaponSlotType0, 1.0f * bossSpeedScalar));
                }
            } else if (phaseNumber == 2) {

                if ((segmentRunNumber % 3 == 0)) {
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Missile, runTime + 1.5f, 1.5f, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.AimToHitPaddle, SBBossOwnedBlockSubType.WeaponSlotType1, 1.0f * bossSpeedScalar));
                }
                if ((segmentRunNumber % 3 == 1)) {
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Mortar, runTime + timeDelay + 0.4f, timeDelay, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.Random, SBBossOwnedBlockSubType.WeaponSlotType0, 1.0f * bossSpeedScalar));
                }
            } else if (phaseNumber == 3) {

                if ((segmentRunNumber % 3 == 0)) {
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Missile, runTime + 1.5f, 1.5f, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.AimToHitPaddle, SBBossOwnedBlockSubType.WeaponSlotType1, 1.0f * bossSpeedScalar));
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Missile, runTime + 1.6f, 1.5f, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.AimToHitPaddle, SBBossOwnedBlockSubType.WeaponSlotType1, 1.0f * bossSpeedScalar));
                }
                if ((segmentRunNumber % 3 == 1)) {
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Mortar, runTime + timeDelay + 0.4f, timeDelay, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.Random, SBBossOwnedBlockSubType.WeaponSlotType0, 1.0f * bossSpeedScalar));
                }
            }


        } else if (bossType == SBEnemyBossType.AlphaGalaxyBossPart3) {

            // Part 3 fires lasers from WeaponSlotType2 on segments with remainder 2 mod 3,
            // scheduled at runTime + 3.4. Example: segment 5 gives runTime 6 and a launch at 9.4.
            // Phase 0 fires only lasers, and in phases 0 and 1 the laser also fires on the
            // phase-start call.
            if (phaseNumber == 0) {
                const float bossSpeedScalar                   = 2.0f;
                float timeDelay                               = 2.0f;

                if ((segmentRunNumber % 3 == 2 || isFirstRunOfNewPhase)) {
                    timeDelay                            = 3.0f; // to be launched next round
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Laser,   runTime + timeDelay + 0.4f,    timeDelay, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.Random, SBBossOwnedBlockSubType.WeaponSlotType2, 1.0f * bossSpeedScalar));
                }

            } else if (phaseNumber == 1) {

                const float bossSpeedScalar                   = 2.0f;
                float timeDelay                               = 1.75f;

                // Phase 1 adds a random mortar from WeaponSlotType1 on segments with remainder 1
                // mod 3, 1.75 + 0.4 after runTime.
                if ((segmentRunNumber % 3 == 1)) {
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Mortar, runTime + timeDelay + 0.4f, timeDelay, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.Random, SBBossOwnedBlockSubType.WeaponSlotType1, 1.0f * bossSpeedScalar));
                }
                if ((segmentRunNumber % 3 == 2 || isFirstRunOfNewPhase)) {
                    timeDelay                           = 3.0f; // to be launched next round
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Laser,   runTime + timeDelay + 0.4f,    timeDelay, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.Random, SBBossOwnedBlockSubType.WeaponSlotType2, 1.0f * bossSpeedScalar));
                }

            } else if (phaseNumber == 2) {

                const float bossSpeedScalar                   = 2.0f;
                float timeDelay                               = 1.75f;

                // Phases 2 and 3 add a paddle-aimed missile from WeaponSlotType0 on remainder 0,
                // and phase 3 also adds the slot 1 mortar on remainder 1; none of their branches
                // test isFirstRunOfNewPhase.
                if ((segmentRunNumber % 3 == 0)) {
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Missile, runTime + 1.5f, 1.5f, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.AimToHitPaddle, SBBossOwnedBlockSubType.WeaponSlotType0, 1.0f * bossSpeedScalar));
                }

                if ((segmentRunNumber % 3 == 2)) {
                    timeDelay                                   = 3.0f; // to be launched next round
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Laser,   runTime + timeDelay + 0.4f,    timeDelay, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.Random, SBBossOwnedBlockSubType.WeaponSlotType2, 1.0f * bossSpeedScalar));
                }

            } else if (phaseNumber == 3) {

                const float bossSpeedScalar                   = 2.0f;
                float timeDelay                               = 1.50f;

                if ((segmentRunNumber % 3 == 0)) {
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Missile, runTime + 1.5f, 1.5f, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.AimToHitPaddle, SBBossOwnedBlockSubType.WeaponSlotType0, 1.0f * bossSpeedScalar));
                }
                if ((segmentRunNumber % 3 == 1)) {
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Mortar, runTime + timeDelay + 0.4f, timeDelay, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.Random, SBBossOwnedBlockSubType.WeaponSlotType1, 1.0f * bossSpeedScalar));
                }
                if ((segmentRunNumber % 3 == 2)) {
                    timeDelay                                   = 3.0f; // to be launched next round
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Laser,   runTime + timeDelay + 0.4f,    timeDelay, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.Random, SBBossOwnedBlockSubType.WeaponSlotType2, 1.0f * bossSpeedScalar));
                }
            } else {
                // Phases above 3 double phase 3's missiles (0.1 apart) and mortars (0.2 apart),
                // and shorten the mortar delay to 1.25.
                const float bossSpeedScalar                   = 2.0f;
                float timeDelay                               = 1.25f;

                if ((segmentRunNumber % 3 == 0)) {
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Missile, runTime + 1.5f, 1.5f, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.AimToHitPaddle, SBBossOwnedBlockSubType.WeaponSlotType0, 1.0f * bossSpeedScalar));
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Missile, runTime + 1.6f, 1.5f, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.AimToHitPaddle, SBBossOwnedBlockSubType.WeaponSlotType0, 1.0f * bossSpeedScalar));
                }

                if ((segmentRunNumber % 3 == 1)) {
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Mortar, runTime + timeDelay + 0.4f, timeDelay, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.Random, SBBossOwnedBlockSubType.WeaponSlotType1, 1.0f * bossSpeedScalar));
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Mortar, runTime + timeDelay + 0.6f, timeDelay, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.Random, SBBossOwnedBlockSubType.WeaponSlotType1, 1.0f * bossSpeedScalar));
                }

                if ((segmentRunNumber % 3 == 2)) {
                    timeDelay                                   = 3.0f; // to be launched next round
                    nextFiringInfos.Add(new SBBossWeaponLaunchInfo(SBBossWeaponLaunchType.Laser,   runTime + timeDelay + 0.4f,    timeDelay, SBBossWeaponLaunchInfo.SBBossWeaponTargettingType.Random, SBBossOwnedBlockSubType.WeaponSlotType2, 1.0f * bossSpeedScalar));
                }
            }

        } // endif
    }

    #endregion
}
