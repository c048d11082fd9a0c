/// <summary>
/// Damage kinds: None (0), Electro (1) and Explosive (2).
/// </summary>
public enum SBDamageType
{
	None,
	Electro,
	Explosive
}
