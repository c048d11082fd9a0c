/*
 * Holds the timing shared by every motion a gameplay object can have: period, start offset, repeat
 * delay, loop and ease types, and optional sub-division settings. Subclasses add the geometry of
 * the motion, and their constructors set this timing through the base constructors before filling
 * their own fields. Each subclass's DataRepresentationString emits C# source for a constructor
 * call, and TimingDataRepresentationString supplies its leading arguments.
 */
using UnityEngine; 
using System.Collections.Generic;
using System.Globalization;

public abstract class SBGameplayObjectDynamicModel : SBModelObject
{
	/// <summary>
	/// Leaves every property at its type default: zero period and delays, a false flag, default
	/// enum values and zero sub-divisions.
	/// </summary>
	protected SBGameplayObjectDynamicModel ()
	{
	}

	protected SBGameplayObjectDynamicModel (float period, float periodPercentageStart, float repeatDelay, bool repeatDelayEveryIteration,
	                                        SBLoopType loopType, SBEaseType easeType)
	{
		Period = period;
		PeriodPercentageStart = periodPercentageStart;
		RepeatDelay = repeatDelay;
		RepeatDelayEveryIteration = repeatDelayEveryIteration;
		LoopType = loopType;
		EaseType = easeType;
	}

	/// <summary>
	/// Runs the six-argument constructor first, so the timing is set before the sub-division
	/// fields; without these arguments those fields stay at zero and the default ease.
	/// </summary>
	protected SBGameplayObjectDynamicModel (float period, float periodPercentageStart, float repeatDelay, bool repeatDelayEveryIteration,
	                                        SBLoopType loopType, SBEaseType easeType,
	                                        int subDivisionsCount, SBEaseType subDivisionEaseType, float subDivisionPerSegmentPercentageDelay)
		: this(period, periodPercentageStart, repeatDelay, repeatDelayEveryIteration, loopType, easeType)
	{
		SubDivisionsCount = subDivisionsCount;
		SubDivisionEaseType = subDivisionEaseType;
		SubDivisionPerSegmentPercentageDelay = subDivisionPerSegmentPercentageDelay;
	}

	// seconds for one sweep from the beginning to the end
	public float Period { get; set; }
	public float PeriodPercentageStart { get; set; }
	public float RepeatDelay { get; set; }
	public bool RepeatDelayEveryIteration { get; set; }
	public SBLoopType LoopType { get; set; }
	public SBEaseType EaseType { get; set; }

	public int SubDivisionsCount { get; set; }
	public SBEaseType SubDivisionEaseType { get; set; }
	public float SubDivisionPerSegmentPercentageDelay { get; set; }

	public void SetLoopAndEaseType(SBLoopType loopType, SBEaseType easeType)
	{
		LoopType = loopType;
		EaseType = easeType;
	}

	public void SetDelayProperties(float repeatDelay, bool repeatDelayEveryIteration)
	{
		RepeatDelay = repeatDelay;
		RepeatDelayEveryIteration = repeatDelayEveryIteration;
	}

	public static string DataRepresentationStringForList(List<SBGameplayObjectDynamicModel> dynamicModels)
	{
		return SFDebug.StringForList("SBGameplayObjectDynamicModel", dynamicModels, model => model.DataRepresentationString());
	}

	// the arguments every dynamic model's constructor begins with
	protected string TimingDataRepresentationString()
	{
		// The order here must match the parameter order of the subclass constructors that take
		// sub-division arguments, because this text is pasted in as their leading arguments. A
		// period of 8 prints as "8f" and the enums print as qualified names such as
		// SBEaseType.Linear.
		return Period.ToString(CultureInfo.InvariantCulture) + "f, " +
			PeriodPercentageStart.ToString(CultureInfo.InvariantCulture) + "f, " +
			RepeatDelay.ToString(CultureInfo.InvariantCulture) + "f, " +
			SFDebug.StringForBool(RepeatDelayEveryIteration) + ", " +
			"SBLoopType." + LoopType + ", " +
			"SBEaseType." + EaseType + ", " +
			SubDivisionsCount + ", " +
			"SBEaseType." + SubDivisionEaseType + ", " +
			SubDivisionPerSegmentPercentageDelay + "f";
	}

	/********************
	 * ABSTRACT METHODS *
	 ********************/
	public abstract void ScalePositionAndSizeBy(float scalar);
	public abstract string DataRepresentationString();
}
