/// <summary>
/// Ad provider kinds: None (0) or UnityAds (1).
/// </summary>
public enum SFAdType
{
	None,
	UnityAds
}
