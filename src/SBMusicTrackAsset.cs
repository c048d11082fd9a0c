/*
 * Holds a set of audio clips and a base volume between zero and one.
 */
using UnityEngine;

public class SBMusicTrackAsset : ScriptableObject {
    public AudioClip[] trackClips;

    [Range(0.0f, 1.0f)]
    public float BaseVolume = 0.65f;
}
