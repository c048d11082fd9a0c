/// <summary>
/// HUD control item states; None is 0 and is the default.
/// </summary>
public enum SBControlHUDItemState
{
	None,
	Visible,
	Hidden,
	Pressed,
	Switching
}
