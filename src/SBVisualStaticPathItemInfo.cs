/*
 * Holds one path item's placement and animation percentages for export by SBVisualStaticPathInfo.
 * Assigning GameObjectToCopyFrom works as a one-shot copy: the next Update takes that object's
 * local position and rotation, then clears the field.
 */
using UnityEngine;

public class SBVisualStaticPathItemInfo : MonoBehaviour 
{
	public float 	PercentageAlongPath;
	public Vector3 	PositionTranslation;
	public Vector3 	RotationEulers;
	public float 	AnimateInRoutePercentage;
	public float 	AnimateOutRoutePercentage;
	
	public GameObject GameObjectToCopyFrom;
	
	public void SetFromPathItemModel(SBLevelPathItemModel textPathItemModel)
	{
		PercentageAlongPath 		= textPathItemModel.PercentageAlongPath;
		PositionTranslation 		= textPathItemModel.PositionTranslation;
		RotationEulers 				= textPathItemModel.RotationEulers;
		AnimateInRoutePercentage 	= textPathItemModel.AnimateInRoutePercentage;
		AnimateOutRoutePercentage 	= textPathItemModel.AnimateOutRoutePercentage;
	}
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (GameObjectToCopyFrom != null) {
			PositionTranslation = GameObjectToCopyFrom.transform.localPosition;
			RotationEulers 		= GameObjectToCopyFrom.transform.localRotation.eulerAngles;
			// Clearing the field makes the copy happen once, so later manual edits to the two
			// fields are not overwritten.
			GameObjectToCopyFrom = null;
		}
	}
}
