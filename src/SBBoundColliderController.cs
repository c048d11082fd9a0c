/*
 * Game-area boundary collider that uses trigger events to report gameplay objects entering or
 * leaving it to each object's own controller.
 */
using UnityEngine;

public class SBBoundColliderController : MonoBehaviour {

	public SBBoundColliderType BoundType;

	void Start() {
		// Full bounce and zero friction let objects rebound off solid bounds without losing speed.
		GetComponent<Collider>().material.bounciness = 1f;
		GetComponent<Collider>().material.dynamicFriction = 0f;
		GetComponent<Collider>().material.staticFriction = 0f;
	}

	void OnTriggerEnter(Collider other) { // having trouble getting OnCollisionEnter to work on bounds, so doing trigger

		// With debug infinite health, the bottom middle bound turns solid when a ball reaches it,
		// so the ball bounces back instead of being reported; BecomeATrigger turns it back.
		if (SBDebugController.SharedInstance.debugInfiniteHealth && BoundType == SBBoundColliderType.BottomMidBound && other.gameObject.layer == (int)SBUnityLayers.Balls) {
			GetComponent<Collider>().isTrigger = false;
			return;
		}

		SBGameplayObjectController gameplayObject = other.gameObject.GetComponent<SBGameplayObjectController>();
		if (gameplayObject != null) {
			 gameplayObject.HitGameAreaBoundTrigger(this);
		}
		else {
			SFDebug.LogWarning("Bounds hit non gameplay object, " + other.gameObject);
		}
	}

	void OnTriggerExit(Collider other) { // having trouble getting OnCollisionEnter to work on bounds, so doing trigger
		SBGameplayObjectController gameplayObject = other.gameObject.GetComponent<SBGameplayObjectController>();
		if (gameplayObject != null) {
			gameplayObject.ExitedGameAreaBoundTrigger(this);
		}
		else {
			SFDebug.LogWarning("Bounds hit non gameplay object, " + other.gameObject);
		}
	}

	public void BecomeATrigger() {
		GetComponent<Collider>().isTrigger = true;
	}
}
