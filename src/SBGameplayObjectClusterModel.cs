/*
 * Models a cluster of gameplay objects as a tree. Position, rotation and dynamics go to the base
 * model, and the cluster adds nested sub-clusters, plain gameplay objects, and boss and structure
 * tags. Each shorter constructor passes defaults down the chain: zero position, identity rotation,
 * null lists and None enums. The last constructor turns null lists into empty ones, so later loops
 * need no null checks. Scaling and the data-representation string both recurse into sub-clusters,
 * so they walk the whole tree.
 */
using UnityEngine; 
using System.Collections.Generic;

public class SBGameplayObjectClusterModel : SBGameplayObjectModel
{
	public SBGameplayObjectClusterModel () : this(Vector3.zero)
	{
	}

	public SBGameplayObjectClusterModel (Vector3 relativePos) : this(relativePos, Quaternion.identity, null)
	{
	}

	public SBGameplayObjectClusterModel (Vector3 relativePos, Quaternion rot, List<SBGameplayObjectClusterModel> subClusters)
		: this(relativePos, rot, subClusters, null)
	{
	}

	public SBGameplayObjectClusterModel (Vector3 relativePos, Quaternion rot, List<SBGameplayObjectClusterModel> subClusters,
	                                     List<SBGameplayObjectDynamicModel> dynamics)
		: this(relativePos, rot, subClusters, dynamics, null)
	{
	}

	public SBGameplayObjectClusterModel (Vector3 relativePos, Quaternion rot, List<SBGameplayObjectClusterModel> subClusters,
	                                     List<SBGameplayObjectDynamicModel> dynamics, List<SBGameplayObjectModel> gameplayObjects)
		: this(relativePos, rot, subClusters, dynamics, gameplayObjects, SBEnemyBossType.None, SBBossSubClusterType.None)
	{
	}

	public SBGameplayObjectClusterModel (Vector3 relativePos, Quaternion rot, List<SBGameplayObjectClusterModel> subClusters,
	                                     List<SBGameplayObjectDynamicModel> dynamics, List<SBGameplayObjectModel> gameplayObjects,
	                                     SBEnemyBossType bossType, SBBossSubClusterType bossSubClusterType)
		: this(relativePos, rot, subClusters, dynamics, gameplayObjects, bossType, bossSubClusterType, SBLevelBuilderClusterStructureType.None)
	{
	}

	public SBGameplayObjectClusterModel (Vector3 relativePos, Quaternion rot, List<SBGameplayObjectClusterModel> subClusters,
	                                     List<SBGameplayObjectDynamicModel> dynamics, List<SBGameplayObjectModel> gameplayObjects,
	                                     SBEnemyBossType bossType, SBBossSubClusterType bossSubClusterType, SBLevelBuilderClusterStructureType clusterSubType)
		: base(relativePos, rot, dynamics)
	{
		// A null list becomes a new empty list. A list that is passed in is stored by reference,
		// so later changes the caller makes to it show up in this cluster.
		SubClusters = (subClusters != null) ? subClusters : new List<SBGameplayObjectClusterModel>();
		GameplayObjects = (gameplayObjects != null) ? gameplayObjects : new List<SBGameplayObjectModel>();
		BossType = bossType;
		BossSubClusterType = bossSubClusterType;
		ClusterSubType = clusterSubType;
	}
	
	public List<SBGameplayObjectClusterModel> SubClusters { get; set; }
	public List<SBGameplayObjectModel> GameplayObjects { get; set; }
	public SBEnemyBossType BossType { get; set; }
	public SBBossSubClusterType BossSubClusterType { get; set; }
	public SBLevelBuilderClusterStructureType ClusterSubType { get; set; }

	/// <summary>
	/// The new keyword hides the base ShallowCopy. MemberwiseClone copies fields only, so the copy
	/// and the original share the same SubClusters and GameplayObjects list instances.
	/// </summary>
	public new SBGameplayObjectClusterModel ShallowCopy()
	{
		return (SBGameplayObjectClusterModel) this.MemberwiseClone();
	}
	
	/// <summary>
	/// Each cluster is formatted through its own DataRepresentationString, which in turn recurses
	/// into that cluster's sub-clusters.
	/// </summary>
	public static string DataRepresentationStringForList(List<SBGameplayObjectClusterModel> clusterModels)
	{
		return SFDebug.StringForList("SBGameplayObjectClusterModel", clusterModels, model => model.DataRepresentationString());
	}
	
	/// <summary>
	/// Builds text shaped like a call to the eight-argument constructor, with the arguments in its
	/// order and each enum value written by name.
	/// </summary>
	public override string DataRepresentationString()
	{
		return "new SBGameplayObjectClusterModel(" + 
			SFDebug.StringForVector3(RelativePosition) + ", " + 
			SFDebug.StringForQuaternion(Rotation) + ", " + 
			DataRepresentationStringForList(SubClusters) + ", " +
			SBGameplayObjectDynamicModel.DataRepresentationStringForList(Dynamics) + ", " +
			SBGameplayObjectModel.DataRepresentationStringForList(GameplayObjects) + ", " +
			"SBEnemyBossType." + BossType + ", " +
			"SBBossSubClusterType." + BossSubClusterType + ", " +
			"SBLevelBuilderClusterStructureType." + ClusterSubType + ")";
	}
	
	/// <summary>
	/// Scales this model's own position and dynamics first, then each gameplay object, then each
	/// sub-cluster recursively, so every model in the tree is scaled once per call.
	/// </summary>
	public override void ScalePositionAndSizeBy(float scalar)
	{
		ScalePositionAndDynamicsBy(scalar);
		for (int i=0; i<GameplayObjects.Count; i++)
		{
			GameplayObjects[i].ScalePositionAndSizeBy(scalar);
		}
		for (int i=0; i<SubClusters.Count; i++)
		{
			SubClusters[i].ScalePositionAndSizeBy(scalar);
		}
	}
}
