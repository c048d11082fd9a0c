using UnityEngine;

// Placeholder: the second intro set's own levels are missing. Its sixteen levels are the generic
// progression of the test sets (index 0 the big circles, 3 the easy circles, 15 a sixteen-block grid).
public class SBLevelDataSecondIntroSet
{
	public static SBLevelSetModel LevelSetData()
	{
		SBLevelSetModel levelSetModel = SBLevelDataTestSets.GenericProgressionModel(16, 1);
		levelSetModel.LevelBuilderIdString = "SecondIntroSet";
		return levelSetModel;
	}
}
