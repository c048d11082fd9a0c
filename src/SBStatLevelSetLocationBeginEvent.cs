/*
 * A location-details event for a beginning; its alreadyCompletedIn argument becomes the base's
 * repeatedPlay.
 */
using UnityEngine;

public class SBStatLevelSetLocationBeginEvent : SBStatLevelSetLocationDetailsEvent {

	public SBStatLevelSetLocationBeginEvent( SBGalaxyLocationType levelSetIn, SBLocationChallengeType challengeTypeIn, bool alreadyCompletedIn )
		: base( levelSetIn, challengeTypeIn, alreadyCompletedIn )
	{
	}
}
