/*
 * Describes motion along a list of points given as offsets from the object's position. The path
 * can be closed back to the first point and smoothed, and an ease applies inside each segment on
 * top of the overall ease from the inherited timing.
 */
using UnityEngine; 
using System.Collections.Generic;

public class SBGameplayObjectPathModel : SBGameplayObjectDynamicModel
{
	public SBGameplayObjectPathModel ()
	{
	}

	/// <summary>
	/// Uses the parameterless base constructor, so the period, start offset and delays keep their
	/// defaults. Only loop and ease are set here, and smoothing is always turned on.
	/// </summary>
	public SBGameplayObjectPathModel (Vector3[] pointsRelative, bool connectToBeginning, SBEaseType perSegmentEaseType)
	{
		LoopType = SBLoopType.Repeat;
		EaseType = SBEaseType.Linear;
		PointsRelative = pointsRelative;
		ConnectToBeginning = connectToBeginning;
		SmoothPath = true;
		PerSegmentEaseType = perSegmentEaseType;
	}

	public SBGameplayObjectPathModel (float period, float periodPercentageStart, float repeatDelay, bool repeatDelayEveryIteration,
	                                  SBLoopType loopType, SBEaseType easeType,
	                                  Vector3[] pointsRelative, bool connectToBeginning, bool smoothPath, SBEaseType perSegmentEaseType)
		: base(period, periodPercentageStart, repeatDelay, repeatDelayEveryIteration, loopType, easeType)
	{
		PointsRelative = pointsRelative;
		ConnectToBeginning = connectToBeginning;
		SmoothPath = smoothPath;
		PerSegmentEaseType = perSegmentEaseType;
	}

	public SBGameplayObjectPathModel (float period, float periodPercentageStart, float repeatDelay, bool repeatDelayEveryIteration,
	                                  SBLoopType loopType, SBEaseType easeType,
	                                  int subDivisionsCount, SBEaseType subDivisionEaseType, float subDivisionPerSegmentPercentageDelay,
	                                  Vector3[] pointsRelative, bool connectToBeginning, bool smoothPath, SBEaseType perSegmentEaseType)
		: base(period, periodPercentageStart, repeatDelay, repeatDelayEveryIteration, loopType, easeType,
		       subDivisionsCount, subDivisionEaseType, subDivisionPerSegmentPercentageDelay)
	{
		PointsRelative = pointsRelative;
		ConnectToBeginning = connectToBeginning;
		SmoothPath = smoothPath;
		PerSegmentEaseType = perSegmentEaseType;
	}
	
	// offsets from the object's position
	public Vector3[] PointsRelative { get; set; }
	public bool ConnectToBeginning { get; set; }
	public bool SmoothPath { get; set; }
	public SBEaseType PerSegmentEaseType { get; set; }
	
	public override string DataRepresentationString()
	{
		// The arguments follow the thirteen-argument constructor: timing, then the points, the two
		// flags and the per-segment ease.
		return "new SBGameplayObjectPathModel(" +
			TimingDataRepresentationString() + ", " +
			SFDebug.StringForVector3Array(PointsRelative) + ", " +
			SFDebug.StringForBool(ConnectToBeginning) + ", " +
			SFDebug.StringForBool(SmoothPath) + ", " +
			"SBEaseType." + PerSegmentEaseType + ")";
	}
	
	public override void ScalePositionAndSizeBy(float scalar)
	{
		// Multiplies each point in place, and PointsRelative must not be null here. The array is
		// the same one the model was given, so anything else holding that array sees the scaled
		// points. Scalar 0.5 turns (0.2, 0, 0.4) into (0.1, 0, 0.2).
		for (int i = 0; i < PointsRelative.Length; i++)
		{
			PointsRelative[i] *= scalar;
		}
	}
}
