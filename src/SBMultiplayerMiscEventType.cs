/// <summary>
/// Miscellaneous multiplayer event kinds: None (0) and Test (1).
/// </summary>
public enum SBMultiplayerMiscEventType
{
	None,
	Test
}
