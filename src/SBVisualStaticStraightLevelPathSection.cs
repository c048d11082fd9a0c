/*
 * Straight path section defined by distance, twist angle and twist easing. Unlike the Bezier
 * section, PathSectionModel returns the cached model itself and creates it on demand.
 * OnDrawGizmosSelected writes the inspector values into that same object, so a returned model
 * reflects later edits.
 */
using UnityEngine;

public class SBVisualStaticStraightLevelPathSection : SBVisualStaticLevelPathSection
{
	public float twistAngle = 0.0f;
	public float distance = 50.0f;
	public SBEaseType twistEaseType = SBEaseType.EaseInOutSine;

	private SBPathTransitionStraightSectionModel straightSectionModel {
		get {
			return (SBPathTransitionStraightSectionModel)sectionModel;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	protected override void CreateStartingModel ()
	{
		// Built from the current field values; later field changes reach it only through
		// OnDrawGizmosSelected.
		sectionModel = new SBPathTransitionStraightSectionModel(distance, twistAngle, twistEaseType);
	}
	
	public void SetValuesFromModel(SBPathTransitionStraightSectionModel model) {
		distance = model.distance;
		twistAngle = model.twistAngle;
		twistEaseType = model.twistEaseType;
	}
	
	public override SBPathTransitionSectionModel PathSectionModel ()
	{
		if (sectionModel == null) {
			CreateStartingModel();
		}
		return sectionModel;
	}
	
	[ContextMenu("Print Path")]
	public override string PrintPath ()
	{
		if (sectionModel != null) {
			return sectionModel.CodeForSectionModel();
		}
		return "(section is null)";
	}
	
	private void OnDrawGizmosSelected()
	{
		if (sectionModel == null) {
			CreateStartingModel();
		}
		// Copying on each draw keeps the cached model in step with the inspector before it is
		// sampled.
		straightSectionModel.distance = distance;
		straightSectionModel.twistAngle = twistAngle;
		straightSectionModel.twistEaseType = twistEaseType;
		
		GizmoDrawSectionModel(sectionModel);
	}
}
