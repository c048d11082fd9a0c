using UnityEngine;

// Placeholder: the third boss has no level data. Its location plays the intro boss's fight.
public class SBLevelDataThirdBossSet
{
	public static SBLevelSetModel LevelSetData(bool challengeMode)
	{
		SBLevelSetModel levelSetModel = SBLevelDataIntroBossSet.LevelSetData(challengeMode);
		levelSetModel.LevelBuilderIdString = "ThirdBossSet";
		return levelSetModel;
	}
}
