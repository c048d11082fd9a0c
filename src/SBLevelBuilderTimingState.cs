/// <summary>
/// Level builder timing states; Stopped is 0 and the default.
/// </summary>
public enum SBLevelBuilderTimingState
{
	Stopped,
	Playing,
	Testing
}
