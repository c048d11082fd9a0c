/// <summary>
/// Ship damage states: Undamaged (0), NearlyDestroyed (1) and Destroyed (2).
/// </summary>
public enum SBShipDamageState
{
	Undamaged,
	NearlyDestroyed,
	Destroyed
}
