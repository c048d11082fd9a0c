/// <summary>
/// UI text styles, valued from Normal (0) through Tappable (3).
/// </summary>
public enum SBUITextType
{
	Normal,
	NormalMidBright,
	NormalBright,
	Tappable
}
