/// <summary>
/// Text animation directions: in, in with overshoot, or out; AnimateIn is 0.
/// </summary>
public enum SF3DTextAnimateDirectionType
{
	AnimateIn,
	AnimateInOvershoot,
	AnimateOut
}
