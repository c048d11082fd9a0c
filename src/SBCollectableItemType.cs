/// <summary>
/// Collectable item kinds: None (0), then block bonus, health increase and weapon charge.
/// </summary>
public enum SBCollectableItemType
{
	None,
	BlockBonus,
	HealthIncrease,
	WeaponCharge
}
