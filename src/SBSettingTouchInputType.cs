/// <summary>
/// Touch input layouts: BottomWide (0, the default) or LowerCorner (1).
/// </summary>
public enum SBSettingTouchInputType
{
	BottomWide,
	LowerCorner
}
