using UnityEngine; 
using System.Collections.Generic;

public class SBLevelSetModel : SBModelObject
{
	public SBLevelSetModel ()
	{
		LevelModels = new List<SBLevelModel>();
		LevelPathTransitions = new List<SBLevelPathTransitionModel>();
		SkyboxType = SBSkyboxType.Stars;
		EntryPosition = Vector3.zero;
		EntryRotation = Quaternion.identity;
		BallSpeedScalar = 1f;
	}
	
	public List<SBLevelModel> LevelModels { get; set; }
	// the transition at index i leads to the level at index i
	public List<SBLevelPathTransitionModel> LevelPathTransitions { get; set; }
	public SBSkyboxType SkyboxType { get; set; }
	
	public string LevelBuilderIdString { get; set; }
	public int LevelBuilderLastLevel { get; set; }
	
	// where the first transition begins
	public Vector3 EntryPosition { get; set; }
	public Quaternion EntryRotation { get; set; }
	
	public float BallSpeedScalar { get; set; }
	
	public int NumberOfLevels
	{
		get { return LevelModels.Count; }
	}
	
	public SBLevelModel LastLevel
	{
		get { return LevelModels[LevelModels.Count - 1]; }
	}
	
	#region Validity
	// one transition for each level: missing ones are filled with the standard transitions, extra ones dropped
	public void MakeValid()
	{
		for (int i = LevelPathTransitions.Count; i < LevelModels.Count; i++)
		{
			LevelPathTransitions.Add(SBLevelPathStaticTransitionModel.TransitionModelForValue(i));
		}
		DropTransitionsPastLastLevel();
	}
	
	void DropTransitionsPastLastLevel()
	{
		if (LevelPathTransitions.Count > LevelModels.Count)
		{
			LevelPathTransitions.RemoveRange(LevelModels.Count, LevelPathTransitions.Count - LevelModels.Count);
		}
	}
	
	public bool Validate()
	{
		MakeValid();
		
		if (LevelModels.Count == 0)
		{
			Debug.LogWarning("Level set " + LevelBuilderIdString + " has no levels");
			return false;
		}
		for (int i = 0; i < LevelModels.Count; i++)
		{
			if (LevelModels[i] == null || LevelPathTransitions[i] == null)
			{
				Debug.LogWarning("Level set " + LevelBuilderIdString + " is missing level or transition " + i);
				return false;
			}
		}
		return true;
	}
	#endregion
	
	#region Bosses and tutorials
	public bool ContainsBossLevel()
	{
		for (int i = 0; i < LevelModels.Count; i++)
		{
			if (LevelModels[i].IsBossLevel)
			{
				return true;
			}
		}
		return false;
	}
	
	// A boss split into one level per part (see SBLevelModel.SeparateBossIntoLevels) is played as one level
	public void ConvertBossPartsToSingleLevel()
	{
		if (LevelModels.Count < 2 || !LastLevel.IsBossLevel)
		{
			return;
		}
		
		SBEnemyBossType bossType = LastLevel.Clusters[0].BossType;
		int firstPartIndex = LevelModels.Count - 1;
		while (firstPartIndex > 0 && LevelModels[firstPartIndex - 1].IsBossLevel && LevelModels[firstPartIndex - 1].Clusters[0].BossType == bossType)
		{
			firstPartIndex--;
		}
		if (firstPartIndex == LevelModels.Count - 1)
		{
			return;
		}
		
		SBLevelModel firstPart = LevelModels[firstPartIndex];
		SBLevelModel bossLevel = new SBLevelModel(firstPart.Width, firstPart.Depth);
		bossLevel.CameraOffsets = firstPart.CameraOffsets;
		bossLevel.StartingNumberOfBalls = firstPart.StartingNumberOfBalls;
		bossLevel.TutorialModel = firstPart.TutorialModel;
		for (int i = firstPartIndex; i < LevelModels.Count; i++)
		{
			bossLevel.AddAllGameObjectsFromLevel(LevelModels[i]);
		}
		
		LevelModels.RemoveRange(firstPartIndex, LevelModels.Count - firstPartIndex);
		LevelModels.Add(bossLevel);
		DropTransitionsPastLastLevel();
	}
	
	public void ClearTutorialModels()
	{
		for (int i = 0; i < LevelModels.Count; i++)
		{
			LevelModels[i].TutorialModel = null;
		}
	}
	
	// keeps the last level with the transition that leads to it
	public void RemoveAllButLastLevel()
	{
		int lastIndex = LevelModels.Count - 1;
		LevelPathTransitions.RemoveRange(0, Mathf.Min(lastIndex, LevelPathTransitions.Count));
		LevelModels.RemoveRange(0, lastIndex);
		DropTransitionsPastLastLevel();
	}
	
	public void RemoveLastLevel()
	{
		LevelModels.RemoveAt(LevelModels.Count - 1);
		DropTransitionsPastLastLevel();
	}
	#endregion
	
	#region Positioning
	// a level's game area sits at the end of its own transition, the transitions before it walked from the entry
	public Vector3 PositionForLevelAtIndex(int levelIndex)
	{
		Vector3 position;
		Quaternion rotation;
		PositionAndRotationForLevelAtIndex(levelIndex, out position, out rotation);
		return position;
	}
	
	public Quaternion RotationForLevelAtIndex(int levelIndex)
	{
		Vector3 position;
		Quaternion rotation;
		PositionAndRotationForLevelAtIndex(levelIndex, out position, out rotation);
		return rotation;
	}
	
	// each transition's end is given relative to where it starts
	private void PositionAndRotationForLevelAtIndex(int levelIndex, out Vector3 position, out Quaternion rotation)
	{
		position = EntryPosition;
		rotation = EntryRotation;
		
		for (int i = 0; i <= levelIndex && i < LevelPathTransitions.Count; i++)
		{
			SBLevelPathTransitionModel transitionModel = LevelPathTransitions[i];
			position += rotation * transitionModel.EndPosition();
			rotation = rotation * transitionModel.EndRotation();
		}
	}
	
	// moves the whole set, e.g. for a second game instance beside the first
	public void ShiftAllLevelsByPositionAndRotation(Vector3 positionShift, Quaternion rotationShift)
	{
		EntryPosition += positionShift;
		EntryRotation = rotationShift * EntryRotation;
	}
	#endregion
}
