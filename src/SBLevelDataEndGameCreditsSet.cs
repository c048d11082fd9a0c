using UnityEngine;

// The credits location: one empty level, with the game completion story and the credits on the
// transition to it, a standard path's length for each three of them.
public class SBLevelDataEndGameCreditsSet
{
	public static SBLevelSetModel LevelSetData()
	{
		SBLevelSetModel levelSetModel = new SBLevelSetModel();
		levelSetModel.LevelBuilderIdString = "EndGameCredits";
		levelSetModel.LevelModels.Add(new SBLevelModel(8.25f, 10f));

		string[] credits = SBLevelStoryDataController.LocationStoryTextForLocationSetup(SBGalaxyLocationType.EndGameCredits, 0, null);
		SBLevelPathStaticTransitionModel levelPathModel = new SBLevelPathStaticTransitionModel();
		levelPathModel.SectionModels.Add(new SBPathTransitionStraightSectionModel(SBLevelPathStaticTransitionModel.kStandardPathLength * credits.Length / 3f, 0f, SBEaseType.EaseInOutSine));
		levelPathModel.AddMainTextPathItems(credits);
		levelSetModel.LevelPathTransitions.Add(levelPathModel);
		return levelSetModel;
	}
}
