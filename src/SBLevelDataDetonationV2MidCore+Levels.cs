using UnityEngine;

public partial class SBLevelDataDetonationV2MidCore
{
	// Placeholder: the midcore levels are missing, so the set starts from the casual detonation
	// levels; LevelSetData then raises their hit points and the ball speed.
	private static SBLevelSetModel RawLevelSetData()
	{
		SBLevelSetModel levelSetModel = SBLevelDataDetonationV2Casual.LevelSetData();
		levelSetModel.LevelBuilderIdString = "DetonationSetV2MidCore";
		return levelSetModel;
	}
}
