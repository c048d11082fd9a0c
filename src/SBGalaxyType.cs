/// <summary>
/// Galaxy kinds: None (0), then three named galaxies valued 1 to 3.
/// </summary>
public enum SBGalaxyType
{
	None,
	AlphaGalaxy,
	BrovoGalaxy,
	CentariGalaxy
}
