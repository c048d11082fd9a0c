/// <summary>
/// Bundles what a level-set run needs: the level set, plus an optional warp target with its
/// challenge, optional startup state and optional quick-play options. Its read-only properties
/// return None, null or 0 when the optional parts are absent.
/// </summary>
public class SBLevelSetGameplayStateModel : SBModelObject
{
	public SBLevelSetModel LevelSetModel;
	public SBWarpToGalaxySystemInfoModel WarpToInfo;
	public SBLevelSetGameplayStartupState StartupState;

	public SBMenuQuickPlayOptions QuickPlayOptions;
	/// <summary>
	/// Quick play is signalled only by the options being present.
	/// </summary>
	public bool IsMenuQuickPlay { get { return QuickPlayOptions != null; } }

	public SBSkyboxType SkyboxType { get { return LevelSetModel.SkyboxType; } }

	public SBGalaxyLocationChallengeModel ChallengeModel { get { return WarpToInfo != null ? WarpToInfo.ChallengeModel : null; } }
	public SBLocationChallengeType ChallengeType 
		{ get { return ChallengeModel != null ? ChallengeModel.ChallengeType : SBLocationChallengeType.None; } }

	public SBGalaxyLocationType GalaxyLocationType 
		{ get { return WarpToInfo != null ? WarpToInfo.SystemModel.SystemLocationType : SBGalaxyLocationType.None; } }

	public int StartLevel { get { return StartupState != null ? StartupState.StartLevel : 0; } }

	public SBLevelSetGameplayStateModel (SBLevelSetModel levelSetModel)
	{
		LevelSetModel = levelSetModel;
	}
	
	public SBLevelSetGameplayStateModel (SBWarpToGalaxySystemInfoModel warpToInfo, SBLevelSetModel levelSetModel)
	{
		WarpToInfo = warpToInfo;
		LevelSetModel = levelSetModel;
	}
	
	public SBLevelSetGameplayStateModel (SBWarpToGalaxySystemInfoModel warpToInfo, SBLevelSetModel levelSetModel, SBLevelSetGameplayStartupState startUpState)
	{
		WarpToInfo = warpToInfo;
		LevelSetModel = levelSetModel;
		StartupState = startUpState;
	}
	
	// really should get moved out of model
	public void ValidateStartupState()
	{
		// Without a startup state nothing is checked, and StartLevel reads 0.
		if (StartupState != null)
		{
			if (StartupState.StartLevel < 0)
			{
				// 11 + -5 = 6	 (starts at end positively)
				StartupState.StartLevel = LevelSetModel.NumberOfLevels + StartupState.StartLevel;
			}
			
			// Anything still outside 0 to NumberOfLevels - 1 is logged and reset to 0. With 11
			// levels, -12 becomes -1 and 11 stays 11, and both end as 0.
			if (StartupState.StartLevel < 0 || StartupState.StartLevel >= LevelSetModel.NumberOfLevels)
			{
				UnityEngine.Debug.LogError("gameplayStateModel.StartupState.StartLevel is out of bounds, setting to 0, was: " 
				           + StartupState.StartLevel + " of num levels: " + LevelSetModel.NumberOfLevels);
				StartupState.StartLevel = 0;
			}
		}
	}
}
