using UnityEngine;

// Placeholder: the final system's galaxy boss has no level data. Its one last challenge is the
// second boss's fight.
public class SBLevelDataFinalSet
{
	public static SBLevelSetModel LevelSetData()
	{
		SBLevelSetModel levelSetModel = SBLevelDataSecondBossSet.LevelSetData();
		levelSetModel.LevelBuilderIdString = "FinalSet";
		return levelSetModel;
	}
}
