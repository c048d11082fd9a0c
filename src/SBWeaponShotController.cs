/*
 * Base for fired projectiles. LaunchWithSpeedAndDirection sets the velocity and records the start
 * point. Subclasses then call UpdateWeaponMovement each frame to arm the collider, hold speed, and
 * retire the shot once it leaves the area or outlives MaxLiveTime. Collisions end the shot and
 * call the subclass explosion methods. The exception is the first hit on a block that allows
 * squeezing, which shrinks the shot so it can pass.
 */
using UnityEngine;

public abstract class SBWeaponShotController : SBGameplayObjectController {
	public const float kDefaultMaxLiveTime = 3f;

	protected bool hasLaunched;
	protected bool hasEnded;
	protected bool hasExploded;
	Vector3 launchedFromPos;
	Vector3 launchDirection;
	protected float launchTime;
	public int lastPaddleImpactFrameCount;
	protected bool disableMovementUpdates;
	/// <summary>
	/// Frame of the squeeze shrink; zero means it has not shrunk.
	/// </summary>
	int hasShrunkFrame;


	public abstract bool IsFromBall();

	public float Speed { get; set; }
	public bool HasBeenDuplicated { get; set; }
	public float ArmingDistance { get; set; }
	public float MaxLiveTime { get; set; }

	void Awake() {
		MaxLiveTime = kDefaultMaxLiveTime;
	}

	protected void UpdateWeaponMovement() {
		if (hasLaunched && !disableMovementUpdates) {

			if (hasEnded == false) {
				// An unarmed shot keeps its collider off until it is farther than ArmingDistance
				// from where it was launched.
				if (GetComponent<Collider>() != null && GetComponent<Collider>().enabled == false) {
					if (Vector3.Distance(launchedFromPos, transform.localPosition) > ArmingDistance) {
						GetComponent<Collider>().enabled = true;
					}
				}
				else {
					if (IsWithinGameAreaBoundsWithPercentageBuffer(OutOfBoundsWidthBufferPercentage(), 0.35f) == false || TimeSinceLaunch() > MaxLiveTime) {
						DieOut();
					}
				}
			}


			if (hasExploded == false) {
				float mag = GetComponent<Rigidbody>().velocity.magnitude;
				float bufferTotal = Speed * 0.1f;
				// Speed is corrected only outside a 10% band: with Speed 20, a magnitude of 17.5
				// is reset to 20, but 19 is left alone.
				if (Mathf.Abs(mag - Speed) > bufferTotal) { // don't inf loop!, don't recalc all the times
					GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity.normalized * Speed;
				}
			}

		}
	}

	protected virtual float OutOfBoundsWidthBufferPercentage() {
		return 0.5f;
	}

	public virtual void LaunchWithSpeedAndDirection(float speed, Vector3 dir) {
		launchTime = SFTime.gameplayTime;

		// A zero or negative lifetime falls back to the 3 second default.
		if (MaxLiveTime <= 0) {
			MaxLiveTime = kDefaultMaxLiveTime;
		}

		Speed = speed;
		launchDirection = dir;

		SetRigidbodyToLocalVelocity(dir.normalized * speed);

		hasLaunched = true;
		launchedFromPos = transform.localPosition;
	}

	public void SetMovementUpdatesEnabled(bool enableMovementUpdates) {
		disableMovementUpdates = !enableMovementUpdates;
		// Velocity is zeroed whether updates are turned on or off.
		SetRigidbodyToLocalVelocity(Vector3.zero);
	}

	public static bool EnableLargeProjectileUnbreakableSqueezing() {
		return true;
	}

	void OnCollisionEnter(Collision collisionInfo) {
		if (IsAlive) {

			if (hasShrunkFrame == Time.frameCount) { // our shrink hasn't registered yet but physics engine is going for it
				SetRigidbodyToLocalVelocity(launchDirection.normalized * Speed);
			}
			else if (hasShrunkFrame == 0 && 
				collisionInfo.gameObject.GetComponent<SBBlockImpactController>() != null &&
				collisionInfo.gameObject.GetComponent<SBBlockImpactController>().BlockController.GameplayObjectShouldTryToSqueezePastBlock(this)) {
				
				// The squeeze uses a tiny radius and a heavier body, pushed back along the launch
				// direction at full speed, with the frame recorded.
				GetComponent<SphereCollider>().radius = 0.05f;
				GetComponent<Rigidbody>().mass = 2f;
				SetRigidbodyToLocalVelocity(launchDirection.normalized * Speed);

				hasShrunkFrame = Time.frameCount;
			}
			else {
				End(); // impact explode needs to happen after End() to disable collider and such
				Explode();

				// do the extra impact explode if we just did a shrink collision and didn't do squeeze separately (squeeze detection can troublesomely happen from inherent collision velocity on long shots)
				if (hasShrunkFrame > 0 && 
					collisionInfo.gameObject.GetComponent<SBBlockImpactController>() != null &&
					collisionInfo.gameObject.GetComponent<SBBlockImpactController>().BlockController.GameplayObjectShouldTryToSqueezePastBlock(this)) {
					ImpactExplode();
				}
			}
		}
	}

	void OnCollisionStay(Collision collisionInfo) {
		// Contact that lasts past the shrink frame ends the shot with both explosions.
		if (hasShrunkFrame > 0 && hasShrunkFrame != Time.frameCount) {
			End();
			Explode();
			ImpactExplode();
		}
	}

	public float TimeSinceLaunch() {
		// Returns 0 before launch because launchTime is still 0.
		if (launchTime > 0) { // hack if they haven't been launched yet
			return SFTime.gameplayTime - launchTime;
		}
		return 0f;
	}

	protected void End() {
		if (GetComponent<Collider>() != null) {
			GetComponent<Collider>().enabled = false;
		}
		hasEnded = true;
		IsDead = true;
	}

	public override void DamageAffectedGameplayObject(SBGameplayObjectController gameplayObjectController, bool hideVisualEffects = false) {
		End();
		Explode();
		// Hiding visual effects skips only the impact explosion; the shot still ends and explodes.
		if (hideVisualEffects == false) {
			ImpactExplode();
		}
	}

	public bool HasLaunched() {
		return hasLaunched;
	}

	public abstract void Explode();
	public abstract void ImpactExplode();
	public abstract void DieOut();
}
