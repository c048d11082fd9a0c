using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The galaxy map's graph, built once: one system model per location type, linked forward and
/// rearward, and the galaxy that holds them. The same location type always gives the same model.
/// The main game runs from the main menu through the intro, then along a medium (casual) and a
/// hard (midcore) path that meet again at the fifth system, on to the final system.
/// </summary>
public class SBUniverseMapModel : SBModelObject
{
	private SBGalaxyMapSystemModel[] systemModels;

	public List<SBGalaxyMapModel> Galaxies { get; private set; }

	public SBUniverseMapModel()
	{
		systemModels = new SBGalaxyMapSystemModel[System.Enum.GetValues(typeof(SBGalaxyLocationType)).Length];
		for (int i = 0; i < systemModels.Length; i++) {
			systemModels[i] = new SBGalaxyMapSystemModel((SBGalaxyLocationType)i);
		}

		LinkSystems(SBGalaxyLocationType.MainMenu, SBGalaxyLocationType.IntroSystemV2);
		LinkSystems(SBGalaxyLocationType.IntroSystemV2, SBGalaxyLocationType.SecondSystemCasual);
		LinkSystems(SBGalaxyLocationType.IntroSystemV2, SBGalaxyLocationType.SecondSystemMidcore);

		LinkSystems(SBGalaxyLocationType.SecondSystemCasual, SBGalaxyLocationType.ThirdSystemCasual);
		LinkSystems(SBGalaxyLocationType.ThirdSystemCasual, SBGalaxyLocationType.FourthSystemCasual);
		LinkSystems(SBGalaxyLocationType.FourthSystemCasual, SBGalaxyLocationType.FifthSystem);

		LinkSystems(SBGalaxyLocationType.SecondSystemMidcore, SBGalaxyLocationType.ThirdSystemMidcore);
		LinkSystems(SBGalaxyLocationType.ThirdSystemMidcore, SBGalaxyLocationType.FourthSystemMidcore);
		LinkSystems(SBGalaxyLocationType.FourthSystemMidcore, SBGalaxyLocationType.FifthSystem);

		LinkSystems(SBGalaxyLocationType.FifthSystem, SBGalaxyLocationType.SixthSystem);
		LinkSystems(SBGalaxyLocationType.SixthSystem, SBGalaxyLocationType.FinalSystem);

		SBGalaxyMapModel galaxyModel = new SBGalaxyMapModel(SBGalaxyType.AlphaGalaxy, Vector3.zero, Quaternion.identity);
		galaxyModel.EntrySystem = MainMenuSystemModel();
		Galaxies = new List<SBGalaxyMapModel>();
		Galaxies.Add(galaxyModel);
	}

	private void LinkSystems(SBGalaxyLocationType fromType, SBGalaxyLocationType toType)
	{
		SBGalaxyMapSystemModel fromSystem = GalaxyMapSystemForType(fromType);
		SBGalaxyMapSystemModel toSystem = GalaxyMapSystemForType(toType);
		fromSystem.ForwardNeighboringSystems.Add(toSystem);
		toSystem.RearwardNeighboringSystems.Add(fromSystem);
	}

	#region Systems
	public SBGalaxyMapSystemModel GalaxyMapSystemForType(SBGalaxyLocationType locationType)
	{
		return systemModels[(int)locationType];
	}

	public SBGalaxyMapSystemModel MainMenuSystemModel()
	{
		return GalaxyMapSystemForType(SBGalaxyLocationType.MainMenu);
	}

	public SBGalaxyMapSystemModel TutorialSystemModel()
	{
		return GalaxyMapSystemForType(SBGalaxyLocationType.IntroSystemV2);
	}
	#endregion

	#region Galaxies
	public SBGalaxyMapModel GalaxyContainingSystem(SBGalaxyMapSystemModel systemModel)
	{
		foreach (SBGalaxyMapModel galaxyModel in Galaxies) {
			if (SystemIsReachableFromSystem(systemModel, galaxyModel.EntrySystem)) {
				return galaxyModel;
			}
		}
		return null;
	}

	private static bool SystemIsReachableFromSystem(SBGalaxyMapSystemModel systemModel, SBGalaxyMapSystemModel fromSystem)
	{
		if (fromSystem == systemModel) {
			return true;
		}
		foreach (SBGalaxyMapSystemModel neighboringSystem in fromSystem.ForwardNeighboringSystems) {
			if (SystemIsReachableFromSystem(systemModel, neighboringSystem)) {
				return true;
			}
		}
		return false;
	}
	#endregion
}
