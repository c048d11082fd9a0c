/*
 * Moves the object around an ellipse in its parent's local XZ plane, centred on CenterPosition,
 * one lap per 0..1 of progress from the base controller. WillStart fills in defaults on first use,
 * and the gizmo traces the ellipse and marks its centre and two points on it.
 */
using UnityEngine;

[AddComponentMenu("SuperBall LevelBuilder/Level Block Ellipse")]
public class SBGameObjectMovementEllipticalController : SBGameObjectMovementController {

	public float WidthRadius;
	public float DepthRadius;
	/// <summary>
	/// (-1,-1,-1) is read as not yet configured, which makes WillStart apply defaults and take the
	/// current position as the centre.
	/// </summary>
	public Vector3 CenterPosition = Vector3.one * -1f;

	// Use this for initialization
	public override void WillStart () {
		if (CenterPosition == Vector3.one * -1f) {
			Period = 4f;
			EaseType = SBEaseType.Linear;
			LoopType = SBLoopType.Repeat;

			CenterPosition = transform.localPosition;
			if (WidthRadius == 0f && DepthRadius == 0f) {
				WidthRadius = 2f;
				DepthRadius = 1f;
			}
		}
	}

	public override void UpdateToPercentage (float percentage) {
		transform.localPosition = LocalEllipticalPositionForPecentage(percentage);
	}

	private Vector3 LocalEllipticalPositionForPecentage(float percentage) {
		// Sine on X and cosine on Z start the lap at CenterPosition + (0,0,DepthRadius) and reach
		// CenterPosition + (WidthRadius,0,0) at 0.25.
		float v1 = Mathf.Sin(percentage * Mathf.PI * 2f) * WidthRadius;
		float v2 = Mathf.Cos(percentage * Mathf.PI * 2f) * DepthRadius;
		return new Vector3(v1, 0, v2) + CenterPosition;
	}


	void OnDrawGizmosSelected() {
		int segmentCount = 20;

		Gizmos.color = GizmoLineColor();
		for (int i = 0; i < segmentCount; i++) {
			float percentageStart = i * (1f / segmentCount);
			float percentageEnd = (i + 1) * (1f / segmentCount);

			Vector3 vStart = Vector3.zero;
			Vector3 vEnd = Vector3.zero;

			vStart = GizmoTransformLocalPoint(LocalEllipticalPositionForPecentage(percentageStart));
			vEnd = GizmoTransformLocalPoint(LocalEllipticalPositionForPecentage(percentageEnd));
			Gizmos.DrawLine(vStart, vEnd);
		}

		Gizmos.color = GizmoPointColor(true);
		Gizmos.DrawSphere(GizmoTransformLocalPoint(CenterPosition), GizmoPointSize(false));

		Gizmos.color = GizmoPointColor(false);
		Gizmos.DrawSphere(GizmoTransformLocalPoint(LocalEllipticalPositionForPecentage(0f)), GizmoPointSize(true));
		Gizmos.DrawSphere(GizmoTransformLocalPoint(LocalEllipticalPositionForPecentage(0.25f)), GizmoPointSize(false));
	}

	public override Vector3 CurrentOffset() {
		// Subtracting the point at 0 and adding back (0,0,DepthRadius) cancel out, so the result
		// is the offset from CenterPosition.
		return transform.localPosition - LocalEllipticalPositionForPecentage(0f) + new Vector3(0f, 0f, DepthRadius);
	}

	public override void ShiftPositionsBy(Vector3 posShift) {
		// The radii are left as they are, so the whole ellipse moves with its centre.
		CenterPosition += posShift;
		//only the center position
	}

}
