/*
 * Places one item along a level path: its percentage along the path, a position offset, an Euler
 * rotation, and the route percentages where it animates in and out.
 */
using UnityEngine; 

public class SBLevelPathItemModel : SBModelObject
{

	public float PercentageAlongPath;
	public Vector3 PositionTranslation;
	public Vector3 RotationEulers;
	public float AnimateInRoutePercentage;
	public float AnimateOutRoutePercentage;
	
	public SBLevelPathItemModel(float percengageAlongPathIn) 
	{
		// Offsets, rotation and animation percentages stay zero, so HasAnimationRoutePercentages
		// returns false.
		PercentageAlongPath = percengageAlongPathIn;
	}
	
	public SBLevelPathItemModel(float startPerc, Vector3 posOffset, Vector3 euler, float startVisiblePerc, float endVisiblePerc)
	{
		PercentageAlongPath = startPerc;
		PositionTranslation = posOffset;
		RotationEulers = euler;
		AnimateInRoutePercentage = startVisiblePerc;
		AnimateOutRoutePercentage = endVisiblePerc;
	}
	
	public void CopyValuesFromOtherPathItem(SBLevelPathItemModel otherItem)
	{
		PercentageAlongPath = otherItem.PercentageAlongPath;
		PositionTranslation = otherItem.PositionTranslation;
		RotationEulers = otherItem.RotationEulers;
		AnimateInRoutePercentage = otherItem.AnimateInRoutePercentage;
		AnimateOutRoutePercentage = otherItem.AnimateOutRoutePercentage;
	}
	
	public bool HasAnimationRoutePercentages()
	{
		// Both percentages must be above 0; one zero value, as with 0.3 and 0, gives false.
		return (AnimateInRoutePercentage > 0) && (AnimateOutRoutePercentage > 0);
	}
}
