public enum SBLoopType
{
	AutoReverse,
	Repeat,
	None
}
