/*
 * Builds the paddle's physical hit surface from one rear capsule and a row of sub-capsules. Each
 * sub-capsule gets a kinematic rigidbody and a relay, so its contacts reach this component's
 * OnCollisionEnter and then SBPaddleController.CollisionDidOccur. Width changes multiply stored
 * base heights by a single percentage. While updateCapsuleRecreation is set, Update resizes the
 * sub-capsule row to numCapsules and lays it on a circular arc. Every frame, Update also zeroes
 * the local x and z rotation.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SBPaddleImpactController : SBGameplayObjectController {
	public SBPaddleController PaddleController;
	[SerializeField] CapsuleCollider RearMainCollider;
	[SerializeField] CapsuleCollider[] SubColliders; //will make a slightly curved paddle

	/// <summary>
	/// Heights at scale 1, captured in Awake and after each rebuild. Scaling always starts from
	/// these values, so repeated calls do not compound.
	/// </summary>
	float[] subColliderBaseHeigths;
	float rearMainBaseHeight;

	public bool updateCapsuleRecreation;
	public int numCapsules = 5;
	public float capsuleHeights = 0.7f; //length of capsule
	public float capsuleRadiis = 0.2f; // width of cap
	public float capsuleSpacing = 0.15f;
	public float curvatureRadius = 12f; //if 0, flat paddle
	public float capsuleZOffset = 0.2f;

	/// <summary>
	/// Base heights are stored before any scaling can change them.
	/// </summary>
	void Awake () {
		if (RearMainCollider != null) {
			rearMainBaseHeight = RearMainCollider.height;
		}
		StoreColliderBaseHeights();
		SetupSubColliders();
	}

	void StoreColliderBaseHeights() {
		if (SubColliders != null) {
			subColliderBaseHeigths = new float[SubColliders.Length];
			for (int subCollderIndex = 0; subCollderIndex < SubColliders.Length; ++subCollderIndex) {
				subColliderBaseHeigths[subCollderIndex] = SubColliders[subCollderIndex].height;
			}
		}
		else {
			subColliderBaseHeigths = new float[0];
		}
	}

	/// <summary>
	/// SubColliders must be assigned here. Each capsule gets a relay pointing back to this
	/// component.
	/// </summary>
	void SetupSubColliders() {
		for (int subCollderIndex = 0; subCollderIndex < SubColliders.Length; ++subCollderIndex) {
			Collider subCollider = SubColliders[subCollderIndex];

			// For the collisionDetection to work, the kinematic rigidbody just needs to be added.
			Rigidbody subRigidBody = subCollider.gameObject.AddComponent<Rigidbody>();
			subRigidBody.isKinematic = true;

			SBPaddleSubColliderImpactController paddleSubColliderImpactController = subCollider.gameObject.AddComponent<SBPaddleSubColliderImpactController>();
			paddleSubColliderImpactController.paddleImpactController = this;
		}	
	}

	/// <summary>
	/// While the flag is set, this rebuild repeats every frame.
	/// </summary>
	void Update() {
		if (updateCapsuleRecreation) {
			List<CapsuleCollider> capsuleList = new List<CapsuleCollider>(SubColliders);

			//Set up colliders and store in a list, then convert to array for setting in instance
			if (SubColliders.Length > numCapsules) {
				// Extra capsules are removed from the end, and their game objects are destroyed.
				for (int i = SubColliders.Length - 1; i >= numCapsules; i--) {
					Destroy(SubColliders[i].gameObject);
					capsuleList.RemoveAt(capsuleList.Count - 1);
				}
				SubColliders = capsuleList.ToArray();

			}
			else if (numCapsules > SubColliders.Length) {

				// New capsules are cloned from the first one, so at least one must exist. The
				// clones are parented to this transform.
				CapsuleCollider prototypeCapsule = SubColliders[0];
				for (int i = 0; i < numCapsules - SubColliders.Length; i++) {
					GameObject capsule = Instantiate(prototypeCapsule.gameObject);
					CapsuleCollider instantiatedCollider = capsule.GetComponent<CapsuleCollider>();

					capsule.transform.parent = transform;
					capsuleList.Add(instantiatedCollider);
				}
				SubColliders = capsuleList.ToArray();

			}

			int j = 0;
			foreach (CapsuleCollider sc in SubColliders) {
				sc.height = capsuleHeights;
				sc.radius = capsuleRadiis;
				sc.center = Vector3.zero;

				// Spreads capsules evenly around x = 0. With 5 capsules and a spacing of 0.15,
				// they sit at -0.3, -0.15, 0, 0.15 and 0.3.
				float newChildX = (j*capsuleSpacing - capsuleSpacing * ((numCapsules-1)*0.5f));
				float r = curvatureRadius;
				Vector3 center = new Vector3(0,0,-curvatureRadius);

				float x = newChildX;
				float underRadical = r * r - x * x;
				float z = 0;

				// Places each capsule on a circle centred at (0,0,-r). With r = 12 and x = 0.3, z
				// is sqrt(143.91)-12, about -0.0037. If |x| exceeds r, z stays 0.
				if (underRadical >= 0) {
					z = (float)Math.Sqrt(underRadical) - r;
				}
				sc.transform.localPosition = new Vector3 (newChildX, 0,z);
				sc.transform.forward = (sc.transform.localPosition - center).normalized;
				sc.transform.localRotation = Quaternion.LookRotation((sc.transform.localPosition - center).normalized, Vector3.up);
				// After the capsule is turned to face away from the circle centre, it is pushed
				// along its own forward axis by capsuleZOffset.
				sc.transform.Translate(0, 0,capsuleZOffset, Space.Self);
				j++;
			}
			// The new capsuleHeights become the base that later width scaling multiplies.
			StoreColliderBaseHeights();


		}
		CheckAndConstraintYAxis();

		// Fix up
		Vector3 eulerAngles = transform.localEulerAngles;
		transform.localEulerAngles = new Vector3(0, eulerAngles.y, 0);
	}

	public override SBGameplayObjectType GameplayObjectType {
		get { return SBGameplayObjectType.Paddle; }
	}

	/// <summary>
	/// Without a rear collider nothing is scaled, and a warning is logged unless the percentage is
	/// 1. Sub-capsules are scaled only when their count matches the stored base heights.
	/// </summary>
	public void SetWidthScaleToPercentage(float widthPercentage) {
		if (RearMainCollider == null) {
			if (widthPercentage != 1) {
				SFDebug.LogWarning("No RearMainCollider, Can't scale width to " + widthPercentage);
			}
			return;
		}

		RearMainCollider.height = rearMainBaseHeight * widthPercentage;

		if (SubColliders != null && subColliderBaseHeigths != null && SubColliders.Length == subColliderBaseHeigths.Length) {
			for (int subCollderIndex = 0; subCollderIndex < SubColliders.Length; ++subCollderIndex) {
				SubColliders[subCollderIndex].height = subColliderBaseHeigths[subCollderIndex] * widthPercentage;				
			}
		}	
	}

	/// <summary>
	/// Ratio of the rear capsule's height to its base height, or 1 without a rear collider.
	/// </summary>
	public float CurrentWidthScalar() {
		if (RearMainCollider != null) {
			return RearMainCollider.height/rearMainBaseHeight;
		}

		return 1;
	}

	/// <summary>
	/// Rear capsule height, which AddBounceReactionForce treats as the full paddle width.
	/// </summary>
	public float CurrentWidth() {
		if (RearMainCollider != null) {
			return RearMainCollider.height;
		}

		return 1;
	}

	public void OnCollisionEnter(Collision collisionInfo) {
		PaddleController.CollisionDidOccur(collisionInfo);
    }
}


/// <summary>
/// Attached at runtime to each sub-capsule so its contacts go through the same handler as the main
/// collider.
/// </summary>
class SBPaddleSubColliderImpactController : MonoBehaviour {
	public SBPaddleImpactController paddleImpactController;
	
	void OnCollisionEnter(Collision collisionInfo) {
		paddleImpactController.OnCollisionEnter(collisionInfo);
	}
}
