public enum SBBlockRedirectType
{
	None,
	Front,
	FrontBack,
	FrontAdjacent,
	ThreeSide,
	FourSide
}
