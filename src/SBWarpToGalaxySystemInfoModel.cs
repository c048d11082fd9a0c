/*
 * Pairs a galaxy map system with an optional challenge for a warp. Both are set once in the
 * constructor, and ChallengeType reports None when there is no challenge.
 */
using UnityEngine; 

public class SBWarpToGalaxySystemInfoModel : SBModelObject
{
	public SBWarpToGalaxySystemInfoModel (SBGalaxyMapSystemModel systemModel, 
	                                      SBGalaxyLocationChallengeModel challengeModel)
	{
		SystemModel = systemModel;
		ChallengeModel = challengeModel;
	}

	public SBGalaxyMapSystemModel SystemModel { get; private set; }
	public SBGalaxyLocationChallengeModel ChallengeModel { get; private set; }

	public SBLocationChallengeType ChallengeType { get { return ChallengeModel != null ? ChallengeModel.ChallengeType : SBLocationChallengeType.None; } }
}
