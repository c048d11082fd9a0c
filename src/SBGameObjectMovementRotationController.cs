/*
 * Rotates the object about one local axis, adding an angle to a stored base rotation. The angle
 * sweeps linearly from SweepAngleStart to SweepAngleEnd as the base controller's percentage goes
 * from 0 to 1. It moves no positions, so the offset and shift hooks do nothing, while the
 * new-rotation hook replaces the base rotation.
 */
using UnityEngine;

[AddComponentMenu("SuperBall LevelBuilder/Level Block Rotation")]
public class SBGameObjectMovementRotationController : SBGameObjectMovementController {
    public float SweepAngleStart, SweepAngleEnd;
	//local rotation sweep angle
    public Vector3 StartLocalRotation;
    public SBAxisDirectionType RotationAxis = SBAxisDirectionType.Up;
    
	public override void WillStart() {
        //if there is no rotation defined then make it rotate 360 degrees about a local Y axis
        if (SweepAngleStart == 0f && SweepAngleEnd == 0f) {
            SweepAngleEnd = 360f;
			LoopType = SBLoopType.Repeat;
			Period = 4f;
			EaseType = SBEaseType.Linear;
        }
        // A base rotation equal to SFMath.Vector3Null() is taken as unset and replaced by the
        // current local Euler angles.
        if (StartLocalRotation == SFMath.Vector3Null()) {
            StartLocalRotation = transform.localEulerAngles;
        }
    }

    public void SetRotationAxisFromVector(Vector3 rotationAxisVec) {
        // Matches only the six unit axes; any other vector trips the assert and falls back to Up.
        if (rotationAxisVec == Vector3.up) {
            RotationAxis = SBAxisDirectionType.Up;
        }
        else if (rotationAxisVec == Vector3.down) {
            RotationAxis = SBAxisDirectionType.Down;
        }
        else if (rotationAxisVec == Vector3.right) {
            RotationAxis = SBAxisDirectionType.Right;
        }
        else if (rotationAxisVec == Vector3.left) {
            RotationAxis = SBAxisDirectionType.Left;
        }
        else if (rotationAxisVec == Vector3.forward) {
            RotationAxis = SBAxisDirectionType.Forwards;
        }
        else if (rotationAxisVec == Vector3.back) {
            RotationAxis = SBAxisDirectionType.Backwards;
        }
        else {
            SFDebug.Assert(false, "Vector " + rotationAxisVec + " is not supported");
            RotationAxis = SBAxisDirectionType.Up;
        }
    }

    public override void UpdateToPercentage(float percentage) {
        UpdateRotationToPercentage(percentage);
    }
    
    void UpdateRotationToPercentage(float percentage)
    {
        // Only one Euler component changes, and Down, Left and Backwards subtract the angle; a
        // sweep of 0 to 90 at 0.5 about Left lowers X by 45.
        Vector3 newRot = StartLocalRotation;
        float angle = AngleForPercentage(percentage);
        if (RotationAxis == SBAxisDirectionType.Up) {
            newRot.y += angle;
        }
        else if (RotationAxis == SBAxisDirectionType.Down) {
            newRot.y += -angle;
        }
        else if (RotationAxis == SBAxisDirectionType.Right) {
            newRot.x += angle;
        }
        else if (RotationAxis == SBAxisDirectionType.Left) {
            newRot.x += -angle;
        }
        else if (RotationAxis == SBAxisDirectionType.Forwards) {
            newRot.z += angle;
        }
        else if (RotationAxis == SBAxisDirectionType.Backwards) {
            newRot.z += -angle;
        }

        transform.localEulerAngles = newRot;
    }

    float AngleForPercentage(float percentage)
    {
        float sweepRange = SweepAngleEnd - SweepAngleStart;
        // Linear in percentage, so a 30 to 90 sweep at 0.25 gives 45 degrees; any easing has
        // already been applied by the base controller.
        return SweepAngleStart + sweepRange * percentage;
    }

	public override Vector3 CurrentOffset() {
		return Vector3.zero;
	}

    public override void ShiftPositionsBy (Vector3 posShift) {
	}

    public override void ShiftToNewPositionRotation(Vector3 localPos, Quaternion localRot) {
        // Only the rotation is adopted; localPos is not used.
        StartLocalRotation = localRot.eulerAngles;
        Debug.Log("local rot is " + localRot.eulerAngles);
    }

    public override void SetLocalToNone()
    {
        // Resets to a full turn from the current rotation, leaving Period, EaseType and LoopType
        // as they are.
        SweepAngleStart = 0f;
        SweepAngleEnd = 360f;
        StartLocalRotation = transform.localEulerAngles;
    }
}
