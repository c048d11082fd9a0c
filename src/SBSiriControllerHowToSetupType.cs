/// <summary>
/// Controller how-to setup variants: None (0), FullControlsList (1) or JustCannon (2).
/// </summary>
public enum SBSiriControllerHowToSetupType
{
	None,
	FullControlsList,
	JustCannon
}
