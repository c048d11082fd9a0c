using UnityEngine;

public partial class SBLevelDataFourthMidcoreSet : MonoBehaviour
{
	// Placeholder: the fourth system's midcore levels are missing. It plays the casual levels with
	// more hit points, rising over the set, and a faster ball, as SBLevelDataDetonationV2MidCore does.
	public static SBLevelSetModel LevelSetData()
	{
		SBLevelSetModel levelSetModel = SBLevelDataFourthCasualSet.LevelSetData();
		levelSetModel.LevelBuilderIdString = "FourthMidcoreSet";
		
		int levelCount = levelSetModel.NumberOfLevels;
		for (int levelIndex = 0; levelIndex < levelCount; levelIndex++)
		{
			float t = SFMath.PercentageOfValueBetweenValues(levelIndex, 0, levelCount, true);
			levelSetModel.LevelModels[levelIndex].IncreaseAllBlockHitpointsBy(Mathf.Lerp(0.5f, 1.5f, t));
		}
		
		levelSetModel.BallSpeedScalar = 1.15f;
		
		return levelSetModel;
	}
}
