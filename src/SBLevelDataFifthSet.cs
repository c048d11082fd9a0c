using UnityEngine;

// Placeholder: the fifth system's levels are missing. It plays the three gravity well levels of
// the gravity test set, without that set's test boss.
public class SBLevelDataFifthSet
{
	public static SBLevelSetModel LevelSetData()
	{
		SBLevelSetModel levelSetModel = SBLevelDataGravityIntroSet.LevelSetData();
		levelSetModel.LevelBuilderIdString = "FifthSet";
		levelSetModel.LevelModels.RemoveRange(3, levelSetModel.NumberOfLevels - 3);
		return levelSetModel;
	}
}
