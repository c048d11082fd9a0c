/// <summary>
/// Unity tag names kept as string constants.
/// </summary>
public static class SBUnityTags
{
	public const string MainCamera = "MainCamera";
	public const string UICameraTag = "UICamera";
}
