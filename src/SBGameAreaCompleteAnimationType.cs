/// <summary>
/// Area-complete animation kinds, valued from None (0) through BossDeath (4).
/// </summary>
public enum SBGameAreaCompleteAnimationType
{
	None,
	TwistTowardsCenter,
	ParticleImplodeTowardsCenter,
	NeutrinoCoreExplosion,
	BossDeath
}
