using UnityEngine;
using System.Collections.Generic;

public partial class SBLevelDataSixthSet : MonoBehaviour
{
	// Placeholder: the sixth system's levels are missing. It plays the redirect test levels and the
	// gravity well levels, each block with one more hit point.
	public static SBLevelSetModel LevelSetData()
	{
		SBLevelSetModel levelSetModel = SBLevelDataRedirectIntroSet.LevelSetData();
		levelSetModel.LevelBuilderIdString = "SixthSet";
		levelSetModel.LevelModels.AddRange(SBLevelDataFifthSet.LevelSetData().LevelModels);
		
		for (int i = 0; i < levelSetModel.NumberOfLevels; i++)
		{
			levelSetModel.LevelModels[i].IncreaseAllBlockHitpointsBy(1f);
		}
		
		return levelSetModel;
	}
}
