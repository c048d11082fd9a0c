/// <summary>
/// Internal thruster audio states, usable only inside this assembly, valued from None (0) through
/// FullBurn (4).
/// </summary>
internal enum SBPaddleThursterAudioState
{
	None,
	GameplayIdle,
	NavigationIdle,
	Destroyed,
	FullBurn
}
