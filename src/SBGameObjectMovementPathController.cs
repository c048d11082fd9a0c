/*
 * Moves the object along a list of points in its parent's local space. It follows either straight,
 * separately eased segments or a smooth iTween curve, optionally closing the loop back to the
 * first point. The base controller's percentage spans the whole path, and WillStart supplies a
 * three-point default when fewer than two points exist.
 */
using UnityEngine;

[AddComponentMenu("SuperBall LevelBuilder/Level Block Path")]
public class SBGameObjectMovementPathController : SBGameObjectMovementController {

    public Vector3[] Points;
	public bool ConnectToBeginning;
	public bool SmoothPath;
	public SBEaseType PerSegmentEaseType;

	// Use this for initialization
	public override void WillStart () {
		if (Points == null || Points.Length < 2) {
			// The default is an L of two 3-unit legs starting at the current position.
			Vector3 startPos = transform.localPosition;
			Points = new Vector3[] {
				new Vector3(0f, 0f, 0f) + startPos,
				new Vector3(3f, 0f, 0f) + startPos,
				new Vector3(3f, 0f, -3f) + startPos};
		}
	}

	public override void UpdateToPercentage (float percentage) {
		transform.localPosition = LocalPositionForPathAtPercentage(percentage);
	}

	private Vector3 LocalPositionForPathAtPercentage(float percentage) {
		if (this.Points.Length < 2) {
			SFDebug.LogWarning("Not enough points in SBGameObjectMovementPathController (" + Points.Length + " points)", null);
			// Disabling the component stops further per-frame Updates, so the warning is not
			// repeated every frame.
			enabled = false;
			return Vector3.zero;
		}
		if (!SmoothPath) {
			//find the percentage between points
			int pointCount = Points.Length;
			if (!ConnectToBeginning) {
				// pointCount becomes the number of segments; ConnectToBeginning adds one closing
				// segment back to Points[0].
				pointCount--;
			}
			// With 3 points and no closing segment, pointCount is 2, so 0.7 gives setIndex 1 and
			// adjustedPercentage (0.7 - 0.5) * 2 = 0.4 between Points[1] and Points[2].
			int setIndex = ((int)(pointCount * percentage)) % pointCount;
			float lengthPerIndex = 1f / pointCount; //if percentage is 0.01 and setCount is 10 then setIndex must be 0
			float adjustedPercentage = (percentage - lengthPerIndex * setIndex) * pointCount;
			int pointIndex = setIndex;
			int pointIndex2 = (ConnectToBeginning) ? (setIndex + 1) % pointCount : setIndex + 1;
			// At exactly 1 the modulo wraps setIndex to 0, so the end point is returned directly.
			if (percentage == 1f) {
				if (ConnectToBeginning) {
					return Points[0];
				}
				else {
					return Points[Points.Length - 1];
				}
			}
			return PositionAtPercentageBetweenPoints(adjustedPercentage, Points[pointIndex], Points[pointIndex2]);
		}
		else {
			Vector3[] drawingPoints;
			if (!ConnectToBeginning) {
				drawingPoints = Points;
			}
			else {
				// A copy with the first point appended closes the curve without altering Points.
				Vector3[] tmpPoints = new Vector3[Points.Length + 1];
				for (int i = 0; i < Points.Length; i++) {
					tmpPoints[i] = Points[i];
				}
				tmpPoints[Points.Length] = tmpPoints[0];
				drawingPoints = tmpPoints;
			}
			return iTween.PointOnPath(drawingPoints, percentage);
		}
	}

	private Vector3 PositionAtPercentageBetweenPoints(float percentage, Vector3 startPos, Vector3 endPos) {
		Vector3 diff = endPos - startPos;
		// Each segment gets its own easing on top of the base controller's overall easing.
		percentage = EasedPercentageForValueAndType(percentage, PerSegmentEaseType);
		return startPos + new Vector3(diff.x * percentage, diff.y * percentage, diff.z * percentage);
	}

	void OnDrawGizmosSelected() {
		if (this.Points != null && this.Points.Length > 1) {
			if (SmoothPath) {
				Vector3[] transformLocalPoints= new Vector3[Points.Length];
				for (int i = 0; i < Points.Length; i++) {
					transformLocalPoints[i] = GizmoTransformLocalPoint(Points[i]);
				}
				iTween.DrawPath(transformLocalPoints, GizmoLineColor());
			}
			else {
				Gizmos.color = GizmoLineColor();
				for (int i = 0; i < Points.Length - 1; i++) {
					Gizmos.DrawLine(GizmoTransformLocalPoint(Points[i]), GizmoTransformLocalPoint(Points[i+1]));
				}
			}

			for (int i = 0; i < Points.Length; i++) {
				Gizmos.color = GizmoPointColor(i == 0);
				Gizmos.DrawSphere(GizmoTransformLocalPoint(Points[i]), GizmoPointSize(i == 0));
			}
		}
	}

	public override Vector3 CurrentOffset() {
		return transform.localPosition - Points[0];
	}

	public override void ShiftPositionsBy (Vector3 posShift) {
		for (int i = 0; i < Points.Length; i++) {
			Points[i] += posShift;
		}
	}
}
