/*
 * Editor-side scratch component that keeps four editable control points, builds a constant-rate
 * Bezier section model from them and draws it as gizmos while the object is selected.
 * OnDrawGizmosSelected creates the cached testSectionModel on first use, seeding a default bend if
 * all four points are zero. On every draw it then copies the scaled points into that model's curve
 * before sampling it. Context-menu actions log the cached curve as constructor text, clear it, or
 * bake the scale into the points. BezierPathSection builds a fresh model on each call and does not
 * touch the cache.
 */
using UnityEngine;

public class SBMiscVisualPathExps : MonoBehaviour 
{
	public Vector3 p0;
	public Vector3 p1;
	public Vector3 p2;
	public Vector3 p3;
	
	/// <summary>
	/// Assigned in Awake, so with several instances the last one to wake holds it.
	/// </summary>
	public static SBMiscVisualPathExps SharedInstance;
	
	/// <summary>
	/// Null until the first gizmo draw creates it; ResetTestSectionModel sets it back to null.
	/// </summary>
	private SBPathTransitionConstantRateBezierCurveSectionModel testSectionModel;
	public float scaleByValue = 1.0f;
	
	void Awake()
	{
		SharedInstance = this;
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	[ContextMenu("Print Bezier Path")]
	void PrintBezierPath() {
		if (testSectionModel != null) {
			
			// The logged points are the cached curve's, which the last gizmo draw already
			// multiplied by the scale.
			string rtn = "new SBPathTransitionConstantRateBezierCurveSectionModel(new ConstantRateBezierCurve(";
			rtn += SFDebug.StringForVector3(testSectionModel.bezierCurve.p0) + ", ";
			rtn += SFDebug.StringForVector3(testSectionModel.bezierCurve.p1) + ", ";
			rtn += SFDebug.StringForVector3(testSectionModel.bezierCurve.p2) + ", ";
			rtn += SFDebug.StringForVector3(testSectionModel.bezierCurve.p3) + "";
			rtn += "))";
			Debug.Log(rtn);
		}
	}
	
	[ContextMenu("Reset Test Section Model")]
	void ResetTestSectionModel() {
		// Logging first keeps the last curve recoverable from the console; zeroing every point
		// makes the next gizmo draw reseed the default bend.
		PrintBezierPath();
		testSectionModel = null;
		p0 = Vector3.zero; p1 = Vector3.zero; p2 = Vector3.zero; p3 = Vector3.zero;
	}
	
	[ContextMenu("Scale Bezier Path")]
	void ScaleBezierPath() {
		// Bakes the scale into the points, e.g. scaleByValue 2 turns p1 (0,0,80) into (0,0,160),
		// then resets it to 1 so the drawn curve stays the same.
		float val = scaleByValue;
		p0 *= val; p1 *= val; p2 *= val; p3 *= val;
		scaleByValue = 1.0f;
	}
	
	public SBPathTransitionConstantRateBezierCurveSectionModel BezierPathSection()
	{
		// Here a scale of zero is used as is, which puts all four points at the origin, whereas
		// the gizmo code swaps zero for 1.
		SBPathTransitionConstantRateBezierCurveSectionModel sectionModel = new SBPathTransitionConstantRateBezierCurveSectionModel(new ConstantRateBezierCurve(p0*scaleByValue, p1*scaleByValue, p2*scaleByValue, p3*scaleByValue, 0.04f));
		return sectionModel;
	}
	
	void OnSceneGUI()
	{
	}
	
	void OnDrawGizmosSelected()
	{
		if (testSectionModel == null) {
			if (p0 == Vector3.zero && p1 == Vector3.zero && p2 == Vector3.zero && p3 == Vector3.zero) {
				p0 = new Vector3(0f, 0f, 0.0f);
				p1 = new Vector3(0f, 0f, 80f);
				p2 = new Vector3(-20f, 0f, 100f);
				p3 = new Vector3(-100f, 0f, 100f);	
				scaleByValue = 1.0f;
			}
			testSectionModel = new SBPathTransitionConstantRateBezierCurveSectionModel(new ConstantRateBezierCurve(p0, p1, p2, p3, 0.04f));
			Debug.Log("Created Test Section Model");
		}
		// A zero scale is treated as 1 so the drawn curve does not collapse to a point.
		float val = scaleByValue != 0 ? scaleByValue: 1;
		// Writing into the cached curve on each draw keeps the gizmo in step with inspector edits
		// without building a new model.
		testSectionModel.bezierCurve.p0 = p0*val;
		testSectionModel.bezierCurve.p1 = p1*val;
		testSectionModel.bezierCurve.p2 = p2*val;
		testSectionModel.bezierCurve.p3 = p3*val;
		
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere(testSectionModel.bezierCurve.p0, 1.5f);
		Gizmos.DrawSphere(testSectionModel.bezierCurve.p1, 1.5f);
		Gizmos.DrawSphere(testSectionModel.bezierCurve.p2, 1.5f);
		Gizmos.DrawSphere(testSectionModel.bezierCurve.p3, 1.5f);
		
		SBPathTransitionSectionModel sectionModel = testSectionModel;
		Gizmos.color = Color.cyan;
		float sectionLength = sectionModel.SectionLength();
		// Roughly one segment per unit of length, e.g. length 150.6 gives 151 segments of about
		// 0.997 each; the +1 ensures at least one segment when the length is below 1.
		int numSegments = (int)sectionLength+1;
		float segLength = sectionLength/((float)numSegments);
		for (int ind = 0; ind < numSegments; ind++) {
			Vector3 pos = PositionForDistanceIntoModel(sectionModel, ind*segLength);
			Vector3 newPos = PositionForDistanceIntoModel(sectionModel, (ind+1)*segLength);
			if (ind == 0) { Gizmos.DrawSphere(pos, 0.25f); }
			Gizmos.DrawSphere(newPos, 0.25f);
			Gizmos.DrawLine(pos, newPos);
		}
		
	}
	
	/// <summary>
	/// Same sampling as in OnDrawGizmosSelected, but it draws lines only, with no point markers.
	/// </summary>
	void GizmosDrawSectionModel(SBPathTransitionSectionModel sectionModel)
	{
		Gizmos.color = Color.cyan;
		float sectionLength = sectionModel.SectionLength();
		int numSegments = (int)sectionLength+1;
		float segLength = sectionLength/((float)numSegments);
		for (int ind = 0; ind < numSegments; ind++) {
			Vector3 pos = PositionForDistanceIntoModel(sectionModel, ind*segLength);
			Vector3 newPos = PositionForDistanceIntoModel(sectionModel, (ind+1)*segLength);
			Gizmos.DrawLine(pos, newPos);
		}
	}
	
	private Vector3 PositionForDistanceIntoModel(SBPathTransitionSectionModel sectionModel, float distance)
	{
		return sectionModel.PositionForDistanceIntoSection(distance);
	}
}
