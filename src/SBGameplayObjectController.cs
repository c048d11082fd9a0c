using UnityEngine;

/// <summary>
/// All of the gameplay objects in game area extend this class. 
/// Paddle, Ball, Blocks, Powerups, Block Monsters etc.
/// 
/// Is an abstract class, the core class for a collection of several derived subclasses
/// </summary>
public abstract class SBGameplayObjectController : SFUnityMonoBehaviour, SBBonusLogicApplyable {

	public SBGameplayContext GameplayContext{get; set;}
	public int MultiplayerId {get; set;}
	public abstract SBGameplayObjectType GameplayObjectType {get;}
	
	public bool IsDead {get; set;}
	public bool IsAlive {
		get {
			return !IsDead;
		}
		set {
			IsDead = !value;
		}
	}

	public virtual Vector3 GameAreaPosition() {

		if (GameplayContext == null) {
			return transform.localPosition;
		}

		if (transform.parent == GameplayContext.GameAreaController.gameObjectsParent.transform) {
			return transform.localPosition;
		}

		return SFUnityTransformUtilities.LocalPositionInTransformForWorldPosition(GameplayContext.GameAreaController.gameObjectsParent.transform, transform.position);
	}

	public Vector3 GameAreaFlatVector3Position() {
		Vector3 gameAreaPosition = GameAreaPosition();
		return new Vector3(gameAreaPosition.x, 0f, gameAreaPosition.z);
	}

	public Vector2 GameAreaFlatPosition() {
		Vector3 gameAreaPosition = GameAreaPosition();
		return new Vector2(gameAreaPosition.x, gameAreaPosition.z);
	}

	public Vector2 FlatPositionForPosition(Vector3 gameAreaPos){
		return new Vector2(gameAreaPos.x, gameAreaPos.z);
	}

	/**
	 * determines the forward direction, Z+, of the object to get the direction vector.
	 */ 
	public virtual Vector3 GameAreaDirection() {
		float yAngDegrees = transform.localEulerAngles.y;
		float yAngRad = yAngDegrees*Mathf.Deg2Rad;
		Vector3 dir = new Vector3(Mathf.Sin(yAngRad), 0f, Mathf.Cos(yAngRad));

		return dir;
	}
	
	/**
	 * determines the forward direction, Z+, of the object to get the direction vector in the game area, that is X and Z values only.
	 */ 
	public Vector2 GameAreaFlatDirection() {
		Vector3 dir = GameAreaDirection();
		return new Vector2(dir.x, dir.z);
	}

	public bool IsWithinGameAreaBoundsWithPercentageBuffer(float widthBufferPercentage, float depthBufferPercentage) {
		if (GameplayContext == null) {
			return true;
		}
	
		float left, right, top, bottom;

		float depthBuffer = GameplayContext.GameAreaController.FieldDepth*depthBufferPercentage;
		float widthBuffer = GameplayContext.GameAreaController.FieldWidth*widthBufferPercentage;
		left = GameplayContext.GameAreaController.FieldLeft - widthBuffer;
		right = GameplayContext.GameAreaController.FieldRight + widthBuffer;
		top = GameplayContext.GameAreaController.FieldTop + depthBuffer;
		bottom = GameplayContext.GameAreaController.FieldBottom - depthBuffer;

		Vector3 gameAreaPosition = GameAreaPosition();
		return (gameAreaPosition.x < right && gameAreaPosition.x > left && gameAreaPosition.z > bottom && gameAreaPosition.z < top);
	}


	public void CheckAndConstraintYAxis() {
		float absY = Mathf.Abs(transform.localPosition.y);
		const float threshold = 0.05f;
		if (absY > threshold) {
			transform.localPosition = new Vector3(transform.localPosition.x, 0f, transform.localPosition.z);
		} 
	}

	public virtual Rigidbody GameplayRigidbody() {
		return GetComponent<Rigidbody>();
	}
	
	public Vector3 WorldVelocityForLocalVelocity(Vector3 localVelocity, bool ignoreRotation = true) {
		if (ignoreRotation) {
			Quaternion saveLocalRotation = transform.localRotation;
			transform.localRotation = Quaternion.identity;

			Vector3 velocity = transform.TransformDirection(localVelocity);

			transform.localRotation = saveLocalRotation;
			return velocity;
		}

		//else return with rotation
		return transform.TransformDirection(localVelocity);
	}
	
	public Vector3 LocalVelocityForWorldVelocity(Vector3 worldVelocity, bool ignoreRotation = true) {
		if (ignoreRotation) {
			Quaternion saveLocalRotation = transform.localRotation;
			transform.localRotation = Quaternion.identity;

			Vector3 velocity = transform.InverseTransformDirection(worldVelocity);

			transform.localRotation = saveLocalRotation;
			return velocity;
		}

		//else return with rotation
		return transform.InverseTransformDirection(worldVelocity);
	}

	/**
	 * This method must assume rotation isn't taken into account(this won't hold true for newtonian physics style though)
	 */ 
	public Vector3 RigidbodyLocalVelocity() {
		if (GetComponent<Rigidbody>() != null) {
			return LocalVelocityForWorldVelocity(GetComponent<Rigidbody>().velocity, true);
		}

		SFDebug.LogWarning("No rigidbody for RigidbodyLocalVelocity() !");
		
		return Vector3.zero;
	}
	
	/**
	 * calculates rigidbody velocity as a world velocity from the local velocity
	 */ 
	public void SetRigidbodyToLocalVelocity(Vector3 localVelocity) {
		if (GetComponent<Rigidbody>() != null) {
			GetComponent<Rigidbody>().velocity = WorldVelocityForLocalVelocity(localVelocity, true);
		}
		else {
			SFDebug.LogWarning("No rigidbody for SetRigidbodyToLocalVelocity() !");
		}
	}
	
	/**
	 * This method must assume rotation isn't taken into account(this won't hold true for newtonian physics style though)
	 */ 
	public Vector2 RigidbodyFlatLocalVelocity() {
		Vector3 vel = RigidbodyLocalVelocity();
		return new Vector2(vel.x, vel.z);
	}

	protected Vector3 AverageContactPositionForCollision(ContactPoint[] contacts) {
		if (contacts.Length == 0) {
			SFDebug.LogWarning("wtf? Contact points is 0");
			return transform.position;
		}

		Vector3 averagePoint = contacts[0].point;
		if (contacts.Length > 1) {
			for (int i = 1;i < contacts.Length;i ++) {
				averagePoint += contacts[i].point;
			}

			averagePoint /= contacts.Length;
		}
		
		return averagePoint;
	}

	protected Vector3 AverageContactNormalForCollision(ContactPoint[] contacts) {
		if (contacts.Length == 0) {
			SFDebug.LogWarning("wtf? Contact points is 0");
			return Vector3.zero;
		}

		Vector3 averageNormal = contacts[0].normal;
		if (contacts.Length > 1) {
			for (int i = 1;i < contacts.Length;i ++) {
				averageNormal += contacts[i].normal;
			}

			averageNormal /= contacts.Length;
		}
		
		return averageNormal;
	}

	public virtual float DamageEffectAmount() {
		return 0f;
	}

	public virtual bool DamageAffectsBlockType(SBBlockType blockType) {
		return (blockType == SBBlockType.Undefined || blockType == SBBlockType.BossOwned || blockType == SBBlockType.Detonation || blockType == SBBlockType.Health);
	}

	public virtual bool HitWithDamage(float dmg, SBDamageType damageType) {
		//generic gameplay objects can't be hit with damage, implemented by some child classes
		return false;
	}

	public virtual void DamageAffectedGameplayObject(SBGameplayObjectController gameplayObjectController, bool hideVisualEffects = false) {
		//not an override for all gameplay objects
	}

	public virtual void AddBonusType(SBBonusType bonusType) {
		//noop, an override for some subclasses, only works with those that process bonus types	
	}

	public virtual bool ContainsBonusType(SBBonusType bonusType) {
		SFDebug.LogWarning("ContainsBonusType called on gameplayObject that doesn't override it " + this);
		return false;
	}

	public virtual void BonusTypeIsNearingEnd(SBBonusType bonusType, float timeUntilEnd) {
		//noop for generic gameplayObject
	}
	
	public virtual void RemoveBonusType(SBBonusType bonusType) {
		//noop, an override for some subclasses, only works with those that process bonus types	
	}

	public virtual void HitGameAreaBoundTrigger(SBBoundColliderController bottomBound) {
		//noop
	}

	public virtual void ExitedGameAreaBoundTrigger(SBBoundColliderController bottomBound) {
		//noop
	}

	public virtual void DidGravitationallyAffectGameplayObject(SBGameplayObjectController gameplayObj, float distance) {
	}

	public virtual void WasGravitationallyAffectedByGameplayObject(SBGameplayObjectController gameplayObj, float distance, float affectValue) {
	}

	public void RemoveAllDynamics() {
		SBGameObjectMovementController[] movementControllers = GetComponents<SBGameObjectMovementController>();
		foreach (SBGameObjectMovementController movementController in movementControllers){
			Destroy(movementController);
		}
	}

	public virtual SBGameplayObjectModel DataModelRepresentation() {
		return null;
	}

	public override void DestroyImmediately() {
		if (GameplayContext != null) {
			GameplayContext.GameplayObjectWillBeDestroyed(this);
		}
		else {
			SFDebug.LogWarning("No gameplay context to notify of destroy, " + this);
		}

		if (gameObject != null) {
			Destroy(gameObject);
		}
		else {
			SFDebug.LogWarning("GameObject already destroyed from " + this);
		}
	}

}
