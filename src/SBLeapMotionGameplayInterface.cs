/*
 * Tracks one hand for gameplay: a fixed-size buffer of hand states, the current and previous
 * buffered states, and a raw position that can be read as a horizontal fraction.
 */
using UnityEngine;
using System.Collections.Generic;

public class SBLeapMotionGameplayInterface
{

	//Lifecycle
	public SBLeapMotionGameplayInterface() {
		Init();
	}

	//Properties
	public int NumberOfHands {get; private set;}

	//Member Variables
	private const int kStateBufferSize = 3;
	private const float kCenterLineOffset = 150f;
	private Vector3 rawHandPosition;
	
	private List<SBLeapHandState> SBLeapHandStateBuffer = new List<SBLeapHandState>();
	private SBLeapHandState bufferedState = SBLeapHandState.RelaxedNormal;
	private SBLeapHandState prevBufferedState = SBLeapHandState.RelaxedNormal;

	//Methods
	private void Init () {
		// Fills all three buffer slots with the relaxed state, so the buffer starts full and both
		// reported states start relaxed.
		for (int i = 0; i < kStateBufferSize; i++) {
			SBLeapHandStateBuffer.Add(SBLeapHandState.RelaxedNormal);
		}
	}

	public void UpdateWithLeapInterface(SFLeapMotionInterface leapInterface) {
	}
	
	public SBLeapHandState CurrentHandState() {
		return bufferedState;
	}
	
	public SBLeapHandState PreviousHandState() {
		return prevBufferedState;
	}


	public float CurrentHorizontalPercentagePosition() {
		// The range is 150 times the debug scalar. With a scalar of 1, x = 75 gives 0.5 and x =
		// -150 gives -1.
		float maxPosition = kCenterLineOffset * SBDebugController.MiscDebugScalar(0);
		return rawHandPosition.x / maxPosition;
	}

	public Vector3 RawHandPosition() {
		return rawHandPosition;
	}
}
