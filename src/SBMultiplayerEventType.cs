/// <summary>
/// Multiplayer event kinds, valued from None (0) through WillBeginNextLevel (6).
/// </summary>
public enum SBMultiplayerEventType
{
	None,
	Miscellaneous,
	PaddleState,
	BallState,
	MultiBallState,
	GameAreaState,
	WillBeginNextLevel
}
