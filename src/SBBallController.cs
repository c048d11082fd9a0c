/*
 * Moves a physics-driven ball and sets its speed again every frame. That speed is built from the
 * model speed, how deep the ball is in the field, bonus effects and several outside scalars. The
 * collision callbacks save the velocity and contact points on enter and stay, and do all the
 * bounce handling on exit: audio, angle correction, anti-stall nudges, impact forces and bonus
 * effects. Exit handling can also ask the gameplay context to end the ball. Bonuses sit in a list
 * that may hold duplicates, and each one changes mass, scale, speed or trail emitters. Ending the
 * ball sets fadeAwayTimestamp, which Update reads to shrink the flare and speed before a delayed
 * destroy. SetupWithModel must run before Start, or Start uses a default model.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Plugins.Core;

public class SBBallController : SBGameplayObjectController
{
	#region Inspector fields
	public GameObject BallMesh;
	/// <summary>
	/// Start sets the tint from flareColor, but Update sets it again every frame from flareColor's
	/// alpha scaled by depth, so the fallback tint from Start holds only until the first Update.
	/// </summary>
	public ProFlare flareEffect { get; set; }
	public Color flareColor { get; set; }
	public SFParticleSystemSet BeginEmitter;
	public SFParticleSystemSet FadeAwayEmitter;
	public Light BallLight;
	public ParticleSystem BallOverlayBillboard;
	
	public GameObject ReflectionBallMesh;
	[SerializeField] Material ReflectionMaterial;
	#endregion
	
	#region Model state variables
	public SBBallModel BallModel { get; private set; }
	#endregion

	#region Miscellaneous state variables
	public bool PrintDetails = false;
	/// <summary>
	/// Set while the ball is inside the bottom near-bound trigger. While it is true, exits from the
	/// paddle skip the paddle branch in OnCollisionExit and are handled like block hits.
	/// </summary>
	bool isInNearBoundArea = false;
	public bool disableNearBoundTooLateDetection = false;
	/// <summary>
	/// Saved at the end of Update. OnCollisionEnter copies it so the impact force uses the velocity
	/// from before the physics step that made the contact.
	/// </summary>
	Vector3 previousWorldVelocity;
	/// <summary>
	/// Reset by a paddle hit or a damageable block hit. The ninth hit in a row on an undamageable
	/// block runs CheckAngle and starts the count again.
	/// </summary>
	int consecutiveUndamagableBlockHits = 0;
	/// <summary>
	/// Holds the gameplay time of the last paddle hit or forced nudge. More than
	/// kMaxBallNoPaddleImpactTime (12 s) without either makes the next collision exit turn the ball
	/// by 15 degrees.
	/// </summary>
	float lastPaddleHitOrCorrectionTime = 0;
	/// <summary>
	/// Used only so that destroy-on-bounds can't happen before the ball has touched the paddle at
	/// least once.
	/// </summary>
	int numberOfPaddleHits = 0;
	public List<SBBonusVisualEffectController> CurrentTrailEmitters = new List<SBBonusVisualEffectController>();
	SBElectroArcAreaEffectController electroAreaController;
	
	/// <summary>
	/// Speed in degrees per second of the purely visual spin of BallMesh. It stays zero until the
	/// first collision exit and is then re-rolled between 100 and 800 on every exit.
	/// </summary>
	float fakeRotationSpeed = 0f;
	Vector3 fakeRotationAxis = Vector3.zero;
	
	Vector3 preCollisionVelocity = Vector3.zero;
	/// <summary>
	/// Fallback used when an exit report carries no contacts. It is refreshed on enter and stay.
	/// </summary>
	ContactPoint[] mostRecentContactPoints;
	/// <summary>
	/// Counts exits that are not from bounds or paddle. At 10 the ball is nudged by 3 degrees and
	/// the count drops to 5, so a nudge repeats every 5 more hits until a wall or paddle resets it.
	/// </summary>
	int sequentialBlockOrSimilarHits = 0;
	/// <summary>
	/// Limits the paddle reaction force to at most once every 3 rendered frames.
	/// </summary>
	int lastPaddleImpactFrameCount = 0;
	const float kMaxBallNoPaddleImpactTime = 12f;
	#endregion

	#region Audio and mix variables
	public AudioSource PaddleImpactAudioSource;
	public AudioSource GeneralImpactAudioSource;
	/// <summary>
	/// Captured from the AudioSource the first time it plays. Zero means it has not been captured
	/// yet.
	/// </summary>
	float paddleImpactBasePitch = 0;
	float generalImpactBasePitch = 0;
	#endregion
	
	#region Speed variables
	/// <summary>
	/// These scalars are all multiplied together in Update.
	/// </summary>
	public float MissPreventionSpeedScalar = 1;
	/// <summary>
	/// Compounded by AddExternalSpeedModifier and replaced by OverrideExternalSpeedModifier.
	/// </summary>
	float generalExternalSpeedScalar = 1f;
	/// <summary>
	/// Only ever lowered to the smallest affect value reported. Only ResetGravitationSpeedScalar
	/// raises it back to 1.
	/// </summary>
	float gravitationalSpeedScalar = 1f;
	/// <summary>
	/// extraBallSpeedGainer is the share of model speed added at the far end of the field. Example:
	/// Speed 10 and gainer 0.5 give 10 at the near edge and 15 at the far edge, all times
	/// extraBallSpeedScalar.
	/// </summary>
	public float extraBallSpeedScalar = 1;
	public float extraBallSpeedGainer = 0.5f;
	#endregion
	
	#region Bonus-related state variables
	/// <summary>
	/// Updated on block enter, stay and exit. The attractor steering measures the time since this
	/// value.
	/// </summary>
	public float lastBlockImpactTime { get; set; }
	/// <summary>
	/// Keeps the time-warp branch running after the bonus is removed. The ball stays slow until it
	/// leaves the zone, and then mass and emitter rates are restored once.
	/// </summary>
	bool isInSlowTimeWarp = false;
	SBBlockController lastAttractorBlockTarget = null;
	/// <summary>
	/// While more than 2 destroyable blocks remain, this block is excluded as an attractor target
	/// so the ball is pulled elsewhere.
	/// </summary>
	SBBlockController lastHitDamagableBlock = null;
	SBVelocitySphereModel velocitySphereModel = null;
	#endregion
	
	#region Scaling variables
	/// <summary>
	/// Target scale, kept apart from transform.localScale because a tween may be running. Repeated
	/// grow and shrink steps compose on the target instead of on a value caught mid-tween.
	/// </summary>
	Vector3 currentLocalScale;
	Tweener tweenForBallSizeScaling;
	#endregion
	
	#region Properties
	/// <summary>
	/// A MultiplayerId of 0 marks the local player's ball. Update gates the collider of any other
	/// ball by its depth.
	/// </summary>
	public Boolean IsPlayerBall { get { return MultiplayerId == 0; } }
	#endregion
	
	#region Initialization
	/// <summary>
	/// Must be called before Start runs, or Start puts the default model in place.
	/// </summary>
	public void SetupWithModel(SBBallModel ballModelIn)
	{
		BallModel = ballModelIn;
	}
	
	void Start()
	{
		if (BallModel == null)
		{
			SetupWithModel(SBBallModel.DefaultModel(1));
		}

		if (BallLight != null)
		{
			// The point light stays on only when the performance settings allow it.
			BallLight.enabled = SBPerformanceSettings.AllowBallPointLight();
		}
		
		SetupPhysicsSettings();
		BeginEmitter.FirstParticleSystem.Play();
		FadeAwayEmitter.FirstParticleSystem.Play();
		// The fade emitter is started and then at once reduced over 0.25 s, so it only gives a
		// short burst at spawn.
		FadeAwayEmitter.BeginAnimation(SFParticleSystemSetAnimationType.EmissionReduction, 0.25f);
		// Saves the starting scale so that GiantBall scaling multiplies from it.
		currentLocalScale = transform.localScale;
		SetupReflectiveProperties();
		// The collider stays off during DelayToActivateCollider. The coroutine checks IsAlive
		// again before turning it on.
		if (BallModel.DelayToActivateCollider > 0f)
		{
			StartCoroutine(co_EnableColliderAfterDelay(BallModel.DelayToActivateCollider));
		}
		else
		{
			GetComponent<Collider>().enabled = true;
		}
		// Starts the 12-second no-paddle timer from spawn. Before this, the timer check in
		// OnCollisionExit is skipped because the value is 0.
		lastPaddleHitOrCorrectionTime = SFTime.gameplayTime;
		
		// The flare comes from the shared cache and goes back to it in OnDestroy.
		flareEffect = SBObjectCache.SharedInstance.CachedBallFlare();
		SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(flareEffect.transform, this.transform);
		// Color.clear means no flare color was given, which selects the faint white default.
		flareEffect.GlobalTintColor = flareColor != Color.clear ? flareColor : new Color(1f, 1f, 1f, 0.35f);
		flareEffect.GlobalScale = kDefaultFlareFullSize;
		flareEffect.enabled = true;
	}

	const float kDefaultFlareFullSize = 55f;
	enum MovementDetectionFlaringState
	{
		MovingUp,
		MovingDownNeedToFlare,
		MovingDownIsFlaring,
		MovingDownAlreadyFlared
	}
	
	/// <summary>
	/// A state machine that plays one flare pulse each time the ball turns downfield and passes
	/// minus half the field depth in game-area z. It resets when the ball moves up again. The pulse
	/// uses real time, so the time scale doesn't affect it. Over (t × 4), folded at 0.5, the scale
	/// peaks at 200 after 0.125 s and falls to 0 by 0.25 s. It then stays at 0 until the next
	/// upward move restores the defaults.
	/// </summary>
	IEnumerator co_UpdateFlareForBallMovement(ProFlare flareEffect)
	{
		MovementDetectionFlaringState flaringState = MovementDetectionFlaringState.MovingUp;
		var defaultTintColor = new Color(1f, 1f, 1f, 0.75f);
		var defaultScale = kDefaultFlareFullSize;
		
		float flareStartTime = 0f;
		
		while (true)
		{
			var isMovingUpField = IsMovingUpField();

			if (flaringState == MovementDetectionFlaringState.MovingUp && !isMovingUpField)
			{
				flaringState = MovementDetectionFlaringState.MovingDownNeedToFlare;
			}
			else if (flaringState != MovementDetectionFlaringState.MovingUp && isMovingUpField)
			{
				flaringState = MovementDetectionFlaringState.MovingUp;
				flareEffect.GlobalTintColor = defaultTintColor;
				flareEffect.GlobalScale = defaultScale;
			}
			else if (flaringState == MovementDetectionFlaringState.MovingDownNeedToFlare && GameAreaPosition().z < -GameplayContext.GameAreaController.FieldDepth / 2f)
			{
				flaringState = MovementDetectionFlaringState.MovingDownIsFlaring;
				flareStartTime = SFTime.realTime;
			}
			else if (flaringState == MovementDetectionFlaringState.MovingDownIsFlaring)
			{
				var overflarePercentage = Mathf.Clamp01((SFTime.realTime - flareStartTime) * 4f);
				if (overflarePercentage > 0.5f)
				{
					overflarePercentage = 1f - overflarePercentage;
				}
				flareEffect.GlobalTintColor = new Color(1f, 1f, 1f, Mathf.Lerp(defaultTintColor.a, 1f, overflarePercentage * 2f));
				flareEffect.GlobalScale = 400f * overflarePercentage;
			}
			yield return null;
		}
	}
	
	/// <summary>
	/// If the ball ended during the wait, IsAlive is false and the collider stays off.
	/// </summary>
	IEnumerator co_EnableColliderAfterDelay(float delay)
	{
		yield return SFTimeController.WaitForSeconds(delay, true);
		if (IsAlive)
		{
			GetComponent<Collider>().enabled = true;
		}
	}
	
	void SetupReflectiveProperties()
	{
		if (SBPerformanceSettings.EnableRealTimeReflectionsForGameplayObject(SBGameplayObjectType.Ball))
		{
			// The material is copied with Instantiate, so the reflection controller's changes stay
			// on this ball and don't touch the shared material asset.
			BallMesh.GetComponent<Renderer>().material = UnityEngine.Object.Instantiate(ReflectionMaterial);
			SFRealTimeReflectionController realTime = BallMesh.AddComponent<SFRealTimeReflectionController>();
			realTime.camClearFlags = CameraClearFlags.Color;
			realTime.customCullingMask = 1<<(int)SBUnityLayers.RealTimeReflection;
			realTime.camBgColor = Color.clear;
			realTime.cubemapSize = 16;						
		}
		// The reflection mesh is either turned on or destroyed, never left inactive.
		if (SBPerformanceSettings.EnableRealTimeReflectionMeshForGameplayObject(SBGameplayObjectType.Ball))
		{
			ReflectionBallMesh.SetActive(true);
		}
		else
		{
			Destroy(ReflectionBallMesh);
		}
				
	}
	
	/// <summary>
	/// Picks one of two physics profiles by debug flag. It overwrites kDefaultMass, which is the
	/// mass that bonus removal and leaving the time warp return to. Reading Collider.material gives
	/// this collider its own material instance, so these bounciness and friction changes affect
	/// only this ball.
	/// </summary>
	void SetupPhysicsSettings()
	{
		if (SBDebugController.SharedInstance.use4Dot3Physics)
		{
			GetComponent<Collider>().material.bounciness = 1.0f;
			kDefaultMass = 0.01f;
		}
		else
		{
			GetComponent<Collider>().material.bounciness = 3.0f;
			kDefaultMass = 3f;
		}
		GetComponent<Rigidbody>().mass = kDefaultMass;
		GetComponent<Collider>().material.dynamicFriction = 0;
		GetComponent<Collider>().material.staticFriction = 0;
		// A still ball gets a diagonal direction. Only the direction matters, because Update sets
		// the speed again every frame.
		if (GetComponent<Rigidbody>().velocity == Vector3.zero)
		{
			SetRigidbodyToLocalVelocity(new Vector3(1, 0, 1));   
		}
	}
	#endregion
	
	#region SBGameplayObjectController
	public override SBGameplayObjectType GameplayObjectType 
	 { 
		get 
		{ 
			return SBGameplayObjectType.Ball; 
		} 
	}
	
	void Update()
	{
		if (GameplayContext == null)
		{
			return;
		}
		// depthIn is 0 at local z = -FieldDepth/2 and 1 at +FieldDepth/2. Example: FieldDepth 20,
		// z 0 gives 0.5, and with Speed 10 and gainer 0.5 that is 10 + 0.5 × 10 × 0.5 = 12.5
		// before the other scalars.
		var depthIn = (transform.localPosition.z + GameplayContext.GameAreaController.FieldDepth / 2) / GameplayContext.GameAreaController.FieldDepth;
		var movementSpeed = (BallModel.Speed + (depthIn * BallModel.Speed * extraBallSpeedGainer)) * extraBallSpeedScalar;
		movementSpeed *= UpdateBonusAndReturnSpeedScalar() * MissPreventionSpeedScalar * gravitationalSpeedScalar * generalExternalSpeedScalar *
			GameplayContext.GameAreaController.BallSpeedMultiplier();
		
			if (flareEffect != null) {
				// The flare alpha goes from 1.25 times flareColor's alpha at the near edge to 0.5
				// times at the far edge.
				flareEffect.GlobalTintColor = SFColorUtilities.ColorWithAlpha(flareColor, Mathf.Clamp01(flareColor.a * Mathf.Lerp(1.25f, 0.5f, depthIn)));
			}
			
			// fadeAwayTimestamp is positive only once FadeAwayForLevelEnd has run. percent falls
			// from 1 to 0 over one gameplay second, and flare scale and speed follow its square.
			// Example: 0.5 s in gives speed × 0.25 and flare 13.75.
			if (fadeAwayTimestamp > 0f)
			{
				var fadeTime = SFTime.gameplayTime - fadeAwayTimestamp;
				var percent = 1f - Mathf.Clamp01(fadeTime);
				
				if (flareEffect != null) {
					flareEffect.GlobalScale = percent * percent * kDefaultFlareFullSize;
				}
				movementSpeed *= SFMath.Pow(percent, 2);
			}
		
		// A zero velocity normalizes to zero, so the magnitude-only update below could never
		// restart it. An ended ball is left still because the quick fade stops it on purpose.
		if (GetComponent<Rigidbody>().velocity == Vector3.zero && !haveEnded)
		{
			SetBallDirection(Vector3.forward);
		}
		// Sets the magnitude again every frame while keeping the direction, so physics bounciness
		// never changes the ball's speed.
		SetRigidBodyVelocity(movementSpeed);
		CheckAndConstraintYAxis();
		
		if (!IsPlayerBall)
		{
			// A non-player ball collides only while it is more than one unit above FieldBottom in
			// local z.
			GetComponent<Collider>().enabled = transform.localPosition.z > GameplayContext.GameAreaController.FieldBottom + 1f;
		}
		if (PrintDetails)
		{
			SFDebug.LogCounted("Ball vel world: " + GetComponent<Rigidbody>().velocity + " local: " + RigidbodyLocalVelocity() +
				" world mag: " + GetComponent<Rigidbody>().velocity.magnitude);
		}
		
		UpdateFakeRotationEffect();
		// Must come after every velocity change this frame, because the next OnCollisionEnter
		// treats it as the velocity before the impact.
		previousWorldVelocity = GetComponent<Rigidbody>().velocity;
		
		return;
	}

	/// <summary>
	/// The spin never slows down. It keeps its rate until the next collision exit rolls a new one.
	/// </summary>
	void UpdateFakeRotationEffect()
	{
		if (fakeRotationSpeed > 0f)
		{
			BallMesh.transform.Rotate(fakeRotationAxis, fakeRotationSpeed * SFTime.gameplayDeltaTime);
		}
	}
	
	void SetFakeRotationForNewBump()
	{
		fakeRotationAxis = UnityEngine.Random.onUnitSphere;
		fakeRotationSpeed = SFMath.RandomWithinRange(100, 800);
	}
	
	#region Movement
	public bool ObjectIsSubGameObject(GameObject subGameObj)
	{
		// True for children of BallMesh or of the root. AddSubGameObject parents to BallMesh so
		// that attached objects spin with it, and RemoveSubGameObject only detaches BallMesh
		// children.
		return subGameObj.transform.parent == BallMesh.transform || subGameObj.transform.parent == transform;
	}
	
	public void AddSubGameObject(GameObject subGameObj)
	{
		subGameObj.transform.parent = BallMesh.transform;
	}
	
	public void RemoveSubGameObject(GameObject subGameObj)
	{
		if (subGameObj.transform.parent == BallMesh.transform)
		{
			subGameObj.transform.parent = null;
		}
	}
	
	/// <summary>
	/// Only the direction has an effect, because Update rescales the velocity to the computed speed
	/// every frame.
	/// </summary>
	public void SetBallDirection(Vector3 dir)
	{
		SetRigidbodyToLocalVelocity(dir);
	}
	
	void SetRigidBodyVelocity()
	{
		SetRigidBodyVelocity(BallModel.Speed);
	}
	
	void SetRigidBodyVelocity(float vel)
	{
		// Keeps the current world direction. A zero velocity stays zero here, which is why Update
		// checks for it first.
		SetRigidBodyVelocity(GetComponent<Rigidbody>().velocity.normalized * vel);            
	}
	
	void SetRigidBodyVelocity(Vector3 vel)
	{
		GetComponent<Rigidbody>().velocity = vel;
	}
	
	void SetRigidBodyToNewDirection(Vector3 dir)
	{
		// Does nothing when there is no model. dir is not normalized, so its length scales the
		// resulting speed until the next Update.
		var model = BallModel;
		if (model != null)
		{
			SetRigidBodyVelocity(dir * model.Speed);
		}
	}
	
	void SetRigidBodyToNewDirection(Vector2 dir)
	{
		// Maps the flat x/y direction onto world x/z with no vertical part.
		SetRigidBodyToNewDirection(new Vector3(dir.x, 0, dir.y));
	}
	
	void SetPosition(Vector3 pos)
	{
		transform.localPosition = pos;
	}
	
	/// <summary>
	/// Compounds with earlier modifiers. Example: 0.5 then 0.5 gives 0.25. Zero or negative values
	/// are logged and ignored.
	/// </summary>
	public void AddExternalSpeedModifier(float newSpeedModifier)
	{
		if (newSpeedModifier > 0)
		{
			this.generalExternalSpeedScalar *= newSpeedModifier;
		}
		else
		{
			Debug.LogWarning("speed modifier must be greater than 0!");
		}
	}
	
	/// <summary>
	/// Replaces the compounded value outright. Unlike AddExternalSpeedModifier, it accepts any
	/// value, including zero.
	/// </summary>
	public void OverrideExternalSpeedModifier(float newSpeedModifier)
	{
		this.generalExternalSpeedScalar = newSpeedModifier;
	}
	#endregion
	
	#region Network movement/position
	/// <summary>
	/// The 2D y component becomes local z, and height is forced to 0. The direction is applied
	/// before the position.
	/// </summary>
	public void SetPositionAndDirection(Vector2 position, Vector2 direction)
	{
		SetRigidbodyToLocalVelocity(new Vector3(direction.x, 0, direction.y));
		SetPosition(new Vector3(position.x, 0, position.y));
	}
	
	public SBMultiplayerEventBallState MultiplayerBallState()
	{
		return new SBMultiplayerEventBallState(){
			Position = GameAreaFlatPosition(),
			Direction = RigidbodyFlatLocalVelocity()
		};
	}
	
	/// <summary>
	/// Only the position and direction of the received state are used.
	/// </summary>
	public void ReceivedMultiplayerBallState(SBMultiplayerEventBallState ballState, float latency)
	{
		ReceivedBallStatePositionAndVelocity(ballState.Position, ballState.Direction);
	}
	
	public void ReceivedBallStatePositionAndVelocity(Vector2 ballStatePosition, Vector2 ballStateVelocity)
	{
		// A gap larger than 0.5 times the debug scalar snaps both position and direction.
		// Otherwise only the heading is corrected, when it differs by more than 3 and less than 90
		// degrees. Example: local (1,1) against remote (1,0) is 45 degrees, so the remote
		// direction is taken.
		if (Vector2.Distance(GameAreaFlatPosition(), ballStatePosition) > 0.5f * SBDebugController.MiscDebugScalar(0, "ball state dist check"))
		{
			SFDebug.DrawYAxisX(gameObject.transform.position + new Vector3(0, 0.5f, 0), 0.5f, Color.white, 0.5f);
			SetPositionAndDirection(ballStatePosition, ballStateVelocity);
		}
		else
		{
			var angle = Vector2.Angle(RigidbodyFlatLocalVelocity(), ballStateVelocity);
			if (angle > 3f && angle < 90f)
			{
				SFDebug.DrawYAxisX(gameObject.transform.position + new Vector3(0, 0.5f, 0), 0.5f, Color.green, 0.5f);
				SetRigidbodyToLocalVelocity(new Vector3(ballStateVelocity.x, 0, ballStateVelocity.y));	
			}
		}
	}
	
	public Vector2 BallStatePosition()
	{
		return GameAreaFlatPosition();
	}
	
	public Vector2 ballStateVelocity()
	{
		return RigidbodyFlatLocalVelocity();
	}
	#endregion
	#endregion
	
	#region Collision snapshotting code
	/// <summary>
	/// Saves the velocity from before the bounce and the contacts for the exit handler, because all
	/// the response work happens in OnCollisionExit.
	/// </summary>
	void OnCollisionEnter(Collision collisionInfo)
	{
		if (BlockControllerFromCollision(collisionInfo) != null)
		{
			lastBlockImpactTime = SFTime.gameplayTime;
		}

		preCollisionVelocity = previousWorldVelocity;
		mostRecentContactPoints = collisionInfo.contacts;
	}

	void OnCollisionStay(Collision collisionInfo)
	{
		if (BlockControllerFromCollision(collisionInfo) != null)
		{
			lastBlockImpactTime = SFTime.gameplayTime;
		}
		mostRecentContactPoints = collisionInfo.contacts;
	}

	/// <summary>
	/// The main bounce response. It runs in this order: spin re-roll, impact force (one physics
	/// profile only), bonus effects, a per-layer response, the no-paddle watchdog, the
	/// sequential-hit nudge, and last the end-of-ball check.
	/// </summary>
	void OnCollisionExit(Collision collisionInfo)
	{
		SetFakeRotationForNewBump();
		
		if (collisionInfo == null || collisionInfo.collider == null || collisionInfo.collider.gameObject == null)
		{
			SFDebug.LogWarning("OnCollisionExit had null info");
			return;
		}
		
		if (SBDebugController.SharedInstance.use4Dot3Physics)
		{
			if (collisionInfo.rigidbody != null)
			{
				var contactPoints = collisionInfo.contacts;
				// When the exit report carries no contacts, the last contacts from enter or stay
				// are used instead.
				if (contactPoints.Length == 0)
				{
					if (mostRecentContactPoints != null && mostRecentContactPoints.Length > 0)
					{
						contactPoints = mostRecentContactPoints;
					}
					else
					{
						Debug.LogWarning("Can't use most recent contact points, is: " + mostRecentContactPoints);
					}
				}
				
				CreateImpactForceAgainstRigidbody(collisionInfo.rigidbody, contactPoints, preCollisionVelocity);
			}
			else
			{
				Debug.LogWarning("collisionInfo rigidbody is null: " + collisionInfo.gameObject, collisionInfo.gameObject);
			}
		}
		
		if (HasBonuses())
		{
			UpdateBonusLogicForExitCollision(collisionInfo);
		}
		
		// Bounds get audio and CheckAngle. A paddle outside the near-bound area gets audio, a
		// forced forward bounce and counter resets. Everything else, including blocks, goes
		// through the stall check.
		var layer = (SBUnityLayers)collisionInfo.collider.gameObject.layer;
		if (layer == SBUnityLayers.Bounds)
		{
			PlayGeneralImpactAudio();
			CheckAngle();
		}
		else if (!isInNearBoundArea && layer == SBUnityLayers.Paddles)
		{
			PlayPaddleImpactAudio();
			EnsureForwardBounce();
			consecutiveUndamagableBlockHits = 0;
			lastPaddleHitOrCorrectionTime = SFTime.gameplayTime;
			numberOfPaddleHits++;
		}
		else
		{
			if (layer == SBUnityLayers.Blocks)
			{
				var blockController = BlockControllerFromCollision(collisionInfo);
				if (blockController != null)
				{
					lastBlockImpactTime = SFTime.gameplayTime;
					if (blockController.BlockCannotBeDamaged())
					{
						// The ninth undamageable hit in a row runs CheckAngle, then the count
						// starts over.
						consecutiveUndamagableBlockHits++;
						if (consecutiveUndamagableBlockHits > 8)
						{
							CheckAngle();
							consecutiveUndamagableBlockHits = 0;
						}
					}
					else
					{
						lastHitDamagableBlock = blockController;
						consecutiveUndamagableBlockHits = 0;
					}
				}
				else
				{
					Debug.LogWarning("Hit a block that doesn't have a block controller...", collisionInfo.collider.gameObject);
				}
			}
			CheckForStalledBall();
		}
		
		// Resetting the timestamp before the 15-degree nudge makes the watchdog fire at most once
		// per 12 seconds without a paddle hit.
		if (lastPaddleHitOrCorrectionTime > 0 && SFTime.gameplayTime - lastPaddleHitOrCorrectionTime > kMaxBallNoPaddleImpactTime)
		{
			lastPaddleHitOrCorrectionTime = SFTime.gameplayTime;
			ForciblyAlterBallAngle(15f);
			Debug.LogWarning("Forcibly bumped angle due to long time since paddle hit");
		}
		
		if (collisionInfo.collider.gameObject.layer != (int)SBUnityLayers.Bounds && collisionInfo.collider.gameObject.layer != (int)SBUnityLayers.Paddles)
		{
			// Example: the 10th hit nudges and leaves the count at 5, the 15th hit nudges again,
			// and so on until a bound or paddle resets it.
			sequentialBlockOrSimilarHits++;
			if (sequentialBlockOrSimilarHits >= 10)
			{
				ForciblyAlterBallAngle();
				sequentialBlockOrSimilarHits -= 5;
			}
		}
		else
		{
			sequentialBlockOrSimilarHits = 0;
		}
		
		// The bounds case needs at least one paddle hit and more than 0.2 s since the last paddle
		// hit or correction. A bounce off a wall right after the paddle therefore doesn't end the
		// ball.
		if (
			//block Impact
			(BallModel.ShouldBeDestroyedOnBlockImpact &&
			collisionInfo.collider.gameObject.layer == (int)SBUnityLayers.Blocks)
			
			||
			
			//bounds impact
			(BallModel.ShouldBeDestroyedOnBoundsImpact &&
			collisionInfo.collider.gameObject.layer == (int)SBUnityLayers.Bounds &&
			numberOfPaddleHits > 0 && SFTime.gameplayTime - lastPaddleHitOrCorrectionTime > 0.2f)
			
			||
			
			//enemy impact
			(BallModel.ShouldBeDestroyedOnEnemyImpact &&
			collisionInfo.collider.gameObject.layer == (int)SBUnityLayers.Enemy)
			)
		{
			GameplayContext.BallShouldEndDueToImpactWith(this, collisionInfo.gameObject);
		}
	}
	
	SBBlockController BlockControllerFromCollision(Collision collisionInfo)
	{
		// Returns null when the collider has no SBBlockImpactController.
		var blockImpactController = collisionInfo.collider.gameObject.GetComponent<SBBlockImpactController>();
		return blockImpactController != null ? blockImpactController.BlockController : null;
	}

	/// <summary>
	/// Turns the flat heading by alterAngle degrees in a random direction, 3 degrees by default.
	/// The magnitude is left for Update to set again.
	/// </summary>
	void ForciblyAlterBallAngle(float alterAngle = 3)
	{
		var angle = SFMath.AngleInDegreesForVector(RigidbodyFlatLocalVelocity());
		angle += SFMath.Random1OrNeg1() * alterAngle;
		var newVelocity = SFMath.VectorForAngleInDegrees(angle);
		SetRigidbodyToLocalVelocity(new Vector3(newVelocity.x, 0, newVelocity.y));
	}

	void CreateImpactForceAgainstRigidbody(Rigidbody rigidbody, ContactPoint[] contactPoints, Vector3 impactVelocity)
	{
		//do special case for paddle
		if (rigidbody.gameObject.layer == (int)SBUnityLayers.Paddles)
		{
			// The paddle push is limited to one per 3 frames. The impact speed is divided by the
			// square root of the time scale. Example: a time scale of 0.25 doubles the reported
			// speed.
			if (Time.frameCount - lastPaddleImpactFrameCount >= 3)
			{
				lastPaddleImpactFrameCount = Time.frameCount;
				var contactPoint = AverageContactPositionForCollision(contactPoints);
				var forceScalar = 1f;
				GameplayContext.GameAreaController.PlayerPaddleController.AddBounceReactionForce(contactPoint, impactVelocity.magnitude / Mathf.Sqrt(SFTimeController.SharedInstance.NonZeroTimeScalar), forceScalar, 0.5f);
			}
		}
		else
		{
			// For any other rigidbody, the push runs against the averaged contact normal. A
			// head-on hit (0 degrees) gets full strength, 135 degrees or more gets 0.2. Force is
			// 200 times that times the impact speed.
			var contactNormal = AverageContactNormalForCollision(contactPoints);
			var angle = Vector3.Angle(-impactVelocity.normalized, contactNormal);
			var forceScalar = Mathf.Lerp(1, 0.2f, angle / 135f);
			rigidbody.AddForce(-contactNormal * 200f * forceScalar * impactVelocity.magnitude);
		}
	}

	#region Audio
	public void PlayPaddleImpactAudio()
	{
		if (PaddleImpactAudioSource != null)
		{
			// The base pitch is captured once, so the random variation never compounds. A source
			// whose pitch is 0 is read again each time.
			if (paddleImpactBasePitch == 0)
			{
				paddleImpactBasePitch = PaddleImpactAudioSource.pitch;
			}
			PaddleImpactAudioSource.pitch = SFMath.RandomFromValueWithDeviation(paddleImpactBasePitch, 0.15f);
			PaddleImpactAudioSource.Play();
		}
	}

	public void PlayGeneralImpactAudio()
	{
		if (GeneralImpactAudioSource != null)
		{
			if (generalImpactBasePitch == 0)
			{
				generalImpactBasePitch = GeneralImpactAudioSource.pitch;
			}
			// Unlike the paddle sound, this plays only when the source is enabled and its object
			// is active.
			if (GeneralImpactAudioSource.enabled && GeneralImpactAudioSource.gameObject.activeSelf)
			{
				GeneralImpactAudioSource.pitch = SFMath.RandomFromValueWithPercentageDeviation(generalImpactBasePitch, 0.15f);
				GeneralImpactAudioSource.Play();
			}
		}
	}
	#endregion
	#endregion
	
	#region Interface
	public override float DamageEffectAmount()
	{
		// Only the highest unlocked damage upgrade applies, because of the else-if chain.
		// Destructo or Unstoppable multiply by 100 once even when both are present.
		var ret = BallModel.Damage;
		if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.SphereDamageIncrease3)) {
			ret *= SBUpgradeItemModel.ValueAssociatedWithUpgrade(SBUpgradeItemType.SphereDamageIncrease3);
		} else if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.SphereDamageIncrease2)) {
			ret *= SBUpgradeItemModel.ValueAssociatedWithUpgrade(SBUpgradeItemType.SphereDamageIncrease2);
		} else if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.SphereDamageIncrease1)) {
			ret *= SBUpgradeItemModel.ValueAssociatedWithUpgrade(SBUpgradeItemType.SphereDamageIncrease1);
		}
		
		if (AddedBonusTypes != null)
		{
			if(AddedBonusTypesContainsBonusType(SBBonusType.DestructoBall) || AddedBonusTypesContainsBonusType(SBBonusType.UnstoppableBall))
			{
				ret *= 100;
			}
			if(AddedBonusTypesContainsBonusType(SBBonusType.GiantBall))
			{
				ret *= 2;
			}
			if(AddedBonusTypesContainsBonusType(SBBonusType.VelocitySphereWeapon))
			{
				if (velocitySphereModel != null)
				{
					ret *= velocitySphereModel.Damage;
				}
				else
				{
					Debug.LogWarning("Vel sphere null! Can't increase damage");
				}
			}
		}
		
		// Boss battles use the first boss's scalar. Otherwise damage is halved once two or more
		// balls are active, because the clamp caps the divisor at 2. Example: Damage 1, upgrade
		// 1.5, GiantBall and 3 balls give 1.5 × 2 / 2 = 1.5.
		if (GameplayContext.GameAreaController.IsBossBattle())
		{
			ret *= GameplayContext.GameAreaController.BossControllers[0].BossModel.BallDamageScalar;
		}
		else if (GameplayContext.GameAreaController.NumberOfActiveBalls() > 1)
		{
			ret /= Mathf.Clamp(GameplayContext.GameAreaController.NumberOfActiveBalls(), 1, 2);
		}
		return ret;
	}
	
	/// <summary>
	/// Adds Unbreakable blocks on top of the base rules while UnstoppableBall is active.
	/// </summary>
	public override bool DamageAffectsBlockType (SBBlockType blockType)
	{
		if (base.DamageAffectsBlockType(blockType))
		{
			return true;
		}
		else if (blockType == SBBlockType.Unbreakable && AddedBonusTypesContainsBonusType(SBBonusType.UnstoppableBall))
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Handles every bound type despite the parameter name. TopMain and the far or mid bottom
	/// bounds report to the gameplay context, and the near bound only sets the flag. Dead balls are
	/// ignored.
	/// </summary>
	public override void HitGameAreaBoundTrigger(SBBoundColliderController bottomBound)
	{
		if (IsAlive)
		{
			if (bottomBound.BoundType == SBBoundColliderType.TopMain)
			{
				if (GameplayContext != null)
				{
					GameplayContext.BallHitTopBoundTrigger(this, bottomBound);
				}
			}
			else if (bottomBound.BoundType == SBBoundColliderType.BottomNearBound)
			{
				if (!disableNearBoundTooLateDetection)
				{
					isInNearBoundArea = true;
				}
			}
			else if (bottomBound.BoundType == SBBoundColliderType.BottomFarBound ||
				bottomBound.BoundType == SBBoundColliderType.BottomMidBound)
			{
				if (GameplayContext != null)
				{
					GameplayContext.BallHitBottomBoundTrigger(this, bottomBound);
				}
			}
		}
	}
	
	public override void ExitedGameAreaBoundTrigger(SBBoundColliderController bottomBound)
	{
		if (IsAlive)
		{
			if (bottomBound.BoundType == SBBoundColliderType.BottomNearBound)
			{
				isInNearBoundArea = false;
			}
		}
	}
	
	/// <summary>
	/// If the ball is behind the barrier when it turns on, it is moved up to the barrier depth so
	/// it isn't trapped behind it.
	/// </summary>
	public void GameAreaWillEnableBallBarrier(SBMainBottomBoundColliderController bottomBoundsController)
	{
		isInNearBoundArea = false;
		if (transform.localPosition.z < bottomBoundsController.BallBarrierDepth())
		{
			SFDebug.Log("Ball was behind barrier on ball barrier enabled");
			transform.localPosition = new Vector3(transform.localPosition.x, 0, bottomBoundsController.BallBarrierDepth());
		}
	}
	#endregion

	#region Bonus methods
	/// <summary>
	/// Duplicates are allowed. Each add appends and each remove deletes one copy, so a trail
	/// emitter stays until its last copy is removed, and two GiantBall adds scale by 4.
	/// </summary>
	List<SBBonusType> AddedBonusTypes = new List<SBBonusType>();
	
	/// <summary>
	/// Used as the depth of the time-warp slow zone and the attractor turn-back line, and also
	/// passed as an argument to explosion and emitter setup.
	/// </summary>
	const float bonusTimeWarpLineDepth = 1.5f;
	const float kUnstoppableMass = 500f;
	/// <summary>
	/// Overwritten by SetupPhysicsSettings at Start.
	/// </summary>
	float kDefaultMass = 3;
	
	public override void AddBonusType(SBBonusType bonusType) 
	{
		if (IsDead)
		{
			SFDebug.LogWarning("Couldn't add bonus to ball, am dead or no addedBonusesTypes array" + bonusType + " " + IsDead + " " + AddedBonusTypes);
			return;
		}
		
		SBBonusVisualEffectController addedVisualEffect = null;
		// Only the first copy of a bonus type creates a trail emitter. That emitter's AudioSource
		// is then handed to the electro area.
		if (!AddedBonusTypesContainsBonusType(bonusType))
		{
			addedVisualEffect = AddTrailEmitterForType(bonusType);
		}
		AddedBonusTypes.Add(bonusType);
		
		if (bonusType == SBBonusType.UnstoppableBall)
		{
			GetComponent<Rigidbody>().mass = kUnstoppableMass;
		}
		else if (bonusType == SBBonusType.GiantBall)
		{
			ScaleSizeBy(2f);
		}
		else if (bonusType == SBBonusType.ElectroBall)
		{
			// The electro component is created once and reused. Each ElectroBall add starts its
			// area again.
			if (electroAreaController == null)
			{
				electroAreaController = gameObject.AddComponent<SBElectroArcAreaEffectController>();
			}
			electroAreaController.BeginElectroArea(GameplayContext.GameAreaController, 0.35f, 5, 1, 3);
			if (addedVisualEffect != null)
			{
				electroAreaController.electricAudioSource = addedVisualEffect.GetComponent<AudioSource>();
			}
		}
	}
	
	public override bool ContainsBonusType(SBBonusType bonusType)
	{
		return AddedBonusTypesContainsBonusType(bonusType);
	}

	public override void RemoveBonusType(SBBonusType bonusType)
	{
		AddedBonusTypes.Remove(bonusType);
		// The trail emitter is removed only when no copy of the type is left in the list.
		if (!AddedBonusTypesContainsBonusType(bonusType))
		{
			RemoveTrailEmitterForType(bonusType);
		}

		if (bonusType == SBBonusType.UnstoppableBall)
		{
			GetComponent<Rigidbody>().mass = kDefaultMass;
		}
		else if (bonusType == SBBonusType.GiantBall)
		{
			ScaleSizeBy(0.5f);
		}
		else if (bonusType == SBBonusType.ElectroBall && electroAreaController != null)
		{
			electroAreaController.WillBeDestroyed();
			Destroy(electroAreaController);
			electroAreaController = null;
		}
	}
	
	bool AddedBonusTypesContainsBonusType(SBBonusType bonusType)
	{
		for(int i = 0; i < AddedBonusTypes.Count; i++)
		{
			if (AddedBonusTypes[i] == bonusType)
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Called from Update every frame, with side effects beyond its return value: it sets mass,
	/// emitter rates and attractor steering. Example: TimeWarp outside its zone together with
	/// GiantBall gives 1.7 × 0.8 = 1.36.
	/// </summary>
	float UpdateBonusAndReturnSpeedScalar()
	{
		var ret = 1f;
		
		if (AddedBonusTypesContainsBonusType(SBBonusType.UnstoppableBall))
		{
			// Unstoppable mass applies only when the ball is past depth 1 or moving upfield. Near
			// the near edge and heading down it uses the normal mass.
			if (DepthIntoField() < 1.0f && !IsMovingUpField())
			{
				GetComponent<Rigidbody>().mass = kDefaultMass;
			}
			else
			{
				GetComponent<Rigidbody>().mass = kUnstoppableMass;
			}
		}
		
		if (AddedBonusTypesContainsBonusType(SBBonusType.TimeWarpBall) || isInSlowTimeWarp)
		{
			// The slow zone is depth below 1.5 while moving down. There, speed is × 0.33 and mass
			// is default / 0.33 (3 becomes about 9.09), and below depth -0.25 speed drops further
			// to 0.33 × 0.05 = 0.0165. Outside the zone speed is × 1.7.
			bool newIsInSlowTimeWarp = DepthIntoField() < bonusTimeWarpLineDepth && !IsMovingUpField();
			isInSlowTimeWarp = newIsInSlowTimeWarp;
		
			if (newIsInSlowTimeWarp)
			{
				foreach (var emitter in CurrentTrailEmitters) 
				{
					emitter.SetEmissionRatesToPercentage(0.25f);
					emitter.SetStartLifetimeRatesToPercentage(4f);
				}
				
				GetComponent<Rigidbody>().mass = kDefaultMass / 0.33f;
				ret *= 0.33f;
				
				if (DepthIntoField() < -0.25f)
				{
					ret *= 0.05f;
				}
			}
			else
			{
				foreach (var emitter in CurrentTrailEmitters) 
				{
					emitter.SetEmissionRatesToPercentage(1f);
					emitter.SetStartLifetimeRatesToPercentage(1f);
				}
				
				GetComponent<Rigidbody>().mass = kDefaultMass;
				ret *= 1.7f;
			}
		}
		if (AddedBonusTypesContainsBonusType(SBBonusType.GiantBall))
		{
			ret *= 0.8f;
		}
		
		if (AddedBonusTypesContainsBonusType(SBBonusType.VelocitySphereWeapon))
		{
			// The velocity sphere speed applies only past depth 1 or when moving upfield.
			if (DepthIntoField() < 1.0f && !IsMovingUpField())
			{
				ret *= 1f;
			}
			else if (velocitySphereModel != null)
			{
				ret *= velocitySphereModel.SpeedScalar;
			}
		}
		
		if (AddedBonusTypesContainsBonusType(SBBonusType.AttractorBall) && GameplayContext != null)
		{
			var blocksLeft = GameplayContext.GameAreaController.NumberOfDestroyableBlocksRemaining();
			// A target that was cleared is picked again on the next frame. The last damaged block
			// is skipped while more than 2 destroyable blocks remain.
			if (lastAttractorBlockTarget == null)
			{
				var ignoreBlockController = blocksLeft > 2 ? lastHitDamagableBlock : null;
				lastAttractorBlockTarget = GameplayContext.GameAreaController.BlockControllerClosestToPositionIgnoringBlock(GameAreaPosition(), ignoreBlockController);
			}
			
			if (lastAttractorBlockTarget != null)
			{
				if (lastAttractorBlockTarget.IsDead || !lastAttractorBlockTarget.MustBeDestroyedForLevelComplete() || (lastAttractorBlockTarget == lastHitDamagableBlock && blocksLeft > 2))
				{
					lastAttractorBlockTarget = null;
				}
				else
				{
					var attractorDirection = SFMath.VectorFromPointToPoint(GameAreaPosition(), lastAttractorBlockTarget.GameAreaFlatVector3Position());
					var timeSinceBlockImpact = SFTime.gameplayTime - lastBlockImpactTime;
					// Steering strength goes from 0.1 up to 1 s after a block hit to 0.9 at 2.5 s
					// and later. It is scaled by 60 × deltaTime and clamped to 0.01–0.9. Example
					// at 60 fps: 1.75 s after a hit gives a slerp factor of 0.5.
					var dropOffScalar = Mathf.Lerp(0.1f, 0.9f, Mathf.InverseLerp(1f, 2.5f, timeSinceBlockImpact));
					SetBallDirection(Vector3.Slerp(RigidbodyLocalVelocity().normalized, attractorDirection.normalized, Mathf.Clamp(dropOffScalar * 60f * SFTime.gameplayDeltaTime, 0.01f, 0.9f)));
				}
			}

			// Inside the 1.5-unit line at the near edge, a downward-moving attractor ball is fully
			// reversed.
			if (GameAreaPosition().z < -GameplayContext.GameAreaController.FieldDepth / 2f + bonusTimeWarpLineDepth)
			{
				if (RigidbodyLocalVelocity().z < 0f)
				{
					SetBallDirection(-RigidbodyLocalVelocity());
				}
			}

			for (var i = 0; i < CurrentTrailEmitters.Count; i++)
			{
				if (CurrentTrailEmitters[i].BonusType == SBBonusType.AttractorBall && CurrentTrailEmitters[i].correspondingAudioSource != null)
				{
					// Volume pulses between 0.4 and 1 with a PingPong period of 2/3.5, about 0.57
					// s.
					CurrentTrailEmitters[i].correspondingAudioSource.volume = Mathf.Lerp(0.4f, 1f, Mathf.PingPong(SFTime.gameplayTime * 3.5f, 1f));
				}
			}
		}
		
		return ret;
	}

	
	bool HasBonuses()
	{
		return AddedBonusTypes.Count > 0;
	}
	
	void UpdateBonusLogicForExitCollision(Collision collisionInfo)
	{
		// Creates a detonation at the ball only when it leaves a block.
		if (ContainsBonusType(SBBonusType.ExplosionBall))
		{
			var gameObjctController = collisionInfo.gameObject.GetComponent<SBGameplayObjectController>();
			if (gameObjctController != null && gameObjctController.GameplayObjectType == SBGameplayObjectType.Block && GameplayContext != null)
			{
				GameplayContext.GameAreaController.CreateDetonationExplosion(GameAreaPosition(), bonusTimeWarpLineDepth, 3f, 5f, 6f, 1f, 0f);
			}
		}
	}
	
	public override void WasGravitationallyAffectedByGameplayObject(SBGameplayObjectController gameplayObj, float distance, float affectValue)
	{
		// Keeps the smallest value reported. Example: 0.8, then 0.5, then 0.9 leaves 0.5 until
		// ResetGravitationSpeedScalar.
		if (affectValue < gravitationalSpeedScalar)
		{
			gravitationalSpeedScalar = affectValue;
		}
	}
	
	public void ResetGravitationSpeedScalar()
	{
		gravitationalSpeedScalar = 1f;
	}
	
	#region Bonus visual effect methods
	public void AddTrailEmitterController(SBBonusVisualEffectController particleSetController)
	{
		if (particleSetController != null)
		{
			var gameObj = particleSetController.gameObject;
			// Emitters that should rotate are parented to BallMesh so they follow its visual spin.
			// The rest go under the root.
			if (particleSetController.ShouldRotateWithBall)
			{
				SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(gameObj, BallMesh);
			}
			else
			{
				SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(gameObj, gameObject);
			}
			CurrentTrailEmitters.Add(particleSetController);
		}
	}
	
	SBBonusVisualEffectController AddTrailEmitterForType(SBBonusType bonusType)
	{
		var emitter = SBObjectCache.SharedInstance.NewBonusVisualEffectController(bonusType);
		
		// Customizing the velocity sphere needs SetVelocitySphereAttributes to run before
		// AddBonusType and the emitter to have exactly 2 particle systems. Level 1 scales size and
		// playback by 1.5, and level 2 or higher by 2.
		if (bonusType == SBBonusType.VelocitySphereWeapon)
		{
			if (velocitySphereModel != null)
			{
				if (emitter.ParticleSystems.Length == 2)
				{
					if (velocitySphereModel.VisualUpgradeLevel == 1)
					{
						emitter.ParticleSystems[0].startSize *= bonusTimeWarpLineDepth;
						emitter.ParticleSystems[1].startSize *= bonusTimeWarpLineDepth;
						emitter.ParticleSystems[0].playbackSpeed = bonusTimeWarpLineDepth;
						Debug.Log("Visual level 1");
					}
					else if (velocitySphereModel.VisualUpgradeLevel >= 2)
					{
						emitter.ParticleSystems[0].startSize *= 2;
						emitter.ParticleSystems[1].startSize *= 2;
						emitter.ParticleSystems[0].playbackSpeed = 2;
						Debug.Log("Visual level 2");
					}
				}
				else
				{
					Debug.LogWarning("Can't customize velocity sphere emitter, unexpected emitter array length");
				}
			}
			else
			{
				Debug.LogWarning("Can't customize velocity sphere emitter, vel model is null");
			}
		}
		AddTrailEmitterController(emitter);
		return emitter;
	}
	
	void RemoveTrailEmitterForType(SBBonusType bonusType)
	{
		foreach(var existing in CurrentTrailEmitters)
		{
			if (existing != null && existing.BonusType == bonusType)
			{
				existing.CeaseAndDestroy();
				CurrentTrailEmitters.Remove(existing);
				// Stopping after the first match removes only one emitter, and it also ends the
				// foreach before the changed list is iterated again.
				break;
			}
		}
	}
	
	public void SetVelocitySphereAttributes(SBVelocitySphereModel velSphereModel)
	{
		velocitySphereModel = velSphereModel;
	}
	
	void ScaleSizeBy(float newSizeScale)
	{
		// A zero scale means Start hasn't saved it yet, so the current transform scale is used.
		if (currentLocalScale == Vector3.zero)
		{
			currentLocalScale = transform.localScale;
		}
		currentLocalScale *= newSizeScale;
		if (tweenForBallSizeScaling != null) { tweenForBallSizeScaling.Kill(); }
		// Any running tween is killed so that only one animates localScale. Example: scale 1 → add
		// GiantBall → target 2 → remove → target 1, even mid-tween.
		tweenForBallSizeScaling = HOTween.To(transform, 0.25f, new TweenParms().Prop("localScale", currentLocalScale));
	}
	
	public float CurrentRadius()
	{
		// Reads the live local scale, so during a size tween it returns the value part way
		// through.
		return transform.localScale.z;
	}
	#endregion
	#endregion
	
	#region Game area related methods
	/// <summary>
	/// Distance in local z from the near edge at -FieldDepth/2: 0 at the edge and negative beyond
	/// it. Without a gameplay context it returns raw z.
	/// </summary>
	float DepthIntoField()
	{
		if (GameplayContext != null)
		{
			return transform.localPosition.z + GameplayContext.GameAreaController.FieldDepth / 2;
		}
		return transform.localPosition.z;
	}
	public bool ShouldRespawnOnMiss()
	{
		return BallModel.ShouldRespawnOnMiss;
	}
	
	public bool IsMovingUpField()
	{
		// A zero z velocity counts as not moving upfield.
		return RigidbodyLocalVelocity().z > 0;
	}
	
	void EnsureForwardBounce()
	{
		// A ball leaving the paddle with downward z is flattened to sideways, then turned 5
		// degrees toward forward. RotateTowards also moves the magnitude to 1. Example: (0.3, 0,
		// -0.9) becomes about (0.996, 0, 0.087).
		Vector3 localVelocityOut = RigidbodyLocalVelocity();
		if (localVelocityOut.z < 0)
		{
			localVelocityOut.z = 0;
			localVelocityOut.y = 0;
			if (localVelocityOut.x == 0)
			{
				localVelocityOut.x = 1; 
			}
			localVelocityOut = Vector3.RotateTowards(localVelocityOut, Vector3.forward, Mathf.Deg2Rad * 5f, 999f);
			SetRigidbodyToLocalVelocity(localVelocityOut);
			SFDebug.LogOnScreenCounted("Adjusted too shallow angle");
		}
	}
	
	void CheckAngle()
	{
		// Makes at most one correction per call, because of the else-if chain. A nearly pure z
		// heading is pushed toward the field centre by 0.05, a shallow x by 0.05 in its own sign,
		// or a near-horizontal z by 0.25 in its own sign. Example: (0.98, 0, 0.1) becomes z 0.35.
		// The result isn't normalized because Update sets the speed again.
		Vector3 localVelocityOut = RigidbodyLocalVelocity().normalized;
		bool needToSetVelocity = true;
		
		float kMaxXShallowAmount = 0.05f;
		float kMaxZReflectiveAmount = 0.25f;
		if (Mathf.Abs(localVelocityOut.x) < 0.01f)
		{
			if (transform.localPosition.x > 0)
			{
				localVelocityOut.x -= kMaxXShallowAmount;
				SFDebug.DrawYAxisX(transform.position, 3, Color.green, 0.25f);
			}
			else
			{
				localVelocityOut.x += kMaxXShallowAmount;
				SFDebug.DrawYAxisX(transform.position, 3, Color.yellow, 0.25f);
			}
		}
		else if (localVelocityOut.x > 0 && localVelocityOut.x < kMaxXShallowAmount)
		{
			localVelocityOut.x += kMaxXShallowAmount;
		}
		else if (localVelocityOut.x <= 0 && localVelocityOut.x > -kMaxXShallowAmount)
		{
			localVelocityOut.x -= kMaxXShallowAmount;
		}
		else if (localVelocityOut.z > 0 && localVelocityOut.z < kMaxZReflectiveAmount)
		{
			localVelocityOut.z += kMaxZReflectiveAmount;
		}
		else if (localVelocityOut.z <= 0 && localVelocityOut.z > -kMaxZReflectiveAmount)
		{
			localVelocityOut.z -= kMaxZReflectiveAmount;
		}
		else
		{
			needToSetVelocity = false;
		}
		
		if (CheckForStalledBallWithLocalVelocity(localVelocityOut))
		{
			localVelocityOut.y = 0;
			if (PrintDetails)
			{
				SFDebug.LogCounted("Resetted ball y velocity in CheckAngle");
			}
			needToSetVelocity = true;
		}
		
		if (needToSetVelocity)
		{
			SetRigidbodyToLocalVelocity(localVelocityOut);
		}
	}

	/// <summary>
	/// Static, so the count is shared by every ball. Only every 100th stall produces a log line.
	/// </summary>
	static int __didHitBallStallCount;

	void CheckForStalledBall()
	{
		Vector3 localVelocityOut = RigidbodyLocalVelocity();
		if (CheckForStalledBallWithLocalVelocity(localVelocityOut))
		{
			if (__didHitBallStallCount++ % 100 == 0)
			{
				SFDebug.LogCounted("Resetted ball y velocity in CheckForStalledBall number of times:" + (__didHitBallStallCount * 100));
			}
			localVelocityOut.y = 0;
			SetRigidbodyToLocalVelocity(localVelocityOut);
		}
	}
	
	bool CheckForStalledBallWithLocalVelocity(Vector3 localVelIn)
	{
		// Any vertical speed over 0.01 counts as stalled. Callers then zero y to keep the ball
		// moving in the play plane.
		return Mathf.Abs(localVelIn.y) > 0.01f;
	}
	#endregion

	#region Destroy control
	/// <summary>
	/// Makes both fade methods run only once and stops Update from restarting a ball that was
	/// stopped.
	/// </summary>
	bool haveEnded = false;
	public void LevelDidEnd()
	{
		FadeAwayAndEnd();
	}
	
	public void FadeAwayAndEnd()
	{
		if (haveEnded)
		{
			return;
		}
		haveEnded = true;
		
		FadeAwayForLevelEnd(false);
	}
	
	public void FadeAwayAndEndQuickly()
	{
		if (haveEnded)
		{
			return;
		}
		haveEnded = true;
		
		FadeAwayForLevelEnd(true);
	}
	
	float fadeAwayTimestamp = 0f;
	/// <summary>
	/// Marks the ball dead and hides it at once. A quick fade uses a third of the duration (about
	/// 0.22 s) and stops the ball. The timestamp still drives Update's one-second shrink, and
	/// destruction follows after 2 s either way.
	/// </summary>
	void FadeAwayForLevelEnd(bool quickly = false)
	{
		if (BallLight)
		{
			BallLight.enabled = false;
		}
		
		IsAlive = false;
		GetComponent<Collider>().enabled = false;
		BallMesh.GetComponent<Renderer>().enabled = false;
		BallOverlayBillboard.gameObject.SetActive(false);
		GetComponent<Rigidbody>().mass = 0.01f;
		
		var animationDuration = 0.65f;
		if (quickly)
		{
			animationDuration /= 3f;
			GetComponent<Rigidbody>().velocity = Vector3.zero;
		}
		
		FadeAwayEmitter.BeginAnimation(SFParticleSystemSetAnimationType.EmissionReduction, animationDuration);
		foreach(var associatedEffect in CurrentTrailEmitters)
		{
			if (associatedEffect != null)
			{
				associatedEffect.BeginAnimation(SFParticleSystemSetAnimationType.EmissionReduction, animationDuration);
			}
		}
		fadeAwayTimestamp = SFTime.gameplayTime;
		DestroyAfterDelay(2f);
	}
	
	/// <summary>
	/// Skips the fade and destroys the ball at once.
	/// </summary>
	public void DestroyImmeidatelyForBallMiss()
	{
		IsAlive = false;
		DestroyImmediately();
	}
	
	void OnDestroy()
	{
		// Returns the cached flare whenever the ball is destroyed, by either the fade or the
		// immediate path.
		if (flareEffect != null) {
			SBObjectCache.SharedInstance.RecycleBallEffect(flareEffect);
		}
	}
	#endregion

	void LogB1(string logString)
	{
		SFDebug.LogCounted(logString);
	}
}
