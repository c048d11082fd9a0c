/// <summary>
/// Block kinds; A and Undefined both alias Normal, so all three share value 0 and cannot be told
/// apart.
/// </summary>
public enum SBBlockType
{
	Normal,
	Unbreakable,
	Redirect,
	Detonation,
	Health,
	BossOwned,
	A = Normal,
	Undefined = Normal
}
