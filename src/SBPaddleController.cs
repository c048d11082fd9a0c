/*
 * Drives a paddle ship that follows a normalized target position. Input sets TargetPosValue, and
 * each Update smooths the paddle toward it, turns it into a clamped local x, moves the impact
 * collider and its two spring anchors, eases the width toward its target, then syncs the ship and
 * lighting visuals. Collisions arrive from the impact collider through CollisionDidOccur and are
 * routed by gameplay object type to ball bounces, item pickups, or weapon damage and deflection.
 * SetToPaddleState is the central switch for audio, shields, plasma trail and wind zones, and
 * TransitionToGameAreaPlay tweens the transform before it sets a new state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class SBPaddleController : SBGameplayObjectController {
	/// <summary>
	/// Current state. It only changes through SetToPaddleState, gates input in
	/// PlayerMovedToPositionValue, and is passed to the ship's tilt update every frame.
	/// </summary>
	protected SBPaddleState paddleState;
	public GameObject leftAnchor;
	public GameObject rightAnchor;
	public SBPaddleImpactController PaddleImpactCollider;
	public SBPaddleSpaceShipController SpaceShipController;
	public SBPaddlePlasmaTrailController PlasmaTrailController;
	public SBPaddleLightingEffectsController LightingEffectsController;
	public SBPaddleAudioController AudioController;
	public SBPaddleSpaceShipDestructionController SpaceShipDestructorPrefab;
	protected SBPaddleSpaceShipDestructionController destructionController;
	public SBPaddleShieldsController ShieldsEmitterController;
	public CapsuleCollider CapsuleCollider;
	protected SBPaddleMovementInputType lastMovementInputType;

	/// <summary>
	/// Indexed directly by the two constants below, so at least two entries are needed.
	/// DisableAllWindZones walks every entry.
	/// </summary>
	public GameObject[] WindZones;
	protected const int kWindZoneGameAreaEntrance = 0;
	protected const int kWindZoneLevelTransition = 1;

	protected const float kPaddlePosValueWeight = 0.75f;
	/// <summary>
	/// Converts a normalized position into local x units. CurrentPositionValue divides by it again.
	/// </summary>
	protected const float kPaddlePosScalar = 14.0f;
	/// <summary>
	/// Fraction of the game-area width that the paddle centre may reach on each side of zero.
	/// </summary>
	protected const float kHalfMaxDistMultiplier = 0.525f;
	protected const float kLevelWidthDivider = 9.3f;
	/// <summary>
	/// Smoothed normalized position from the previous frame. Each UpdatePosition lerps it toward
	/// TargetPosValue.
	/// </summary>
	protected float prevPosValue;

	/// <summary>
	/// Last field width read from the game area. The default of 10 is used until a GameplayContext
	/// exists.
	/// </summary>
	protected float priorGameAreaWidthVal = 10.0f;

	public float TargetPosValue{ get; private set; }
	/// <summary>
	/// Running product of every AddNewWidthScale factor. UpdateShieldWidth multiplies it by
	/// baseWidthScalar to get the width it eases toward.
	/// </summary>
	protected float targetWidthScalar = 1.0f;
	public float baseWidthScalar = 1.0f;

	protected bool forceFullTimeScaleInfluence;
	/// <summary>
	/// A list rather than a set, so a bonus added twice appears twice.
	/// </summary>
	protected List<SBBonusType> AddedBonusTypes = new List<SBBonusType>();

	public const float kTimeScalarMovementInfluenceBossMissileHelp = 0.9f;
	public const float kTimeScalarMovementInfluenceMultiSphereHelp = 0.025f;
	/// <summary>
	/// 1 means movement uses the plain gameplay delta. Lower values blend toward real delta time in
	/// CurrentVariableInfluencedTimeDelta.
	/// </summary>
	protected float timeScalarMovementInfluencePercentage = 1;
	protected bool isGameAreaTransitioning = false;

	public bool IsPlayerPaddle { get; set; }

	/// <summary>
	/// Divides only by kPaddlePosScalar. It does not undo the level-width scaling, field-width
	/// multiply or clamp that UpdatePosition applies. For example, a local x of 7 reads back as
	/// 0.5.
	/// </summary>
	public float CurrentPositionValue {
		get { return PaddleImpactCollider.transform.localPosition.x / kPaddlePosScalar; }
	}

	public override SBGameplayObjectType GameplayObjectType {
		get { return SBGameplayObjectType.Paddle; }
	}

	/// <summary>
	/// If no state was set before Start, the None setup is applied explicitly, so the plasma burn
	/// is stopped and shield emission is off.
	/// </summary>
	void Start() {
		SFDebug.Assert(leftAnchor != null && rightAnchor != null, "null paddle anchors");

		SetupPhysicsSettings();

		if (paddleState == SBPaddleState.None) {
			SetToPaddleState(SBPaddleState.None);
		}
	}

	/// <summary>
	/// Collider.material returns a per-collider material instance, so these edits leave the shared
	/// asset alone. Zero friction with full bounciness makes hits rebound without dragging
	/// sideways. Turning off autoConfigureConnectedAnchor keeps each spring's connected anchor as
	/// configured instead of having it recomputed.
	/// </summary>
	protected void SetupPhysicsSettings() {
		PaddleImpactCollider.GetComponent<Collider>().material.bounciness = 1.0f;
		PaddleImpactCollider.GetComponent<Collider>().material.dynamicFriction = 0.0f;
		PaddleImpactCollider.GetComponent<Collider>().material.staticFriction = 0.0f;

		leftAnchor.GetComponent<SpringJoint>().spring = 500.0f;
		rightAnchor.GetComponent<SpringJoint>().spring = 500.0f;
		leftAnchor.GetComponent<SpringJoint>().enablePreprocessing = false;
		leftAnchor.GetComponent<SpringJoint>().autoConfigureConnectedAnchor = false;
		rightAnchor.GetComponent<SpringJoint>().enablePreprocessing = false;
		rightAnchor.GetComponent<SpringJoint>().autoConfigureConnectedAnchor = false;

		PaddleImpactCollider.GetComponent<Rigidbody>().mass = 15.0f;
		PaddleImpactCollider.GetComponent<Rigidbody>().drag = 4.5f;
		PaddleImpactCollider.GetComponent<Rigidbody>().angularDrag = 9.0f;
	}

	/// <summary>
	/// Position runs first, so the width and ship updates see this frame's collider position.
	/// </summary>
	void Update() {
		UpdatePosition();
		UpdateShieldWidth();

		UpdateSpaceShip();
	}

	void UpdateSpaceShip() {
		SpaceShipController.UpdateToLocalPositionAndRotation(PaddleImpactCollider.transform.localPosition, PaddleImpactCollider.transform.localRotation);
		// Both the target and the smoothed position get the same width scaling, so the tilt can
		// respond to the gap between where the paddle is heading and where it is.
		SpaceShipController.UpdateTilt((TargetPosValue * LevelWidthScalar(priorGameAreaWidthVal)), (prevPosValue * LevelWidthScalar(priorGameAreaWidthVal)), CurrentVariableInfluencedTimeDelta(), paddleState, lastMovementInputType);

		LightingEffectsController.ShipMovedToPositionAndRotation(SpaceShipController.transform.localPosition, SpaceShipController.transform.localRotation);
	}

	/// <summary>
	/// Input is taken only while the game area is active, while transitioning into it, or when the
	/// global flag allows it. Otherwise both the target and lastMovementInputType keep their old
	/// values.
	/// </summary>
	public void PlayerMovedToPositionValue(float posValue, SBPaddleMovementInputType movementInputType) {
		if (paddleState == SBPaddleState.GameAreaActive || paddleState == SBPaddleState.TransitioningToGameArea || SBDefines.AllowPaddleMovementDuringLevelTransitions) {
			lastMovementInputType = movementInputType;
			SetTargetPositionValueTo(posValue);
		}
		else {
		}
	}

	public void SetTargetPositionValueTo(float newTargetPos) {
		TargetPosValue = newTargetPos;
	}

	/// <summary>
	/// Reads the current field width, smooths the normalized position toward the target, converts
	/// the result to a clamped local x, and places the collider and both anchors there.
	/// </summary>
	protected void UpdatePosition() {
		if (GameplayContext != null) {
			priorGameAreaWidthVal = GameplayContext.GameAreaController.FieldWidth;
		}

		float prevPercentagePos, dampendDeltaFramesPerSecond;
		// Step factor. At 60 fps with a 1/60 delta this is lerp(1.5,3,0)*1 = 1.5. At 20 fps with a
		// 0.05 delta it is 3*3 = 9, so low frame rates take bigger steps.
		prevPercentagePos = Mathf.Lerp(1.5f, 3.0f, Mathf.InverseLerp(60, 20, SFTime.gameplaySafeFramerate)) * CurrentVariableInfluencedTimeDelta() * 60.0f;
		// Fraction of the remaining gap covered this frame, clamped to 0.01–0.85. A step of 1.5
		// gives 0.3375. A step of 9 gives 2.025, which is clamped to 0.85, so the paddle never
		// fully snaps in one frame.
		prevPercentagePos = Mathf.Lerp(prevPosValue, TargetPosValue, Mathf.Clamp((0.225f * prevPercentagePos), 0.01f, 0.85f));

		prevPosValue = prevPercentagePos;

		// Example with a field width of 10: a smoothed value of 0.2 gives 0.2*14/9.3 = 0.301, and
		// 0.301*10 = 3.01. A value of 0.5 gives 0.753, which is capped to 0.525 and yields 5.25.
		float newPos = AdjustedAndCappedPercentagePositionValue(prevPercentagePos) * priorGameAreaWidthVal;
		PaddleImpactCollider.transform.localPosition = new Vector3(newPos, PaddleImpactCollider.transform.localPosition.y, PaddleImpactCollider.transform.localPosition.z);
		// Anchors sit 0.6 to each side of the new x at y and z 0, so the springs pull the paddle
		// along with its target.
		leftAnchor.transform.localPosition = new Vector3(newPos - 0.6f, 0, 0);
		rightAnchor.transform.localPosition = new Vector3(newPos + 0.6f, 0, 0);
	}

	/// <summary>
	/// Static and independent of field width because it passes 1 for the width. The result is in
	/// field-width units, clamped to ±0.525. Any input beyond about ±0.349 (0.525*9.3/14) hits the
	/// cap.
	/// </summary>
	public static float AdjustedAndCappedPercentagePositionValue(float posValIn) {
		float scalar = LevelWidthScalar(1.0f);
		float newPos = posValIn * kPaddlePosScalar * scalar;

		float maxDist = CurrentLeftRightHalfDistance(1);
		if (newPos > maxDist) {
			newPos = maxDist;
		}
		else if (newPos < -maxDist) {
			newPos = -maxDist;
		}

		return newPos;
	}

	protected static float CurrentLeftRightHalfDistance(float gameAreaWidth) {
		return gameAreaWidth * kHalfMaxDistMultiplier;
	}

	protected static float LevelWidthScalar(float gameAreaWidth) {
		return (gameAreaWidth / kLevelWidthDivider);
	}

	// Destruction
	public void BeginDestructionSequence() {
		AudioController.SetupForBeingDestroyed();

		destructionController = Instantiate(SpaceShipDestructorPrefab);
		destructionController.transform.parent = SpaceShipController.transform;
		destructionController.transform.localPosition = Vector3.zero;
		destructionController.transform.localRotation = Quaternion.identity;
		destructionController.transform.localScale = new Vector3(1, 1, -1);

		destructionController.Paddle = this;
		destructionController.StartExplosionSequence();
	}

	/// <summary>
	/// Needs a prior BeginDestructionSequence, otherwise it only logs a warning. The reference is
	/// cleared either way, so a second restore without a new destruction also warns.
	/// </summary>
	public void BeginRestorationSequence(bool recoverOnlyForMainMenu = false) {
		AudioController.SetupForGameplayIdleImpulse();

		if (destructionController != null)
			destructionController.StartRecoverSequence(recoverOnlyForMainMenu);
		else
			SFDebug.LogWarning("No destructionController instantiated... Can't restore.");

		destructionController = null;
	}

	public void ColorizeForDamage(SBPaddleDamageType damageType, float duration = 0.5f, float delay = 0){
		SpaceShipController.ColorizeForDamage(damageType, duration, delay);
	}

	/// <summary>
	/// Multiplicative. A wide bonus multiplies by 1.35 and its removal by 1/1.35, returning to the
	/// prior width. Two stacked wide bonuses give 1.8225.
	/// </summary>
	public void AddNewWidthScale(float newWidthScale) {
		targetWidthScalar *= newWidthScale;
	}

	/// <summary>
	/// Eases the collider width toward targetWidthScalar*baseWidthScalar with a per-frame limit of
	/// 1.5*delta when growing. Shrinking uses a sixth of that: at a 1/60 delta, 0.025 per frame to
	/// grow and about 0.0042 to shrink. The exact float comparison means this only stops once the
	/// values are equal.
	/// </summary>
	protected void UpdateShieldWidth() {
		float targetWidthScale = targetWidthScalar * baseWidthScalar;
		if (targetWidthScale != CurrentWidthScalar()) {
			float widthInterpolationTime = 1.5f * SFTime.gameplayDeltaTime;
			if (targetWidthScale < CurrentWidthScalar())				// Shrinking at slower rate
				widthInterpolationTime /= 6.0f;

			float newWidthScale = SFMath.ValueWithMaxChange(CurrentWidthScalar(), targetWidthScale, widthInterpolationTime);
			SetWidthScaleToPercentage(newWidthScale);
		}
	}

	/// <summary>
	/// The collider gets the full percentage. The shield gets it divided by baseWidthScalar, which
	/// leaves only the bonus-driven part.
	/// </summary>
	void SetWidthScaleToPercentage(float widthPercentage) {
		PaddleImpactCollider.SetWidthScaleToPercentage(widthPercentage);
		ShieldsEmitterController.SetShieldToPercentageWidth(widthPercentage / baseWidthScalar);
	}

	protected float CurrentWidthScalar() {
		return PaddleImpactCollider.CurrentWidthScalar();
	}

	/// <summary>
	/// WidePaddle is handled here by widening. Every other bonus is forwarded to GameplayContext.
	/// </summary>
	public override void AddBonusType(SBBonusType bonusType) {
		AddedBonusTypes.Add(bonusType);

		if (bonusType == SBBonusType.WidePaddle) {
			const float kPaddleWideBonusScalar = 1.35f;
			AddNewWidthScale(kPaddleWideBonusScalar);
		}
		else {
			GameplayContext.PaddleWillBeginBonus(this, bonusType);
		}
	}

	public override bool ContainsBonusType(SBBonusType bonusType) {
		return AddedBonusTypes.Contains(bonusType);
	}

	/// <summary>
	/// List.Remove drops only the first matching entry. The WidePaddle narrowing is applied whether
	/// or not the bonus was in the list.
	/// </summary>
	public override void RemoveBonusType(SBBonusType bonusType) {
		AddedBonusTypes.Remove(bonusType);

		if (bonusType == SBBonusType.WidePaddle) {
			const float kTargetNormalWidthScalar = 1/1.35f;
			AddNewWidthScale(kTargetNormalWidthScalar);
		}
		else if (GameplayContext != null) {
			GameplayContext.PaddleWillEndBonus(this, bonusType);
		}
	}

	/// <summary>
	/// Disabling the impact collider stops that collider's contact events from reaching
	/// CollisionDidOccur.
	/// </summary>
	public void BecomeMultiplayerPaddle() {
		PaddleImpactCollider.GetComponent<Collider>().enabled = false;
		ShieldsEmitterController.ChangeToMultiplayerVisuals();
		PlasmaTrailController.ChangeToMultiplayerVisuals();
	}

	/// <summary>
	/// The paddle's position is its root position plus the impact collider's local offset, since
	/// the collider is what moves side to side.
	/// </summary>
	public override Vector3 GameAreaPosition () {
		return base.GameAreaPosition() + PaddleImpactCollider.transform.localPosition;
	}

	public override Vector3 GameAreaDirection() {
		return PaddleImpactCollider.GameAreaDirection();
	}

	/// <summary>
	/// The lowest requested value wins. For example, a 0.9 request followed by 0.025 leaves 0.025.
	/// </summary>
	public void SetTimeScalarMovementInfluencePercentage(float percentage) {
		if (percentage < timeScalarMovementInfluencePercentage)							// lower value gets priority
			timeScalarMovementInfluencePercentage = percentage;
	}

	public void SetForceFullTimeScaleMovementInfluence(bool forceFullTimeScaleInfluenceIn) {
		forceFullTimeScaleInfluence = forceFullTimeScaleInfluenceIn;
	}

	public bool MovementTimeScalarInfluenceIsBeingAdjusted() {
		return timeScalarMovementInfluencePercentage < 1;
	}

	/// <summary>
	/// Resets only when the value matches exactly, so only the holder of the current lowest value
	/// clears it. In the example, resetting 0.9 does nothing and resetting 0.025 returns to 1,
	/// without restoring the earlier 0.9.
	/// </summary>
	public void ResetTimeScalarMovementInfluenceIfEqualTo(float percentageValue) {
		if (percentageValue == timeScalarMovementInfluencePercentage) {
			timeScalarMovementInfluencePercentage = 1;
		}
	}

	/// <summary>
	/// Lerps from real delta toward gameplay delta. At 0.025 the result is 97.5% real delta, so
	/// movement stays responsive while gameplay time is slowed.
	/// </summary>
	protected float CurrentVariableInfluencedTimeDelta() {
		if (forceFullTimeScaleInfluence || timeScalarMovementInfluencePercentage == 1) {
			return SFTime.gameplayDeltaTime;
		}

		float influencedDelta = Mathf.Lerp(SFTime.realDeltaTime, SFTime.gameplayDeltaTime, timeScalarMovementInfluencePercentage);
		return influencedDelta;
	}

	/// <summary>
	/// Routes a contact on the impact collider by the hit object's gameplay type. Objects without a
	/// gameplay controller are logged and ignored.
	/// </summary>
	public void CollisionDidOccur(Collision collisionInfo) {
		GameObject hitGameObject = collisionInfo.gameObject;
		if (hitGameObject == null) {
			SFDebug.LogWarning("null hitGameObject in PaddleController");
			return;
		}
		SBGameplayObjectController gameplayObjectController = hitGameObject.GetComponent<SBGameplayObjectController>();

		if (gameplayObjectController == null) {
			SFDebug.LogWarning("Paddle hit with null gameplayObjController");
			return;
		}

		if (gameplayObjectController.GameplayObjectType == SBGameplayObjectType.Ball) {
			SBBallController ballController = (SBBallController)gameplayObjectController;

			// For flagged balls that have passed -(halfDepth+1.12) in z, the ball is moved back to
			// -(halfDepth+0.629). With a field depth of 20, a ball beyond -11.12 is moved to
			// -10.629.
			if (ballController.disableNearBoundTooLateDetection) {
				float halfFieldDepth = GameplayContext.GameAreaController.FieldDepth/2.0f;
				if (ballController.transform.localPosition.z < -(halfFieldDepth + 1.12f)) {
					// Too late, put it back where it goes
					ballController.transform.localPosition = new Vector3(ballController.transform.localPosition.x, ballController.transform.localPosition.y, -(halfFieldDepth + 0.629f));
				}
			}

			if (GameplayContext != null) {
				GameplayContext.BallHitPaddle(ballController, this);
			}
			Vector3 ballLocalPosition = SFUnityTransformUtilities.LocalPositionInTransformForWorldPosition(PaddleImpactCollider.transform, ballController.transform.position);
			// The x component is the ball's offset across the paddle divided by 1.5 times the
			// width scalar, and z is 1. A ball 0.75 right of centre at width scalar 1 gets (0.5,
			// 0, 1), so edge hits angle outward.
			Vector3 unitPushVector = new Vector3(ballLocalPosition.x/(1.5f * CurrentWidthScalar()), 0.0f, 1.0f);
			ballController.SetRigidbodyToLocalVelocity(unitPushVector);
		}
		else if (gameplayObjectController.GameplayObjectType == SBGameplayObjectType.CollectableItem) {
			SBBlockCollectableItemController itemController = (SBBlockCollectableItemController)gameplayObjectController;

			if (GameplayContext != null) {
				GameplayContext.CollectableItemDidCollideWithPaddle(itemController, this);
			}
		}
		else if (gameplayObjectController.GameplayObjectType == SBGameplayObjectType.CannonFire) {
			SBWeaponShotController weaponShotController = (SBWeaponShotController)gameplayObjectController;

			WasHitWithWeaponFire(collisionInfo, weaponShotController);
		}
		else if (gameplayObjectController.GameplayObjectType == SBGameplayObjectType.MissileFire) {
			SBWeaponShotController weaponShotController = (SBWeaponShotController)gameplayObjectController;

			WasHitWithWeaponFire(collisionInfo, weaponShotController);
		}
		else if (gameplayObjectController.GameplayObjectType == SBGameplayObjectType.LineShotFire) {
			SBWeaponShotController weaponShotController = (SBWeaponShotController)gameplayObjectController;

			WasHitWithWeaponFire(collisionInfo, weaponShotController);
		}
		else if (gameplayObjectController.GameplayObjectType == SBGameplayObjectType.Block) {
		}
		else {
			SFDebug.LogWarning("Paddle hit with unknown GameplayObject: " + gameplayObjectController.GameplayObjectType);
		}
	}

	/// <summary>
	/// Debounced per shot: a shot handled on frame 100 is ignored on frames 101 and 102 and handled
	/// again from 103. This keeps contacts on several capsules from counting as repeated hits.
	/// </summary>
	private void WasHitWithWeaponFire(Collision collisionInfo, SBWeaponShotController weaponShotController) {
		int minimumFramesBetweenHittingPaddle = 3;
		if (Time.frameCount - weaponShotController.lastPaddleImpactFrameCount >= minimumFramesBetweenHittingPaddle) {
			weaponShotController.lastPaddleImpactFrameCount = Time.frameCount;

			bool weaponIsMissileOrLine = weaponShotController.GameplayObjectType == SBGameplayObjectType.MissileFire || weaponShotController.GameplayObjectType == SBGameplayObjectType.LineShotFire;

			// Don't deal damage if the weapon was shot from this paddle
			if (weaponShotController.MultiplayerId == SBDefines.EnemyMultiplayerId) {
				if (weaponIsMissileOrLine) {
					ColorizeForDamage(SBPaddleDamageType.WeaponMinor, 0.15f);
				}
				else {
					ColorizeForDamage(SBPaddleDamageType.WeaponMinor, 0.15f);
				}

				weaponShotController.DamageAffectedGameplayObject(this, true);

				GameplayContext.PaddleWasHitWithWeapon(this, weaponShotController);

				if (GameplayContext.IsBossBattle()) {
					List<SBBossController> bossControllers = GameplayContext.GameAreaController.BossControllers;
					for (int bossControllerIndex = 0; bossControllerIndex < bossControllers.Count; ++bossControllerIndex) {
						bossControllers[bossControllerIndex].PaddleWasHitByEnemyMissile(this, weaponShotController, collisionInfo);
					}
				}
			}
			else {
				// Shots that are not from the enemy are duplicated rather than damaging. The copy
				// starts one unit along the normalized push direction from the shot and travels
				// along that direction, angled like a ball bounce.
				Vector3 weaponLocalPosition = SFUnityTransformUtilities.LocalPositionInTransformForWorldPosition(PaddleImpactCollider.transform, weaponShotController.transform.position);
				Vector3 unitPushVector = new Vector3(weaponLocalPosition.x/(1.5f * CurrentWidthScalar()), 0.0f, 1.0f);

				float speedComponentDuplicateWeaponFire = 1.0f;
				GameplayContext.GameAreaController.WeaponFireController.DuplicateWeaponFire(weaponShotController, weaponShotController.GameAreaPosition() + unitPushVector.normalized * speedComponentDuplicateWeaponFire, unitPushVector);
			}

			// The reaction force applies in both branches. Its scale is 1 for shots from a ball,
			// 0.6 for missiles and line shots, and 0.3 otherwise.
			const float kMissileDefaultImpactScalar = 0.6f;
			const float kBulletDefaultImpactScalar = 0.3f;
			AddBounceReactionForce(collisionInfo, weaponShotController.Speed, weaponShotController.IsFromBall() ? 1.0f : weaponIsMissileOrLine ? kMissileDefaultImpactScalar : kBulletDefaultImpactScalar);
		}
	}

	/// <summary>
	/// Uses the average of the collision's contact points as the impact position.
	/// </summary>
	public void AddBounceReactionForce(Collision collisionInfo, float impactSpeed, float impactScalar = 1) {
		Vector3 impactWorldPosition = AverageContactPositionForCollision(collisionInfo.contacts);
		AddBounceReactionForce(impactWorldPosition, impactSpeed, impactScalar);
	}

	/// <summary>
	/// Pushes the paddle along the game area's negative forward axis at the contact point, so
	/// off-centre hits also turn it. The push is stronger near the centre (1.5 at centre, 0.75 at
	/// or past the edge). An edgeCorrectionBias of 0 removes that variation. For example, a centre
	/// hit at speed 10 with scalar 0.3 gives 500*0.3*10*1.5 = 2250.
	/// </summary>
	public void AddBounceReactionForce(Vector3 impactContactWorldPosition, float impactSpeed, float impactScalar = 1, float edgeCorrectionBias = 1) {
		// Vary direction based upon where the projectile hit on the paddle
		Vector3 localPosition = SFUnityTransformUtilities.LocalPositionInTransformForWorldPosition(PaddleImpactCollider.transform, impactContactWorldPosition);

		// 0 at the paddle centre and 1 at half the current width. Mathf.Lerp clamps, so values
		// above 1 behave like 1.
		float pecentToCenterValue = Mathf.Abs(localPosition.x * 2 / PaddleImpactCollider.CurrentWidth());
		float directionPercenter = Mathf.Lerp(1.5f, 0.75f, pecentToCenterValue);
		directionPercenter = Mathf.Lerp(1, directionPercenter, edgeCorrectionBias);

		Vector3 worldDirection = -GameplayContext.GameAreaController.transform.forward * 500.0f * impactScalar * impactSpeed * directionPercenter;

		PaddleImpactCollider.GetComponent<Rigidbody>().AddForceAtPosition(worldDirection, impactContactWorldPosition);
	}

	public void AddForce(Vector3 forceVec) {
		PaddleImpactCollider.GetComponent<Rigidbody>().AddForce(forceVec, ForceMode.Impulse);
	}

	/// <summary>
	/// The context hears about the change before the visuals switch. IsAlive turns false only for
	/// Destroyed.
	/// </summary>
	public void SetToDamagedState(SBShipDamageState damagedState) {
		if (GameplayContext != null) {
			GameplayContext.PaddleWillChangeToDamageState(this, damagedState);
		}

		IsAlive = !(damagedState == SBShipDamageState.Destroyed);

		SpaceShipController.SetToDamagedState(damagedState);
		ShieldsEmitterController.SetToDamagedState(damagedState);
		LightingEffectsController.SetToDamagedState(damagedState);
		PlasmaTrailController.SetToDamagedState(damagedState);
	}

	public void ReactToBallMiss(SBGameplayObjectController missedBall) {
		ReactToBallMissAtGameAreaPosition(missedBall.GameAreaPosition());
	}

	/// <summary>
	/// Tints the ship, then kicks the paddle forward and twists it. Both effects are strongest when
	/// the miss is near the ship. At an x distance of 3, intensity is 0.5, giving forward 0.7 and
	/// sideways 0.8. At 6 or more they drop to 0.4 and 0.6.
	/// </summary>
	public void ReactToBallMissAtGameAreaPosition(Vector3 gameAreaPos) {
		ColorizeForDamage(SBPaddleDamageType.BallMiss);

		Vector3 ballMissPos = gameAreaPos;
		float distanceX = GameAreaPosition().x - ballMissPos.x;
		float maxShipXBeforeMaxReaction = 6.0f;
		float reactionIntensityScale = 1 - Mathf.Clamp01(Mathf.Abs(distanceX)/maxShipXBeforeMaxReaction);

		const float kMinForwardForceScalar = 0.4f;
		float forwardForceScalar = Mathf.Lerp(kMinForwardForceScalar, 1.0f, reactionIntensityScale);
		const float kMinSidewaysForceScalar = 0.6f;
		float sidewaysForceScalar = Mathf.Lerp(kMinSidewaysForceScalar, 1.0f, reactionIntensityScale);
		// A negative distance means the ship's x is left of the miss point, which flips the torque
		// direction.
		if (distanceX < 0) {
			sidewaysForceScalar *= -1;
		}

		PaddleImpactCollider.GetComponent<Rigidbody>().AddForce(transform.forward * 150.0f * forwardForceScalar, ForceMode.Impulse);
		PaddleImpactCollider.GetComponent<Rigidbody>().AddTorque(transform.up * 50.0f * sidewaysForceScalar , ForceMode.Impulse);

		SpaceShipController.BallExplosionHappenedAt(ballMissPos);
	}

	public void SetPlasmaTrailIdleUpToPecentage(float percentage) {
		PlasmaTrailController.SetIdleUpToPecentage(percentage);
		AudioController.SetExternalIdleUpPercentage(percentage);
	}

	/// <summary>
	/// Applies audio first, then emitters and wind zones. States with no branch in the second chain
	/// only get the audio setup.
	/// </summary>
	public void SetToPaddleState(SBPaddleState paddleStateIn) {
		paddleState = paddleStateIn;

		if (paddleState == SBPaddleState.MovingBetweenLevelsActive) {
			AudioController.SetupForFullBurn();
		}
		else if (paddleState == SBPaddleState.MainMenuWaiting || paddleState == SBPaddleState.TransitioningToMainMenuWaiting) {
			AudioController.SetupForNavigationIdleImpulse();
		}
		else {
			AudioController.SetupForGameplayIdleImpulse();
		}

		if (paddleState == SBPaddleState.None) {
			PlasmaTrailController.StopPlasmaBurn();
			ShieldsEmitterController.SetEnableShieldEmission(false);
		}
		else if (paddleState == SBPaddleState.TransitioningToGameArea) {
			PlasmaTrailController.FadeAwayPlasmaBurn();
		}
		else if (paddleState == SBPaddleState.GameAreaActive) {
			ShieldsEmitterController.SetEnableShieldEmission(true);

			PlasmaTrailController.EnableIdleEmitters();
		}
		else if (paddleState == SBPaddleState.TransitioningToMovingBetweenLevels) {
			WindZones[kWindZoneLevelTransition].SetActive(true);
			ShieldsEmitterController.SetEnableShieldEmission(false);
		}
		else if (paddleState == SBPaddleState.MovingBetweenGameStatesActive) {
			ShieldsEmitterController.SetEnableShieldEmission(false);
		}
		else if (paddleState == SBPaddleState.MovingBetweenLevelsActive) {
			ShieldsEmitterController.SetEnableShieldEmission(false);
			PlasmaTrailController.BeginPlasmaBurn();
		}
		else if (paddleState == SBPaddleState.Destroyed) {
			ShieldsEmitterController.BlowOutShields(true);
			PlasmaTrailController.StopAllEmitters();
		}
		else if (paddleState == SBPaddleState.MainMenuWaiting || paddleState == SBPaddleState.TransitioningToMainMenuWaiting) {
			PlasmaTrailController.StopPlasmaBurn();
			PlasmaTrailController.EnableIdleEmitters();
			ShieldsEmitterController.SetEnableShieldEmission(false);

			// Only MainMenuWaiting recentres the target and clears the transition tilt. The
			// transitioning variant keeps both.
			if (paddleState == SBPaddleState.MainMenuWaiting) {
				SetTargetPositionValueTo(0);
				SpaceShipController.LevelTransitioningTiltDegrees = Vector3.zero;
			}
		}
	}

	public bool IsDestroyed() {
		return paddleState == SBPaddleState.Destroyed;
	}

	/// <summary>
	/// A duration of zero or less snaps the transform and finishes immediately with a null tween
	/// event. Otherwise HOTween animates localPosition and localRotation, and
	/// isGameAreaTransitioning stays true until the completion callback runs.
	/// </summary>
	public void TransitionToGameAreaPlay(Vector3 localPos, Quaternion localRot, float animationDuration) {
		SetToPaddleState(SBPaddleState.TransitioningToGameArea);

		WindZones[kWindZoneLevelTransition].SetActive(false);
		WindZones[kWindZoneGameAreaEntrance].SetActive(true);

		if (animationDuration <= 0.0f) {
			transform.localPosition = localPos;
			transform.localRotation = localRot;
			TransitionToGameAreaDidFinish(null);
		}
		else {
			isGameAreaTransitioning = true;
			const float animationDelay = 0;
			HOTween.To( transform, animationDuration, new TweenParms().Prop( "localPosition", localPos).Prop("localRotation", localRot).Delay(animationDelay).OnComplete(TransitionToGameAreaDidFinish).OnUpdate(TransitionToGameAreaDidUpdate) );
		}
	}

	public void LevelWillBegin() {
		DisableAllWindZones();
	}

	public void DisableAllWindZones() {
		for (int windZoneIndex = 0; windZoneIndex < WindZones.Length; ++windZoneIndex) {
			WindZones[windZoneIndex].SetActive(false);
		}
	}

	/// <summary>
	/// Multiplying by 0.9 on every tween update decays the tilt geometrically: after 10 updates
	/// about 0.35 of it remains.
	/// </summary>
	void TransitionToGameAreaDidUpdate(TweenEvent tweenEvent) {
		SpaceShipController.LevelTransitioningTiltDegrees *= kTimeScalarMovementInfluenceBossMissileHelp;
	}

	/// <summary>
	/// Clears the tilt, then picks GameAreaActive, or MainMenuWaiting in a boss battle. It needs a
	/// GameplayContext.
	/// </summary>
	void TransitionToGameAreaDidFinish(TweenEvent tweenEvent) {
		SpaceShipController.LevelTransitioningTiltDegrees = Vector3.zero;

		if (!GameplayContext.IsBossBattle()) {
			SetToPaddleState(SBPaddleState.GameAreaActive);
		}
		else {
			SetToPaddleState(SBPaddleState.MainMenuWaiting);
		}
		isGameAreaTransitioning = false;
	}

	/// <summary>
	/// False only while the entrance tween is running.
	/// </summary>
	public bool IsReadyForGameAreaLevelBegin() {
		return !isGameAreaTransitioning;
	}
}
