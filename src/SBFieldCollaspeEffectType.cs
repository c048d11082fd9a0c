/// <summary>
/// Field collapse effect kinds: None (0), Implosion (1) and ExplosionStrong (2).
/// </summary>
public enum SBFieldCollaspeEffectType
{
	None,
	Implosion,
	ExplosionStrong
}
