/*
 * Inspector-editable cubic Bezier path section. Four control points, an end up vector and a
 * uniform scale feed a constant-rate Bezier model held in the inherited sectionModel field.
 * CreateStartingModel seeds a default bend when all points are zero and builds that cached model.
 * OnDrawGizmosSelected pushes the current scaled points into it before drawing, while
 * PathSectionModel builds a separate fresh model on each call. Context-menu helpers reshape,
 * mirror or rescale the points.
 */
using UnityEngine;

public class SBVisualStaticBezierLevelPathSection: SBVisualStaticLevelPathSection
{
	/// <summary>
	/// Indices 0 to 3 are accessed directly throughout, so the array must keep exactly four
	/// entries.
	/// </summary>
	public Vector3[] points = new Vector3[4];
	public Vector3 endUpVector = Vector3.up;
	public float scaleByValue = 1.0f;
	
	/// <summary>
	/// The cast relies on sectionModel having been set by this class's CreateStartingModel, which
	/// only ever stores a Bezier model.
	/// </summary>
	private SBPathTransitionConstantRateBezierCurveSectionModel bezierSectionModel {
		get {
			return (SBPathTransitionConstantRateBezierCurveSectionModel)sectionModel;
		}
	}
	
	private void Update()
	{
	}
	
	protected override void CreateStartingModel()
	{
		// See if points are empty
		bool ptsDefaultZero = true;
		// Any nonzero point counts as user data, so the defaults are applied only to an untouched
		// section.
		for (int indd = 0; indd < 4; indd++) {
			if (points[indd] != Vector3.zero) {
				ptsDefaultZero = false;
			}
		}
		if (ptsDefaultZero) {
			scaleByValue = 1f;
			endUpVector = Vector3.up;
			points[0] = new Vector3(0f, 0f, 0.0f);
			points[1] = new Vector3(0f, 0f, 80f);
			points[2] = new Vector3(-20f, 0f, 100f);
			points[3] = new Vector3(-100f, 0f, 100f);
		}
		
		sectionModel = new SBPathTransitionConstantRateBezierCurveSectionModel(
								new ConstantRateBezierCurve(points[0]*scaleByValue, points[1]*scaleByValue, 
															points[2]*scaleByValue, points[3]*scaleByValue, 0.04f),
					endUpVector);
	}
	
	public void SetValuesFromModel(SBPathTransitionConstantRateBezierCurveSectionModel model) {
		// Copies the points unscaled and leaves scaleByValue alone, so a scale other than 1 will
		// multiply the loaded points in later models.
		for (int ind = 0; ind < 4; ind++) { points[ind] = model.bezierCurve.Points[ind]; }
		endUpVector = model.endUpVector;
	}
	
	public override SBPathTransitionSectionModel PathSectionModel ()
	{
		// A new model per call gives callers an object that later gizmo draws do not mutate.
		SBPathTransitionConstantRateBezierCurveSectionModel sectionModel = new SBPathTransitionConstantRateBezierCurveSectionModel(
								new ConstantRateBezierCurve(points[0]*scaleByValue, points[1]*scaleByValue, 
															points[2]*scaleByValue, points[3]*scaleByValue, 0.04f),
					endUpVector);
		return sectionModel;
	}
	
	[ContextMenu("Print Path")]
	public override string PrintPath ()
	{
		if (sectionModel != null) {
			return bezierSectionModel.CodeForSectionModel();
		}
		return "(section is null)";
	}
	
	
	[ContextMenu("Make Straight")]
	public void MakeStraight() {
		// Control points sit at thirds along z, e.g. scale 2 gives length 200 with p1 at z 66 and
		// p2 at z 134.
		float length = 100.0f * scaleByValue;
		points[0] = new Vector3(0f, 0f, 0.0f);
		points[1] = new Vector3(0f, 0f, length*0.33f);
		points[2] = new Vector3(0f, 0f, length*0.67f);
		points[3] = new Vector3(0f, 0f, length);
	}
	
	[ContextMenu("Make Left Bend")]
	public void MakeLeftBend() {
		points[0] = new Vector3(0f, 0f, 0.0f);
		points[1] = new Vector3(0f, 0f, 80f);
		points[2] = new Vector3(-20f, 0f, 100f);
		points[3] = new Vector3(-100f, 0f, 100f);
	}
	
	[ContextMenu("Normalize Scale")]
	public void NormalizeScale() {
		for (int ind = 0; ind < 4; ind++) {
			// Same baking as the scene experiment: the drawn curve is unchanged because the scale
			// becomes 1 afterwards.
			points[ind] *= scaleByValue;
		}
		scaleByValue = 1.0f;
	}
	
	[ContextMenu("Flip X Values")]
	public void FlipXValues() {
		for (int ind = 0; ind < 4; ind++) {
			// Index 0 is x; because points[ind] is an array element rather than a copy, the
			// indexer write changes the stored point.
			points[ind][0]  *= -1;
		}
	}
	
	[ContextMenu("Flip Y Values")]
	public void FlipYValues() {
		for (int ind = 0; ind < 4; ind++) {
			points[ind][1]  *= -1;
		}
	}
	
	private void OnDrawGizmosSelected()
	{
		if (sectionModel == null) {
			CreateStartingModel();
		}
		// Zero scale is swapped for 1 so the gizmo never collapses to the origin.
		float val = scaleByValue != 0 ? scaleByValue: 1;
		bezierSectionModel.bezierCurve.p0 = points[0]*val;
		bezierSectionModel.bezierCurve.p1 = points[1]*val;
		bezierSectionModel.bezierCurve.p2 = points[2]*val;
		bezierSectionModel.bezierCurve.p3 = points[3]*val;
		bezierSectionModel.endUpVector = endUpVector;
		
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere(bezierSectionModel.bezierCurve.p0, 1.5f);
		Gizmos.DrawSphere(bezierSectionModel.bezierCurve.p1, 1.5f);
		Gizmos.DrawSphere(bezierSectionModel.bezierCurve.p2, 1.5f);
		Gizmos.DrawSphere(bezierSectionModel.bezierCurve.p3, 1.5f);
		
		GizmoDrawSectionModel(sectionModel);
		
		Gizmos.color = Color.magenta;
		// The up-vector marker starts from the unscaled points[3], not the scaled end point drawn
		// above.
		Vector3 tip = points[3] + (endUpVector*50);
		Gizmos.DrawLine(points[3], tip); Gizmos.DrawCube(tip, 0.5f*Vector3.one);
	}
}
