/*
 * Wraps a mouse sample whose position and state are fixed at construction; its fraction divides by
 * the screen size at the time of each call.
 */
using UnityEngine;

public class SFMousePosition : SFInputPosition {
	private Vector2 position;
	private SFInputPositionState inputState;

	public SFMousePosition(Vector2 posIn, SFInputPositionState inputStateIn) {
		inputState = inputStateIn;
		position = posIn;
	}

	public override SFInputPositionState InputState() {
		return inputState;
	}

	public override Vector2 Position() {
		return position;
	}

	public override Vector2 PercentagePosition() {
		return new Vector2(position.x/Screen.width, position.y/Screen.height);
	}	
}
