/*
 * Holds a cluster's boss type, boss sub-cluster type and structure type, copied from a cluster
 * model; a Circle structure also gets a circle behaviour. The base selected-object menu is
 * extended with a break and a centering entry, and a wire sphere and cube are drawn when selected.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("SuperBall LevelBuilder/Level Cluster Info")]
public class SBLevelBuilderClusterInfoBehavior : SBLevelBuilderGameplayObjectInfo 
{
	public SBEnemyBossType BossType;
	public SBBossSubClusterType BossSubClusterType;
	public SBLevelBuilderClusterStructureType ClusterSubType;

	
	public void InitWithModel(SBGameplayObjectClusterModel clusterModel)
	{
		BossType = clusterModel.BossType;
		BossSubClusterType = clusterModel.BossSubClusterType;
		ClusterSubType = clusterModel.ClusterSubType;
		
		if(ClusterSubType == SBLevelBuilderClusterStructureType.Circle)
		{
			gameObject.AddComponent<SBLevelBuilderClusterCircleBehavior>();
		}
	}
	
	protected override Dictionary<string,SFUnityNoParameterMethod> SelectedGameObjectMethodsDictionary() 
	{
		// Base entries come first, then a break marker, then the centering entry.
		Dictionary<string, SFUnityNoParameterMethod> returnDict = base.SelectedGameObjectMethodsDictionary();
		AddBreakToSelectedMethodsDictionary(returnDict);
		returnDict.Add("Centerize On Children", new SFUnityNoParameterMethod(CenterizeOnChildren) );
		return returnDict;
	}
	
	
	[ContextMenu(">< Centerize On Children")]
	public void CenterizeOnChildren()
	{
		// This function has a bug, should actually determine max bounds and figure out middle, not do an average
		SFDebug.LogWarning("Centerize On Children has a bug, should actually determine max bounds and figure out middle, not do an average");
		
		// Averages the children's local positions, moves this transform to that point in world
		// space, then subtracts the offset from every child so their world positions stay put.
		// Example: children at (0,0,0) and (2,0,0) give offset (1,0,0), ending at (-1,0,0) and
		// (1,0,0).
		Vector3 totalLocalPosition = Vector3.zero;
		int count = 0;
		
		foreach(Transform child in transform)
		{
			totalLocalPosition += child.localPosition;
			count++;
		}
		
		if(count > 0)
		{
			Vector3 localOffset = totalLocalPosition / count;
			transform.position = transform.TransformPoint(localOffset);
			
			foreach(Transform child in transform)
			{
				child.localPosition -= localOffset;
			}
		}
		else
		{
			SFDebug.LogWarning("Can't CenterizeOnChildren, No Children Found");
		}
	}
	
	void OnDrawGizmosSelected ()
	{
		SBLevelBuilderInfoProxy.OnSceneGUI();
		
		Gizmos.color = new Color(1, 1, 1, .75F);
		Gizmos.DrawWireSphere (transform.position, .2f);
		
		Gizmos.DrawWireCube(transform.position, 0.14184397f * Vector3.one);
	}
	
}
