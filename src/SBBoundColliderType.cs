/// <summary>
/// Bound collider kinds: the top, left and right main colliders, and three bottom bounds.
/// </summary>
public enum SBBoundColliderType
{
	None,
	TopMain,
	LeftMain,
	RightMain,
	BottomNearBound,
	BottomMidBound,
	BottomFarBound
}
