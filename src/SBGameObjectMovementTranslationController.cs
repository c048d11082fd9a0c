/*
 * Slides the object along a straight line in its parent's local space from StartPosition to
 * EndPosition as the base controller's percentage goes from 0 to 1. WillStart supplies a two-unit
 * vertical default. The editor helpers recentre the segment, lay it along an axis, collapse it, or
 * copy another translation's endpoints while keeping its own centre.
 */
using UnityEngine;

[AddComponentMenu("SuperBall LevelBuilder/Level Block Translation")]
public class SBGameObjectMovementTranslationController : SBGameObjectMovementController {

    public Vector3 StartPosition, EndPosition;

    // Use this for initialization
    public override void WillStart() {
        if (StartPosition == Vector3.zero && EndPosition == Vector3.zero) {
            StartPosition = EndPosition = transform.localPosition;
            StartPosition.y--;
            EndPosition.y++;
            // A phase of half a period (1 s with Period 2) makes the raw percentage 0.5 at time 0,
            // the midpoint where the object already stood.
            PeriodPercentageStart = 0.5f;
            Period = 2f;
            EaseType = SBEaseType.EaseInOutSine;
        }
    }

    public override void UpdateToPercentage(float percentage) {
        transform.localPosition = LocalPositionForPercentage(percentage);
    }

	private Vector3 LocalPositionForPercentage(float percentage) {
		//local position from starting to ending
		Vector3 posChange = EndPosition - StartPosition;
		// Not clamped: a percentage outside 0..1 extrapolates past the ends.
		return StartPosition + new Vector3(posChange.x * percentage, posChange.y * percentage, posChange.z * percentage);
	}

	void OnDrawGizmosSelected() {
		Vector3[] points = new Vector3[]{StartPosition, EndPosition};
		
		Gizmos.color = GizmoLineColor();
		Gizmos.DrawLine(GizmoTransformLocalPoint(StartPosition), GizmoTransformLocalPoint(EndPosition));

		for (int i = 0; i < points.Length; i++) {
			Gizmos.color = GizmoPointColor(i == 0);
			Gizmos.DrawSphere(GizmoTransformLocalPoint(points[i]), GizmoPointSize(i == 0));
		}
	}

	public override Vector3 CurrentOffset() {
		// The offset is measured from the midpoint of the segment.
		return transform.localPosition - LocalPositionForPercentage(0.5f);
	}

	public override void ShiftPositionsBy (Vector3 posShift) {
		StartPosition += posShift;
		EndPosition += posShift;
	}


    [ContextMenu("Set to X Axis")]
    public void SetToXAxis() {
        FlipToAxisIndex(0);
    }                   

    [ContextMenu("Set to Y Axis")]
    public void SetToYAxis() {
        FlipToAxisIndex(1);
    }

    [ContextMenu("Set to Z Axis")]
    public void SetToZAxis() {
        FlipToAxisIndex(2);
    }

    public override void SetLocalToNone()
    {
        // A zero-length segment at the current position keeps the object still.
        EndPosition = StartPosition = transform.localPosition;
    }

    [ContextMenu("Shift to Local")]
    public void ShiftToLocalPosition() {
        CenterTranslationOnLocalPosition(transform.localPosition);
    }

    public void CenterTranslationOnLocalPosition(Vector3 localPos) {
        // Moves the segment so its midpoint lands on localPos while keeping its length and
        // direction; start (0,0,0), end (2,0,0) and localPos (5,0,0) give (4,0,0) and (6,0,0).
        Vector3 averagePoint = (EndPosition + StartPosition) / 2f;

        Vector3 sDiff = StartPosition - averagePoint;
        Vector3 eDiff = EndPosition - averagePoint;

        StartPosition = localPos + sDiff;
        EndPosition = localPos + eDiff;
    }

	private void FlipToAxisIndex(int axisIndex) {
        // Keeps the midpoint and length but lays the segment along one axis with the start on the
        // negative side; start (0,0,0), end (0,4,0) on X gives (-2,2,0) and (2,2,0).
        float range = Vector3.Distance(StartPosition, EndPosition);
        Vector3 averagePoint = (StartPosition + EndPosition) / 2f;
        Vector3 halfRangeVec = Vector3.zero;
        halfRangeVec[axisIndex] = range / 2f;
        StartPosition = averagePoint - halfRangeVec;
        EndPosition = averagePoint + halfRangeVec;
    }

    public override void ShiftToNewPositionRotation(Vector3 localPos, Quaternion localRot) {
        CenterTranslationOnLocalPosition(localPos);
    }

    public override void ShiftBasedOnOtherDynamic(SBGameObjectMovementController otherMovementController) {
        // An exact type match, so subclasses of the translation controller take the warning branch
        // as well.
        if (otherMovementController.GetType() == typeof(SBGameObjectMovementTranslationController)) {
            SBGameObjectMovementTranslationController otherTranslationController = (SBGameObjectMovementTranslationController)otherMovementController;
            Vector3 keepLocalPos = transform.localPosition;
            // The other controller's endpoints are re-expressed in this object's local space, then
            // the copy is recentred on the position captured above.
            StartPosition = SFUnityTransformUtilities.LocalPositionInTransformEqualToLocalPositionInOtherTransform(otherMovementController.transform, otherTranslationController.StartPosition, transform);
            EndPosition = SFUnityTransformUtilities.LocalPositionInTransformEqualToLocalPositionInOtherTransform(otherMovementController.transform, otherTranslationController.EndPosition, transform);
            CenterTranslationOnLocalPosition(keepLocalPos);
        }
        else {
            Debug.LogWarning("wrong dynamic type!!");
        }
    }
}
