/// <summary>
/// Music play states; None is 0 and is distinct from Stop, which is 1.
/// </summary>
public enum SBMusicPlayState
{
	None,
	Stop,
	Pause,
	Play
}
