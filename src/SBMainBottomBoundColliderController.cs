using UnityEngine;

/// <summary>
/// sb main bottom bound collider controller. This is the collider that is important to the ball. 
/// We make sure to check for hits with the near bound. 
/// The other 2 bounds will never be checked. They exist to make sure that the ball bounces from farther out. 
/// </summary>
public class SBMainBottomBoundColliderController : SBBoundColliderController {

	public SBBoundColliderController MidBottomBound; 

	public SBBoundColliderController FarBottomBound; 
	
	public SBBoundColliderController NearBottomBound {
		get {
			return this; 
		}
	}	

	/// <summary>
	/// Transforms the bound between a ball barrier and a back bound 
	/// </summary>
	/// <param name="enableBallBarrier">bool on whether to enable or not</param>
	public void SetAsBallBarrierEnabled (bool enableBallBarrier) {

		this.GetComponent<Collider>().isTrigger = !enableBallBarrier;

		MidBottomBound.gameObject.SetActive (!enableBallBarrier);
		FarBottomBound.gameObject.SetActive (!enableBallBarrier);
	

	}

	/// <summary>
	/// bottom barrier depth
	/// </summary>
	/// <returns>The ball barrier depth.</returns>
	public float BallBarrierDepth () {
		return NearBoundDepth (); 
	}

	/// <summary>
	/// depth of actual bound. 
	/// </summary>
	/// <returns>The near bound depth.</returns>
	public float NearBoundDepth() {
		return this.transform.localPosition.z + this.transform.localScale.z/2.0f; //use z for depth    
	}

}
