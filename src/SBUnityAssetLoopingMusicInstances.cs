/*
 * Plays music tracks built from several clips on alternating Unity audio sources, with each
 * following clip scheduled on the audio clock to start as the previous one ends. The
 * intro-and-loop instance plays an intro once on one source and schedules a looping main clip on
 * the other. It remembers which clip and playhead to resume from after a pause. The two-loop
 * instance chains segments: each step starts one clip, schedules the next on the other source, and
 * books a delayed callback that plans the following pair. The in-game subclass adds an interlude
 * and reads clips from a different index layout.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

internal class SBUnityAssetIntroAndLoopMusicInstance : SBUnityAssetMusicInstance 
{

    /// <summary>
    /// Which clip the playhead was in at the last pause or seek; None after a stop.
    /// </summary>
    private enum LoopPlayState
    {
        None,
        InIntro, 
        InLoop,
    }

    private LoopPlayState lastLoopPlayState = LoopPlayState.None;
    /// <summary>
    /// Seconds into the clip named by lastLoopPlayState, not into the whole track.
    /// </summary>
    private float lastPlayheadTime = 0.0f;

    public SBUnityAssetIntroAndLoopMusicInstance(SBMusicController.SBMusicAssetType musicAssetType, AudioSource[] audioSourcesIn, AudioClip[] audioClipsIn, float baseVolume, SBMusicController musicControllerIn) : base(musicAssetType, audioSourcesIn, audioClipsIn, baseVolume, musicControllerIn)
    {
        
    }

    /// <summary>
    /// Clip order is fixed: index 0 is the intro and index 1 the main loop, matching sources 0 and
    /// 1 in PlayTrack.
    /// </summary>
    private AudioClip introClip
    {
        get
        {
            return audioClips[0];
        }
    }

    private AudioClip mainLoopClip
    {
        get
        {
            return audioClips[1];
        }
    }

    protected override int ExpectedMinimumNumberOfAudioClips()
    {
        return 2;
    }

    protected override int ExpectedMinimumNumberOfAudioSources()
    {
        return 2;
    }

    /// <summary>
    /// Maps a time measured from the start of the whole track onto one clip. Example: with a 10 s
    /// intro and a 30 s loop, time 25 gives InLoop at 15 s. Time 45 is past both, so it logs and
    /// leaves the track paused.
    /// </summary>
    public override void AdvanceAndPlayTrackAtTime(float newTrackTime)
    {
        // Pausing first puts the instance in the Pause state, so PlayTrack below takes its resume
        // branch. It resumes from the position written next, which overwrites what PauseTrack
        // recorded.
        PauseTrack();

        if (newTrackTime < introClip.length)
        {
            lastLoopPlayState = LoopPlayState.InIntro;
            lastPlayheadTime = newTrackTime;
        }
        else if (newTrackTime < (introClip.length + mainLoopClip.length))
        {
            lastLoopPlayState = LoopPlayState.InLoop;
            // offset by intro time
            lastPlayheadTime = newTrackTime - introClip.length;
        }
        else
        {
            Debug.LogWarning("Can't AdvanceAndPlayTrackAtTime, time greater than intro + loop");
            return;
        }

        PlayTrack();
    }

    public override void PlayTrack()
    {
        StopAllAudioSources();

        audioSources[0].clip = introClip;
        audioSources[1].clip = mainLoopClip;

        // Only the main loop repeats; the intro plays once and hands over to it.
        audioSources[0].loop = false;
        audioSources[1].loop = true;

        // A play request while already playing restarts from the top: StopTrack clears the saved
        // position and sets Stop, so the next branch runs.
        if (this.CurrentPlayState == SBMusicPlayState.Play)
        {
            Debug.LogWarning("Request to play when already playing... for type" + MusicAssetType);
            StopTrack();
        }

        if (this.CurrentPlayState == SBMusicPlayState.None || this.CurrentPlayState == SBMusicPlayState.Stop)
        {
            // The loop is scheduled on the DSP clock to begin as the intro ends; dividing by pitch
            // turns clip seconds into real seconds. Example: an 8 s intro at pitch 2 ends, and the
            // loop starts, 4 s later.
            audioSources[0].Play();

            // delay the next
            audioSources[1].PlayScheduled (AudioSettings.dspTime + (introClip.length / audioSources[1].pitch));
        }
        else if (this.CurrentPlayState == SBMusicPlayState.Pause)
        {
            // Resuming mid-intro reschedules the loop for the rest of the intro: paused at 3 s of
            // an 8 s intro at pitch 1, the loop starts 5 s later.
            if (lastLoopPlayState == LoopPlayState.InIntro)
            {
                audioSources[0].time = lastPlayheadTime;
                audioSources[0].Play();

                // delay the next
                audioSources[1].PlayScheduled(AudioSettings.dspTime + ((introClip.length - lastPlayheadTime) / audioSources[1].pitch));
            }
            else if (lastLoopPlayState == LoopPlayState.InLoop)
            {
                // Resuming in the loop needs no scheduling, since that source loops on its own.
                audioSources[1].time = lastPlayheadTime;
                audioSources[1].Play();
            }
            else
            {
                Debug.LogWarning("Unexpected prior state, " + lastLoopPlayState + " type: " + MusicAssetType);
            }

        }

        this.CurrentPlayState = SBMusicPlayState.Play;
    }

    /// <summary>
    /// Records the playhead from whichever source is audible, checking the intro first, before
    /// stopping both. If neither is playing, the previously saved position is kept.
    /// </summary>
    public override void PauseTrack()
    {
        if (audioSources[0].isPlaying)
        {
            lastLoopPlayState = LoopPlayState.InIntro;
            lastPlayheadTime = audioSources[0].time;
        }
        else if (audioSources[1].isPlaying)
        {
            lastLoopPlayState = LoopPlayState.InLoop;
            lastPlayheadTime = audioSources[1].time;
        }
        else
        {
            Debug.LogWarning("Unexpected, got pause when neither audio source was playing, " + MusicAssetType);
        }

        StopAllAudioSources();

        this.CurrentPlayState = SBMusicPlayState.Pause;
    }

    public override void StopTrack()
    {
        // Clearing the saved position makes the next PlayTrack start from the beginning of the
        // intro.
        lastLoopPlayState = LoopPlayState.None;
        lastPlayheadTime = 0;

        StopAllAudioSources();

        this.CurrentPlayState = SBMusicPlayState.Stop;
    }
}


internal class SBUnityAssetIntroAnd2LoopsMusicInstance : SBUnityAssetMusicInstance
{
    /// <summary>
    /// Delay after a queued clip starts before the next pair is planned. It is also the playhead at
    /// which that plan starts the clip that is now playing.
    /// </summary>
    const float kNextTrackSetupBuffer = 0.5f;
    Coroutine pendingStateCheckCoroutine;
    /// <summary>
    /// Toggled on every StartAndQueueAudioSegment call, so the source that was queued becomes the
    /// active one on the next call.
    /// </summary>
    bool flipAudioSource;

    /// <summary>
    /// Set by ShouldSwitchToSecondaryLoop and cleared by StopTrack; it steers the loop1 branch
    /// towards the transition clip.
    /// </summary>
    protected bool shouldSwitchToLoop2;

    /// <summary>
    /// Clip indices of the segment last started and the one queued behind it; -1 means nothing has
    /// been planned since a stop.
    /// </summary>
    protected int lastActiveTrackClip = -1;
    protected int lastNextTrackClip = -1;

    // Keep modularized (from other track types) for easier use in extended InGame class
    int kClipLoop1 = 1;
    int kClipIntroToLoop2 = 2;
    int kClipLoop2 = 3;
    /// <summary>
    /// Clip layout for this class: 0 intro, 1 loop1, 2 transition into loop2, 3 loop2.
    /// </summary>
    int kClipIntro = 0;

    /// <summary>
    /// Playhead saved by PauseTrack or ShouldSwitchToSecondaryLoop, used to restart the active
    /// segment where it was.
    /// </summary>
    float playHeadPauseTime = 0.0f;

    public SBUnityAssetIntroAnd2LoopsMusicInstance(SBMusicController.SBMusicAssetType musicAssetType, AudioSource[] audioSourcesIn, AudioClip[] audioClipsIn, float baseVolume, SBMusicController musicControllerIn)
        : base(musicAssetType, audioSourcesIn, audioClipsIn, baseVolume, musicControllerIn)
    {

    }

    protected override int ExpectedMinimumNumberOfAudioClips()
    {
        // intro, loop1, loop2, intro2loop2 
        return 4; 
    }

    protected override int ExpectedMinimumNumberOfAudioSources()
    {
        // fade spots + active spot
        // base class responsible for doing the switching, we don't interact with
        // audio sources directly
        return 3; 
    }

    /// <summary>
    /// Picks the clip to start from lastNextTrackClip, the clip queued last, and then the clip to
    /// queue after it. Loop1 repeats until a switch is requested; then the transition follows it,
    /// loop2 follows the transition, and loop2 repeats. Example: with the switch set and loop1
    /// queued, loop1 starts and the transition clip is queued.
    /// </summary>
    protected virtual void SetupForNextTrackStateStartingAtTime(float startTimeValue)
    {
        int nextLastTrackValue = lastNextTrackClip;

        if (nextLastTrackValue < 0 || nextLastTrackValue == kClipIntro)
        {
            StartAndQueueAudioSegment(kClipIntro, kClipLoop1, startTimeValue);
        } 
        else if (nextLastTrackValue == kClipLoop1)
        {
            // loop1 > loop2
            if (!shouldSwitchToLoop2)
            {    
                // Already playing loop1, just transition to loop1 again
                StartAndQueueAudioSegment(nextLastTrackValue, kClipLoop1, startTimeValue);
            }
            else
            {
                // Queue up the loop1 > loop2 transition live
                StartAndQueueAudioSegment(nextLastTrackValue, kClipIntroToLoop2, startTimeValue);
            }
        }
        else if (nextLastTrackValue == kClipIntroToLoop2)
        {
            StartAndQueueAudioSegment(nextLastTrackValue, kClipLoop2, startTimeValue);
        }
        else if (nextLastTrackValue == kClipLoop2)
        {
            StartAndQueueAudioSegment(nextLastTrackValue, kClipLoop2, startTimeValue);
        }
        else
        {
            Debug.LogWarning("SetupForNextTrackState - Unknown what state is next for current active track: " + lastActiveTrackClip + 
                " current next track: " + lastNextTrackClip);
        }
    }

    // For this track type, we switch to secondary loop (loop2) that has a
    // different tempo and feel
    public override void AdvanceAndPlayTrackAtTime(float newTrackTime)
    {
        Debug.LogWarning("AdvanceAndPlayTrackAtTime not implemented...");
    }

    /// <summary>
    /// The queued source's time is set to zero, so the larger of the two times is the active
    /// source's playhead.
    /// </summary>
    float CurrentActiveSourcePlayheadTime
    {
        get
        {
            return Mathf.Max(audioSources[0].time, audioSources[1].time);

        }
    }

    /// <summary>
    /// Replans at once instead of at the next callback: the current segment keeps its playhead, and
    /// the transition is queued behind it in place of another loop1.
    /// </summary>
    public override void ShouldSwitchToSecondaryLoop()
    {
        shouldSwitchToLoop2 = true;

        // Go to the transition segment right after current loop segment
        ResetCurrentAndQueuedAudio(true);
    }


    /// <summary>
    /// Starts clipToStart at playHeadTime on one source and schedules clipToQueue on the other to
    /// begin as the first ends. It then books SetupForNextTrackState for kNextTrackSetupBuffer
    /// after that moment. Both indices are stored before any early return, so the planner reads
    /// them on its next call.
    /// </summary>
    protected void StartAndQueueAudioSegment(int clipToStart, int clipToQueue, float playHeadTime)
    {
        lastActiveTrackClip = clipToStart;
        lastNextTrackClip = clipToQueue;

        if (this.audioSources[0] == null || this.audioSources[1] == null)
        {
            Debug.LogError ("Null audioSources in StartAndQueueAudioSegment, this.audioSources[0]: " + this.audioSources[0] + " this.audioSources[1]: " + this.audioSources[1]);
            return;
        }
        
        // Alternates the two sources: after a call with flipAudioSource false, source 1 is active
        // and source 0 queued. The next call makes source 0, now playing the queued clip, the
        // active one.
        int activeClipIndex = (flipAudioSource ? 0 : 1);
        int nextClipIndex = (flipAudioSource ? 1 : 0);
        flipAudioSource = !flipAudioSource;

        AudioSource audioSourceToStart = audioSources[activeClipIndex];
        AudioSource audioSourceToQueue = audioSources[nextClipIndex];

        // Leaves the clip alone when the source already holds this segment, as it does when the
        // queued clip becomes active, so its playback carries on.
        if(audioSourceToStart.clip != audioClips[clipToStart]) {
            audioSourceToStart.clip = audioClips[clipToStart];
        }
        audioSourceToQueue.clip = audioClips[clipToQueue];

        if (audioSourceToStart.clip == null)
        {
            Debug.LogError ("Null audio clip, audioSourceToStart.clip: " + audioSourceToStart.clip + " audioSourceToQueue.clip: " + audioSourceToQueue.clip);
            return;
        }

        // A start point at or past the end of the clip falls back to its beginning.
        if  (playHeadTime >= audioSourceToStart.clip.length)
        {
            playHeadTime = 0;
            Debug.LogWarning ("Attempt to advance playhead time past clip to start");
        }

        // Seeks only when more than 0.3 s off, so an already-playing source near the right spot is
        // not jolted. Example: the callback asks for 0.5 s in a clip that has played 0.52 s, so no
        // seek happens.
        if (Mathf.Abs(audioSourceToStart.time - playHeadTime) > 0.3f)
        {
            audioSourceToStart.time = playHeadTime;
        }
        
        audioSourceToQueue.time = 0.0f;

        // Seconds left in the active clip from its playhead, possibly just set; both the queued
        // clip and the next planning callback are timed from this.
        float timeUntilNextClip = (audioSourceToStart.clip.length - audioSourceToStart.time);

        // Play active clip
        if (!audioSourceToStart.isPlaying)
        {
            // An already-playing source, such as the one that was queued, is not restarted.
            audioSourceToStart.Play ();
        }
        // Queue on
        audioSourceToQueue.PlayScheduled(AudioSettings.dspTime + timeUntilNextClip);
        

        // Figure out next step when we're in the middle of the first track?
        // Don't mind overlap if we're doing this
        Coroutine priorStateCoroutine = pendingStateCheckCoroutine;
        // The new callback is booked before the previous one is stopped, so only the latest plan
        // stays pending.
        pendingStateCheckCoroutine = musicController.AddDelayedCallbackMusicInstance(SetupForNextTrackState, timeUntilNextClip + kNextTrackSetupBuffer);
        if (priorStateCoroutine != null)
        {
            musicController.StopCoroutine(priorStateCoroutine);
        }

    }


    /// <summary>
    /// Replans around the segment that is active now. Flipping first cancels the flip made by the
    /// next StartAndQueueAudioSegment call, so the same source stays active. Copying
    /// lastActiveTrackClip into lastNextTrackClip makes the planner start that segment again. When
    /// resetPlayheadTimeToCurrent is false, the time saved by PauseTrack is used.
    /// </summary>
    void ResetCurrentAndQueuedAudio(bool resetPlayheadTimeToCurrent)
    {
        flipAudioSource = !flipAudioSource;

        if (resetPlayheadTimeToCurrent)
        {
            playHeadPauseTime = CurrentActiveSourcePlayheadTime;
        }

        lastNextTrackClip = lastActiveTrackClip;
        SetupForNextTrackStateStartingAtTime(playHeadPauseTime);
    }


    /// <summary>
    /// Runs from the delayed callback, kNextTrackSetupBuffer after the queued clip began. That clip
    /// is therefore started at the buffer time, which matches its actual playhead within the 0.3 s
    /// tolerance.
    /// </summary>
    void SetupForNextTrackState()
    {
        SetupForNextTrackStateStartingAtTime(kNextTrackSetupBuffer);
    }

    public override void PlayTrack()
    {
        StopAllAudioSources();
        
        // Looping is off on every source because segments are chained by scheduling instead.
        this.audioSources[0].loop = false;
        this.audioSources[1].loop = false;
        this.audioSources[2].loop = false;

        if (this.CurrentPlayState == SBMusicPlayState.Play)
        {
            Debug.LogWarning("Request to play when already playing... for type" + MusicAssetType);
            StopTrack();
        }

        if (this.CurrentPlayState == SBMusicPlayState.None || this.CurrentPlayState == SBMusicPlayState.Stop)
        {
            SetupForNextTrackStateStartingAtTime(0.0f);
        }
        else if (this.CurrentPlayState == SBMusicPlayState.Pause)
        {
            // Resuming needs a planned segment; after a stop, both indices are -1.
            if (lastActiveTrackClip >= 0 && lastNextTrackClip >= 0)
            {
                ResetCurrentAndQueuedAudio(false);
            }
            else
            {
                Debug.LogWarning ("Trying to play from prior pause state, but last track clip values are invalid! Stopping and playing instead.");
                StopTrack();
                SetupForNextTrackStateStartingAtTime(0.0f);
            }
        }

        this.CurrentPlayState = SBMusicPlayState.Play;
    }

    /// <summary>
    /// Stops the pending plan so nothing new is scheduled while paused, and saves the playhead for
    /// PlayTrack to resume from.
    /// </summary>
    public override void PauseTrack()
    {
        if (this.pendingStateCheckCoroutine != null)
        {
            musicController.StopCoroutine(pendingStateCheckCoroutine);
        }

        playHeadPauseTime = CurrentActiveSourcePlayheadTime;

        StopAllAudioSources();

        this.CurrentPlayState = SBMusicPlayState.Pause;

    }

    public override void StopTrack()
    {
        StopAllAudioSources();

        // Resetting both indices sends the next plan back to the intro.
        lastActiveTrackClip = -1;
        lastNextTrackClip = -1;
        shouldSwitchToLoop2 = false;

        playHeadPauseTime = 0;


        if(this.pendingStateCheckCoroutine != null)
        {
            musicController.StopCoroutine(this.pendingStateCheckCoroutine);
        }


        this.CurrentPlayState = SBMusicPlayState.Stop;

    }
}

internal class SBUnityAssetInGameMusic1Instance : SBUnityAssetIntroAnd2LoopsMusicInstance
{
    // keep consistent with asset creation
    const int kClipFillin1 = 0;
    const int kClipFillin2 = 1;
    const int kClipFillin3 = 2;
    /// <summary>
    /// In this layout the interlude is at 3 and the intro, loops and transition are at 4 to 7.
    /// These constants hide the base class fields of the same names, so the planner below uses
    /// them.
    /// </summary>
    const int kClipInterlude = 3;

    const int kClipIntro = 4;
    const int kClipLoop1 = 5;
    const int kClipLoop2 = 6;
    const int kClipIntroToLoop2 = 7;

    /// <summary>
    /// Set once the interlude is first started; cleared by StopTrack.
    /// </summary>
    protected bool hasPlayedInterlude;


    public SBUnityAssetInGameMusic1Instance(SBMusicController.SBMusicAssetType musicAssetType, AudioSource[] audioSourcesIn, AudioClip[] audioClipsIn, float baseVolume, SBMusicController musicControllerIn)
        : base(musicAssetType, audioSourcesIn, audioClipsIn, baseVolume, musicControllerIn)
    {

    }

    protected override int ExpectedMinimumNumberOfAudioClips()
    {
        // intro, loop1, loop2, intro2loop2 (4) * 2 (x2 multiplier for interlude track)
        return 8;
    }

    protected override int ExpectedMinimumNumberOfAudioSources()
    {
        // fade spots + active spot
        // base class responsible for doing the switching, we don't interact with
        // audio sources directly
        return 3;
    }

    /// <summary>
    /// Works like the base planner, with an interlude after loop1. The first time loop1 is started,
    /// the interlude is queued behind it; after the interlude, loop1 returns and then repeats. With
    /// a switch requested, loop1 goes to the interlude, the interlude to the transition, then
    /// loop2. Example without a switch: intro, loop1, interlude, loop1, loop1, and so on.
    /// </summary>
    protected override void SetupForNextTrackStateStartingAtTime(float startTimeValue)
    {
        int nextLastTrackValue = lastNextTrackClip;

        if (nextLastTrackValue < 0 || nextLastTrackValue == kClipIntro)
        {
            StartAndQueueAudioSegment(kClipIntro, kClipLoop1, startTimeValue);
        } 
        else if (nextLastTrackValue == kClipLoop1)
        {


            // loop1 > interlude > loop2

            if (!hasPlayedInterlude || shouldSwitchToLoop2)
            {
                StartAndQueueAudioSegment(nextLastTrackValue, kClipInterlude, startTimeValue);
            }
            else
            {
                // Already playing loop1, just transition to loop1 again
                StartAndQueueAudioSegment(nextLastTrackValue, kClipLoop1, startTimeValue);
            }

        }
        else if (nextLastTrackValue == kClipInterlude)
        {
            // The interlude counts as played once it is the segment being started.
            if (!hasPlayedInterlude)
            {
                hasPlayedInterlude = true;
            }

            if (shouldSwitchToLoop2)
            {
                // Switch from interlude to intro 2 loop 2 section
                StartAndQueueAudioSegment(nextLastTrackValue, kClipIntroToLoop2, startTimeValue);
            }
            else
            {
                // Go back to main play loop
                StartAndQueueAudioSegment(nextLastTrackValue, kClipLoop1, startTimeValue);
            }
        }
        else if (nextLastTrackValue == kClipIntroToLoop2)
        {
            StartAndQueueAudioSegment(nextLastTrackValue, kClipLoop2, startTimeValue);
        }
        else if (nextLastTrackValue == kClipLoop2)
        {
            StartAndQueueAudioSegment(nextLastTrackValue, kClipLoop2, startTimeValue);
        }
        else
        {
            Debug.LogWarning("SetupForNextTrackState - Unknown what state is next for current active track: " + lastActiveTrackClip + 
                " current next track: " + lastNextTrackClip);
        }
    }

    public override void StopTrack()
    {
        // Reset before the base stop, so the next play queues the interlude again after the first
        // loop1.
        hasPlayedInterlude = false;

        base.StopTrack();
    }



}
