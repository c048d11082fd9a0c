/*
 * Drives a looping, eased 0..1 progress value from an external clock and hands it to a subclass
 * that turns it into a pose. Start applies a default period, lets the subclass set its own
 * defaults through WillStart, then runs Update once so the pose is set before the first frame.
 * Each Update maps the clock onto one iteration by LoopType and RepeatDelay, then applies EaseType
 * and optional subdivision stepping, and passes the result to UpdateToPercentage.
 */
using System;
using UnityEngine;

public abstract class SBGameObjectMovementController : MonoBehaviour {

    /// <summary>
    /// Seconds for one pass from 0 to 1; zero makes Update do nothing, and Start replaces it with
    /// 1.
    /// </summary>
    public float Period;
	/// <summary>
	/// Fraction of Period added to the clock as a phase offset; 0.5 with Period 2 starts one second
	/// in.
	/// </summary>
	public float PeriodPercentageStart;
	/// <summary>
	/// Seconds the value holds at its end after each pass, or after each full ping-pong cycle when
	/// RepeatDelayEveryIteration is false.
	/// </summary>
	public float RepeatDelay;
    public bool RepeatDelayEveryIteration;
	public SBLoopType LoopType;
	public SBEaseType EaseType;

	/// <summary>
	/// Number of equal steps the eased percentage is cut into; below 1 turns the stepping off.
	/// </summary>
	public int SubDivisionsCount;
	public SBEaseType SubDivisionEaseType;
	/// <summary>
	/// Fraction of each subdivision spent holding still, split evenly between its start and its
	/// end.
	/// </summary>
	[Range(0f, 0.95f)]
	public float SubDivisionPerSegmentPercentageDelay;

	public SBBaseTimeValueMethod BaseTimeValueMethod {get; set;}
	
	public void Start () 
	{
		// The default period also sets the easing, and it runs before WillStart so subclass
		// defaults can override it.
		if (Period == 0f) {
			Period = 1f;
			EaseType = SBEaseType.EaseInOutSine;
		}
        WillStart();
        Update();
	}

	public void Update () 
	{
		// Prevents the divisions by Period below.
		if (Period == 0f) {
			return;
		}
		float percentage;
		int iterationsPassed;
		bool inReverse = false;
		float currentTime = TimeValue() + Period * PeriodPercentageStart;
        if (RepeatDelayEveryIteration || LoopType == SBLoopType.None) {
            float timePerIteration = Period + RepeatDelay;
            float iterationJustTime = currentTime / timePerIteration;
            iterationsPassed = (int)iterationJustTime;
            percentage = iterationJustTime - iterationsPassed;
            // Odd iterations are the return leg, which only matters when LoopType is PingPong.
            inReverse = (iterationsPassed % 2 == 1);
            //only occur during the end portion
            percentage *= 1f + RepeatDelay / Period;
            if (percentage > 1f) {
                percentage = 1f;
            }
        }
        else {
            // One cycle holds a forward half and a reverse half, 2 * Period + RepeatDelay seconds
            // in all.
            float timePerIteration = (Period + RepeatDelay / 2f) * 2f;
            float iterationJustTime = currentTime / timePerIteration;
            iterationsPassed = (int)iterationJustTime;
            percentage = iterationJustTime - iterationsPassed;
            //first get it to between 1.0f and (1 + repeat delay / 2 / Period)
            percentage *= 1f + RepeatDelay / 2f / Period;
            if (percentage > 1f) {
                percentage = 1f;
            }
            inReverse = false;

            // With Period 2 and RepeatDelay 2 the 6 s cycle maps 0-2 s forward to 0..1, 2-4 s to
            // 0..1 flagged reverse, and 4-6 s stays clamped at the end of the reverse half.
            if (percentage < 0.5f)
            {
                percentage *= 2f;
            }
            else
            {
                inReverse = true;
                percentage = (percentage - 0.5f) * 2f;
            }
        }

		if (LoopType == SBLoopType.PingPong) {
			if (inReverse) {
				percentage = 1f - percentage;
			}
		} else if (LoopType == SBLoopType.None && iterationsPassed >= 1) {
			percentage = 1f;
		}

		percentage = EasedPercentageForValueAndType(percentage, EaseType);

		percentage = PercentageAdjustedForSubDivisions(percentage);

		UpdateToPercentage(percentage);
	}

	/// <summary>
	/// Turns the eased value into a staircase: it finds which of SubDivisionsCount equal segments
	/// the value falls in and re-eases the position within that segment with SubDivisionEaseType.
	/// </summary>
	private float PercentageAdjustedForSubDivisions(float percentageIn) {
		if (SubDivisionsCount < 1) {
			return percentageIn;
		}
		float subDivisionSize = (1f / SubDivisionsCount);
		// Min keeps an input of exactly 1 in the last segment instead of an index past it.
		int subDivisionIndex = Mathf.Min((int)(percentageIn / subDivisionSize), SubDivisionsCount - 1);
		float startPercentageOfSubDivisionIndex = percentageIn - subDivisionIndex * subDivisionSize;
		float percentageWithinSubDivision = startPercentageOfSubDivisionIndex / subDivisionSize; //start at 0 and end at 1
		float percentageOfStartOfSubDivision = percentageIn - startPercentageOfSubDivisionIndex;

		// Holds the first and last delay/2 of each segment still and stretches the middle back to
		// 0..1; with 4 segments, delay 0.5 and input 0.4, index is 1, 0.6 becomes (0.6 - 0.25) /
		// 0.5 = 0.7, and the result is 0.25 plus eased 0.7 times 0.25.
		if (SubDivisionPerSegmentPercentageDelay > 0f && SubDivisionPerSegmentPercentageDelay < 1f) {
			if (percentageWithinSubDivision < SubDivisionPerSegmentPercentageDelay / 2f) {
				percentageWithinSubDivision = 0f;
			}
			else if (percentageWithinSubDivision > 1f - SubDivisionPerSegmentPercentageDelay / 2f) {
				percentageWithinSubDivision = 1f;
			}
			else {
				percentageWithinSubDivision -= SubDivisionPerSegmentPercentageDelay / 2f;
				percentageWithinSubDivision = Mathf.Clamp01(percentageWithinSubDivision / (1f - SubDivisionPerSegmentPercentageDelay));
			}
		}

		float resultingPercentage = percentageOfStartOfSubDivision + SFAnimatedValue.EasedPercentageForValueAndType(percentageWithinSubDivision, SubDivisionEaseType) * subDivisionSize;
		return resultingPercentage;
	}

	/// <summary>
	/// Without a BaseTimeValueMethod the clock reads 0, so the object sits at its
	/// PeriodPercentageStart phase.
	/// </summary>
	protected float TimeValue() {
		if (BaseTimeValueMethod != null) {
            return BaseTimeValueMethod();
		}
		return 0f;
	}

	public float EasedPercentageForValueAndType(float percentage, SBEaseType easeType) {
		return SFAnimatedValue.EasedPercentageForValueAndType(percentage, easeType);
	}



    public virtual void ShiftToNewPositionRotation(Vector3 localPos, Quaternion localRot) { }
    public virtual void ShiftBasedOnOtherDynamic(SBGameObjectMovementController otherDynamicController) { }
    public virtual void FlipOverAxis(SBAxisType axisType) { }

    [ContextMenu("Reset Local To None")]
    public virtual void SetLocalToNone() { }

    //implement functions in child classes
    public abstract void WillStart ();
    public abstract void UpdateToPercentage(float percentage);
    public abstract Vector3 CurrentOffset();
    public abstract void ShiftPositionsBy(Vector3 posShift);

    protected Color GizmoLineColor() {
        return Color.cyan;
    }

    protected Color GizmoPointColor(bool forStartPoint) {
        Color returnColor = (forStartPoint) ? (Color.red + Color.yellow) / 2f : Color.yellow;
        return returnColor;
    }

    protected float GizmoPointSize(bool forStartPoint) {
        return (forStartPoint) ? 0.15f : 0.085f;
    }

    /// <summary>
    /// Gizmos draw in world space while subclasses store positions in the parent's local space;
    /// without a parent the two coincide.
    /// </summary>
    protected Vector3 GizmoTransformLocalPoint(Vector3 localPoint) {
        if (transform.parent == null) {
            return localPoint;
        }
        return transform.parent.TransformPoint(localPoint);
    }

}
