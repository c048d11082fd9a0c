/// <summary>
/// Level path visual effects: None (0), NearbyMeteor (1) and FarMeteor (2).
/// </summary>
public enum SBLevelPathVisualEffectType
{
	None,
	NearbyMeteor,
	FarMeteor
}
