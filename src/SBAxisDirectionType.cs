/// <summary>
/// Six signed axis directions, made up of one opposite pair for each of the three axes.
/// </summary>
public enum SBAxisDirectionType
{
	Right,
	Left,
	Up,
	Down,
	Forwards,
	Backwards
}
