/*
 * Starts clip A at once and schedules two more starts on the DSP clock, one and two clip lengths
 * ahead, with vSync off and the frame rate held at 4 per second.
 */
using UnityEngine;

public class MiscTestAudioGaplessScript : MonoBehaviour {

  public AudioClip testClipA;
  public AudioClip testClipB;
  public AudioSource testAudioSource;

	void Start () {
    testAudioSource.clip = testClipA;
    Application.targetFrameRate = 4;
    QualitySettings.vSyncCount = 0;
    testAudioSource.Play();
    testAudioSource.PlayScheduled(AudioSettings.dspTime + testAudioSource.clip.length);
    testAudioSource.PlayScheduled(AudioSettings.dspTime + testAudioSource.clip.length*2);
	}
	
	void Update () {
    if (testAudioSource.isPlaying == false) {
    }
	}
}
