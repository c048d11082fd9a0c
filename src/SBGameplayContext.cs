/*
 * Runs the gameplay of one active level: it places and populates a pooled game area from a level
 * model, decides when the level may begin, and each frame checks the time limit, near-end meteor
 * help and boss defeat while refreshing the health, cannon and missile bars. Game-object
 * controllers call back into it for block, ball, paddle, bonus and collectable events, and it
 * turns those into changes on the player info controller, the game area and the stats events.
 * Local fire input and received peer paddle states both go through one firing context keyed by
 * peer id, and PlayerInfoForPeerId maps peer id 1 to the local player's info. The begun and
 * completed flags and the two meteor-help timestamps are the state these methods share. BeginLevel
 * or ResetLevel must run before Update does its gameplay checks.
 */
using UnityEngine;
using System.Collections.Generic;

//-----------------------------------------------------------------------
// SBGameplayContext
//
// The game play context handles events relating to the actual game play,
// as opposed to the game menu. It contains all of the objects for an active 
// level.
//-----------------------------------------------------------------------
public class SBGameplayContext : SFSystemObject
{
	// Near-death meteor consts
	private const float kWaitTimeForMeteorWeaponChargeHelp = 6.0f;
	/// <summary>
	/// Base block-count threshold for meteor help; CheckForNearEndOfLevelMeteorWeaponCharging
	/// lowers it for small levels and raises it on timed ones, and the wait time above is used on
	/// untimed levels only.
	/// </summary>
	private const int kMinBlocksForMeteorWeaponChargeHelp = 3;

	//-----------------------------------------
	// Initialization
	//-----------------------------------------
	public SBGameplayContext( SBPlayerInfoController playerInfoController, Dictionary<int,SBPlayerInfoController> peerPlayerInfoControllers,
		SBLevelModel level, SBGalaxyLocationChallengeModel challengeModel,
		int levelNumber, int totalNumberOfLevelsInSet, bool isLastLevel, Vector3 levelPos, Quaternion levelRotation,
		SBGalaxyLocationVisualAssetModel skyboxVisualData,
		SBStatLevelPlayDetailsEvent levelPlayStatsIn, SBStatLevelSetLocationEndEvent levelSetLocationPlayStatsIn,
		SBOffscreenRenderersController offscreenRendersControllerIn, SBMainCameraController mainCamIn,
		SBMenuQuickPlayOptions menuQuickPlayOptions=null )
	{
		// Collaborators are stored first because the game area setup below reads levelModel and
		// MenuQuickPlayOptions through these members.
		PlayerInfoController = playerInfoController;
		PeerPlayerInfoControllers = peerPlayerInfoControllers;
		levelModel = level;
		ChallengeModel = challengeModel;
		LevelIndex = levelNumber;
		TotalNumberOfLevelsInSet = totalNumberOfLevelsInSet;
		LevelPlayStats = levelPlayStatsIn;
		LevelSetLocationPlayStats = levelSetLocationPlayStatsIn;
		offscreenRendersController = offscreenRendersControllerIn;
		mainCameraController = mainCamIn;
		MenuQuickPlayOptions = menuQuickPlayOptions;
		
		//Next Level?
		if( GameAreaController == null )
		{
			//First level in Set
			GameAreaController = SBObjectCache.SharedInstance.GameAreaObjectPool.NewObjectInstance();
			// Points the pooled game area back at this context, so the objects it creates can
			// route their events to this class's callbacks.
			GameAreaController.GameplayContext = this;
			
			SFDebug.Assert( GameAreaController != null, "null gameareaconroller" );
			// Bar attributes come from the player's model and are set once, when the game area is
			// taken from the pool.
			GameAreaController.UIController.SetupBarAttributesForPlayerInfo( playerInfoController.PlayerModel );
			
			// Positioning needs levelModel, which was assigned above.
			SetGameAreaStartPointPositionAndRotation( levelPos, levelRotation, levelModel.Depth );
		}
		// The last argument is true when quick play options were given; sizing runs on every
		// construction, outside the pool branch.
		GameAreaController.SetFieldToWidthAndDepth( level.Width, level.Depth, level.IsBossLevel, !(MenuQuickPlayOptions==null) );

		
		// Contents are populated after sizing so they fit the field just set.
		GameAreaController.PopulateFromLevelModel( level, false, isLastLevel );
		GameAreaController.SetupFromSkyboxVisualAsset( skyboxVisualData );
		// Built last because it needs the finished game area and both player info sources; the
		// fire methods below all go through it.
		firingContext = new SBGameplayFiringContext(
			PlayerInfoController, PeerPlayerInfoControllers, GameAreaController );
	}

	//-----------------------------------------
	// Properties
	//-----------------------------------------

	public SBGameAreaController GameAreaController { get; private set; }
	/// <summary>
	/// Local player's info; health, weapon energies and game-over state are read from and written
	/// to it throughout.
	/// </summary>
	SBPlayerInfoController PlayerInfoController { get; set; }
	public int LevelIndex { get; private set; }
	public int TotalNumberOfLevelsInSet { get; private set; }
	/// <summary>
	/// Set by BeginLevel and never cleared here; it gates Update's gameplay checks and
	/// TimeSinceLevelStart.
	/// </summary>
	public bool LevelGameplayHasBegun { get; private set; }
	/// <summary>
	/// Set by EndLevel, MarkLevelToEnd on normal levels, the boss death sequence, the final block
	/// and boss defeat; ResetLevel clears it. While set, meteor help stops.
	/// </summary>
	public bool LevelHasBeenCompleted { get; private set; }
	/// <summary>
	/// SFTime.gameplayTime captured in BeginLevel; TimeSinceLevelStart measures from it.
	/// </summary>
	public float LevelGameplayBegunTimestamp { get; private set; }
	/// <summary>
	/// Non-null only in menu quick play; it changes field sizing and, when sphere detonations are
	/// off, how ball misses are handled.
	/// </summary>
	public SBMenuQuickPlayOptions MenuQuickPlayOptions {get; private set; }
	private SBGameplayFiringContext firingContext;
	/// <summary>
	/// Peer infos keyed by multiplayer id, used for peer paddles' bonuses, health and launch
	/// counts. The constructor assigns its argument over this initial dictionary.
	/// </summary>
	private Dictionary<int,SBPlayerInfoController> PeerPlayerInfoControllers = new Dictionary<int,SBPlayerInfoController>();
	/// <summary>
	/// Counts overlapping SuperCannon bonuses on the local paddle that forced the cannon button
	/// visible; while above zero the cannon counts as enabled and shown.
	/// </summary>
	private int forcedShowCannonButtonCount = 0;


	/// <summary>
	/// Replaced by ResetLevel when it is passed a new model.
	/// </summary>
	public SBLevelModel levelModel { get; private set; }
	/// <summary>
	/// Optional challenge rules; when null there is no time limit and the boss damage scalar is 1.
	/// </summary>
	public SBGalaxyLocationChallengeModel ChallengeModel { get; private set; }


	//-----------------------------------------
	// SBGameplayContext - Game Area Positioning
	//-----------------------------------------

	public SBStatLevelPlayDetailsEvent LevelPlayStats;
	/// <summary>
	/// Stats sinks for the level and the level-set location; either may be null, and each write
	/// below checks first.
	/// </summary>
	public SBStatLevelSetLocationEndEvent LevelSetLocationPlayStats;
	/// <summary>
	/// Given the current block list every Update for glow rendering.
	/// </summary>
	public SBOffscreenRenderersController offscreenRendersController;
	public SBMainCameraController mainCameraController;

	/// <summary>
	/// Raised when meteor energy is collected before its intro prompt was shown; the next missile
	/// launch then marks that prompt presented.
	/// </summary>
	bool shouldMarkCometWeaponEnergyPromptCompleted = false;
	
	// sets up the game to run from the pos and rot
	public void SetGameAreaStartPointPositionAndRotation(
		Vector3 levelPos,
		Quaternion levelRotation,
		float levelDepth )
	{
		// Places the game area at the level start, then shifts it half the field depth along the
		// world Z axis; because Space.World is used, that shift does not follow levelRotation.
		GameAreaController.transform.position = levelPos;
		GameAreaController.transform.rotation = levelRotation;
		GameAreaController.transform.Translate( 0, 0, levelDepth/2, Space.World );
		
		// Caches the four directions perpendicular to the field's forward axis, in the order up,
		// down, right, left, read after placement; index 0 to 3 selects one.
		gameAreaCamPerpendicularVecs = new Vector3[]{
			GameAreaController.transform.up,
			-GameAreaController.transform.up,
			GameAreaController.transform.right,
			-GameAreaController.transform.right
		};
	}
	
	Vector3[] gameAreaCamPerpendicularVecs;
	/// <summary>
	/// Returns the cached direction; before the cache is built or for index 4 or more it falls back
	/// to the game area's current up vector.
	/// </summary>
	public Vector3 GameAreaCamPerpendicularVectorForIndex( int index )
	{
		if( gameAreaCamPerpendicularVecs!=null && index<gameAreaCamPerpendicularVecs.Length )
		{
			return gameAreaCamPerpendicularVecs[index];
		}
		else
		{
			return GameAreaController.transform.up;
		}
	}

	//-----------------------------------------
	// SBGameplayContext - Checking for readiness
	//-----------------------------------------

	bool haveLoggedWillMissNextLevelBeginTimeWarning = false;

	/// <summary>
	/// Polled until true before the level begins. It returns false at once without paddle or
	/// camera, or before the start time; otherwise every check runs (camera, local paddle, each
	/// peer paddle) before deciding.
	/// </summary>
	public bool IsReadyForLevelBegin()
	{
		if( GameAreaController.PlayerPaddleController==null || GameAreaController.CameraController==null )
		{
			return false;
		}

		if( !GameAreaController.HasReachedStartTime() )
		{
			return false;
		}

		bool isReady = true;

		if( !GameAreaController.CameraController.IsReadyForGameAreaLevelBegin() )
		{
			isReady = false;
		}

		if( !GameAreaController.PlayerPaddleController.IsReadyForGameAreaLevelBegin() )
		{
			isReady = false;
		}

		// Every peer paddle must be ready, so one slow peer holds back the start for all.
		for( int i=0; i<GameAreaController.PeerPaddleControllers.Count; i++ )
		{
			var paddle = GameAreaController.PeerPaddleControllers[i];
			if( !paddle.IsReadyForGameAreaLevelBegin() )
			{
				isReady = false;
			}
		}

		if( !isReady ){
			// Logged only once per context, so polling each frame does not repeat the warning.
			if( !haveLoggedWillMissNextLevelBeginTimeWarning ){
				haveLoggedWillMissNextLevelBeginTimeWarning = true;
				Log("Will miss nextLevelBeginTime, CurrentContext !IsReadyForLevelBegin");
			}
			return false;
		}
		return true;
	}



	/// <summary>
	/// Starts timing and tells the player info, then runs boss intros on boss levels or the normal
	/// begin otherwise.
	/// </summary>
	public void BeginLevel( SBLevelModel levelModel )
	{
		LevelGameplayHasBegun = true;
		LevelGameplayBegunTimestamp = SFTime.gameplayTime;
		
		PlayerInfoController.LevelWillBegin();

		if( IsBossBattle() )
		{
			GameAreaController.BeginBossIntros();
		}
		else
		{
			GameAreaController.BeginLevel();
		}
		// Bars are refreshed at once so they show the new level's state before the first Update.
		UpdateGameAreaUI();

		// Zeroed timestamps tell the meteor logic that its wait clock has not started for this
		// level.
		SetWeaponChargeMeteorWaitClockToInitialState();

		// Shows the near-death indicator from the start when health is already one miss from
		// empty.
		if( PlayerInfoController.NextBallMissWillDepleteHealth() )
		{
			GameAreaController.HUDController.BeginNearDeathIndicator();
		}
	}
	
	
	
	/// <summary>
	/// Restarts the current level, optionally with a new model; the reset is passed 0.5 when
	/// animated and 0 otherwise, and BeginLevel then restarts timing.
	/// </summary>
	public void ResetLevel( SBLevelModel newLevelModel=null, bool animated=true )
	{
		if( newLevelModel!=null )
		{
			levelModel = newLevelModel;
		}

		LevelHasBeenCompleted = false;
		GameAreaController.ResetWithLevelModel( levelModel, animated ? 0.5f : 0.0f );
		BeginLevel( levelModel );

		// Boss levels skip the UI's level-begin call; their intros start in BeginLevel instead.
		if( !IsBossBattle() )
		{
			GameAreaController.UIController.LevelWillBegin();
		}

		SetWeaponChargeMeteorWaitClockToInitialState();
	}
	
	
	
	/// <summary>
	/// Completes the level normally; false tells the player info this is not a game-over ending,
	/// unlike the true passed in CheckForGameOver.
	/// </summary>
	public void EndLevel()
	{
		LevelHasBeenCompleted = true;
		PlayerInfoController.GameAreaLevelWillEnd( false );
		GameAreaController.EndLevel( true, true, SBGameAreaCompleteAnimationType.TwistTowardsCenter, false, false );
	}
	
	
	
	/// <summary>
	/// Halts play without touching LevelHasBeenCompleted; the caller decides whether paddles and
	/// cameras disengage.
	/// </summary>
	public void StopLevelGameplay( bool andDisengagePaddlesAndCameras )
	{
		GameAreaController.EndLevel( false, andDisengagePaddlesAndCameras,
			SBGameAreaCompleteAnimationType.None, false, false );
	}
	
	public void StopLevelGameplayForShipDestruction()
	{
		// Ends any missile charge with launching prevented, so a destroyed ship fires nothing as
		// it goes.
		PlayerCeasedPressingFireMissile( true );
		GameAreaController.EndLevel( false, false,
			SBGameAreaCompleteAnimationType.None, true, false );
	}
	
	

	//-----------------------------------------
	// SBGameplayContext - Events
	//-----------------------------------------

	public void MarkLevelToEnd()
	{
		// Boss battles end through the bosses, so each boss takes a 99999 hit typed as missile
		// fire; other levels just set the completion flag.
		if( IsBossBattle() )
		{
			foreach( var boss in GameAreaController.BossControllers )
			{
				boss.HitWithDamageFromGameplayObjectType( 99999f,
					SBGameplayObjectType.MissileFire );
			}
		}
		else
		{
			LevelHasBeenCompleted = true;
		}
	}

	public bool IsGameOver()
	{
		return PlayerInfoController.IsGameOver();
	}

	//-----------------------------------------
	// SBGameplayContext - UI
	//-----------------------------------------

	public bool CannonIsEnabled()
	{
		// A forced-shown cannon button counts as enabled whatever the game area's own setting is.
		if( forcedShowCannonButtonCount > 0 )
		{
			return true;
		}
		else
		{
			return GameAreaController.CannonIsEnabled();
		}
	}
	
	/// <summary>
	/// Forced show wins first, then a disabled cannon is always hidden, and otherwise the game area
	/// decides.
	/// </summary>
	public bool CannonButtonShouldBeHidden()
	{
		if( forcedShowCannonButtonCount > 0 )
		{
			return false;
		}
		
		if( !CannonIsEnabled() )
		{
			return true;
		}

		return GameAreaController.CannonButtonShouldBeHidden();
	}
	


	public bool MissileIsEnabled()
	{
		return GameAreaController.MissileIsEnabled();
	}
	
	/// <summary>
	/// Hidden exactly when the missile is disabled.
	/// </summary>
	public bool MissileButtonShouldBeHidden()
	{
		if( !MissileIsEnabled() )
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// The summary is prevented whenever ore collection is off in the game area.
	/// </summary>
	public bool OreAndScoreSummaryShouldBePrevented()
	{
		return !GameAreaController.OreCollectionIsEnabled();
	}



	public bool RequestsDirectPositionalInput()
	{
		return GameAreaController.RequestsDirectPositionalInput();
	}
	public bool RequestsAndConsumesDirectPositionalInput()
	{
		return GameAreaController.RequestsAndConsumesDirectPositionalInput();
	}
	
	public void PositionInputActive( SFInputPositionArray inputPosArray )
	{
		GameAreaController.PositionInputActive( inputPosArray );
	}
	
	/// <summary>
	/// A new charge may start only when the charged weapon is not recovering and its indicator has
	/// dropped to 0.
	/// </summary>
	public bool PlayerCanBeginChargingMisile()
	{
		return ( !PlayerInfoController.ChargedWeaponIsRecovering() &&
			PlayerInfoController.ChargedWeaponIndicatorPercentage() <= 0.0f );	
	}
	public bool AllowAccelerometerInput()
	{
		return GameAreaController.AllowAccelerometerInput();
	}
	
	
	/// <summary>
	/// A non-empty boss list makes the level a boss battle; many methods below branch on this.
	/// </summary>
	public bool IsBossBattle()
	{
		return
			GameAreaController.BossControllers!=null &&
			GameAreaController.BossControllers.Count>0;
	}

	/// <summary>
	/// Completion is flagged before the level-set completer and ore callback are handed to the game
	/// area.
	/// </summary>
	public void BeginBossDeathSequence( SBGameAreaLevelSetCompleteController levelSetCompleter,
		SFUnityFloatParameterMethod beginOreCollectionCallback, bool isLocationOrChallengeRepeatedPlay )
	{
		LevelHasBeenCompleted = true;
		GameAreaController.BeginBossDeathSequence(
			levelSetCompleter, beginOreCollectionCallback, isLocationOrChallengeRepeatedPlay );
	}

	public bool ShouldShowHUDButtons()
	{
		return PlayerShouldBeAllowedToFire();
	}

	/// <summary>
	/// Only the first boss in the list decides whether the player may attack.
	/// </summary>
	public bool PlayerShouldBeAllowedToFire()
	{
		if( IsBossBattle() )
		{
			return GameAreaController.BossControllers[0].PlayerAttackingAllowed();
		}
		else
		{
			return true;
		}
	}

	/// <summary>
	/// Scales damage to bosses by the challenge; 1 leaves it unchanged.
	/// </summary>
	public float BossDamageScalar()
	{
		if( ChallengeModel == null )
		{
			return 1.0f;
		}
		else
		{
			return ChallengeModel.BossDamageScalar;
		}
	}

	//-----------------------------------------
	// Events
	//-----------------------------------------
	
	public void NonLastLevelBossEndSequenceDidFinish()
	{
		// Non-last boss levels are completed here once the boss end sequence finishes.
		LevelHasBeenCompleted = true;
	}
	
	
	/// <summary>
	/// Seconds of gameplay time since BeginLevel, or 0 before the level begins.
	/// </summary>
	public float TimeSinceLevelStart()
	{
		if( LevelGameplayHasBegun )
		{
			return ( SFTime.gameplayTime - LevelGameplayBegunTimestamp );
		}
		else
		{
			return 0;
		}
	}


	//time limit
	public bool CurrentLevelHasTimeLimit()
	{
		// A limit of 0 or less means the level is untimed.
		return TimeLimitForCurrentLevel()>0;
	}
	/// <summary>
	/// Per-level limit from the challenge, looked up by LevelIndex; without a challenge it is 0.
	/// </summary>
	public float TimeLimitForCurrentLevel()
	{
		if( ChallengeModel!=null )
		{
			var result = ChallengeModel.TimeLimitForLevel( LevelIndex );
			return result;
		}
		else
		{
			return 0;
		}
	}



	/// <summary>
	/// Per-frame driver. Gameplay checks run only after BeginLevel; glow, bars and boss-defeat
	/// handling run on every call.
	/// </summary>
	public void Update()
	{
		if( LevelGameplayHasBegun )
		{
			// For block-charged weapons this is called each frame, and PlayerIsPressingFireMissile
			// starts the charge only once energy is full.
			if( PlayerInfoController.IsCurrentChargedWeaponChargedByBlockHits() )
			{
				PlayerIsPressingFireMissile();
			}
			CheckForNearEndOfLevelMeteorWeaponCharging();

			// Check for forced failure via time limit
			if( !GameAreaController.EndLevelHasOccured
			   && CurrentLevelHasTimeLimit()
			   && TimeSinceLevelStart() >= TimeLimitForCurrentLevel()
			   && GameAreaController.WeaponFireController.NumberOfCurrentlyActivePlayerMissileShots()==0 )
			{
				// Time-limit failure: once the limit passes, with no end under way and no player
				// missile in flight, it plays the miss explosion and slowdown, kills the player
				// outright and checks game over. With a 60 second limit and a missile still flying
				// at 61 seconds, failure waits for the missile.
				CreateBallMissOrEquivalentEventExplosion( GameAreaController.UIController.TimeLimitExplosionWorldPosition() );
				GenerateBallMissTimeSlowDownEffect();
				GameAreaController.UIController.TimeLimitExplosionWillOccur();
				PlayerInfoController.PlayerEncounteredInstantDeath();

				CheckForGameOver();
			}
		}
		offscreenRendersController.UpdateGlowRendererForBlocks(GameAreaController.BlockControllers);
		UpdateGameAreaUI();

		// Last-level bosses only flag completion here; other levels start the first boss's death
		// sequence with no completer or ore callback.
		if( GameAreaController.AllBossesHaveBeenDefeated() )
		{
			if( GameAreaController.IsLastLevel )
			{
				//last level boss handled elsewhere.
				LevelHasBeenCompleted = true;
			}
			else
			{
				GameAreaController.BossControllers[0].BeginDeathSequence(null, null, false);
			}
		}
	}

	/// <summary>
	/// Refreshes all three bars, each animated.
	/// </summary>
	void UpdateGameAreaUI()
	{
		UpdateGameAreaUICannon( true );
		UpdateGameAreaUIHealth( true );
		UpdateGameAreaUIMissile( true );
	}

	void UpdateGameAreaUIHealth( bool animated )
	{
		GameAreaController.UIController.SetHealthBarToPercentage(
			PlayerInfoController.HealthPercentageLeft(),
			PlayerInfoController.NextBallMissWillDepleteHealth(),
			animated );
	}
	
	void UpdateGameAreaUICannon( bool animated )
	{
		GameAreaController.UIController.SetCannonBarToPercentage(
			PlayerInfoController.RapidFirePercentageLeft(),
			PlayerInfoController.RapidFireWeaponIsRecovering(),
			animated );
	}

	void UpdateGameAreaUIMissile( bool animated )
	{
		// Block-charged weapons show stored energy; others show the charge indicator, the same
		// value PlayerCanBeginChargingMisile checks.
		if( PlayerInfoController.IsCurrentChargedWeaponChargedByBlockHits() )
		{
			GameAreaController.UIController.SetMissileBarToPercentageCharged(
				PlayerInfoController.CurrentChargedWeaponEnergyPercentage(),
				PlayerInfoController.ChargedWeaponIsRecovering(),
				false, animated );
		}
		else
		{
			GameAreaController.UIController.SetMissileBarToPercentageCharged(
				PlayerInfoController.ChargedWeaponIndicatorPercentage(),
				PlayerInfoController.ChargedWeaponIsRecovering(),
				false, animated );
		}
	}

	//-----------------------------------------
	// Weapon Meteor Helper Logic
	//-----------------------------------------

	float timeOfLastBackgroundNearMeteor = 0.0f;
	float timeOfLastChargedWeaponFire = 0.0f;

	/// <summary>
	/// Near-end meteor help: while few destroyable blocks remain, meteors are added at intervals so
	/// missile energy can be refilled. It does nothing on game over, after completion, in boss
	/// battles, with the missile disabled, with energy already full or while a tutorial runs.
	/// </summary>
	void CheckForNearEndOfLevelMeteorWeaponCharging()
	{
		if( PlayerInfoController.IsGameOver() ||
			LevelHasBeenCompleted ||
			IsBossBattle() ||
			!MissileIsEnabled() ||
			PlayerInfoController.CurrentChargedWeaponEnergyPercentage() >= 1.0f ||
			GameAreaController.TutorialController!=null)
		{
			return;
		}

		bool currentLevelHasTimeLimit = CurrentLevelHasTimeLimit();
		int totalBlocksAtLevelStart = GameAreaController.NumberOfDestroyableBlocksAtLevelStart();
		int blocksForMeteorHelp = SBGameplayContext.kMinBlocksForMeteorWeaponChargeHelp;
		
		// Threshold example: 5 blocks at start gives 3 - 1 = 2, or 4 on a timed level; 2 blocks
		// gives 1, or 3 when timed; more than 7 keeps 3. Help begins once the remaining count is
		// at or below it.
		if( totalBlocksAtLevelStart<=7 ) blocksForMeteorHelp--;
		if( totalBlocksAtLevelStart<=3 ) blocksForMeteorHelp--;
		if( currentLevelHasTimeLimit ) blocksForMeteorHelp+=2;
		
		int blocksLeft = GameAreaController.NumberOfDestroyableBlocksRemaining();
		
		if(blocksLeft<=blocksForMeteorHelp)
		{
			// A zero timestamp means the clock never started, so first entry into this range
			// starts it instead of sending a meteor at once.
			if( timeOfLastBackgroundNearMeteor==0.0f )
			{
				ResetWeaponChargeMeteorWaitClock();
			}
			
			// Timed levels wait 4 seconds instead of 6, and a meteor also needs half that, 2 or 3
			// seconds, since the last charged launch.
			float waitTimeBeforeChargeHelp =
				currentLevelHasTimeLimit ? 4.0f : SBGameplayContext.kWaitTimeForMeteorWeaponChargeHelp;
			
			if( TimeSinceLastMeteorWaitClockReset()>waitTimeBeforeChargeHelp &&
				TimeSinceLastChargedWeaponFire()>waitTimeBeforeChargeHelp/2.0f )
			{
				// Restarting the clock spaces later meteors by the same wait.
				ResetWeaponChargeMeteorWaitClock();
				GameAreaController.AddWeaponChargeMeteor();
			}
		}
		//time limit level fail:
		else if( currentLevelHasTimeLimit )
		{
			// Timed levels with more blocks than the threshold still get slower help: a meteor
			// every 8 seconds, and only 4 seconds or more after the last charged launch.
			if( timeOfLastBackgroundNearMeteor==0.0f )
			{
				ResetWeaponChargeMeteorWaitClock();
			}
			
			if( TimeSinceLastMeteorWaitClockReset()>8.0f &&
				TimeSinceLastChargedWeaponFire()>4.0f )
			{
				ResetWeaponChargeMeteorWaitClock();
				GameAreaController.AddWeaponChargeMeteor();
			}
		}
	}
	

	/// <summary>
	/// Elapsed times from the stored stamps; while a stamp is still 0 they equal the whole gameplay
	/// time, which usually passes the checks above.
	/// </summary>
	float TimeSinceLastMeteorWaitClockReset()
	{
		return SFTime.gameplayTime-timeOfLastBackgroundNearMeteor;
	}
	float TimeSinceLastChargedWeaponFire()
	{
		return SFTime.gameplayTime-timeOfLastChargedWeaponFire;
	}
	void ResetWeaponChargeMeteorWaitClock()
	{
		timeOfLastBackgroundNearMeteor = SFTime.gameplayTime;
	}
	void ResetWeaponChargeMeteorWaitClockForChargedWeaponLaunch()
	{
		timeOfLastChargedWeaponFire = SFTime.gameplayTime;
	}
	void SetWeaponChargeMeteorWaitClockToInitialState()
	{
		timeOfLastBackgroundNearMeteor = 0.0f;
		timeOfLastChargedWeaponFire = 0.0f;
	}
	



	//-----------------------------------------
	// Multiplayer Events
	//-----------------------------------------

	public float PlayerPaddlePosition()
	{
		// Returns 0 while paddles are not live, so snapshots taken then carry 0.
		if( GameAreaController.PaddlesAreLive() )
		{
			return GameAreaController.PlayerPaddleController.CurrentPositionValue;
		}
		else
		{
			return 0;
		}
	}
	
	
	public void SetPeerPaddlePositionForPeer( int peerId, float newPaddlePosValue )
	{
		// Peer positions arriving while paddles are not live are dropped.
		if( !GameAreaController.PaddlesAreLive() )
		{
			return;
		}
		SBPaddleController controller = GameAreaController.PaddleControllerForPeerId( peerId );
		if( controller != null )
		{
			controller.PlayerMovedToPositionValue( newPaddlePosValue, SBPaddleMovementInputType.None );
		}
		else
		{
			SFDebug.LogWarning( "No paddle found in SetPeerPaddlePositionForPeer for peer id " + peerId );
		}
	}

	public int TotalActivePaddleControllers()
	{
		return GameAreaController.TotalActivePaddleControllers();
	}

	public void AddMultiplayerAddedPaddle( SBPaddleController paddleController )
	{
		GameAreaController.SetupPaddleToBegin( paddleController );
	}

	/// <summary>
	/// A peer's level completion is mirrored locally by destroying every destroyable block.
	/// </summary>
	public void ReceivedLevelWasCompletedEvent()
	{
		GameAreaController.KillAllDestroyableBlocks( true );
	}
	
	public SBMultiplayerEventGameAreaState MultiplayerGameAreaState()
	{
		SBMultiplayerEventGameAreaState state = GameAreaController.MultiplayerGameAreaState( LevelIndex );
		return state;
	}
	
	/// <summary>
	/// Snapshot of the local paddle for peers: position, current weapon state and the running
	/// missile launch count, which receivers compare to spot new launches.
	/// </summary>
	public SBMultiplayerEventPaddleState PlayerMultiplayerPaddleState()
	{
		return new SBMultiplayerEventPaddleState{
			CurrentPosition = PlayerPaddlePosition(),
			WeaponState = CurrentWeaponState,
			MissileLaunches = PlayerInfoController.ChargedWeaponLaunchCount
		};
	}
	
	/// <summary>
	/// Applies a peer snapshot: moves its paddle, launches once if the received count exceeds the
	/// stored one, then mirrors the weapon state. Stored 2 and received 3 gives one launch; a jump
	/// from 2 to 4 also gives only one here.
	/// </summary>
	public void ReceivedMultiplayerPaddleStateForPeerId( SBMultiplayerEventPaddleState paddleState, int peerId )
	{
		SetPeerPaddlePositionForPeer( peerId, paddleState.CurrentPosition );
		
		// Possibly launch missile
		if( paddleState.MissileLaunches > PlayerInfoForPeerId(peerId).ChargedWeaponLaunchCount )
		{
			firingContext.LaunchChargableWeaponForPeerId( peerId );
		}
		
		// Set peer weapon state
		if( paddleState.WeaponState == SBMultiplayerEventPaddleWeaponStateType.None )
		{
			// If not currently firing cannon or charging missile, cease charging missile
			if( GameAreaController.WeaponFireController.IsChargingAnyChargableWeaponForPlayer( peerId ) )
			{
				// A None state ends any charge the peer had in progress.
				firingContext.CancelChargableWeaponForPeerId( peerId );
			}
		}
		else if( paddleState.WeaponState == SBMultiplayerEventPaddleWeaponStateType.FiringCannon )
		{
			// Fire rapid fire weapon 
			firingContext.FireRapidFireWeaponForPeerId( peerId );
		}
		else if( paddleState.WeaponState == SBMultiplayerEventPaddleWeaponStateType.ChargingMissile )
		{
			// Do charge-up visuals 
			firingContext.ChargeCharableWeaponForPeerId( peerId );
		}
	}
	
	/// <summary>
	/// Peer id 1 is answered with the local player's info; any other id must be a key in the peer
	/// dictionary.
	/// </summary>
	SBPlayerInfoController PlayerInfoForPeerId( int peerId )
	{
		// Don't have a player info controller for the current player in our limited local multiplayer context 
		return ( peerId==1 ) ? PlayerInfoController : PeerPlayerInfoControllers[peerId];
	}
	
	SBPaddleController PaddleControllerForPeerId( int peerId )
	{
		return GameAreaController.PaddleControllerForPeerId( peerId );
	}

	public bool GameplayInputShouldBeEnabled()
	{
		return GameAreaController.GameplayInputShouldBeEnabled;
	}
	
	//-----------------------------------------
	// Local Player Paddle Events
	//-----------------------------------------

	public void PlayerMovedPaddleToPosition( float posValue )
	{
		// The paddle position also drives the camera's focal shift and the field wave, and is
		// passed to any tutorial.
		if( GameAreaController != null && GameAreaController.PlayerPaddleController!=null )
		{
			GameAreaController.CameraController.GameplayFocalShiftPercentage = posValue;

			GameAreaController.FieldWaveController.PaddleMovedToPosition( GameAreaController.PlayerPaddleController, posValue );
			
			if( GameAreaController.TutorialController != null )
			{
				GameAreaController.TutorialController.PlayerPaddleDidMoveToPosition( posValue );
			}
		}
	}


	public void PlayerCeasedPaddleMovementInput()
	{
	}


	/// <summary>
	/// Called when a near-end meteor lands: a pooled weapon energy collectable is placed at the
	/// impact under the game objects parent, tinted with the meteor's color, and registered with
	/// the game area and any tutorial.
	/// </summary>
	public void MeteorForNearEndOfLevelEventImpactedPosition( SBMeteorVisualController meteorController, Vector3 gameAreaPosition )
	{
		SBWeaponEnergyCollectableController weaponEnergyCollectable =
			SBObjectCache.SharedInstance.WeaponEnergyCollectableObjectPool.NewObjectInstance();
		
		weaponEnergyCollectable.gameObject.transform.parent = GameAreaController.gameObjectsParent.transform;
		weaponEnergyCollectable.GameplayContext = this;
		weaponEnergyCollectable.SetupAtGameAreaPosition( gameAreaPosition, meteorController.CurrentMainColor() );
		
		GameAreaController.DidAddCollectableItemToGameArea( weaponEnergyCollectable );
		
		if( GameAreaController.TutorialController != null )
		{
			GameAreaController.TutorialController.WeaponEnergyCollectableCreated( weaponEnergyCollectable );
		}
	}











	/// <summary>
	/// Local weapon state reported to peers in PlayerMultiplayerPaddleState; the fire methods below
	/// set and clear it.
	/// </summary>
	SBMultiplayerEventPaddleWeaponStateType CurrentWeaponState;
	public void PlayerIsPressingFireCannon()
	{
		CurrentWeaponState = SBMultiplayerEventPaddleWeaponStateType.FiringCannon;
		// Fires as peer 1; only shots that actually fired are counted in stats.
		bool fired = firingContext.FireRapidFireWeaponForPeerId( 1 );
		
		if( fired && LevelPlayStats!=null )
		{
			LevelPlayStats.rapidShotsFired++;
		}
	}


	public void PlayerCeasedCannonFireInput()
	{
		// Clears the state only if it was cannon fire, so releasing the cannon does not wipe a
		// reported missile charge.
		if( CurrentWeaponState == SBMultiplayerEventPaddleWeaponStateType.FiringCannon )
		{
			CurrentWeaponState = SBMultiplayerEventPaddleWeaponStateType.None;
		}

		firingContext.EndedVelocitySphereIfActive();
		if( LevelSetLocationPlayStats!=null )
		{
			LevelSetLocationPlayStats.PlayerUsedWeapon( PlayerInfoController.PlayerModel.ActiveRapidFireWeapon );
		}
	}


	public void PlayerIsPressingFireMissile()
	{
		// Charging starts when the weapon does not use block-hit energy or that energy is full;
		// the state changes only if charging really began.
		if( !PlayerInfoController.IsCurrentChargedWeaponChargedByBlockHits() ||
			PlayerInfoController.CurrentChargedWeaponEnergyPercentage() >= 1.0f )
		{
			bool chargingBegan = firingContext.ChargeCharableWeaponForPeerId( 1 );
			if( chargingBegan )
			{
				CurrentWeaponState = SBMultiplayerEventPaddleWeaponStateType.ChargingMissile;
			}
		}
	}


	/// <summary>
	/// Ends the local charge; preventLaunching true cancels without firing. The firing context
	/// reports whether a missile left.
	/// </summary>
	public void PlayerCeasedPressingFireMissile( bool preventLaunching=false )
	{
		int playerId = SBDefines.PlayerId;
		
		if( CurrentWeaponState == SBMultiplayerEventPaddleWeaponStateType.ChargingMissile )
		{
			CurrentWeaponState = SBMultiplayerEventPaddleWeaponStateType.None;
		}
		bool missileLaunched = firingContext.CeaseChargingChargableWeaponForPeerId( playerId, preventLaunching );

		// A launch spends block-charged energy, and its time spaces out later meteor help.
		if( missileLaunched && PlayerInfoController.IsCurrentChargedWeaponChargedByBlockHits() )
		{
			PlayerInfoController.ResetChargedWeaponEnergy();
			ResetWeaponChargeMeteorWaitClockForChargedWeaponLaunch();
		}
		
		if( missileLaunched )
		{
			if( LevelPlayStats!=null )
			{
				LevelPlayStats.chargedShotsFired++;
			}
			if( LevelSetLocationPlayStats!=null )
			{
				LevelSetLocationPlayStats.PlayerUsedWeapon( PlayerInfoController.PlayerModel.ActiveChargedWeapon );
			}
			// The meteor energy intro is marked presented only after a launch that follows
			// collecting meteor energy.
			if( shouldMarkCometWeaponEnergyPromptCompleted )
			{
				SBDataSaveController.SharedInstance.MarkPromptTypeAsPresented( SBOneTimePromptType.WeaponEnergyMeteorIntro );
			}
		}
	}


	//-----------------------------------------
	// Paddle - Weapon Effects
	//-----------------------------------------

	public void PaddleWillBeginBonus( SBPaddleController paddleController, SBBonusType bonusType )
	{
		// Only SuperCannon and SuperMissile are handled; other bonuses log a warning. The player
		// info is the local one for the player paddle and the MultiplayerId entry for peers.
		if( bonusType == SBBonusType.SuperCannon || bonusType == SBBonusType.SuperMissile )
		{
			//get PlayerInfo Controller for the paddle controller
			SBPlayerInfoController playerInfo = 
				( paddleController.IsPlayerPaddle ? PlayerInfoController : PeerPlayerInfoControllers[paddleController.MultiplayerId] );

			playerInfo.ReceivedStatBonus( bonusType );
			
			if( paddleController.IsPlayerPaddle )
			{
				if( bonusType == SBBonusType.SuperCannon )
				{
					UpdateGameAreaUICannon( false );

					//local version
					if( CannonButtonShouldBeHidden() )
					{
						// When the cannon button would be hidden, the model is reloaded with true
						// and the button forced visible on the first bonus only. Two overlapping
						// SuperCannon bonuses take the count 0, 1, 2 and force the button once.
						playerInfo.PlayerModel.ReloadData( true );
						playerInfo.ReloadPlayerModel();

						if( forcedShowCannonButtonCount == 0 )
						{
							GameAreaController.CameraController.ControlHUD.ForceShowCannonButton();
						}
						forcedShowCannonButtonCount++;
					}
				}
				if( bonusType == SBBonusType.SuperMissile )
				{
					UpdateGameAreaUIMissile( false );
				}

				// Bonus UI feedback is only for the local paddle.
				GameAreaController.UIController.PlayerPaddleWillBeginBonus( bonusType );
			}
		}
		else
		{
			SFDebug.LogWarning( "-[SBGameplayContext PaddleReceivedBonus:], unknown bonus: " + bonusType );
		}
	}


	public void PaddleWillEndBonus( SBPaddleController paddleController, SBBonusType bonusType )
	{
		if( bonusType == SBBonusType.SuperCannon || bonusType == SBBonusType.SuperMissile )
		{
			//get PlayerInfo Controller for the paddle controller
			SBPlayerInfoController playerInfo = 
				( paddleController.IsPlayerPaddle ? PlayerInfoController : PeerPlayerInfoControllers[paddleController.MultiplayerId] );

			// Disable bonus in Player Info Controller so cannon/missile will go back to non-enhanced state while UI catches up
			playerInfo.WillStopStatBonus( bonusType );
			
			//Get count of forced turn off of cannon if super button (looping over multiple superbonuses, which use one super button)
			if( bonusType == SBBonusType.SuperCannon && paddleController.IsPlayerPaddle )
			{
				// Each ending bonus lowers the count; only at 0 is the model reloaded with false
				// and the button forced hidden. From 2, the first end gives 1 with no change and
				// the second hides it.
				if( this.forcedShowCannonButtonCount>0 )
				{
					this.forcedShowCannonButtonCount--;
					if( forcedShowCannonButtonCount == 0 )
					{
						playerInfo.PlayerModel.ReloadData( false );
						playerInfo.ReloadPlayerModel();

						GameAreaController.CameraController.ControlHUD.ForceHideCannonButton();
					}
				}
			}

			//Control, if local player
			if( paddleController.IsPlayerPaddle )
			{
				GameAreaController.UIController.PlayerPaddleWillEndBonus( bonusType );
			}
		}
		else
		{
			SFDebug.LogWarning( "-[SBGameplayContext PaddleReceivedBonus:], unknown bonus: " + bonusType );
		}
	}
	
	//-----------------------------------------
	// Block - Gameplay Event
	//-----------------------------------------
	
	public void BlockHitpointsDepleted( SBBlockController blkController )
	{
		// Detonation blocks create an explosion, which makes its own wave impression; other blocks
		// add one directly.
		if( blkController.BlockType == SBBlockType.Detonation )
		{
			// use explosion instead
			GameAreaController.CreateDetonationExplosionForBlock( blkController  );
		}
		else
		{
			// Add wave foce impression for normal blocks - explosions do their own impression on creation
			GameAreaController.FieldWaveController.AddImpressionForBlockExploding( blkController );
		}

		// The block is removed from the count before checking what is left, so the final block
		// reads 0 below.
		GameAreaController.BlockWasDestroyed( blkController );

		// Bonus cubes and health collectables spawn only while blocks remain, so the final block
		// drops neither.
		bool allBlocksAreDestroyed = GameAreaController.DestroyableBlocksLeft()==0;

		if( !allBlocksAreDestroyed && blkController.BonusType != SBBonusType.None )
		{
			//create bonus cube controller
			SBBlockBonusCubeController bonusCube = blkController.CreateBonusCubeController( false );
			bonusCube.gameObject.transform.parent = GameAreaController.gameObjectsParent.transform;
		
			bonusCube.GameplayContext = this;
			bonusCube.BecomeActiveOnField();
			
			GameAreaController.DidAddCollectableItemToGameArea( bonusCube );
		}

		if( !allBlocksAreDestroyed && blkController.BlockType == SBBlockType.Health )
		{
			var healthCollectable = SBObjectCache.SharedInstance.NewHealthCollectable();
			healthCollectable.gameObject.transform.parent = GameAreaController.gameObjectsParent.transform;
			
			healthCollectable.GameplayContext = this;
			healthCollectable.SetupAsHealthIncreaseFromBlock( blkController );
			GameAreaController.DidAddCollectableItemToGameArea( healthCollectable );
		}

		// When the game area is ready to end, the level completes and both HUD buttons are told;
		// otherwise block energy is collected.
		if( GameAreaController.IsReadyToEnd() )
		{
			LevelHasBeenCompleted = true;
			PlayerInfoController.GameAreaLevelWillEnd( false );
			GameAreaController.CameraController.ControlHUD.MissileButton.GameAreaLevelWillEnd( GameAreaController );
			GameAreaController.CameraController.ControlHUD.CannonButton.GameAreaLevelWillEnd( GameAreaController );
		}
		else
		{
			// Particles fly to a button only while its weapon is block-charged and below full; the
			// block's energy units are then added.
			if( MissileIsEnabled() && PlayerInfoController.IsCurrentChargedWeaponChargedByBlockHits() )
			{
				if( PlayerInfoController.IsCurrentChargedWeaponChargedByBlockHits() &&
				   PlayerInfoController.CurrentChargedWeaponEnergyPercentage()<1.0f )
				{
					GameAreaController.CameraController.ControlHUD.MissileButton
						.AddBlockGlowParticlesToIndicatorFromPosition( blkController.transform.position, blkController.ColorOfBlock() );
				}
				if( PlayerInfoController.IsCurrentRapidFireWeaponChargedByBlockHits() &&
				   PlayerInfoController.CurrentRapidFireWeaponEnergyPercentage()<1.0f )
				{
					GameAreaController.CameraController.ControlHUD.CannonButton
						.AddBlockGlowParticlesToIndicatorFromPosition( blkController.transform.position, blkController.ColorOfBlock() );
				}
				

				PlayerInfoController.BlockUnitsOfWeaponEnergyCollected( blkController.WeaponEnergyBlockUnits );
			}
		}
		
		// Every path ends by marking the block destroyed.
		blkController.SetupAsDestroyed();
	}


	
	public void BallShouldEndDueToImpactWith( SBBallController ballController, GameObject impactedGameObj )
	{
		// Only enemy fire is expected here, and it is passed to the game area.
		if( ballController.BallModel.IsEnemyFire )
		{
			// enemy fire impacts can happen with boss, bosses, or elements of boss rendered onto boss nodes.
			GameAreaController.BallShouldEndDueToImpactWith( ballController, impactedGameObj );
		}
		else
		{
			SFDebug.LogWarning( "Wasn't expecting a BallShouldEndDueToImpactWith for a non enemy fire ball" );
		}
	}

	public void BallHitBottomBoundTrigger( SBBallController ballController, SBBoundColliderController bottomBound )
	{
		// Quick play without sphere detonations skips the miss penalty: the ball fades and a new
		// one is made at once.
		if( MenuQuickPlayOptions!=null && !MenuQuickPlayOptions.allowSphereDetonations )
		{
			ballController.FadeAwayAndEnd();
			GameAreaController.CreateNewBall();
		}
		else
		if( ballController.IsPlayerBall )
		{
			bool showedMissTutorial = false;
			
			// Player ball miss, in this order: the game area is told, a ready missile is
			// cancelled, the first-miss tutorial may start, health drops, stats and tutorial are
			// told, then explosion, respawn and the game-over check follow. Misses of other balls
			// do nothing here.
			GameAreaController.BallMissOccured( ballController );
			if( firingContext.ChargableWeaponIsReadyToBeLaunched( SBDefines.PlayerId ) )
			{
				firingContext.CancelChargableWeaponForPeerId( SBDefines.PlayerId );
			}

			// The first-ever miss shows the health tutorial once and only when no tutorial is
			// running; the prompt is marked only when shown.
			if( !SBDataSaveController.SharedInstance.HavePresentedPromptType( SBOneTimePromptType.FirstSphereMiss ) )
			{
				if( GameAreaController.TutorialController==null )
				{
					GameAreaController.CreateTutorialControllerWithModel( new SBLevelTutorialInfoModel( SBLevelTutorialInfoType.HealthIntroV3 ) );
					showedMissTutorial = true;
					SBDataSaveController.SharedInstance.MarkPromptTypeAsPresented( SBOneTimePromptType.FirstSphereMiss );
				}
				else
				{
					Debug.LogWarning( "Couldn't present FirstSphereMiss tutorial, tutorial already in place!!!!!!!!!!! Is type: " + GameAreaController.TutorialController );
				}
			}

			GameAreaController.IridiumOreController.BallWillBeDesroyed(ballController);
			PlayerInfoController.PlayerMissedBall();
			
			if( LevelPlayStats!=null )
			{
				LevelPlayStats.ballMisses++;
			}
			if( LevelSetLocationPlayStats!=null )
			{
				LevelSetLocationPlayStats.ballMisses++;
			}
			
			if( GameAreaController.TutorialController!=null )
			{
				GameAreaController.TutorialController.PlayerMissedBall( ballController );
			}

			ballController.IsDead = true;
			Vector3 ballMissWolrdPosition = ballController.transform.position;
			CreateBallMissOrEquivalentEventExplosion( ballMissWolrdPosition, ballController );

			// Respawns unless debug disabled balls or the ball declines. Boss battles pass the
			// miss to each boss instead; otherwise a new ball follows the standard delay, doubled
			// during a tutorial.
			if( !SBDebugController.SharedInstance.debugDisableBalls && ballController.ShouldRespawnOnMiss() )
			{
				if( IsBossBattle() )
				{
					for( int i=0; i<GameAreaController.BossControllers.Count; i++ )
					{
						GameAreaController.BossControllers[i].PlayerMissedBall( ballController );
					}
				}
				else
				{
					float timeDelayForNewBall = SBGameAreaController.kStandardBallCreateDelay;
					
					if( GameAreaController.TutorialController!=null )
					{
						timeDelayForNewBall *= 2;
					}
					
					GameAreaController.CreateNewBallAfterDelay( timeDelayForNewBall );
				}
			}
			ballController.DestroyImmeidatelyForBallMiss();
			CheckForGameOver();

			// Rapid fire energy is lost on every miss.
			PlayerInfoController.ResetRapidFireWeaponEnergy();
			
			// With the tutorial shown there is no slowdown, so charged energy is reset here rather
			// than in the slowdown's finish callback.
			if( !showedMissTutorial )
			{
				GenerateBallMissTimeSlowDownEffect();
			}
			else
			{
				ResetChargedWeaponEnergy();
			}
		}
	}

	// Boss battle missing a ball also subscribes to this
	public void CreateBallMissOrEquivalentEventExplosion( Vector3 ballMissWorldPosition, SBGameplayObjectController sourceOfExplosion=null )
	{
		// Avoid a crash if the level has ended and we're still around somehow...
		if( GameAreaController == null
		    || GameAreaController!=null && GameAreaController.PlayerPaddleController == null )
		{
			Debug.LogWarning( "Can't CreateBallMissOrEquivalentEventExplosion, game area or paddle null" );
			return;
		}

		// Enemy fire is cleared, then the world position is converted into the game objects
		// parent's local space for the wave and paddle reactions, while the explosion spawns at
		// the world position.
		GameAreaController.WeaponFireController.FadeAwayAllEnemyFire();

		Vector3 ballMissGameAreaPosition = SFUnityTransformUtilities.LocalPositionInTransformForWorldPosition(
			GameAreaController.gameObjectsParent.transform, ballMissWorldPosition );

		GameObject ballMissExplosion = SBObjectCache.SharedInstance.NewBallMissExplosionAtPosition( ballMissWorldPosition );
		ballMissExplosion.transform.parent = GameAreaController.gameObjectsParent.transform;


		// wave foce impression
		if( sourceOfExplosion != null )
		{
			GameAreaController.FieldWaveController.AddImpressionForMissedBall( sourceOfExplosion );
		}
		else
		{
			GameAreaController.FieldWaveController.AddImpressionForMissedBallAtPoint(
				ballMissGameAreaPosition, GameAreaController.FieldDepth );
		}
		
		// Shows heavy paddle damage when health is one miss from empty.
		if( PlayerInfoController.NextBallMissWillDepleteHealth() )
		{
			GameAreaController.PlayerPaddleController.SetToDamagedState( SBShipDamageState.NearlyDestroyed );
		}
		
		// React to ball miss
		if( GameAreaController.PaddlesAreLive() )
		{
			// With a source object the paddle reacts to it; without one, as in time-limit failure,
			// it reacts to the game-area point.
			if( sourceOfExplosion != null )
			{
				GameAreaController.PlayerPaddleController.ReactToBallMiss( sourceOfExplosion );
			}
			else
			{
				GameAreaController.PlayerPaddleController.ReactToBallMissAtGameAreaPosition( ballMissGameAreaPosition );
			}
		}
		
		// Keep remaining balls from flying off the back of the field
		for( int i=0; i<GameAreaController.BallControllers.Count; i++ )
		{
			SBBallController ball = GameAreaController.BallControllers[i];
			if( ball != null && ball !=  sourceOfExplosion )
			{
				Vector3 localBallVelocity = ball.RigidbodyLocalVelocity();
				// Override the ball's trajectory to go forward by flipping its Z-velocity
				if( localBallVelocity.z <= 0 )
				{
					// Balls moving backward get their Z velocity negated: local (1, 0, -3) becomes
					// (1, 0, 3). A Z of exactly 0 passes the check and stays 0.
					localBallVelocity.z *= -1;
					ball.SetRigidbodyToLocalVelocity( localBallVelocity );
				}
			}
		}
	}
	

	/// <summary>
	/// Slows time through the time controller while keeping the paddle's movement at full time
	/// scale; BallMissSlowDownDidFinish undoes that and resets charged energy.
	/// </summary>
	public void GenerateBallMissTimeSlowDownEffect()
	{
		if( GameAreaController != null && GameAreaController.PlayerPaddleController!=null )
		{
			GameAreaController.PlayerPaddleController.SetForceFullTimeScaleMovementInfluence( true );
			SFTimeController.SharedInstance.AddTimeScalarForDuration( 0.1f, 0.85f, 0.1f, BallMissSlowDownDidFinish, GameAreaController );
		}
	}

	void BallMissSlowDownDidFinish()
	{
		if( GameAreaController != null && GameAreaController.PlayerPaddleController!=null )
		{
			GameAreaController.PlayerPaddleController.SetForceFullTimeScaleMovementInfluence( false );
		}

		ResetChargedWeaponEnergy();
	}

	/// <summary>
	/// Empties charged energy and cancels any local charge in progress.
	/// </summary>
	void ResetChargedWeaponEnergy()
	{
		PlayerInfoController.ResetChargedWeaponEnergy();
		firingContext.CancelChargableWeaponForPeerId( SBDefines.PlayerId );
	}


	// Boss battle subscribes to this, will just fade away ball on other level types
	public void BallHitTopBoundTrigger( SBBallController ballController, SBBoundColliderController bottomBound )
	{
		// Every boss gets the top-bound hit, with the last argument true only for index 0.
		if( IsBossBattle() )
		{
			for( int i=0; i<GameAreaController.BossControllers.Count; i++ )
			{
				GameAreaController.BossControllers[i].BallHitTopBoundTrigger( ballController, bottomBound, i==0 );
			}
		}
		else
		{
			GameAreaController.FadeAwayBallController( ballController );
			SFDebug.LogWarning( "wasn't planning on this getting called on non boss battle..." );
		}
	}

	/// <summary>
	/// On game over: the player info is told the level ends as game over, each boss learns the
	/// paddle was destroyed, a video ad is prepared if required, a retry is used and the music cue
	/// plays. Otherwise the near-death indicator may start.
	/// </summary>
	void CheckForGameOver()
	{
		if( PlayerInfoController.IsGameOver() )
		{
			PlayerInfoController.GameAreaLevelWillEnd( true );

			if( IsBossBattle() )
			{
				for( int i=0; i<GameAreaController.BossControllers.Count; i++ )
				{
					GameAreaController.BossControllers[i].PaddleWasDestroyed( GameAreaController.PlayerPaddleController );
				}
			}

			if( SBDataSaveController.SharedInstance.ShouldPrepareVideoAd() )
			{
				SFAdManager.SharedInstance.PrepareToLoadVideoAd();
			}

			SBDataSaveController.SharedInstance.DecrementRetriesAvailable();
			SBMusicController.SharedInstance.ShipWillBeDestroyed();
		}
		else if( PlayerInfoController.NextBallMissWillDepleteHealth() )
		{
			GameAreaController.HUDController.BeginNearDeathIndicator();
		}
	}
	
	//paddle environment events

	public void PaddleWasHitWithWeapon( SBPaddleController paddleController, SBWeaponShotController weaponFire )
	{
		// Only hits on the local paddle cost health here.
		if( paddleController == GameAreaController.PlayerPaddleController )
		{
			PlayerInfoController.DecreaseHealthForWeaponFire( weaponFire );
			CheckForGameOver();
		}
	}

	//paddle events
	public void PaddleWillChangeToDamageState( SBPaddleController paddleController, SBShipDamageState damageType )
	{
		// Only the Destroyed state is handled.
		if( damageType == SBShipDamageState.Destroyed )
		{
			GameAreaController.IridiumOreController.PlayerPaddleWillExplode( paddleController );
			GameAreaController.UIController.PlayerShipIsDestroyed();
		}
	}
	

	public void BallHitPaddle( SBBallController ballController, SBPaddleController paddleController )
	{
		GameAreaController.BallHitPaddle( ballController, paddleController );
	}
	

	public void GameplayObjectWillBeDestroyed( SBGameplayObjectController gameplayObj )
	{
		// instead of a callback from GameplayOjbectController we're going
		// to just ask it what type it thinks it is and dispatch stuff.
		// This callback usually means removal from a list, but maybe explosion
		// or something else if things go the wrong way.
		if( gameplayObj.GameplayObjectType == SBGameplayObjectType.Block )
		{
			// Each cast relies on GameplayObjectType matching the object's class; chargeable shots
			// are reported to every boss and then to the weapon fire controller.
			GameAreaController.BlockControllers.Remove( (SBBlockController)gameplayObj );
		}
		else if( gameplayObj.GameplayObjectType == SBGameplayObjectType.Ball )
		{
			GameAreaController.BallControllers.Remove( (SBBallController)gameplayObj );
		}
		else if( gameplayObj.GameplayObjectType == SBGameplayObjectType.CannonFire )
		{
			GameAreaController.WeaponFireController.CannonShotWillBeDestroyed( (SBCannonShotController)gameplayObj );
		}
		else if( SBTypes.GameplayObjectTypeIsChargableWeaponShot( gameplayObj.GameplayObjectType ) )
		{
			for( int i=0; i<GameAreaController.BossControllers.Count; i++ )
			{
				GameAreaController.BossControllers[i].ChargableShotWillBeDestroyed( (SBChargableWeaponShotController)gameplayObj );
			}
			GameAreaController.WeaponFireController.ChargableShotWillBeDestroyed( (SBChargableWeaponShotController)gameplayObj );
		}
		else if( gameplayObj.GameplayObjectType == SBGameplayObjectType.CollectableItem )
		{
			GameAreaController.CollectableItemControllers.Remove( (SBBlockCollectableItemController)gameplayObj );
		}
		else if( gameplayObj.GameplayObjectType == SBGameplayObjectType.Boss )
		{
			GameAreaController.BossControllers.Remove( (SBBossController)gameplayObj );
		}
		else if( gameplayObj.GameplayObjectType == SBGameplayObjectType.GravityPointAnomaly )
		{
			GameAreaController.BlackHoleControllers.Remove( (SBGravityPointAnomalyController)gameplayObj );
		}
		else
		{
			SFDebug.LogWarning( "Unknown gameplay object controller destroyed, " + gameplayObj );
		}
	}


	//bonuses and powers
	public void CollectableItemDidCollideWithPaddle( SBBlockCollectableItemController collectableItem, SBPaddleController paddleController )
	{
		// HasBeenActivated allows one collection per item even if several contacts arrive.
		if( collectableItem.HasBeenActivated )
		{
			return;
		}
		collectableItem.HasBeenActivated = true;
		
		if( PeerPlayerInfoControllers!=null && PeerPlayerInfoControllers.Count>0 )
		{
			SFDebug.Log( "Need to apply bonus to any other immediately close paddles" );
		}

		collectableItem.PlayObtainedAudio();
		
		if( GameAreaController.TutorialController!=null )
		{
			GameAreaController.TutorialController.PaddleCollectedCollectable( paddleController, collectableItem );
		}

		// Exact type comparisons, so each branch matches one class only.
		if( collectableItem.GetType() == (typeof(SBBlockBonusCubeController) ) )
		{
			var bonusCubeController = (SBBlockBonusCubeController)collectableItem;
			bool bonusUsed = GameAreaController.BonusesLogicController.BonusCubeDidCollideWithPaddle(
				bonusCubeController, paddleController );
			
			// A cube the bonus logic did not use fades away.
			if( !bonusUsed )
			{
				bonusCubeController.ShouldFadeAway();
			}
		}
		else if( collectableItem.GetType() == typeof( SBWeaponEnergyCollectableController ) )
		{
			var weaponEnergyCollectableController = (SBWeaponEnergyCollectableController)collectableItem;
			
			// Meteor energy sets weapon energies to max and sends particles to the missile button.
			PlayerInfoController.SetWeaponEnergiesToMax();
			GameAreaController.HUDController.MissileButton.AddBlockGlowParticlesToIndicatorFromPosition(
				weaponEnergyCollectableController.transform.position, weaponEnergyCollectableController.MainEmitter.startColor );
			
			weaponEnergyCollectableController.WasCollectedByPaddle( paddleController );
			weaponEnergyCollectableController.ShouldFadeAway();
			weaponEnergyCollectableController.StopDownwardMovement();

			if( !SBDataSaveController.SharedInstance.HavePresentedPromptType( SBOneTimePromptType.WeaponEnergyMeteorIntro ) )
			{
				shouldMarkCometWeaponEnergyPromptCompleted = true;
			}
		}
		else if( collectableItem.GetType() == typeof( SBBlockHealthCollectableController ) )
		{
			SBBlockHealthCollectableController healthCollectable = (SBBlockHealthCollectableController)collectableItem;

			if( healthCollectable.CollectableItemType() == SBCollectableItemType.HealthIncrease )
			{
				SBPlayerInfoController playerInfo =
					( paddleController.IsPlayerPaddle ? PlayerInfoController : PeerPlayerInfoControllers[paddleController.MultiplayerId] );
					
				// Health rises only if some is missing: 0.75 left gives 0.25 depleted. The ore
				// controller is told either way, with that amount.
				float healthDepletedPercentage = 1-playerInfo.HealthPercentageLeft();
				
				//needs more health, collect
				if( healthDepletedPercentage > 0 )
				{
					playerInfo.RecievedHealthBonus( healthCollectable.HealthIncreaseAmount() );
					
					GameAreaController.UIController.PaddleReceivedHealthCollectable( paddleController, GameAreaController.IridiumOreController.OrePathTime(true) );
				}
				GameAreaController.IridiumOreController.PaddleHitHealthCollectable( healthCollectable, healthDepletedPercentage );
			}
			else
			{
				Debug.LogWarning( "Unknown collectable item type: " + healthCollectable.CollectableItemType(), collectableItem.gameObject );
			}
			
			healthCollectable.ShouldFadeAway();
			healthCollectable.StopDownwardMovement();
		}
	}
}
