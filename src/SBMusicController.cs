/*
 * Drives the game's music as a singleton component that reacts to named game events such as menu
 * taps, warps, pauses and boss fights. Each event ends up in one of a few paths: start a track
 * now, fade out and then do what a SBMusicPostFadeOutSetup says, fade in, or run a delayed
 * coroutine tracked in pendingEventToStart. Track instances are created on first use, cached in
 * musicInstances by enum value, and all share the same three AudioSources added to this
 * GameObject. Fades only animate fadeOutVolume, and Update multiplies it with MainVolume and
 * kVolumeLimit into the current instance's Volume every frame.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class SBMusicController : SFUnityAnimatableMonoBehavior
{
	/// <summary>
	/// Enum values double as indices into musicTrackAssets and musicInstances, so the inspector
	/// array order must match. None is used as "no next track" in a post-fade setup.
	/// </summary>
	public enum SBMusicAssetType
	{
		TitleTrack=0,
		GalaxyMapTrack,
		InGameMusic1,
		BossTrack1,
		InGameMusic2,
		InGameMusic3,
		None,
	}
	
	/// <summary>
	/// Caps final music volume; with MainVolume 1 and fadeOutVolume 1 the instance gets 0.85.
	/// </summary>
	private const float kVolumeLimit = 0.85f;
	
	
	private static SBMusicController sharedInstance = null;
	
	/// <summary>
	/// These two indices must stay equal to the enum values GalaxyMapTrack (1) and BossTrack1 (3).
	/// </summary>
	private int kGalaxyMapTrackIndex = 1;
	private int kBossTrack1Index = 3;

	
	public static SBMusicController SharedInstance
	{
		get {return sharedInstance;}	
	}
	
	public SBMusicTrackAsset[] musicTrackAssets = null;
	private AudioSource[] musicAudioSources = null;
	private SBMusicTrackInstance[] musicInstances = null;

	/// <summary>
	/// Fade multiplier in the 0..1 range, animated by fades and reset to 1 on Awake and whenever
	/// BeginPlayingTrack finds an asset.
	/// </summary>
	[SerializeField]
	private float fadeOutVolume = 1;

	[Range(0,1)]
	public float MainVolume = 1;

	private SBMusicTrackInstance currentMusicInstance = null;

	/// <summary>
	/// Records a secondary-loop request made while no track was current, so it can be applied to
	/// the next track that becomes current.
	/// </summary>
	bool nextTrackShouldSwitchToSecondary = false;
	/// <summary>
	/// Gameplay track to return to after a pause or ship recovery; BeginBossMusic overwrites it
	/// with BossTrack1.
	/// </summary>
	private SBMusicAssetType currentLocationGameplayTrackType = SBMusicAssetType.InGameMusic1;

	
	
	SBMusicPostFadeOutSetup postFadeOutSetup = null;
	
	/// <summary>
	/// Only one delayed music event is tracked here; starting another delayed event or any track
	/// cancels it.
	/// </summary>
	Coroutine pendingEventToStart = null;

	/// <summary>
	/// Most recent fade; cleared when a fade-out finishes or when BeginPlayingTrack cuts a fade
	/// short.
	/// </summary>
	private SFAnimatedValue faderValue = null;

	/// <summary>
	/// Length of musicInstances; it has to cover every enum value below None.
	/// </summary>
	int kTotalMusicTracks = 6;
	

	/// <summary>
	/// While true, Update forces the current instance's volume to 0 every frame.
	/// </summary>
	private bool deviceMusicAppIsPlaying = false;
	
	
	/// <summary>
	/// True only when the current instance has this type and is in Play; a paused or stopped
	/// instance of the same type gives false.
	/// </summary>
	public bool TrackIsPlaying(SBMusicAssetType musicAssetType)
	{
		if( currentMusicInstance == null )
		{
			return false;
		}
		
		if( currentMusicInstance.MusicAssetType != musicAssetType )
		{
			return false;
		}
		
		if( currentMusicInstance.CurrentPlayState == SBMusicPlayState.Play )
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	#region Unity Lifecycle 
	
	void Awake()
	{
		// A duplicate is only logged; the newest instance still replaces the shared one.
		if( SBMusicController.SharedInstance != null )
		{
			Debug.LogError("duplicate SBMusicController sharedInstance",gameObject);
		} 
		
		// we are the singleton  
		sharedInstance = this;
		

		
		InitMusicController();
		
		fadeOutVolume = 1;
	}
	
	void Start()
	{
		UpdateMusicAndSoundVolumeFromSettings();
	}
	
	// Update is called once per frame
	public override void Update () 
	{
		base.Update();
		

		
		// Re-reads the volume settings when saved data was loaded from outside during this frame.
		if( SBDataSaveController.SharedInstance.LoadFromExternalDataOccuredThisFrame() )
		{
			UpdateMusicAndSoundVolumeFromSettings();
			
		}

		if( currentMusicInstance != null )
		{
			// Recomputed every frame so running fades take effect; e.g. MainVolume 0.5 and
			// fadeOutVolume 0.4 give 0.5*0.4*0.85 = 0.17.
			currentMusicInstance.Volume = MainVolume * fadeOutVolume * kVolumeLimit;
			
			if( deviceMusicAppIsPlaying )
			{
				currentMusicInstance.Volume = 0;
			}
		}
	}

	
	/// <summary>
	/// Sound volume goes to the global AudioListener. The music sources are created with
	/// ignoreListenerVolume, so music follows only MainVolume.
	/// </summary>
	void UpdateMusicAndSoundVolumeFromSettings()
	{
		AudioListener.volume = SBSettingsController.SettingsValueForKey(SBSettingsFloatKeys.SoundVolume);
		MainVolume = SBSettingsController.SettingsValueForKey(SBSettingsFloatKeys.MusicVolume);

	}
	
	protected override SFTimeType AnimatedValueDefaultTimeType()
	{
		return SFTimeType.Real;
	}
	
	#endregion


	/// <summary>
	/// Watchdog that reads the whole-second playhead of up to three sources, waits 1.5 s and reads
	/// again. If no value changed while the current instance reports Play, it restarts the track
	/// with Stop then Play. Readings are truncated, so 12.3 to 13.9 counts as a change (12 to 13).
	/// </summary>
	IEnumerator co_CheckForUnexpectedState()
	{
		int[] audioSourceTimeValues = new int[3];

		YieldInstruction waitForSecondsYield = SFTimeController.WaitForSeconds(1.5f, true);

		yield return waitForSecondsYield;

		while(true)
		{
			for(int i=0; i < audioSourceTimeValues.Length; i++)
			{
				// A missing source reads as 0, so it can never count as changed.
				audioSourceTimeValues[i] = ( musicAudioSources != null && musicAudioSources.Length > i && musicAudioSources[i] != null ) ? (int)musicAudioSources[i].time : 0;
				
			}
			
			yield return waitForSecondsYield;
			
			bool anyValueDidChange = false;

			for(int i=0; i < audioSourceTimeValues.Length; i++)
			{
				int currentValue = ( musicAudioSources != null && musicAudioSources.Length > i && musicAudioSources[i] != null ) ? (int)musicAudioSources[i].time : 0;

				if( audioSourceTimeValues[i] != currentValue )
				{
					anyValueDidChange = true;
				}
				
			}

			if( !anyValueDidChange && currentMusicInstance != null && currentMusicInstance.CurrentPlayState == SBMusicPlayState.Play )
			{
				LogExternalEvent("Detected no sources playing while in play state, attempting to restart");	
				
				currentMusicInstance.StopTrack();
				
				currentMusicInstance.PlayTrack();
			}

		}
	}
	
	public void SetUserDeviceIsPlayingMusic(bool deviceMusicAppIsPlayingIn)
	{
		deviceMusicAppIsPlaying = deviceMusicAppIsPlayingIn;
	}
	
	
	/// <summary>
	/// Disabling makes StartUnityMusicAssetTrack and the fade methods return early. It also stops
	/// the shared sources and clears their clips.
	/// </summary>
	public void ForceDisable()
	{
		this.enabled = false;
		
		if( currentMusicInstance != null )
		{
			currentMusicInstance.StopTrack();
		}
		
		currentMusicInstance = null;
		
		if( musicAudioSources != null )
		{
			for(int i=0; i < musicAudioSources.Length; i++)
			{
				if( musicAudioSources[i] != null )
				{
					musicAudioSources[i].Stop();
					
					musicAudioSources[i].clip = null;
				}
				
			}
		}
	}
	
	
	
	#region Events
	
	/// <summary>
	/// Starts the title from the beginning and pauses it at once, so the instance is loaded and
	/// cued. IntroSequenceReadyForTitleTrack later resumes it.
	/// </summary>
	public void PrepareToPlayTitleTrack()
	{
		BeginPlayingTrack(SBMusicAssetType.TitleTrack, true);
		
		if( currentMusicInstance != null )
		{
			currentMusicInstance.PauseTrack();
		}
	}
	

	public void IntroSequenceReadyForTitleTrack()
	{
		// Resumes the title if it is already the current instance; otherwise it restarts it from
		// the beginning.
		if( currentMusicInstance != null && currentMusicInstance.MusicAssetType == SBMusicAssetType.TitleTrack )
		{
			if( currentMusicInstance.CurrentPlayState != SBMusicPlayState.Play )
			{
				currentMusicInstance.PlayTrack();
			}
		}
		else
		{
			BeginPlayingTrack(SBMusicAssetType.TitleTrack, true);
		}
	}
	
	public void LevelCompleteViewTappedGalaxyMap()
	{
		// Runs as the single pending delayed event, so starting any track within the 1 s delay
		// cancels it.
		BeginMusicEventAfterDelay(MainMenuTappedGalaxyMap, 1f);
	}
	
	public void PauseMenuPressedMainMenu()
	{
		//stop whatever is playing
		if( currentMusicInstance != null )
		{
			currentMusicInstance.StopTrack();
		}
	}
	
	public void PauseMenuPressedGalaxyMap()
	{
		MainMenuTappedGalaxyMap();
	}
	
	
	public void MainMenuTappedGalaxyMap()
	{
		float newMusicFadeIn = 0;
		// Fades the new track in over 1.5 s only when the galaxy map instance exists and is
		// paused, i.e. it is being resumed. Otherwise FadeOutDidFinish sets it straight to full
		// volume.
		if(musicInstances[kGalaxyMapTrackIndex] != null && musicInstances[kGalaxyMapTrackIndex].CurrentPlayState==SBMusicPlayState.Pause)
			newMusicFadeIn = 1.5f;
		// Fades the current track out over 1 s and pauses it, then starts the galaxy map without
		// rewinding it.
		BeginPlayingTrackAfterFadeOut(SBMusicAssetType.GalaxyMapTrack, 1, SBMusicPlayState.Pause, newMusicFadeIn);
	}
	
	public void MainMenuTappedNewGameOrContinueGame()
	{
		// There is no next track, so FadeOutDidFinish pauses the current instance and then sets it
		// to null.
		BeginFadeOutWithDuration(.5f, SBMusicPlayState.Pause);
	}
	
	
	public void WarpBackToNavigationTransitionWillEnd()
	{
		IntroSequenceReadyForTitleTrack();
	}
	
	
	/// <summary>
	/// This parameterless overload lets the event fit the Action list used by the debug GUI.
	/// </summary>
	private void GalaxyMapWillReverseTransitionAfterDelay()
	{
		GalaxyMapWillReverseTransitionAfterDelay(1);
	}
	
	public void GalaxyMapWillReverseTransitionAfterDelay(float fadeOutDuration)
	{
		BeginFadeOutWithDuration(fadeOutDuration , SBMusicPlayState.Pause);
	}
	
	public void GalaxyMapIsReturningToMainMenu()
	{
		//switch the track
		BeginPlayingTrack(SBMusicAssetType.TitleTrack, false);
		BeginFadeInWithDuration(2);
	}
	
	public void WarpToGameplayTransitionWillEnd()
	{
		WarpToGameplayTransitionWillEnd(null);
	}
	
	/// <summary>
	/// Stops every cached instance first. For the final system or a boss challenge it returns with
	/// silence, because BeginBossMusic starts that music. Otherwise the location's track starts
	/// from the beginning after 2 s with no fade-in.
	/// </summary>
	public void WarpToGameplayTransitionWillEnd(SBLevelSetGameplayStateModel levelSetGameplayTransitionToState)
	{
		for(int i=0; i < musicInstances.Length; i++)
		{
			if( musicInstances[i] != null )
			{
				musicInstances[i].StopTrack();
			}
		}


		if( levelSetGameplayTransitionToState != null )
		{
			currentLocationGameplayTrackType = levelSetGameplayTransitionToState.WarpToInfo.SystemModel.musicTrack;

			if( levelSetGameplayTransitionToState.GalaxyLocationType == SBGalaxyLocationType.FinalSystem ||
			   levelSetGameplayTransitionToState.ChallengeType == SBLocationChallengeType.BossChallenge )
			{
				return;
			}
		}
		else
		{
			// With no state given, the gameplay track falls back to InGameMusic1.
			currentLocationGameplayTrackType = SBMusicAssetType.InGameMusic1;
		}
		BeginPlayingTrackFromBeginningAfterDelay(currentLocationGameplayTrackType, 2f, 0f);
	}
	
	public void GameplayReachedSecondaryLoopPoint()
	{
		// With no current instance the request is stored and applied in StartUnityMusicAssetTrack.
		if( currentMusicInstance == null )
		{
			nextTrackShouldSwitchToSecondary = true;
		}
		else
		{
			currentMusicInstance.ShouldSwitchToSecondaryLoop();

			nextTrackShouldSwitchToSecondary = false;
		}
	}
	
	
	public void ShipWillBeDestroyed()
	{
		BeginFadeOutWithDuration(.25f, SBMusicPlayState.Pause);
	}
	
	public void ShipWillRecover()
	{
		// Reuses the first source's pitch, so a boss track started at 1.05 keeps that pitch after
		// recovery.
		float instancePitch = musicAudioSources != null && musicAudioSources.Length >0 ? musicAudioSources[0].pitch : 1;
		
		//this will resume the track
		BeginPlayingTrack(currentLocationGameplayTrackType, false, instancePitch);

		BeginFadeInWithDuration(.5f);
	}
	
	public void PauseMenuWillAppear()
	{
		if( currentMusicInstance != null )
		{
			currentMusicInstance.PauseTrack();
		}
	}
	
	public void PauseMenuWillDisappear()
	{
		// There are three cases: no current track starts the gameplay track, a current gameplay
		// track resumes, and any other current track is stopped and replaced by the gameplay
		// track.
		if( this.currentMusicInstance == null )
		{
			Log("PauseMenuWillDisappear: currentMusicInstance is null");
			this.BeginPlayingTrack(this.currentLocationGameplayTrackType, false, 1f);
		}
		else if( this.currentMusicInstance.MusicAssetType == this.currentLocationGameplayTrackType )
		{
			Log("PauseMenuWillDisappear: this.currentMusicInstance.MusicAssetType == this.currentLocationGameplayTrackType");
			this.currentMusicInstance.PlayTrack();
		}
		else
		{
			Debug.LogWarning("PauseMenuWillDisappear: else");
			this.currentMusicInstance.StopTrack();
			this.BeginPlayingTrack(this.currentLocationGameplayTrackType, false, 1f);
		}
	}
	
	public void WillBeginTransitionToBossLevel()
	{
		//if you are headed to a boss level, begin fading out the bkg sound
		BeginFadeOutWithDuration(6f, SBMusicPlayState.Pause);
	}
	
	public void BeginBossMusic(bool isFinalGalaxyBossLevel)
	{
		currentLocationGameplayTrackType = SBMusicAssetType.BossTrack1;
		// The final galaxy boss uses pitch 1.05, which StartUnityMusicAssetTrack applies to all
		// three shared sources.
		BeginPlayingTrack(SBMusicAssetType.BossTrack1, true, isFinalGalaxyBossLevel? 1.05f : 1f);
	}
	
	public void BossWillBeginDeathSequence()
	{
		BeginFadeOutWithDuration(1,  SBMusicPlayState.Pause);
	}
	
	public void NonBossLastLevelCompleted()
	{
		BeginFadeOutWithDuration(4f, SBMusicPlayState.Pause);
	}
	
	public void LevelCompleteViewWillShow()
	{
		//play the final clip of boss_intro
		LoadMusicInstance(SBMusicAssetType.BossTrack1);

		// This needs three sources, an idle third source and at least four boss clips. The clip at
		// index 3 then plays as a one-shot on source 2, and the title starts once that clip's
		// length has elapsed.
		if( musicAudioSources != null && musicAudioSources.Length >= 3 && !musicAudioSources[2].isPlaying && musicTrackAssets[kBossTrack1Index].trackClips.Length >= 4 )
		{
			fadeOutVolume = 1;

			musicAudioSources[2].volume = 1;
			
			musicAudioSources[2].PlayOneShot( musicTrackAssets[kBossTrack1Index].trackClips[3]);
			
			BeginMusicEventAfterDelay(LevelCompleteReadyForIntroTrack,musicTrackAssets[kBossTrack1Index].trackClips[3].length);
			
		}
		else
		{
			Debug.LogWarning ("[Music]:Won't play level complete view will show");
		}
	}

	private void LevelCompleteReadyForIntroTrack()
	{
		BeginPlayingTrack(SBMusicAssetType.TitleTrack, true);
		// Fades the title in over 5 s and then moves it to 55 seconds in.
		BeginFadeInWithDuration(5);

		if( currentMusicInstance != null )
		{
			currentMusicInstance.AdvanceAndPlayTrackAtTime(55);
		}
	}
	
	public void LevelCompleteWillAnimateOut()
	{
		// Stop with no next track, so the current instance is stopped and then cleared.
		BeginFadeOutWithDuration(1, SBMusicPlayState.Stop);
		
	}
	
	#endregion
	
	/// <summary>
	/// Feeds the debug GUI buttons. The method-group conversion to Action picks each method's
	/// parameterless overload.
	/// </summary>
	private Action[] AllEventActions() 
	{
		return new Action[]{
			IntroSequenceReadyForTitleTrack,
			GalaxyMapWillReverseTransitionAfterDelay,
			GalaxyMapIsReturningToMainMenu,
			LevelCompleteViewTappedGalaxyMap,
			PauseMenuPressedGalaxyMap,
			MainMenuTappedGalaxyMap,
			WarpToGameplayTransitionWillEnd,
			GameplayReachedSecondaryLoopPoint,
			ShipWillBeDestroyed,
			ShipWillRecover,
			PauseMenuWillAppear,
			PauseMenuWillDisappear,
			WillBeginTransitionToBossLevel,
			BossWillBeginDeathSequence,
			LevelCompleteViewWillShow,
		};
	}

	public bool IsPlayingBossMusic()
	{
		return TrackIsPlaying(SBMusicAssetType.BossTrack1);
	}
	
	/// <summary>
	/// Cancels any earlier pending event, so only the latest delayed event runs.
	/// </summary>
	private void BeginMusicEventAfterDelay(SFUnityNoParameterMethod musicEventMethod, float delay)
	{
		RemoveAnyDelayMusicInvocations();
		
		pendingEventToStart = StartCoroutine( co_BeginMusicEventAfterDelay(musicEventMethod, delay) );
	}
	
	IEnumerator co_BeginMusicEventAfterDelay(SFUnityNoParameterMethod musicEventMethod, float delay)
	{
		yield return WaitForRealSeconds(delay);
		
		Log ("Delayed invocation of " + musicEventMethod.Method.ToString());
		
		musicEventMethod();
		
		// Cleared after running, so RemoveAnyDelayMusicInvocations does not try to stop a finished
		// coroutine.
		pendingEventToStart = null;
	}
	
	private void RemoveAnyDelayMusicInvocations()
	{
		if( pendingEventToStart != null )
		{
			StopCoroutine(pendingEventToStart);
			
		}
	}
	
	/// <summary>
	/// Unlike BeginMusicEventAfterDelay, this is not stored in pendingEventToStart, so track
	/// changes don't cancel it. The returned Coroutine is the only way to stop it.
	/// </summary>
	public Coroutine AddDelayedCallbackMusicInstance(SFUnityNoParameterMethod callBack, float delay)
	{
		return StartCoroutine( co_DelayedCallbackMusicInstance(callBack, delay) );
	}
	
	IEnumerator co_DelayedCallbackMusicInstance(SFUnityNoParameterMethod callBack, float delay)
	{
		yield return WaitForRealSeconds(delay);
		callBack();
		
	}
	
	#region Music Instance Fun
	
	private void InitMusicController()
	{
		if( musicInstances == null || musicInstances.Length == 0 )
		{
			musicInstances = new SBMusicTrackInstance[kTotalMusicTracks];
		}
	}
	
	
	private void BeginPlayingTrack(SBMusicAssetType musicAssetType, bool startFromBeginning, float pitch = 1)
	{
		Log ("BeginPlayingTrack: "+musicAssetType+", startFromBeginning = "+startFromBeginning);
		
		//see if you are cancelling a fade out, and if so start the new music immediately and cancel the fade
		if( faderValue != null )
		{
			faderValue.Complete(false);
			faderValue = null;

			if( currentMusicInstance != null && currentMusicInstance.CurrentPlayState == SBMusicPlayState.Play )
			{
				currentMusicInstance.PauseTrack();
			}
		}
		
		
		
		RemoveAnyDelayMusicInvocations();

		int musicIndex = (int)musicAssetType;
		
		// An out-of-range or unassigned asset only logs a warning and leaves the current music
		// unchanged.
		if( musicIndex < musicTrackAssets.Length && musicTrackAssets[musicIndex] != null )
		{	
			fadeOutVolume = 1;

			StartUnityMusicAssetTrack(musicAssetType, true, startFromBeginning, pitch);
		}
		else
		{
			Debug.LogWarning("Couldn't begin playing track: "+musicAssetType);
		}
	}
	
	
	/// <summary>
	/// Order matters. It loads the instance, optionally stops it to rewind, stops every shared
	/// source and sets its pitch, then pauses the old current track, swaps in the new one and plays
	/// it. The sources are stopped first because every instance plays through the same three
	/// sources.
	/// </summary>
	private void StartUnityMusicAssetTrack(SBMusicAssetType musicAssetType, bool setToCurrentInstance, bool startFromBeginning, float pitch)
	{

		Log ("Start UnityMusicAssetTrack("+musicAssetType+", "+setToCurrentInstance+")");
		if( !enabled )
		{
			return;
		}
		//first load the instance, then tell it to start, then tell instance controller which instance to start
		
		SBMusicTrackInstance musicTrackInstance = LoadMusicInstance(musicAssetType);
		
		if( startFromBeginning )
		{
			musicTrackInstance.StopTrack();
		}

		for(int i=0 ;i<musicAudioSources.Length; i++ )
		{
			if( musicAudioSources[i] != null )
			{
				musicAudioSources[i].Stop();

				musicAudioSources[i].pitch = pitch;
			}
		}
		
		
		if( setToCurrentInstance )
		{
			if( currentMusicInstance != null && currentMusicInstance.CurrentPlayState == SBMusicPlayState.Play )
			{
				Log("<color=yellow>!!! currentMusicInstance about to be changed while playing !!!</color>");
				currentMusicInstance.PauseTrack();
			}
			
			currentMusicInstance = musicTrackInstance;
			
			musicTrackInstance.PlayTrack();

			// Applies the deferred secondary-loop request once, to the track that just became
			// current.
			if( nextTrackShouldSwitchToSecondary )
			{
				nextTrackShouldSwitchToSecondary = false;
				
				currentMusicInstance.ShouldSwitchToSecondaryLoop();

				Log ("Did secondary switch request");
			}
		}
		else
		{
			musicTrackInstance.PlayTrack();
		}
	}
	
	
	private SBMusicTrackInstance LoadMusicInstance(SBMusicAssetType musicAssetType)
	{
		InitMusicController();

		int musicIndex = (int)musicAssetType;
 		
		SBMusicTrackInstance musicTrackInstance = musicInstances[ musicIndex ];
			
		if( musicTrackInstance == null )
		{
			//go load it
			if( musicAudioSources == null || musicAudioSources != null && musicAudioSources.Length == 0 )
			{
				musicAudioSources = new AudioSource[3];

				for(int i=0 ;i<musicAudioSources.Length; i++ )
				{
					musicAudioSources[i] = gameObject.AddComponent<AudioSource>();
					musicAudioSources[i].ignoreListenerVolume = true;
					musicAudioSources[i].priority = 1;
				}
			}
			
			// Title, galaxy map and boss use the intro-and-loop class, InGameMusic1 has its own
			// class, and InGameMusic2 and InGameMusic3 use the two-loop class.
			if( musicAssetType == SBMusicAssetType.TitleTrack || musicAssetType == SBMusicAssetType.GalaxyMapTrack || musicAssetType == SBMusicAssetType.BossTrack1 )
			{
				Log ("Start UnityMusicAssetTrack - Creating music instance for "+musicAssetType);
				musicTrackInstance = new SBUnityAssetIntroAndLoopMusicInstance(musicAssetType, musicAudioSources, musicTrackAssets[(int)musicAssetType].trackClips, musicTrackAssets[(int)musicAssetType].BaseVolume, this);
			}
			else if( musicAssetType == SBMusicAssetType.InGameMusic1 )
			{
				Log ("Start UnityMusicAssetTrack - Creating music instance for "+musicAssetType);
				musicTrackInstance = new SBUnityAssetInGameMusic1Instance(musicAssetType, musicAudioSources, musicTrackAssets[(int)musicAssetType].trackClips , musicTrackAssets[(int)musicAssetType].BaseVolume, this);
			}
			else if( musicAssetType == SBMusicAssetType.InGameMusic2 )
			{
				Log ("Start UnityMusicAssetTrack - Creating music instance for "+musicAssetType);
				musicTrackInstance = new SBUnityAssetIntroAnd2LoopsMusicInstance(musicAssetType, musicAudioSources, musicTrackAssets[(int)musicAssetType].trackClips , musicTrackAssets[(int)musicAssetType].BaseVolume, this);
			}
			else if( musicAssetType == SBMusicAssetType.InGameMusic3 )
			{
				Log ("Start UnityMusicAssetTrack - Creating music instance for "+musicAssetType);
				musicTrackInstance = new SBUnityAssetIntroAnd2LoopsMusicInstance(musicAssetType, musicAudioSources, musicTrackAssets[(int)musicAssetType].trackClips , musicTrackAssets[(int)musicAssetType].BaseVolume, this);
			}
			else
			{
				Debug.LogError("Unknown musicAssetType, "+musicAssetType);
				// Fallback for an unknown type: logs an error and builds an instance with no clips
				// and no controller.
				musicTrackInstance = new SBUnityAssetIntroAndLoopMusicInstance(musicAssetType, musicAudioSources, null, 1, null);
			}
			
			
			
			// The instance is cached, so later calls reuse it and its play position.
			musicInstances[ musicIndex ] = musicTrackInstance;
		}
		
		
		return musicTrackInstance;
		
	}
	
	
//	style of transition where one track played after other after fade out
	private void BeginPlayingTrackFromBeginningAfterDelay(SBMusicAssetType musicAssetType, float delay, float fadeInDuration = 0)
	{
		RemoveAnyDelayMusicInvocations();
		
		pendingEventToStart = StartCoroutine( co_BeginPlayingTrackFromBeginningAfterDelay(musicAssetType, delay, fadeInDuration) );
	}
	
	IEnumerator co_BeginPlayingTrackFromBeginningAfterDelay(SBMusicAssetType musicAssetType, float delay, float fadeInDuration)
	{
		yield return WaitForRealSeconds(delay);
		
		// Cleared before BeginPlayingTrack, because that method calls
		// RemoveAnyDelayMusicInvocations, which stops whatever coroutine pendingEventToStart
		// holds.
		pendingEventToStart = null;
		
		BeginPlayingTrack(musicAssetType,true);
		
		if( fadeInDuration > 0 )
		{
			BeginFadeInWithDuration(fadeInDuration);
		}
		else
		{
			// With no fade-in the new track plays at full fade volume.
			fadeOutVolume = 1;
		}
	}
	
	//style of transition where 1 is faded out, then another played immediately
	private void BeginPlayingTrackAfterFadeOut(SBMusicAssetType musicAssetType, float fadeOut, SBMusicPlayState musicStateForOutgoing, float newMusicFadeIn = 0, bool newMusicStartFromBeginning = false)
	{
		if( !enabled )
		{
			return;
		}
		
		RemoveAnyDelayMusicInvocations();

		// The setup carries the next track, the outgoing play state and the fade-in that
		// FadeOutDidFinish applies.
		BeginFadeOutWithDuration(fadeOut, new SBMusicPostFadeOutSetup(musicAssetType, musicStateForOutgoing, newMusicFadeIn, newMusicStartFromBeginning));
	}

	
	private void BeginFadeOutWithDuration(float duration, SBMusicPlayState trackPostFadeOutPlayState)
	{
		BeginFadeOutWithDuration(duration, new SBMusicPostFadeOutSetup(trackPostFadeOutPlayState) );
	}
	/// <summary>
	/// The fade runs from the current fadeOutVolume to 0, so a fade-out that interrupts a fade-in
	/// at 0.6 starts at 0.6. The pending setup is replaced before the previous fade is completed.
	/// </summary>
	private void BeginFadeOutWithDuration(float duration, SBMusicPostFadeOutSetup postFadeOutInstructions)
	{
		if( !enabled )
		{
			return;
		}
		postFadeOutSetup = postFadeOutInstructions;
		
		if( faderValue != null )
		{
			faderValue.Complete(false);
		}
		
		faderValue = new SFAnimatedValueDelegated(fadeOutVolume, 0, duration, SetFadeVolumeValue)
			.AddEndDelegate(FadeOutDidFinish);
		
		AddAnimatedValue( faderValue  ,false);
		
	}
	
	
	private void BeginFadeInWithDuration(float duration)
	{
		if( !enabled )
		{
			return;
		}
		
		if( faderValue != null )
		{
			Debug.LogWarning("Begin Fade In Called when faderValue already existed...");
			// Any running fade is completed before the new fade-in starts from 0.
			faderValue.Complete(true);
		}
		
		fadeOutVolume = 0;
		
		faderValue = new SFAnimatedValueDelegated(0, 1, duration, SetFadeVolumeValue);
		AddAnimatedValue( faderValue  ,false);
	}
	
	
	void SetFadeVolumeValue(float fadeVolumeValue)
	{
		fadeOutVolume = fadeVolumeValue;
	}
	
	/// <summary>
	/// First the outgoing track is paused or stopped, then the next track starts or the current one
	/// is cleared, then the fade-in or full volume is applied and the setup is cleared.
	/// </summary>
	private void FadeOutDidFinish()
	{
		if( postFadeOutSetup != null )
		{
			if( currentMusicInstance != null )
			{
				if( postFadeOutSetup.outgoingEndPlayState == SBMusicPlayState.Pause )
				{
					currentMusicInstance.PauseTrack();
				}
				else if( postFadeOutSetup.outgoingEndPlayState == SBMusicPlayState.Stop )
				{
					currentMusicInstance.StopTrack();
				}
				else
				{
					Debug.LogWarning("Unexpected outgoingEndPlayState, "+postFadeOutSetup.outgoingEndPlayState);
				}
			}
			
			else
			{
				Debug.LogWarning("FadeOutDidFinish, but currentMusicInst null...");
				
				//not necessarily a warning case -- title screen, begins pause, and the track gets nulled
			}
			
			if( postFadeOutSetup.nextMusicAssetType != SBMusicAssetType.None )
			{
				// faderValue is still set here, so BeginPlayingTrack also completes and clears it.
				BeginPlayingTrack(postFadeOutSetup.nextMusicAssetType, postFadeOutSetup.nextMusicStartFromBeginning);
			}
			else
			{
				//null it out so we know nothing is playing 
				if( currentMusicInstance != null && currentMusicInstance.CurrentPlayState == SBMusicPlayState.Play )
				{
					Debug.LogWarning("[Music]: currentMusicInstance about to be nulled while playing!");
					
					currentMusicInstance.PauseTrack();
				}
				
				currentMusicInstance = null;
				
				// Clearing the current track also drops any deferred secondary-loop request.
				nextTrackShouldSwitchToSecondary = false;
			}
			
		}
		faderValue = null;
		
		if( postFadeOutSetup != null )
		{
			// The fade value is also restored when no next track is set, so the next track started
			// later plays at full volume unless it fades in.
			if( postFadeOutSetup.newMusicFadeIn > 0 )
			{
				BeginFadeInWithDuration(postFadeOutSetup.newMusicFadeIn);
			}
			else
			{
				fadeOutVolume = 1;
			}
			
			postFadeOutSetup = null;
		}
	}
	
	#endregion

	#region Debug music events
	public bool showEventsGUI = false;
	
	public void SwitchMusicDebugView()
	{
		showEventsGUI = !showEventsGUI;
	}
	
	void OnGUI()
	{
		if( showEventsGUI )
		{
			// Buttons fill columns of (height-75)/50 rows. At height 800 that is 14 rows, and
			// button 15 goes in column 1, row 1, at x 290 and y 60.
			int rowsPerColumn = (Screen.height-75)/50;
			
			int tempNumber1 = 0;
			
			foreach(Action eventAction in AllEventActions () )
			{
				// The label comes from the method signature; "Void PauseMenuWillAppear()" becomes
				// "Pause Menu Will Appear" after the prefix and brackets are removed and a space
				// goes before each inner capital.
				if(GUI.Button(new Rect(10 +  (280*(tempNumber1/rowsPerColumn)), 10+(50*(tempNumber1%rowsPerColumn)),270,40),
				              
				              System.Text.RegularExpressions.Regex.Replace( 
				              eventAction.Method.ToString().Replace("Void ",string.Empty).Replace("()",string.Empty),
				              @"(\B[A-Z])" , " $1")
				              
				              
				              ))
				{
					
					eventAction();
					
				}
				
				tempNumber1++;
			}
			
			string instanceName = currentMusicInstance != null ? currentMusicInstance.MusicAssetType.ToString() : "(null)";
			
			string instancePlayingVal = currentMusicInstance != null ? currentMusicInstance.CurrentPlayState.ToString() : "(n/a)";
			
			GUI.Label(new Rect(10, Screen.height-75 +-20,1000,30), "Track Type: ["+currentLocationGameplayTrackType+"] Current Music Instance["+instanceName+"] State: "+instancePlayingVal);

			if( musicAudioSources != null && currentMusicInstance != null )
			{
				tempNumber1 = 0;
				
				for(;tempNumber1<musicAudioSources.Length ;tempNumber1++)
				{
					string volumeString = string.Empty;
					// Builds a 20-cell volume bar with one cell per 0.05; a volume of 0.42 fills 9
					// cells (thresholds 0 through 0.40).
					for(int i=0;i<20 ;i++ )
					{
						if( musicAudioSources[tempNumber1].volume > i* .05f )
						{
							volumeString+="|";
						}
						else
						{
							volumeString+=" ";
						}
					}

					string playHeadString = musicAudioSources[tempNumber1].clip != null ? (int)musicAudioSources[tempNumber1].time + " / "+(int)musicAudioSources[tempNumber1].clip.length : "---/---";
					
					GUI.Label(new Rect(10, Screen.height-75 + (tempNumber1*20),1000,30), "Audio Source["+currentMusicInstance.MusicAssetType+":"+tempNumber1+"] Playing: "+musicAudioSources[tempNumber1].isPlaying+" Volume: "+volumeString+"Playhead: "+playHeadString+" Clip: "+musicAudioSources[tempNumber1].clip);
				}
			}
			
		}
	}

	/// <summary>
	/// The body is empty, so these calls produce no output.
	/// </summary>
	void LogExternalEvent(string logString)
	{
	}
	
	/// <summary>
	/// The body is empty, so Log calls from this class produce no output.
	/// </summary>
	public void Log(string logString)
	{
	}
	
	#endregion
}
