/// <summary>
/// Level challenge variants: None (0), then six variants valued 1 to 6.
/// </summary>
public enum SBLocationLevelChallengeSubType
{
	None,
	DoubleSphere,
	FasterSphere,
	FastSphereTimeChallenge,
	DoubleSphereTimeChallenge,
	TripleSphere,
	TripleSphereHalfDamage
}
