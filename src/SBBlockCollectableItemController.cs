/*
 * Base for items that fall down the field. Subclasses call FixedUpdateCheckDownVelocity each
 * physics step, which adds impulses along local -z until the speed reaches DownwardSpeed times
 * DownwardSpeedScalar. Reaching the far bottom bound makes the item fade away.
 */
using UnityEngine;

public abstract class SBBlockCollectableItemController : SBGameplayObjectController {
	public override	SBGameplayObjectType GameplayObjectType { get { return SBGameplayObjectType.CollectableItem; } }
	public virtual SBCollectableItemType CollectableItemType() {
		return SBCollectableItemType.None;
	}

	private bool shouldStopDownwardMovement = false;
	private float downwardSpeedScalar = 1f;
	private bool hasHitBottomTrigger = false;


	public bool HasBeenActivated {get; set;}	//Once a cube has been activated (eg. hit the ground), then it should collect itself via balls.

	public float DownwardSpeedScalar {
		set { downwardSpeedScalar = value; }
	}

	public virtual void ShouldFadeAway() {}

	public virtual void PlayObtainedAudio() {}

	public void StopDownwardMovement() {
		shouldStopDownwardMovement = true;
	}

	protected void FixedUpdateCheckDownVelocity() {
		if (shouldStopDownwardMovement) {
			// Once stopped, velocity is zeroed every step; nothing here clears the flag.
			GetComponent<Rigidbody>().velocity = Vector3.zero;
			return;
		}

		float localDownwardVelocity = RigidbodyLocalVelocity().z;		//Negative is moving down the field!
		// With the defaults of 5 and 1, a -17 impulse is added while local z velocity is above -5;
		// a scalar of 0 turns off the push.
		if (downwardSpeedScalar > 0f &&  localDownwardVelocity > -(DownwardSpeed() * downwardSpeedScalar)) {
			Vector3 targetLocalAccelleration = new Vector3(0f, 0f, -17f);
			Vector3 targetAccelleration = WorldVelocityForLocalVelocity(targetLocalAccelleration, true);

			GetComponent<Rigidbody>().AddForce(targetAccelleration, ForceMode.Impulse);
		}
	}

	virtual protected float DownwardSpeed() {
		return 5f;
	}

	public override void HitGameAreaBoundTrigger (SBBoundColliderController bottomBound) {
		if (bottomBound.BoundType == SBBoundColliderType.BottomFarBound) {
			ShouldFadeAway();
			GetComponent<Collider>().enabled = false;
		}
	}

}
