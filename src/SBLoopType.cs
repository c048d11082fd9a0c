/// <summary>
/// Loop kinds; PingPong aliases AutoReverse at 0 while None is 2, so the default value is
/// AutoReverse rather than None.
/// </summary>
public enum SBLoopType
{
	AutoReverse,
	Repeat,
	None,
	PingPong = AutoReverse
}
