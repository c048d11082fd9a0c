/// <summary>
/// Gameplay object kinds, valued from None (0) through LineShotFire (11).
/// </summary>
public enum SBGameplayObjectType
{
	None,
	GameArea,
	Paddle,
	Ball,
	Block,
	CollectableItem,
	CannonFire,
	MissileFire,
	GravityPointAnomaly,
	Boss,
	DetonationShotFire,
	LineShotFire
}
