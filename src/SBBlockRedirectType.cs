/// <summary>
/// Block redirect shapes; NoRedirect and Empty alias None, so all three equal 0.
/// </summary>
public enum SBBlockRedirectType
{
	None,
	Front,
	FrontBack,
	FrontAdjacent,
	ThreeSide,
	FourSide,
	NoRedirect = None,
	Empty = None
}
