/*
 * Drives a core effect built from particles, a light and audio. Ten orbs are cloned from FirstOrb
 * onto five shells set at different angles and spun around the core, with an optional pulsar mode
 * that also spins the whole object. Start builds the orbs and sets their radius, and Update spins
 * the shells until absorption begins. BeginAbsorbsionToPaddle detaches the orbs, fades the light
 * and animates their paths to a paddle over absorbDuration. OrbAbsorbsionPathsFinished then moves
 * ShipAbsorbsionEmitter onto the ship and tints the paddle, while the audio methods ramp pitch and
 * distortion and play the explosion and absorb clips.
 */
using UnityEngine;
using System;

public class SBNeutrinoCoreController : SFParticleSystemSet
{
	public ParticleSystem ShellEdgeOutEmitter , VortexInEmitter , BoomEmitter ,
	ReflectorEmitter, FirstOrb, ShipAbsorbsionEmitter, PulsarEmitter;
	public Light PointLight;
	/// <summary>
	/// Set by BeginAbsorbsionToPaddle and cleared on X key down; while true, Update stops spinning
	/// the shells and ShellEdgeOutEmitter, so the detached orbs move only along their absorb paths.
	/// </summary>
	bool hasBegunAbsorbsionToPaddle = false;

	public float pulsarModeRotationSpeed = 360;
	public float pulsarCoreEmitterRotationSpeed = 150;

	public float RotationSpeed = 10f;
	public float OrbitalSpeed = 400f;
	public float OrbitalRadius = 1.3f;
	/// <summary>
	/// Holds orbsPerRing clones per shell in shell order, so orbs 2k and 2k+1 share shell k;
	/// UpdateOribitalDistance relies on this pairing.
	/// </summary>
	ParticleSystem[] orbitalOrbs;
	GameObject[] orbitalShells;
	Vector3[] orbitalAbsorbVectors;

	public float absorbDuration = 1.3f;
	public float absorbOrbVelcoity = 9f;
	public float absorbOrbLifetime = 1f;
	public float absorbOrbSpeed = 1f;
	public float absorbOrbSize = 0.25f;
	public float absorbColorChangeDuration = 3.0f;

	public SBPaddleController AbsorbToPaddle;

	/// <summary>
	/// Lets InitOrbs run once even though Start, UpdateOribitalDistance and BeginMainEmission all
	/// call it, so those methods may run before Start.
	/// </summary>
	bool hasInitedOrbs = false;


	public override void Start()
	{
		base.Start ();

		InitOrbs ();
		// FirstOrb is only the template for the clones; it is hidden after InitOrbs so it does not
		// show as an extra orb at the core.
		FirstOrb.gameObject.SetActive (false);

		UpdateOribitalDistance (OrbitalRadius);
	}

	void InitOrbs ()
	{
		if( hasInitedOrbs )
			return;

		hasInitedOrbs = true;

		int orbitalCount = 5;
		int orbsPerRing = 2;

		// Setup Emitters
		orbitalShells = new GameObject[orbitalCount ];
		orbitalOrbs = new ParticleSystem[orbitalCount * orbsPerRing ];

		var orbIndex = 0;
		for (int i = 0; i < orbitalCount; ++i)
		{
			orbitalShells[i] = new GameObject( "Shell " + i );
			SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(orbitalShells[i], gameObject);
			// Shell i is tilted i*72 degrees about Z and then turned i*72 degrees about its local
			// up axis (shell 2 gets 144 and 144), which spreads the five orbit planes across
			// different orientations.
			orbitalShells[i].transform.localRotation = Quaternion.Euler(0,0, ( i * 360f / orbitalCount ) );
			orbitalShells[i].transform.Rotate(Vector3.up , i * ( 360f / orbitalCount ));
			for (int j = 0; j < orbsPerRing; ++j)
			{
				var orb = UnityEngine.Object.Instantiate(FirstOrb);
				orb.playOnAwake = true;
				orb.transform.parent = orbitalShells[i].transform;
				orbitalOrbs[orbIndex] = orb;
				orbIndex++;
			}
		}
	}

	public override void Update ()
	{
		base.Update ();

		bool pulsarEmitterIsActive = PulsarEmitter.gameObject.activeSelf;
		if( pulsarEmitterIsActive ) {
			var localRotation = 
				Quaternion.Euler(283.2643f, 270, 150.6242f);
			// The angle comes from total gameplay time rather than being accumulated, so the
			// pulsar turns -180 degrees per gameplay second about a fixed base orientation.
			localRotation *= Quaternion.Euler(0, 0, -180 * SFTime.gameplayTime );
			
			PulsarEmitter.transform.localRotation = localRotation;
			// These spins use menuDeltaTime, while the shells below use gameplayDeltaTime, so the
			// pulsar spin runs on the menu clock.
			transform.Rotate(0, pulsarModeRotationSpeed * SFTime.menuDeltaTime, 0);

			ShellEdgeOutEmitter.transform.Rotate(0, pulsarCoreEmitterRotationSpeed * SFTime.menuDeltaTime, 0);

			VortexInEmitter.transform.Rotate(0, pulsarCoreEmitterRotationSpeed * SFTime.menuDeltaTime, 0);
		}

		if (AbsorbToPaddle != null) {
			// Only while AbsorbToPaddle is set: pressing X restarts emission and clears the absorb
			// flag, and releasing X starts the absorb sequence toward that paddle.
			if(Input.GetKeyDown(KeyCode.X)) {
				VortexInEmitter.Play ();
				ShellEdgeOutEmitter.Play ();
				hasBegunAbsorbsionToPaddle = false;
				for( var i = 0; i < orbitalOrbs.Length; ++i) {
					orbitalOrbs[i].Play();
				}
			}
			if (Input.GetKeyUp(KeyCode.X)) {
				BeginAbsorbsionToPaddle(AbsorbToPaddle);
			}
		}

		if (!hasBegunAbsorbsionToPaddle) {
			if (!pulsarEmitterIsActive)
				ShellEdgeOutEmitter.transform.Rotate(Vector3.up, -RotationSpeed * SFTime.gameplayDeltaTime);
			// Each shell spins about its own local up axis at OrbitalSpeed degrees per second;
			// because the shells are tilted differently, their orbs trace different circles.
			for (int currentShell = 0; currentShell < orbitalShells.Length; ++currentShell)
				orbitalShells[currentShell].transform.Rotate(Vector3.up, OrbitalSpeed * SFTime.gameplayDeltaTime, Space.Self);
		}
	}

	#region Settings

	public void SetOribitalDistancePercentage ( float percentage )
	{
		// For example, 0.5 with OrbitalRadius 1.3 places the orbs 0.65 from their shell centers.
		UpdateOribitalDistance ( OrbitalRadius * percentage );
	}

	void UpdateOribitalDistance ( float orbitalRadius )
	{
		InitOrbs ();

		// Even indices go to +r and odd indices to -r on local X, so the two orbs of each shell
		// sit opposite each other.
		for (var i = 0; i < orbitalOrbs.Length; ++i) {
			orbitalOrbs[i].transform.localPosition = new Vector3( 
			                                                                   orbitalRadius * ( ( i % 2 == 0 ) ? 1 : -1) ,
			                                                                   0 ,
			                                                                   0 );
		}
	}

	#endregion

	// emission
	public void BeginMainEmission ()
	{
		InitOrbs ();
		for (int i = 0; i < orbitalOrbs.Length; ++i) {
			orbitalOrbs [i].Play ();
		}
		ShellEdgeOutEmitter.Play ();
		VortexInEmitter.Play ();

	}

	/// <summary>
	/// Returns absorbDuration so the caller can time what follows to the length of the orb flight.
	/// </summary>
	public float BeginAbsorbsionToPaddle ( SBPaddleController paddleController )
	{
		AbsorbToPaddle = paddleController;
		hasBegunAbsorbsionToPaddle = true;
		VortexInEmitter.Stop ();
		ShellEdgeOutEmitter.Stop ();
		BoomEmitter.Play ();

		orbitalAbsorbVectors = new Vector3[orbitalOrbs.Length ];
		for (int currentOrb = 0; currentOrb < orbitalOrbs.Length; ++currentOrb) {
			// Reparenting to the core stops the shell spin from carrying the orb and puts its path
			// in the core's local space.
			orbitalOrbs[currentOrb].transform.parent = transform;

			// The orbs are spread evenly around a circle: with 10 orbs the step is 36 degrees, so
			// orb 0 gets (0,1,0) and orb 5 gets (0,-1,0).
			float angle = currentOrb * ( 2 * Mathf.PI / orbitalOrbs.Length );
			orbitalAbsorbVectors[currentOrb] = new Vector3( Mathf.Sin( angle ) , Mathf.Cos( angle ) ,0 );

			orbitalOrbs[currentOrb].startLifetime = absorbOrbLifetime ;
			orbitalOrbs[currentOrb].startSpeed = absorbOrbSpeed ;
			orbitalOrbs[currentOrb].startSize = absorbOrbSize ;
		}



		// The light fades from its current intensity to 0 in a seventh of absorbDuration, about
		// 0.19 s for 1.3.
		AddAnimatedValue (new SFAnimatedValueDelegated (PointLight.intensity, 0, absorbDuration / 7f ,SBEaseType.Linear ,UpdatePostAbsorbsionLightIntensity ), false);
		// This animator drives the paths from 0 to 1 on gameplay time and calls
		// OrbAbsorbsionPathsFinished at the end.
		AddAnimatedValue (new SFAnimatedValueDelegated (0 , 1f , absorbDuration, SBEaseType.Linear , SFTimeType.Gameplay, UpdateOrbAbsorbsionPaths , OrbAbsorbsionPathsFinished ), false);
		if (PulsarEmitter.gameObject.activeSelf) {
			PulsarEmitter.playbackSpeed = 1.5f;
			PulsarEmitter.Emit(200);
			PulsarEmitter.Stop();
		}
		
		return absorbDuration;
	}

	void UpdatePostAbsorbsionLightIntensity ( float newValue )
	{
		PointLight.intensity = newValue;
	}

	void UpdateOrbAbsorbsionPaths ( float percentage )
	{
		var paddle = AbsorbToPaddle;
		// The target is half a forward unit in front of the paddle, converted into core space on
		// every step so a moving paddle is still reached.
		var endPosition = transform.InverseTransformPoint (paddle.transform.position + paddle.transform.forward / 2.0f);
		for( var i = 0; i < orbitalOrbs.Length; ++i) {
			// The same unit vector serves as both the start position and the launch axis.
			UpdateOrbBoomToPosition ( percentage , orbitalOrbs[i].gameObject, orbitalAbsorbVectors[i], endPosition, orbitalAbsorbVectors[i] , absorbOrbVelcoity );
		}
	}

	void OrbAbsorbsionPathsFinished ()
	{
		SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(ShipAbsorbsionEmitter.gameObject, AbsorbToPaddle.SpaceShipController.gameObject);
		ShipAbsorbsionEmitter.transform.localPosition = new Vector3( 0.0f , 0.0f , 0.5f );
		ShipAbsorbsionEmitter.Play ();
		for( var i = 0; i < orbitalOrbs.Length; ++i) {
			orbitalOrbs[i].Stop();
		}
		
		AbsorbToPaddle.ColorizeForDamage(SBPaddleDamageType.CoreAbsorbsion , absorbColorChangeDuration , 0.0f);
	}

	void UpdateOrbBoomToPosition ( float percentage , GameObject oreGameObject , Vector3 startPosition , Vector3 endPosition , Vector3 launchAxis , float upVelocity ) {
		// Sqrt throws the orb outward fast early, while percentage^4 keeps the blend near that
		// outward point until late; with velocity 9, at 0.5 the orb is 6.36 out with weight
		// 0.0625, and at 1 the weight is 1, so it lands exactly on endPosition.
		oreGameObject.transform.localPosition = Vector3.Lerp ( 
			startPosition + launchAxis * upVelocity * Mathf.Sqrt ( percentage ) ,
			endPosition,
			SFMath.Pow(percentage , 4 ));
	}


	public void CleanupAndDestroyAll ()
	{
		// The emitter may sit under the ship after OrbAbsorbsionPathsFinished, so it is brought
		// back under this object before DestroyImmediately runs.
		if (ShipAbsorbsionEmitter != null) {
		    ShipAbsorbsionEmitter.transform.parent = transform;
		}
		DestroyImmediately ();
	}

	public void PrepForDisablingIfNeeded ()
	{
		ShellEdgeOutEmitter.playOnAwake = true;
		VortexInEmitter.playOnAwake = true;
		PulsarEmitter.playOnAwake = true;
		AudioRampUpSource.playOnAwake = true;
	}

	[UnityEngine.ContextMenu("Setup Pulsar")]
	public void SetupForPulsar ()
	{ 
		PulsarEmitter.playbackSpeed = 1.0f;
		PulsarEmitter.gameObject.SetActive(true);
		// Both core emitters take the pulsar's start color so the core matches it.
		ShellEdgeOutEmitter.startColor = PulsarEmitter.startColor ;
		VortexInEmitter.startColor = PulsarEmitter.startColor;
		PulsarEmitter.Play();
		ShellEdgeOutEmitter.Play();
		VortexInEmitter.Play();
	}

	public void SetupAsAlreadyCollected ()
	{ 
		// Only FirstOrb is tinted, so orbs already cloned by InitOrbs keep their color; the grey
		// reaches the orbs only if this runs before cloning.
		ShellEdgeOutEmitter.startColor = SFColorUtilities.GreyWithAlpha(1.0f, 0.4f) ;
		VortexInEmitter.startColor = SFColorUtilities.GreyWithAlpha(1.0f, 0.4f);
		FirstOrb.startColor = SFColorUtilities.GreyWithAlpha(1.0f, 0.25f);
	}


	#region Audio
	[SerializeField] AudioSource AudioRampUpSource , AudioRampUpSource2 , AudioEffectSource;
	[SerializeField] AudioDistortionFilter AudioDistortionEffect;
	[SerializeField] AudioClip AudioDroneClip, AudioCoreExplosionClip, AudioCoreAbsorbsionClip;

	public void SetBoilRampUpToPercentage ( float percentage )
	{
		// Pitch maps 0..1 to 0.5..20; for example, 0.5 gives 10.25.
		AudioRampUpSource.pitch = 0.5f + percentage * 19.5f;
		AudioRampUpSource2.pitch = 0.5f + percentage * 19.5f;
		AudioRampUpSource2.volume = 0.125f;
		AudioDistortionEffect.distortionLevel = percentage * 0.7f;

		if (!AudioRampUpSource.isPlaying)
			AudioRampUpSource.Play();

		if (!AudioRampUpSource2.isPlaying)
			AudioRampUpSource2.Play();
	}

	public void PlayInitialCoreReveal()
	{
		AudioDistortionEffect.distortionLevel = 0.0f;
		AudioEffectSource.Play();
	}

	bool droningEffectHasBeenSetup = false;
	public void SetDroningEffectToPercentage ( float percentage )
	{
		// The first call switches AudioRampUpSource to the drone clip at base pitch and silences
		// the second source; later calls only change distortion.
		if (!droningEffectHasBeenSetup) {
			droningEffectHasBeenSetup = true;
			AudioRampUpSource.clip = AudioDroneClip;
			AudioRampUpSource.pitch = 0.5f;
			AudioRampUpSource.Play();
			
			AudioRampUpSource2.Stop();
			AudioRampUpSource2.volume = 0;
		}
		// Multiplying by 4 reaches the full 0.75 at percentage 0.25; Mathf.Lerp clamps t, so the
		// level stays at 0.75 above that.
		AudioDistortionEffect.distortionLevel = Mathf.Lerp(0.0f, 0.75f, percentage * 4);
	}

	public void PlayCoreExplodeToAbsorb()
	{
		AudioRampUpSource.Stop();
		AudioRampUpSource2.Stop();
		AudioRampUpSource2.volume = 0;
		AudioDistortionEffect.distortionLevel = 0.7f;
		AudioEffectSource.clip = AudioCoreExplosionClip;
		AudioEffectSource.Play();
	}

	public void PlayFinalAbsorb()
	{
		// PlayOneShot layers the absorb clip over the explosion clip already assigned to
		// AudioEffectSource instead of replacing it.
		AudioEffectSource.PlayOneShot(AudioCoreAbsorbsionClip);
	}
	#endregion
}
