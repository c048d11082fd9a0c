/*
 * Describes a slide between two points given as offsets from the object's position. The short
 * constructors set up a sine-eased back-and-forth with no delay. The others take full timing,
 * optionally with sub-divisions, and the loop-delay overload passes its enum on as the integer
 * sub-division count.
 */
using UnityEngine; 
using System.Collections.Generic;

public class SBGameplayObjectTranslationModel : SBGameplayObjectDynamicModel
{
	public SBGameplayObjectTranslationModel ()
	{
	}

	// moves by the offset and back
	public SBGameplayObjectTranslationModel (Vector3 relativeOffset, float period)
		: this(Vector3.zero, relativeOffset, period)
	{
	}

	/// <summary>
	/// Fixed timing: AutoReverse with EaseInOutSine and no delay, so one period carries the object
	/// from begin to end and the next brings it back. The two-argument constructor arrives here
	/// with begin at zero, so an offset of (0, 0.1, 0) slides up by 0.1 and back.
	/// </summary>
	public SBGameplayObjectTranslationModel (Vector3 beginRelativePoint, Vector3 endRelativePoint, float period)
		: base(period, 0f, 0f, false, SBLoopType.AutoReverse, SBEaseType.EaseInOutSine)
	{
		BeginRelativePoint = beginRelativePoint;
		EndRelativePoint = endRelativePoint;
	}

	public SBGameplayObjectTranslationModel (float period, float periodPercentageStart, float repeatDelay, bool repeatDelayEveryIteration,
	                                         SBLoopType loopType, SBEaseType easeType,
	                                         Vector3 beginRelativePoint, Vector3 endRelativePoint)
		: base(period, periodPercentageStart, repeatDelay, repeatDelayEveryIteration, loopType, easeType)
	{
		BeginRelativePoint = beginRelativePoint;
		EndRelativePoint = endRelativePoint;
	}

	public SBGameplayObjectTranslationModel (float period, float periodPercentageStart, float repeatDelay, bool repeatDelayEveryIteration,
	                                         SBLoopType loopType, SBEaseType easeType,
	                                         int subDivisionsCount, SBEaseType subDivisionEaseType, float subDivisionPerSegmentPercentageDelay,
	                                         Vector3 beginRelativePoint, Vector3 endRelativePoint)
		: base(period, periodPercentageStart, repeatDelay, repeatDelayEveryIteration, loopType, easeType,
		       subDivisionsCount, subDivisionEaseType, subDivisionPerSegmentPercentageDelay)
	{
		BeginRelativePoint = beginRelativePoint;
		EndRelativePoint = endRelativePoint;
	}

	/// <summary>
	/// DelayNONE becomes a sub-division count of 0 and DelayFIXED a count of 1 before the call is
	/// forwarded.
	/// </summary>
	public SBGameplayObjectTranslationModel (float period, float periodPercentageStart, float repeatDelay, bool repeatDelayEveryIteration,
	                                         SBLoopType loopType, SBEaseType easeType,
	                                         SBGameplayObjectLoopDelayType loopDelayType, SBEaseType subDivisionEaseType, float subDivisionPerSegmentPercentageDelay,
	                                         Vector3 beginRelativePoint, Vector3 endRelativePoint)
		: this(period, periodPercentageStart, repeatDelay, repeatDelayEveryIteration, loopType, easeType,
		       (int)loopDelayType, subDivisionEaseType, subDivisionPerSegmentPercentageDelay,
		       beginRelativePoint, endRelativePoint)
	{
	}
	
	// offsets from the object's position, in relative field units
	public Vector3 BeginRelativePoint { get; set; }
	public Vector3 EndRelativePoint { get; set; }
	
	public override string DataRepresentationString()
	{
		// Writes the timing, then begin and end, matching the integer-count constructor with
		// sub-divisions.
		return "new SBGameplayObjectTranslationModel(" +
			TimingDataRepresentationString() + ", " +
			SFDebug.StringForVector3(BeginRelativePoint) + ", " +
			SFDebug.StringForVector3(EndRelativePoint) + ")";
	}
	
	public override void ScalePositionAndSizeBy(float scalar)
	{
		// Both ends scale about the object's position, so the slide keeps its direction and its
		// length grows by the scalar. With begin at zero and end at (0.2, 0, 0), scalar 1.5 moves
		// the end to (0.3, 0, 0).
		BeginRelativePoint *= scalar;
		EndRelativePoint *= scalar;
	}
}
