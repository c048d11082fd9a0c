/*
 * Abstract base for one playable music track. It exposes the track's asset type, play state,
 * volume and pitch, requires seek, play, pause and stop, and offers optional hooks whose defaults
 * do nothing or only log a warning.
 */
using UnityEngine;


internal abstract class SBMusicTrackInstance
{
	public SBMusicController.SBMusicAssetType MusicAssetType
	{
		get;
		protected set;
	}
	public SBMusicPlayState CurrentPlayState
	{
		get;
		protected set;
	}
	
	public virtual float Volume
	{
		get;
		set;
	}

	public virtual float Pitch
	{	
		get;
		set;
	}

	#region Play State Handling
	
	public abstract void AdvanceAndPlayTrackAtTime(float newTrackTime);
	
	public abstract void PlayTrack();
	
	public abstract void PauseTrack();
	
	public abstract void StopTrack();
	#endregion

	#region Additional, optional behaviors

	public virtual void SetMainParameterValue(float newValue)
	{
	}
	
	public virtual void ShouldSwitchToSecondaryLoop()
	{
		Debug.LogWarning("ShouldSwitchToSecondaryLoop unimplemented for music: "+MusicAssetType);
	}
	#endregion
}
