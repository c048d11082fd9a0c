public enum SBBlockType
{
	Normal,
	Unbreakable,
	Redirect,
	Detonation,
	Health,
	BossOwned
}
