/*
 * Each frame's screen input is held as a list of SFInputPosition objects, each giving a state, a
 * pixel position and a 0–1 screen fraction. SFInputController clears one SFInputPositionArray at
 * the start of each Update, fills it with touch and mouse entries, and then hands it to delegates
 * and raycasters, which query it.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class SFInputPosition {
	/// <summary>
	/// Shared across all subclasses, so each new position gets the next InstanceCount (1, 2, 3, …),
	/// which the raycaster's debug logs print.
	/// </summary>
	private static uint _inputPositionCount;
	public uint InstanceCount;

	public abstract Vector2 		Position();
	public abstract Vector2	 		PercentagePosition();
	public abstract SFInputPositionState InputState();

	public SFInputPosition() {
		InstanceCount = ++_inputPositionCount;
	}

	public virtual bool IsValid() {
		return true;
	}

	/// <summary>
	/// Mouse and null positions keep id 0, while SFTouch returns its finger id, which
	/// FirstInputPositionForId matches on.
	/// </summary>
	public virtual int InputId() {
		return 0;
	}

	public Vector3 PositionVector3() {
		Vector2 pos = Position();
		return new Vector3(pos.x,pos.y,0.0f);
	}
}

public class SFInputPositionNull : SFInputPosition {
	public SFInputPositionNull() {

	}

	public override bool IsValid() {
		return false;
	}

	public override Vector2 Position() {
		return Vector2.zero;
	}

	public override Vector2 PercentagePosition() {
		return Vector2.zero;
	}

	public override SFInputPositionState InputState() {
		return SFInputPositionState.None;
	}
}


public class SFInputPositionArray {
	public List<SFInputPosition> inputArray;
	public SFInputPositionArray() {
		inputArray = new List<SFInputPosition>();
	}

	public int Count {
		get { return inputArray.Count; }
	}
	
	public void RemoveAllPositions() {
		inputArray.Clear();
	}
	
	public bool HasPositions() {
		return (inputArray.Count > 0);
	}
	
	/// <summary>
	/// An empty list gives false, not a vacuous true.
	/// </summary>
	public bool AllPositionsAreInputState(SFInputPositionState inputState) {
		if (inputArray == null || inputArray.Count == 0) return false;
		
		for (int i=0;i<inputArray.Count;i++) {
			if (inputArray[i].InputState() != inputState) return false;
		}
		return true;
	}
	
	public bool AnyPositionsAreInputState(SFInputPositionState inputState) {
		if (inputArray == null || inputArray.Count == 0) return false;
		
		for (int i=0;i<inputArray.Count;i++) {
			if (inputArray[i].InputState() == inputState) return true;
		}
		return false;
	}
	
	public void AddPosition(SFInputPosition newInput) {
		inputArray.Add(newInput);
	}
	
	/// <summary>
	/// The bounds are inclusive and use fractions of the screen: on a 1000x500 screen, a touch at
	/// (900,450) becomes (0.9,0.9) and matches left 0.8, right 1, bottom 0.8, top 1. The first
	/// match in insertion order is returned.
	/// </summary>
	public SFInputPosition PositionWithinPercentageSides(SFRectSides r) {
		for (int i=0;i<inputArray.Count;i++) {
			SFInputPosition p = inputArray[i];
			Vector2 pp = p.PercentagePosition();
			if (pp.x >= r.left && pp.x <= r.right && pp.y >= r.bottom && pp.y <= r.top) {
				return p;
			}
		}
		return null;
	}
	
	public Vector2 FirstInputPoint() {
		if (HasPositions()) {
			return inputArray[0].Position();
		}
		return Vector2.zero;
	}
	
	public SFInputPosition FirstInputPositionForId(int id) {
		foreach (SFInputPosition p in inputArray) {
			if (p.InputId() == id) return p;
		}
		return null;
	}

	/// <summary>
	/// The copy gets its own list, so clearing the source later leaves it intact, but both lists
	/// share the same position objects.
	/// </summary>
	public SFInputPositionArray ShallowCopy() {
		SFInputPositionArray copy = new SFInputPositionArray();
		copy.inputArray = new List<SFInputPosition>(inputArray.ToArray());
		return copy;
	}
}
