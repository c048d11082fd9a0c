/*
 * Holds the audio clips and scene AudioSources behind a music track, and checks their counts
 * against minimums each subclass supplies. Setting Volume scales every source by baseVolume, and
 * StopAllAudioSources stops and rewinds them all.
 */
using UnityEngine;

/// <summary>
/// This is a music track that has a set of sample data and an AudioSource in the Unity scene that plays it.
/// </summary>
abstract class SBUnityAssetMusicInstance : SBMusicTrackInstance{

    /// <summary>
    /// Multiplier applied to every volume written through Volume; 1.0 leaves values unchanged.
    /// </summary>
    float baseVolume = 1.0f;
    
    protected AudioClip[] audioClips;
    protected AudioSource[] audioSources;
    protected SBMusicController musicController;
    public SBUnityAssetMusicInstance(SBMusicController.SBMusicAssetType musicAssetType, AudioSource[] audioSourcesIn, AudioClip[] audioClipsIn, float baseVolumeIn, SBMusicController musicControllerIn){
        MusicAssetType = musicAssetType;
        baseVolume = baseVolumeIn;
        audioClips = audioClipsIn;
        audioSources = audioSourcesIn;
        musicController = musicControllerIn;
        // Too few clips or sources only logs an error; construction still completes.
        if(audioClipsIn.Length < ExpectedMinimumNumberOfAudioClips()){
            Debug.LogError("Expected at least 2 audio clips");
        }
        if(audioSourcesIn.Length < ExpectedMinimumNumberOfAudioSources()){
            Debug.LogError("Expected at least 2 audio sources");
        }
    }

    protected abstract int ExpectedMinimumNumberOfAudioClips();
    protected abstract int ExpectedMinimumNumberOfAudioSources();


    public override float Volume {
        // Returns the first source's volume with baseVolume divided back out, so setting 0.8
        // reads back 0.8.
        get { return baseVolume != 0f ? audioSources[0].volume / baseVolume : audioSources[0].volume; }
        set {
            for(int i=0;i<audioSources.Length;i++){
                audioSources[i].volume = value*baseVolume;
            }
        }
    }

    protected void StopAllAudioSources(){
        for(int i=0;i<audioSources.Length;i++){
            audioSources[i].Stop();
            // Resetting time makes a later Play start from the beginning.
            audioSources[i].time = 0f;
        }
    }


}
