using UnityEngine;

// The credits location: its story texts ride the transition to one empty level.
public class SBLevelDataEndGameCreditsSet
{
	public static SBLevelSetModel LevelSetData()
	{
		SBLevelSetModel levelSetModel = new SBLevelSetModel();
		levelSetModel.LevelBuilderIdString = "EndGameCredits";
		levelSetModel.LevelModels.Add(new SBLevelModel(8.25f, 10f));
		return levelSetModel;
	}
}
