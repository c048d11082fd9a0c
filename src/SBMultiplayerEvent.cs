/*
 * Typed multiplayer messages built on SFMultiplayerEvent, whose helpers read and write payload
 * values by word index. SBMultiplayerEvent maps the integer id to SBMultiplayerEventType. The
 * ball-state event carries position and direction, and the game-area event carries a level number
 * followed by one hitpoint float per block. Each DataBytes writes words by index and the matching
 * PopulateWithData reads the same indices, so sender and receiver must agree on that layout.
 */
using UnityEngine;

public class SBMultiplayerEvent : SFMultiplayerEvent
{
	/// <summary>
	/// The enum is handed to the base as its int value.
	/// </summary>
	public SBMultiplayerEvent(SBMultiplayerEventType idTypeIn) : base((int)idTypeIn) { }
	public SBMultiplayerEvent(byte[] initialData) : base(initialData) { }
    
	/// <summary>
	/// Casts the base's integer id back to the enum; an id with no matching member yields an
	/// unnamed enum value rather than failing.
	/// </summary>
	public SBMultiplayerEventType Type {
		get { return (SBMultiplayerEventType)IdType; }
	}
}

public class SBMultiplayerEventBallState : SBMultiplayerEvent
{
	public SBMultiplayerEventBallState() : base(SBMultiplayerEventType.BallState) { }
	public SBMultiplayerEventBallState(byte[] initialData) : base(initialData) { }

	public Vector2 Position { get; set; }
	public Vector2 Direction { get; set; }

	/// <summary>
	/// Four words: position x, y at 0 and 1, direction x, y at 2 and 3.
	/// </summary>
	public override byte[] DataBytes() {
		byte[] newData = NewDataWithPayloadIntSize(4);
		SetDataToFloatValueAtPayloadIntIndex(newData, Position.x, 0);
		SetDataToFloatValueAtPayloadIntIndex(newData, Position.y, 1);
		SetDataToFloatValueAtPayloadIntIndex(newData, Direction.x, 2);
		SetDataToFloatValueAtPayloadIntIndex(newData, Direction.y, 3);
		return newData;
	}

	public override void PopulateWithData(byte[] dataIn) {
		// Base parsing runs first, then the same four indices are read back in the order DataBytes
		// wrote them.
		base.PopulateWithData(dataIn);
		Position = new Vector2 {
			x = FloatValueForDataAtPayloadIntIndex(dataIn, 0),
			y = FloatValueForDataAtPayloadIntIndex(dataIn, 1)
		};
		Direction = new Vector2 {
			x = FloatValueForDataAtPayloadIntIndex(dataIn, 2),
			y = FloatValueForDataAtPayloadIntIndex(dataIn, 3)
		};
	}
}

public class SBMultiplayerEventGameAreaState : SBMultiplayerEvent
{
	/// <summary>
	/// Count of header words before the hitpoints; the only header word is LevelNumber.
	/// </summary>
	const int kHeadValues = 1;

	public SBMultiplayerEventGameAreaState(int gameAreaBlocks, int levelNum) : base(SBMultiplayerEventType.GameAreaState) {
		// Every block starts at 0 hitpoints until SetBlockHitpointsForIndex assigns it.
		blockHitpoints = new float[gameAreaBlocks];
		LevelNumber = levelNum;
	}
	public SBMultiplayerEventGameAreaState(byte[] initialData) : base(initialData) { }

	public int LevelNumber { get; set; }
	float[] blockHitpoints;

	/// <summary>
	/// Level number goes in word 0, then block i at word i + 1; 3 blocks in level 5 give four
	/// words: 5, hp0, hp1, hp2.
	/// </summary>
	public override byte[] DataBytes() {
		byte[] newData = NewDataWithPayloadIntSize(blockHitpoints.Length + kHeadValues);
		SetDataToIntValueAtPayloadIntIndex(newData, LevelNumber, 0);
		for (int i = 0; i < blockHitpoints.Length; i++) {
			SetDataToFloatValueAtPayloadIntIndex(newData, blockHitpoints[i], i + kHeadValues);
		}

		return newData;
	}

	public override void PopulateWithData(byte[] dataIn) {
		base.PopulateWithData(dataIn);
		LevelNumber = IntValueForDataAtPayloadIntIndex(dataIn, 0);
		// The block count comes from the payload size minus the header: a four-word payload yields
		// three blocks.
		int numNumbers = PayloadWordSizeForDataBytes(dataIn);
		blockHitpoints = new float[numNumbers - kHeadValues];
		for (int i = 0; i < blockHitpoints.Length; i++) {
			blockHitpoints[i] = FloatValueForDataAtPayloadIntIndex(dataIn, i + kHeadValues);
		}
	}

	/// <summary>
	/// Valid indexes run from 0 to NumberOfBlocks() - 1.
	/// </summary>
	public void SetBlockHitpointsForIndex(float hitpoints, int index) {
		SFDebug.Assert(index < blockHitpoints.Length, "! index < this.blockHitpoints.Length");
		blockHitpoints[index] = hitpoints;
	}

	public float BlockHitpointsForIndex(int index) {
		SFDebug.Assert(index < blockHitpoints.Length, "! index < this.blockHitpoints.Length");
		return blockHitpoints[index];
	}

	public int NumberOfBlocks() {
		return blockHitpoints.Length;
	}
}
