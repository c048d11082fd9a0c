/*
 * Runs a boss built from block clusters. AddCluster registers the clusters,
 * LevelFinishedPopulating indexes them by attacking phase, and an intro coroutine chain flies the
 * boss in and pulls waiting blocks onto the first phase's blocks. While attacking, Update drives a
 * sine sweep, paddle tracking and the firing controller from shared scalable clocks, and hits
 * lower health until CheckAttackingPhase swaps in the next phase's clusters. Death either explodes
 * the remaining blocks and hands off to a level-set completer, or runs a shorter collapse.
 * PrepareForReset followed by ResetForRetry rewinds the structure for a retry.
 */
using Holoville.HOTween.Plugins;
using Holoville.HOTween;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Relies on members it does not declare, such as GameplayContext, IsAlive, IsDead,
/// GameAreaPosition and PerformMethodAfterDelay. bossState decides which per-frame and collision
/// paths run.
/// </summary>
public class SBBossController : SBGameplayObjectController
{
    /// <summary>
    /// Length of the boss-wide flash on each accepted hit. The phase-switch pause is compared
    /// against it to decide whether matched blocks get an extra flash.
    /// </summary>
    private const float kPhaseSwitchFlashDuration = 0.4f;
    /// <summary>
    /// Length of the first death reaction. It sets the block and mesh flashes, the death audio, and
    /// the window in which TimeValue slows to a stop while Dying.
    /// </summary>
    private const float kDeathFirstReactionDuration = 1.0f;
    
    public SBBossLifeForceEffectController LifeForceEmitterController;
    public SBBossMeshVisualController MeshVisualController;
    public SBBossAudioController AudioController;
    
    /// <summary>
    /// Created in InitWithModel. PrepareBlocksForPhase, phase changes and death all call into it,
    /// so InitWithModel must run before LevelFinishedPopulating.
    /// </summary>
    SBBossFiringController FiringController;
    
    /// <summary>
    /// Indexed by phase number. AddCluster pads it with nulls so main clusters may arrive in any
    /// order, and the verify step expects exactly one non-null entry per attacking phase.
    /// </summary>
    List<GameObject> allBossPhaseMainClusters = new List<GameObject>();
    /// <summary>
    /// Filled in arrival order by AddCluster. VerifyAndPrepMultiClusterPhaseStructure then reorders
    /// it so that index i holds the field cluster nested under main cluster i.
    /// </summary>
    List<GameObject> allBossFieldPhaseClusters = new List<GameObject>();
    /// <summary>
    /// For each phase, the block controllers of that phase's main cluster, with placeholder
    /// reference blocks taken out.
    /// </summary>
    List<List<SBBlockController>> allMainBlocksByPhase = new List<List<SBBlockController>>();
    /// <summary>
    /// For each phase, that phase's field blocks followed by the same main blocks. Death, drift,
    /// collapse and phase-switch matching all walk this list.
    /// </summary>
    List<List<SBBlockController>> allMainAndFieldBlocksByPhase = new List<List<SBBlockController>>();
    
    /// <summary>
    /// Movement controllers for each main cluster. They are gathered once, and
    /// PrepareBlocksForPhase points each phase's controllers at TimeValueForDynamics.
    /// </summary>
    List<List<SBGameObjectMovementController>> allBossPhaseMainBlocksDynamics = new List<List<SBGameObjectMovementController>>();
    /// <summary>
    /// Movement controllers inside the waiting cluster. They run on the dynamics clock only for the
    /// non-quick intro.
    /// </summary>
    List<SBGameObjectMovementController> allWaitingBlocksDynamics;
    
    public GameObject WindZoneForRearEdge;
    public ProFlare missileFireProflarePrefab;
    public ProFlare mortarFireProflarePrefab;
    public ProFlare laserFireProflarePrefab;
    
    /// <summary>
    /// A copy of phase 0's main blocks without placeholders, possibly sorted back to front. Entry i
    /// pairs with WaitingClusterBlocks[i] for the whole build-up animation.
    /// </summary>
    List<SBBlockController> FirstPhaseMainAndFieldClusterBlocks;
    /// <summary>
    /// Waiting blocks matched one to one with FirstPhaseMainAndFieldClusterBlocks. If any match
    /// fails it is left empty, and the count checks in the build-up then skip every block move.
    /// </summary>
    List<SBBlockController> WaitingClusterBlocks;
    
    public ParticleSystem BlockParticlePrefab;
    public SBBonusVisualEffectController BallLaunchTrailEffectPrefab;
    public SFParticleSystemSet RearBoundsEffectPrefab;
    SFParticleSystemSet rearBoundsEffectEmitter;
    public ParticleSystem ImpactEmitterMedium;
    /// <summary>
    /// Set to the first placeholder found in phase 0 unless already assigned. Its scale sizes the
    /// box collider and the mesh, and SizeScalar falls back to 1.3 when it is null.
    /// </summary>
    public SBBlockController placeholderReferenceBlock;
    
    /// <summary>
    /// Drives the anger in/out during the intro and later the block build-up. Update ticks it only
    /// while Initializing or Resetting, and FinishIntroSequence clears it.
    /// </summary>
    private SFAnimatedValueDelegated blockIntroAnimationValue;
    /// <summary>
    /// Core clock behind TimeValue, the AI sweep and the firing timing. Its scalar is animated from
    /// 0 to 1 each time a fight starts or resumes.
    /// </summary>
    SFIndependentScalableTimeValue coreTimeValue = new SFIndependentScalableTimeValue(4.0f);
    /// <summary>
    /// Clock handed to block movement controllers. Its scalar drops to 0 on death and at a phase
    /// change, which freezes block dynamics until the new phase sets it again.
    /// </summary>
    SFIndependentScalableTimeValue dynamicsTimeValue = new SFIndependentScalableTimeValue(2.0f);
    /// <summary>
    /// Field clusters are lowered by this amount and basePosition is raised by it, so the boss sits
    /// this high above its field blocks.
    /// </summary>
    float HeightOffset = 0.5f;
    
    public GameObject WaitingCluster { get; private set; }
    /// <summary>
    /// Zero-based index into every per-phase list. CheckAttackingPhase raises it and
    /// co_BeginRetryReset sets it back to 0.
    /// </summary>
    public int AttackingPhaseNumber { get; private set; }
    
    SBBossState _bossState;
    /// <summary>
    /// The life-force emitter is told before the field is written, so during that call _bossState
    /// still holds the previous state.
    /// </summary>
    SBBossState bossState
    {
        get { return _bossState; }
        set
        {
            LifeForceEmitterController.BossWillChangeToState(value);
            _bossState = value;
        }
    }
    
    /// <summary>
    /// True from the start of co_BeginPhaseChange until the new phase is in place. While set,
    /// collisions are ignored, the boss stops sweeping and firing, and replacement balls are not
    /// launched.
    /// </summary>
    public bool isSwitchingBetweenPhases { get; private set; }
    
    public override SBGameplayObjectType GameplayObjectType { get { return SBGameplayObjectType.Boss; } }
    
    public SBEnemyBossModel BossModel { get; set; }
    
    /// <summary>
    /// Kept by PrepareForReset so that co_BeginRetryReset can still animate the old main cluster
    /// after the per-phase lists are cleared and rebuilt.
    /// </summary>
    public GameObject MainBossClusterPriorToReset { get; private set; }
    public GameObject WaitingClusterPriorToReset { get; private set; }
    
    /// <summary>
    /// Holds the values added through AddAnimatedValue. Update ticks the set in every state.
    /// </summary>
    SFAnimatedValueSet animatedValueSet = new SFAnimatedValueSet();

    /// <summary>
    /// Core time at which the current fight began. Outside Dying, TimeValue is measured from this
    /// stamp.
    /// </summary>
    float beginFightTimestamp;
    /// <summary>
    /// deathTimestamp is the core time at death. deathSlowDownTimeValue starts at the fight time
    /// value and is what TimeValue returns while Dying.
    /// </summary>
    float deathTimestamp;
    float deathSlowDownTimeValue;
    
    /// <summary>
    /// True while the boss glides to the firing start after a phase switch. This lets UpdateAI keep
    /// it facing the paddle even though isSwitchingBetweenPhases is still set.
    /// </summary>
    bool isMovingToFiringPositionFromPhaseSwitch;
    
    /// <summary>
    /// Sum of accepted hits. Each one adds exactly 1, whatever damage the caller passed in.
    /// </summary>
    float damageTaken;
    /// <summary>
    /// Anchor position for the fight. The AI and the retry only ever replace its x.
    /// </summary>
    Vector3 basePosition;
    
    /// <summary>
    /// Makes the full intro run once. Retries enter at co_PerformFinalIntroPhase instead.
    /// </summary>
    bool haveDoneIntroSequence;
    
    SFAnimatedValue finalDeathSequenceValAnimator;
    /// <summary>
    /// Ids of main blocks that were dead in the phase active at reset. The retry hides these blocks
    /// instead of shrinking them.
    /// </summary>
    List<int> blockIdsOfPreviousActivePhaseDestroyedBlocks = new List<int>(40);
    
    /// <summary>
    /// Added to TimeValue for the AI. It is set during a phase change so the sweep restarts from
    /// the firing start position, and cleared on retry.
    /// </summary>
    float aiTimeValOffset;
    
    /// <summary>
    /// Where the boss was when it began gliding to the firing start after a phase switch.
    /// </summary>
    Vector3 phaseSwitchStartFromLocalPosition;
    /// <summary>
    /// New-phase blocks that respawn from nothing during a phase switch.
    /// </summary>
    List<SBBlockController> blocksToReviveDuringPhaseSwitch = new List<SBBlockController>();
    /// <summary>
    /// Live old-phase blocks with no match in the new phase. They animate out during the switch.
    /// </summary>
    List<SBBlockController> blocksToAnimateOutDuringPhaseSwitch = new List<SBBlockController>();
    /// <summary>
    /// New-phase blocks that take over a matching old-phase block's position and hitpoints.
    /// </summary>
    List<SBBlockController> blocksToAnimateHitpointsDuringPhaseSwitch = new List<SBBlockController>();
    
    /// <summary>
    /// Last segment time value. It is kept so each frame can pass the increment to the firing
    /// controller.
    /// </summary>
    float previousTimeVal;
    /// <summary>
    /// Integer part of the last segment value. A change marks the start of a new run.
    /// </summary>
    int previousAIMovementSegRunNum;
    
    private void Awake() {
    }
    
    // Use this for initialization
    void Start()
    {
    }
    
    // Update is called once per frame
    void Update()
    {
        // Nothing below can run without a context, so the component disables itself. It has to be
        // re-enabled once the context exists.
        if (GameplayContext == null)
        {
            SFDebug.LogWarning("No gameplay context, disabling");
            enabled = false;
            return;
        }
        
        // While idle, the reveal is pinned to 0 every frame so the life force stays hidden until
        // the intro animates it.
        if (bossState == SBBossState.Idle)
        {
            LifeForceEmitterController.SetInitialRevealPercentage(0);
        }
        
        // Animated values tick in every state, including Dying and Resetting, so sequences queued
        // with AddAnimatedValue keep running through death and retries.
        animatedValueSet.Update();
        // Keeps the life-force effect following the boss's local position in its parent.
        LifeForceEmitterController.BossMovedToLocalPositionInTransform(transform.localPosition, transform.parent);
        
        // Both clocks advance by the gameplay delta, and each clock's own scalar decides how much
        // of it counts.
        coreTimeValue.UpdateWithTimeDelta(SFTime.gameplayDeltaTime);
        dynamicsTimeValue.UpdateWithTimeDelta(SFTime.gameplayDeltaTime);
        
        if (bossState == SBBossState.Attacking)
        {
            // The AI runs before the phase check. A switch that starts this frame therefore takes
            // effect on the next frame's movement.
            UpdateAI();
            
            // Runs every attacking frame. SwitchToAttackingPhase raises AttackingPhaseNumber right
            // away, so the next frame already compares health against the next phase's threshold.
            CheckAttackingPhase();
            if (isSwitchingBetweenPhases) { UpdatePhaseChanging(); }
        }
        else if (bossState == SBBossState.Dying)
        {
            // nada...
            if (finalDeathSequenceValAnimator != null)
            {
                // Set only by co_StartDeathSequenceRoutine, which ticks it here while the
                // remaining blocks explode.
                finalDeathSequenceValAnimator.Update();
            }
        }
        else if (bossState == SBBossState.Initializing)
        {
            if (blockIntroAnimationValue != null)
            {
                // During the intro this animator first drives anger in and out, and later the
                // block build-up.
                blockIntroAnimationValue.Update();
            }
            // Held at full every frame of the intro, so the bar starts full once
            // SetupBossHealthBar shows it.
            GameplayContext.GameAreaController.UIController.ResetBossBarToFull();
        }
        else if (bossState == SBBossState.Resetting)
        {
            if (blockIntroAnimationValue != null)
            {
                // During a retry the same build-up animator moves the waiting blocks back into
                // place.
                blockIntroAnimationValue.Update();
            }
        }
    }
    
    /// <summary>
    /// Forces gameplay time so the value pauses with gameplay. It returns the value so a caller can
    /// keep a handle, as co_PerformFinalIntroPhase does to end an animation early.
    /// </summary>
    public SFAnimatedValue AddAnimatedValue(SFAnimatedValue animatedVal)
    {
        animatedVal.TimeType = SFTimeType.Gameplay;
        
        animatedValueSet.AddAnimatedValue(animatedVal);
        
        return animatedVal;
    }
    
    /// <summary>
    /// Must be called before LevelFinishedPopulating, because it creates FiringController.
    /// </summary>
    public void InitWithModel(SBEnemyBossModel bossModel)
    {
        BossModel = bossModel;
        
        MeshVisualController.SetupWithModel(bossModel);
        LifeForceEmitterController.SetMainParticlesColor(bossModel.ParticleVisualsColor);
        
        FiringController = new SBBossFiringController(this);
        
        // An invalid model is only logged. Setup continues with it, and later code divides or
        // indexes by these fields.
        if (bossModel.HealthHitpoints <= 0 ||
            bossModel.HealthBarLength <= 0 ||
            bossModel.NumberOfAttackingPhases == 0 ||
            bossModel.BossType == SBEnemyBossType.None)
        {
            Debug.LogError("Recieved invalid model: " +
                bossModel.HealthHitpoints + " | " +
                bossModel.HealthBarLength + " | " +
                bossModel.NumberOfAttackingPhases + " | " +
                bossModel.BossType);
        }
    }
    
    /// <summary>
    /// Registers one cluster by role. The waiting cluster is stored and shown, field clusters are
    /// appended in arrival order, and main clusters go to their phase slot. A main cluster is
    /// parented to the boss and then hidden.
    /// </summary>
    public void AddCluster(GameObject cluster, SBBossSubClusterType bossSubClusterType)
    {
        if (bossSubClusterType == SBBossSubClusterType.WaitingBossBlocks)
        {
            if (WaitingCluster != null)
            {
                // A second waiting cluster is reported, but the next lines still replace the first
                // one.
                SFDebug.Assert("WaitingCluster is begin set a second time!");
            }
            
            WaitingCluster = cluster;
            WaitingCluster.SetActive(true);
        }
        else if (bossSubClusterType == SBBossSubClusterType.FieldBossBlocks)
        {
            allBossFieldPhaseClusters.Add(cluster);
        }
        // new style
        else if (bossSubClusterType == SBBossSubClusterType.MainBossBlocks ||
                (bossSubClusterType >= SBBossSubClusterType.MainBossBlocks2 && bossSubClusterType <= SBBossSubClusterType.MainBossBlocks9))
        {
            // MainBossBlocks maps to phase 0, and MainBossBlocks2 through MainBossBlocks9 map to 1
            // through 8. For example, MainBossBlocks5 gives 5 - 2 + 1 = 4.
            int bossPhaseIndex = bossSubClusterType == SBBossSubClusterType.MainBossBlocks ? 0 : bossSubClusterType - SBBossSubClusterType.MainBossBlocks2 + 1;
            // Pads with nulls so a later phase can arrive first. For example, index 3 on an empty
            // list adds four nulls before assignment.
            while (bossPhaseIndex >= allBossPhaseMainClusters.Count)
            {
                allBossPhaseMainClusters.Add(null);
            }
            
            // A duplicate phase index is only logged, and the new cluster then overwrites the old
            // one.
            if (allBossPhaseMainClusters[bossPhaseIndex] != null)
            {
                Debug.LogError("all foo barred, this.allBossPhaseMainClusters[" + bossPhaseIndex + "] is not null", allBossPhaseMainClusters[bossPhaseIndex]);
            }
            
            cluster.transform.parent = transform;
            cluster.transform.localPosition = Vector3.zero;
            // Main clusters sit at the boss origin turned 180 degrees about y.
            // RestoreMainBlockClusterInBossTransform uses the same pose.
            cluster.transform.localRotation = Quaternion.Euler(0, 180, 0);
            
            allBossPhaseMainClusters[bossPhaseIndex] = cluster;
            
            // Hides the cluster and moves it under gameObjectsParent until its phase becomes
            // active.
            SetMainBlockClusterIndexToGameObjectActive(bossPhaseIndex, false);
        }
        else
        {
            Debug.LogWarning("Unknown boss cluster sub type: " + bossSubClusterType);
        }
    }
    
    /// <summary>
    /// Must run once after every AddCluster call. It checks there is one main and one field cluster
    /// per phase, gathers movement controllers, pairs field clusters with their main cluster, and
    /// builds the per-phase block lists. Problems are logged, not thrown, and later indexing
    /// assumes the counts match.
    /// </summary>
    private void VerifyAndPrepMultiClusterPhaseStructure()
    {
        // Verify arrays are proper length //
        
        if (allBossPhaseMainClusters.Count != BossModel.NumberOfAttackingPhases)
        {
            Debug.LogError("this.allBossPhaseMainClusters.Count != this.BossModel.NumberOfAttackingPhases, " + allBossPhaseMainClusters.Count + " != " + BossModel.NumberOfAttackingPhases);
        }
        if (allBossFieldPhaseClusters.Count != BossModel.NumberOfAttackingPhases)
        {
            Debug.LogError("this.allBossFieldPhaseClusters.Count != this.BossModel.NumberOfAttackingPhases, " + allBossFieldPhaseClusters.Count + " != " + BossModel.NumberOfAttackingPhases);
        }
        
        // Verify all arrays are populated //
        
        for (int i = 0; i < BossModel.NumberOfAttackingPhases; i++)
        {
            if (allBossPhaseMainClusters[i] == null)
            {
                Debug.LogError("this.allBossPhaseMainClusters[" + i + "] is null");
            }
            if (allBossFieldPhaseClusters[i] == null)
            {
                Debug.LogError("this.allBossFieldPhaseClusters[" + i + "] is null");
            }
        }
        
        // Verify each field is unique //
        
        for (int i = 0; i < BossModel.NumberOfAttackingPhases; i++)
        {
            for (int j = 0; j < BossModel.NumberOfAttackingPhases; j++)
            {
                // Every pair is checked in both orders, so one duplicate logs two errors.
                if (i != j && allBossFieldPhaseClusters[i] == allBossFieldPhaseClusters[j])
                {
                    Debug.LogError("allBossFieldPhaseClusters[" + i + "] is equal to allBossFieldPhaseClusters[" + j + "]", allBossFieldPhaseClusters[i]);
                }
            }
        }
        
        // Verify dynamics built
        if (allBossPhaseMainBlocksDynamics.Count == 0)
        {
            // Only filled while the list is empty. PrepareForReset does not clear it, so after a
            // retry the controllers gathered on the first build are reused.
            for (int i = 0; i < allBossPhaseMainClusters.Count; i++)
            {
                allBossPhaseMainBlocksDynamics.Add(GameplayContext.GameAreaController.AllDynamicMovementControllersWithinCluster(allBossPhaseMainClusters[i]));
            }
            
            allWaitingBlocksDynamics = GameplayContext.GameAreaController.AllDynamicMovementControllersWithinCluster(WaitingCluster);
        }
        
        // Make sure that Main Boss Blocks match Field Boss Blocks by phase number //
       
        var oldBossFieldPhaseClusters = new List<GameObject>(allBossFieldPhaseClusters);
        // Each field cluster moves to the index of the main cluster it is nested under. With main
        // [A, B] and fields arriving as [field under B, field under A], the result is [field under
        // A, field under B]. A field nested under no main cluster leaves its slot unchanged.
        for (int i = 0; i < BossModel.NumberOfAttackingPhases; i++)
        {
            for (int j = 0; j < BossModel.NumberOfAttackingPhases; j++)
            {
                if (oldBossFieldPhaseClusters[i].transform.IsChildOf(allBossPhaseMainClusters[j].transform))
                {
                    allBossFieldPhaseClusters[j] = oldBossFieldPhaseClusters[i];
                }
            }
        }
        
        // After reordering, a field at index i must be nested under main cluster i. Otherwise
        // field and main blocks would be combined for the wrong phase.
        for (int i = 0; i < BossModel.NumberOfAttackingPhases; i++)
        {
            if (!allBossFieldPhaseClusters[i].transform.IsChildOf(allBossPhaseMainClusters[i].transform))
            {
                Debug.LogError("Field at index: " + i + " is not child of main boss at same index", allBossFieldPhaseClusters[i]);
            }
        }
        
        // Build array of all block controllers for each phase //
        
        if (allMainBlocksByPhase.Count > 0 || allMainAndFieldBlocksByPhase.Count > 0)
        {
            // Only logged. The loop below still appends, which would shift phase indexes if the
            // lists were not empty.
            Debug.LogError("this.allMainBlocksByPhase or this.allMainAndFieldBlocksByPhase still has blocks, this.allMainBlocksByPhase.Count: " + allMainBlocksByPhase.Count + " this.allMainAndFieldBlocksByPhase.Count: " + allMainAndFieldBlocksByPhase.Count);
        }
        for (int i = 0; i < BossModel.NumberOfAttackingPhases; i++)
        {
            List<SBBlockController> mainPhaseBlocks = GameplayContext.GameAreaController.AllBlockControllersInCluster(allBossPhaseMainClusters[i]);
            // Walks backwards so RemoveAt never shifts a block that has not been visited yet.
            for (int blockNum = mainPhaseBlocks.Count - 1; blockNum >= 0; blockNum--)
            {
                SBBlockController blk = mainPhaseBlocks[blockNum];
                if (blk.BlockType == SBBlockType.BossOwned &&
                    blk.BlockTypeBossOwnedSubType == SBBossOwnedBlockSubType.BossPlaceholderReference)
                {
                    // Placeholders are hidden and removed from gameplay lists. The first one in
                    // phase 0 sizes the boss.
                    EncounteredBossPlaceHolderBlock(blk, i);
                    mainPhaseBlocks[blockNum].gameObject.SetActive(false);
                    mainPhaseBlocks.RemoveAt(blockNum);
                }
            }
            allMainBlocksByPhase.Add(mainPhaseBlocks);
            
            if (i == 0)
            {
                // A separate copy, so sorting it for the build-up leaves allMainBlocksByPhase[0]
                // in cluster order.
                FirstPhaseMainAndFieldClusterBlocks = new List<SBBlockController>(mainPhaseBlocks.ToArray());
            }
            
            // Field blocks come first and the phase's main blocks are appended after them.
            List<SBBlockController> allMainAndFieldPhaseBlocks = GameplayContext.GameAreaController.AllBlockControllersInCluster(allBossFieldPhaseClusters[i]);
            allMainAndFieldPhaseBlocks.AddRange(mainPhaseBlocks);
            allMainAndFieldBlocksByPhase.Add(allMainAndFieldPhaseBlocks);
        }
    }
    
    private void EncounteredBossPlaceHolderBlock(SBBlockController bossPlaceholderBlock, int phaseNum)
    {
        // Only the first placeholder in phase 0 is kept. Later ones and those from other phases
        // are ignored.
        if (phaseNum == 0 && placeholderReferenceBlock == null)
        {
            placeholderReferenceBlock = bossPlaceholderBlock;
        }
    }
    
    public void LevelFinishedPopulating()
    {
        // Verification must come first, because InitializeBossStructure reads the block lists and
        // controllers it builds.
        VerifyAndPrepMultiClusterPhaseStructure();
        
        if (WaitingCluster != null && allBossPhaseMainClusters.Count > 0)
        {
            InitializeBossStructure();
        }
        else
        {
            // Without a waiting cluster or any main cluster the boss is left unbuilt and only an
            // error is logged.
            Debug.LogError("Can't initalize boss structure, waitingCluster: " + WaitingCluster + " this.allBossPhaseMainClusters.Count: " + allBossPhaseMainClusters.Count);
        }
    }
    
    /// <summary>
    /// Prepares phase 0 and the waiting blocks for the build-up. It sizes the boss, optionally
    /// sorts the build order, pairs each main block with a look-alike waiting block, then either
    /// scatters the waiting blocks or sets them drifting. Unless resetting, it also poses the boss
    /// for the intro.
    /// </summary>
    private void InitializeBossStructure()
    {
        if (placeholderReferenceBlock != null)
        {
            // The collider takes the placeholder's full scale, and the mesh takes 85% of it.
            GetComponent<BoxCollider>().size = placeholderReferenceBlock.BlockModel.Scale;
            MeshVisualController.fullSizeScale = placeholderReferenceBlock.BlockModel.Scale * 0.85f;
        }
        else
        {
            Debug.LogWarning("this.placeholderReferenceBlock is null");
        }
        
        for (int i = 0; i < allBossFieldPhaseClusters.Count; i++)
        {
            // Lowers each field cluster by HeightOffset along its own up axis, because Translate
            // with three floats works in local space.
            allBossFieldPhaseClusters[i].transform.Translate(0, -HeightOffset, 0);
        }
        
        // A point at mid depth on the field axis. It is used only as the reference for the
        // back-to-front sort.
        Vector3 bossPosition = new Vector3(0, 0, GameplayContext.GameAreaController.FieldDepth * 0.5f);
        
        if (BossModel.BuildUpAnimationType == SBBossBlockBuildUpAnimationType.SortedBackToFront)
        {
            // Sorts by descending squared distance from that point, so the farthest blocks come
            // first. The build-up moves blocks in list order, so far blocks arrive first.
            FirstPhaseMainAndFieldClusterBlocks.Sort(delegate(SBBlockController blkA, SBBlockController blkB)
            {
                float dissA = Vector3.SqrMagnitude(blkA.GameAreaPosition() - bossPosition);
                float dissB = Vector3.SqrMagnitude(blkB.GameAreaPosition() - bossPosition);
                
                if (dissA > dissB) { return -1; }
                else if (dissA < dissB) { return 1; }
                else { return 0; }
            });
        }
        
        // Registers phase 0's weapon-slot blocks with the firing controller and puts its dynamics
        // on the dynamics clock.
        PrepareBlocksForPhase(0);
        
        WaitingClusterBlocks = new List<SBBlockController>();
        List<SBBlockController> allWaitingBlocks = GameplayContext.GameAreaController.AllBlockControllersInCluster(WaitingCluster);
        
        // Pairing only happens when the counts match. Otherwise WaitingClusterBlocks stays empty.
        if (allWaitingBlocks.Count == FirstPhaseMainAndFieldClusterBlocks.Count)
        {
            for (int i = 0; i < FirstPhaseMainAndFieldClusterBlocks.Count; i++)
            {
                SBBlockController mainPhaseBlock = FirstPhaseMainAndFieldClusterBlocks[i];
                bool foundSimilarBlock = false;
                
                for (int j = 0; j < allWaitingBlocks.Count; j++)
                {
                    SBBlockController waitClusterBlock = allWaitingBlocks[j];
                    // The Contains check and the Remove together keep any waiting block from being
                    // paired twice. Copying the glow seed makes the main block glow in step with
                    // the block that flew in.
                    if (!WaitingClusterBlocks.Contains(waitClusterBlock) && mainPhaseBlock.IsVisuallyIdenticalToBlock(waitClusterBlock, true))
                    {
                        foundSimilarBlock = true;
                        WaitingClusterBlocks.Add(waitClusterBlock);
                        allWaitingBlocks.Remove(waitClusterBlock);
                        
                        mainPhaseBlock.glowSeedValue = waitClusterBlock.glowSeedValue;
                        break;
                    }
                }
                
                if (!foundSimilarBlock)
                {
                    // One failed match empties the whole pairing. The count checks in the build-up
                    // then skip all block moves.
                    Debug.LogError("Couldn't find similar block for index " + i, mainPhaseBlock);
                    this.WaitingClusterBlocks = new List<SBBlockController>();
                    break;
                }
            }
        }
        else
        {
            Debug.LogError("Waiting blocks don't equal main cluster blocks. this.FirstPhaseMainAndFieldClusterBlocks.Count:" + FirstPhaseMainAndFieldClusterBlocks.Count + " this.FirstPhaseMainAndFieldClusterBlocks.Count " + FirstPhaseMainAndFieldClusterBlocks.Count + " allWaitingBlocks.Count " + allWaitingBlocks.Count);
        }
        
        // Waiting dynamics are stopped first. The non-quick branch below turns its controllers
        // back on.
        GameplayContext.GameAreaController.DisableAllDynamicsInCluster(WaitingCluster);
        
        // Reseeds the shared random generator with a fixed value, so the random values drawn below
        // repeat from run to run.
        SFMath.SetRandomSeed(394445757);
        
        if (BossModel.IntroAnimationType == SBBossIntroAnimationType.QuickSetup)
        {
            // Quick setup scatters the waiting blocks 6 units below the game area. x is random
            // within half the field width each side, and forward is random between 15% and 40% of
            // the depth. For example, width 10 and depth 20 give x in [-5, 5] and forward in [3,
            // 8].
            for (int i = 0; i < WaitingClusterBlocks.Count; i++)
            {
                SBBlockController wBlock = WaitingClusterBlocks[i];
                if (wBlock != null)
                {
                    // Collider and dynamics are off, so scattered blocks do not collide or drift
                    // before the build-up.
                    wBlock.BlockGameObject.GetComponent<Collider>().enabled = false;
                    wBlock.DisableAllDynamics();
                }
                
                WaitingClusterBlocks[i].transform.rotation = GameplayContext.GameAreaController.transform.rotation;
                WaitingClusterBlocks[i].transform.position = GameplayContext.GameAreaController.transform.position +
                    (GameplayContext.GameAreaController.transform.up * -6.0f) +
                    (GameplayContext.GameAreaController.transform.right * SFMath.RandomWithinRange(-GameplayContext.GameAreaController.FieldWidth * 0.5f, GameplayContext.GameAreaController.FieldWidth * 0.5f)) +
                    (GameplayContext.GameAreaController.transform.forward * SFMath.RandomWithinRange(GameplayContext.GameAreaController.FieldDepth * 0.15f, GameplayContext.GameAreaController.FieldDepth * 0.4f));
                
                // Blocks start at zero scale. AnimateBlocksIntoPlaceAtPercentage grows them to
                // full size early in each block's window.
                WaitingClusterBlocks[i].transform.localScale = Vector3.zero;
            }
        }
        else
        {
            // The normal intro keeps the waiting blocks moving under their movement controllers,
            // driven by the dynamics clock.
            List<SBGameObjectMovementController> waitBlkDynamics = allWaitingBlocksDynamics;
            for (int i = 0; i < waitBlkDynamics.Count; i++)
            {
                SBGameObjectMovementController dyn = waitBlkDynamics[i];
                dyn.BaseTimeValueMethod = TimeValueForDynamics;
                dyn.enabled = true;
            }
        }

        // During a retry the state is Resetting and co_BeginRetryReset poses the boss itself, so
        // the intro setup is skipped.
        if (bossState != SBBossState.Resetting)
        {
            SetupForIntroSequence();
        }
    }
    
    public void LevelWillBegin()
    {
        // Starts the intro only on the first call. See haveDoneIntroSequence.
        BeginIntroSequence();
    }
    
    public bool IsPerformingIntro()
    {
        return bossState == SBBossState.Initializing;
    }
    
    private void SetupForIntroSequence()
    {
        // Going through the property also tells the life-force emitter about the new state.
        bossState = SBBossState.Initializing;
        
        // The fight anchor is HeightOffset up and just short of mid depth, shifted by the model's
        // depth offset. For example, depth 20 and offset 0 give (0, 0.5, 9.5).
        basePosition = new Vector3(0, HeightOffset, GameplayContext.GameAreaController.FieldDepth / 2 - 0.5f + BossModel.DepthOffset);
        
        // Starts half its own size below the origin and pitched 270 degrees on x, so the intro can
        // rise and turn it into view.
        transform.localPosition = new Vector3(0f, -SizeScalar() / 2, 0f);
        transform.localRotation = Quaternion.Euler(270, 180, 0);
        
        LifeForceEmitterController.SetupForIntroSequence();
        
        MeshVisualController.SetInitialRevealPercentage(0);
        MeshVisualController.SetupLayersForPreIntro();
    }
    
    /// <summary>
    /// Guarded so the intro coroutine can only be started once per boss.
    /// </summary>
    private void BeginIntroSequence()
    {
        if (!haveDoneIntroSequence)
        {
            haveDoneIntroSequence = true;
            
            SetupForIntroSequence();
            
            StartCoroutine(StartIntroSequence());
        }
    }
    
    /// <summary>
    /// Runs the intro. Quick setup only morphs the mesh in. Otherwise the boss rises and tilts,
    /// reveals its mesh, life force and eye, blinks twice and plays an anger pulse. Both paths then
    /// fly the boss to basePosition and start the block build-up.
    /// </summary>
    IEnumerator StartIntroSequence()
    {
        MeshVisualController.SetupLayersForIntroStart();
        
        if (BossModel.IntroAnimationType == SBBossIntroAnimationType.QuickSetup)
        {
            MeshVisualController.SetupForMorphingIn();
            MeshVisualController.SetMorphAnimateIn(1.0f);
        }
        else
        {
            // Rise duration, 2 seconds, since MiscDebugScalar returns 1.
            float step1Duration = 2.0f * MiscDebugScalar(0, "step1");
            
            AudioController.PlayRevealAudio();
            
            // Rises to (0, 2, -0.7) and pitches 10 degrees on x over the full step.
            HOTween.To(transform, step1Duration, new TweenParms()
                .Prop("localPosition", new Vector3(0, 2, -0.7f))
                .Prop("localRotation", Quaternion.Euler(10, 180, 0))
                .Ease(EaseType.EaseInOutCubic));
            
            MeshVisualController.SetupForMorphingIn();
            
            // The mesh morph starts 0.5 s into the rise and runs 1.5 s, ending with it. The reveal
            // starts at 1 s and also ends with the rise.
            AddAnimatedValue(new SFAnimatedValueDelegated(0, 1, step1Duration - 0.5f, MeshVisualController.SetMorphAnimateIn)
                .AddDelay(0.5f));
            
            AddAnimatedValue(new SFAnimatedValueDelegated(0, 1, step1Duration - 1.0f, SetInitialRevealPercentage)
                .AddDelay(1.0f));
            
            // Waits 1.4 s, so the eye starts to appear 0.6 s before the rise finishes.
            yield return SFTimeController.WaitForSeconds(step1Duration - 0.6f);
            
            float step1point5Duration = 1.2f;
            
            AddAnimatedValue(new SFAnimatedValueDelegated(0, 1, step1point5Duration, SBEaseType.EaseOutQuint,
                MeshVisualController.SetEyeVisible));
            
            yield return SFTimeController.WaitForSeconds(step1point5Duration);
            
            yield return SFTimeController.WaitForSeconds(0.1f);
            
            // Two blinks 0.15 s apart, after a 0.1 s pause once the eye is fully visible.
            MeshVisualController.AnimateBlink();
            
            yield return SFTimeController.WaitForSeconds(0.15f);
            
            MeshVisualController.AnimateBlink();
        
            yield return SFTimeController.WaitForSeconds(0.5f);
        
            // Anger pulse duration, 1.25 seconds.
            float step2Duration = 1.25f * MiscDebugScalar(1, "step2");
            AudioController.PlayFirstAngerAudio();
        
            // The second and third boss types get a larger, faster and denser distortion emitter
            // before the pulse.
            if (BossModel.BossType == SBEnemyBossType.SecondBoss || BossModel.BossType == SBEnemyBossType.ThirdBoss)
            {
                LifeForceEmitterController.AngerDistortionEmitter.startSize *= 1.2f;
                LifeForceEmitterController.AngerDistortionEmitter.startSpeed *= 2;
                LifeForceEmitterController.AngerDistortionEmitter.MultiplyEmissionRateSF(2.0f);
            }
            
            BeginAngerAnimation();
            
            // Update ticks this animator while Initializing, so the anger rises and falls over the
            // pulse. PrepareToStockBlocksIntoPlaceAnimation later replaces it.
            blockIntroAnimationValue = new SFAnimatedValueDelegated(0, 1, step2Duration, SBEaseType.Linear, SFTimeType.Gameplay,
                SetAngerInOutToPercentage);
        
            float step2DurationPassed = 0;
        
            Vector3 startFromPosition = transform.localPosition;
            float moveForwardDist = 0.5f;
            SBEaseType easeType = SBEaseType.EaseInOutSine;
        
            // Moves the boss up to 0.5 units along Vector3.back and back again over the pulse.
            // This loop is timed with Time.deltaTime, not the gameplay clock.
            while (step2DurationPassed < step2Duration)
            {
                float percentage = step2DurationPassed / step2Duration;
                
                transform.localPosition = startFromPosition + (Vector3.back * (SFMath.PercentageFrom0to1Backto0ForPercentage(percentage, easeType) * moveForwardDist));
                
                yield return SFTimeController.WaitForEndOfFrame();
            
                step2DurationPassed += Time.deltaTime;
            }
        }
        
        // Flight to the anchor, 1 second.
        float step3Duration = 1.0f * MiscDebugScalar(2, "step3");
        
        // RearBoundShouldBeATrigger always returns false, so the wind zone is not turned on here.
        if (RearBoundShouldBeATrigger())
        {
            WindZoneForRearEdge.SetActive(true);
        }
         
        AudioController.PlayMoveToBuildUpStopAudio();
        
        // Each of the two turns takes 35% of the flight, 0.35 s.
        float rotateDuration = step3Duration * 0.35f * MiscDebugScalar(6, "step3 rotate");
        float startMoveDelay = 0.15f;
        // A curved path through a point 3 units above the anchor. With the anchor at (0, 0.5, 9.5)
        // the middle point is (0, 3.5, 9.5).
        Vector3[] movePath = new Vector3[] { transform.localPosition,
                                                new Vector3(0, basePosition.y + 3, basePosition.z),
                                                basePosition };
        
        // The move starts 0.15 s late and lasts 0.85 s, so it ends together with the flight.
        HOTween.To(transform, step3Duration - startMoveDelay, new TweenParms()
            .Prop("localPosition", new PlugVector3Path(movePath, EaseType.EaseOutCubic, PathType.Curved))
            .Ease(EaseType.EaseInOutSine).Delay(startMoveDelay));
        
        // First turns to yaw 0 over 0.35 s. The second tween starts at 0.65 s and turns back to
        // yaw 180, facing the field, by the end of the flight.
        HOTween.To(transform, rotateDuration, new TweenParms()
            .Prop("localRotation", Quaternion.Euler(0, 0, 0))
            .Ease(EaseType.EaseInOutSine));
        
        HOTween.To(transform, rotateDuration, new TweenParms()
            .Prop("localRotation", Quaternion.Euler(0, 180, 0))
            .Delay(step3Duration - rotateDuration)
            .Ease(EaseType.EaseInOutSine));
        
        yield return SFTimeController.WaitForSeconds(step3Duration);
        
        // Full-length build-up on the first run. Retries pass 0.75.
        StartCoroutine(co_PerformFinalIntroPhase(1.0f));
    }
    
    /// <summary>
    /// Builds the blocks into place and starts the fight. For example, with a build-up time of 4
    /// and scalar 1: anger rises over 0.67 s, the game area is notified at 3 s, the health bar
    /// appears at 2.68 s, anger falls over 1.32 s, and the fight begins at 4 s plus any quick-setup
    /// anger beat.
    /// </summary>
    IEnumerator co_PerformFinalIntroPhase(float durationScalar, bool isRetry=false)
    {
        float step4Duration = BossModel.BlockBuildUpTime * durationScalar * MiscDebugScalar(3, "step4");
        
        if (RearBoundShouldBeATrigger())
        {
            GameplayContext.GameAreaController.FieldWaveController.EndEmissionForRearBounds();
        }
        
        AudioController.BeginBlockBuildUpRampAudio(step4Duration);
        
        // Replaces blockIntroAnimationValue with the build-up animator, hides the first-phase
        // blocks and shows main cluster 0.
        PrepareToStockBlocksIntoPlaceAnimation(step4Duration);
        
        // The rise takes 0.67 divided by the scalar. A retry at 0.75 therefore rises over about
        // 0.89 s, while its build-up shrinks to 75%.
        SFAnimatedValue angerIncreaseAnimatedVal = new SFAnimatedValueDelegated(0, 1, 0.67f / durationScalar, SetAngerToPercentage);
        AddAnimatedValue(angerIncreaseAnimatedVal);
        
        // Notifies the game area at 75% of the build-up, before this coroutine finishes.
        PerformMethodAfterDelay(new SFUnityNoParameterMethod(NotifyGameAreaControllerOfAboutToBegin), step4Duration * 0.75f);
        
        yield return SFTimeController.WaitForSeconds(step4Duration * 0.67f);
        
        GameplayContext.GameAreaController.UIController.SetupBossHealthBar(this);
        
        float lastPart = step4Duration * 0.33f;
        // Ends the rise before the 1-to-0 fall is added, so only one animator sets the anger from
        // here on.
        angerIncreaseAnimatedVal.Complete(true);
        AddAnimatedValue(new SFAnimatedValueDelegated(1, 0, lastPart, SetAngerToPercentage));
        
        yield return SFTimeController.WaitForSeconds(lastPart);
        
        // The paddle becomes active only after the blocks have settled.
        GameplayContext.GameAreaController.PlayerPaddleController.SetToPaddleState(SBPaddleState.GameAreaActive);
        
        if (rearBoundsEffectEmitter == null)
        {
            rearBoundsEffectEmitter = null;
        }
        else if (!rearBoundsEffectEmitter.FirstParticleSystem.isPlaying)
        {
            rearBoundsEffectEmitter.FirstParticleSystem.Play();
        }
        
        WindZoneForRearEdge.SetActive(false);
        // Field clusters are detached from the boss here, so they stay put while it sweeps.
        SetupNonMainBossContainBlocks();
        
        LifeForceEmitterController.BossWillBeginGameplay();
        
        // Only the first quick-setup run plays the extra anger beat. It multiplies the distortion
        // emitter's size, speed and rate, and a retry skips it.
        if (!isRetry && BossModel.IntroAnimationType == SBBossIntroAnimationType.QuickSetup)
        {
            yield return SFTimeController.WaitForSeconds(0.25f);
            
            AudioController.PlayFirstAngerAudio();
        
            if (BossModel.BossType == SBEnemyBossType.AlphaGalaxyBossPart3)
            {
                LifeForceEmitterController.AngerDistortionEmitter.startSize *= 1.85f;
                LifeForceEmitterController.AngerDistortionEmitter.startSpeed *= 8;
                LifeForceEmitterController.AngerDistortionEmitter.MultiplyEmissionRateSF(4.0f);
            }
            else
            {
                LifeForceEmitterController.AngerDistortionEmitter.startSize *= 1.3f;
                LifeForceEmitterController.AngerDistortionEmitter.startSpeed *= 5;
                LifeForceEmitterController.AngerDistortionEmitter.MultiplyEmissionRateSF(3.0f);
            }
            BeginAngerAnimation();
            
            MeshVisualController.SetAngerPercentage(1.0f);
            
            yield return SFTimeController.WaitForSeconds(0.85f);
            
            EndAngerAnimation();
            
            MeshVisualController.SetAngerPercentage(0.0f);
        }
        
        // Turns the glow optimisation back on once the blocks are in place. PrepareForReset and
        // phase changes turn it off.
        GameplayContext.GameAreaController.batchedRendererForBlockGlowBillboards.SetSubSetIndexesOptimizationEnabled(true);
        
        // Switches to Attacking before BeginLevel, and the first balls launch 0.5 s later.
        FinishIntroSequence();
        
        GameplayContext.GameAreaController.BeginLevel();
        
        StartCoroutine(co_LaunchStandardSpheres());
    }
    
    private int NumberOfSpheresToLaunch()
    {
        return 1;
    }
    
    /// <summary>
    /// Launches the current phase's main ball count, 0.2 s apart. The phase is read on each pass of
    /// the loop.
    /// </summary>
    IEnumerator co_LaunchStandardSpheres()
    {
        yield return SFTimeController.WaitForSeconds(0.5f);
        
        for (int i = 0; i < BossModel.BossPhaseInfoForPhase(AttackingPhaseNumber).NumberOfMainBalls; i++)
        {
            GameplayContext.GameAreaController.CreateNewBall(
                BossModel.BallMainModelForPhase(AttackingPhaseNumber));
            
            yield return SFTimeController.WaitForSeconds(0.2f);
        }
    }
    
    IEnumerator co_LaunchSingleSphere()
    {
        yield return SFTimeController.WaitForSeconds(0.5f);
    
        // A replacement ball is launched only if, after the delay, the boss is alive, not
        // switching phases, and the paddle still exists.
        if (!isSwitchingBetweenPhases && this.IsAlive && !GameplayContext.GameAreaController.PlayerPaddleController.IsDestroyed())
        {
            GameplayContext.GameAreaController.CreateNewBall(
                BossModel.BallMainModelForPhase(AttackingPhaseNumber));
        }
    }
    
    public void PlayerMissedBall(SBBallController ballController)
    {
        // Enemy fire that gets past the paddle does not trigger a replacement ball.
        if (!ballController.BallModel.IsEnemyFire)
        {
            StartCoroutine(co_LaunchSingleSphere());
        }
    }
    
    private void SetupNonMainBossContainBlocks()
    {
        for (int i = 0; i < allBossFieldPhaseClusters.Count; i++)
        {
            // Moves the field clusters up to the boss's parent so they no longer follow the boss.
            // Only phase 0's field cluster stays active.
            allBossFieldPhaseClusters[i].transform.parent = transform.parent;
            
            allBossFieldPhaseClusters[i].SetActive(i == 0);
        }
    }
    
    void NotifyGameAreaControllerOfAboutToBegin()
    {
        // Guards the delayed call in case the context is gone when it fires.
        if (GameplayContext != null)
        {
            GameplayContext.GameAreaController.BossFinishedIntroSequence();
        }
    }
    
    /// <summary>
    /// Makes the first-phase blocks visible and solid, hides the waiting cluster, and leaves only
    /// phase 0's field cluster on. It then starts the fight clock and, if needed, the boss music.
    /// </summary>
    void FinishIntroSequence()
    {
        for (int i = 0; i < FirstPhaseMainAndFieldClusterBlocks.Count; i++)
        {
            SBBlockController blk = FirstPhaseMainAndFieldClusterBlocks[i];
            blk.SetVisibilityEnabled(true);
            blk.BlockGameObject.GetComponent<Collider>().enabled = true;
        }
        // The waiting blocks now sit exactly over the main blocks, so hiding them swaps in the
        // real blocks.
        WaitingCluster.SetActive(false);
        
        for (int i = 0; i < BossModel.NumberOfAttackingPhases; i++)
        {
            allBossFieldPhaseClusters[i].SetActive(i == 0);
        }
        
        GetComponent<Collider>().enabled = true;
        
        // The state is set before TimeValue is read, so the non-death branch is used.
        bossState = SBBossState.Attacking;
        blockIntroAnimationValue = null;
        // beginFightTimestamp was 0 on the first run and is set to 0 on retry. TimeValue then
        // equals core time, so this stamps core time and the fight's TimeValue starts at 0.
        beginFightTimestamp = TimeValue();
        
        // Animates the core clock's scalar from 0 to 1 so the AI eases into its sweep.
        coreTimeValue.SetTimeScalarToAnimate(0, 1);
        
        // Boss music is not restarted on a retry if it is still playing. The flag selects the
        // variant for the AlphaGalaxyBossPart3 type.
        if (!SBMusicController.SharedInstance.IsPlayingBossMusic())
        {
            SBMusicController.SharedInstance.BeginBossMusic(BossModel.BossType == SBEnemyBossType.AlphaGalaxyBossPart3);
        }
    }
    
    void PrepareToStockBlocksIntoPlaceAnimation(float duration)
    {
        // EaseInQuad makes the build-up start slowly and speed up.
        blockIntroAnimationValue = new SFAnimatedValueDelegated(0, 1, duration, SBEaseType.EaseInQuad, AnimateBlocksIntoPlaceAtPercentage);
        
        if (FirstPhaseMainAndFieldClusterBlocks.Count == WaitingClusterBlocks.Count)
        {
            int bigCount = FirstPhaseMainAndFieldClusterBlocks.Count;
            for (int i = 0; i < bigCount; i++)
            {
                SBBlockController mainPhaseBlock = FirstPhaseMainAndFieldClusterBlocks[i];
                
                // When the performance settings disallow realtime glow particles, the particle
                // object is destroyed and does not come back.
                if (!SBPerformanceSettings.AllowRealtimeBlockGlowParticles() && mainPhaseBlock.GlowParticles != null)
                {
                    UnityEngine.Object.Destroy(mainPhaseBlock.GlowParticles.gameObject);
                }
                
                mainPhaseBlock.UpdateBillboardGlowParticleDirection();
                // Hidden and without a collider until FinishIntroSequence, so only the flying
                // waiting blocks show.
                mainPhaseBlock.SetVisibilityEnabled(false);
                
                mainPhaseBlock.BlockGameObject.GetComponent<Collider>().enabled = false;
            }
        }
        
        // Activates phase 0's main cluster under the boss and resets its blocks' rotation and
        // scale.
        SetMainBlockClusterIndexToGameObjectActive(0, true);
    }
    
    /// <summary>
    /// Shows a phase's main cluster under the boss in its standard pose, or hides it and moves it
    /// under gameObjectsParent. resetBlocksIfNeeded is only used when showing, and clears each
    /// block's local rotation and scale.
    /// </summary>
    private void SetMainBlockClusterIndexToGameObjectActive(int mainClusterIndex, bool setAsActive, bool resetBlocksIfNeeded=true)
    {
        if (setAsActive)
        {
            if (resetBlocksIfNeeded)
            {
                for (int i = 0; i < allMainBlocksByPhase[mainClusterIndex].Count; i++)
                {
                    SBBlockController mainPhaseBlock = allMainBlocksByPhase[mainClusterIndex][i];
                    // Callers pass false when blocks are mid-tween or already placed, so their
                    // transforms are left alone.
                    mainPhaseBlock.BlockGameObject.transform.localRotation = Quaternion.identity;
                    mainPhaseBlock.BlockGameObject.transform.localScale = Vector3.one;
                }
            }
            
            RestoreMainBlockClusterInBossTransform(mainClusterIndex);
            
            allBossPhaseMainClusters[mainClusterIndex].SetActive(true);
        }
        else
        {
            allBossPhaseMainClusters[mainClusterIndex].SetActive(false);
            
            // Moving inactive clusters out from under the boss keeps them from following its
            // movement.
            allBossPhaseMainClusters[mainClusterIndex].transform.parent = GameplayContext.GameAreaController.gameObjectsParent.transform;
        }
    }
    
    private void RestoreMainBlockClusterInBossTransform(int mainClusterIndex)
    {
        allBossPhaseMainClusters[mainClusterIndex].transform.parent = transform;
        allBossPhaseMainClusters[mainClusterIndex].transform.localPosition = Vector3.zero;
        allBossPhaseMainClusters[mainClusterIndex].transform.localRotation = Quaternion.Euler(0, 180, 0);
    }

    /// <summary>
    /// Each paired block gets its own window within the build-up. Block i starts at 0.5·i/N and
    /// needs half of the total. For N = 10, block 4 starts at 0.2, is at 0.5 when the total is
    /// 0.45, and arrives at 0.7. Block 9 finishes at 0.95.
    /// </summary>
    void AnimateBlocksIntoPlaceAtPercentage(float percentage)
    {
        float individualTimingPerIndex = (1.0f / FirstPhaseMainAndFieldClusterBlocks.Count) * 0.5f;

        if (BossModel.IntroAnimationType == SBBossIntroAnimationType.QuickSetup && percentage > 0.01f && percentage < 0.6f)
        {
            // Quick setup stirs the field wave between 1% and 60%. The amplitude ramps from 0 to 3
            // by 10%.
            GameplayContext.GameAreaController.FieldWaveController.AddNoiseRandomizationEffect(Vector2.zero, Mathf.Clamp01(percentage * 10) * 3.0f, 2.5f, 100.0f);
        }
        
        // If pairing failed the counts differ and nothing moves, though the noise above still
        // runs.
        if (FirstPhaseMainAndFieldClusterBlocks.Count == WaitingClusterBlocks.Count)
        {
            for (int i = 0; i < FirstPhaseMainAndFieldClusterBlocks.Count; i++)
            {
                SBBlockController bossBlock = FirstPhaseMainAndFieldClusterBlocks[i];
                SBBlockController waitingBlock = WaitingClusterBlocks[i];
                
                if (bossBlock != null && waitingBlock != null)
                {
                    float indexStartTiming = individualTimingPerIndex * i;
                    // Clamped, so a block stays put before its window and is pinned at its target
                    // after it.
                    float thisBlockPercentage = Mathf.Clamp01((percentage - indexStartTiming) / 0.5f);
                          
                    // On the first frame of a block's window its collider and dynamics turn off,
                    // so it can fly through other blocks.
                    if (thisBlockPercentage > 0 && waitingBlock.BlockGameObject.GetComponent<Collider>().enabled)
                    {
                        waitingBlock.BlockGameObject.GetComponent<Collider>().enabled = false;
                        waitingBlock.DisableAllDynamics();
                    }
                    
                    if (BossModel.IntroAnimationType == SBBossIntroAnimationType.QuickSetup)
                    {
                        // Each pass lerps from the current transform, not a saved start, so blocks
                        // ease in and land exactly when their own percentage reaches 1.
                        waitingBlock.transform.rotation = Quaternion.Lerp(waitingBlock.transform.rotation, bossBlock.transform.rotation, thisBlockPercentage);
                        
                        float quickBuildPercentage = 0.15f;
                        // During the first 15% of its window a block drifts toward a point 4 units
                        // higher and grows from 0 to full scale. At 0.075 the scale is 0.5.
                        if (thisBlockPercentage < quickBuildPercentage)
                        {
                            Vector3 tempPos = waitingBlock.transform.position + (GameplayContext.GameAreaController.transform.up * 4);
                            waitingBlock.transform.position = Vector3.Lerp(waitingBlock.transform.position, tempPos,  thisBlockPercentage / 5);
                            waitingBlock.transform.localScale = thisBlockPercentage * (1 / quickBuildPercentage) * Vector3.one;
                        }
                        else
                        {
                            // Remaps 0.15..1 to 0..1 for the flight to the target. For example,
                            // 0.575 gives 0.5.
                            waitingBlock.transform.position = Vector3.Lerp(waitingBlock.transform.position, bossBlock.transform.position, (thisBlockPercentage - quickBuildPercentage) / (1.0f - quickBuildPercentage));
                            waitingBlock.transform.localScale = Vector3.one;
                        }
                        
                        waitingBlock.transform.rotation = Quaternion.Lerp(waitingBlock.transform.rotation, bossBlock.transform.rotation, thisBlockPercentage);
                    }
                    else
                    {
                        // The normal intro has no rise or growth and just eases each block onto
                        // its partner.
                        waitingBlock.transform.position = Vector3.Lerp(waitingBlock.transform.position, bossBlock.transform.position, thisBlockPercentage);
                        waitingBlock.transform.rotation = Quaternion.Lerp(waitingBlock.transform.rotation, bossBlock.transform.rotation, thisBlockPercentage);
                    }
                }
                else
                {
                    SFDebug.LogWarning("A Boss Main and or Wait Block is null");
                }
            }
        }
    }
    
    /// <summary>
    /// Moves one waiting block toward its partner for a given time after a delay, then keeps
    /// pinning it there every frame until the state leaves Initializing.
    /// </summary>
    IEnumerator co_AnimateBlockIntoPlace(SBBlockController bossBlock, SBBlockController waitingBlock, float delay, float duration)
    {
        yield return SFTimeController.WaitForSeconds(delay);
        
        waitingBlock.BlockGameObject.GetComponent<Collider>().enabled = false;
        waitingBlock.DisableAllDynamics();
        
        Vector3 startPosition = waitingBlock.transform.position;
        Quaternion startRotation = waitingBlock.transform.rotation;
        
        YieldInstruction waitForEndOfFrame = SFTimeController.WaitForEndOfFrame();
        
        float timeElasped = 0;
        while (timeElasped < duration)
        {
            // Advances on the gameplay delta, so a gameplay pause also pauses this animation.
            timeElasped += SFTime.gameplayDeltaTime;
            
            float percentage = timeElasped / duration;
            
            SetBlockAnimateIntroPercentage(bossBlock, waitingBlock, startPosition, startRotation, percentage);
            
            yield return waitForEndOfFrame;
        }
        
        while (bossState == SBBossState.Initializing)
        {
            SetBlockAnimateIntroPercentage(bossBlock, waitingBlock, startPosition, startRotation, 1);
            
            yield return waitForEndOfFrame;
        }
    }
    
    void SetBlockAnimateIntroPercentage(SBBlockController bossBlock, SBBlockController waitingBlock, Vector3 startPosition, Quaternion startRotation, float percentage)
    {
        // Squares the input and halves it, so 1 gives 0.5 and 0.5 gives 0.125. The lerp is from
        // the current transform, so the block closes half the remaining gap per frame at most.
        percentage = SFMath.Pow(percentage, 2) * 0.5f;
        
        waitingBlock.transform.position = Vector3.Lerp(waitingBlock.transform.position, bossBlock.transform.position, percentage);
        waitingBlock.transform.rotation = Quaternion.Lerp(waitingBlock.transform.rotation, bossBlock.transform.rotation, percentage);
    }

    /// <summary>
    /// Used as an animated-value callback during the intro reveal.
    /// </summary>
    void SetInitialRevealPercentage(float percentage)
    {
        LifeForceEmitterController.SetInitialRevealPercentage(percentage);
    }
    
    void BeginAngerAnimation()
    {
        LifeForceEmitterController.ShowAngerParticles();
    }
    
    void EndAngerAnimation()
    {
        LifeForceEmitterController.EndAngerParticles();
    }

    /// <summary>
    /// The mesh ramps up over the first 15%, holds at 1, and ramps down over the last 15%. For
    /// example, 0.9 gives 1 - 0.05/0.15 ≈ 0.67. The life force follows a separate rise-and-fall
    /// curve.
    /// </summary>
    void SetAngerInOutToPercentage(float percentage)
    {
        float meshVisualPercentage;
        if (percentage < 0.15f)
        {
            meshVisualPercentage = percentage / 0.15f;
        }
        else if (percentage > 0.85f)
        {
            float additive = (percentage - 0.85f);
            float avgOverBlend = additive / 0.15f;
            float newPercentage = 1.0f - avgOverBlend;
            meshVisualPercentage = newPercentage;
        }
        else
        {
            meshVisualPercentage = 1.0f;
        }

        LifeForceEmitterController.SetAngerPercentage(SFMath.PercentageFrom0to1Backto0ForPercentage(percentage, SBEaseType.Linear));
        MeshVisualController.SetAngerPercentage(meshVisualPercentage);
    }
    
    /// <summary>
    /// Sets the life force and the mesh to the same anger level.
    /// </summary>
    void SetAngerToPercentage(float percentage)
    {
        LifeForceEmitterController.SetAngerPercentage(percentage);
        MeshVisualController.SetAngerPercentage(percentage);
    }
    
    /// <summary>
    /// Starts the death once. A level-set completer means the full explosion sequence; without one
    /// a shorter collapse runs and the level ends.
    /// </summary>
    public void BeginDeathSequence(SBGameAreaLevelSetCompleteController levelSetCompleter, SFUnityFloatParameterMethod beginOreCollectionCallback, bool isLocationOrChallengeRepeatedPlay)
    {
        if (IsDead)
        {
            return;
        }
        
        IsDead = true;
        
        if (rearBoundsEffectEmitter != null)
        {
            // The rear-bounds effect is ended here if one exists.
            rearBoundsEffectEmitter.CeaseAndDestroy();
        }
        
        // Read while bossState is still Attacking, so this holds the fight time value. The Dying
        // branch of TimeValue continues from it.
        deathSlowDownTimeValue = TimeValue();
        deathTimestamp = CoreTimeValue();
        
        bossState = SBBossState.Dying;
        
        FiringController.BossWillBeginDeathSequence();
        
        // Freezes block dynamics for the rest of the death.
        dynamicsTimeValue.SetTimeScalar(0, false);
        
        GameplayContext.GameAreaController.UIController.BeginBossHealthBarEndAnimation();
        
        // Passing false turns ore collection back on.
        GameplayContext.GameAreaController.IridiumOreController.SetOreCollectionDisabled(false);
        
        if (levelSetCompleter != null)
        {
            StartCoroutine(co_StartDeathSequenceRoutine(levelSetCompleter, beginOreCollectionCallback, isLocationOrChallengeRepeatedPlay));
        }
        else
        {
            StartCoroutine(co_StartFakeDeathSequenceRoutine());
        }
    }
    
    /// <summary>
    /// The collapse used without a completer. Blocks flash and drift, the anger flares, the boss
    /// arcs down, the blocks are pulled to the game-area center, and the level ends.
    /// </summary>
    IEnumerator co_StartFakeDeathSequenceRoutine()
    {
        IsAlive = false;
        
        // Clears the other gameplay objects before the collapse starts.
        GameplayContext.GameAreaController.EndNonBlockGameplayObjects(true, false);
        
        AudioController.BeginDeathFirstResponseAudio(kDeathFirstReactionDuration);
        
        for (int blockNum = 0; blockNum < allMainBlocksByPhase[AttackingPhaseNumber].Count; blockNum++)
        {
            SBBlockController mainBlock = allMainBlocksByPhase[AttackingPhaseNumber][blockNum];
            if (mainBlock != null)
            {
                mainBlock.ForceDamageFlashForDuration(kDeathFirstReactionDuration);
                // Detached from the boss so they drift on their own while it moves.
                mainBlock.transform.parent = GameplayContext.GameAreaController.gameObjectsParent.transform;
            }
        }
        
        MeshVisualController.FlashForDuration(kDeathFirstReactionDuration);
        
        // Drift at the default speed and spin, since the flash duration is 1.
        BeginBlockDrift(transform.position, kDeathFirstReactionDuration, kDeathFirstReactionDuration);
        
        yield return SFTimeController.WaitForSeconds(kDeathFirstReactionDuration);
        
        AudioController.PlayFirstAngerAudio();
        
        // Anger rises over 0.3 s, and a 0.5 s fall starts 1 s later.
        AddAnimatedValue(new SFAnimatedValueDelegated(0, 1, 0.3f, SetAngerToPercentage));
        AddAnimatedValue(new SFAnimatedValueDelegated(1, 0, 0.50f, SetAngerToPercentage)
            .AddDelay(kDeathFirstReactionDuration));
        
        // Waits 1.35 s, just past the start of that fall.
        yield return SFTimeController.WaitForSeconds(kDeathFirstReactionDuration + 0.35f);
        
        Vector3 startPos = transform.localPosition;
        Vector3 endPos = new Vector3(0, -2.0f, 0);
        // Arcs to 2 units below the origin through a midpoint raised 3 units.
        Vector3[] movePath = new Vector3[] { startPos,
                                             (startPos + endPos) / 2 + new Vector3(0, 3, 0),
                                             endPos};
        
        HOTween.To(transform, kDeathFirstReactionDuration, new TweenParms()
            .Prop("localPosition", new PlugVector3Path(movePath, EaseType.EaseOutCubic, PathType.Curved))
            .Ease(EaseType.EaseInOutSine));
        
        // Pulls the blocks to the game-area center over 0.85 s.
        StartCoroutine(co_BeginBlockPointCollase(0.85f));
        
        // The level ends 0.4 s into the collapse and the context is told the end sequence is done.
        yield return SFTimeController.WaitForSeconds(kPhaseSwitchFlashDuration);
        
        GameplayContext.GameAreaController.EndLevel(true, true, SBGameAreaCompleteAnimationType.TwistTowardsCenter,
            false, true);
        
        GameplayContext.NonLastLevelBossEndSequenceDidFinish();
    }
    
    /// <summary>
    /// Flashes the boss, then explodes every live main and field block of the current phase one
    /// after another. The gaps shrink as it goes and the ore is shared among the blocks. The mesh
    /// blows up and ore collection and the level-set finale start.
    /// </summary>
    IEnumerator co_StartDeathSequenceRoutine(SBGameAreaLevelSetCompleteController levelSetCompleter, SFUnityFloatParameterMethod beginOreCollectionCallback, bool isLocationOrChallengeRepeatedPlay)
    {
        IsAlive = false;
    
        AudioController.BeginDeathFirstResponseAudio(kDeathFirstReactionDuration);
        
        for (int blockNum = 0; blockNum < allMainBlocksByPhase[AttackingPhaseNumber].Count; blockNum++)
        {
            SBBlockController mainBlock = allMainBlocksByPhase[AttackingPhaseNumber][blockNum];
            if (mainBlock != null)
            {
                mainBlock.ForceDamageFlashForDuration(kDeathFirstReactionDuration);
            }
        }
        
        MeshVisualController.FlashForDuration(kDeathFirstReactionDuration);
        
        yield return SFTimeController.WaitForSeconds(kDeathFirstReactionDuration);
        
        // Collects the blocks still alive after the first reaction and flashes them again.
        List<SBBlockController> remainingLiveBlocks = new List<SBBlockController>();
        
        for (int blockNum = 0; blockNum < allMainAndFieldBlocksByPhase[AttackingPhaseNumber].Count; blockNum++)
        {
            SBBlockController mainBlock = allMainAndFieldBlocksByPhase[AttackingPhaseNumber][blockNum];
            if (mainBlock != null && mainBlock.IsAlive)
            {
                mainBlock.ForceDamageFlashForDuration(kDeathFirstReactionDuration);
                
                remainingLiveBlocks.Add(mainBlock);
            }
        }
        
        // Orders the blocks by distance to the boss, and explosions follow that order.
        SBBlockController[] sortedRemainingLiveBlocksArr = (SBBlockController[])SFUnityTransformUtilities.SortArrayByDistanceToWorldPosition(remainingLiveBlocks.ToArray(), transform.position, false);
        
        // The gap after block i is 0.075 plus up to 0.225 that shrinks toward the end. With 4
        // blocks the gaps are 0.244, 0.188, 0.131 and 0.075, which sum to 0.6375 s. That sum times
        // the audio ramp.
        float delayPerBlock = 0.075f;
        float delayIncreaseAtStart = delayPerBlock * 3.0f;
        float finalDeathDuration = 0.0f;
        
        for (int i = 0; i < sortedRemainingLiveBlocksArr.Length; i++)
        {
            float percentageComplete = 1.0f * (i + 1) / sortedRemainingLiveBlocksArr.Length;
            float delayForThisBlock = delayPerBlock + (1.0f - percentageComplete) * delayIncreaseAtStart;
            
            finalDeathDuration += delayForThisBlock;
        }
        
        AudioController.BeginDeathOverloadRampUpAudio(finalDeathDuration);
        
        // This animator runs for blocks × 0.075 s, shorter than the summed gaps, and is ended
        // after the last explosion.
        finalDeathSequenceValAnimator = new SFAnimatedValueDelegated(0, 1, sortedRemainingLiveBlocksArr.Length * delayPerBlock, SBEaseType.Linear, UpdateFinalPhaseDeathAnimation);
        
        // Ore is dealt one chunk at a time from the last block backwards, wrapping around. 7
        // chunks over 3 blocks give [2, 2, 3]. With no live blocks the loop does not run.
        int oreToCollect = GameplayContext.levelModel.OreChunks;
        int[] oreForEachRemainingLiveBlocks = new int[sortedRemainingLiveBlocksArr.Length];
        int oreIndex = oreForEachRemainingLiveBlocks.Length - 1;
        while (oreToCollect > 0 && oreForEachRemainingLiveBlocks.Length > 0)
        {
            oreForEachRemainingLiveBlocks[oreIndex] += 1;
            oreToCollect -= 1;
            
            oreIndex -= 1;
            if (oreIndex < 0) { oreIndex = oreForEachRemainingLiveBlocks.Length - 1; }
        }
        
        for (int blockNum = 0; blockNum < sortedRemainingLiveBlocksArr.Length; blockNum++)
        {
            float percentageComplete = 1.0f * (blockNum + 1) / sortedRemainingLiveBlocksArr.Length;
            float delayForThisBlock = delayPerBlock + (1.0f - percentageComplete) * delayIncreaseAtStart;
            
            SBBlockController blk = sortedRemainingLiveBlocksArr[blockNum];
            blk.AddOreChunks(oreForEachRemainingLiveBlocks[blockNum]);
            // Each block explodes carrying its share of ore, then the next waits its gap.
            blk.ForceExplode();
            
            yield return SFTimeController.WaitForSeconds(delayForThisBlock);
        }
        
        // Ends the shake and flash animator and clears it, so Update stops ticking it.
        finalDeathSequenceValAnimator.Complete(false);
        finalDeathSequenceValAnimator = null;
        
        // end first boss effect
        LifeForceEmitterController.transform.localPosition = Vector3.zero;
        LifeForceEmitterController.SetHealthPercentage(0.0f);
        LifeForceEmitterController.PlayExplosionEffect();
        
        MeshVisualController.BossWillExplode();
        
        AudioController.PlayFinalDeathExplosion();
        
        if (beginOreCollectionCallback != null)
        {
            // Ore collection starts with a 0.35 argument.
            beginOreCollectionCallback.Invoke(0.35f);
        }
        
        GameplayContext.GameAreaController.EndLevel(false, false, SBGameAreaCompleteAnimationType.BossDeath,
            false, false);
        
        levelSetCompleter.BeginFinalAnimation(isLocationOrChallengeRepeatedPlay, this);
    }
    
    /// <summary>
    /// The flash eases in on 65% of the input. The mesh then shakes by a random offset per axis of
    /// up to half the eased input, reaching ±0.5 at the end.
    /// </summary>
    void UpdateFinalPhaseDeathAnimation(float percentage)
    {
        MeshVisualController.SetFlashPercentage(SFAnimatedValue.EasedPercentageForValueAndType(percentage * 0.65f, SBEaseType.EaseInCubic));
        
        percentage = SFAnimatedValue.EasedPercentageForValueAndType(percentage, SBEaseType.EaseOutCubic);
        float frand = percentage / 2;
        MeshVisualController.transform.localPosition = new Vector3(UnityEngine.Random.Range(-frand, frand), UnityEngine.Random.Range(-frand, frand), UnityEngine.Random.Range(-frand, frand));
    }
    
    /// <summary>
    /// Frees every live block of the current phase to drift out from a center point. Each block
    /// loses its dynamics, spring joint and rigidbody constraints, then gets drag, outward velocity
    /// and optional random spin.
    /// </summary>
    void BeginBlockDrift(Vector3 centerWorldPosition, float velocityScalar=1, float angularScalar=1)
    {
        List<SBBlockController> allBlocks = allMainAndFieldBlocksByPhase[AttackingPhaseNumber];
        int allPhaseBlocksCount = allBlocks.Count;
        Vector3 expandFromWorldPos = centerWorldPosition;
        
        float angularRand = 7.0f;
        
        for (int i = 0; i < allPhaseBlocksCount; i++)
        {
            SBBlockController blk = allBlocks[i];
            
            if (blk != null && blk.IsAlive)
            {
                // The spring joint is destroyed as well, so nothing pulls the block back.
                blk.DisableAllDynamics();
                
                // disable all dynamics, including the spring joint
                UnityEngine.Object.Destroy(blk.BlockGameObject.GetComponent<SpringJoint>());
                
                blk.BeginFreeDriftMode();
                
                Vector3 blockDirFromCenter = SFMath.UnitVectorFromPositionToPosition(expandFromWorldPos, blk.transform.position);
                // Clears every position and rotation lock on the rigidbody.
                blk.GameplayRigidbody().constraints = (RigidbodyConstraints)0;
                
                for (int dirVarIndex = 0; dirVarIndex < 3; dirVarIndex++)
                {
                    // Scales each axis of the outward direction by a random 0.9 to 1.1, so blocks
                    // spread unevenly.
                    blockDirFromCenter[dirVarIndex] *= SFMath.RandomWithinRange(0.9f, 1.1f);
                }
                
                blk.GameplayRigidbody().drag = 0.65f;
                
                // Speed is 1.5 times velocityScalar along the jittered direction. With the
                // collapse's scalar of 1 that is about 1.5 units per second.
                blk.GameplayRigidbody().velocity = blockDirFromCenter * 1.5f * velocityScalar;
                
                // A zero angularScalar leaves spin and angular drag untouched. Otherwise each axis
                // gets up to ±7 times the scalar.
                if (angularScalar != 0)
                {
                    blk.GameplayRigidbody().angularDrag = 0.75f;
                    blk.GameplayRigidbody().angularVelocity = angularScalar * new Vector3(SFMath.RandomNeg1to1() * angularRand,
                                                                                          SFMath.RandomNeg1to1() * angularRand,
                                                                                          SFMath.RandomNeg1to1() * angularRand);
                }
            }
        }
    }
    
    /// <summary>
    /// Records each live block's start pose, sends it to the game-area center with a random turn of
    /// up to ±120 degrees per axis, and animates on gameplay time. The move uses an overshoot ease,
    /// and the turn runs on 1.3 times the progress.
    /// </summary>
    IEnumerator co_BeginBlockPointCollase(float duration)
    {
        List<SBBlockController> allBlocks = allMainAndFieldBlocksByPhase[AttackingPhaseNumber];
        int allPhaseBlocksCount = allBlocks.Count;
        Vector3[] animateFromPositions = new Vector3[allPhaseBlocksCount];
        Vector3[] animateToPositions = new Vector3[allPhaseBlocksCount];
        Quaternion[] animateFromRotations = new Quaternion[allPhaseBlocksCount];
        Quaternion[] animateToRotations = new Quaternion[allPhaseBlocksCount];
        
        Vector3 expandFromWorldPos = GameplayContext.GameAreaController.gameObjectsParent.transform.position;
        
        float rotationVar = 120.0f;
        
        for (int i = 0; i < allPhaseBlocksCount; i++)
        {
            SBBlockController blk = allBlocks[i];
            
            if (blk != null && blk.IsAlive)
            {
                blk.DisableAllDynamics();
                
                Transform blkTransform = blk.GameplayRigidbody().transform;
                animateFromPositions[i] = blkTransform.position;
                animateFromRotations[i] = blkTransform.rotation;
                
                animateToPositions[i] = expandFromWorldPos;
                animateToRotations[i] = blkTransform.rotation * Quaternion.Euler(SFMath.RandomNeg1to1() * rotationVar,
                                                                                SFMath.RandomNeg1to1() * rotationVar,
                                                                                SFMath.RandomNeg1to1() * rotationVar);
            }
        }
        
        float startTime = SFTime.gameplayTime;
        while (true)
        {
            // Not clamped. Together with the unclamped lerps, the final frame can carry the blocks
            // slightly past the target.
            float percentage = (SFTime.gameplayTime - startTime) / duration;
            
            float overshootPercentage = 1.0f - SFAnimatedValue.EasedPercentageForValueAndType(1.0f - (percentage), SBEaseType.EaseOutQuadOvershoot);
            
            for (int i = 0; i < allPhaseBlocksCount; i++)
            {
                SBBlockController blk = allBlocks[i];
                
                if (blk != null && blk.IsAlive)
                {
                    Transform blkTransform = blk.GameplayRigidbody().transform;
                    blkTransform.position = Vector3.LerpUnclamped(animateFromPositions[i],
                        animateToPositions[i],
                        overshootPercentage);
                    blkTransform.rotation = Quaternion.LerpUnclamped(animateFromRotations[i],
                        animateToRotations[i],
                        SFAnimatedValue.EasedPercentageForValueAndType(percentage * 1.3f, SBEaseType.EaseInCubic));
                }
            }
            
            // The loop stops after the first frame whose progress reaches 1.
            if (percentage >= 1.0f)
            {
                yield break;
            }
            
            yield return null;
        }
    }
    
    /// <summary>
    /// Must be called before ResetForRetry. It records which main blocks of the current phase are
    /// dead, keeps the current main and waiting clusters, and clears the per-phase cluster and
    /// block lists so AddCluster and LevelFinishedPopulating can rebuild them.
    /// </summary>
    public void PrepareForReset()
    {
        bossState = SBBossState.Resetting;
        
        blockIdsOfPreviousActivePhaseDestroyedBlocks.Clear();
        for (int i = 0; i < allMainBlocksByPhase[AttackingPhaseNumber].Count; i++)
        {
            SBBlockController blockController = allMainBlocksByPhase[AttackingPhaseNumber][i];
            // Dead block ids are recorded so the retry animation can hide those blocks.
            if (blockController.IsDead)
            {
                blockIdsOfPreviousActivePhaseDestroyedBlocks.Add(blockController.BlockIdNum);
            }
        }
        
        MainBossClusterPriorToReset = allBossPhaseMainClusters[AttackingPhaseNumber];
        WaitingClusterPriorToReset = WaitingCluster;
        
        // Cleared so that AddCluster accepts a waiting cluster again without reporting a second
        // assignment.
        WaitingCluster = null;
        
        // The dynamics list and FirstPhaseMainAndFieldClusterBlocks are not cleared here.
        allBossPhaseMainClusters.Clear();
        allBossFieldPhaseClusters.Clear();
        allMainBlocksByPhase.Clear();
        allMainAndFieldBlocksByPhase.Clear();
        
        GameplayContext.GameAreaController.UIController.DestroyBossHealthBar();
        // The health bar is destroyed and the firing controller reset. co_PerformFinalIntroPhase
        // sets the bar up again.
        FiringController.ResetForRetry();
        
        GameplayContext.GameAreaController.batchedRendererForBlockGlowBillboards.SetSubSetIndexesOptimizationEnabled(false);
    }
    
    /// <summary>
    /// Starts the rebuild. Damage is cleared and each paired waiting block is shrunk to 0.01, spun
    /// randomly and hidden, ready to grow back in co_BeginRetryReset.
    /// </summary>
    public void ResetForRetry()
    {
        bossState = SBBossState.Initializing;
        damageTaken = 0.0f;
        
        for (int i = 0; i < WaitingClusterBlocks.Count; i++)
        {
            SBBlockController waitingBlock = WaitingClusterBlocks[i];
            if (waitingBlock != null)
            {
                waitingBlock.BlockGameObject.transform.localScale = Vector3.one * 0.01f;
                waitingBlock.BlockGameObject.transform.localRotation = UnityEngine.Random.rotation;
                
                waitingBlock.gameObject.SetActive(false);
            }
        }
        
        StartCoroutine(co_BeginRetryReset());
    }
    
    /// <summary>
    /// Returns the boss to the center of its anchor. The old main cluster's surviving blocks shrink
    /// away while the waiting blocks grow back, then phase and AI state are reset and the shortened
    /// build-up runs. The rebuilt cluster list must contain MainBossClusterPriorToReset.
    /// </summary>
    IEnumerator co_BeginRetryReset()
    {
        float firstPartDuration = 1.0f;
        // Over 1 second the boss moves to x = 0 at the anchor and turns back to yaw 180.
        HOTween.To(transform, firstPartDuration, new TweenParms()
            .Prop("localPosition", GameAreaPositionForXPosition(0))
            .Prop("localRotation", Quaternion.Euler(0, 180, 0))
            .Ease(EaseType.EaseInOutSine));
        
        if (MainBossClusterPriorToReset == null)
        {
            Debug.LogWarning("this.MainBossClusterPriorToReset is null");
            // Debug.Break pauses the editor so the missing cluster can be inspected.
            Debug.Break();
        }
        
        /////////
        // make main boss block cluster temporarily parented so that we can preserve as block controllers communicate to each other during blastoff //

        SetMainBlockClusterIndexToGameObjectActive(
            allBossPhaseMainClusters.IndexOf(MainBossClusterPriorToReset), true, false);
        /////////

        List<SBBlockController> allBlocksInPriorMainBlockCluster = GameplayContext.GameAreaController.AllBlockControllersInCluster(MainBossClusterPriorToReset);
        
        if (allBlocksInPriorMainBlockCluster.Count == 0)
        {
            // No blocks in the old main cluster means there is nothing to shrink, so the editor is
            // paused.
            Debug.LogWarning("allBlocksInPriorMainBlockCluster count is zero");
            Debug.Break();
        }
        
        for (int i = 0; i < allBlocksInPriorMainBlockCluster.Count; i++)
        {
            SBBlockController blockController = allBlocksInPriorMainBlockCluster[i];
            
            if (blockController != null)
            {
                if (SBPerformanceSettings.AllowRealtimeBlockGlowParticles() && blockController.GlowParticles != null)
                {
                    blockController.GlowParticles.Stop();
                }
                
                // Blocks dead before the reset disappear at once. The others shrink to 0.01 with a
                // random turn over 0.9 s.
                if (blockIdsOfPreviousActivePhaseDestroyedBlocks.Contains(blockController.BlockIdNum))
                {
                    blockController.gameObject.SetActive(false);
                }
                else
                {
                    HOTween.To(blockController.BlockGameObject.transform, firstPartDuration * 0.9f,
                        new TweenParms().Prop("localScale", Vector3.one * 0.01f)
                                        .Prop("localRotation", UnityEngine.Random.rotation)
                        .Ease(EaseType.EaseInSine));
                }
            }
        }
        
        // Waiting blocks reappear and grow back to full size with identity rotation over 0.9 s.
        for (int i = 0; i < WaitingClusterBlocks.Count; i++)
        {
            SBBlockController blockController = WaitingClusterBlocks[i];
            
            if (blockController != null)
            {
                blockController.gameObject.SetActive(true);
                
                HOTween.To(blockController.BlockGameObject.transform, firstPartDuration * 0.9f,
                    new TweenParms().Prop("localScale", Vector3.one)
                                    .Prop("localRotation", Quaternion.identity)
                    .Ease(EaseType.EaseOutSine));
            }
        }
        
        yield return SFTimeController.WaitForSeconds(firstPartDuration);
        
        // Every block of the old cluster is shown again. The cluster itself is then hidden and its
        // transforms reset, ready for the next fight.
        for (int i = 0; i < allBlocksInPriorMainBlockCluster.Count; i++)
        {
            SBBlockController blockController = allBlocksInPriorMainBlockCluster[i];
            blockController.gameObject.SetActive(true);
        }
        
        // Hiding with true clears the old blocks' shrink tweens' result only when the cluster is
        // next shown with a reset; here it is moved out under gameObjectsParent.
        SetMainBlockClusterIndexToGameObjectActive(
            allBossPhaseMainClusters.IndexOf(MainBossClusterPriorToReset), false, true);
        
        // Clearing the AI offset, phase and fight stamp makes FinishIntroSequence start the sweep
        // from phase 0 at time 0.
        aiTimeValOffset = 0.0f;
        phaseSwitchStartFromLocalPosition = Vector3.zero;
        
        AttackingPhaseNumber = 0;
        beginFightTimestamp = 0;
        
        MainBossClusterPriorToReset = null;
        WaitingClusterPriorToReset = null;
        
        // A 75% build-up. isRetry skips the quick-setup anger beat.
        StartCoroutine(co_PerformFinalIntroPhase(0.75f, true));
    }
    
    /// <summary>
    /// Turns collisions into damage, but only while attacking and not switching phases. Anything
    /// that is not a gameplay object is logged and ignored.
    /// </summary>
    void OnCollisionEnter(Collision collisionInfo)
    {
        if (bossState != SBBossState.Attacking || isSwitchingBetweenPhases)
        {
            return;
        }
        
        GameObject hitGameObj = collisionInfo.gameObject;
        if (hitGameObj == null)
        {
            SFDebug.LogWarning("Boss OnCollisionsEnter, hit GameObj null?");
            return;
        }
        
        SBGameplayObjectController hitGameObjController = hitGameObj.GetComponent<SBGameplayObjectController>();
        if (hitGameObjController != null)
        {
            if (hitGameObjController.GameplayObjectType == SBGameplayObjectType.Ball)
            {
                SBBallController ball = (SBBallController)hitGameObjController;
                // A ball that hit a block within the last 0.25 s of gameplay time does not damage
                // the boss, so one bounce cannot count twice.
                if (SFTime.gameplayTime - ball.lastBlockImpactTime < 0.25f)
                {
                    // Ignore it!
                    return;
                }
            }
            HitWithDamageFromGameplayObjectType(hitGameObjController.DamageEffectAmount(), hitGameObjController.GameplayObjectType);
        }
        else
        {
            SFDebug.LogWarning("Boss OnCollisionsEnter, hit GameObj null?");
        }
    }

    /// <summary>
    /// Missile fire, balls and the game area each count as 1 damage. While health remains, it
    /// flashes and shoves the current phase's live main blocks and plays a hit sound. It returns
    /// whether the type can damage the boss, and true even once health is zero.
    /// </summary>
    public bool HitWithDamageFromGameplayObjectType(float dmg, SBGameplayObjectType gameplayObjType)
    {
        if (gameplayObjType == SBGameplayObjectType.MissileFire ||
                gameplayObjType == SBGameplayObjectType.Ball ||
                gameplayObjType == SBGameplayObjectType.GameArea)
        {
            // dmg is replaced with 1, so a boss with 20 hitpoints takes 20 hits.
            dmg = 1.0f;
            
            damageTaken += dmg;
            float percentageRemaining = PercentageHealthRemaining();
            
            // Once health reaches zero, hits are still counted but no flash or sound plays.
            if (percentageRemaining > 0)
            {
                LifeForceEmitterController.SetHealthPercentage(percentageRemaining);
                
                float damageFlashTime = gameplayObjType == SBGameplayObjectType.CannonFire ? 0.15f : kPhaseSwitchFlashDuration;
                float pushForce = gameplayObjType == SBGameplayObjectType.CannonFire ? 500 : 2000;
                
                // Live main blocks flash and get an explosion force from the boss center, reaching
                // out to one field width.
                for (int i = 0; i < allMainBlocksByPhase[AttackingPhaseNumber].Count; i++)
                {
                    SBBlockController mainPhaseBlock = allMainBlocksByPhase[AttackingPhaseNumber][i];
                    if (mainPhaseBlock != null && mainPhaseBlock.IsAlive)
                    {
                        mainPhaseBlock.ForceDamageFlashForDuration(damageFlashTime);
                        mainPhaseBlock.BlockGameObject.GetComponent<Rigidbody>().AddExplosionForce(pushForce, transform.position, GameplayContext.GameAreaController.FieldWidth);
                    }
                }
                
                MeshVisualController.FlashForDuration(kPhaseSwitchFlashDuration);
                
                // The hit sound varies with the phase index and the phase count.
                AudioController.PlayTookDamage(AttackingPhaseNumber, BossModel.NumberOfAttackingPhases, dmg);
            }
            
            return true;
        }
        else if (gameplayObjType == SBGameplayObjectType.Block ||
                gameplayObjType == SBGameplayObjectType.CannonFire)
        {
            // do nothing...
            return false;
        }
        else
        {
            // Unknown types do no damage and are logged.
            Debug.LogWarning("Boss hit unexpected gameplay obj type: " + gameplayObjType);
            return false;
        }
    }
    
    public float SizeScalar()
    {
        // Block size of the placeholder, or 1.3 without one. SetupForIntroSequence uses half of it
        // to start the boss below the origin.
        return this.placeholderReferenceBlock != null ? this.placeholderReferenceBlock.BlockSize() : 1.3f;
    }
    
    public float RearBoundsOffset()
    {
        // Always 0, because RearBoundShouldBeATrigger returns false.
        return this.RearBoundShouldBeATrigger() ? 2.0f : 0.0f;
    }
    
    public bool RearBoundShouldBeATrigger()
    {
        return false;
    }
    
    public bool PlayerAttackingAllowed()
    {
        return bossState == SBBossState.Attacking;
    }
    
    public int HealthBarUnits()
    {
        // One bar unit per attacking phase.
        return BossModel.NumberOfAttackingPhases;
    }
    
    /// <summary>
    /// Pushes the current phase's live main blocks along worldDirection, scaled by how close each
    /// block's bounds are to worldPosition. A range of 0 or less does nothing.
    /// </summary>
    public void ApplyPointForce(Vector3 worldPosition, Vector3 worldDirection, float range, float forceMultiplier, float falloffExponent=1)
    {
        if (range <= 0)
        {
            return;
        }

        for (int i = 0; i < allMainBlocksByPhase[AttackingPhaseNumber].Count; i++)
        {
            SBBlockController mainPhaseBlock = allMainBlocksByPhase[AttackingPhaseNumber][i];
            if (mainPhaseBlock != null && mainPhaseBlock.IsAlive)
            {
                Vector3 worldPointOfImpact = mainPhaseBlock.BlockGameObject.GetComponent<Rigidbody>().ClosestPointOnBounds(worldPosition);
                float pointDisplacement = Vector3.Distance(worldPosition, worldPointOfImpact);
                // For example, with range 2 and the nearest point 0.5 away, the fraction is 0.25
                // and the force is multiplied by 0.75 to the falloff exponent. Blocks at or beyond
                // range get nothing.
                float percentageOfRange = pointDisplacement / range;
                    
                if (percentageOfRange < 1.0f)
                {
                    float falloffMultiplier = Mathf.Pow(1.0f - percentageOfRange, falloffExponent);
                    mainPhaseBlock.BlockGameObject.
                        GetComponent<Rigidbody>().AddForce(worldDirection * forceMultiplier * falloffMultiplier);
                }
            }
        }
    }
    
    /// <summary>
    /// When a live boss-fired ball hits something, its fast-ball trail bursts. The second system
    /// plays and the third emits 100 faster, larger, fully opaque particles. The ball then fades
    /// whether or not it was alive.
    /// </summary>
    public void BossFiredBallHitGameObject(SBBallController ballController, GameObject impactedGameObj)
    {
        if (ballController.IsAlive)
        {
            for (int i = 0; i < ballController.CurrentTrailEmitters.Count; i++)
            {
                SBBonusVisualEffectController trailEmitter = ballController.CurrentTrailEmitters[i];
                // Only trails with exactly three particle systems are touched, since the second
                // and third are addressed by index.
                if (trailEmitter.BonusType == SBBonusType.FastBall && trailEmitter.ParticleSystems.Length == 3)
                {
                    trailEmitter.ParticleSystems[1].Play();
                    
                    trailEmitter.ParticleSystems[2].startSpeed = 6;
                    trailEmitter.ParticleSystems[2].startSize *= 2.0f;
                    trailEmitter.ParticleSystems[2].startColor = trailEmitter.ParticleSystems[2].startColor.ColorWithAlpha(1);
    
                    trailEmitter.ParticleSystems[2].Emit(100);
                    
                    Debug.Log("Ball boom", ballController.gameObject);
                }
            }
        }
        
        ballController.FadeAwayAndEndQuickly(); 
    }
    
    /// <summary>
    /// A ball reaching the boss's end bound counts as a hit on the boss. Only the first receiver
    /// handles it: the ball is marked dead, an explosion and a field-wave impression are made, and
    /// the ball is removed.
    /// </summary>
    public void BallHitTopBoundTrigger(SBBallController ballController, SBBoundColliderController bottomBound, bool amFirstMessageReceiver)
    {
        if (amFirstMessageReceiver)
        {
            ballController.IsDead = true;
            
            Vector3 posOfExplosion = ballController.transform.position;
            
            // just once for now....
            GameObject explosionPrefab = SBObjectCache.SharedInstance.NewBallMissExplosionAtPosition(posOfExplosion);
            explosionPrefab.transform.parent = GameplayContext.GameAreaController.gameObjectsParent.transform;

            GameplayContext.GameAreaController.FieldWaveController.AddImpressionForMissedBall(ballController);
            
            ballController.DestroyImmeidatelyForBallMiss();
            
            // Counted as game-area damage, so it adds 1 like any other hit.
            HitWithDamageFromGameplayObjectType(1, SBGameplayObjectType.GameArea);
        }
        else
        {
            Debug.LogWarning("Not first receiver not implemented yet...");
        }
    }
    
    public void PaddleWasHitByEnemyMissile(SBPaddleController paddleController, SBWeaponShotController weaponShot, Collision collisionInfo)
    {
        // The explosion goes at the average contact point, and the same slow-down as a missed ball
        // follows.
        GameplayContext.CreateBallMissOrEquivalentEventExplosion(AverageContactPositionForCollision(collisionInfo.contacts), weaponShot);
        GameplayContext.GenerateBallMissTimeSlowDownEffect();
    }
    
    /// <summary>
    /// For example, 20 hitpoints and 5 damage give 0.75. It returns 0 once damage reaches the
    /// hitpoints, and also when hitpoints are 0, so it never divides by zero.
    /// </summary>
    public float PercentageHealthRemaining()
    {
        float hhp = BossModel.HealthHitpoints;
        if (damageTaken < hhp)
        {
            return (hhp - damageTaken) / hhp;
        }
        else
        {
            return 0.0f;
        }
    }
    
    public bool HealthBarShouldBeUpdated()
    {
        // always yes for now...
        return true;
    }
    
    public void PaddleWasDestroyed(SBPaddleController paddleController)
    {
        FiringController.PaddleWasDistroyed(paddleController);
    }
    
    /// <summary>
    /// Time value for the AI and firing. While attacking it is core time since the fight began.
    /// While Dying it freezes at the value taken at death and creeps forward ever more slowly for
    /// the first second.
    /// </summary>
    protected float TimeValue()
    {
        if (bossState == SBBossState.Dying)
        {
            float deathTimeValue = CoreTimeValue() - deathTimestamp;
            
            if (deathTimeValue < kDeathFirstReactionDuration)
            {
                float deathPercentage = deathTimeValue / kDeathFirstReactionDuration;
                
                // Each call adds the gameplay delta times (1 - fraction of the first second), so
                // the result depends on how often it is called. Over that second it adds at most
                // about half a second in total.
                deathSlowDownTimeValue += (SFTime.gameplayDeltaTime * (1 - deathPercentage));
            }
            
            return deathSlowDownTimeValue;
        }
        else
        {
            return CoreTimeValue() - beginFightTimestamp;
        }
    }
    
    protected float TimeValueForAI()
    {
        // The offset set at a phase change shifts only the AI's view of time, not TimeValue
        // itself.
        return this.TimeValue() + aiTimeValOffset;
    }
    
    protected float TimeValueForDynamics()
    {
        // Handed to block movement controllers as their time source, so freezing this clock's
        // scalar freezes them.
        return dynamicsTimeValue.TimeValue();
    }
    
    protected float CoreTimeValue()
    {
        return coreTimeValue.TimeValue();
    }
    
    void CheckAttackingPhase()
    {
        // Both sides are rounded to whole hitpoints. With 30 hitpoints and a threshold of 0.66,
        // the threshold is 20. At 0.7 health, 21 remain and nothing happens. After one more hit,
        // 20 remain and phase 1 starts. A threshold of 0 never triggers a switch.
        int minimumHealthThresholdToMakeUsNotifyGameAreaController = Mathf.RoundToInt(BossModel.HealthPercentageToStartPhaseAfter(AttackingPhaseNumber) * BossModel.HealthHitpoints);
        int healthRemaining = Mathf.RoundToInt(PercentageHealthRemaining() * BossModel.HealthHitpoints);
        
        if (minimumHealthThresholdToMakeUsNotifyGameAreaController > 0 &&
            healthRemaining <= minimumHealthThresholdToMakeUsNotifyGameAreaController)
        {
            SwitchToAttackingPhase(AttackingPhaseNumber + 1);
        }
    }
    
    void SwitchToAttackingPhase(int newAttackingPhase)
    {
        // Raised before the coroutine runs, so every per-phase lookup from here on uses the new
        // phase.
        this.AttackingPhaseNumber = newAttackingPhase;
        
        StartCoroutine(co_BeginPhaseChange(newAttackingPhase));
    }
    
    void UpdatePhaseChanging()
    {
        // nothing to do right now...
    }
    
    /// <summary>
    /// Swaps in the next phase's structure. It clears weapons and balls, freezes dynamics, and
    /// pairs old blocks with look-alike new blocks. Paired blocks hand over position, velocity,
    /// glow and hitpoints, unpaired old blocks animate out and unpaired new ones respawn. The boss
    /// then glides to the firing start and the fight resumes with new balls.
    /// </summary>
    IEnumerator co_BeginPhaseChange(int newAttackingPhase)
    {
        isSwitchingBetweenPhases = true;
        
        GameplayContext.GameAreaController.WeaponFireController.FadeAwayAll(false);
        GameplayContext.GameAreaController.FadeAwayAllBallControllers();
        
        // The firing controller is told before its firing blocks are replaced in
        // PrepareBlocksForPhase.
        FiringController.WillChangeToNewAttackingPhase(newAttackingPhase);
        
        float initialPauseAndReactDuration = 0.65f;
        
        // Block dynamics are frozen for the pause and the revive. The new phase's scalar is
        // applied once the revive is mostly done.
        dynamicsTimeValue.SetTimeScalar(0, false);
        
        yield return SFTimeController.WaitForSeconds(initialPauseAndReactDuration);
        
        GameplayContext.GameAreaController.batchedRendererForBlockGlowBillboards.SetSubSetIndexesOptimizationEnabled(false);
        
        // Stops the emitters of every active black hole.
        for (int i = 0; i < GameplayContext.GameAreaController.BlackHoleControllers.Count; i++)
        {
            SBGravityPointAnomalyController blackHoleController = GameplayContext.GameAreaController.BlackHoleControllers[i];
            if (blackHoleController != null && blackHoleController.gameObject.activeInHierarchy)
            {
                blackHoleController.StopAllEmitterEffects();
            }
        }
        
        // Moves the firing origins and block dynamics to the new phase before any blocks are
        // matched.
        PrepareBlocksForPhase(newAttackingPhase);
        
        blocksToReviveDuringPhaseSwitch.Clear();
        blocksToAnimateOutDuringPhaseSwitch.Clear();
        blocksToAnimateHitpointsDuringPhaseSwitch.Clear();
        
        List<SBBlockController> prevPhaseBlocksWithNextPhaseClones = new List<SBBlockController>();
        
        /////////
        // make main boss block cluster temporarily parented so that we can preserve as block controllers communicate to each other during blastoff //
        
        RestoreMainBlockClusterInBossTransform(newAttackingPhase-1);
        // Both the old and the new main cluster are placed under the boss in the same pose, so
        // matching blocks' local positions line up.
        RestoreMainBlockClusterInBossTransform(newAttackingPhase);

        // Pairs old and new blocks, each at most once. A pair needs a live old block that looks
        // identical, has close relative positions and rotations, has the same sibling count, and
        // sits at the same depth under the boss.
        for (int i = 0; i < allMainAndFieldBlocksByPhase[newAttackingPhase-1].Count; i++)
        {
            SBBlockController prevPhaseBlk = allMainAndFieldBlocksByPhase[newAttackingPhase-1][i];
            
            for (int j = 0; j < allMainAndFieldBlocksByPhase[newAttackingPhase].Count; j++)
            {
                SBBlockController nextPhaseBlk = allMainAndFieldBlocksByPhase[newAttackingPhase][j];
                
                nextPhaseBlk.UpdateBillboardGlowParticleDirection();
                
                if (prevPhaseBlk != null && nextPhaseBlk != null &&
                    prevPhaseBlk.IsAlive &&
                    !blocksToAnimateHitpointsDuringPhaseSwitch.Contains(nextPhaseBlk) &&
                    !prevPhaseBlocksWithNextPhaseClones.Contains(prevPhaseBlk) &&
                    prevPhaseBlk.IsVisuallyIdenticalToBlock(nextPhaseBlk, false))
                {
                    bool relativePositionsAreCloseEnough = SFMath.ValuesAreCloseToEqual(prevPhaseBlk.BlockModel.RelativePosition, nextPhaseBlk.BlockModel.RelativePosition);
                    if (relativePositionsAreCloseEnough)
                    {
                        bool rotationsAreCloseEnough = SFMath.ValuesAreCloseToEqual(prevPhaseBlk.BlockModel.Rotation.eulerAngles, nextPhaseBlk.BlockModel.Rotation.eulerAngles);
                        bool hierarchyStructuresEqual = prevPhaseBlk.transform.parent.childCount == nextPhaseBlk.transform.parent.childCount &&
                                SFUnityTransformUtilities.HierarchyDepthToTransformRelativeToAParent(prevPhaseBlk.transform, transform) ==
                                SFUnityTransformUtilities.HierarchyDepthToTransformRelativeToAParent(nextPhaseBlk.transform, transform);
                        
                        if (rotationsAreCloseEnough && hierarchyStructuresEqual)
                        {
                            // The new block takes over the old one's local position, velocity and
                            // glow seed, so the swap is seamless.
                            nextPhaseBlk.BlockGameObject.transform.localPosition = prevPhaseBlk.BlockGameObject.transform.localPosition;
                            nextPhaseBlk.GameplayRigidbody().velocity = prevPhaseBlk.GameplayRigidbody().velocity;
                            nextPhaseBlk.glowSeedValue = prevPhaseBlk.glowSeedValue;
                            // Flashes only when the pause was shorter than the flash. With 0.65
                            // against 0.4 it is skipped.
                            if (initialPauseAndReactDuration < kPhaseSwitchFlashDuration)
                            {
                                nextPhaseBlk.ForceDamageFlashForDuration(kPhaseSwitchFlashDuration - initialPauseAndReactDuration);
                            }
                            // The new block's hitpoint animation starts from the old block's
                            // remaining hitpoints.
                            nextPhaseBlk.RespawnStartHitpoints = prevPhaseBlk.Hitpoints;
                            
                            blocksToAnimateHitpointsDuringPhaseSwitch.Add(nextPhaseBlk);
                            prevPhaseBlocksWithNextPhaseClones.Add(prevPhaseBlk);
                        }
                    }
                }
            }
        }
        
        // Unpaired live old blocks lose their forces and collider and are animated out. Paired
        // ones are simply hidden, since their new twin takes over.
        for (int i = 0; i < allMainAndFieldBlocksByPhase[newAttackingPhase-1].Count; i++)
        {
            SBBlockController blk = allMainAndFieldBlocksByPhase[newAttackingPhase-1][i];
            if (blk != null && !blk.IsDead)
            {
                if (!prevPhaseBlocksWithNextPhaseClones.Contains(blk))
                {
                    blk.ResetRigidbodyForces();
                    
                    blk.BlockGameObject.GetComponent<Collider>().enabled = false;
                    blocksToAnimateOutDuringPhaseSwitch.Add(blk);
                }
                else
                {
                    // otherwise just hide it so that we can restore it into its parent hierarchy (done right below) 
                    blk.gameObject.SetActive(false);
                }
            }
        }
        
        // New blocks without a twin start fully unspawned, with forces cleared, and are revived
        // during the switch.
        for (int i = 0; i < allMainAndFieldBlocksByPhase[newAttackingPhase].Count; i++)
        {
            SBBlockController blk = allMainAndFieldBlocksByPhase[newAttackingPhase][i];
            if (blk != null && !blk.IsDead)
            {
                if (!blocksToAnimateHitpointsDuringPhaseSwitch.Contains(blk))
                {
                    blk.SetRespawnAnimationToPercentage(0);
                    blk.ResetRigidbodyForces();
                    
                    blocksToReviveDuringPhaseSwitch.Add(blk);
                }
            }
        }
        
        // The new main cluster is shown with its blocks' rotation and scale reset, alongside its
        // field cluster.
        SetMainBlockClusterIndexToGameObjectActive(newAttackingPhase, true);
        allBossFieldPhaseClusters[newAttackingPhase].SetActive(true);
        /////////
        
        float blockReviveDuration = 1.0f;
        
        // Anger audio and distortion play during the revive. The distortion is stopped at 75%.
        AudioController.PlayPhaseChangeAnger(newAttackingPhase, BossModel.NumberOfAttackingPhases);
        LifeForceEmitterController.AngerDistortionEmitter.Play();
        
        // Applied once immediately, so the blocks start in their start state before the animator's
        // first tick.
        SetPhaseSwitchBlockRevivePercentage(0);
        AddAnimatedValue(new SFAnimatedValueDelegated(0, 1, blockReviveDuration, SBEaseType.EaseOutSine, SetPhaseSwitchBlockRevivePercentage));
        
        yield return SFTimeController.WaitForSeconds(blockReviveDuration * 0.75f);
        
        LifeForceEmitterController.AngerDistortionEmitter.Stop();
        
        // The new phase's dynamics scalar is applied here and again when the fight resumes.
        dynamicsTimeValue.SetTimeScalar(BossModel.DynamicsTimeScalarForPhaseNumber(newAttackingPhase), true);
        
        isMovingToFiringPositionFromPhaseSwitch = true;
        
        // The glide time is scaled by how far the boss must travel. With width 10 and movement
        // scalar 0.8 the start x is 4 and the run width is 8. From x = -2 that is 6/8 = 0.75, and
        // with period 4 the duration is 4 × 0.75 × 0.75 = 2.25 s.
        float distanceToFiringPos = Mathf.Abs(FiringRunStartXPosition() - transform.localPosition.x);
        float distPercentageOfRange = distanceToFiringPos / FullSegmentRunWidth();
        float movementDuration = MovementPeriod * 0.75f * distPercentageOfRange;
        // Chosen so that, if TimeValue advances by movementDuration during the glide,
        // TimeValueForAI reads -MovementPeriod·π/2 when the glide ends. SegmentBasedTimeValueForAI
        // then reads 0 there.
        aiTimeValOffset = (MovementPeriod * -Mathf.PI / 2) - (TimeValue() + movementDuration);
        
        // The firing controller gets the segment time value expected at the end of the glide.
        FiringController.SetupForAttackingPhase(newAttackingPhase, SegmentBasedTimeValueForAI(movementDuration));
        
        phaseSwitchStartFromLocalPosition = transform.localPosition;
        
        AddAnimatedValue(new SFAnimatedValueDelegated(0, 1, movementDuration, SBEaseType.EaseInOutSine, SetMovementToStartFiringPositionPercentage));
        
        yield return SFTimeController.WaitForSeconds(movementDuration);
        
        // Begin fight //
        
        coreTimeValue.SetTimeScalarToAnimate(0, 1);
        
        // The new phase's dynamics scalar is applied again as the fight resumes.
        dynamicsTimeValue.SetTimeScalar(BossModel.DynamicsTimeScalarForPhaseNumber(newAttackingPhase), true);
        
        // Leaves only the new phase's main and field clusters active. Old clusters are hidden and
        // moved out from under the boss without touching their block transforms.
        for (int i = 0; i < BossModel.NumberOfAttackingPhases; i++)
        {
            SetMainBlockClusterIndexToGameObjectActive(i, i == newAttackingPhase, false);
            
            allBossFieldPhaseClusters[i].SetActive(i == newAttackingPhase);
        }
        
        isMovingToFiringPositionFromPhaseSwitch = false;
        
        // Cleared before the new balls launch, because co_LaunchStandardSpheres runs while
        // attacking.
        isSwitchingBetweenPhases = false;
        
        GameplayContext.GameAreaController.batchedRendererForBlockGlowBillboards.SetSubSetIndexesOptimizationEnabled(true);
        
        // must go at the end!
        StartCoroutine(co_LaunchStandardSpheres());
    }
    
    /// <summary>
    /// Glides from where the switch found the boss to the firing start x on the anchor.
    /// </summary>
    void SetMovementToStartFiringPositionPercentage(float percentage)
    {
        transform.localPosition = Vector3.Lerp(phaseSwitchStartFromLocalPosition, GameAreaPositionForXPosition(this.FiringRunStartXPosition()), percentage);
    }
    
    /// <summary>
    /// Animator callback for the revive. New blocks respawn, unmatched old blocks fade out, matched
    /// blocks animate their hitpoints, and the anger visuals and field distortion follow the same
    /// progress.
    /// </summary>
    void SetPhaseSwitchBlockRevivePercentage(float percentage)
    {
        for (int i = 0; i < blocksToReviveDuringPhaseSwitch.Count; i++)
        {
            SBBlockController blk = blocksToReviveDuringPhaseSwitch[i];
            if (blk != null && !blk.IsDead)
            {
                blk.SetRespawnAnimationToPercentage(percentage);
            }
        }
        
        for (int i = 0; i < blocksToAnimateOutDuringPhaseSwitch.Count; i++)
        {
            SBBlockController blk = blocksToAnimateOutDuringPhaseSwitch[i];
            if (blk != null && !blk.IsDead)
            {
                blk.SetRespawnAnimationToPercentage(1.0f - percentage);
            }
        }
        
        for (int i = 0; i < blocksToAnimateHitpointsDuringPhaseSwitch.Count; i++)
        {
            SBBlockController blk = blocksToAnimateHitpointsDuringPhaseSwitch[i];
            if (blk != null && !blk.IsDead)
            {
                blk.SetRespawnHitpointsAnimationToPercentage(percentage);
            }
        }
        
        UpdatePhaseChangeVisualTo(percentage);
        
        SetPhaseSwitchFieldDistortionTo(percentage);
    }

    /// <summary>
    /// Strength is inverted, so distortion is strongest when the revive starts. At 0 it adds about
    /// 170 ripples a second of up to 5 depth, within 35% of the depth. At 1 it adds 30 a second of
    /// zero depth.
    /// </summary>
    void SetPhaseSwitchFieldDistortionTo(float percentage)
    {
        percentage = 1.0f - percentage;
        
        float forceMaxAmount = percentage * 5;
        float forceRange = (0.1f + percentage * 0.25f) * GameplayContext.GameAreaController.FieldDepth;
        float forceGeneratedPerSec = 30.0f + (percentage * 140);
        
        // Centered on the wave grid one unit in front of the boss along z.
        Vector2 bossPosOnWaveGrid = GameplayContext.GameAreaController.FieldWaveController.WaveGridPositionForGameAreaPosition(GameAreaPosition()-new Vector3(0, 0, 1));
        
        float partialForcesToAccumulate = forceGeneratedPerSec * SFTime.gameplayDeltaTime;
        // The fractional part becomes a chance of one extra ripple, which keeps the average rate.
        // At 60 fps and 170 a second, 2.83 gives 2 ripples plus an 83% chance of a third.
        int forcesAccumulationCount = (int)partialForcesToAccumulate;
        if (SFMath.Random0to1() < partialForcesToAccumulate - forcesAccumulationCount)
        {
            forcesAccumulationCount += 1;
        }
        
        for (int i = 0; i < forcesAccumulationCount; i++)
        {
            // Each ripple's depth is random between half and full strength, with a random sign.
            float force = (SFMath.RandomWithinRange(forceMaxAmount / 2, forceMaxAmount)) * SFMath.Random1OrNeg1();
            GameplayContext.GameAreaController.FieldWaveController.AddPointDepth(
                new Vector2(SFMath.RandomNegToPos(forceRange), SFMath.RandomNegToPos(forceRange)) + bossPosOnWaveGrid,
                force);
        }
    }
    
    /// <summary>
    /// Ramps from 0 to 1 over the first 20%, holds until 85%, then falls to 0. For example, 0.1
    /// gives 0.5 and 0.925 gives 0.5.
    /// </summary>
    void UpdatePhaseChangeVisualTo(float percentage)
    {
        float visualPercentage;
        if (percentage < 0.20f)
        {
            visualPercentage = percentage * 5;
        }
        else if (percentage >= 0.20f && percentage < 0.85f)
        {
            visualPercentage = 1.0f;
        }
        else
        {
            visualPercentage = 1.0f - (percentage - 0.85f) / (1.0f - 0.85f);
        }
        
        LifeForceEmitterController.SetAngerPercentage(visualPercentage);
        MeshVisualController.SetAngerPercentage(visualPercentage);
    }
    
    /// <summary>
    /// Must run before a phase fights. It replaces the firing controller's origin blocks with that
    /// phase's weapon-slot blocks and drives that phase's main-cluster dynamics from the dynamics
    /// clock.
    /// </summary>
    void PrepareBlocksForPhase(int phaseNumber)
    {
        FiringController.ClearAllFiringBlocks();

        for (int i = 0; i < allMainAndFieldBlocksByPhase[phaseNumber].Count; i++)
        {
            SBBlockController block = allMainAndFieldBlocksByPhase[phaseNumber][i];
            // Both field and main blocks are scanned, so weapon slots can sit in either cluster.
            if (SBTypes.BossOwnedBlockSubTypeIsWeaponSlot(block.BlockTypeBossOwnedSubType))
            {
                FiringController.AddFiringOriginBlock(block);
            }
        }

        List<SBGameObjectMovementController> dyns = allBossPhaseMainBlocksDynamics[phaseNumber];
        for (int i = 0; i < dyns.Count; i++)
        {
            SBGameObjectMovementController dyn = dyns[i];
            dyn.BaseTimeValueMethod = TimeValueForDynamics;
        }
    }
    
    public void ChargableShotWillBeDestroyed(SBChargableWeaponShotController chargableShot)
    {
        FiringController.ChargableShotWillBeDestroyed(chargableShot);
    }

    #region AI Controlls and structure
    
    /// <summary>
    /// Seconds per unit of the AI segment value, read from the current phase.
    /// </summary>
    float MovementPeriod
    {
        get { return BossModel.BossPhaseInfoForPhase(AttackingPhaseNumber).MovementPeriod; }
    }

    public float MovmentLengthScalar
    {
        get { return BossModel.BossPhaseInfoForPhase(AttackingPhaseNumber).MovementDistanceScalar; }
    }

    /// <summary>
    /// Each attacking frame with a paddle present it advances the segment clock, sweeps the boss,
    /// turns it toward the paddle and updates the firing controller. During a switch only the turn
    /// may still run, and only while gliding.
    /// </summary>
    void UpdateAI()
    {
        SBPaddleController paddleToTrack = GameplayContext.GameAreaController.PlayerPaddleController;
        if (paddleToTrack != null)
        {
            bool shouldUpdateMovement = !isSwitchingBetweenPhases;
            bool shouldLookAtPaddle = !isSwitchingBetweenPhases || isMovingToFiringPositionFromPhaseSwitch;
            bool shouldUpdateFiringAI = !isSwitchingBetweenPhases;
            
            float timeVal = SegmentBasedTimeValueForAI();
            // Per-frame change in the segment value. The firing controller gets it together with
            // the value itself.
            float segTimeValInc = timeVal - previousTimeVal;
            previousTimeVal = timeVal;
            
            if (shouldUpdateMovement)
            {
                AIUpdateMovment(timeVal);
            }
            
            if (shouldLookAtPaddle)
            {
                AIUpdateLookAtPaddle(paddleToTrack);
            }
            
            // Always called, but told through the first argument whether firing AI should run this
            // frame.
            FiringController.Update(shouldUpdateFiringAI, paddleToTrack, timeVal, segTimeValInc, AttackingPhaseNumber);
        }
    }
    
    void AIUpdateMovment(float timeVal)
    {
        // The integer part of the segment value counts runs. When it changes, the run-start audio
        // plays once.
        int nextSegmentRunNum = (int)timeVal;
        if (previousAIMovementSegRunNum != nextSegmentRunNum)
        {
            // then we've started a new run...
            AudioController.PlayStartingRunMovementAudio(AttackingPhaseNumber, BossModel.NumberOfAttackingPhases);
            
            previousAIMovementSegRunNum = nextSegmentRunNum;
        }
        
        // Half the field width times the phase's movement scalar. With width 10 and scalar 0.8 the
        // boss sweeps between x = -4 and 4.
        float runWidth = (GameplayContext.GameAreaController.FieldWidth / 2) * MovmentLengthScalar;
        
        // The sine repeats every 2 units of timeVal, so each unit covers one pass from one side to
        // the other. Only x changes, and y and z stay at the anchor.
        transform.localPosition = GameAreaPositionForXPosition(Mathf.Sin((timeVal - (Mathf.PI / 2)) * Mathf.PI) * runWidth);
    }
    
    void AIUpdateLookAtPaddle(SBPaddleController paddleToTrack)
    {
        Vector3 paddlePos = paddleToTrack.GameAreaPosition();
        Vector3 ourPos = GameAreaPosition();
        
        // Turns to face the paddle in game-area space, with world up kept as up.
        Quaternion rotationForRequestedRotation = Quaternion.LookRotation((paddlePos-ourPos), Vector3.up);

        // Closes the gap by 10 times the gameplay delta each frame. At 60 fps that is about a
        // sixth of the remaining turn, so it eases in rather than snapping.
        transform.localRotation = Quaternion.Lerp(transform.localRotation, rotationForRequestedRotation, SFTime.gameplayDeltaTime * 10);
    }
    
    float SegmentBasedTimeValueForAI(float timeValueOffset=0)
    {
        // AI time, shifted by the offset, in units of the movement period plus π/2. With period 4
        // and AI time 6 that gives 1.5 + 1.571 ≈ 3.07.
        return ((this.TimeValueForAI() + timeValueOffset) / MovementPeriod) + (Mathf.PI / 2);
    }
    
    float FiringRunStartXPosition()
    {
        // The right edge of the sweep, where a phase's firing run starts.
        return (GameplayContext.GameAreaController.FieldWidth / 2) * this.MovmentLengthScalar;
    }
    
    float FullSegmentRunWidth()
    {
        // The full sweep width, twice FiringRunStartXPosition.
        return GameplayContext.GameAreaController.FieldWidth * this.MovmentLengthScalar;
    }
    
    Vector3 GameAreaPositionForXPosition(float xPos)
    {
        // basePosition is copied, so only the returned position has the new x.
        Vector3 tempBasePos = basePosition;
        tempBasePos.x = xPos;
        return tempBasePos;
    }

    #endregion
    
    #region Misc Debug Methods
    
    float MiscDebugScalar(int index, string description)
    {
        // Always 1, so every intro duration it scales stays at its base length.
        return 1.0f;
    }

    #endregion
}
