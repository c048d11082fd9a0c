/*
 * Adds display text to a path item. The second constructor copies all five positioning values from
 * an existing item instead of taking them one by one.
 */
using UnityEngine; 

public class SBLevelPathTextItemModel : SBLevelPathItemModel
{
	public string Text;
	   
	public SBLevelPathTextItemModel(float percengageAlongPathIn, Vector3 posTransIn, Vector3 rotEulersIn, float animateInPer, float animateOutPer, string textIn) : base(percengageAlongPathIn, posTransIn, rotEulersIn, animateInPer, animateOutPer)
	{
		Text = textIn;
	}
	
	public SBLevelPathTextItemModel(SBLevelPathItemModel baseItemModel, string text)  : base(baseItemModel.PercentageAlongPath, baseItemModel.PositionTranslation, baseItemModel.RotationEulers, baseItemModel.AnimateInRoutePercentage, baseItemModel.AnimateOutRoutePercentage)
	{
		Text = text;
	}
}
