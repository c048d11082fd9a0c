/*
 * Plays the opening intro: the player's paddle flies a scripted path past spinning obstructions
 * while the skybox blends from the intro material to the main menu one, 3D title words fly in, and
 * control then passes to the navigation controller before this object destroys itself. Start
 * blocks collider input and launches _BeginIntroSequence, which dereferences mainCamController
 * after one frame, so BeginWithCameraController must have run by then. Update drives
 * UpdateSpaceShipPath, and LateUpdate then places the camera behind the paddle. The stages share
 * one-shot flags and times in seconds since pathStartTime, where 0 means a time is not yet set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;
using UnityEngine;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;

public class SBIntroController : SFUnityAnimatableMonoBehavior
{
	/// <summary>
	/// Set in Awake and cleared in FinishUpAndDestroy, so it is null once the intro has finished.
	/// </summary>
	public static SBIntroController SharedInstance;

	private void Awake()
	{
		SBIntroController.SharedInstance = this;
	}

	private void Start()
	{
		// Collider input stays blocked until the hand-off step in UpdateSpaceShipPath calls
		// StopPreventingColliderInput.
		SFInputController.SharedInstance.BeginPreventingColliderInput();
		SBAchievementsManager.SharedInstance.BeginInitialServerAuthentication();
		
		animatedValueSet = new SFAnimatedValueSet(20);
		StartCoroutine(_BeginIntroSequence());
	}
	
	/// <summary>
	/// Keyboard hooks that run single stages again: A replays the text fly-in, S snaps the words to
	/// zero, T down rebuilds the blended skybox and T up starts its blend, P restarts the fly-by
	/// path.
	/// </summary>
	private void DebugUpdate()
	{
		if (Input.GetKeyUp(KeyCode.A))
		{
			StartCoroutine(BeginIntroTextAnimations());
		}
		if (Input.GetKeyUp(KeyCode.S))
		{
			ZeroIntroText();
		}
		
		if (Input.GetKeyDown(KeyCode.T))
		{
			SetupSkyboxAnimation();
		}
		if (Input.GetKeyUp(KeyCode.T))
		{
			BeginSkyboxAnimation();
		}
		
		if (Input.GetKeyUp(KeyCode.P))
		{
			BeginSpaceShipPath();
		}
	}

	public override void Update()
	{
		// The base update runs first, then the path logic for this frame.
		base.Update();
		
		UpdateSpaceShipPath();
	}

	public void LateUpdate()
	{
		// Runs after every Update, so the camera is placed from the paddle position set this
		// frame.
		LateUpdateSpaceShipPath();
	}

	/// <summary>
	/// Gathers what later stages need: CreateIntroText builds introWordsGameObject and the preload
	/// returns navigationGameObject, and BeginSpaceShipPath uses both. The skybox rotation is set
	/// to the main menu location's rotation at once, while the material still shows the intro side
	/// of the blend.
	/// </summary>
	public void BeginWithCameraController(SBMainCameraController camController)
	{
		mainCamController = camController;
		mainCamController.GatherUICam(true);
		
		CreateIntroText();
		mainMenuController = gameInstance.NavigationController.PreloadMainMenu();
		navigationGameObject = gameInstance.NavigationController.NavigationGameObject();
		
		SetupSkyboxAnimation();
		
		SBGalaxyLocationVisualAssetModel visualAssetModel =  SBObjectCache.SharedInstance.GalaxyLocationVisualAssetForSkyboxType(SBObjectCache.SharedInstance.SkyboxTypeForMainMenu());
		camController.SetSkyboxRotation(visualAssetModel.skyboxRotation);
	}
	
	/// <summary>
	/// Timeline of the intro. The paddle controller is created after one frame and must exist
	/// before BeginSpaceShipPath reads it. Then the path starts, the skybox blend follows 0.15 s
	/// later, and the title music is released 0.75 s after that.
	/// </summary>
	IEnumerator _BeginIntroSequence()
	{
		StartCoroutine(BeginMeteorEffects());
		
		yield return null;
		
		gameInstance.GameInstanceContext.CreatePlayerPaddleController();
		GenerateObstructionalObjects();
		
		// The render-cache objects are placed 15 units in front of the camera and stay there for
		// one second before they are destroyed.
		Transform cacheByRenderMenuObjects = SFUnityTransformUtilities.InstantiatePrefabIntroTransform<Transform>(SBObjectCache.SharedInstance.CacheByRenderMenuPrefab, transform);
		cacheByRenderMenuObjects.transform.position = mainCamController.transform.position + mainCamController.transform.forward*15;
		cacheByRenderMenuObjects.gameObject.SetActive(true);
		
		// Volume is held at 0.01 while the cache objects are shown, then put back to this saved
		// value.
		float startAudioListenerVal = AudioListener.volume;
		AudioListener.volume = 0.01f;
		
		// Attempt to force prepare of the music to improve responsiveness
		SBMusicController.SharedInstance.PrepareToPlayTitleTrack();
		
		yield return null;
		
		yield return SFTimeController.WaitForSeconds(1);
		
		Object.Destroy(cacheByRenderMenuObjects.transform.gameObject);
		yield return null;
		// The GC runs only after the Destroy call has had a frame to take effect.
		System.GC.Collect();
		yield return null;
		
		AudioListener.volume = startAudioListenerVal;

		BeginSpaceShipPath();
		
		yield return SFTimeController.WaitForSeconds(0.15f);
		
		BeginSkyboxAnimation();
		
		yield return SFTimeController.WaitForSeconds(0.75f);
		
		SBMusicController.SharedInstance.IntroSequenceReadyForTitleTrack();
		
		// No step follows this last wait.
		yield return SFTimeController.WaitForSeconds(2.75f);
	}
	
	IEnumerator BeginMeteorEffects()
	{
		float beginTimeOffset = 1.0f;
		
		// Waits until BeginWithCameraController has assigned the camera, because the meteor comes
		// from the camera's background visuals.
		while (mainCamController == null)
		{
			yield return null;
		}
		
		SBMeteorVisualController newMeteor = mainCamController.backgroundVisualsController.activeDistantVisualsController.NewNearbyMeteor(true);
		// The flare stays hidden for the first two seconds and is turned back on below.
		if(newMeteor.FlareEffect != null)	newMeteor.FlareEffect.enabled = false;
		yield return SFTimeController.WaitForSeconds(beginTimeOffset);
		// Parenting to this object makes the meteor move with the intro transform when
		// BeginSpaceShipPath shifts it.
		SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(newMeteor.gameObject, gameObject);
		newMeteor.TrailEmitter.maxParticles *= 3;
		// Only targetPosition, targetTime and velocityVector of this model are read below; the
		// velocity points along (-16.9, -11.8, 0) and has length 80.
		SBLevelPathNearbyMeteorVisualModel meteorDetailsModel = new SBLevelPathNearbyMeteorVisualModel(new Vector3(0.0f, 0.0f, 265.5f), 4.350192f, new Vector3(-16.9f, -11.8f, 0.0f).normalized * 80.0f, 4.0f, 3.350192f, 5.350192f);
		newMeteor.SetSizeScale(2f, 1f);
		newMeteor.emissionScalar *= 3.0f;
		newMeteor.SetupForLocationTiming(meteorDetailsModel.targetPosition, meteorDetailsModel.targetTime, meteorDetailsModel.velocityVector);
		yield return SFTimeController.WaitForSeconds(1.0f);
		if(newMeteor.FlareEffect != null)	newMeteor.FlareEffect.enabled = true;
		yield return SFTimeController.WaitForSeconds(1.0f);
		newMeteor.dopplerTimeType = SFTimeType.Real;
		newMeteor.BeginDopplerAudio();

	}
	
	public void PositionInputActive(SFInputPositionArray inputPosArray)
	{
	}
	
	SBMainCameraController mainCamController;
	public ParticleSystem DebrisEmitter;
	
	public SBGameInstanceController gameInstance;
	
	GameObject navigationGameObject;
	
	#region Skybox
	
	
	void SetupSkyboxAnimation()
	{
		// The debris stays stopped until _BeginSkyboxAnimation reaches its first delay.
		DebrisEmitter.Stop();
		
		RenderSettings.skybox = SBObjectCache.SharedInstance.NewSkyboxBlendableBetweenSkyboxes(SBObjectCache.SharedInstance.SkyboxMaterialForIntro(), SBObjectCache.SharedInstance.SkyboxMaterialForMainMenu());
		// Percentage 0 gives blend 0 and sets the camera field of view to 175.
		SetSkyboxAnimationPercentage(0);
	}
	
	void BeginSkyboxAnimation()
	{
		StartCoroutine(_BeginSkyboxAnimation());
	}
	

	
	/// <summary>
	/// Drives SetSkyboxAnimationPercentage from 0 to 1 over skyboxInDuration. With the defaults, 1
	/// s and 0.5, the debris starts at 0.5 s, and after the remaining 0.5 s the blend material is
	/// swapped for the plain main menu skybox and its rotation is applied again.
	/// </summary>
	IEnumerator _BeginSkyboxAnimation()
	{
		AddAnimatedValue(new SFAnimatedValueDelegated(0, 1, skyboxInDuration, skyboxInEaseType, SetSkyboxAnimationPercentage));
		
		float firstDelay = skyboxInDuration * skyboxBeginDebrisEmitterDelayPercenrage;
		
		yield return SFTimeController.WaitForSeconds(firstDelay);
		DebrisEmitter.Play();
		
		yield return SFTimeController.WaitForSeconds(skyboxInDuration - firstDelay);
		RenderSettings.skybox = SBObjectCache.SharedInstance.SkyboxMaterialForMainMenu();
		
		SBGalaxyLocationVisualAssetModel visualAssetModel =  SBObjectCache.SharedInstance.GalaxyLocationVisualAssetForSkyboxType(SBObjectCache.SharedInstance.SkyboxTypeForMainMenu());
		mainCamController.SetSkyboxRotation(visualAssetModel.skyboxRotation);
	}
	
	void SetSkyboxAnimationPercentage(float percentage)
	{
		// The blend is scaled and clamped, so with a scalar of 1.7 it is already full at a
		// percentage of about 0.59, ahead of the FOV change.
		RenderSettings.skybox.SetFloat("_Blend", Mathf.Clamp01(percentage * skyboxFadeScalar));
		
		float targetFOVCam = SBGameController.FieldOfViewForCurrentDevice(SBMainGameState.Intro);
		// The field of view goes from 175 at 0 to the device's intro FOV at 1; with a target of 60
		// and a percentage of 0.5 it is 60 + 115 * 0.5 = 117.5.
		mainCamController.SetFieldOfViews(targetFOVCam + (175f - targetFOVCam) * (1f - percentage));
	}
	
	public float skyboxInDuration = 1.0f;
	public float skyboxFadeScalar = 1.7f;
	/// <summary>
	/// A fraction of skyboxInDuration, not seconds.
	/// </summary>
	public float skyboxBeginDebrisEmitterDelayPercenrage = 0.5f;
	public SBEaseType skyboxInEaseType = SBEaseType.EaseInOutQuint;
	
	#endregion
	
	#region Space Ship Fly-By Path
	
	/// <summary>
	/// Resets and starts the fly-by. The intro root moves to local z -pathTerminationLength (-400
	/// with the defaults), and the words sit at 0.704 * pathLength along the path, hidden until
	/// their animation starts. The one-shot flags are cleared so the path can start again.
	/// CreateIntroText and BeginWithCameraController must have run first.
	/// </summary>
	void BeginSpaceShipPath()
	{
		transform.localPosition = new Vector3(0f, 0f, -pathTerminationLength);
		
		SetupIntroTextStartTransforms();
		introWordsGameObject.transform.localPosition = new Vector3(0f, introWordsGameObject.transform.localPosition.y, introTextPercentagePos*pathLength);
		introWordsGameObject.SetActive(false);
		navigationGameObject.SetActive(false);
		haveStartedTextAnimation = false;
		haveStartMenuMoveIn = false;
		handOffToNavControllerHasBegun = false;
		pathNavHandOffStartTime = 0;
		
		playerPaddleController = gameInstance.GameInstanceContext.PlayerPaddleController;
		playerPaddleController.SetToPaddleState(SBPaddleState.MovingBetweenLevelsActive);
		// The paddle is parented here so that its local z is its distance along the path.
		playerPaddleController.transform.parent = transform;
		
		// Wind zone 1 is moved and turned on only when at least two zones exist; its old local
		// position is kept for FinishUpAndDestroy.
		if (playerPaddleController.WindZones != null && playerPaddleController.WindZones.Length >= 2)
		{
			windzonePrevPosition = playerPaddleController.WindZones[1].transform.localPosition;
			playerPaddleController.WindZones[1].transform.localPosition = new Vector3(0f, 2.5f, 22f);
			playerPaddleController.WindZones[1].gameObject.SetActive(true);
		}
		
		// The debris rides with the camera until the menu move-in detaches it.
		DebrisEmitter.transform.parent = mainCamController.transform;
		DebrisEmitter.transform.localPosition = Vector3.zero;
		DebrisEmitter.transform.localRotation = Quaternion.Euler(-14f, 0f, 0f);
		SetDebrisFadeOutToPercentage(0);
		
		// All later path timing is measured from this gameplay time.
		pathStartTime = SFTime.gameplayTime;
	}
	
	void AddObstructionalObjects(params GameObject[] obstructionObjs)
	{
		for (int i = 0; i < obstructionObjs.Length; i++)
		{
			AddObstructionalObject(obstructionObjs[i]);
		}
	}
	
	/// <summary>
	/// The list index decides the motion: the first three objects get fixed rotation and movement
	/// vectors, and any further object only logs a warning and gets no vectors. Only objects added
	/// here set IsEvaded, which UpdateObstructionalObjectsRelativeToShipPosition needs before it
	/// plays audio.
	/// </summary>
	void AddObstructionalObject(GameObject obstructionObj)
	{
		int index = obstructionObjectInfos.Count;
		
		SBIntroObstructionObjectInfo objInfo = new SBIntroObstructionObjectInfo();
		objInfo.ObstructionGameObject = obstructionObj;
		objInfo.IsEvaded = true;
		objInfo.BasePosition = obstructionObj.transform.localPosition;
		if (index == 0)
		{
			objInfo.RotationalVector = new Vector3(10, 20, 40)*3;
			objInfo.MovementVector = new Vector3(0.1f, 0.1f, -1).normalized;
		}
		else if (index == 1)
		{
			objInfo.RotationalVector = new Vector3(40, -10, 20)*5;
			objInfo.MovementVector = new Vector3(-0.2f, -0.05f, -1).normalized;
		}
		else if (index == 2)
		{
			objInfo.RotationalVector = new Vector3(-20, 40, -10)*4;
			objInfo.MovementVector = new Vector3(0.15f, 0.2f, -1).normalized;
		}
		else
		{
			SFDebug.LogWarning("Need more logic for more obstructions...");
		}
		obstructionObjectInfos.Add(objInfo);
	}
	
	public GameObject IntroObstruction1;
	public GameObject IntroObstruction2;
	public GameObject IntroObstruction3;
	public GameObject IntroObstructionBackgroundBase;
	
	/// <summary>
	/// With pathLength 100 the three main obstructions sit at z 21.3, 38.4 and 55.0. Ten background
	/// copies spread from z 25 to 90 in slots 6.5 wide, each jittered by up to ±3.25, and every
	/// copy gets a random spin and drift.
	/// </summary>
	void GenerateObstructionalObjects()
	{
		// Position base objects
		IntroObstruction1.transform.localPosition = new Vector3(IntroObstruction1.transform.localPosition.x, 0f, 0.213f*pathLength);
		IntroObstruction2.transform.localPosition = new Vector3(IntroObstruction2.transform.localPosition.x, 0f, 0.384f*pathLength);
		IntroObstruction3.transform.localPosition = new Vector3(IntroObstruction3.transform.localPosition.x, 0f, 0.550f*pathLength);
		AddObstructionalObjects(IntroObstruction1, IntroObstruction2, IntroObstruction3);
		
		// Generate background objects
		float firstZpos = 0.25f*pathLength;
		float lastZpos = 0.9f*pathLength;
		float zDistance = lastZpos - firstZpos;
		int numObjectCount = 10;
		float eachDistance = zDistance/numObjectCount;
		// The seed is set once, before any of the loop's UnityEngine.Random calls.
		SFMath.SetRandomSeed(obstructionRandFieldSeed);
		for (int i = 0; i < numObjectCount; i++)
		{
			GameObject newBackgroundObj = Object.Instantiate(IntroObstructionBackgroundBase);
			newBackgroundObj.SetActive(true);
			newBackgroundObj.transform.parent = transform;
			
			// Range with int arguments excludes its maximum, so the radius is a whole number from
			// 15 to 44, and the scale below is 2 to 5.
			Vector2 randPosUnitCircle = UnityEngine.Random.insideUnitCircle.normalized * UnityEngine.Random.Range(15, 45);
			newBackgroundObj.transform.localPosition = new Vector3(randPosUnitCircle.x, randPosUnitCircle.y, firstZpos + eachDistance*i + UnityEngine.Random.Range(-eachDistance/2, eachDistance/2));
			
			newBackgroundObj.transform.localRotation = UnityEngine.Random.rotation;
			newBackgroundObj.transform.localScale = Vector3.one*UnityEngine.Random.Range(2, 6);
			
			SBIntroObstructionObjectInfo objInfo = new SBIntroObstructionObjectInfo();
			objInfo.ObstructionGameObject = newBackgroundObj;
			objInfo.BasePosition = newBackgroundObj.transform.localPosition;
			objInfo.RotationalVector = UnityEngine.Random.onUnitSphere * UnityEngine.Random.Range(20, 120);
			objInfo.MovementVector = UnityEngine.Random.onUnitSphere * UnityEngine.Random.Range(0.02f, 0.2f);
			
			obstructionObjectInfos.Add(objInfo);
		}
		// The template is hidden after copying; each copy was activated on its own above, so the
		// copies stay visible.
		IntroObstructionBackgroundBase.SetActive(false);
	}
	
	/// <summary>
	/// Each object is offset from its base by its movement vector times its distance ahead of the
	/// ship, and it reaches its base as the ship passes its z. For obstruction 1 (base z 21.3,
	/// vector about (0.099, 0.099, -0.99)) with the ship at 11.3, the distance is 10, so the object
	/// sits about 9.9 further ahead and about 1 unit lower and to the left.
	/// </summary>
	void UpdateObstructionalObjectsRelativeToShipPosition(float shipZPosition)
	{
		foreach (SBIntroObstructionObjectInfo objInfo in obstructionObjectInfos)
		{
			float relativeZpos = objInfo.BasePosition.z - shipZPosition;
			
			// Update Rotation
			objInfo.ObstructionGameObject.transform.Rotate(objInfo.RotationalVector * SFTime.menuDeltaTime);
			
			// Update Position
			objInfo.ObstructionGameObject.transform.localPosition = objInfo.BasePosition - (objInfo.MovementVector * relativeZpos * obstructionMovementScalar);
			
			// Update Audio
			if (objInfo.IsEvaded && !objInfo.HasPlayedAudio && relativeZpos <= obstructionEvadeAudioClipDist)
			{
				objInfo.ObstructionGameObject.GetComponent<AudioSource>().Play();
				objInfo.HasPlayedAudio = true;
			}
		}
	}
	
	/// <summary>
	/// The start position is captured when this is called, not when the animation first updates, so
	/// it must be called after the transform is placed at its start.
	/// </summary>
	void AddTransformLocalPositionAnimation(Transform t, float duration, Vector3 endLocalPosition, SBEaseType easeType)
	{
		Vector3 startLocalPosition = t.transform.localPosition;
		AddAnimatedValue(SFAnimatedValueDelegated.CachedAnimatedValueDelegated(0, 1, duration, easeType, SFTimeType.Gameplay, delegate(float percentage)
		{
			t.transform.localPosition = Vector3.Lerp(startLocalPosition, endLocalPosition, percentage);
		}), false);
	}
	
	void AddTransformLocalScaleAnimation(Transform t, float duration, Vector3 endLocalScale, SBEaseType easeType)
	{
		Vector3 startLocalScale = t.transform.localScale;
		AddAnimatedValue(SFAnimatedValueDelegated.CachedAnimatedValueDelegated(0, 1, duration, easeType, SFTimeType.Gameplay, delegate(float percentage)
		                                                                       {
			t.transform.localScale = Vector3.Lerp(startLocalScale, endLocalScale, percentage);
		}), false);
	}
	
	/// <summary>
	/// The HOTween-style callback is invoked with a null TweenEvent, so callbacks must not read
	/// their argument. The returned value lets a caller complete the animation early.
	/// </summary>
	SFAnimatedValueDelegated AddTransformLocalRotationAnimation(Transform t, float duration, Quaternion endLocalRotation, SBEaseType easeType, TweenDelegate.TweenCallbackWParms hotweenCallback = null)
	{
		Quaternion startLocalRotation = t.transform.localRotation;
		SFAnimatedValueDelegated newVal = SFAnimatedValueDelegated.CachedAnimatedValueDelegated(0, 1, duration, easeType, SFTimeType.Gameplay, delegate(float percentage)
		{
			t.transform.localRotation = Quaternion.Lerp(startLocalRotation, endLocalRotation, percentage);
		}, delegate()
		{
			if (hotweenCallback != null) hotweenCallback(null);
		});
		AddAnimatedValue(newVal, false);
		return newVal;
	}
	
	/// <summary>
	/// Lerps the Euler components directly, not the shortest rotation: from 350 to 10 degrees it
	/// sweeps back through 180.
	/// </summary>
	SFAnimatedValueDelegated AddTransformLocalVectorRotationAnimation(Transform t, float duration, Vector3 endLocalRotation, SBEaseType easeType, TweenDelegate.TweenCallbackWParms hotweenCallback = null)
	{
		Vector3 startLocalRotation = t.transform.localRotation.eulerAngles;
		SFAnimatedValueDelegated newVal = SFAnimatedValueDelegated.CachedAnimatedValueDelegated(0, 1, duration, easeType, SFTimeType.Gameplay, delegate(float percentage)
		{
			t.transform.localRotation = Quaternion.Euler(Vector3.Lerp(startLocalRotation, endLocalRotation, percentage));
		}, delegate()
		{
			if (hotweenCallback != null) hotweenCallback(null);
		});
		AddAnimatedValue(newVal, false);
		return newVal;
	}
	
	void UpdateSpaceShipPath()
	{
		if (playerPaddleController != null)
		{
			float timeDiffFromStart = SFTime.gameplayTime - pathStartTime;
			// The percentage is not clamped: 1 means pathDuration seconds and pathLength units,
			// and z keeps growing until the cap below.
			float pathPercentage = timeDiffFromStart/pathDuration;
			Vector3 newLocalPosition = new Vector3(0, 0, pathPercentage*pathLength);
			Vector3 newLocalEulerAngles = new Vector3(0, 0, 0);
			
			// With the defaults the sine phase covers percentages 0.1 to 0.5 and the circle phase
			// 0.5 to 1.0; outside them x, y and tilt stay 0.
			float pathStartSineWaveTime = 0.1f;
			float pathEndSineWaveTime = pathStartSineWaveTime + pathSinePercentageDuration * 2;
			
			float pathCircleRotationTime = pathCircleLength;
			float pathEndCircleRotationTime = pathEndSineWaveTime + pathCircleRotationTime * 2;
			
			if (pathPercentage > pathStartSineWaveTime && pathPercentage < pathEndSineWaveTime)
			{
				// Runs from 0 to 2. x swings to -5 at 1 and to +5 at 1.5, and the tilt equals 75 *
				// cos(value * π), so 75 at 0, -75 at 1 and 75 again at 2.
				float pathSineValue = (pathPercentage - pathStartSineWaveTime)/pathSinePercentageDuration;
				
				newLocalPosition.x = -Mathf.Sin(pathSineValue*Mathf.PI)*pathSineAmplitude;
				newLocalEulerAngles.z = Mathf.Sin(pathSineValue*Mathf.PI - pathSineTiltOffsetPercentage*Mathf.PI/2)*-pathSineAngle;
				
				// Blends in from the paddle's current pose and reaches full weight at a value of
				// 0.2 (percentage 0.14), which avoids a jump at the phase start.
				float pathSineLerpInTimeScalar = Mathf.Clamp01(pathSineValue*pathSineLerpInScalar);
				newLocalPosition.x = Mathf.Lerp(playerPaddleController.transform.localPosition.x, newLocalPosition.x, pathSineLerpInTimeScalar);
				newLocalEulerAngles.z = Mathf.Lerp(playerPaddleController.transform.localRotation.eulerAngles.z, newLocalEulerAngles.z, pathSineLerpInTimeScalar);

				// Pitch rises with the tilt, from 1 when level to 1.5 at ±75 degrees.
				playerPaddleController.AudioController.PitchMultiplier = 1 + Mathf.Clamp01(Mathf.Abs(newLocalEulerAngles.z/pathSineAngle))/2;
			}
			else if (pathPercentage >= pathEndSineWaveTime && pathPercentage < pathEndCircleRotationTime)
			{
				float pathCircleValue = (pathPercentage - pathEndSineWaveTime)/pathCircleRotationTime;
				// The ease is applied over the whole 0 to 2 range by halving the value before
				// easing and doubling it after.
				pathCircleValue = SFAnimatedValue.EasedPercentageForValueAndType(pathCircleValue/2, pathCircleEaseType)*2;
				
				newLocalPosition.x = -Mathf.Sin(pathCircleValue*Mathf.PI)*pathSineAmplitude;
				// y is 0 at 0, 2.5 * 2 = 5 at 1 and 0 at 2, which forms the loop; the tilt starts
				// at 75 to match the end of the sine phase.
				newLocalPosition.y = Mathf.Cos(pathCircleValue*Mathf.PI)*-pathCircleEllipseHeight + pathCircleEllipseHeight;
				newLocalEulerAngles.z = pathSineAngle - pathCircleValue*pathCircleShipRotation;
				
				if (pathCircleValue > pathCircleLerpOutPercentage)
				{
					// Above 1.5 the tilt eases toward 0 and reaches it exactly at 2, so the pose
					// lines up with the straight flight that follows.
					float pathCircleLerpInTimeScalar = (pathCircleValue - pathCircleLerpOutPercentage)/(2f - pathCircleLerpOutPercentage);
					newLocalEulerAngles.z = Mathf.LerpAngle(newLocalEulerAngles.z, 0, pathCircleLerpInTimeScalar);
				}
				
				float cutoffBetweenPitchStates = 1.3f; // Where the pitch is "balanced" between the two states
				if (pathCircleValue < cutoffBetweenPitchStates) // Circling back to origin
				{
					playerPaddleController.AudioController.PitchMultiplier = 1 + Mathf.Clamp01(Mathf.Abs(Mathf.Cos(pathCircleValue*Mathf.PI)))/2;
				}
				else
				{
					// cos(1.3π) is about -0.588, so the pitch is about 1.294 at the cutoff and
					// falls linearly to 1 at 2.
					float pitchCutoff = 1 + Mathf.Clamp01(Mathf.Abs(Mathf.Cos(cutoffBetweenPitchStates*Mathf.PI)))/2;
					playerPaddleController.AudioController.PitchMultiplier = Mathf.Lerp(pitchCutoff, 1, (pathCircleValue - cutoffBetweenPitchStates)/(2 - cutoffBetweenPitchStates));
				}
			}
			
			if (!haveStartedTextAnimation)
			{
				// With the defaults this fires at 4 * (0.704 - 0.05) - 1 = 1.616 s, so the 1 s
				// fly-in ends at about 2.6 s.
				if (timeDiffFromStart >= pathDuration*(introTextPercentagePos + pathIntroTextAnimationPosStartOffset) - introTextAnimationDuration)
				{
					haveStartedTextAnimation = true;
					StartCoroutine(BeginIntroTextAnimations());
				}
			}
			
			// Capped at pathTerminationLength - 10; with the defaults z reaches 390 at percentage
			// 3.9, after about 15.6 s.
			if (newLocalPosition.z > pathTerminationLength - 10f)
			{
				newLocalPosition.z = pathTerminationLength - 10f;
				
				if (!haveStartMenuMoveIn)
				{
					haveStartMenuMoveIn = true;
					
					// With the defaults the hand-off starts 0.5 * 0.75 = 0.375 s after the menu
					// begins to move in.
					float switchoverTime = pathNavigationSwitchToDelayPercentage * pathNavigationAnimationDuration;
					pathNavHandOffStartTime = timeDiffFromStart + switchoverTime;
					
					navigationGameObject.SetActive(true);
					Vector3 navigationStart = navigationGameObject.transform.localPosition;
					// The navigation object starts 100 units ahead along its own z at 1% scale,
					// grows back over 0.15 s and slides home over 0.75 s.
					navigationGameObject.transform.Translate(0, 0, pathNavigationAnimationDistance, Space.Self);
					navigationGameObject.transform.localScale = Vector3.one*0.01f;
					AddTransformLocalScaleAnimation(navigationGameObject.transform, pathNavigationAnimationDuration*0.2f, Vector3.one, SBEaseType.EaseOutQuint);
					AddTransformLocalPositionAnimation(navigationGameObject.transform, pathNavigationAnimationDuration, navigationStart, SBEaseType.EaseOutQuint);
					
					// The debris is detached so it stays put instead of following the camera into
					// the transition.
					DebrisEmitter.transform.parent = null;
				}
			}
			
			// The check on pathNavHandOffStartTime > 0 keeps this from firing while the hand-off
			// time is still the reset value.
			if (!handOffToNavControllerHasBegun && pathNavHandOffStartTime > 0 && timeDiffFromStart >= pathNavHandOffStartTime)
			{
				handOffToNavControllerHasBegun = true;
				
				float switchoverTime = pathNavigationSwitchToDelayPercentage * pathNavigationAnimationDuration;
				playerPaddleController.SetToPaddleState(SBPaddleState.TransitioningToGameArea);
				// The paddle is unparented so the navigation controller owns it and it survives
				// when this object is destroyed.
				playerPaddleController.transform.parent = null;
				
				float switchoutRemainingDuration = pathNavigationAnimationDuration - switchoverTime;
				SFInputController.SharedInstance.StopPreventingColliderInput();
				gameInstance.NavigationController.TransitionInPaddlesAndCamera(new List<SBPaddleController>{playerPaddleController}, 
				                                                               mainCamController, 
				                                                               switchoutRemainingDuration,
				                                                               true);
				mainMenuController.IntroWillCompleteInDuration(switchoutRemainingDuration);
				
				// The intro ends 0.2 s after the transition's remaining duration, 0.575 s after
				// hand-off with the defaults.
				pathIntroTerminateTime = timeDiffFromStart + switchoutRemainingDuration + 0.2f;
			}
			
			if (pathPercentage > pathDebrisFadeOutStartPercentage)
			{
				// With the defaults the fade runs from percentage 0.7 to 0.8.
				float fadeOutPercentage = Mathf.Clamp01((pathPercentage - pathDebrisFadeOutStartPercentage)/pathDebrisFadeOutDurationPercentage);
				SetDebrisFadeOutToPercentage(fadeOutPercentage);
			}
			
			// Once the hand-off starts, the path stops writing the paddle and the obstructions are
			// frozen.
			if (!handOffToNavControllerHasBegun)
			{
				playerPaddleController.transform.localPosition = newLocalPosition;
				playerPaddleController.transform.localRotation = Quaternion.Euler(newLocalEulerAngles);
				
				mainCamShouldFollowPaddle = true;
				
				UpdateObstructionalObjectsRelativeToShipPosition(newLocalPosition.z);
			}
			
			if (pathIntroTerminateTime > 0f && timeDiffFromStart >= pathIntroTerminateTime)
			{
				FinishUpAndDestroy();
			}
		}
	}
	
	/// <summary>
	/// x is held at 0, so the camera does not follow the sideways sway. With the defaults the
	/// camera sits 3.5 + 3 = 6.5 above, and the -6 and +6 z offsets cancel.
	/// </summary>
	void LateUpdateSpaceShipPath()
	{
		if (playerPaddleController != null && mainCamShouldFollowPaddle && !handOffToNavControllerHasBegun)
		{
			Quaternion camRotation = Quaternion.Euler(14f, 0f, 0f);
			Vector3 camLocalPosition = new Vector3(0f, 3.5f, -6f);
			
			// We need to offset for where the intro transform is, because we're on this controller
			float offsetForIntroTransform = (mainCamController.transform.parent == transform) ? -base.transform.localPosition.z : 0;
			
			mainCamController.transform.localPosition = new Vector3(0, camLocalPosition.y, (camLocalPosition.z + playerPaddleController.transform.position.z + offsetForIntroTransform)) + cameraFollowOffset;
			mainCamController.transform.localRotation = camRotation;
		}
	}
	
	void SetDebrisFadeOutToPercentage(float percentage)
	{
		// Rate and speed fall linearly: at 0.5 the rate is 200 and the playback speed 0.3 + 0.7 *
		// 0.5 = 0.65; at 1 they are 0 and 0.3.
		DebrisEmitter.SetEmissionRateSF(400f*(1 - percentage));
		DebrisEmitter.playbackSpeed = pathDebrisSimulationRateEnd + (1-pathDebrisSimulationRateEnd)*(1-percentage);
	}
	
	void FinishUpAndDestroy()
	{
		SBAchievementsManager.SharedInstance.BeginInitialServerAuthentication();
		
		if (timeScalar != null)
		{
			timeScalar.Invalidate();
			timeScalar = null;
		}
		
		// The camera is unparented before Destroy so it is not destroyed along with this object's
		// children.
		if (mainCamController.transform.parent == transform)
		{
			mainCamController.transform.parent = null;
		}
		if (playerPaddleController.WindZones != null && playerPaddleController.WindZones.Length >= 2)
		{
			playerPaddleController.WindZones[1].SetActive(false);
			playerPaddleController.WindZones[1].transform.localPosition = windzonePrevPosition;
		}
		playerPaddleController.AudioController.PitchMultiplier = 1;
		
		// The debris is no longer a child after the menu move-in, so it is destroyed on its own.
		Object.Destroy(DebrisEmitter.gameObject);
		Object.Destroy(gameObject);
		
		SharedInstance = null;
	}
	
	public float pathDuration = 4.0f;
	public float pathLength = 100f;
	public float pathTerminationLength = 400f;
	
	bool mainCamShouldFollowPaddle;
	
	SBNavigationMainMenuController mainMenuController;
	SFVariableTimeScalar timeScalar;
	SBPaddleController playerPaddleController;
	
	bool haveStartedTextAnimation;
	bool haveStartMenuMoveIn;
	bool handOffToNavControllerHasBegun;
	
	/// <summary>
	/// The fraction of pathLength where the words sit; it also sets when their animation starts.
	/// </summary>
	float introTextPercentagePos = 0.704f;
	
	float pathStartTime;
	/// <summary>
	/// Both are seconds since pathStartTime, and 0 means not yet scheduled.
	/// </summary>
	float pathNavHandOffStartTime;
	float pathIntroTerminateTime;
	
	Vector3 windzonePrevPosition = default(Vector3);
	
	List<SBIntroObstructionObjectInfo> obstructionObjectInfos = new List<SBIntroObstructionObjectInfo>();
	public float obstructionMovementScalar = 1.0f;
	public int obstructionRandFieldSeed = 15014;
	public float obstructionEvadeAudioClipDist = 3;
	
	public Vector3 cameraFollowOffset = new Vector3(0f, 3, 6f);
	
	public float pathSineAngle = 75;
	public float pathSineTiltOffsetPercentage = 1;
	/// <summary>
	/// Half of the sine phase, as a path fraction; the phase spans twice this value.
	/// </summary>
	public float pathSinePercentageDuration = 0.20f;
	public float pathSineAmplitude = 5;
	public float pathSineLerpInScalar = 5;

	/// <summary>
	/// Half of the circle phase, as a path fraction; the raw circle value spans 0 to 2 over twice
	/// this value.
	/// </summary>
	public float pathCircleLength = 0.25f;
	public float pathCircleEllipseHeight = 2.5f;
	public float pathCircleShipRotation = 180;
	public float pathCircleLerpOutPercentage = 1.5f; // Lerping out starts before the end
	public SBEaseType pathCircleEaseType = SBEaseType.EaseOutSine;
	public float pathIntroTextAnimationPosStartOffset = -0.05f;
	
	public float pathNavigationAnimationDuration = 0.75f;
	public float pathNavigationAnimationDistance = 100f;
	public EaseType pathNavigationAnimationEase = EaseType.EaseOutCubic;
	public EaseType pathNavigationAnimationCameraEase = EaseType.EaseInOutCubic;
	[Range(0, 1)]
	public float pathNavigationSwitchToDelayPercentage = 0.5f;
	
	public float pathDebrisFadeOutStartPercentage = 0.7f;
	public float pathDebrisFadeOutDurationPercentage = 0.1f;
	public float pathDebrisSimulationRateEnd = 0.3f;
	
	/// <summary>
	/// Start rotations and offsets for each word. The offsets are added to each word's resting
	/// position, the drift moves each word by minus twice its offset, and
	/// IntroTextRotateInDidFinish rotates to the negated Euler angles.
	/// </summary>
	Vector3 introWordAStartRot = new Vector3(322.7558f, 215.691f, 255.0969f);
	Vector3 introWordVellelixStartRot = new Vector3(324.7367f, 254.8169f, 307.4889f);
	Vector3 introWordGameStartRot = new Vector3(308.6115f, 117.7535f, 55.39748f);
	Vector3 introWordAStartPos = new Vector3(-1.5f, 1.5f, 0f);
	Vector3 introWordVellelixStartPos = new Vector3(2f, -2f, 0f);
	Vector3 introWordGameStartPos = new Vector3(1.5f, -1.5f, 0f);
	
	GameObject introWordsGameObject;
	SF3DTextGameObject introWordA;
	SF3DTextGameObject introWordVellelix;
	SF3DTextGameObject introWordGame;
	
	/// <summary>
	/// Kept so that the Vellelix rotation can be completed when the Game word's rotation finishes.
	/// </summary>
	SFAnimatedValue vellelixLogoFirstRotationAnimation;
	
	public float introTextAnimationDuration = 1f;
	public float introTextSlowMoDuration = 0.1f;
	public float introTextSlowMoScalar = 0.1f;
	public float introTextMoveInDistance = 150f;
	
	public AudioClip ObstructionAudioClip1;
	public AudioClip ObstructionAudioClip2;
	
	public float vellelixTextAudioDelay;
	
	public float intoTextAnimationAudioPitch = 0.325f;
	public float introTextAnimationAudioDelayPercentage = 0.9f;
	
	/// <summary>
	/// High-resolution fonts are enabled only while the three words are built. Vellelix is drawn at
	/// 1.25 scale and all three in 0.2 grey. The z of 73 set here is replaced by
	/// BeginSpaceShipPath, which keeps only y.
	/// </summary>
	void CreateIntroText()
	{
		float wordScale = 1.1f;
		float wordLineSpacing = 1.15f;
		
		introWordsGameObject = new GameObject("Intro Texts");
		introWordsGameObject.transform.parent = transform;
		SF3DTextController.SharedInstance.EnableHighResolutionFonts();
		introWordA = SF3DTextController.SharedInstance.New3DTextWithString("A", SBUITextType.Normal, SBTextAlignment.Center, wordScale, wordLineSpacing);
		introWordVellelix = SF3DTextController.SharedInstance.New3DTextWithString("Vellelix", SBUITextType.Normal, SBTextAlignment.Center, wordScale + 0.15f, wordLineSpacing);
		introWordGame = SF3DTextController.SharedInstance.New3DTextWithString("Game", SBUITextType.Normal, SBTextAlignment.Center, wordScale, wordLineSpacing);
		introWordA.transform.parent = introWordsGameObject.transform;
		introWordVellelix.transform.parent = introWordsGameObject.transform;
		introWordGame.transform.parent = introWordsGameObject.transform;
		SF3DTextController.SharedInstance.DisableHighResolutionFonts();
		
		float introTextColorScalar = 0.2f;
		Color introTextColor = new Color(introTextColorScalar, introTextColorScalar, introTextColorScalar);
		introWordA.SetMaterialMainColor(introTextColor);
		introWordVellelix.SetMaterialMainColor(introTextColor);
		introWordGame.SetMaterialMainColor(introTextColor);
		
		introWordsGameObject.transform.localPosition = new Vector3(0, 1.6f, 73);
		
		// Audio
		AddAudioClipToTextObject(introWordA.gameObject, ObstructionAudioClip1);
		AddAudioClipToTextObject(introWordGame.gameObject, ObstructionAudioClip2);
		
		SetupIntroTextStartTransforms();
	}
	
	private void AddAudioClipToTextObject(GameObject textGameObj, AudioClip audioClip)
	{
		AudioSource introAudioSource = textGameObj.AddComponent<AudioSource>();
		introAudioSource.clip = audioClip;
		// Linear rolloff falls to silence at 70 units, and doppler is off.
		introAudioSource.rolloffMode = AudioRolloffMode.Linear;
		introAudioSource.maxDistance = 70;
		introAudioSource.dopplerLevel = 0f;
		introAudioSource.playOnAwake = false;
		introAudioSource.pitch = intoTextAnimationAudioPitch;
	}
	
	/// <summary>
	/// The resting positions are the fixed vectors, and the start offsets are added to them. This
	/// runs at creation, at path start and at each text animation, so a replay begins from the same
	/// pose.
	/// </summary>
	void SetupIntroTextStartTransforms()
	{
		introWordA.transform.localPosition = new Vector3(-6.508828f, 2.712686f, 0f) + introWordAStartPos;
		introWordA.transform.localRotation = Quaternion.Euler(introWordAStartRot);
		
		introWordVellelix.transform.localPosition = Vector3.zero + introWordVellelixStartPos;
		introWordVellelix.transform.localRotation = Quaternion.Euler(introWordVellelixStartRot);

		introWordGame.transform.localPosition = new Vector3(4.440188f, -2.452953f, 0f) + introWordGameStartPos;
		introWordGame.transform.localRotation = Quaternion.Euler(introWordGameStartRot);
	}

	void ZeroIntroText()
	{
		introWordA.transform.localRotation = Quaternion.identity;
		introWordVellelix.transform.localRotation = Quaternion.identity;
		introWordGame.transform.localRotation = Quaternion.identity;
		
		introWordA.transform.localPosition = Vector3.zero;
		introWordVellelix.transform.localPosition = Vector3.zero;
		introWordGame.transform.localPosition = Vector3.zero;
	}
	
	/// <summary>
	/// The group starts 150 units ahead and flies back over 1 s while each word rotates to
	/// identity. The drift runs for 2 s from resting position + offset to resting position -
	/// offset, so each word passes through its resting position at 1 s, just as its rotation ends.
	/// When the Game word's rotation finishes, it triggers the second rotation step.
	/// </summary>
	IEnumerator BeginIntroTextAnimations()
	{
		introWordsGameObject.SetActive(true);
		
		StartCoroutine(IntroTextPlayAudioDelayed());
		
		SetupIntroTextStartTransforms();
		
		float slowMoDuration = introTextSlowMoDuration;
		float duration = introTextAnimationDuration;
		
		Vector3 introGameStartPos = introWordsGameObject.transform.localPosition;
		introWordsGameObject.transform.Translate(0, 0, introTextMoveInDistance, Space.Self);
		
		AddTransformLocalPositionAnimation(introWordsGameObject.transform, duration, introGameStartPos, SBEaseType.EaseInOutCubic);
		
		AddTransformLocalRotationAnimation(introWordA.transform, duration, Quaternion.identity, SBEaseType.Linear);
		vellelixLogoFirstRotationAnimation = AddTransformLocalRotationAnimation(introWordVellelix.transform, duration, Quaternion.identity, SBEaseType.Linear);
		AddTransformLocalRotationAnimation(introWordGame.transform, duration, Quaternion.identity, SBEaseType.Linear, IntroTextRotateInDidFinish);
		
		AddTransformLocalPositionAnimation(introWordA.transform, duration*2, introWordA.transform.localPosition - introWordAStartPos*2, SBEaseType.Linear);
		AddTransformLocalPositionAnimation(introWordVellelix.transform, duration*2, introWordVellelix.transform.localPosition - introWordVellelixStartPos*2, SBEaseType.Linear);
		AddTransformLocalPositionAnimation(introWordGame.transform, duration*2, introWordGame.transform.localPosition - introWordGameStartPos*2, SBEaseType.Linear);
		
		yield return SFTimeController.WaitForSeconds(duration - slowMoDuration);
		
		// From 0.1 s before the fly-in ends, the engine time scalar is set to 0.1 for two waits of
		// introTextSlowMoDuration, then back to 1.
		SFEngineController.SharedInstance.TimeScalar = introTextSlowMoScalar;
		yield return SFTimeController.WaitForSeconds(slowMoDuration);
		yield return SFTimeController.WaitForSeconds(slowMoDuration);
		SFEngineController.SharedInstance.TimeScalar = 1.0f;
	}

	IEnumerator IntroTextPlayAudioDelayed()
	{
		// With the defaults this waits 0.9 s plus vellelixTextAudioDelay, close to the end of the
		// fly-in.
		yield return SFTimeController.WaitForSeconds(introTextAnimationDuration*introTextAnimationAudioDelayPercentage + vellelixTextAudioDelay);
		// The pitch is scaled in place, so each run multiplies the previous value; the first run
		// gives 0.325 * 0.7 ≈ 0.2275.
		introWordA.gameObject.GetComponent<AudioSource>().pitch *= 0.7f;
		introWordGame.gameObject.GetComponent<AudioSource>().pitch *= 0.7f;
		introWordA.gameObject.GetComponent<AudioSource>().Play();
		introWordGame.gameObject.GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Completing the Vellelix rotation first settles it at identity before its short 0.25 s turn
	/// to a fixed tilt. A and Game rotate for 1 s toward their negated start angles. The TweenEvent
	/// argument is null here and is not read.
	/// </summary>
	void IntroTextRotateInDidFinish(TweenEvent tweenEvent)
	{
		if (vellelixLogoFirstRotationAnimation != null)
		{
			vellelixLogoFirstRotationAnimation.Complete();
		}
		
		float duration = introTextAnimationDuration;
		AddTransformLocalRotationAnimation(introWordA.transform, duration, Quaternion.Euler(-1*introWordAStartRot), SBEaseType.Linear);
		AddTransformLocalRotationAnimation(introWordVellelix.transform, duration/4, Quaternion.Euler(14.102f, 41.9496f, 20.8988f), SBEaseType.Linear);
		AddTransformLocalRotationAnimation(introWordGame.transform, duration, Quaternion.Euler(-1*introWordGameStartRot), SBEaseType.Linear);
		
	}
	
	#endregion
}
