/// <summary>
/// Boss lifecycle states; Idle aliases None, so both are 0 and both are the default.
/// </summary>
public enum SBBossState
{
	None,
	Initializing,
	Attacking,
	Dying,
	Resetting,
	Idle = None
}
