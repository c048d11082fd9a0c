/*
 * Pairs a route position and rotation with the full duration of a level transition.
 */
using UnityEngine;

public struct SBLevelTransitionData {
	
	public SFPositionRotation PositionRotation;
	public float FullDuration;
	
	public SBLevelTransitionData(Vector3 pos, Quaternion rot, float fullDuration) {
		this.PositionRotation = new SFPositionRotation(pos, rot);
		this.FullDuration = fullDuration;
	}
}
