/*
 * Describes a rotation about an axis, sweeping from a start angle to an end angle from a stored
 * starting local rotation. The short constructors choose the timing for two cases: a spin that
 * repeats linearly, and a swing that reverses with sine easing. The overload that takes
 * SBGameplayObjectLoopDelayType turns it into the integer sub-division count.
 */
using UnityEngine; 
using System.Collections.Generic;
using System.Globalization;

public class SBGameplayObjectRotationModel : SBGameplayObjectDynamicModel
{
	/// <summary>
	/// Starts with the +Y axis, and the sweep angles stay at zero until they are set.
	/// </summary>
	public SBGameplayObjectRotationModel ()
	{
		RotationAxis = Vector3.up;
		StartLocalRotation = SFMath.Vector3Null();
	}

	// a full turn at degreesPerSecond, negative turns the other way
	public SBGameplayObjectRotationModel (float degreesPerSecond, Vector3 rotationAxis)
		: base(360f / Mathf.Abs(degreesPerSecond), 0f, 0f, false, SBLoopType.Repeat, SBEaseType.Linear)
	{
		RotationAxis = rotationAxis;
		StartLocalRotation = SFMath.Vector3Null();
		SweepAngleStart = 0f;
		// The period is 360 divided by the size of the speed, and the direction goes into the end
		// angle. A speed of 90 gives a 4-second period sweeping 0 to 360, and -90 gives 4 seconds
		// sweeping 0 to -360. A speed of 0 divides to an infinite period.
		SweepAngleEnd = Mathf.Sign(degreesPerSecond) * 360f;
	}

	// swings between the two angles and back
	public SBGameplayObjectRotationModel (float period, Vector3 rotationAxis, float sweepAngleStart, float sweepAngleEnd)
		: base(period, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine)
	{
		RotationAxis = rotationAxis;
		StartLocalRotation = SFMath.Vector3Null();
		SweepAngleStart = sweepAngleStart;
		SweepAngleEnd = sweepAngleEnd;
	}

	public SBGameplayObjectRotationModel (float period, float periodPercentageStart, float repeatDelay, bool repeatDelayEveryIteration,
	                                      SBLoopType loopType, SBEaseType easeType,
	                                      Vector3 rotationAxis, Vector3 startLocalRotation, float sweepAngleStart, float sweepAngleEnd)
		: base(period, periodPercentageStart, repeatDelay, repeatDelayEveryIteration, loopType, easeType)
	{
		RotationAxis = rotationAxis;
		StartLocalRotation = startLocalRotation;
		SweepAngleStart = sweepAngleStart;
		SweepAngleEnd = sweepAngleEnd;
	}

	public SBGameplayObjectRotationModel (float period, float periodPercentageStart, float repeatDelay, bool repeatDelayEveryIteration,
	                                      SBLoopType loopType, SBEaseType easeType,
	                                      int subDivisionsCount, SBEaseType subDivisionEaseType, float subDivisionPerSegmentPercentageDelay,
	                                      Vector3 rotationAxis, Vector3 startLocalRotation, float sweepAngleStart, float sweepAngleEnd)
		: base(period, periodPercentageStart, repeatDelay, repeatDelayEveryIteration, loopType, easeType,
		       subDivisionsCount, subDivisionEaseType, subDivisionPerSegmentPercentageDelay)
	{
		RotationAxis = rotationAxis;
		StartLocalRotation = startLocalRotation;
		SweepAngleStart = sweepAngleStart;
		SweepAngleEnd = sweepAngleEnd;
	}

	/// <summary>
	/// Casts the delay type to its integer value for the sub-division count: DelayNONE gives 0 and
	/// DelayFIXED gives 1. Every other argument passes through unchanged.
	/// </summary>
	public SBGameplayObjectRotationModel (float period, float periodPercentageStart, float repeatDelay, bool repeatDelayEveryIteration,
	                                      SBLoopType loopType, SBEaseType easeType,
	                                      SBGameplayObjectLoopDelayType loopDelayType, SBEaseType subDivisionEaseType, float subDivisionPerSegmentPercentageDelay,
	                                      Vector3 rotationAxis, Vector3 startLocalRotation, float sweepAngleStart, float sweepAngleEnd)
		: this(period, periodPercentageStart, repeatDelay, repeatDelayEveryIteration, loopType, easeType,
		       (int)loopDelayType, subDivisionEaseType, subDivisionPerSegmentPercentageDelay,
		       rotationAxis, startLocalRotation, sweepAngleStart, sweepAngleEnd)
	{
	}
	
	public Vector3 RotationAxis { get; set; }
	public float SweepAngleStart { get; set; }
	public float SweepAngleEnd { get; set; }
	public Vector3 StartLocalRotation { get; set; }

	public void SetRotationAxisFromAxisDirection(SBAxisDirectionType axisDirection)
	{
		// Replaces only the axis with the vector SBTypes maps the direction to, and leaves the
		// sweep angles as they were.
		RotationAxis = SBTypes.VectorForAxisDirection(axisDirection);
	}
	
	public override string DataRepresentationString()
	{
		// Matches the thirteen-argument integer overload. The sub-division count is written as a
		// plain integer, so the emitted call binds to that overload and not to the loop-delay one.
		return "new SBGameplayObjectRotationModel(" +
			TimingDataRepresentationString() + ", " +
			SFDebug.StringForVector3(RotationAxis) + ", " +
			SFDebug.StringForVector3(StartLocalRotation) + ", " +
			SweepAngleStart.ToString(CultureInfo.InvariantCulture) + "f, " +
			SweepAngleEnd.ToString(CultureInfo.InvariantCulture) + "f)";
	}
	
	/// <summary>
	/// A rotation holds only an axis, angles and a starting rotation, none of which is a position
	/// or a size, so scaling leaves it unchanged.
	/// </summary>
	public override void ScalePositionAndSizeBy(float scalar)
	{
	}
}
