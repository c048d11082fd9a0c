/// <summary>
/// Paddle movement input sources: None (0), then three input kinds valued 1 to 3.
/// </summary>
public enum SBPaddleMovementInputType
{
	None,
	TouchInput,
	Accelerometer,
	LeapMotion
}
