/// <summary>
/// Bonus cube states, running from None (0) through WaitingInBlock up to FadingAway (4).
/// </summary>
public enum SBBonusCubeState
{
	None,
	WaitingInBlock,
	ActiveOnField,
	InBonusUI,
	FadingAway
}
