/*
 * Runs one play field of a block-breaking game. It builds blocks, black holes, clusters and bosses
 * from a level model, spawns and tracks balls, and each frame feeds balls, shots and black holes
 * into the field ripple and gravity simulation, then checks for escaped balls and level
 * completion. The expected order is: SetFieldToWidthAndDepth sets the size that every
 * relative-to-field conversion depends on, PopulateFromLevelModel builds the level, BeginLevel
 * starts it, and EndLevel tears it down; ResetWithLevelModel reuses pooled blocks and clusters for
 * retries. The public controller lists are shared state: other classes add to them and read them.
 * The tutorial controller, quick-play options and challenge model override most of the enable
 * checks. The class also writes the scene hierarchy back into a level model, and syncs block
 * hitpoints and ball states with multiplayer peers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using Holoville.HOTween;
using Holoville.HOTween.Core;


/// <summary>
/// Acts as the bonus target for field-wide bonuses (only BallBarrier has an effect) and as a
/// poolable object whose reuse hook does nothing.
/// </summary>
public class SBGameAreaController : SFUnityAnimatableMonoBehavior, SBBonusLogicApplyable, ISBObjectPoolable 
{
	/// <summary>
	/// Used in two roles. It is the offset that makes TimeBaseValue read 10 at gameplay start. It
	/// is also the baseline field size in SetFieldToWidthAndDepth, where bounds move by half the
	/// difference from it; for example, depth 14 moves top and bottom by (14 - 10) / 2 = 2.
	/// </summary>
	public	const 	float						kBaseTimeStartOffset 		= 10;
	
	/// <summary>
	/// Seconds between spawning a weapon-charge meteor and its scheduled impact; the monitoring
	/// coroutine waits the same time before applying the impact.
	/// </summary>
	private const	float						kWeaponEnergyMeteorSpawnLeadTime = 0.5f;
	/// <summary>
	/// Default wait for CreateNewBallAfterDelay. StartFinalCollaspeEmitter reuses it as the window
	/// after a meteor impact during which the collapse emitter's wind zones are disabled.
	/// </summary>
	public	const	float						kStandardBallCreateDelay 	= 0.35f;
	
	public 			bool						UIShouldBeFlipped;
	/// <summary>
	/// Incremented on every PopulateFromLevelModel, so it is 1 on the first populate; BeginLevel
	/// adds a 0.30 s launch delay once it exceeds 1.
	/// </summary>
	private			int							numberOfCurrentAttempt;
	public			Vector3						LastBlockDestroyedPosition;


	/// <summary>
	/// Counts blocks created since the last populate and also serves as the next block id through
	/// NextBlockIdNumber, so ids run 0..n-1 in creation order. The multiplayer game-area state uses
	/// it as the block count.
	/// </summary>
	private			int							totalBlocksAdded			= 0;
	private			int							totalDestroyableBlocksAdded = 0;
	/// <summary>
	/// Only damageable blocks count here, through BlockWasDestroyed;
	/// NumberOfDestroyableBlocksRemaining subtracts it from totalDestroyableBlocksAdded.
	/// </summary>
	private			int							totalDestroyableBlocksDestroyed = 0;
    /// <summary>
    /// Comes from the level model plus the challenge's extra balls; quick-play options replace it
    /// in BeginLevel.
    /// </summary>
    private         int                         numberOfBallsAtLaunch = 0;
    /// <summary>
    /// Ore chunk count from the level model. Zero makes OreCollectionIsEnabled return false
    /// whatever the tutorial or quick-play settings say.
    /// </summary>
    private         int                         oreCreatedForLevel = 0;
    /// <summary>
    /// Reset from the level model on each populate; AddBallSpeedMultiplier multiplies into it and
    /// BallSpeedMultiplier scales by it.
    /// </summary>
    private         float                       levelBallSpeedMultiplier = 1;
    /// <summary>
    /// Holds one entry per block created in this populate, in creation order: the old hitpoints of
    /// a reused block, or 0 for a freshly pooled one. The retry animate-in reads it by index
    /// against BlockControllers and runs only when both counts match.
    /// </summary>
    private         List<float>                 previousBlockHitpointValues;
    /// <summary>
    /// Set after a non-boss populate or when a boss finishes its intro; EndGameplayInput clears it.
    /// </summary>
    private         bool                        gameplayInputShouldBeEnabled = false;

	public			SBPaddleController					PlayerPaddleController{ get; private set; }
	public 			List<SBPaddleController>			PeerPaddleControllers{ get; private set; }
	public 			List<SBBossController>				BossControllers{ get; private set; }
	public 			List<SBBallController>				BallControllers{ get; private set; }
	public 			List<SBBlockController>				BlockControllers{ get; private set; }
	public 			List<SBBlockCollectableItemController>				CollectableItemControllers{ get; private set; }
	public		 	List<SBGravityPointAnomalyController> BlackHoleControllers{ get; private set; }
	
	
	public 			SBGameAreaCameraController			CameraController{ get; private set; }
	public 			SBGameAreaWeaponFireController		WeaponFireController { get; private set; }
	public 			SBBonusesLogicController 			BonusesLogicController { get; private set; }
	public 			SBGameAreaTutorialController		TutorialController { get; private set; }
	public 			SBGameAreaElectroEffectController	FieldElectroEffectController { get; private set; }

	/// <summary>
	/// Null until CameraController exists; ControlHUD itself is assigned in SetupCameraAndPaddle.
	/// </summary>
	public 			SBControlHUDController				HUDController 	{ get { return this.CameraController != null ? this.CameraController.ControlHUD : null; }	}
	public			bool								IsLastLevel 	{ get; private set; }
    public          SBGameplayContext                   GameplayContext { get; set; }

    public 			bool								GameplayInputShouldBeEnabled{ get { return this.gameplayInputShouldBeEnabled; } }

	// IsDead should always be false
	public			bool								IsDead 			{ get { return false; } }

    /// <summary>
    /// Assigned only by SetFieldToWidthAndDepth. The field is centred on the origin, so each edge
    /// sits at plus or minus half the size. Every relative-position conversion divides or
    /// multiplies by these values, so they must be set before a level is populated.
    /// </summary>
    public          float                               FieldWidth 		{ get; private set; }
    public          float                               FieldDepth 		{ get; private set; }
    public          float                               FieldTop 		{ get { return FieldDepth / 2; } }
    public          float                               FieldBottom 	{ get { return -FieldDepth / 2; } }
    public          float                               FieldRight 		{ get { return FieldWidth / 2; } }
    public          float                               FieldLeft 		{ get { return -FieldWidth / 2; } }

    /// <summary>
    /// Copied from the level model on each populate for other classes to read.
    /// </summary>
    public          Vector3                             LevelCameraOffsets { get; private set; }

    public 			SBFieldMeshModifierController		FieldWaveController;
	public			Water								waterController;
	public 			SBGameAreaUIController				UIController;
	public 			SBGameAreaIridiumOreController		IridiumOreController;

    public          GameObject                          fieldBackground;
    public          SBBoundColliderController            boundLeftController;
    public          SBBoundColliderController            boundRightController;
    public          SBBoundColliderController            boundTopController;
    public          SBMainBottomBoundColliderController  boundBottomController;

    public          GameObject                          gameObjectsParent;
	public          Light                               bonusesLight;

	public			SFParticleSystemSet					BallBarrierPrefab;

	public			AudioSource							gameAreaCollaspeAudioSource;

	public			Transform							levelNumberTextHolder;
    public			MeshRenderer						enhancedEffectsLevelNumberQuad;
    /// <summary>
    /// Built once in SetupFromSkyboxVisualAsset and hidden after its out-animation; it is not
    /// rebuilt while this reference is non-null.
    /// </summary>
    private         SF3DTextGameObject                  levelNumberText;



    /// <summary>
    /// Created lazily during populate when quad batch rendering is on, then reused across levels
    /// through PrepareForNewBatchOfQuads.
    /// </summary>
    public			SFBatchedQuadOverlayRenderer		batchedRendererForBlockGlowBillboards;
    public			SFBatchedQuadOverlayRenderer		batchedRendererForOreGlowBillboards;

    public			SBGalaxyLocationVisualAssetModel	skyboxVisualData;

    /// <summary>
    /// Kept so SetupCameraAndPaddle can force these tweens to finish before it places the camera
    /// and paddle.
    /// </summary>
    private         Tweener                     animateInFieldTween;
	private			Tweener						animateInGameObjectsParentTween;
	/// <summary>
	/// Makes PerformFieldEndAnimation run once unless forced. fieldEndTime records when it ran; 0
	/// means the field has not ended, and the meteor monitor relies on that.
	/// </summary>
	private			bool						fieldHasBeenEnded			= false;
	private			float						fieldEndTime				= 0;
	
    /// <summary>
    /// Scheduled impact time of the most recent weapon-charge meteor; 0 until one is spawned.
    /// </summary>
    private			float						latestMeteorImpactTime		= 0;
	/// <summary>
	/// Every cluster GameObject this controller has instantiated, kept for reuse by index across
	/// repopulates. numberOfClustersAdded is the cursor into it and is reset to 0 on each populate.
	/// </summary>
	private			List<GameObject>			allCreatedClusters			= new List<GameObject>();

    private			int							numberOfClustersAdded		= 0;

	/// <summary>
	/// Gameplay time at which the level counts as started; set by SetDelayToLevelStart and used as
	/// the zero point of TimeBaseValue.
	/// </summary>
	private			float						gameplayStartTime			= 0;
	
	/// <summary>
	/// Builds collections and helpers before anything else touches the controller. On Apple TV it
	/// also sets the water texture size to 128.
	/// </summary>
	private			void						Awake()
	{

		this.InitValues();
		
		if (SFEngineController.DeviceIsAppleTV()) {
			this.waterController.m_TextureSize = 128;
		}
	}
	
	/// <summary>
	/// Collections and helper controllers are created only when null, so a second call keeps
	/// existing lists. A new "Electro Effects" child is added under the field background on every
	/// call.
	/// </summary>
	public void InitValues()
	{
		this.UIShouldBeFlipped = SBSettingsController.GameAreaUIShouldBeFlipped();
		
		if (this.BallControllers == null)
		{
			this.BallControllers = new List<SBBallController>();
		}
		if (this.BlockControllers == null)
		{
			this.BlockControllers = new List<SBBlockController>();
		}
		if (this.PeerPaddleControllers == null)
		{
			this.PeerPaddleControllers = new List<SBPaddleController>();
		}
		if (this.BossControllers == null)
		{
			this.BossControllers = new List<SBBossController>();
		}
		if (this.CollectableItemControllers == null)
		{
			this.CollectableItemControllers = new List<SBBlockCollectableItemController>();
		}
		if (this.BlackHoleControllers == null)
		{
			this.BlackHoleControllers = new List<SBGravityPointAnomalyController>();
		}
		if (this.CameraController == null)
		{
			this.CameraController = new SBGameAreaCameraController();
		}
		if (this.WeaponFireController == null)
		{
			this.WeaponFireController = new SBGameAreaWeaponFireController(this);
		}
		if (this.BonusesLogicController == null)
		{
			this.BonusesLogicController = new SBBonusesLogicController(this);
		}

		// The UI and ore controllers are cross-wired only when both inspector references exist;
		// otherwise an assert fires and neither is wired.
		if (this.IridiumOreController != null && this.UIController != null)
		{
			this.UIController.GameAreaController = this;
			this.IridiumOreController.GameAreaController = this;
			this.UIController.IridiumCollectorController = this.IridiumOreController;
		}
		else
		{
			SFDebug.Assert(false, "!(this.IridiumOreController != null && this.UIController != null)");
		}

		GameObject electroEffects = new GameObject("Electro Effects");
		SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(electroEffects, this.fieldBackground);
		this.FieldElectroEffectController = electroEffects.AddComponent<SBGameAreaElectroEffectController>();

        this.FieldWaveController.UseHiEndRipples = !SBPerformanceSettings.UseLowerRippleGridEffect();
	}
	
	
	/// <summary>
	/// Nothing is created for a null model or a None tutorial type. When a tutorial is created, its
	/// holder GameObject is a child of this controller.
	/// </summary>
	public void CreateTutorialControllerWithModel(SBLevelTutorialInfoModel tutorialModel)
	{
		if (tutorialModel != null && tutorialModel.TutorialType != SBLevelTutorialInfoType.None)
		{
			GameObject tutorialInfoObject = new GameObject("Tutorial Info");
			SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(tutorialInfoObject, this.gameObject);
			this.TutorialController = tutorialInfoObject.AddComponent<SBGameAreaTutorialController>();
			this.TutorialController.SetupWithTutorialModel(tutorialModel, this);
		}
	}

	/// <summary>
	/// Clears the on-screen bonus names so they do not overlap the tutorial text; this happens only
	/// while a HUD is available.
	/// </summary>
	public void WillPresentTutorialText()
	{
		if (this.HUDController != null)
		{
            this.BonusesLogicController.RemoveAllBonusNames(); //helps clear up overlap
		}
	}

	/// <summary>
	/// Calls WillBeRemoved before destroying the holder, then nulls the reference so every tutorial
	/// check in this class falls back to its default answer.
	/// </summary>
	public void CurrentTutorialShouldBeRemoved()
	{
		if (this.TutorialController != null)
		{
			TutorialController.WillBeRemoved();
			UnityEngine.GameObject.Destroy(this.TutorialController.gameObject);
			this.TutorialController = null;
		}
	}
	
    /// <summary>
    /// Any running animate-in tweens are completed first, so the field transforms are at full scale
    /// and identity rotation before the camera and paddle are placed relative to them.
    /// </summary>
    public void SetupCameraAndPaddle(SBMainCameraController mainCam, SBControlHUDController controlHUD, SBPaddleController paddleController, float animationDuration = 1.0f)
    {
        if(this.animateInFieldTween != null && !this.animateInFieldTween.isComplete)
		{
			this.animateInFieldTween.Complete();
		}
		if(this.animateInGameObjectsParentTween != null && !this.animateInGameObjectsParentTween.isComplete)
		{
			this.animateInGameObjectsParentTween.Complete();
		}
        
		this.CameraController.SetupForGameArea(this);
		this.CameraController.SetMainCameraController(mainCam, animationDuration);
		this.CameraController.ControlHUD = controlHUD;

        // Registers the paddle as player or peer and parents it under gameObjectsParent.
        this.SetupPaddleToBegin(paddleController, animationDuration);
        
        // CachedBlockExplosionController creates the pooled explosion object on first use, so
        // overlay setup also forces it to exist.
        if (mainCam.isUsingOverlayRendering) {
            this.CachedBlockExplosionController().SetupForOverlayRendering();
        }
    }
    
    public void BeginGameAreaUIAnimateInFromPaddle(SBPaddleController paddleController, float animationDuration)
    {
        // The cannon control is shown only when the cannon is enabled and not hidden; health,
        // missile and ore flags come straight from their enable checks.
        this.UIController.BeginIntroAnimationFromPaddle(paddleController, animationDuration, this.HealthIndicatorEnabled(), this.CannonIsEnabled() && !this.CannonButtonShouldBeHidden(), this.MissileIsEnabled(), this.OreCollectionIsEnabled() );
    }
    
    public void BeginFieldGridUpdates()
	{
		this.FieldWaveController.BeginUpdates();
	}

	public void SwitchFieldUpdates()
	{
		this.FieldWaveController.SwitchUpdates();
	}


    /// <summary>
    /// Decides whether to launch balls and whether ore is active. The tutorial's answers come
    /// first. Quick-play then sets the ball count, suppresses automatic ball creation and sets the
    /// ore flag. A ball count of zero or a boss battle also suppresses launching. Finally
    /// OreCollectionIsEnabled can only turn ore off, never back on.
    /// </summary>
    public void BeginLevel()
	{
        bool startWithoutBalls = false;
        bool disableOreForThisLevel = false;
        if( this.TutorialController != null )
        {
			startWithoutBalls = this.TutorialController.StartingBallsAreDisabled();
            disableOreForThisLevel = this.TutorialController.OreCollectionIsDisabled();
            this.TutorialController.LevelWillBegin();
        }

        if (this.GameplayContext.MenuQuickPlayOptions != null) {
            this.numberOfBallsAtLaunch = this.GameplayContext.MenuQuickPlayOptions.numBallsToLaunchAtStart;
            startWithoutBalls = true; // don't have gameArea create balls, because we'll have them emitted from planet(sorta)
            disableOreForThisLevel = !this.GameplayContext.MenuQuickPlayOptions.allowOreCollection;
        }

        if (this.numberOfBallsAtLaunch == 0 || this.IsBossBattle() )
        {
            startWithoutBalls = true;
        }

        if (!SBDebugController.SharedInstance.debugDisableBalls && !startWithoutBalls)
        {
			// A retry adds 0.30 s before the first ball; for example, the second populate gives
			// attempt 2, so the first ball appears 0.3 s later.
			this.LaunchSpheresForLevel( this.numberOfCurrentAttempt > 1 ? 0.30f : 0f ); // add an additional delay to on retries
        }

        if( !this.OreCollectionIsEnabled() )
        {
            disableOreForThisLevel = true;
        }


		this.UIController.LevelWillBegin();
        this.IridiumOreController.LevelWillBegin(disableOreForThisLevel);
		
		this.FieldWaveController.GameplayWillBegin();
        if (this.PlayerPaddleController != null)
        {
            this.PlayerPaddleController.LevelWillBegin();
        }


		// The level number text is animated out only if it is still showing. With enhanced effects
		// on, its quad is handed to the bonus logic.
		if (this.levelNumberText != null && this.levelNumberText.gameObject.activeSelf)
		{
			this.levelNumberText.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, 0.4f, DidFinishAnimatingOutLevelNumberText);

			if (SBPerformanceSettings.EnableEnhancedGraphicalEffects()) {
                this.BonusesLogicController.enhancedEffectsQuad = this.enhancedEffectsLevelNumberQuad;
            }
		}
		
	}
	/// <summary>
	/// Hides the text object but keeps the reference, so later BeginLevel calls skip it through the
	/// activeSelf check and SetupFromSkyboxVisualAsset does not rebuild it.
	/// </summary>
	void DidFinishAnimatingOutLevelNumberText(SF3DTextGameObject levelNumText)
	{
		if (levelNumText != null)
		{
			levelNumText.gameObject.SetActive(false);
		}
	}
    
    public void BeginBossIntros()
    {
        if (this.BossControllers != null)
        {
            for (int i = 0; i < this.BossControllers.Count; i++)
            {
                SBBossController loopBossController = this.BossControllers[i];
                loopBossController.LevelWillBegin();
            }
        }
    }
    
    /// <summary>
    /// Launches numberOfBallsAtLaunch balls from a coroutine. This coroutine is not stored in
    /// delayedCreateBallCoroutines, so StopAllBallCreationCoroutines does not cancel it.
    /// </summary>
    public void LaunchSpheresForLevel(float delay = 0)
    {
        this.StartCoroutine( co_LaunchNumberOfBalls(this.numberOfBallsAtLaunch, delay) );
    }

	/// <summary>
	/// Waits the delay if it is positive, then creates one ball and waits 0.2 s before the next.
	/// For example, 3 balls with a 0.3 s delay appear at 0.3, 0.5 and 0.7 s.
	/// </summary>
	private IEnumerator co_LaunchNumberOfBalls(int numBalls, float delay)
	{
		if (delay > 0) {
			yield return SFTimeController.WaitForSeconds(delay);
		}

		for (int i = 0; i < numBalls; i++)
		{
			this.CreateNewBall();
			yield return SFTimeController.WaitForSeconds(0.2f);
		}
	}

    /// <summary>
    /// Set by EndLevel and cleared by PopulateFromLevelModel; Update skips its completion check
    /// while it is set.
    /// </summary>
    public bool EndLevelHasOccured { get; private set; }
    
    /// <summary>
    /// Steps run in this order: cancel the multi-sphere slowdown, stop delayed ball creation,
    /// notify the tutorial, stop UI emitters, end bonuses and non-block objects, optionally drop
    /// input, paddles and camera, play the end animation, and optionally destroy this controller
    /// after 2 s.
    /// </summary>
    public void EndLevel(bool andDestroy, bool disengagePaddlesAndCameras, SBGameAreaCompleteAnimationType endAnimationType, bool prepareForPossibleRetry = false, bool forceAnimation = false)
    {   
        this.Log("EndLevel called, ("+andDestroy+", "+disengagePaddlesAndCameras+", "+endAnimationType+")");
        this.EndLevelHasOccured = true;

        // The slow-motion scalar is invalidated and dropped so it cannot keep scaling time after
        // the level ends; CheckForMultiSphereSlowDownHelper recreates one when needed.
        if (this.multiSphereTimeScalar != null) {
            this.multiSphereTimeScalar.Invalidate();
            this.multiSphereTimeScalar = null;
        }
        
        this.StopAllBallCreationCoroutines();

        if (this.TutorialController != null)
		{
			if (endAnimationType == SBGameAreaCompleteAnimationType.None)
			{
				this.TutorialController.LevelWillEndWithoutLevelTransition();
			}
			this.TutorialController.LevelWillEnd();
		}

        
        // A possible retry only stops emitters. A normal level end that is not the last level also
        // tells the UI the level ended. The last level without a retry does neither.
        if( prepareForPossibleRetry )
        {
            this.UIController.StopEmitersForMainUI();
			this.IridiumOreController.StopEmitersForMainUI();
        }
        else if (!this.IsLastLevel)
        {
            this.UIController.LevelDidEnd(true);
			this.IridiumOreController.StopEmitersForMainUI();
        }

        this.BonusesLogicController.LevelDidEnd();
        this.EndNonBlockGameplayObjects();

        if( disengagePaddlesAndCameras )
        {
            this.EndGameplayInput();
			this.DisengagePaddlesAndCamera();
        }
        
        if (endAnimationType != SBGameAreaCompleteAnimationType.None)
        {
			this.PerformFieldEndAnimation(endAnimationType, forceAnimation);
        }

        if (andDestroy)
        {
			this.DestroyAfterDelay(2);
        }
    }
	
	/// <summary>
	/// Takes the ore objects from the ore controller, hands them to the HUD's top bar, and
	/// schedules the HUD animation for the bar's own delay plus the given delay.
	/// </summary>
	public void PrepareForOreCollectionAnimation(float delay)
	{
		List<SBIridiumOreObject> oreObjectArray = this.IridiumOreController.LevelWillEndAndGetOre();
		this.HUDController.TopInfoBar.PrepareToCollectOreChunks(oreObjectArray);
		this.StartCoroutine( co_DelayedIridiumAnimation(this.IridiumOreController, this.HUDController, this.HUDController.TopInfoBar.DelayToBeginOreAnimation() + delay) );
	}
	
	/// <summary>
	/// The controllers are captured when the call is made and checked after the wait, so one
	/// destroyed in the meantime (Unity's == null) is caught before use.
	/// </summary>
	IEnumerator co_DelayedIridiumAnimation(SBGameAreaIridiumOreController iridiumController, SBControlHUDController hudController, float delay)
	{
		yield return SFTimeController.WaitForSeconds(delay);
		if (iridiumController == null || hudController == null)
		{
			Debug.LogWarning("Can't do ore animation, hud or iridium controller null");
			yield break;
		}
		iridiumController.OreToHUDAnimationWillBegin();
		hudController.TopInfoBar.BeginOreAnimation();
	}
	
	/// <summary>
	/// Collectable items are faded and the list is always cleared. Balls are told the level ended,
	/// but their list is cleared only when requested. Both loops work on ToArray snapshots, so list
	/// changes made by the callbacks do not disturb the iteration.
	/// </summary>
	public void EndNonBlockGameplayObjects(bool clearBallControllerArray = true, bool clearWeaponsArray = true)
	{
		this.WeaponFireController.FadeAwayAll(clearWeaponsArray);

        // Remove collectable items immediately upon level end
        for (int i = 0; i < this.CollectableItemControllers.ToArray().Length; i++ )
        {
            SBBlockCollectableItemController collecItemController = this.CollectableItemControllers.ToArray()[i];
            if( collecItemController != null )
            {
                collecItemController.ShouldFadeAway();
            }
        }
        this.CollectableItemControllers.Clear();

        for (int i = 0; i < this.BallControllers.ToArray().Length; i++)
        {
            SBBallController loopBallController = this.BallControllers.ToArray()[i];
			if (loopBallController != null)
            {
				loopBallController.LevelDidEnd();
            }
        }

		if (clearBallControllerArray)
		{
			this.BallControllers.Clear();
		}
	}
	
	/// <summary>
	/// Walks the live list by index; fading does not remove entries here.
	/// </summary>
	public void FadeAwayAllBallControllers()
	{
		for (int i = 0; i < this.BallControllers.Count; i++)
		{
			this.FadeAwayBallController(this.BallControllers[i]);
		}
	}

	public void FadeAwayBallController(SBBallController ball)
	{
		if (ball != null)
		{
			ball.FadeAwayAndEnd();
		}
	}

    public void EndGameplayInput()
    {
        this.gameplayInputShouldBeEnabled = false;
    }
    
    /// <summary>
    /// Turns input off, then eases the player paddle back to position value 0 over the duration.
    /// </summary>
    public void EndGameplayInputAndMovePaddleAndCamToZero(float duration)
    {
        this.EndGameplayInput();
        this.StartCoroutine( this.MovePaddleToPositionValueOverDuration( this.PlayerPaddleController, 0, duration) );
    }
    
    /// <summary>
    /// Uses real delta time, so the move still runs when gameplay time is scaled or paused. The
    /// eased percentage of the remaining time goes from 1 down to 0, so the Lerp moves from the
    /// start value to the target. The camera focal shift follows the paddle every frame. A duration
    /// of 0 or less skips the loop and only sets the MainMenuWaiting state.
    /// </summary>
    private IEnumerator MovePaddleToPositionValueOverDuration(SBPaddleController paddleController, float positionVal, float duration)
    {
        float startPosVal = paddleController.TargetPosValue;
        float durationLeft = duration;
        while (durationLeft > 0) {
            durationLeft -= SFTime.realDeltaTime;
            
            paddleController.SetTargetPositionValueTo( Mathf.Lerp(positionVal, startPosVal, SFAnimatedValue.EasedPercentageForValueAndType( durationLeft / duration, SBEaseType.EaseInOutSine) ) );
            this.CameraController.GameplayFocalShiftPercentage = paddleController.TargetPosValue;
            this.CameraController.Update();
            yield return SFTimeController.WaitForEndOfFrame();
        }
        paddleController.SetToPaddleState(SBPaddleState.MainMenuWaiting);
    }

	/// <summary>
	/// Puts both animated roots back to full scale and no rotation without tweening.
	/// </summary>
	public void RestoreFieldToUnanimated()
	{
		this.fieldBackground.transform.localScale = Vector3.one;
		this.gameObjectsParent.transform.localScale = Vector3.one;
		this.fieldBackground.transform.localRotation = Quaternion.identity;
		this.gameObjectsParent.transform.localRotation = Quaternion.identity;
	}

	/// <summary>
	/// Paddles are taken off the gameplay root first so the shrink does not affect them. Then both
	/// roots are set to 1% scale, turned 90 degrees about Y, and deactivated until the animate-in
	/// starts.
	/// </summary>
	public void PrepareForFieldAnimateIn()
	{
		RemovePaddlesFromGameplayObjectsIfNeeded();
		
		this.fieldBackground.transform.localScale = Vector3.one * 0.01f;
		this.gameObjectsParent.transform.localScale = Vector3.one * 0.01f;
		this.fieldBackground.transform.localRotation = Quaternion.Euler(0, 90, 0);
		this.gameObjectsParent.transform.localRotation = Quaternion.Euler(0, 90, 0);
		
		this.fieldBackground.SetActive(false);
		this.gameObjectsParent.SetActive(false);
	}

    /// <summary>
    /// Tweens both roots from the prepared state back to full scale and identity with EaseOutQuart.
    /// The tween handles are kept for SetupCameraAndPaddle.
    /// </summary>
    public void PerformFieldAnimateIn(float duration = 0.5f)
    {
        this.PrepareForFieldAnimateIn();
		
		this.fieldBackground.SetActive(true);
		this.gameObjectsParent.SetActive(true);

        this.animateInFieldTween = HOTween.To(this.fieldBackground.transform, duration, new TweenParms()
        	.Prop("localScale", Vector3.one)
        	.Prop("localRotation", Quaternion.identity)
        	.Ease(EaseType.EaseOutQuart)
        );
		
		this.animateInGameObjectsParentTween = HOTween.To(this.gameObjectsParent.transform, duration, new TweenParms()
        	.Prop("localScale",Vector3.one)
        	.Prop("localRotation", Quaternion.identity)
        	.Ease(EaseType.EaseOutQuart)
        );
	}
	
	/// <summary>
	/// Collapses only the gameplay objects. The background stays. Block glow particles are stopped
	/// first, and the root is deactivated when the tween completes.
	/// </summary>
	public void PerformFieldGameObjectsOnlyTwistIn(float duration = 0.5f)
	{
		RemovePaddlesFromGameplayObjectsIfNeeded();
		
		this.gameAreaCollaspeAudioSource.Play();
		foreach (SBBlockController loopBlockController in this.BlockControllers)
		{
			if (loopBlockController != null && loopBlockController.GlowParticles != null)
			{
				loopBlockController.GlowParticles.Stop();
			}
		}
		
		HOTween.To(this.gameObjectsParent.transform, duration, new TweenParms()
        	.Prop("localScale", Vector3.one * 0)
        	.Prop("localRotation", Quaternion.Euler(0, 90, 0))
        	.Ease(EaseType.EaseInQuint)
        	.OnComplete( TwistInGameObjectsOnlyFinished )
        );
	}
	
	void TwistInGameObjectsOnlyFinished(TweenEvent tweenEvent)
	{
		this.gameObjectsParent.SetActive(false);
	}

    /// <summary>
    /// Runs once per field unless forced. It records fieldEndTime, which the meteor monitor
    /// compares against. Types not listed below only set these flags.
    /// </summary>
    public void PerformFieldEndAnimation(SBGameAreaCompleteAnimationType endAnimationType, bool forceEvenIfEnded = false)
    {
        if (!this.fieldHasBeenEnded || forceEvenIfEnded)
        {
            this.fieldHasBeenEnded = true;
            this.fieldEndTime = SFTime.gameplayTime;

            // The twist shrinks both roots to zero over 0.5 s and starts the final collapse
            // emitter 0.3 s in, while the field is still shrinking.
            if (endAnimationType == SBGameAreaCompleteAnimationType.TwistTowardsCenter)
            {
				RemovePaddlesFromGameplayObjectsIfNeeded();
				
				this.gameAreaCollaspeAudioSource.Play();

                HOTween.To(this.fieldBackground.transform, 0.5f, new TweenParms()
                    .Prop("localScale", Vector3.one * 0)
                    .Prop("localRotation", Quaternion.Euler(0, 90, 0))
                    .Ease(EaseType.EaseInQuint)
                );

                HOTween.To(this.gameObjectsParent.transform, 0.5f, new TweenParms()
                    .Prop("localScale", Vector3.one * 0)
                    .Prop("localRotation", Quaternion.Euler(0, 90, 0))
                    .Ease(EaseType.EaseInQuint)
                    .OnComplete( ShrinkInTweenDidFinish )
                );

				this.PerformMethodAfterDelay(this.StartFinalCollaspeEmitter, 0.3f, false);
            }
            else if (endAnimationType == SBGameAreaCompleteAnimationType.ParticleImplodeTowardsCenter)
            {
                // The implosion emitter is sized to the field and placed at the centre. The
                // background is hidden immediately, while the gameplay objects stay visible.
                SBFieldCollaspeEffectController emitter = SBObjectCache.SharedInstance.NewFieldCollaspeEmitter(new Vector2(this.FieldWidth, this.FieldDepth), SBFieldCollaspeEffectType.Implosion, this.skyboxVisualData.CollapseEffectColor, Vector3.zero);
                SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(emitter.gameObject, this.gameObject);
                
                this.fieldBackground.SetActive(false);
            }
            else if (endAnimationType == SBGameAreaCompleteAnimationType.NeutrinoCoreExplosion)
            {
                SBFieldCollaspeEffectController emitter = SBObjectCache.SharedInstance.NewFieldCollaspeEmitter(new Vector2(this.FieldWidth, this.FieldDepth), SBFieldCollaspeEffectType.ExplosionStrong, this.skyboxVisualData.CollapseEffectColor, Vector3.zero);
                SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(emitter.gameObject, this.gameObject);
                
                this.fieldBackground.SetActive(false);
            }
            else if (endAnimationType == SBGameAreaCompleteAnimationType.BossDeath)
            {
                // Falls back to the field origin when there is no boss. The first boss's world
                // position is used both as the emitter origin and for both wind zones.
                Vector3 bossPosition = this.BossControllers != null && this.BossControllers.Count > 0 ? this.BossControllers[0].transform.position : Vector3.zero;
                SBFieldCollaspeEffectController emitter = SBObjectCache.SharedInstance.NewFieldCollaspeEmitter(new Vector2(this.FieldWidth, this.FieldDepth), SBFieldCollaspeEffectType.ExplosionStrong, this.skyboxVisualData.CollapseEffectColor, bossPosition);
                SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(emitter.gameObject, this.gameObject);

                emitter.WindZoneIn.transform.position = bossPosition;
                emitter.WindZoneOutStrong.transform.position = bossPosition;
                
                this.fieldBackground.SetActive(false);
            }
        }
        else
        {
            SFDebug.LogWarning("Can't PerformFieldEndAnimation, already did, type "+endAnimationType);
        }
    }
	
	/// <summary>
	/// Places the final collapse emitter at the background's local pose. If a meteor impact is
	/// within 0.35 s of now, its wind zones are disabled. The emitter removes itself after 2 s.
	/// </summary>
	void StartFinalCollaspeEmitter()
	{
		SBFieldCollaspeEffectController emitter = SBObjectCache.SharedInstance.NewFieldFinalCollaspeEmitter(this.skyboxVisualData.CollapseEffectColor);
		emitter.transform.parent = this.transform;
		emitter.transform.localPosition = this.fieldBackground.transform.localPosition;
		emitter.transform.localRotation = this.fieldBackground.transform.localRotation;
		if (this.latestMeteorImpactTime > 0 && Mathf.Abs(SFTime.gameplayTime - this.latestMeteorImpactTime) < SBGameAreaController.kStandardBallCreateDelay)
		{
			emitter.DisableAllWindZones();
		}
		emitter.DestroyAfterDelay(2.0f);
	}

	void ShrinkInTweenDidFinish(TweenEvent tweenEvent)
	{
		this.fieldBackground.SetActive(false);
		this.gameObjectsParent.SetActive(false);
	}

	/// <summary>
	/// Removes the camera and detaches every paddle to the scene root with its context cleared; the
	/// player reference and the peer list are both emptied.
	/// </summary>
	private void DisengagePaddlesAndCamera()
	{
		this.CameraController.RemoveCameraController();
		
        if (this.PlayerPaddleController != null)
        {
            this.PlayerPaddleController.transform.parent = null;
            this.PlayerPaddleController.GameplayContext = null;
            this.PlayerPaddleController = null;
        }
        
		for (int i = 0; i < this.PeerPaddleControllers.Count; i++) 
		{
			SBPaddleController loopPeerController = this.PeerPaddleControllers[i];
			loopPeerController.GameplayContext = null;
			loopPeerController.transform.parent = null;
		}
		this.PeerPaddleControllers.Clear();
	}
	
	/// <summary>
	/// Any paddle that currently has a parent is moved under this controller, so scaling or
	/// rotating gameObjectsParent no longer affects it. Paddles with no parent, such as those
	/// already disengaged, stay where they are.
	/// </summary>
	private void RemovePaddlesFromGameplayObjectsIfNeeded()
	{
		if (this.PlayerPaddleController != null && this.PlayerPaddleController.transform.parent != null)
		{
			this.PlayerPaddleController.transform.parent = this.transform;
		}
		for (int i = 0; i < this.PeerPaddleControllers.Count; i++)
		{
			SBPaddleController loopPeerController = this.PeerPaddleControllers[i];
			if (loopPeerController.transform.parent != null)
			{
				loopPeerController.transform.parent = this.transform;
			}
		}
	}

    /// <summary>
    /// Per-frame order: camera, weapons, bonuses, then ripple impressions, gravity, escaped balls,
    /// miss prevention, multi-sphere slowdown, boss health bar and level completion. Without a
    /// camera controller it only logs a warning and skips all of this.
    /// </summary>
    public override void Update()
    {
        base.Update();
		
        if (this.CameraController == null)
        {
            Debug.LogWarning("this.CameraController == null");
            return;
        }
        
        this.CameraController.Update();
        this.WeaponFireController.Update();
        this.BonusesLogicController.Update();

        this.UpdateFieldWavePhysics();
		this.UpdateGravitationalPhysics();
		this.CheckForEscapingBalls();
		
		this.CheckForBallMissPrevention();
		this.CheckForMultiSphereSlowDownHelper();

        // The boss bar is driven by the first boss only, and only while the player paddle exists
        // and is not destroyed.
        if (this.BossControllers != null && this.BossControllers.Count > 0 && this.PlayerPaddleController != null && this.BossControllers[0].HealthBarShouldBeUpdated() && !this.PlayerPaddleController.IsDestroyed() )
        {
			this.UIController.SetBossHealthBarToPercentage(this.BossControllers[0].PercentageHealthRemaining(), false, true);
        }
		
		// Every 60th frame, once gameplay has started in a non-boss level that has not ended, this
		// counts live blocks that must be destroyed; a count of zero marks the level to end. Boss
		// battles end through other code.
		if (this.totalBlocksAdded > 0 && Time.frameCount % 60 == 0 && this.HasReachedStartTime() && !this.IsBossBattle() && !this.EndLevelHasOccured)
		{
			int remainingDestroyables = 0;
			for (int i = 0; i < this.BlockControllers.Count; i++)
			{
				if (this.BlockControllers[i] != null && this.BlockControllers[i].IsAlive && this.BlockControllers[i].MustBeDestroyedForLevelComplete())
				{
					remainingDestroyables++;
				}
			}
            
			if (remainingDestroyables == 0)
			{
				this.GameplayContext.MarkLevelToEnd();
			}
		}
    }
    
    /// <summary>
    /// Spawns a background meteor that falls onto the field. Quick-play can forbid it. The start
    /// point is random within the inset field, 5 units up. The impact point is the one of 10 random
    /// candidates whose nearest live block is farthest away. For example, width 9 and depth 12 give
    /// candidates with x in [-3.25, 3.25] and z in [-2.5, -1].
    /// </summary>
    public void AddWeaponChargeMeteor()
    {
        if (this.GameplayContext.MenuQuickPlayOptions != null && !this.GameplayContext.MenuQuickPlayOptions.allowWeaponChargeMeteors) {
            return;
        }

		if (this.CameraController != null && this.CameraController.CameraController != null && this.CameraController.CameraController.backgroundVisualsController.activeDistantVisualsController != null)
        {
			SBMeteorVisualController meteorController = this.CameraController.CameraController.backgroundVisualsController.activeDistantVisualsController.NewNearbyMeteor(false, true);
			meteorController.transform.localRotation = Quaternion.identity;
			
			float widthRadius = (this.FieldWidth / 2) - 1.25f;
			float depthRadius = (this.FieldDepth / 2) - 2.0f;
			Vector3 impactVector = new Vector3(SFMath.RandomWithinRange(-widthRadius, widthRadius), 5, SFMath.RandomWithinRange(-depthRadius, depthRadius));

			// find furthest block position from candidate impact positions
			
			Vector3 desiredImpactPosition = Vector3.zero; // center of field
			// Starts from the field centre and a best value of 0, which is kept if no candidate
			// beats it.
			float largestDistValue = 0;
			int tries = 10;
			while (tries > 0)
			{
				tries--;
				Vector3 loopImpactPos = new Vector3(SFMath.RandomWithinRange(-widthRadius, widthRadius), 0, SFMath.RandomWithinRange(-depthRadius + 1.5f, -1f));
				SBBlockController closestBlockController = this.BlockControllerClosestToPosition(loopImpactPos);
				// With no live block at all, the method returns before the meteor is aimed or
				// scheduled.
				if (closestBlockController == null) {
					return;
				}
				if (SFMath.DistanceIsGreaterThanLength(loopImpactPos, closestBlockController.GameAreaPosition(), largestDistValue))
				{
					largestDistValue = SFMath.SquaredDistance(loopImpactPos, closestBlockController.GameAreaPosition());
					desiredImpactPosition = loopImpactPos;
				}
			}
			
			// Both points are field-space positions converted to world space through this
			// controller's transform.
			Vector3 meteorLocalStartPos = SFUnityTransformUtilities.WorldPositionForLocalPositionInTransform(impactVector, this.transform);
			Vector3 meteorLocalEndPos = SFUnityTransformUtilities.WorldPositionForLocalPositionInTransform(desiredImpactPosition, this.transform);
			
			// Impact is scheduled 0.5 s ahead and remembered for the collapse emitter. The meteor
			// moves at 15 units along the start-to-end direction and is removed from the
			// background after 3.5 s.
			float explosionTimeStamp = SFTime.gameplayTime + kWeaponEnergyMeteorSpawnLeadTime;
			this.latestMeteorImpactTime = explosionTimeStamp;
			
			meteorController.SetSizeScale(0.6f, 2f);
			meteorController.SetupForLocationTiming(meteorLocalEndPos, explosionTimeStamp, SFMath.UnitVectorFromPositionToPosition(meteorLocalStartPos, meteorLocalEndPos) * 15);
			meteorController.BeginDopplerAudio();
			this.StartCoroutine(this.co_MonitorMissileChargeMeteor(meteorController, meteorLocalStartPos, meteorLocalEndPos, false, kWeaponEnergyMeteorSpawnLeadTime));
			this.CameraController.CameraController.backgroundVisualsController.activeDistantVisualsController.RemoveNearMeteorAfterDuration(meteorController, 3.5f);

            if (this.TutorialController != null)
            {
				this.TutorialController.WeaponEnergyMeteorWillImpactGameArea(meteorController, kWeaponEnergyMeteorSpawnLeadTime);
            }
        }
        else
        {
            Debug.LogWarning("Couldn't create background near meteor, something in camrea controller is null: " + this.CameraController);
        }
    }
    
    /// <summary>
    /// After the lead time, the impact applies only if the field has not ended, or ended less than
    /// 0.4 s ago. In that case the meteor's visuals stop, the world end point is converted back
    /// into gameObjectsParent space for the ripple explosion, and the gameplay context is told
    /// where it hit.
    /// </summary>
    IEnumerator co_MonitorMissileChargeMeteor(SBMeteorVisualController meteorController, Vector3 startPos, Vector3 endPos, bool isHudImpact, float timeToImpact)
    {
        yield return SFTimeController.WaitForSeconds( timeToImpact );
		if (this.fieldEndTime == 0 || Mathf.Abs(SFTime.gameplayTime - this.fieldEndTime) < 0.4f )
		{
			meteorController.CenterEmitter.Clear();
			meteorController.DisableVisual();
			meteorController.StopMovement();
			meteorController.WillBeDestroyedWithinDelay(0.5f);
			
			Vector3 fieldGameAreaPos = SFUnityTransformUtilities.LocalPositionInTransformForWorldPosition(this.gameObjectsParent.transform, endPos);
			this.FieldWaveController.AddExplosionAtPositionWithRadiusAndDepth(new Vector2(fieldGameAreaPos.x, fieldGameAreaPos.z), 0.5f, 0.9f, true);
			this.GameplayContext.MeteorForNearEndOfLevelEventImpactedPosition(meteorController, fieldGameAreaPos);
		}
    }

    /// <summary>
    /// Does nothing while wave updates are off. Otherwise each live ball, cannon shot and missile,
    /// and each live, active black hole, leaves an impression on the ripple field for this frame.
    /// </summary>
    private void UpdateFieldWavePhysics()
    {
		if (!this.FieldWaveController.UpdatesEnabled) {
			return;
		}

        for (int i = 0; i < this.BallControllers.Count; i++)
        {
            SBBallController ballController = this.BallControllers[i];
            if (ballController.IsAlive)
            {
                this.FieldWaveController.AddImpressionForBallController( ballController );
            }
        }

        for (int i = 0; i < this.WeaponFireController.CannonShots.Count; i++)
        {
            SBCannonShotController cannonController = this.WeaponFireController.CannonShots[i];
            if (cannonController.IsAlive)
            {
                this.FieldWaveController.AddImpresionForCannonShot( cannonController );
            }
        }
        
        for (int i = 0; i < this.WeaponFireController.MissileShots.Count; i++)
        {
            SBMissileShotController missileShotController = this.WeaponFireController.MissileShots[i];
            if (missileShotController.IsAlive)
            {
                this.FieldWaveController.AddImpresionForMovingMissile( missileShotController );
            }
        }

		for (int i = 0; i < this.BlackHoleControllers.Count; i++)
		{
			SBGravityPointAnomalyController loopBlackHoleController = this.BlackHoleControllers[i];
			if (loopBlackHoleController != null && loopBlackHoleController.IsAlive && loopBlackHoleController.gameObject.activeInHierarchy)
			{
				this.FieldWaveController.AddImpressionForBlackHole(loopBlackHoleController);
			}
		
		}
    }
	
	/// <summary>
	/// Every ball's gravitation speed scalar is reset before any pull, so the black holes' effects
	/// this frame start from a clean state. Each live, active black hole then pulls live balls
	/// (except those with UnstoppableBall), cannon shots and missiles at a quarter of its strength.
	/// </summary>
	private void UpdateGravitationalPhysics()
	{
		for (int i = 0; i < this.BallControllers.Count; i++)
		{
			this.BallControllers[i].ResetGravitationSpeedScalar();
		}
		
		for (int i = 0; i < this.BlackHoleControllers.Count; i++)
		{
			SBGravityPointAnomalyController loopBlackHoleController = this.BlackHoleControllers[i];
			if (loopBlackHoleController != null && loopBlackHoleController.IsAlive && loopBlackHoleController.gameObject.activeInHierarchy)
			{
				for (int j = 0; j < this.BallControllers.Count; j++)
				{
					SBBallController loopBall = this.BallControllers[j];
					if (loopBall != null && loopBall.IsAlive && ! loopBall.ContainsBonusType(SBBonusType.UnstoppableBall))
					{
						this.ApplyGravitationalEffect(loopBall, loopBlackHoleController, 0.25f);
					}
				}
				for (int j = 0; j < this.WeaponFireController.CannonShots.Count; j++)
				{
					SBCannonShotController loopCannonShot = this.WeaponFireController.CannonShots[j];
					if (loopCannonShot != null && loopCannonShot.IsAlive)
					{
                            this.ApplyGravitationalEffect(loopCannonShot, loopBlackHoleController, 0.25f);
					}
				}
                for (int j = 0; j < this.WeaponFireController.MissileShots.Count; j++)
                {
                    SBMissileShotController loopMissile = this.WeaponFireController.MissileShots[j];
                    if (loopMissile != null && loopMissile.IsAlive)
                    {
                        this.ApplyGravitationalEffect(loopMissile, loopBlackHoleController, 0.25f);
                    }
                }
			}
		}
	}
	
	/// <summary>
	/// Combines the black hole's size-adjusted strength with the caller's scalar, uses its
	/// effective radius, and always flattens the pull to the field plane.
	/// </summary>
	private void ApplyGravitationalEffect(SBGameplayObjectController gameplayObj, SBGravityPointAnomalyController blackHoleController, float forceScalar = 1)
	{
		this.ApplyGravitationalEffect(gameplayObj, blackHoleController, blackHoleController.SizeAdjustedStrengthScalar() * forceScalar, blackHoleController.EffectiveGravitationRadius, true);
	}
	
	/// <summary>
	/// Comparing squared distance against radius squared skips the square root for out-of-range
	/// objects. distanceScalar is 1 at the centre and 0 at the edge, and perEffectorScalar is 1
	/// minus min(distanceScalar cubed, 0.3333). For example, radius 4, distance 2 and strength 1
	/// give 0.5, 0.875, and a force of about 0.670 * 0.25 * 0.5 * 90000 ≈ 7537 times delta time. At
	/// zero distance the normalized direction is zero, so no force is added.
	/// </summary>
	public void ApplyGravitationalEffect(SBGameplayObjectController gameplayObjToPull, SBGameplayObjectController gameplayObjGravSource, float strength, float radius, bool flatenTo2D)
	{
		Vector3 gravPos = gameplayObjGravSource.GameAreaPosition();
		Vector3 gameObjPos = gameplayObjToPull.GameAreaPosition();
		if (flatenTo2D)
		{
			gravPos.y = 0;
			gameObjPos.y = 0;
		}
		float distance = Vector3.SqrMagnitude( gravPos - gameObjPos );
		if (distance < radius * radius)
		{
			distance = Mathf.Sqrt(distance);
			float distanceScalar = (radius - distance) / radius;

			float perEffectorScalar = Mathf.Lerp(1, 0, Mathf.Clamp(distanceScalar * distanceScalar * distanceScalar, 0, 0.3333f));
			
			strength = strength / 2;
			Vector3 gameObjTrajectory = (gravPos - gameObjPos).normalized;
			Vector3 gameObjTrajectoryFlatened = new Vector3(gameObjTrajectory.x, 0, gameObjTrajectory.z);
			
            // The flattened direction is converted with the pulled object's transform before
            // AddForce. Afterwards both objects are told about the interaction, with the
            // square-rooted distance.
            Vector3 worldSpaceGameObjTraj = SFUnityTransformUtilities.WorldDirectionForLocalDirectionInTransform(gameObjTrajectoryFlatened, gameplayObjToPull.transform);
            gameplayObjToPull.GameplayRigidbody().AddForce(worldSpaceGameObjTraj * SFMath.Pow(perEffectorScalar, 3) * SFMath.Pow(distanceScalar, 2) * strength * 90000 * SFTime.gameplayDeltaTime, ForceMode.Acceleration);
			
			gameplayObjGravSource.DidGravitationallyAffectGameplayObject(gameplayObjToPull, distance);
			gameplayObjToPull.WasGravitationallyAffectedByGameplayObject(gameplayObjGravSource, distance, perEffectorScalar);
		}
	}
	
	/// <summary>
	/// Uses the same falloff as the overload above, but works on a bare rigidbody: the direction is
	/// not transformed and neither side is notified.
	/// </summary>
	public void ApplyGravitationalEffect(Vector3 gameObjPos, Vector3 gravPos, Rigidbody gameplayObjToPullRigidBody, float strength, float radius, bool flatenTo2D)
	{
		if (flatenTo2D)
		{
			gravPos.y = 0;
			gameObjPos.y = 0;
		}
		float distance = Vector3.SqrMagnitude( gravPos - gameObjPos );
		if (distance < radius * radius)
		{
			distance = Mathf.Sqrt(distance);
			float distanceScalar = (radius - distance) / radius;
			
			float perEffectorScalar = Mathf.Lerp(1, 0, Mathf.Clamp(distanceScalar * distanceScalar * distanceScalar, 0, 0.3333f));
			
			strength = strength / 2;
			Vector3 gameObjTrajectory = (gravPos - gameObjPos).normalized;
			Vector3 gameObjTrajectoryFlatened = new Vector3(gameObjTrajectory.x, 0, gameObjTrajectory.z);
			
			gameplayObjToPullRigidBody.AddForce(gameObjTrajectoryFlatened * SFMath.Pow(perEffectorScalar, 3) * SFMath.Pow(distanceScalar, 2) * strength * 90000 * SFTime.gameplayDeltaTime, ForceMode.Acceleration);
		}
	}


	/// <summary>
	/// The block's subtype is the detonation level and its size is the scale. The time slowdown is
	/// Lerp(0.45, 0.3) for Lerp(0.2125, 0.425) seconds, both by twice the weight, and Mathf.Lerp
	/// clamps. For example, level 2 gives weight 0.2 and t 0.4, so scalar 0.39 for 0.2975 s;
	/// weights from 0.5 up give 0.3 for 0.425 s.
	/// </summary>
	public void CreateDetonationExplosionForBlock(SBBlockController blockController)
	{
		float blockSize = blockController.BlockSize();
		int blockLevel = blockController.BlockTypeSubType;
		SBGameAreaController.SBDetonationAttributes attributes = new SBGameAreaController.SBDetonationAttributes(blockLevel, blockSize);
		this.CreateDetonationExplosion(blockController.GameAreaPosition(), attributes, 0.02f);
		SFTimeController.SharedInstance.AddTimeScalarForDuration(Mathf.Lerp(0.45f, 0.3f, attributes.detonationWeight * 2.0f), Mathf.Lerp(0.2125f, 0.425f, attributes.detonationWeight * 2.0f), 0.15f);
	}

	/// <summary>
	/// Explosion tuning derived from one weight and one size scalar. Each field is the scalar times
	/// SFMath.LerpWithinRange between the listed endpoints, taken at the weight.
	/// </summary>
	public struct SBDetonationAttributes
	{
		public float visualRadius;
		public float damageRadius;
		public float physicsRadius;
		public float physicsStrength;
		public float blastDamage;
		public float detonationWeight;

		/// <summary>
		/// The integer level is divided by 10, so level 3 becomes weight 0.3.
		/// </summary>
		public SBDetonationAttributes(int detonationLevel, float blockSize) : this(detonationLevel / 10.0f, blockSize)
		{
		}

		public SBDetonationAttributes(float detonationWeightIn, float scalar)
		{
			// A weight of exactly 0, including level 0, is treated as 0.5.
			if (detonationWeightIn == 0)
			{
				detonationWeightIn = 0.5f;
			}
			this.detonationWeight = detonationWeightIn;

			this.visualRadius = scalar * SFMath.LerpWithinRange(3, 1, detonationWeightIn, true);
			this.damageRadius = scalar * SFMath.LerpWithinRange(4, 2.5f, detonationWeightIn, false);
			this.physicsRadius = scalar * SFMath.LerpWithinRange(9, 4.0f, detonationWeightIn, true);
			this.physicsStrength = scalar * SFMath.LerpWithinRange(5, 3, detonationWeightIn, true);
			
			this.blastDamage = scalar * SFMath.LerpWithinRange(8, 2, detonationWeightIn, true);
		}
	}

	public void CreateDetonationExplosion(Vector3 gameAreaPosition, SBGameAreaController.SBDetonationAttributes detAttributes, float secondsPerUnitDelay)
	{
		this.CreateDetonationExplosion(gameAreaPosition, detAttributes.visualRadius, detAttributes.damageRadius, detAttributes.physicsRadius, detAttributes.physicsStrength, detAttributes.blastDamage, secondsPerUnitDelay);
	}

	/// <summary>
	/// The visual is placed in gameObjectsParent space. Forces and damage follow, then a circular
	/// ripple of radius 1 and depth 0.5. The visual destroys itself after 5 s.
	/// </summary>
	public void CreateDetonationExplosion(Vector3 gameAreaPosition, float visualRadius, float damageRadius, float physicsRadius, float physicsStrength, float maxDamage, float secondsPerUnitDelay)
	{
		SBDetonationExplosionEffectController effect = SBObjectCache.SharedInstance.NewDetonationExplosion(visualRadius);
		effect.transform.parent = this.gameObjectsParent.transform;
		effect.transform.localPosition = gameAreaPosition;
		effect.transform.localRotation = Quaternion.identity;

		this.CreateExplosionForce(gameAreaPosition, physicsRadius, damageRadius, physicsStrength, maxDamage, secondsPerUnitDelay);
		
		this.FieldWaveController.AddFullCircularImpressionAtPositionWithRadiusAndDepth(new Vector2(gameAreaPosition.x, gameAreaPosition.z), 1.0f, 0.5f);

		effect.DestroyAfterDelay(5);
	}

	/// <summary>
	/// Only blocks are affected. When damage is dealt, the loop works on a copy so that blocks
	/// removed by damage cannot shift the indices. With a delay, each block is handled later after
	/// distance times secondsPerUnitDelay; for example, 0.02 s per unit and a block 3 units away
	/// give 0.06 s.
	/// </summary>
	public void CreateExplosionForce(Vector3 gameAreaPosition, float physicsRadius, float damageRadius, float strength, float maxDamage, float secondsPerUnitDelay)
	{
		List<SBBlockController> blocksToAffect = this.BlockControllers;
		
		if (maxDamage > 0)
		{
			blocksToAffect = new List<SBBlockController>(this.BlockControllers); // create a new arry from this one, so we don't get caught iterating something that potentially  modifies the array (killing a block as the direct result of damage)
		}
		if (secondsPerUnitDelay == 0)
		{
			// Doing the damage ==> Destroying the block decrements the array size, which PREVENTS other blocks from being affected
			for (int i = 0; i < blocksToAffect.Count; i++)
			{
				SBBlockController loopBlockController = blocksToAffect[i];
				if (loopBlockController != null && loopBlockController.IsAlive) {
					this.ExertExplosiveForce(loopBlockController, gameAreaPosition, physicsRadius, damageRadius, strength, maxDamage);
				}
			}
		}
		else
		{
			for (int i = 0; i < blocksToAffect.Count; i++)
			{
				SBBlockController loopBlockController = blocksToAffect[i];
				if (loopBlockController != null && loopBlockController.IsAlive) {
					float blockTimeDelay = Vector3.Distance(gameAreaPosition, loopBlockController.GameAreaPosition()) * secondsPerUnitDelay;
					this.PerformMethodWithObjectAfterDelay(this.ExertExplosiveForceWithInfo, blockTimeDelay, new SBDelayedGameAreaExplosionForceInfo(loopBlockController, gameAreaPosition, physicsRadius, damageRadius, strength, maxDamage));
				}
			}
		}
	}
	
	/// <summary>
	/// Callback for the delayed path. Anything that is not the expected info type fails the assert
	/// and is skipped.
	/// </summary>
	void ExertExplosiveForceWithInfo(object explodeInfo)
	{
		if(SFDebug.Assert (explodeInfo.GetType() == typeof(SBDelayedGameAreaExplosionForceInfo), "explodeInfo.GetType() == typeof(SBDelayedGameAreaExplosionForceInfo"))
		{
			SBDelayedGameAreaExplosionForceInfo info = (SBDelayedGameAreaExplosionForceInfo)explodeInfo;
			this.ExertExplosiveForce(info.GameplayObject, info.GameAreaPosition, info.PhysicsRadius, info.DamageRadius, info.Strength, info.Damage);
		}
	}

	/// <summary>
	/// Null or dead objects are skipped. The physics push is 1000 times the strength, at the blast
	/// point converted to world space. Damage is dealt only inside damageRadius, using the
	/// square-root falloff.
	/// </summary>
	private void ExertExplosiveForce(SBGameplayObjectController gameplayObj, Vector3 gameAreaPosition, float physicsRadius, float damageRadius, float fullStrength, float maxDamage)
	{
		if (gameplayObj == null || gameplayObj.IsDead )
		{
            return;
		}

		gameplayObj.GameplayRigidbody().AddExplosionForce(1000 * fullStrength, this.transform.TransformPoint(gameAreaPosition), physicsRadius);

		if (maxDamage > 0) // perform damage
		{
			float damage = 0;
			float distance = Vector3.Distance( gameAreaPosition, gameplayObj.GameAreaPosition() );
			if( distance < damageRadius )
			{
				damage = SBGameAreaController.DetonationDamageAtDistance(distance, damageRadius, maxDamage);
				gameplayObj.HitWithDamage(damage, SBDamageType.Explosive);
			}
		}
	}

	/// <summary>
	/// Damage is sqrt(1 - d / r) * max, which is full at the centre and 0 at the edge. For example,
	/// d 1, r 4 and max 8 give about 6.93. Callers pass only distances inside the radius, and a
	/// zero radius returns 0.
	/// </summary>
	public static float DetonationDamageAtDistance (float distance, float damageRadius, float maxDamage)
	{
		if (damageRadius == 0)
        {
			return 0;
		}
		return Mathf.Sqrt(1 - (distance / damageRadius)) * maxDamage;
	}

	/// <summary>
	/// Works out the detonation radius and peak damage for a block level and size, then asks at
	/// what distance that damage is dealt.
	/// </summary>
	public static float DistanceForDetonationDamage(float hitpointsDamage, int detonationLevel, float blockSize)
	{
		var attributes = new SBGameAreaController.SBDetonationAttributes(detonationLevel, blockSize);
		return SBGameAreaController.DistanceForDetonationDamage(hitpointsDamage, attributes.damageRadius, attributes.blastDamage);
	}

	/// <summary>
	/// Inverse of DetonationDamageAtDistance: r * (1 - (hp / max) squared). For example, r 4, max 8
	/// and hp 4 give 3, and sqrt(1 - 3/4) * 8 = 4 confirms it. A zero max returns 0.
	/// </summary>
	public static float DistanceForDetonationDamage(float hitpointsDamage, float damageRadius, float maxDamage)
	{
		if (maxDamage == 0)
        {
			return 0;
		}
		return damageRadius * (1 - SFMath.Pow(hitpointsDamage / maxDamage, 2));
	}

	/// <summary>
	/// Taken from the pool once, parented under this controller and kept. Populate calls the
	/// accessor at its end so the object exists before play begins.
	/// </summary>
	private SBBlockExplosionController cachedBlockExplosionController = null;
	public SBBlockExplosionController CachedBlockExplosionController()
	{
		if (this.cachedBlockExplosionController == null)
		{
			this.cachedBlockExplosionController = SBObjectCache.SharedInstance.BlockExplosionObjectPool.NewObjectInstance();
			this.cachedBlockExplosionController.SetupForCachedReuse();
			this.cachedBlockExplosionController.transform.parent = this.transform;
		}
		return this.cachedBlockExplosionController;
	}

    public bool PlayerWeaponFireIsEnabled()
    {
        if (this.TutorialController != null)
        {
            return this.TutorialController.PlayerWeaponFireIsAllowed();
        }
        return true;
    }
    
    /// <summary>
    /// Precedence: quick-play options, then the tutorial, then enabled by default. The missile and
    /// health checks below follow the same order.
    /// </summary>
    public bool CannonIsEnabled()
    {
        if (this.GameplayContext.MenuQuickPlayOptions != null) {
            return this.GameplayContext.MenuQuickPlayOptions.allowCannon;
        }
        
        if( this.TutorialController != null )
        {
            return !this.TutorialController.CannonIsDisabled();
        }
        return true;
    }
    
	/// <summary>
	/// The button is hidden if the tutorial disables the cannon or hides the button, or if the
	/// player has no rapid-fire weapon unlocked.
	/// </summary>
	public bool CannonButtonShouldBeHidden()
    {
        if( this.TutorialController != null )
        {
			return this.TutorialController.CannonIsDisabled() || this.TutorialController.CannonButtonShouldBeHidden() || !SBDataModelController.SharedInstance.MainPlayerModel().AnyRapidFireWeaponIsUnlocked;
        }
        return !SBDataModelController.SharedInstance.MainPlayerModel().AnyRapidFireWeaponIsUnlocked;
    }

	public bool MissileIsEnabled()
    {
        if (this.GameplayContext.MenuQuickPlayOptions != null) {
            return this.GameplayContext.MenuQuickPlayOptions.allowMissile;
        }

        if( this.TutorialController != null )
        {
            return !this.TutorialController.MissileIsDisabled();
        }
        return true;
    }

	public bool HealthIndicatorEnabled()
    {
        if (this.GameplayContext.MenuQuickPlayOptions != null) {
            return this.GameplayContext.MenuQuickPlayOptions.allowHealthBar;
        }

        if (this.TutorialController != null)
        {
			return !this.TutorialController.HealthIsDisabled();
        }
        return true;
    }
	
	/// <summary>
	/// Boss battles and levels with zero ore return false before quick-play or the tutorial are
	/// asked. Because IsBossBattle reads BossControllers, the answer is only meaningful after
	/// clusters have been populated.
	/// </summary>
	public bool OreCollectionIsEnabled()
	{
        if( this.IsBossBattle() ) // never allow ore for boss battles
        {
            return false;
        }

        if (this.oreCreatedForLevel == 0)
		{
			return false;
		}
		
        if (this.GameplayContext.MenuQuickPlayOptions != null) {
            return this.GameplayContext.MenuQuickPlayOptions.allowOreCollection;
        }
        
		if( this.TutorialController != null )
		{
			return !this.TutorialController.OreCollectionIsDisabled();
		}
		return true;
	}


    /// <summary>
    /// With no tutorial, direct positional input is not requested.
    /// </summary>
    public bool RequestsDirectPositionalInput()
    {
        if( this.TutorialController!= null )
        {
            return this.TutorialController.RequestsDirectPositionalInput();
        }
        return false;
    }
    
    public bool RequestsAndConsumesDirectPositionalInput()
    {
        if (this.TutorialController != null)
        {
            return this.TutorialController.RequestsAndConsumesDirectPositionalInput();
        }
        return false;
    }

    /// <summary>
    /// Positional input is forwarded only to a tutorial; without one it is dropped.
    /// </summary>
    public void PositionInputActive(SFInputPositionArray inputPosArray )
    {
        if( this.TutorialController != null )
        {
            this.TutorialController.PositionInputActive(inputPosArray);
        }
    }
    
    public bool AllowAccelerometerInput()
    {
        if (this.TutorialController != null)
        {
            return this.TutorialController.AllowAccelerometerInput();
        }
        return true;
    }

    public bool CanShowBonusNames()
    {
        if (this.TutorialController != null)
		{
            return this.TutorialController.CanShowBonusNames();
        }
        return true;
    }
    public void ShowAllActiveBonusNames()
    {
        this.BonusesLogicController.ShowAllActiveBonusNames();
    }

	/// <summary>
	/// Remembers that prevention ran, so ball scalars are reset once when the tutorial stops asking
	/// for it.
	/// </summary>
	private bool haveCheckedToPreventBallMisses = false;
	/// <summary>
	/// Only a tutorial can turn miss prevention on; without one, ball scalars are not touched here.
	/// </summary>
	private void CheckForBallMissPrevention()
	{
		if (this.TutorialController != null)
		{
			if (this.TutorialController.BallMissesShouldBePrevented())
			{
				this.haveCheckedToPreventBallMisses = true;
				this.CheckAndPreventBallMisses();
			}
			else if (this.haveCheckedToPreventBallMisses)
			{
				this.WillStopPreventingBallMisses();
				this.haveCheckedToPreventBallMisses = false;
			}
		}
	}
	
	private void WillStopPreventingBallMisses()
	{
		for (int i = 0; i < this.BallControllers.Count; i++)
		{
			SBBallController loopBallController = this.BallControllers[i];
			if (loopBallController != null)
			{
				loopBallController.MissPreventionSpeedScalar = 1;
			}
		}
	}
	
	/// <summary>
	/// Slows balls that fall past the bottom edge. The slowdown starts 0.25 below the edge and
	/// reaches zero 0.5 further down. For example, with depth 12 the band is -6.25 to -6.75, so a
	/// ball at -6.5 gets scalar 0.5. Below 0.01 the scalar snaps to 0 and the tutorial is told,
	/// every frame the ball stays there. Balls above the band, or moving up the field, get 1.
	/// </summary>
	private void CheckAndPreventBallMisses()
	{
		float triggerFieldZValue = (-this.FieldDepth / 2) - 0.25f;
		float zeroSpeedZValue = triggerFieldZValue - 0.5f;
		for (int i = 0; i < this.BallControllers.Count; i++)
		{
			SBBallController loopBallController = this.BallControllers[i];
			if (loopBallController != null)
			{
				float loopBallControllerGAZ = loopBallController.GameAreaPosition().z;
				if (loopBallControllerGAZ < triggerFieldZValue && !loopBallController.IsMovingUpField())
				{
					float missPreventionSpeedScalar = Mathf.Lerp(1, 0, ( triggerFieldZValue - loopBallControllerGAZ) / (triggerFieldZValue - zeroSpeedZValue));
					if (missPreventionSpeedScalar > 0.01f)
            		{
						loopBallController.MissPreventionSpeedScalar = missPreventionSpeedScalar;
					}
					else
					{
						loopBallController.MissPreventionSpeedScalar = 0;
						if (this.TutorialController != null)
						{
							this.TutorialController.BallMissPreventionSlowedBallToZero(loopBallController);
						}
					}
				}
				else
				{
					loopBallController.MissPreventionSpeedScalar = 1;
				}
			}
		}
	}

    /// <summary>
    /// Runs every 20th frame. A ball counts as escaped if |x| &gt; width, |y| &gt; depth or |z|
    /// &gt; 1.5 * depth; for example, width 9 puts the limit at ±9 while the edges are at ±4.5. An
    /// escaped ball is credited as a paddle hit for ore, faded out and replaced by a new ball.
    /// </summary>
    private void CheckForEscapingBalls()
    {
        if (Time.frameCount % 20 == 0)
        { // check decently often, but don't need more than this
            for (int i = 0; i < this.BallControllers.Count; i++)
            {
                SBBallController loopBallController = this.BallControllers[i];
                if (loopBallController != null && loopBallController.IsAlive)
                {
                    Vector3 ballPos = loopBallController.GameAreaPosition();
                    if (Mathf.Abs(ballPos.x) > this.FieldWidth|| Mathf.Abs(ballPos.y) > this.FieldDepth || Mathf.Abs(ballPos.z) > this.FieldDepth * 1.5f) // we need to be freaky generous with this
                    {
                        Debug.LogWarning("Detected ball escaped from game area, create new ball...");
                        this.IridiumOreController.BallHitPaddle(loopBallController, this.PlayerPaddleController);
                        loopBallController.FadeAwayAndEnd();
                        this.CreateNewBall();
                    }
                }
            }
        }
    }
	
	/// <summary>
	/// Created on demand the first time the slowdown triggers; EndLevel invalidates and clears it.
	/// </summary>
	private SFVariableAnimatableTimeScalar multiSphereTimeScalar = null;
	/// <summary>
	/// Acts only while more than one ball exists, read through the gameplay context's game area.
	/// Time drops to 0.25 if more than one live ball is below the paddle line plus 2.5 and any of
	/// them is moving down inside [paddle - 1.5, paddle + 2.5] and outside half the paddle width.
	/// The scalar animates at rate 2, and the paddle's 0.025 time-influence value is set while
	/// slowed and reset otherwise.
	/// </summary>
	private void CheckForMultiSphereSlowDownHelper()
	{
        if(this.GameplayContext.GameAreaController.BallControllers.Count > 1) {

            float timeScalarVal = 1;

            if (this.PlayerPaddleController == null) {
                return;
            }

            // Short-circuit evaluation means BossControllers[0] is read only when a boss exists.
            // While a boss switches phases, or the paddle is destroyed, the target stays 1.
            if (!this.IsBossBattle() || !this.BossControllers[0].isSwitchingBetweenPhases) {
                if (!this.PlayerPaddleController.IsDestroyed()) {
                    List<SBBallController> allBalls = this.GameplayContext.GameAreaController.BallControllers;
                    Vector3 paddlePos = this.PlayerPaddleController.GameAreaPosition();
                    float upperBoundsToConsider = paddlePos.z + 2.5f;
                    float lowerBoundsToConsider = paddlePos.z - 1.5f;
                    int numActiveSpheresInZone = 0;
                    for (int i = 0; i < allBalls.Count; i++) {
                        if (allBalls[i] != null && allBalls[i].IsAlive) {
                            if (allBalls[i].GameAreaPosition().z < upperBoundsToConsider) {
                                numActiveSpheresInZone++;
                            }
                        }
                    }

                    if (numActiveSpheresInZone > 1) {
                        float paddleCollisonWidth = this.PlayerPaddleController.PaddleImpactCollider.CurrentWidth();
                        for (int i = 0; i < allBalls.Count; i++) {
                            if (allBalls[i] != null && allBalls[i].IsAlive) {
                                Vector3 ballPosition = allBalls[i].GameAreaPosition();
                                if (allBalls[i].RigidbodyLocalVelocity().z < 0 && ballPosition.z < upperBoundsToConsider && ballPosition.z > lowerBoundsToConsider && Mathf.Abs(ballPosition.x - paddlePos.x) > paddleCollisonWidth * 0.5f) {
                                    timeScalarVal = 0.25f;
                                }
                            }
                        }
                    }
                }
            }
            
            if (timeScalarVal < 1 && this.multiSphereTimeScalar == null) {
                this.multiSphereTimeScalar = SFTimeController.SharedInstance.NewAnimatableVariableTimeScalar(this);        
                this.multiSphereTimeScalar.TimeScalarAnimator.SetTimeScalarAnimationDelta(2f);
            }
            
            if (this.multiSphereTimeScalar != null) {
                this.multiSphereTimeScalar.TimeScalarAnimator.SetTimeScalar(timeScalarVal, true);
            }
            
            if (timeScalarVal == 1 ) {
                this.PlayerPaddleController.ResetTimeScalarMovementInfluenceIfEqualTo(0.025f);
            }
            else {
                this.PlayerPaddleController.SetTimeScalarMovementInfluencePercentage(0.025f);
            }
        }
	}
	
	/// <summary>
	/// A miss cancels any active slowdown immediately and resets the paddle's time influence.
	/// </summary>
	public void BallMissOccured(SBBallController ball)
	{
		if (this.multiSphereTimeScalar != null && this.multiSphereTimeScalar.TimeScalarValue < 1)
		{
			this.multiSphereTimeScalar.TimeScalarAnimator.SetTimeScalar(1, true);
			this.PlayerPaddleController.ResetTimeScalarMovementInfluenceIfEqualTo(0.025f);
		}
	}

    /// <summary>
    /// Sets the dimensions, builds the ripple mesh, and moves the bounds from the 10 by 10 baseline
    /// by half the difference. For example, width 9 and depth 12 move top +1, bottom -1, the level
    /// text down 1, left +0.5 and right -0.5. The translations are relative to the current
    /// positions, so each call moves the bounds again.
    /// </summary>
    public void SetFieldToWidthAndDepth(float width, float depth, bool isBossBattle, bool isQuickPlay)
    {
        this.FieldWidth = width;
        this.FieldDepth = depth;
        
        this.FieldWaveController.CreateFieldWithWidthAndDepth(width, depth, this.GameplayContext.offscreenRendersController, isBossBattle, isQuickPlay);
		
		float tranlateAdjustment = (depth - kBaseTimeStartOffset) / 2.0f;
		float horizTranslateAdjust = (width - kBaseTimeStartOffset) / 2.0f;
		
		this.boundTopController.gameObject.transform.Translate(0, 0, tranlateAdjustment, Space.Self);
        this.boundBottomController.gameObject.transform.Translate(0, 0, -tranlateAdjustment, Space.Self);
        this.levelNumberTextHolder.transform.localPosition = this.levelNumberTextHolder.transform.localPosition - new Vector3(0, 0, tranlateAdjustment); // adjust level number to top area of screen
        this.boundLeftController.gameObject.transform.Translate(-horizTranslateAdjust, 0, 0);
		this.boundRightController.gameObject.transform.Translate(horizTranslateAdjust, 0, 0);

		
		// The ore collector sits 0.85 beyond the bottom-right corner, mirrored in x when
		// indicators are flipped. For example, width 9 and depth 12 give (5.35, 0, -5.15).
		float oreChunkAdjustment = 0.85f;
        Vector3 oreCollectionGameAreaPosition = new Vector3(width / 2 + oreChunkAdjustment, 0, -depth / 2 + oreChunkAdjustment);
        if (this.UIController.IndicatorsShouldBeFlipped)
        {
            oreCollectionGameAreaPosition.x = oreCollectionGameAreaPosition.x * (-1);
        }

		this.IridiumOreController.transform.localPosition = oreCollectionGameAreaPosition;
		this.IridiumOreController.HealthBarCollectorGameAreaPosition = this.UIController.HealthBarControllerPosition();
    }

    /// <summary>
    /// Stores the visual data that later ball, black-hole and collapse setup reads, and tints the
    /// ripples and existing black holes. It builds the level-number text at most once, and never
    /// for paddle-intro tutorials, boss battles or quick play.
    /// </summary>
    public void SetupFromSkyboxVisualAsset(SBGalaxyLocationVisualAssetModel visualAsset)
    {
        this.skyboxVisualData = visualAsset;
        
        this.FieldWaveController.SetRippleColor(visualAsset.RippleColor);
        this.FieldWaveController.SetEdgeEffectColor(visualAsset.EdgeEffectColor);
		
		for (int i = 0; i < this.BlackHoleControllers.Count; i++)
		{
			this.BlackHoleControllers[i].SetupForVisualColor( visualAsset.EdgeEffectColor );
		}
		
		bool isAnyPaddleIntroPhase = this.TutorialController != null && (
			this.TutorialController.TutorialType() == SBLevelTutorialInfoType.PaddleIntroV2_Pt1 || this.TutorialController.TutorialType() == SBLevelTutorialInfoType.PaddleIntroV2_Pt2);

        if (this.levelNumberText == null && !isAnyPaddleIntroPhase && !this.IsBossBattle() && GameplayContext.MenuQuickPlayOptions == null)
		{
			// LevelIndex is zero-based, so index 0 displays as level 1. The letter groups after
			// this are scaled separately, and the middle range grows by one letter when the
			// displayed number is 10 or more.
			this.levelNumberText = SF3DTextController.SharedInstance.New3DTextWithString("Level " + (this.GameplayContext.LevelIndex + 1) + " of " + this.GameplayContext.TotalNumberOfLevelsInSet, SBUITextType.Normal, SBTextAlignment.Center, 0.36125f, 1.1f);
			this.levelNumberText.SetMaterialMainColor(this.skyboxVisualData.lighterGameAreaColor);
			
			GameObject level1to5group = this.levelNumberText.GroupAndScaleLettersInRange(0, 4, 0.9f);
			int firstGroupEnd = (this.GameplayContext.LevelIndex + 1 >= 10) ? 6 : 5;
			this.levelNumberText.GroupAndScaleLettersInRange(5, firstGroupEnd, 1.2f);
			GameObject remainingDigitsGroup = this.levelNumberText.GroupAndScaleLettersInRange(firstGroupEnd + 1, this.levelNumberText.LetterGameObjects.Count - 1, 0.7f);
			
			level1to5group.transform.Translate(0.095f, 0, 0);
			remainingDigitsGroup.transform.Translate(-0.19f, 0, 0);

            SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(this.levelNumberText.transform, this.levelNumberTextHolder);
            
            if (SBPerformanceSettings.EnableEnhancedGraphicalEffects()) {
                this.enhancedEffectsLevelNumberQuad.gameObject.SetActive(true);
            }
		}
    }

    /// <summary>
    /// Counters and level values are copied and reset before any block is created. The tutorial is
    /// created before populating, because its hide and enable checks run afterwards. Clusters are
    /// populated before ore setup, because the ore and boss checks read BossControllers. On a boss
    /// restart, repopulation is skipped here.
    /// </summary>
    public void PopulateFromLevelModel(SBLevelModel levelModelIn, bool isLevelRestart, bool isLastLevel)
    {
        this.IsLastLevel = isLastLevel;
        this.oreCreatedForLevel = levelModelIn.OreChunks;
        this.numberOfBallsAtLaunch = levelModelIn.StartingNumberOfBalls;
        this.levelBallSpeedMultiplier = levelModelIn.BallSpeedMultiplier;
        this.LevelCameraOffsets = levelModelIn.CameraOffsets;
        this.numberOfCurrentAttempt++;
		this.EndLevelHasOccured = false;
		
		if (this.GameplayContext.ChallengeModel != null)
		{
			this.numberOfBallsAtLaunch += this.GameplayContext.ChallengeModel.ExtraBalls;
		}
		
        // On a restart, the ore controller is told, and ore chunks are removed from blocks that
        // died in the previous attempt.
        if (isLevelRestart )
        {
            this.IridiumOreController.LevelWillRestart();

            for (int i = 0; i < BlockControllers.Count; i++) {
                SBBlockController loopController = BlockControllers[i];
                if (loopController != null && loopController.IsDead) {
                    loopController.RemoveAllOreChunks();
                }
            }
        }

		this.totalBlocksAdded = 0;
		this.numberOfClustersAdded = 0;
        this.totalDestroyableBlocksAdded = 0;
		this.totalDestroyableBlocksDestroyed = 0;
        this.previousBlockHitpointValues = new List<float>();

		// The level's own unfinished tutorial wins; otherwise, outside quick play, a
		// weapon-switching tutorial is created when save data asks for it.
		if (levelModelIn.TutorialModel != null && !levelModelIn.TutorialModel.hasBeenCompleted)
		{
			this.CreateTutorialControllerWithModel(levelModelIn.TutorialModel);
		}
        else if (this.GameplayContext.MenuQuickPlayOptions == null && SBDataSaveController.SharedInstance.NeedToPresentWeaponSwitchTutorial())
        {
            this.CreateTutorialControllerWithModel(new SBLevelTutorialInfoModel(SBLevelTutorialInfoType.WeaponSwitching));
        }

		
		bool shouldRecreateClusterAndObjectControllers = true;
		if (shouldRecreateClusterAndObjectControllers && levelModelIn.IsBossLevel && isLevelRestart)
		{
			// don't repopulate anything
		}
		else
		{
			this.PopulateClustersAndGameplayObjectsFromLevelModel(levelModelIn);
		}
		
		 //hide level for intro tutorial
		if (this.TutorialController != null && this.TutorialController.BlocksShouldInitiallyBeHidden())
		{
			this.HideAllBlocks();
		}
		
        if( !this.IsBossBattle() )
        {
			if( this.OreCollectionIsEnabled() )
			{
				this.SetupOreForBlocks(this.BlockControllers, levelModelIn.OreChunks);
			}

            this.gameplayInputShouldBeEnabled = true;
        }
        else if (!isLevelRestart)
        {
			// Done only on the first populate of a boss level, because the top bound translation
			// is relative and would build up on retries.
			if (this.BossControllers != null && this.BossControllers.Count > 0)
			{
				SBBossController bossController = this.BossControllers[0];
				if (bossController.RearBoundShouldBeATrigger())
				{
					this.boundTopController.BecomeATrigger();
				}
				this.boundTopController.transform.Translate(0, 0, bossController.RearBoundsOffset());
			}
			else
			{
				Debug.LogError("wtf? IsBossBattle should have prevented this");
			}
			
        }
		
		this.CachedBlockExplosionController();
    }
	
	/// <summary>
	/// Loose gameplay objects are built first, then each cluster tree; bosses get
	/// LevelFinishedPopulating only when the model has clusters. Each block is then registered with
	/// the offscreen glow renderer by its list index and, when batching is on, with the shared
	/// batched renderer, which is finalized with the glow texture.
	/// </summary>
	void PopulateClustersAndGameplayObjectsFromLevelModel(SBLevelModel levelModelIn)
	{
		if (levelModelIn.GameplayObjects != null)
		{
			for (int i = 0; i < levelModelIn.GameplayObjects.Count; i++)
			{
				SBGameplayObjectModel gameObjModel = levelModelIn.GameplayObjects[i];
				this.CreateGameplayObjectController(gameObjModel, this.gameObjectsParent);
			}
		}
		
		if (levelModelIn.Clusters != null)
		{
			for (int i = 0; i < levelModelIn.Clusters.Count; i++)
			{
				SBGameplayObjectClusterModel clusterModel = levelModelIn.Clusters[i];
				this.CreateNewClusterFromModel(clusterModel, this.gameObjectsParent);
			}

			if (this.BossControllers != null)
			{
				for (int i = 0; i < this.BossControllers.Count; i++)
				{
					SBBossController loopBossController = this.BossControllers[i];
					loopBossController.LevelFinishedPopulating();
				}
			}
		}

        if (SBBlockController.kEnableQuadBatchRendering)
        {
            if (this.batchedRendererForBlockGlowBillboards == null)
            {
                this.batchedRendererForBlockGlowBillboards = SBObjectCache.SharedInstance.NewBatchedQuadOverlayRenderer();
                
                this.batchedRendererForBlockGlowBillboards.name = "Quad Batched Renderer for Block Glows";
                // The blocks render layer is used only on the higher performance tier or at the
                // top graphics setting.
                if (SBPerformanceSettings.PerformanceTierIsEqualOrGreaterThan(SBDevicePerformanceTier.iPhone5S_GenOrEquiv, false) || SBSettingsController.GraphicsLevelSetting() == SBSettingsController.GraphicsLevelSettingType.DistortionPlusBeautify)
                {
					this.batchedRendererForBlockGlowBillboards.SetRenderingToLayer(SBUnityLayers.Blocks);
                }
                SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(this.batchedRendererForBlockGlowBillboards.transform, this.transform);
            }
            else
            {
                this.batchedRendererForBlockGlowBillboards.PrepareForNewBatchOfQuads();
            }
        }

		for (int i = 0; i < this.BlockControllers.Count; i++)
		{
			SBBlockController loopController = this.BlockControllers[i];
            this.GameplayContext.offscreenRendersController.SetupBlockForGlowRenderer(loopController, i);
			if (SBPerformanceSettings.AllowRealtimeBlockGlowParticles())
			{
                loopController.GlowParticles.gameObject.SetActive(true);
                loopController.SetBillboardGlowParticlesEnabled(false);
			}

            if (SBBlockController.kEnableQuadBatchRendering)
            {
                loopController.SetupGlowBatchedQuadRendering(this.GameplayContext.GameAreaController.batchedRendererForBlockGlowBillboards);
            }
		}
		
        if (batchedRendererForBlockGlowBillboards != null)
        {
            this.batchedRendererForBlockGlowBillboards.SetMaterialTexture(this.GameplayContext.offscreenRendersController.blockGlowRenderer.MainRenderTexture());
            this.batchedRendererForBlockGlowBillboards.FinishedAddingQuads();
        }
	}


	/// <summary>
	/// Ore goes only to type A blocks without a bonus. They are sorted so the highest hitpoints
	/// come first, and each block gets ceil(multiplier * average), with the multiplier going 2,
	/// 1.5, then 1, capped by the ore still left. For example, 10 ore over 8 blocks (average 1.25)
	/// gives 3, 2, 2, 2, 1, then 0 for the rest. With no eligible block nothing is assigned and the
	/// whole amount is reported as remaining.
	/// </summary>
	void SetupOreForBlocks(List<SBBlockController> blockConrollersIn, int totalOre)
	{
        if (SBBlockController.kEnableQuadBatchRendering)
        {
            if (this.batchedRendererForOreGlowBillboards == null)
            {
                this.batchedRendererForOreGlowBillboards = SBObjectCache.SharedInstance.NewBatchedQuadOverlayRenderer();
                
                this.batchedRendererForOreGlowBillboards.name = "Quad Batched Renderer for Ore Glows";
                SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(this.batchedRendererForOreGlowBillboards.transform, this.transform);
            }
            else
            {
                this.batchedRendererForOreGlowBillboards.PrepareForNewBatchOfQuads();
            }
        }

		// only set up ore for non-bonus base blocks
		List<SBBlockController> baseBlocksWithoutBonus = new List<SBBlockController>();
		for (int i = 0; i < blockConrollersIn.Count; i++)
		{
			SBBlockController blockController = blockConrollersIn[i];
			if (blockController.BlockType == SBBlockType.A && blockController.BonusType == SBBonusType.None)
			{
				baseBlocksWithoutBonus.Add( blockController );
			}
		}
		
		// Sort comparison putting higher hitpoints first; blocks with equal hitpoints may come in
		// any order, since List.Sort is not stable.
		baseBlocksWithoutBonus.Sort(
			(SBBlockController blkA, SBBlockController blkB) => {
				if (blkA.Hitpoints > blkB.Hitpoints)
				{
					return -1;
				}
				else if (blkA.Hitpoints < blkB.Hitpoints)
				{
					return 1;
				}
				return 0;
			}
		);
		
		float unadjustedOreAveragePerBlock = (float)totalOre / (float)baseBlocksWithoutBonus.Count;
		int remainingOreToAddToLevel = totalOre;
		for (int i = 0; i < baseBlocksWithoutBonus.Count; i++)
		{
            float tempOreMultiplier = Mathf.Max(2 - (i * 0.5f), 1);
			int loopOreChunkNum = Mathf.CeilToInt( tempOreMultiplier * unadjustedOreAveragePerBlock);
			if (loopOreChunkNum > remainingOreToAddToLevel) {
				loopOreChunkNum = remainingOreToAddToLevel;
			}
			if (loopOreChunkNum > 0)
			{
				remainingOreToAddToLevel -= loopOreChunkNum;
				baseBlocksWithoutBonus[i].AddOreChunks(loopOreChunkNum);
			}
			else
			{
				baseBlocksWithoutBonus[i].AddOreChunks(0);
			}
		}

        if (remainingOreToAddToLevel > 0)
        {
            Debug.LogWarning("There are still ore chunks remaining, very unexpected! Remaining: " + remainingOreToAddToLevel);
        }

        if (this.batchedRendererForOreGlowBillboards != null)
        {
            if (!this.batchedRendererForOreGlowBillboards.hasBeenFinalizedOnce)
            {
                // On the first finalize, as many extra quads are reserved as are batched now,
                // leaving room for ore that appears later.
                this.batchedRendererForOreGlowBillboards.AddExtraDynamicallyAvailableQuads(this.batchedRendererForOreGlowBillboards.CurrentNumberOfBatchedQuads());
            }
            this.batchedRendererForOreGlowBillboards.FinishedAddingQuads();
        }
		this.Log("[ORE]: Level Begin | Ore added to level, amount: "+totalOre);
	}
	
	
	void HideAllBlocks()
	{
		for (int i = 0; i < this.BlockControllers.Count; i++)
		{
			SBBlockController block = this.BlockControllers[i];
			block.SetRendererAndPhysicsEnabled( false );
		}
	}
	
	/// <summary>
	/// Each block starts 0.1 s after the one before it, in list order; for example, the 20th block
	/// starts at 1.9 s.
	/// </summary>
	public void ShowHiddenBlockOverDuration(float duration)
	{
		int numLoops = 0;
		for (int i = 0; i < this.BlockControllers.Count; i++)
		{
			SBBlockController blockController = this.BlockControllers[i];
			this.StartCoroutine( this.UpdateShowBlocksAnimation(blockController, duration, ( numLoops * 0.1f), numLoops) );
			numLoops++;
		}
	}

	/// <summary>
	/// The block becomes visible and physical after its delay, animates on gameplay time, and is
	/// set to exactly 1 at the end so it always lands at rest.
	/// </summary>
	private IEnumerator UpdateShowBlocksAnimation(SBBlockController blockController, float duration, float delay, int blkCount)
	{
		yield return SFTimeController.WaitForSeconds( delay );
		blockController.SetRendererAndPhysicsEnabled(true);
		float startTime = SFTime.gameplayTime;
		while (SFTime.gameplayTime - startTime < duration)
		{
			float timeSinceStart = SFTime.gameplayTime - startTime;
			SetShowHiddenBlockAnimationPercentage(blockController, timeSinceStart / duration, blkCount);
			yield return SFTimeController.WaitForEndOfFrame();
		}
		
		SetShowHiddenBlockAnimationPercentage(blockController, 1.0f, blkCount);
	}
	
	/// <summary>
	/// The fixed seed and the block's index give each block the same start rotation every time.
	/// Blocks fly in from offset (-9, 6, 9) to their home pose.
	/// </summary>
	private void SetShowHiddenBlockAnimationPercentage(SBBlockController block, float percentage, int blkCount)
	{
		int seedVary = 837923;
		if (block != null) {
			Quaternion rotationRight = SFMath.PseudoRandomRotation(seedVary, blkCount);
			Vector3 transformBack = new Vector3(-9, 6, 9);
			
			
			block.BlockGameObject.transform.localRotation = Quaternion.Slerp(rotationRight, Quaternion.identity, percentage);
			
			block.BlockGameObject.transform.localPosition = Vector3.Lerp(transformBack, Vector3.zero, percentage);
		}
	}

    /// <summary>
    /// Retry path. fieldEndTime goes back to 0 so meteor monitors treat the field as live again.
    /// The tutorial is removed and recreated by populate if still unfinished. With animation, balls
    /// fade out and blocks are kept for reuse; without it, blocks and balls are destroyed at once.
    /// Weapon fire is destroyed only for boss levels, and bosses are kept for boss levels.
    /// </summary>
    public void ResetWithLevelModel(SBLevelModel levelModelIn, float animationDuration) {
        
		this.fieldEndTime = 0;
		bool shouldAnimate = animationDuration > 0;

		this.CurrentTutorialShouldBeRemoved();

		if (shouldAnimate) {
			for (int i = 0; i < this.BallControllers.ToArray().Length; i++)
			{
				SBBallController loopBallController = this.BallControllers.ToArray() [i];
				if (loopBallController != null)
				{
					loopBallController.FadeAwayAndEnd();
				}
			}
		}
		
		bool shouldRecreateClusterAndObjectControllers = true;
		
		this.DestroyAllFieldGameplayObjects(!shouldAnimate, !shouldAnimate, levelModelIn.IsBossLevel, !levelModelIn.IsBossLevel);
		
        this.PopulateFromLevelModel(levelModelIn, true, this.IsLastLevel);
		
		// then populate on top, re-assigning the same- things may not be teared down
		if (shouldRecreateClusterAndObjectControllers && this.IsBossBattle())
		{
			for (int i = 0; i < this.BossControllers.Count; i++)
			{
				SBBossController loopBossController = this.BossControllers[i];
				loopBossController.PrepareForReset();
			}
			
			this.PopulateClustersAndGameplayObjectsFromLevelModel(levelModelIn);
			
			for (int i = 0; i < this.BossControllers.Count; i++)
			{
				SBBossController loopBossController = this.BossControllers[i];
				loopBossController.ResetForRetry();
			}
		}
		else if (shouldAnimate) {
			// Runs the animate-in only when each block has a recorded previous hitpoint value.
			if (this.BlockControllers.Count == this.previousBlockHitpointValues.Count) {
			
				this.BeginBlockAnimateIn(animationDuration);
			}
			else {
				Debug.LogWarning("Unable to Animate, array miscount! "+this.BlockControllers.Count+" vs "+this.previousBlockHitpointValues.Count);
			}
		}
    }
    
    /// <summary>
    /// Completes any earlier animate-in, then drives a 0-to-1 value over the duration with sine
    /// easing on gameplay time.
    /// </summary>
    private void BeginBlockAnimateIn(float animationDuration)
    {
        if (this.blockAnimateInAnimationValue != null)
        {
            this.blockAnimateInAnimationValue.Complete( false );
        }
        
		this.blockAnimateInAnimationValue = this.AddAnimatedValue( new SFAnimatedValueDelegated(0, 1, animationDuration, SBEaseType.EaseInOutSine, SFTimeType.Gameplay, this.SetBlockAnimateInToPercentage, this.BlockAnimateInDidFinish) );
    }
	private SFAnimatedValue blockAnimateInAnimationValue;
    
    /// <summary>
    /// Only damageable blocks animate. Blocks that were dead (previous value 0) play their respawn
    /// animation; blocks whose hitpoints changed tween a colour override from the old value to the
    /// current one. A count mismatch ends the animation at once.
    /// </summary>
    private void SetBlockAnimateInToPercentage(float percentage)
    {
        if (this.BlockControllers.Count == this.previousBlockHitpointValues.Count)
        {
            for (int i = 0; i < this.BlockControllers.Count; i++)
            {
                if (this.BlockControllers[i].BlockCanBeDamaged())
                {
                    if (this.previousBlockHitpointValues[i] == 0) { // dead blocks, just animate those in
                        this.BlockControllers[i].SetRespawnAnimationToPercentage(percentage);
                    } else if (this.previousBlockHitpointValues[i] != this.BlockControllers[i].Hitpoints) {
                        this.BlockControllers[i].HitpointsColorOverride = Mathf.Lerp(this.previousBlockHitpointValues[i], this.BlockControllers[i].Hitpoints, percentage);                
                    }
                }
            }
        }
        else
        {
            this.BlockAnimateInDidFinish();
        }
    }
    
    /// <summary>
    /// Clears every colour override and restores rotation and scale, whether the animation finished
    /// or was cut short.
    /// </summary>
    private void BlockAnimateInDidFinish()
    {
        if (this.blockAnimateInAnimationValue != null)
        {
            this.blockAnimateInAnimationValue.Complete( false );
            this.blockAnimateInAnimationValue = null;
        }

        for (int i = 0; i < this.BlockControllers.Count; i++)
        {
            SBBlockController loopBlockController = this.BlockControllers[i];
            if( loopBlockController != null )
            {
                loopBlockController.HitpointsColorOverride = 0;
                loopBlockController.BlockGameObject.transform.localRotation = Quaternion.identity;
                loopBlockController.BlockGameObject.transform.localScale = Vector3.one;
            }
        }
    }


    /// <summary>
    /// Builds the list in a fixed order: collectables, black holes, then bosses, balls and blocks
    /// when requested, skipping null entries. Collectables and black holes are always included.
    /// </summary>
    public		List<SBGameplayObjectController> AllValidGameplayObjects(bool includingBlocks, bool includingBalls, bool includeBosses)
	{
		List<SBGameplayObjectController> allGameObjectControllers = new List<SBGameplayObjectController>();
		
		foreach(SBBlockCollectableItemController loopblockItem in this.CollectableItemControllers)
		{
			if (loopblockItem != null)
			{
				allGameObjectControllers.Add(loopblockItem);
			}
		}
		foreach(SBGravityPointAnomalyController loopBlackHole in this.BlackHoleControllers)
		{
			if (loopBlackHole != null)
			{
				allGameObjectControllers.Add(loopBlackHole);
			}
		}
		
		if (includeBosses)
		{
			foreach(SBBossController loopBossHole in this.BossControllers)
			{
				if (loopBossHole != null)
				{
					allGameObjectControllers.Add(loopBossHole);
				}
			}
		}
		
		if (includingBalls)
		{
			foreach(SBBallController loopBall in this.BallControllers)
			{
				if (loopBall != null)
				{
					allGameObjectControllers.Add(loopBall);
				}
			}
		}
		if (includingBlocks)
		{
			foreach(SBBlockController loopBlock in this.BlockControllers)
			{
				if (loopBlock != null)
				{
					allGameObjectControllers.Add(loopBlock);
				}
			}
		}
		return allGameObjectControllers;
	}
	
	public		List<GameObject>        AllValidGameplayObjectsAsGameObjects(bool includingBlocks, bool includingBalls, bool includeBosses)
	{
		List<SBGameplayObjectController> allGameObjectControllers = this.AllValidGameplayObjects(includingBlocks, includingBalls, includeBosses);
		
		List<GameObject> objectArray = new List<GameObject>();
		for (int i = 0; i < allGameObjectControllers.Count; i++)
		{
			objectArray.Add(allGameObjectControllers[i].gameObject);
		}
		return objectArray;
	}
	
	/// <summary>
	/// Clears the lists only; the objects themselves are not destroyed here. BallControllers is
	/// emptied in every case.
	/// </summary>
	private void ClearAllGameplayObjects(bool includingBlocks, bool includingBosses)
	{
		this.CollectableItemControllers.Clear();
		this.BlackHoleControllers.Clear();
		
		if (includingBosses)
		{
			this.BossControllers.Clear();
		}
		
		this.BallControllers.Clear();
		
		if (includingBlocks)
		{
			this.BlockControllers.Clear();
		}
	}
	
	/// <summary>
	/// Destroys each collected object immediately, then clears the lists. Because of the clear
	/// step, BallControllers ends empty even when balls were not destroyed.
	/// </summary>
	public void DestroyAllFieldGameplayObjects(bool includingBlocks, bool includingBalls, bool includingWeaponFire = false, bool includeBosses = true)
	{
		List<SBGameplayObjectController> allGameObjectControllers = this.AllValidGameplayObjects(includingBlocks, includingBalls, includeBosses);
		
		for (int i = 0; i < allGameObjectControllers.Count; i++)
		{
			SBGameplayObjectController loopGameplayObjectController = allGameObjectControllers[i];
			if (loopGameplayObjectController != null)
			{
				loopGameplayObjectController.DestroyImmediately();
			}
		}
		
		this.ClearAllGameplayObjects(includingBlocks, includeBosses);
		
		if (includingWeaponFire)
		{
			this.WeaponFireController.DestroyAllWeaponFire();
		}
	}
    
    
    /// <summary>
    /// The reverse of population: the live hierarchy under gameObjectsParent becomes a level model
    /// with the current field size.
    /// </summary>
    public SBLevelModel LevelModelRepresentation()
    {
        SBLevelModel levelModel = new SBLevelModel(this.FieldWidth, this.FieldDepth);
        this.TraverseLevelTransformHeierarchy(levelModel, null, this.gameObjectsParent);
        
        return levelModel;
    }
    
    /// <summary>
    /// Children named as clusters become cluster models, carry their boss info and are walked
    /// recursively. Children named as blocks or gravity points become object models. Other children
    /// are ignored. Dynamics are rebuilt from the attached movement components.
    /// </summary>
    private void TraverseLevelTransformHeierarchy(SBLevelModel levelModel, SBGameplayObjectClusterModel clusterModel, GameObject gameObject)
    {
        foreach (Transform loopChildTransform in gameObject.transform)
        {
			if (loopChildTransform.name.Contains(SBTypes.GameObjectClusterBaseName))
			{
				SBGameplayObjectClusterModel newClusterModel = new SBGameplayObjectClusterModel(this.RelativePositionForFieldPosition(loopChildTransform.localPosition));
				SBLevelBuilderClusterInfoBehavior clusterInfoType = loopChildTransform.GetComponent<SBLevelBuilderClusterInfoBehavior>();
				if (clusterInfoType != null)
				{
					newClusterModel.BossType = clusterInfoType.BossType;
					newClusterModel.BossSubClusterType = clusterInfoType.BossSubClusterType;
					newClusterModel.ClusterSubType = clusterInfoType.ClusterSubType;
				}
				newClusterModel.Rotation = loopChildTransform.localRotation;
				
				this.CreateDynamicModelsFromControllersForGameObjectToArray(loopChildTransform.gameObject, newClusterModel.Dynamics);
				
				if (clusterModel != null)
				{
					clusterModel.SubClusters.Add(newClusterModel);
				}
				else
				{
					levelModel.Clusters.Add(newClusterModel);
				}
				this.TraverseLevelTransformHeierarchy(levelModel, newClusterModel, loopChildTransform.gameObject);
			}
			else if (loopChildTransform.name.Contains(SBTypes.GameObjectBlockPrefabBaseName) || loopChildTransform.name.Contains(SBTypes.GameObjectGravityPointPrefabBaseName))
			{
				SBGameplayObjectController gameplayObjectController = loopChildTransform.GetComponent<SBGameplayObjectController>();
				if (gameplayObjectController != null)
				{
					SBGameplayObjectModel loopGameObjectModel = gameplayObjectController.DataModelRepresentation();
					// Dynamics are rebuilt from the components, so the list is cleared first to
					// avoid recording them twice.
					loopGameObjectModel.Dynamics.Clear(); // clear any dynamic info- we came from the level editor and already have these controllers
					this.CreateDynamicModelsFromControllersForGameObjectToArray(loopChildTransform.gameObject, loopGameObjectModel.Dynamics);
					if (clusterModel != null)
					{
						clusterModel.GameplayObjects.Add(loopGameObjectModel);
					}
					else
					{
						levelModel.GameplayObjects.Add(loopGameObjectModel);
					}
				}
				else
				{
					SFDebug.LogWarning("No SBGameplayObjectController found on GameObjectPrefab: "+loopChildTransform.gameObject);
				}
			}
            
        }
    }
	
	public List<SBGameObjectMovementController> AllDynamicMovementControllers()
	{
		return this.AllDynamicMovementControllersWithinCluster(this.gameObjectsParent);
	}
	
	public List<SBGameObjectMovementController> AllDynamicMovementControllersWithinCluster(GameObject gameObjectCluster)
	{
		List<SBGameObjectMovementController> dynamicsArray = new List<SBGameObjectMovementController>();
		this.TraverseLevelTransformHeierarchyForDynamics(gameObjectCluster, dynamicsArray);
		return dynamicsArray;
	}
	
	/// <summary>
	/// Collects movement components from clusters (recursing into them), blocks and gravity points.
	/// The children of blocks and gravity points are not searched.
	/// </summary>
	private void TraverseLevelTransformHeierarchyForDynamics(GameObject gameObject, List<SBGameObjectMovementController> dynamicsOutputArray)
    {
        foreach (Transform loopChildTransform in gameObject.transform)
        {
			if (loopChildTransform.name.Contains(SBTypes.GameObjectClusterBaseName))
			{
				this.AddDynamicControllersOfGameObjectToArray(loopChildTransform.gameObject, dynamicsOutputArray);
				
				this.TraverseLevelTransformHeierarchyForDynamics(loopChildTransform.gameObject, dynamicsOutputArray);
			}
			else if (loopChildTransform.name.Contains(SBTypes.GameObjectBlockPrefabBaseName))
			{
				this.AddDynamicControllersOfGameObjectToArray(loopChildTransform.gameObject, dynamicsOutputArray);
			}
			else if (loopChildTransform.name.Contains(SBTypes.GameObjectGravityPointPrefabBaseName))
			{
				this.AddDynamicControllersOfGameObjectToArray(loopChildTransform.gameObject, dynamicsOutputArray);
			}
            
        }
    }
	

    public List<SBBlockController> AllBlockControllersInCluster(GameObject cluster)
    {
        List<SBBlockController> clusterBlocksOutputArray = new List<SBBlockController>();
        this.TraverseTransformHeierarchyForBlockControllers(cluster, clusterBlocksOutputArray);
        return clusterBlocksOutputArray;
    }
    
    public List<GameObject> AllClusters()
    {
        return this.AllClustersWithinCluster(null);
    }
    
    public List<GameObject> AllClustersWithinCluster(GameObject cluster, bool addRootCluster = false)
    {
        if (cluster == null)
        {
            cluster = this.gameObjectsParent;
        }
        
        List<GameObject> clusterGameObjArray = new List<GameObject>();
        if (addRootCluster)
        {
            clusterGameObjArray.Add(cluster);
        }
        this.TraverseTransformHeierarchyForClusters(cluster, clusterGameObjArray);
        return clusterGameObjArray;
    }

    /// <summary>
    /// Blocks are found only directly under clusters or this root; the children of non-cluster
    /// objects are not searched.
    /// </summary>
    private void TraverseTransformHeierarchyForBlockControllers(GameObject gameObject, List<SBBlockController> blocksOutputArray)
    {
        foreach (Transform loopChildTransform in gameObject.transform)
        {
            if (loopChildTransform.name.Contains(SBTypes.GameObjectClusterBaseName))
            {
                this.TraverseTransformHeierarchyForBlockControllers(loopChildTransform.gameObject, blocksOutputArray);
            }
            else if (loopChildTransform.name.Contains(SBTypes.GameObjectBlockPrefabBaseName))
            {
                SBBlockController blockController = loopChildTransform.GetComponent<SBBlockController>();
                if (blockController != null)
                {
                    blocksOutputArray.Add(blockController);
                }
                else
                {
                    SFDebug.LogWarning("Found a BlockPrefab with no block controller, "+blockController);
                }
            }
        }
    }
    
    private void TraverseTransformHeierarchyForClusters(GameObject gameObject, List<GameObject> clusterGameObjs)
    {
        foreach (Transform loopChildTransform in gameObject.transform)
        {
            if (loopChildTransform.name.Contains(SBTypes.GameObjectClusterBaseName))
            {
                clusterGameObjs.Add(loopChildTransform.gameObject);
                this.TraverseTransformHeierarchyForClusters(loopChildTransform.gameObject, clusterGameObjs);
            }
        }
    }
	
	/// <summary>
	/// Warns when an object has more than one movement component but still adds all of them.
	/// </summary>
	private void AddDynamicControllersOfGameObjectToArray(GameObject gameObject, List<SBGameObjectMovementController> dynamicsArray)
	{
		SBGameObjectMovementController[] dynamics = gameObject.GetComponents<SBGameObjectMovementController>();
		if (dynamics.Length > 1) {
			SFDebug.LogWarning("dynamics greater than 1 in AddDynamicControllersOfGameObjectToArray (adding SBGameObjectMovementController)");
		}
		if (dynamics != null)
		{
			for (int i = 0; i < dynamics.Length; i++) {
				dynamicsArray.Add(dynamics[i]);
			}
		}
	}
	
	private void CreateDynamicModelsFromControllersForGameObjectToArray(GameObject gameObject, List<SBGameplayObjectDynamicModel> DynamicsArray)
	{
		SBGameObjectMovementController[] dynamicComponents = gameObject.GetComponents<SBGameObjectMovementController>();
		if (dynamicComponents.Length > 1) {
			SFDebug.LogWarning("dynamics greater than 1 in CreateDynamicModelsFromControllersForGameObjectToArray (adding SBGameplayObjectDynamicModel)");
		}
		if (dynamicComponents != null)
		{
			for (int i = 0; i < dynamicComponents.Length; i++) {
				SBGameObjectMovementController loopComponent = dynamicComponents[i];
				DynamicsArray.Add (this.DynamicModelForDynamicController(loopComponent));
			}
		}
	}

    
    /// <summary>
    /// Records where the block died, passes it to the ore and tutorial logic, and counts it toward
    /// destroyed damageable blocks only when it could take damage.
    /// </summary>
    public void BlockWasDestroyed(SBBlockController blkController)
    {
		this.LastBlockDestroyedPosition = blkController.GameAreaPosition();
        this.IridiumOreController.BlockWasDestroyed(blkController);
		
        if (blkController.BlockCanBeDamaged())
        {
            this.totalDestroyableBlocksDestroyed++;
        }

        if (this.TutorialController != null)
        {
            this.TutorialController.BlockWasDestroyed(blkController);
        }
    }
    
    public void BallHitPaddle(SBBallController ballController, SBPaddleController paddleController)
    {
        this.IridiumOreController.BallHitPaddle(ballController, paddleController);
        
        if (this.TutorialController != null)
        {
            this.TutorialController.BallHitPaddle(ballController, paddleController);
        }
    }
    
    public int NumberOfActiveBalls()
    {
        return this.BallControllers.Count;
    }
    
    /// <summary>
    /// After a pause, speed ramps from 0.2 to 1 over 0.75 s with a squared curve; for example,
    /// 0.375 s after the pause gives Lerp(0.2, 1, 0.25) = 0.4. The recenter-button ramp starts from
    /// 0.01 and the lower of the two wins. The field factor averages depth/12 and width/9, so 12 by
    /// 9 gives 1 and depth 15 gives 1.125.
    /// </summary>
    public float BallSpeedMultiplier()
    {
		float pauseScalar = 1;
		if (SFTime.gameplayTime - SFTimeController.SharedInstance.lastPauseGameplayTime < 0.75f)
		{
			pauseScalar = Mathf.Lerp(0.2f, 1.0f, Mathf.Pow(Mathf.InverseLerp(0, 0.75f, SFTime.gameplayTime - SFTimeController.SharedInstance.lastPauseGameplayTime), 2));
		}
		
		if (SFInputController.SharedInstance.TiltModeIsSupported && this.CameraController != null && this.CameraController.ControlHUD != null)
		{
			float timeSinceShowingRecenter = SFTime.gameplayTime - this.CameraController.ControlHUD.lastShowingRecenterButtonTime;
			if (timeSinceShowingRecenter < 0.75f)
			{
			    pauseScalar = Mathf.Min(pauseScalar, Mathf.Lerp(0.01f, 1.0f, Mathf.Pow(Mathf.InverseLerp(0, 0.75f, timeSinceShowingRecenter), 2)));
			}
		}

        if (this.FieldDepth > 0)
        {
            return (this.FieldDepth / 12 + this.FieldWidth / 9) / 2 * this.levelBallSpeedMultiplier * pauseScalar; // average depth and width to smooth them out
        }

        return this.levelBallSpeedMultiplier * pauseScalar;
    }
    
    /// <summary>
    /// Zero is rejected with a warning; any other value compounds, so 1.2 followed by 0.5 leaves
    /// 0.6.
    /// </summary>
    public void AddBallSpeedMultiplier(float newBallSpeedMultiplier)
    {
        if (newBallSpeedMultiplier == 0) {
            Debug.LogWarning("ball speed multiplier of 0 is prohibited!");
        }
        else {
            this.levelBallSpeedMultiplier = this.levelBallSpeedMultiplier * newBallSpeedMultiplier;
        }
    }
    
    public bool PaddlesAreLive()
    {
        return this.PlayerPaddleController != null;
    }
    
    public int DestroyableBlocksLeft()
    {
       int destroyablesLeft = 0;
        for (int i = 0; i < this.BlockControllers.Count; i++) 
        {
            SBBlockController bkController = this.BlockControllers[i];
			if (bkController != null && bkController.IsAlive && bkController.MustBeDestroyedForLevelComplete())
			{
				destroyablesLeft++;
			}
        }
        
        return destroyablesLeft;
    }

    /// <summary>
    /// The left edge is inclusive and the others exclusive. The vector's y is compared against the
    /// field's depth axis.
    /// </summary>
    public bool PositionIsWithinFieldBounds (Vector2 pos)
    {
        return pos.x >= this.FieldLeft && pos.x < this.FieldRight && pos.y > this.FieldBottom && pos.y < this.FieldTop;
    }

    /// <summary>
    /// The tutorial can hold the level open even when no blocks that must be destroyed are left.
    /// </summary>
    public bool IsReadyToEnd()
    {
        if (this.TutorialController != null && this.TutorialController.LevelEndShouldBeHalted() )
        {
            return false;
        }
        return this.DestroyableBlocksLeft() == 0;
    }
    
    /// <summary>
    /// Always counts one player paddle on top of the peers.
    /// </summary>
    public int TotalActivePaddleControllers()
    {
        return this.PeerPaddleControllers.Count + 1;
    }
    
    /// <summary>
    /// Works on a copy because killing blocks can change BlockControllers. Only the multiplayer
    /// path does anything; the other path asserts.
    /// </summary>
    public void KillAllDestroyableBlocks( bool viaMultiplayerEvent )
    {
        List<SBBlockController> blocksCopy = new List<SBBlockController>(this.BlockControllers);
		if (viaMultiplayerEvent)
		{
			for (int i = 0; i < blocksCopy.Count; i++)
			{
				SBBlockController loopBlockController = blocksCopy[i];
				loopBlockController.MultiplayerReceivedLowerHitpoints(0);
			}
		}
		else
		{
			SFDebug.Assert (false, "not implmented yet!");
		}
    }

    
    /// <summary>
    /// Snapshot of every block's hitpoints keyed by BlockIdNum, sized by the number of blocks added
    /// this level.
    /// </summary>
    public SBMultiplayerEventGameAreaState MultiplayerGameAreaState( int levelNum )
    {   
        SBMultiplayerEventGameAreaState gameAreaState = new SBMultiplayerEventGameAreaState( this.totalBlocksAdded, levelNum);
		
        for (int i = 0; i < this.BlockControllers.Count; i++) {
			SBBlockController loopBlockController = this.BlockControllers[i];
			gameAreaState.SetBlockHitpointsForIndex(loopBlockController.Hitpoints, loopBlockController.BlockIdNum);
        }

		return gameAreaState;
    }
	
    
	/// <summary>
	/// For each id, the matching block takes a lower incoming value; higher values are ignored.
	/// Blocks reaching 0 are collected and killed after the scan, so the list changes caused by
	/// kills cannot disturb the search.
	/// </summary>
	public void ReceivedMultiplayerGameAreaState(SBMultiplayerEventGameAreaState multiplayerGameAreaState)
	{
        SFDebug.Assert (multiplayerGameAreaState.NumberOfBlocks() == this.totalBlocksAdded, "mismatch, totalBlocksAdded not NumberOfBlocks in gameAreastate?");
        
        List<SBBlockController> blocksToKill = null;
        
        for (int i = 0; i < multiplayerGameAreaState.NumberOfBlocks(); i++)
        {
			for (int j = 0; j < this.BlockControllers.Count; j++)
			{
				SBBlockController loopBlock = this.BlockControllers[j];
				if (loopBlock != null && loopBlock.BlockIdNum == i)
				{
					float correspondingBlockHp = multiplayerGameAreaState.BlockHitpointsForIndex(i);
					if (correspondingBlockHp < loopBlock.Hitpoints)
					{
						if (correspondingBlockHp > 0)
						{
							loopBlock.MultiplayerReceivedLowerHitpoints(correspondingBlockHp);
						}
						else
						{
							if (blocksToKill == null)
							{
								blocksToKill = new List<SBBlockController>();
							}
							blocksToKill.Add(loopBlock);
						}
					}
					break;
				}
			}
        }
        
        if (blocksToKill != null)
        {
			for (int i = 0; i < blocksToKill.Count; i++)
			{
				SBBlockController loopBlockController = blocksToKill[i];
				loopBlockController.MultiplayerReceivedLowerHitpoints(0);
		    } 
	    }
	}
	

	
	
	/// <summary>
	/// Keeps one boss per boss type. An existing boss of the type is reused; if several match, the
	/// last one found is used. Otherwise a new boss is created 0.5 inside the top edge, with a
	/// challenge flag when a challenge is active. The cluster is then attached under its
	/// sub-cluster type.
	/// </summary>
	void CreateBossForType(SBEnemyBossType bossType, GameObject bossCluster, SBBossSubClusterType bossSubClusterType)
	{
		SBBossController bossController = null;
		this.BossControllers.ForEach( (SBBossController boss) => 
		{
			if (boss.BossModel.BossType == bossType)
			{
				bossController = boss;
			}
		});
		
		if (bossController == null)
		{	
			SBEnemyBossModel bossModel = SBEnemyBossModel.BossModelForType(bossType, this.GameplayContext.ChallengeModel != null && this.GameplayContext.ChallengeModel.ChallengeType != SBLocationChallengeType.None);

			bossController = SBObjectCache.SharedInstance.NewBossControllerForModel(bossModel);
			bossController.transform.parent = this.gameObjectsParent.transform;
			bossController.transform.localPosition = new Vector3(0, 0, this.FieldDepth / 2 - 0.5f );
			bossController.transform.localRotation = Quaternion.identity;
			
			bossController.InitWithModel(bossModel);
            bossController.GameplayContext = this.GameplayContext;

			this.BossControllers.Add(bossController);
		}
		
		bossController.AddCluster(bossCluster, bossSubClusterType);
	}

    /// <summary>
    /// Clears the UI emitters, balls, weapons and enemy fire before each boss begins its death
    /// sequence.
    /// </summary>
    public void BeginBossDeathSequence(SBGameAreaLevelSetCompleteController levelSetCompleter, SFUnityFloatParameterMethod beginOreCollectionCallback, bool isLocationOrChallengeRepeatedPlay)
    {
        this.UIController.StopEmitersForMainUI();
        this.EndNonBlockGameplayObjects(true, true);
        this.WeaponFireController.FadeAwayAllEnemyFire();
        if (SFDebug.Assert(this.BossControllers != null && this.BossControllers.Count > 0, "no boss controllers!"))
        {
            for (int i = 0; i < this.BossControllers.Count; i++)
            {
                SBBossController loopBossController = this.BossControllers[i];
                loopBossController.BeginDeathSequence(levelSetCompleter, beginOreCollectionCallback, isLocationOrChallengeRepeatedPlay);
            }
        }
    }
    
    /// <summary>
    /// False when there are no bosses; true only when every boss is at zero health or below.
    /// </summary>
    public bool AllBossesHaveBeenDefeated()
    {
        if (this.BossControllers == null || this.BossControllers.Count == 0)
        {
            return false;
        }
        
        for (int i = 0; i < this.BossControllers.Count; i++)
        {
            SBBossController loopBossController = this.BossControllers[i];
            if (loopBossController.PercentageHealthRemaining() > 0)
            {
                return false;
            }
        }
        return true;
    }

    public bool IsBossBattle()
    {
        return this.BossControllers != null && this.BossControllers.Count > 0;
    }
    
    /// <summary>
    /// Boss levels do not enable input during populate; this enables it once the intro ends.
    /// </summary>
    public void BossFinishedIntroSequence()
    {
        this.gameplayInputShouldBeEnabled = true;
    }
    
    public void BallShouldEndDueToImpactWith(SBBallController ballController, GameObject impactedGameObj)
    {
        for (int i = 0; i < this.BossControllers.Count; i++)
        {
            SBBossController loopBossController = this.BossControllers[i];
            loopBossController.BossFiredBallHitGameObject(ballController, impactedGameObj);
        }
    }
    
	

    
    
    /// <summary>
    /// Within a level, the n-th cluster reuses the n-th cluster created earlier, except in quick
    /// play, which always instantiates. Dynamics are added only to new instances, because reused
    /// clusters already carry their movement components. Sub-clusters recurse with this cluster as
    /// parent, and boss attachment happens after all children exist.
    /// </summary>
    private void CreateNewClusterFromModel(SBGameplayObjectClusterModel clusterModel, GameObject parentObj)
    {
		GameObject clusterGameObj;
		bool isNewInstance;
		if (this.allCreatedClusters.Count > this.numberOfClustersAdded && this.GameplayContext.MenuQuickPlayOptions == null)
        {
			clusterGameObj = this.allCreatedClusters[this.numberOfClustersAdded];
			isNewInstance = false;
		}
		else
		{
	        clusterGameObj = GameObject.Instantiate(SBGameController.SharedInstance.gameplayCluster);
			isNewInstance = true;
			allCreatedClusters.Add(clusterGameObj);
		}
		this.numberOfClustersAdded++;

        this.SetGameObjectToRelativePositionAndRotationFromParent(clusterGameObj, clusterModel.RelativePosition, clusterModel.Rotation, parentObj);
		
        if (clusterModel.GameplayObjects != null)
        {
            for (int i = 0; i < clusterModel.GameplayObjects.Count; i++)
            {
                SBGameplayObjectModel loopGameObjModel = clusterModel.GameplayObjects[i];
                this.CreateGameplayObjectController(loopGameObjModel, clusterGameObj);
            }
        }
		
		if (clusterModel.Dynamics != null && isNewInstance)
		{
			for (int i = 0; i < clusterModel.Dynamics.Count; i++)
			{
				SBGameplayObjectDynamicModel loopDynamicInfo = clusterModel.Dynamics[i];
				this.AddDynamicToGameObject(loopDynamicInfo, clusterGameObj);
			}
		}
		
        if (clusterModel.SubClusters != null)
        {
            for (int i = 0; i < clusterModel.SubClusters.Count; i++)
            {
                SBGameplayObjectClusterModel loopSubClusterModel = clusterModel.SubClusters[i];
                this.CreateNewClusterFromModel(loopSubClusterModel, clusterGameObj);
            }
        }

		if (clusterModel.BossSubClusterType != SBBossSubClusterType.None)
		{
			this.CreateBossForType(clusterModel.BossType, clusterGameObj, clusterModel.BossSubClusterType);
		}
    }
    
    /// <summary>
    /// Dispatches on the exact model type; any other model type is ignored.
    /// </summary>
    private void CreateGameplayObjectController(SBGameplayObjectModel gameObjModel, GameObject parentObj)
    {
        if (gameObjModel.GetType() == typeof(SBBlockModel))
        {
            this.CreateNewBlockWithModel((SBBlockModel)gameObjModel, parentObj);
        }
		else if (gameObjModel.GetType() == typeof(SBGravityPointAnomalyModel))
		{
			this.CreateBlackHole((SBGravityPointAnomalyModel)gameObjModel, parentObj);
		}
    }
    
    /// <summary>
    /// Scales the relative position by field size; for example, (0.25, 0, -0.4) with width 9 and
    /// depth 12 becomes (2.25, 0, -4.8).
    /// </summary>
    private void SetGameObjectToRelativePositionAndRotationFromParent(GameObject gameObj, Vector3 relativePos, Quaternion rotation, GameObject parentObj)
    {
		gameObj.transform.parent = parentObj.transform;
        gameObj.transform.localPosition = this.FieldPositionForRelativePosition(relativePos);
        gameObj.transform.localRotation = rotation;
    }
    
	/// <summary>
	/// Peer balls spawn at the standard point and are marked with the peer id and the multiplayer
	/// material.
	/// </summary>
	public SBBallController CreateNewMultiplayerBallForPeer(int peerId)
	{
		float zVal = (-this.FieldDepth / 2) + 1;
		SBBallController newBall = this.CreateNewBallWithPositionVectorModel(new Vector3(0, 0, zVal), Vector3.zero);
        newBall.MultiplayerId = peerId;
		newBall.GetComponent<Renderer>().material = SBObjectCache.SharedInstance.MultiplayerMaterialForBall();
		
		return newBall;
	}
	
	
	
	/// <summary>
	/// The coroutine is tracked so EndLevel can stop pending creations.
	/// </summary>
	public void CreateNewBallAfterDelay(float delay = kStandardBallCreateDelay)
	{
		this.delayedCreateBallCoroutines.Add( this.StartCoroutine( this.co_CreateNewBallAfterDelay(delay) ) ); // track coroutines so we can stop them if user is moving to new scene
	}
	
	/// <summary>
	/// Both branches wait the given delay. The ball is created only if the level is neither
	/// complete nor over.
	/// </summary>
	private IEnumerator co_CreateNewBallAfterDelay(float delay)
	{
		if (delay == kStandardBallCreateDelay)
		{
			yield return SFTimeController.WaitForSeconds( kStandardBallCreateDelay );
		}
		else
		{
			yield return SFTimeController.WaitForSeconds(delay);
		}
		
        if(!GameplayContext.LevelHasBeenCompleted && !GameplayContext.IsGameOver()) {
            this.CreateNewBall();
        }
	}

	private List<Coroutine> delayedCreateBallCoroutines = new List<Coroutine>();
	private void StopAllBallCreationCoroutines()
	{
		for (int i = 0; i < this.delayedCreateBallCoroutines.Count; i++)
		{
			if (this.delayedCreateBallCoroutines[i] != null)
			{
				this.StopCoroutine( this.delayedCreateBallCoroutines[i] );
			}
		}
		this.delayedCreateBallCoroutines.Clear();
	}
	
    /// <summary>
    /// Spawn point is centred, 1 unit inside the bottom edge; depth 12 gives z -5.
    /// </summary>
    public	SBBallController	CreateNewBall()
    {
		float zVal = (-this.FieldDepth / 2) + 1;
        return this.CreateNewBallWithPositionVectorModel(new Vector3(0, 0, zVal), Vector3.zero);
    }
    
    public	SBBallController	CreateNewBall(SBBallModel ballModel)
    {
        float zVal = (-this.FieldDepth / 2) + 1;
        return this.CreateNewBallWithPositionVectorModel(new Vector3(0, 0, zVal), Vector3.zero, ballModel);
    }
    
    public	SBBallController	CreateNewBall(Vector3 localDirection, Vector3 positionOffset)
    {
        float zVal = (-this.FieldDepth / 2) + 1;
        return this.CreateNewBallWithPositionVectorModel(new Vector3(0, 0, zVal) + positionOffset, localDirection);
    }
    
    /// <summary>
    /// skyboxVisualData must be set before this runs, because the flare colour is read from it. A
    /// zero direction leaves the ball's default direction unchanged. The local position is set
    /// again after parenting, so it is correct in gameplay space.
    /// </summary>
    public	SBBallController	CreateNewBallWithPositionVectorModel(Vector3 pos, Vector3 dir, SBBallModel ballModel = null)
    {
        GameObject ballObject = SBGameController.SharedInstance.ballPrefab;
        GameObject newBallGameObj = UnityEngine.Object.Instantiate(ballObject, SFUnityTransformUtilities.WorldPositionForLocalPositionInTransform(pos, this.transform), Quaternion.identity);
		
		SBBallController ballController = this.AddBall(newBallGameObj);
        ballController.SetupWithModel(ballModel);
        ballController.flareColor = this.skyboxVisualData.ballFlareColor;
		
        if (dir != Vector3.zero) {
            ballController.SetBallDirection(dir);
        }
		
        ballController.transform.localPosition = pos;
        this.FieldWaveController.AddImpressionForNewBallSpawn(ballController);
        return ballController;
    }
    
	/// <summary>
	/// With a challenge active, AddExternalSpeedModifier is called on every non-null ball each time
	/// a ball is added, using its index among non-null balls. All balls then share the multi-ball
	/// tuning: scalar 1 and gainer 0.5 when alone, 0.85 and 1 with company, and near-bound
	/// detection off when there is more than one ball.
	/// </summary>
	private	SBBallController	AddBall(GameObject ballGmObj)
    {
        ballGmObj.transform.parent = this.gameObjectsParent.transform;
        SBBallController ballController =  ballGmObj.GetComponent<SBBallController>();
        SFDebug.Assert(ballController != null, "null ball controller");
        ballController.GameplayContext = this.GameplayContext;

        this.BallControllers.Add(ballController);
		
		if (this.GameplayContext.ChallengeModel != null)
		{
			int loopBallControllerIndex = 0;
			for (int i = 0; i < this.BallControllers.Count; i++)
			{
				SBBallController loopBallController = this.BallControllers[i];
				if (loopBallController != null)
				{
					loopBallController.AddExternalSpeedModifier(this.GameplayContext.ChallengeModel.BallSpeedScalarForBallAtIndex(loopBallControllerIndex));
					loopBallControllerIndex++;
				}
			}
		}


		bool extraActiveBalls = this.NumberOfActiveBalls() > 1;
		for(int i = 0; i < this.BallControllers.Count; i++)
		{
            if (this.BallControllers[i] != null)
            {
			this.BallControllers[i].extraBallSpeedScalar = this.NumberOfActiveBalls() <= 1 ? 1f: 0.85f;
			this.BallControllers[i].extraBallSpeedGainer = this.NumberOfActiveBalls() <= 1 ? 0.5f: 1f;
			this.BallControllers[i].disableNearBoundTooLateDetection = extraActiveBalls;
            }
		}
        return ballController;
    }
	
	/// <summary>
	/// Looks for an existing block holding the id about to be assigned, so retries reuse blocks by
	/// id. A reused block records its old hitpoints, is revived and reactivated, and is removed so
	/// AddBlock appends it again; a pooled block records 0. Dynamics are added only to new
	/// instances, which already carry none.
	/// </summary>
	private	SBBlockController	CreateNewBlockWithModel(SBBlockModel blockModel, GameObject parentObj)
	{
		if (blockModel.BlockType == SBBlockType.A)
		{
			// our ways of creating random bonuses is flawed, so go down here and override it
			blockModel.BonusType = SBLevelDataController.PostModificationLevelBonusType(blockModel.BonusType, this.GameplayContext.LevelIndex, this.NextBlockIdNumber());
		}
		SBBlockController blockControllerOld = null;
		for (int i = 0; i < this.BlockControllers.Count; i++)
		{
			SBBlockController loopBlock = this.BlockControllers[i];
			if (loopBlock.BlockIdNum == this.NextBlockIdNumber())
			{
				blockControllerOld = loopBlock;
				break;
			}
		}
		
		GameObject newBlkGmObj = null;
		bool isNewInstance;
        if (blockControllerOld == null || this.GameplayContext.MenuQuickPlayOptions != null) // because BossSubclusterCollectionCode moves them around, the indexes are out of alignment for BlockControllers
        {
            newBlkGmObj = SBObjectCache.SharedInstance.BlockObjectPool.NewObjectInstance().gameObject;
			isNewInstance = true;
			this.previousBlockHitpointValues.Add(0);
		}
		else
		{
			newBlkGmObj = blockControllerOld.gameObject;
			previousBlockHitpointValues.Add(blockControllerOld.Hitpoints);
			isNewInstance = false;
			
			if (blockControllerOld.IsDead)
			{
				blockControllerOld.RestoreToFullHitpoints();
			}
			
			newBlkGmObj.SetActive(true);
			this.BlockControllers.Remove(blockControllerOld);
		}
		
        this.SetGameObjectToRelativePositionAndRotationFromParent(newBlkGmObj, blockModel.RelativePosition, blockModel.Rotation, parentObj);
		
		SBBlockController newBlockController =  this.AddBlock(newBlkGmObj);

        newBlockController.InitWithModel(blockModel);
		
        this.totalBlocksAdded++;
		
		if (newBlockController.BlockCanBeDamaged())
		{
			this.totalDestroyableBlocksAdded++;
		}
		
		if (blockModel.Dynamics != null && isNewInstance)
		{
			for (int i = 0; i < blockModel.Dynamics.Count; i++)
			{
				SBGameplayObjectDynamicModel loopDynamicInfo = blockModel.Dynamics[i];
				this.AddDynamicToGameObject(loopDynamicInfo, newBlkGmObj);
			}
		}
		
        newBlockController.enabled = true;

		return newBlockController;
	}
	
	/// <summary>
	/// Only an unparented block is moved under gameObjectsParent. The inner block object is
	/// recentred and stopped before the block is registered.
	/// </summary>
	public SBBlockController	AddBlock(GameObject blockGmObj)
	{
		if (blockGmObj.transform.parent == null) {
			blockGmObj.transform.parent = this.gameObjectsParent.transform;
		}
		SBBlockController blockController =  blockGmObj.GetComponent<SBBlockController>();
		blockController.BlockGameObject.transform.localPosition = Vector3.zero;
		blockController.BlockGameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
		SFDebug.Assert(blockController != null, "null block controller");
		this.AddBlock(blockController);
		return blockController;
	}
	
	/// <summary>
	/// Ids equal the count of blocks added before this one, so the first block in a populate gets
	/// 0.
	/// </summary>
	private int NextBlockIdNumber()
	{
		return this.totalBlocksAdded;
	}
	
	private void AddBlock(SBBlockController blockController)
    {
        blockController.GameplayContext = this.GameplayContext;
        blockController.BlockIdNum = this.NextBlockIdNumber();
        blockController.glowSeedValue = blockController.BlockIdNum;
        this.BlockControllers.Add(blockController);
    }
    
    /// <summary>
    /// Counter-based, so it can differ from DestroyableBlocksLeft, which counts live blocks
    /// directly.
    /// </summary>
    public int NumberOfDestroyableBlocksRemaining()
    {
        return this.totalDestroyableBlocksAdded - this.totalDestroyableBlocksDestroyed;
    }
    
    public int NumberOfDestroyableBlocksAtLevelStart()
    {
        return this.totalDestroyableBlocksAdded;
    }
    
	
	/// <summary>
	/// Black holes always come fresh from the cache, so their dynamics are always added. The colour
	/// is applied only when visual data is already set; SetupFromSkyboxVisualAsset covers the rest.
	/// </summary>
	private	SBGravityPointAnomalyController CreateBlackHole(SBGravityPointAnomalyModel blackHoleModel, GameObject parentObj)
	{
		SBGravityPointAnomalyController blackHoleController = SBObjectCache.SharedInstance.NewBlackHoleController();
        this.SetGameObjectToRelativePositionAndRotationFromParent(blackHoleController.gameObject, blackHoleModel.RelativePosition, blackHoleModel.Rotation, parentObj);
        blackHoleController.GameplayContext = this.GameplayContext;
		this.BlackHoleControllers.Add(blackHoleController);

		blackHoleController.InitWithModel(blackHoleModel);

		if (this.skyboxVisualData != null)
		{
			blackHoleController.SetupForVisualColor( this.skyboxVisualData.EdgeEffectColor );
		}
		
		if (blackHoleModel.Dynamics != null)
		{
			for (int i = 0; i < blackHoleModel.Dynamics.Count; i++)
			{
				SBGameplayObjectDynamicModel loopDynamicInfo = blackHoleModel.Dynamics[i];
				this.AddDynamicToGameObject(loopDynamicInfo, blackHoleController.gameObject);
			}
		}
		return blackHoleController;
	}
	
	
	
    /// <summary>
    /// Handles these four model types only. Positions are converted from relative values and offset
    /// by the object's current local position, so the object must already be placed.
    /// </summary>
    public  SBGameObjectMovementController     AddDynamicToGameObject(SBGameplayObjectDynamicModel dynamicInfo, GameObject gameObj)
    {
       
		SBGameObjectMovementController movementController = null;
        
		if ( dynamicInfo.GetType() == typeof(SBGameplayObjectRotationModel))
		{
			SBGameplayObjectRotationModel rotationDynamicInfo = (SBGameplayObjectRotationModel)dynamicInfo;
			
			SBGameObjectMovementRotationController rotationController =  gameObj.AddComponent<SBGameObjectMovementRotationController>();
			rotationController.SetRotationAxisFromVector( rotationDynamicInfo.RotationAxis );
			rotationController.SweepAngleStart = rotationDynamicInfo.SweepAngleStart;
			rotationController.SweepAngleEnd = rotationDynamicInfo.SweepAngleEnd;
			rotationController.StartLocalRotation = rotationDynamicInfo.StartLocalRotation;
			movementController = rotationController;
		}
		else if ( dynamicInfo.GetType() == typeof(SBGameplayObjectTranslationModel))
		{
			SBGameplayObjectTranslationModel translationDynamicInfo = (SBGameplayObjectTranslationModel)dynamicInfo;
			
			SBGameObjectMovementTranslationController translationController = gameObj.AddComponent<SBGameObjectMovementTranslationController>();
			translationController.StartPosition = this.FieldPositionForRelativePosition(translationDynamicInfo.BeginRelativePoint) + gameObj.transform.localPosition;
			translationController.EndPosition = this.FieldPositionForRelativePosition(translationDynamicInfo.EndRelativePoint) + gameObj.transform.localPosition;
			movementController = translationController;
		}
		else if ( dynamicInfo.GetType() == typeof(SBGameplayObjectEllipticalModel) )
		{
			SBGameplayObjectEllipticalModel ellipticalDynamicInfo = (SBGameplayObjectEllipticalModel)dynamicInfo;
			
			SBGameObjectMovementEllipticalController ellipticalController = gameObj.AddComponent<SBGameObjectMovementEllipticalController>();
			 
			ellipticalController.WidthRadius = this.FieldWidthForRelativeWidth(ellipticalDynamicInfo.RelativeWidthRadius);
			ellipticalController.DepthRadius = this.FieldDepthForRelativeDepth(ellipticalDynamicInfo.RelativeDepthRadius);
			ellipticalController.CenterPosition = this.FieldPositionForRelativePosition(ellipticalDynamicInfo.RelativeCenterPosition) + gameObj.transform.localPosition;
			movementController = ellipticalController;
		}
		else if ( dynamicInfo.GetType() == typeof(SBGameplayObjectPathModel) )
		{
			SBGameplayObjectPathModel pathDynamicInfo = (SBGameplayObjectPathModel)dynamicInfo;
			
            // A path needs at least two points.
            SFDebug.Assert (pathDynamicInfo.PointsRelative.Length > 1, "SBGameplayObjectPathModel has invalid number of points");

			SBGameObjectMovementPathController pathController = gameObj.AddComponent<SBGameObjectMovementPathController>();
			 
			Vector3[] points = new Vector3[pathDynamicInfo.PointsRelative.Length];
			for (int i = 0; i < pathDynamicInfo.PointsRelative.Length; i++) {
				points[i] = this.FieldPositionForRelativePosition( pathDynamicInfo.PointsRelative[i] ) + gameObj.transform.localPosition;
			}
			pathController.Points = points;
			pathController.ConnectToBeginning = pathDynamicInfo.ConnectToBeginning;
            pathController.SmoothPath = pathDynamicInfo.SmoothPath;
			pathController.PerSegmentEaseType = pathDynamicInfo.PerSegmentEaseType;
			movementController = pathController;
		}
		
		// Every dynamic reads its clock from TimeBaseValue, so all movers share one level clock.
		movementController.BaseTimeValueMethod = TimeBaseValue;
		movementController.Period = dynamicInfo.Period;
		movementController.PeriodPercentageStart = dynamicInfo.PeriodPercentageStart;
		movementController.RepeatDelay = dynamicInfo.RepeatDelay;
		movementController.RepeatDelayEveryIteration = dynamicInfo.RepeatDelayEveryIteration;
		movementController.LoopType = dynamicInfo.LoopType;
		movementController.EaseType = dynamicInfo.EaseType;
		movementController.SubDivisionsCount = dynamicInfo.SubDivisionsCount;
		movementController.SubDivisionEaseType = dynamicInfo.SubDivisionEaseType;
		movementController.SubDivisionPerSegmentPercentageDelay = dynamicInfo.SubDivisionPerSegmentPercentageDelay;
		return  movementController;
    }


	/// <summary>
	/// Inverse of AddDynamicToGameObject. The object's local position is subtracted before
	/// converting back to relative values. An unknown component type asserts and returns null.
	/// </summary>
	public SBGameplayObjectDynamicModel DynamicModelForDynamicController(SBGameObjectMovementController movementController)
	{
		SBGameplayObjectDynamicModel dynamicBaseModel = null;
		if (movementController.GetType() == typeof(SBGameObjectMovementRotationController))
		{
			SBGameObjectMovementRotationController rotationController = (SBGameObjectMovementRotationController)movementController;

			SBGameplayObjectRotationModel rotationModel = new SBGameplayObjectRotationModel();
			rotationModel.SetRotationAxisFromAxisDirection( rotationController.RotationAxis);
			rotationModel.SweepAngleStart = rotationController.SweepAngleStart;
			rotationModel.SweepAngleEnd = rotationController.SweepAngleEnd;
			rotationModel.StartLocalRotation = rotationController.StartLocalRotation;
			dynamicBaseModel = rotationModel;
		}
		else if ( movementController.GetType() == typeof(SBGameObjectMovementTranslationController))
		{
			SBGameObjectMovementTranslationController translationController = (SBGameObjectMovementTranslationController)movementController;

			SBGameplayObjectTranslationModel dynamicModel = new SBGameplayObjectTranslationModel();
			dynamicModel.BeginRelativePoint = this.RelativePositionForFieldPosition(translationController.StartPosition - movementController.transform.localPosition);
			dynamicModel.EndRelativePoint = this.RelativePositionForFieldPosition(translationController.EndPosition - movementController.transform.localPosition);

			dynamicBaseModel = dynamicModel;
		}
		else if ( movementController.GetType() == typeof(SBGameObjectMovementEllipticalController) )
		{
			SBGameObjectMovementEllipticalController ellipticalController = (SBGameObjectMovementEllipticalController)movementController;
			
			SBGameplayObjectEllipticalModel ellipticalModel = new SBGameplayObjectEllipticalModel();
			ellipticalModel.RelativeWidthRadius = this.RelativeWidthForFieldWidth(ellipticalController.WidthRadius);
			ellipticalModel.RelativeDepthRadius = this.RelativeDepthForFieldDepth(ellipticalController.DepthRadius);
			ellipticalModel.RelativeCenterPosition = this.RelativePositionForFieldPosition(ellipticalController.CenterPosition - movementController.transform.localPosition);
			
			dynamicBaseModel = ellipticalModel;
		}
		else if ( movementController.GetType() == typeof(SBGameObjectMovementPathController) )
		{
			SBGameObjectMovementPathController pathController = (SBGameObjectMovementPathController)movementController;
			
			SBGameplayObjectPathModel pathModel = new SBGameplayObjectPathModel();
			Vector3[] points = new Vector3[pathController.Points.Length];
			for (int i = 0; i < pathController.Points.Length; i++) {
				points[i] = this.RelativePositionForFieldPosition( pathController.Points[i] - movementController.transform.localPosition);
			}
			pathModel.PointsRelative = points;
			pathModel.ConnectToBeginning = pathController.ConnectToBeginning;
			pathModel.SmoothPath = pathController.SmoothPath;
			pathModel.PerSegmentEaseType = pathController.PerSegmentEaseType;
			
			dynamicBaseModel = pathModel;
		}
        else
        {
            SFDebug.Assert(false, "Unknown movementController type! Is type " + movementController.GetType());
            return null;
        }
		
		
		dynamicBaseModel.Period = movementController.Period;
		dynamicBaseModel.PeriodPercentageStart = movementController.PeriodPercentageStart;
		dynamicBaseModel.RepeatDelay = movementController.RepeatDelay;
		dynamicBaseModel.RepeatDelayEveryIteration = movementController.RepeatDelayEveryIteration;
		dynamicBaseModel.LoopType = movementController.LoopType;
		dynamicBaseModel.EaseType = movementController.EaseType;
		dynamicBaseModel.SubDivisionsCount = movementController.SubDivisionsCount;
		dynamicBaseModel.SubDivisionEaseType = movementController.SubDivisionEaseType;
		dynamicBaseModel.SubDivisionPerSegmentPercentageDelay = movementController.SubDivisionPerSegmentPercentageDelay;
		
		return dynamicBaseModel;
		
	}
	
	/// <summary>
	/// Disables movement components on every descendant, recursively; the cluster's own component
	/// is left untouched.
	/// </summary>
	public void DisableAllDynamicsInCluster(GameObject cluster)
	{
		for (int i = 0; i < cluster.transform.childCount; i++) 
		{
			SBGameObjectMovementController movementController = cluster.transform.GetChild(i).GetComponent<SBGameObjectMovementController>();
			if (movementController != null)
			{
				movementController.enabled = false;
			}
			this.DisableAllDynamicsInCluster(cluster.transform.GetChild(i).gameObject);
		}
	}

    /// <summary>
    /// For example, a delay of 3 at gameplay time 100 sets the start to 103.
    /// </summary>
    public void SetDelayToLevelStart(float delayToLevelStart)
    {
		this.gameplayStartTime = SFTime.gameplayTime + delayToLevelStart;
    }

    
    public float DelayToLevelStart()
    {
        return this.gameplayStartTime - SFTime.gameplayTime;
    }

    
    /// <summary>
    /// Equals 10 at the moment gameplay starts, and less before it; for example, start 103 at time
    /// 101 gives 8.
    /// </summary>
    private  float TimeBaseValue()
    {
        return SFTime.gameplayTime - this.gameplayStartTime + kBaseTimeStartOffset;
    }
    
    public bool HasReachedStartTime()
    {
        return this.TimeBaseValue() >= kBaseTimeStartOffset; // Level time is offset by kBaseTimeStartOffset
    }
    






    /// <summary>
    /// The y axis is scaled by width as well as x, and z by depth.
    /// </summary>
    private    Vector3                                FieldPositionForRelativePosition(Vector3 relativePos)
    {
		return new Vector3(relativePos.x * this.FieldWidth, relativePos.y * this.FieldWidth, relativePos.z * this.FieldDepth);
    }
    
	public    float                                FieldWidthForRelativeWidth(float relativeVal)
    {
        return relativeVal * this.FieldWidth;
    }
    
    
    public 	float                                FieldDepthForRelativeDepth(float relativeVal)
    {
        return relativeVal * this.FieldDepth;
    }

   
    
    /// <summary>
    /// Divides by the field size, so the field must have been sized before this is used.
    /// </summary>
    public  Vector3                             RelativePositionForFieldPosition(Vector3 fieldPos)
    {
        return new Vector3(fieldPos.x / this.FieldWidth, fieldPos.y / this.FieldWidth, fieldPos.z / this.FieldDepth);
    }

    
    public  float                               RelativeWidthForFieldWidth(float fieldVal)
    {
        return fieldVal / this.FieldWidth;
    }
    
    
    public  float                               RelativeDepthForFieldDepth(float fieldVal)
    {
        return fieldVal / this.FieldDepth;
    }


    /// <summary>
    /// Parents and registers the paddle, then moves it to its play position over the given
    /// duration.
    /// </summary>
    public void SetupPaddleToBegin(SBPaddleController paddleController, float animationDuration = 0)
    {
		paddleController.transform.parent = this.gameObjectsParent.transform;
        paddleController.GameplayContext = this.GameplayContext;
		
        if (paddleController.IsPlayerPaddle)
        {
            this.PlayerPaddleController = paddleController;
        }
        else
        {
            this.PeerPaddleControllers.Add(paddleController);
        }

		paddleController.TransitionToGameAreaPlay(this.LocalPositionForPaddle(paddleController), Quaternion.identity, animationDuration);
    }
    
    /// <summary>
    /// Every paddle gets the same position, just below the bottom edge; depth 12 gives z -6.378416.
    /// </summary>
    public  Vector3                          LocalPositionForPaddle(SBPaddleController paddle)
    {
		return new Vector3(0, 0, -this.FieldDepth / 2 - 0.378416f);
    }

    



	public SBBallController BallControllerClosestToGameplayObject(SBGameplayObjectController gameplayObjectController)
	{
		return this.BallControllerClosestToPosition(gameplayObjectController.GameAreaPosition());
	}
	
	/// <summary>
	/// Starts from the first ball and returns null when the list is empty or its first entry is
	/// null; later null entries are skipped.
	/// </summary>
	public SBBallController BallControllerClosestToPosition(Vector3 gameAreaPos)
	{
		if (this.BallControllers.Count == 0 || this.BallControllers[0] == null) {
			return null;
		}
		SBBallController closetBallController = this.BallControllers[0];
		for (int i = 0; i < this.BallControllers.Count; i++)
		{
			SBBallController loopBallController = this.BallControllers[i];
			if (loopBallController != null && Vector3.SqrMagnitude(gameAreaPos - loopBallController.GameAreaPosition()) < Vector3.SqrMagnitude(gameAreaPos - closetBallController.GameAreaPosition()) )
			{
				closetBallController = loopBallController;
			}
		}
		return closetBallController;
	}

    public SBBlockController BlockControllerClosestToPosition(Vector3 gameAreaPos)
    {
        return this.BlockControllerThatIsClosestToPosition(gameAreaPos);
    }

    public SBBlockController BlockControllerClosestToPositionIgnoringBlock(Vector3 gameAreaPos, SBBlockController blockToIgnore)
    {
        return this.BlockControllerThatIsClosestToPosition(gameAreaPos, -1, false, blockToIgnore);
    }

    public SBBlockController BlockControllerClosestToPosition(Vector3 gameAreaPos, SBBlockType blockType)
    {
        return this.BlockControllerThatIsClosestToPosition(gameAreaPos, (int)blockType);
    }
    
    public SBBlockController BlockControllerWithBonusClosestToPosition(Vector3 gameAreaPos)
    {
        return this.BlockControllerThatIsClosestToPosition(gameAreaPos, (int)SBBlockType.A, true);
    }

    /// <summary>
    /// Filters, in order: with no type and no bonus filter any block qualifies; with a type only
    /// that type qualifies; with bonusOnly the block must have a bonus and the given type. Only
    /// live blocks other than the ignored one are compared, and null is returned when none qualify.
    /// </summary>
    private SBBlockController BlockControllerThatIsClosestToPosition(Vector3 gameAreaPos, int blockType = -1, bool bonusBlockOnly = false, SBBlockController blockToIgnore = null)
    {
        SBBlockController closestBlockController = null;
        float closestDist = float.MaxValue;
        
		if (this.BlockControllers == null)
		{
			Debug.LogWarning("this.BlockControllers is null");
			return null;
		}
        for (int i = 0; i < this.BlockControllers.Count; i++)
        {
            SBBlockController loopBlockController = this.BlockControllers[i];
            if (loopBlockController != null && loopBlockController != blockToIgnore && loopBlockController.IsAlive)
            {
                if (((blockType < 0) && !bonusBlockOnly) || (!bonusBlockOnly && loopBlockController.BlockType == (SBBlockType)blockType) || (bonusBlockOnly && loopBlockController.BonusType != SBBonusType.None && loopBlockController.BlockType == (SBBlockType)blockType))  {
                    {
                        if (closestBlockController == null) {
                            closestBlockController = loopBlockController;
                            closestDist = SFMath.SquaredDistance(loopBlockController.GameAreaPosition(), gameAreaPos);
                        }
                        else {
                            float loopBlockDist = SFMath.SquaredDistance(loopBlockController.GameAreaPosition(), gameAreaPos);
                            if (loopBlockDist < closestDist) {
                                closestBlockController = loopBlockController;
                                closestDist = loopBlockDist;
                            }
                        }
                    }
                }
            }
        }
        
        return closestBlockController;
    }
    
    /// <summary>
    /// Peer id 1 maps to the local player paddle; other ids are looked up among peers, and null is
    /// returned when none matches.
    /// </summary>
    public SBPaddleController PaddleControllerForPeerId(int peerId)
    {
        if (peerId == 1)
        {
            return this.PlayerPaddleController;
        }
        
        for (int i = 0; i < this.PeerPaddleControllers.Count; i++)
        {
            SBPaddleController loopPaddleController = this.PeerPaddleControllers[i];
            if (loopPaddleController.MultiplayerId == peerId)
            {
                return loopPaddleController;
            }
        }
        return null;
    }
    
    public List<SBBallController> BallControllersForPeerId(int peerId)
    {
        List<SBBallController> ballsForPeerId = new List<SBBallController>();
        for (int i = 0; i < this.BallControllers.Count; i++)
        {
            SBBallController loopBall = this.BallControllers[i];
            if (loopBall.MultiplayerId == peerId)
            {
                ballsForPeerId.Add (loopBall);
            }
        }
        
        return ballsForPeerId;
    }
    
    /// <summary>
    /// Local balls are those with MultiplayerId 0.
    /// </summary>
    public SBMultiplayerEventMultiBallState MultiplayerPlayerMultiBallState()
    {
        SBMultiplayerEventMultiBallState multiBallState = new SBMultiplayerEventMultiBallState();
        for (int i = 0; i < this.BallControllers.Count; i++)
        {
            SBBallController loopBallController = this.BallControllers[i];
            if (loopBallController.MultiplayerId == 0)
            {
                multiBallState.AddBallState(loopBallController.BallStatePosition(), loopBallController.ballStateVelocity());
            }
        }
        return multiBallState;
    }
    
    /// <summary>
    /// Matches the local ball count to the peer's: missing balls are created, and extra ones are
    /// destroyed oldest first. For example, 3 incoming states with 1 local ball create 2. States
    /// are then applied by position in the list.
    /// </summary>
    public void RecievedMultiplayerMultiBallState( SBMultiplayerEventMultiBallState ballStates, int fromId )
    {
        List<SBBallController> currentBallControllersForPeer = this.BallControllersForPeerId(fromId);
        int ballStateNumBalls = ballStates.BallStates.Count;
        int localBallCount = currentBallControllersForPeer.Count;
        
        for (int i = 0; i < ballStateNumBalls - localBallCount; i++)
        {
            SBBallController newBall = this.CreateNewMultiplayerBallForPeer(fromId);
            currentBallControllersForPeer.Add(newBall);
        }
        
        for (int i = 0; i < localBallCount - ballStateNumBalls; i++)
        {
            SBBallController loopDyingBall = currentBallControllersForPeer[0];
            currentBallControllersForPeer.RemoveAt(0);
            loopDyingBall.DestroyImmediately();
        }
        
        SFDebug.Assert (ballStateNumBalls == currentBallControllersForPeer.Count, "ack! ballStateNumBalls != currentBallControllersForPeer.Count");
        for (int i = 0; i < ballStateNumBalls; i++) {
            SBSingleBallState singleState = ballStates.BallStates[i];
            
            SBBallController correspondingBall = currentBallControllersForPeer[i];
            
            correspondingBall.ReceivedBallStatePositionAndVelocity(singleState.Position, singleState.Velocity);
        }
    }

    /// <summary>
    /// Creators register their collectables here, so EndNonBlockGameplayObjects can fade them out.
    /// </summary>
    public void DidAddCollectableItemToGameArea(SBBlockCollectableItemController collectableItem)
    {
        this.CollectableItemControllers.Add(collectableItem);
    }
    
    public void ForceDisableAllCollectableItems()
    {
        for (int i = 0; i < this.CollectableItemControllers.Count; i++ )
        {
            if (this.CollectableItemControllers[i] != null)
            {
                this.CollectableItemControllers[i].gameObject.SetActive(false);
            }
        }
    }
	
	private SFParticleSystemSet ballBarrierEmitter;
	/// <summary>
	/// May hold duplicates, because every add appends; each removal drops one entry.
	/// </summary>
	private List<SBBonusType> AddedBonusTypes = new List<SBBonusType>();
	/// <summary>
	/// Every type is recorded, but only BallBarrier has an effect; other types log a warning.
	/// </summary>
	public void AddBonusType(SBBonusType bonusType)
    {
        this.AddedBonusTypes.Add(bonusType);
        if (bonusType == SBBonusType.BallBarrier)
        {
            this.SetBallBarrierEnabled(true);
        } else {
			SFDebug.LogWarning("-[SBGameAreaController AddBonusType], unknown bonus "+bonusType);
		}
	}
	
	public bool ContainsBonusType(SBBonusType bonusType)
	{
		return this.AddedBonusTypes.Contains(bonusType);
	}
	
	public virtual void BonusTypeIsNearingEnd(SBBonusType bonusType, float timeUntilEnd)
	{
	}
	
    public void RemoveBonusType(SBBonusType bonusType)
    {
        this.AddedBonusTypes.Remove(bonusType);
        if (bonusType == SBBonusType.BallBarrier)
        {
            this.SetBallBarrierEnabled(false);
        }
		
    }
	
	/// <summary>
	/// Enabling creates the emitter once, at the barrier depth and scaled to the field width, then
	/// arms the bottom bound and tells every ball. Disabling destroys the emitter and disarms the
	/// bound.
	/// </summary>
	private void SetBallBarrierEnabled(bool enabled)
	{
		if (!enabled)
		{
			if (this.ballBarrierEmitter != null)
			{
				this.ballBarrierEmitter.CeaseAndDestroy();
				this.ballBarrierEmitter = null;
			}

			this.boundBottomController.SetAsBallBarrierEnabled(enabled);
		}
		else
		{
			if (this.ballBarrierEmitter == null)
			{
				this.ballBarrierEmitter = UnityEngine.Object.Instantiate(this.BallBarrierPrefab);
				this.ballBarrierEmitter.transform.parent = this.transform;
				this.ballBarrierEmitter.transform.localPosition = new Vector3(0, 0, this.boundBottomController.BallBarrierDepth());
				this.ballBarrierEmitter.transform.localRotation = Quaternion.identity;
				this.ballBarrierEmitter.transform.localScale = new Vector3(this.FieldWidth, 1, 1); // scale instead of rotate, we dont want flipped
			}
			
			this.boundBottomController.SetAsBallBarrierEnabled(enabled);
			
			for (int i = 0; i < BallControllers.Count; i++)
			{
				SBBallController loopBallController = BallControllers[i];
				if (loopBallController != null)
				{
					loopBallController.GameAreaWillEnableBallBarrier( this.boundBottomController );
				}
			}
		}
	}

    /// <summary>
    /// Nothing to prepare when the pool hands this object out again.
    /// </summary>
    public void WillReuseObject()
    {
    }
}
