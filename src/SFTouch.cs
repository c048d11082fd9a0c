/*
 * Wraps one Unity touch, or a synthetic Began or Ended that SFInputController makes. Its finger id
 * lets the controller find the frame's entry for each finger.
 */
using UnityEngine;

public class SFTouch : SFInputPosition {
	public TouchPhase unityTouchPhase;
	public Vector2 unityTouchPosition;
	public int unityFingerId;

	public SFTouch(Touch unityTouchIn) : this(unityTouchIn.phase, 
	                                              unityTouchIn.position, 
	                                              unityTouchIn.fingerId){
	}

	public SFTouch(TouchPhase touchPhase, Vector2 position, int fingerId) {
		unityTouchPhase = touchPhase;
		unityTouchPosition = position;
		unityFingerId = fingerId;
	}

	public override Vector2 Position() {
		return unityTouchPosition;
	}

	public override int InputId() {
		return unityFingerId;
	}
	 
	/// <summary>
	/// Unity's five phases become three states: Stationary counts as Moved and Canceled as Ended,
	/// so consumers treat a canceled touch like a release.
	/// </summary>
	public override SFInputPositionState InputState() {
		if (unityTouchPhase == TouchPhase.Began)  {
			return SFInputPositionState.Began;
		} else if (unityTouchPhase == TouchPhase.Moved || unityTouchPhase == TouchPhase.Stationary) {
			return SFInputPositionState.Moved;
		} else if (unityTouchPhase == TouchPhase.Ended || unityTouchPhase == TouchPhase.Canceled) {
			return SFInputPositionState.Ended;
		} else {
			SFDebug.Assert(false,"eh? Unexpected unity touch phase "+unityTouchPhase);
			return SFInputPositionState.None;
		}
	}

	public override Vector2 PercentagePosition() {
		return new Vector2(unityTouchPosition.x/Screen.width, unityTouchPosition.y/Screen.height);
	}
}
