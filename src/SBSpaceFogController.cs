/*
 * Controls a fog particle system that can be parented to a camera at a fixed offset and takes its
 * color from the level's visual data. Level transitions change its emission and set a target
 * playback speed, and Update moves the actual speed toward that target by a limited amount each
 * frame, so changes ease in rather than jump. Skybox transitions stop the fog, and galaxy-map
 * transitions pause and resume it.
 */
using UnityEngine;

/**
 * Screen Space Fog is a particle system that lays a slight mist over the screen for some ethereal goodness
 */
public class SBSpaceFogController : SFUnityAnimatableMonoBehavior {


	/// <summary>
	/// The maximum change in playback speed per second of gameplay time, used as the step limit in
	/// Update.
	/// </summary>
	private const float kMaxPlaybackDeltaRate = 0.85f;
	
	public GameObject tempLatchGameObj;


	// Use this for initialization
	void Start () {
		if (tempLatchGameObj != null) {
			SetupOnCameraGameObject(tempLatchGameObj);
		}
	}

	ParticleSystem _fogParticleSystem;
	private ParticleSystem fogParticleSystem {
		get {
			if (_fogParticleSystem == null) {
				_fogParticleSystem = this.GetComponent<ParticleSystem>();
			}
			return _fogParticleSystem;
		}
	}

	// Update is called once per frame
	public override void Update () {
		base.Update ();
		if (fogParticleSystem.playbackSpeed != targetPlaybackSpeed) {
			// Each frame allows at most kMaxPlaybackDeltaRate times the gameplay delta, so a drop
			// from 1.0 to 0.35 spreads over about 0.76 s.
			fogParticleSystem.playbackSpeed = SFMath.ValueWithMaxChange( fogParticleSystem.playbackSpeed , targetPlaybackSpeed , kMaxPlaybackDeltaRate * SFTime.gameplayDeltaTime );
		}
	}


	// hard latch to camera gameobject
	public void SetupOnCameraGameObject (GameObject camGameObj) {
		transform.parent = camGameObj.transform;
		// The fog sits 30 units up and 230 units ahead in camera space, and resetting the rotation
		// aligns it with the camera.
		transform.localPosition = new Vector3(0.0f, 30.0f, 230.0f);
		transform.localRotation = Quaternion.identity;
	}


	public ParticleSystem FogParticleSystem () {
		return fogParticleSystem;
	}


	float targetPlaybackSpeed = 1.0f;

	#region SBVisualLevelBeginEndDelegate implementation
	
	public void WillBeginGameplayWithVisualData(SBGalaxyLocationVisualAssetModel skyboxVisualData)
	{
		fogParticleSystem.startColor = skyboxVisualData.SpaceFogColor;
	}
	
	public void WillBeginNewLevelTransition()
	{
		fogParticleSystem.Play();
		targetPlaybackSpeed = 1.0f;
		fogParticleSystem.SetEmissionRateSF(40f);
	}
	
	public void WillEndLevelTransition()
	{
		// On devices at or below this tier, emission is also cut from 40 to 10 when the transition
		// ends.
		if (SBPerformanceSettings.PerformanceTierIsEqualOrLessThan(SBDevicePerformanceTier.iPhone6_GenOrEquiv)) {
			fogParticleSystem.SetEmissionRateSF(10f);
		}
		targetPlaybackSpeed = 0.35f;
	}
	

	public void LevelTransitionSetToInOutPercentage(float percentage)
	{
	}
	
	public void SkyboxTransitionWillBegin()
	{
		fogParticleSystem.Stop ();
	}

	public void WillBeginGameplayGalaxyMapTransition ()
	{
		Debug.Log ("WillBeginGameplayGalaxyMapTransition");
		fogParticleSystem.Pause();
	}
	
	public void DidReturnFromGameplayGalaxyMapTransition ()
	{
		Debug.Log ("DidReturnFromGameplayGalaxyMapTransition");
		fogParticleSystem.Play();
	}
	
	#endregion

}
