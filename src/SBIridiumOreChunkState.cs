/// <summary>
/// Ore chunk states, valued from None (0) through Destroyed (8).
/// </summary>
public enum SBIridiumOreChunkState
{
	None,
	MovingToBall,
	OnBall,
	MovingToMainCollector,
	MovingToHealthBarCollector,
	InMainCollector,
	MovingToHUDTransformLocation,
	BeingDestroyed,
	Destroyed
}
