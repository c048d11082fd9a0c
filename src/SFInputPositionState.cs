/// <summary>
/// Input position phases: None (0), Began, Moved and Ended.
/// </summary>
public enum SFInputPositionState
{
	None,
	Began,
	Moved,
	Ended
}
