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
		PercentageAlongPath = percengageAlongPathIn;
	}
	
	public SBLevelPathItemModel(float percengageAlongPathIn, Vector3 posTransIn, Vector3 rotEulersIn, float animateInPer, float animateOutPer)
	{
		PercentageAlongPath = percengageAlongPathIn;
		PositionTranslation = posTransIn;
		RotationEulers = rotEulersIn;
		AnimateInRoutePercentage = animateInPer;
		AnimateOutRoutePercentage = animateOutPer;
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
		return (AnimateInRoutePercentage > 0) && (AnimateOutRoutePercentage > 0);
	}
}
