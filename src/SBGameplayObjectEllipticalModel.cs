/*
 * Describes an elliptical orbit in which the object circles a center offset from its own position,
 * with separate radii for width and depth. The inherited timing sets how long one lap takes and
 * where in the lap the motion starts.
 */
using UnityEngine; 
using System.Collections.Generic;
using System.Globalization;

public class SBGameplayObjectEllipticalModel : SBGameplayObjectDynamicModel
{
	public SBGameplayObjectEllipticalModel ()
	{
	}

	/// <summary>
	/// Fixed timing: no repeat delay, no delay on each iteration, a Repeat loop and Linear ease, so
	/// the orbit runs at constant speed without pausing, and sub-divisions stay at zero.
	/// </summary>
	public SBGameplayObjectEllipticalModel (float relativeWidthRadius, float relativeDepthRadius, Vector3 relativeCenterPosition, float period, float periodPercentageStart)
		: base(period, periodPercentageStart, 0f, false, SBLoopType.Repeat, SBEaseType.Linear)
	{
		RelativeWidthRadius = relativeWidthRadius;
		RelativeDepthRadius = relativeDepthRadius;
		RelativeCenterPosition = relativeCenterPosition;
	}

	public SBGameplayObjectEllipticalModel (float period, float periodPercentageStart, float repeatDelay, bool repeatDelayEveryIteration,
	                                        SBLoopType loopType, SBEaseType easeType,
	                                        float relativeWidthRadius, float relativeDepthRadius, Vector3 relativeCenterPosition)
		: base(period, periodPercentageStart, repeatDelay, repeatDelayEveryIteration, loopType, easeType)
	{
		RelativeWidthRadius = relativeWidthRadius;
		RelativeDepthRadius = relativeDepthRadius;
		RelativeCenterPosition = relativeCenterPosition;
	}

	public SBGameplayObjectEllipticalModel (float period, float periodPercentageStart, float repeatDelay, bool repeatDelayEveryIteration,
	                                        SBLoopType loopType, SBEaseType easeType,
	                                        int subDivisionsCount, SBEaseType subDivisionEaseType, float subDivisionPerSegmentPercentageDelay,
	                                        float relativeWidthRadius, float relativeDepthRadius, Vector3 relativeCenterPosition)
		: base(period, periodPercentageStart, repeatDelay, repeatDelayEveryIteration, loopType, easeType,
		       subDivisionsCount, subDivisionEaseType, subDivisionPerSegmentPercentageDelay)
	{
		RelativeWidthRadius = relativeWidthRadius;
		RelativeDepthRadius = relativeDepthRadius;
		RelativeCenterPosition = relativeCenterPosition;
	}
	
	public float RelativeWidthRadius { get; set; }
	public float RelativeDepthRadius { get; set; }
	// offset from the object's position
	public Vector3 RelativeCenterPosition { get; set; }
	
	public override string DataRepresentationString()
	{
		// Writes the timing, then both radii, then the center, which is the argument order of the
		// twelve-argument constructor, so the emitted text is a call to that constructor.
		return "new SBGameplayObjectEllipticalModel(" +
			TimingDataRepresentationString() + ", " +
			RelativeWidthRadius.ToString(CultureInfo.InvariantCulture) + "f, " +
			RelativeDepthRadius.ToString(CultureInfo.InvariantCulture) + "f, " +
			SFDebug.StringForVector3(RelativeCenterPosition) + ")";
	}
	
	public override void ScalePositionAndSizeBy(float scalar)
	{
		// Only the geometry is scaled and the period is left as it is, so a larger orbit covers
		// more distance per second. For scalar 2, radii 0.2 and 0.1 become 0.4 and 0.2, and a
		// center of (0, 0, 0.1) becomes (0, 0, 0.2).
		RelativeWidthRadius *= scalar;
		RelativeDepthRadius *= scalar;
		RelativeCenterPosition *= scalar;
	}
}
