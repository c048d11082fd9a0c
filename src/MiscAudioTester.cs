/*
 * Audio test that mutes its sources at start. Each frame it finds the paddle through the object
 * named SpaceShip and a meteor by a fixed clone name. Until a meteor is found, it keeps this
 * object 10 units in front of the main camera. co_DopplerFollowMeteor follows the meteor and turns
 * the closing speed between a smoothed camera position and the meteor's extrapolated path into
 * pitch and distance-based volume. It runs until the meteor is destroyed.
 */
using UnityEngine;
using System.Collections;

public class MiscAudioTester : MonoBehaviour {

  public AudioClip testAudioClip;
  public AudioSource[] testAudioSources;
  private Camera mainCam;
  public bool overridePitch = false;
  SBPaddleController spaceShipGameObject;
  SBMeteorVisualController meteorGameObject;

  public bool goHardCoded = false;

  public float pitch = 1f;
  public float pitchVariance = 0.2f;
  public float dopplerMediumVelocity = 50f;
  public float dopplerPitchOffset = 1f;
  public float dopplerMinimumPitch = 0.5f;
  public float dopplerVolumeDistance = 300f;
  public float dopplerVolumeScalar = 3f;


	void Start () {

    // Just to ensure they are turned off:
    for (int i=0; i<testAudioSources.Length; i++) {
      testAudioSources[i].volume = 0f;
    }
	}

	void Update () {
    if (spaceShipGameObject == null) {
      GameObject shipObj = GameObject.Find("SpaceShip");
      // Requires an object named SpaceShip whose parent holds SBPaddleController.
      if (shipObj != null && shipObj.transform.parent != null) {
        spaceShipGameObject = shipObj.transform.parent.GetComponent<SBPaddleController>();
      }
    }

    if (meteorGameObject == null && spaceShipGameObject != null) {
      // The meteor is searched only after the paddle is found.
      GameObject testObj = GameObject.Find("MeteorPesudoPrefab(Clone) - 1");
      if (testObj != null) {
        meteorGameObject = testObj.GetComponent<SBMeteorVisualController>();
      }
    }

    if (Camera.main == null) {
      Debug.LogWarning("main cam is null");
      return;
    }

    if (meteorGameObject == null) {
      transform.position = Camera.main.transform.position + Camera.main.transform.forward * 10;
    }

    if (overridePitch) {
    }

    if (Input.GetKeyDown(KeyCode.F)) {
    }
	}

  AudioSource[] audioSources {
    get {
      return testAudioSources;
    }
  }

  IEnumerator co_DopplerFollowMeteor () {

    // Tuning values are read once, when the coroutine starts.
    float dopplerMediumVel = dopplerMediumVelocity;
    float dopplerPitchOffsetVal = dopplerPitchOffset;
    float dopplerMinPitch = dopplerMinimumPitch;
    float dopplerMaxDist = dopplerVolumeDistance;
    float dopplerVolScalar = dopplerVolumeScalar;

    // Mute audio sources:
    for (int i=0; i<audioSources.Length; i++) {
      audioSources[i].volume = 0f;
    }

    Transform observerTransform = Camera.main.transform;
    SBMeteorVisualController meteorController = meteorGameObject;

    // The meteor position is extrapolated from its start point along its current forward axis at
    // Speed() times the elapsed gameplay time, not read from its transform.
    Vector3 meteorStartPosition = meteorController.transform.position;
    float startTime = SFTime.gameplayTime;

    Vector3 priorCameraPos = observerTransform.position;

    while (meteorController != null) {
      // doppler code test:
      transform.position = meteorController.transform.position;

      priorCameraPos = Vector3.Lerp(priorCameraPos, observerTransform.position, 0.2f);
      Vector3 priorMeteorPos = meteorStartPosition + meteorController.Speed() * meteorController.transform.forward * (SFTime.gameplayTime - startTime);

      float dist = Vector3.Distance(priorCameraPos, priorMeteorPos);

      // One frame passes between the two distance samples that give deltaDist.
      yield return null; 

      if (meteorController != null) {
        priorCameraPos = Vector3.Lerp(priorCameraPos, observerTransform.position, SFTimeController.FrameRateIndependentLerpValue(0.2f, SFTimeType.Gameplay));
        priorMeteorPos = meteorStartPosition + meteorController.Speed() * meteorController.transform.forward * (SFTime.gameplayTime - startTime);

        float newDist = Vector3.Distance(priorCameraPos, priorMeteorPos);
        // Positive while the camera and the meteor are closing.
        float deltaDist = dist - newDist;

        // Clamping the frame time to 0.0001–0.1 keeps the division finite; a zero delta becomes
        // 0.0001.
        float timeDeltaVal = Mathf.Clamp(SFTime.gameplayDeltaTime, 0.0001f, (0.1f));
        float deltaV = deltaDist / (1.3199999f * timeDeltaVal);

        // Fades the volume in linearly over the first second.
        float startTimeVolumeScalar = Mathf.Clamp01((SFTime.gameplayTime-startTime) * 1f);

        // Adjust emitters:
        for (int i=0; i<audioSources.Length; i++) {
          // Pitch is 1 + deltaV/medium + offset, clamped to dopplerMinPitch–10. With the defaults,
          // deltaV 0 gives 2 and deltaV -50 gives 1.
          float newTargetPitch = Mathf.Clamp(DopplerScalar(deltaV, dopplerMediumVel) + dopplerPitchOffsetVal, dopplerMinPitch, 10f);

          audioSources[i].pitch = newTargetPitch;
          // Sources 0 and 1 use dopplerMaxDist and dopplerVolScalar; the others use 180 and a
          // scalar of 1. At distance 150 with the defaults, that gives (1-0.5)²×3 = 0.75 and
          // (1-150/180)² ≈ 0.028.
          audioSources[i].volume = startTimeVolumeScalar * Mathf.Clamp01( Mathf.Pow(Mathf.Clamp01(1f-(newDist/((i<2 ) ? dopplerMaxDist : 180f ))), 2f) * ((i<2) ? dopplerVolScalar : 1f));
        }
      }
    }
  }

  /// <summary>
  /// For example, a relative speed of 25 through a medium of 50 gives 1.5.
  /// </summary>
  float DopplerScalar(float deltaRelativeVelocity, float speedThroughMedium) {
    return 1f + (deltaRelativeVelocity/speedThroughMedium);
  }
}
