/*
 * Holds a level set, its challenge type and whether this play is a repeat, all filled in by the
 * constructor.
 */
using UnityEngine;

public class SBStatLevelSetLocationDetailsEvent {

	public SBGalaxyLocationType levelSet;
	public SBLocationChallengeType challengeType;
	public bool repeatedPlay;

	public SBStatLevelSetLocationDetailsEvent( SBGalaxyLocationType levelSetIn, SBLocationChallengeType challengeTypeIn, bool repeatedPlayIn )
	{
		levelSet = levelSetIn;
		challengeType = challengeTypeIn;
		repeatedPlay = repeatedPlayIn;
	}
}
