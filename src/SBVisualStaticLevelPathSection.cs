/*
 * Abstract base for scene components that each describe one section of a static level path.
 * Subclasses supply CreateStartingModel, which fills the shared sectionModel, and also implement
 * PathSectionModel and PrintPath. Start creates the model if nothing has set it yet. The static
 * factory turns a section model back into a child GameObject carrying the matching visual
 * component. GizmoDrawSectionModel samples any section model into a dotted polyline.
 */
using UnityEngine;

public abstract class SBVisualStaticLevelPathSection: MonoBehaviour
{	
	protected SBPathTransitionSectionModel sectionModel;
	
	// Use this for initialization
	void Start () 
	{
		if (sectionModel == null) {
			CreateStartingModel();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	protected abstract void CreateStartingModel();
	
	public static void AddVisualPathSectionForPathModel(SBPathTransitionSectionModel sectionModel, GameObject gameObj)
	{
		// Exact type comparison, so a subclass of either model type falls through to the assert
		// branch.
		if (sectionModel.GetType() == typeof(SBPathTransitionStraightSectionModel)) {
			GameObject go = new GameObject("Straight Section");
			SBVisualStaticStraightLevelPathSection visual = go.AddComponent<SBVisualStaticStraightLevelPathSection>();
			visual.SetValuesFromModel((SBPathTransitionStraightSectionModel)sectionModel);
			SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(go, gameObj);
		} else if (sectionModel.GetType() == typeof(SBPathTransitionConstantRateBezierCurveSectionModel)) {
			GameObject go = new GameObject("Bezier Section");
			SBVisualStaticBezierLevelPathSection visual = go.AddComponent<SBVisualStaticBezierLevelPathSection>();
			visual.SetValuesFromModel((SBPathTransitionConstantRateBezierCurveSectionModel)sectionModel);
			SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(go, gameObj);
		} else {
			SFDebug.Assert("Unknown sectionModel type, " + sectionModel);
		}
	}

	public abstract SBPathTransitionSectionModel PathSectionModel();
	
	[ContextMenu("Print Path")]
	public abstract string PrintPath();


	public void GizmoDrawSectionModel(SBPathTransitionSectionModel sectionModel)
	{
		Gizmos.color = Color.cyan;
		float sectionLength = sectionModel.SectionLength();
		// A section of length 0.4 still gets one segment of 0.4, thanks to the +1.
		int numSegments = (int)sectionLength+1;
		float segLength = sectionLength/((float)numSegments);
		for (int ind = 0; ind < numSegments; ind++) {
			Vector3 pos = PositionForDistanceIntoModel(sectionModel, ind*segLength);
			Vector3 newPos = PositionForDistanceIntoModel(sectionModel, (ind+1)*segLength);
			// The start sphere is drawn only once; later spheres go on each segment's end, so
			// shared points are not drawn twice.
			if (ind == 0) { Gizmos.DrawSphere(pos, 0.25f); }
			Gizmos.DrawSphere(newPos, 0.25f);
			Gizmos.DrawLine(pos, newPos);
		}
	}
	
	private Vector3 PositionForDistanceIntoModel(SBPathTransitionSectionModel sectionModel, float distance)
	{
		return sectionModel.PositionForDistanceIntoSection(distance);
	}
}
