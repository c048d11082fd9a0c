/// <summary>
/// Bonus kinds; TotalNumPlusOne and Count both equal 13, and FastBall, declared after them, takes
/// 14, which is above Count.
/// </summary>
public enum SBBonusType
{
	None,
	WidePaddle,
	BallBarrier,
	DestructoBall,
	UnstoppableBall,
	TimeWarpBall,
	GiantBall,
	ElectroBall,
	AttractorBall,
	ExplosionBall,
	SuperCannon,
	SuperMissile,
	VelocitySphereWeapon,
	TotalNumPlusOne,
	Count = TotalNumPlusOne,
	FastBall
}
