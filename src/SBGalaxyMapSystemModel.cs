/*
 * Builds one location's fixed data from its location type in the constructor. A switch uses Setup
 * to pick the name, difficulty, map position, required cores and music, then may add one
 * challenge. The neighbour and challenge lists start empty and are filled afterwards, the
 * neighbours from outside this class. The remaining members read that data: challenge lookup by
 * type, difficulty text and colours, and angles on the map plane between this location and others.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One location of the galaxy map: its name, difficulty, place on the map, neighbours, challenges,
/// the neutrino cores it needs and its music. The neighbours are linked by SBUniverseMapModel.
/// </summary>
public class SBGalaxyMapSystemModel : SBModelObject
{
	public SBGalaxyLocationType SystemLocationType { get; private set; }
	public string SystemName { get; private set; }
	public SBGalaxyMapSystemDifficultyType difficultyType { get; private set; }

	// Map sprite coordinate is ten times this (x, y) on the map plane's (x, z)
	public Vector2 RelativePosition { get; private set; }
	public float TouchColliderHeightOffset { get; private set; }

	/// <summary>
	/// Both lists are created in the constructor and have private setters, so they are never null,
	/// only empty until linked.
	/// </summary>
	public List<SBGalaxyMapSystemModel> ForwardNeighboringSystems { get; private set; }
	public List<SBGalaxyMapSystemModel> RearwardNeighboringSystems { get; private set; }
	public List<SBGalaxyLocationChallengeModel> AvailableChallenges { get; private set; }

	public int NeutrinoCoresRequired { get; private set; }
	public bool IsBetaLocked { get; private set; }
	public SBMusicController.SBMusicAssetType musicTrack { get; private set; }

	public SBGalaxyMapSystemModel(SBGalaxyLocationType locationType)
	{
		SystemLocationType = locationType;
		ForwardNeighboringSystems = new List<SBGalaxyMapSystemModel>();
		RearwardNeighboringSystems = new List<SBGalaxyMapSystemModel>();
		AvailableChallenges = new List<SBGalaxyLocationChallengeModel>();

		switch (locationType) {
		case SBGalaxyLocationType.MainMenu:
			Setup("Main Menu", SBGalaxyMapSystemDifficultyType.None, new Vector2(-0.24f, 0.0f), 0, SBMusicController.SBMusicAssetType.TitleTrack);
			break;
		case SBGalaxyLocationType.IntroSystemV2:
			Setup("Intro System", SBGalaxyMapSystemDifficultyType.Easy, new Vector2(-0.17f, 0.0f), 0, SBMusicController.SBMusicAssetType.InGameMusic1);
			// Setup must come before any challenge is added, because the challenge cost is read
			// from NeutrinoCoresRequired; Intro System's challenge costs 0 + 2 = 2.
			AddLevelChallenge(SBLocationLevelChallengeSubType.DoubleSphere);
			break;
		case SBGalaxyLocationType.SecondSystemCasual:
			// The casual and midcore variants of a system share a name, cores and music but differ
			// in difficulty, position and challenge; Second System's challenges cost 1 + 2 = 3.
			Setup("Second System", SBGalaxyMapSystemDifficultyType.Medium, new Vector2(-0.10f, 0.05f), 1, SBMusicController.SBMusicAssetType.InGameMusic2);
			AddLevelChallenge(SBLocationLevelChallengeSubType.DoubleSphere);
			break;
		case SBGalaxyLocationType.SecondSystemMidcore:
			Setup("Second System", SBGalaxyMapSystemDifficultyType.Hard, new Vector2(-0.10f, -0.07f), 1, SBMusicController.SBMusicAssetType.InGameMusic2);
			AddLevelChallenge(SBLocationLevelChallengeSubType.FasterSphere);
			break;
		case SBGalaxyLocationType.ThirdSystemCasual:
			Setup("Third System", SBGalaxyMapSystemDifficultyType.Medium, new Vector2(-0.03f, 0.06f), 2, SBMusicController.SBMusicAssetType.InGameMusic3);
			// The only location given a boss challenge rather than a level challenge.
			AddBossChallenge(SBLocationBossChallengeSubType.DoubleHealthBoss);
			break;
		case SBGalaxyLocationType.ThirdSystemMidcore:
			Setup("Third System", SBGalaxyMapSystemDifficultyType.Hard, new Vector2(-0.03f, -0.09f), 2, SBMusicController.SBMusicAssetType.InGameMusic3);
			AddLevelChallenge(SBLocationLevelChallengeSubType.TripleSphere);
			break;
		case SBGalaxyLocationType.FourthSystemCasual:
			Setup("Fourth System", SBGalaxyMapSystemDifficultyType.Medium, new Vector2(0.04f, 0.05f), 3, SBMusicController.SBMusicAssetType.InGameMusic1);
			AddLevelChallenge(SBLocationLevelChallengeSubType.FasterSphere);
			break;
		case SBGalaxyLocationType.FourthSystemMidcore:
			Setup("Fourth System", SBGalaxyMapSystemDifficultyType.Hard, new Vector2(0.04f, -0.08f), 3, SBMusicController.SBMusicAssetType.InGameMusic1);
			AddLevelChallenge(SBLocationLevelChallengeSubType.FastSphereTimeChallenge);
			break;
		case SBGalaxyLocationType.FifthSystem:
			Setup("Fifth System", SBGalaxyMapSystemDifficultyType.Hard, new Vector2(0.11f, 0.0f), 4, SBMusicController.SBMusicAssetType.InGameMusic2);
			AddLevelChallenge(SBLocationLevelChallengeSubType.DoubleSphereTimeChallenge);
			break;
		case SBGalaxyLocationType.SixthSystem:
			Setup("Sixth System", SBGalaxyMapSystemDifficultyType.Hard, new Vector2(0.17f, 0.0f), 5, SBMusicController.SBMusicAssetType.InGameMusic3);
			AddLevelChallenge(SBLocationLevelChallengeSubType.TripleSphereHalfDamage);
			break;
		case SBGalaxyLocationType.FinalSystem:
			// Final System gets no challenge, so ChallengeModelForType returns null for it.
			Setup("Final System", SBGalaxyMapSystemDifficultyType.VeryHard, new Vector2(0.23f, 0.0f), 6, SBMusicController.SBMusicAssetType.BossTrack1);
			break;
		case SBGalaxyLocationType.EndGameCredits:
			// The main menu and credits have difficulty None, so DifficultyString is empty and the
			// colours fall back to white and grey.
			Setup("Credits", SBGalaxyMapSystemDifficultyType.None, Vector2.zero, 0, SBMusicController.SBMusicAssetType.TitleTrack);
			break;
		default:
			// Any other location type uses its enum name as its display name, sits at the map
			// origin and needs no cores.
			Setup(locationType.ToString(), SBGalaxyMapSystemDifficultyType.None, Vector2.zero, 0, SBMusicController.SBMusicAssetType.InGameMusic1);
			break;
		}
	}

	#region Setup
	private void Setup(string systemName, SBGalaxyMapSystemDifficultyType difficulty, Vector2 relativePosition, int neutrinoCoresRequired, SBMusicController.SBMusicAssetType music)
	{
		SystemName = systemName;
		difficultyType = difficulty;
		RelativePosition = relativePosition;
		NeutrinoCoresRequired = neutrinoCoresRequired;
		musicTrack = music;
	}

	// A challenge asks for two cores more than its location
	private void AddLevelChallenge(SBLocationLevelChallengeSubType challengeType)
	{
		AvailableChallenges.Add(new SBGalaxyLocationChallengeModel(challengeType, NeutrinoCoresRequired + 2));
	}

	private void AddBossChallenge(SBLocationBossChallengeSubType challengeType)
	{
		// Boss challenges use the same +2 cost as level challenges.
		AvailableChallenges.Add(new SBGalaxyLocationChallengeModel(challengeType, NeutrinoCoresRequired + 2));
	}

	public static bool LocationTypeHasABoss(SBGalaxyLocationType locationType)
	{
		// Static and independent of any instance; Third System's casual variant counts as a boss
		// location, its midcore variant does not.
		return locationType == SBGalaxyLocationType.ThirdSystemCasual ||
			locationType == SBGalaxyLocationType.UnbreakbleSystem ||
			locationType == SBGalaxyLocationType.FinalSystem ||
			locationType == SBGalaxyLocationType.IntroBoss ||
			locationType == SBGalaxyLocationType.SecondBoss ||
			locationType == SBGalaxyLocationType.ThirdBoss;
	}
	#endregion

	#region Challenges
	public SBGalaxyLocationChallengeModel ChallengeModelForType(SBLocationChallengeType challengeType)
	{
		// Returns the first challenge of the matching type, or null when none matches.
		foreach (SBGalaxyLocationChallengeModel challengeModel in AvailableChallenges) {
			if (challengeModel.ChallengeType == challengeType) {
				return challengeModel;
			}
		}
		return null;
	}
	#endregion

	#region Difficulty
	public string DifficultyString
	{
		get {
			switch (difficultyType) {
			case SBGalaxyMapSystemDifficultyType.Easy: return "Easy";
			case SBGalaxyMapSystemDifficultyType.Medium: return "Medium";
			case SBGalaxyMapSystemDifficultyType.Hard: return "Hard";
			case SBGalaxyMapSystemDifficultyType.VeryHard: return "Very Hard";
			}
			// None, or any difficulty not listed, gives an empty string.
			return string.Empty;
		}
	}

	public Color TextMainColorForDifficulty
	{
		get {
			switch (difficultyType) {
			case SBGalaxyMapSystemDifficultyType.Easy: return new Color(0.6f, 1.0f, 0.6f, 1.0f);
			case SBGalaxyMapSystemDifficultyType.Medium: return new Color(1.0f, 0.8627451f, 0.5294118f, 1.0f);
			case SBGalaxyMapSystemDifficultyType.Hard: return new Color(1.0f, 0.6235294f, 0.6235294f, 1.0f);
			case SBGalaxyMapSystemDifficultyType.VeryHard: return new Color(0.8627451f, 0.6235294f, 1.0f, 1.0f);
			}
			return Color.white;
		}
	}

	public Color TextReflectionColorForDifficulty
	{
		get {
			switch (difficultyType) {
			case SBGalaxyMapSystemDifficultyType.Easy: return new Color(0.2509804f, 0.7019608f, 0.3137255f, 1.0f);
			case SBGalaxyMapSystemDifficultyType.Medium: return new Color(0.8529412f, 0.6370242f, 0.250865f, 1.0f);
			case SBGalaxyMapSystemDifficultyType.Hard: return new Color(0.8897059f, 0.3925173f, 0.3925173f, 1.0f);
			case SBGalaxyMapSystemDifficultyType.VeryHard: return new Color(0.5882353f, 0.2509804f, 0.8509804f, 1.0f);
			}
			return Color.grey;
		}
	}
	#endregion

	#region Map angles
	// Degrees on the map plane, 0 towards +x, 90 towards +z
	public float AngleToSystem(SBGalaxyMapSystemModel otherSystem)
	{
		// From Intro System (-0.17, 0) to Second System casual (-0.10, 0.05), the direction is
		// (0.07, 0.05), about 35.5 degrees.
		return AngleToPosition(otherSystem.RelativePosition);
	}

	public float AngleTowardsNextSystems()
	{
		// With no forward neighbours the angle is 0, pointing along +x.
		if (ForwardNeighboringSystems.Count == 0) {
			return 0.0f;
		}

		Vector2 meanPosition = Vector2.zero;
		foreach (SBGalaxyMapSystemModel neighboringSystem in ForwardNeighboringSystems) {
			meanPosition += neighboringSystem.RelativePosition;
		}
		// Aims at the mean of the neighbour positions: from (-0.17, 0) with neighbours at (-0.10,
		// 0.05) and (-0.10, -0.07), the mean is (-0.10, -0.01) and the angle about -8.1 degrees.
		return AngleToPosition(meanPosition / ForwardNeighboringSystems.Count);
	}

	private float AngleToPosition(Vector2 position)
	{
		Vector2 direction = position - RelativePosition;
		// Atan2 gives results from -180 to 180 degrees, with negative angles towards -z; a
		// position equal to this one gives 0.
		return (float)System.Math.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
	}
	#endregion
}
