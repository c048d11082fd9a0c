/*
 * Holds shared name constants and static helpers that map game enums to Unity values: layer masks,
 * world or transform-relative direction vectors, and signed vector components. The three direction
 * switches share one mapping, where Down, Left and Backwards negate Up, Right and Forwards. Each
 * switch logs a warning and falls back to the Up axis for an unrecognised value.
 */
using UnityEngine;

public class SBTypes 
{
	public static string GameObjectClusterBaseName = "GameObjectCluster";
	public static string GameObjectBlockPrefabBaseName = "BlockPrefab";
	public static string GameObjectBlockPrefabSubBlockObjectBaseName = "Block Object";
	public static string GameObjectBlockPrefabSubParticleGlowBaseName = "BlockParticleGlow";
	public static string GameObjectGravityPointPrefabBaseName = "GravityPointPrefab";
	public static string GameObjectBossPrefabBaseName = "BossBasePrefab";
	
	public static int HOTweenCompleteHighlightTextAnimationBase = 10000;
	
	public static bool GameplayObjectTypeIsChargableWeaponShot(SBGameplayObjectType gameplayObjType)
	{
		return gameplayObjType == SBGameplayObjectType.MissileFire || gameplayObjType == SBGameplayObjectType.DetonationShotFire || gameplayObjType == SBGameplayObjectType.LineShotFire;
	}
		

	public static	bool BossOwnedBlockSubTypeIsWeaponSlot(SBBossOwnedBlockSubType bossBlockSubType) 
	{
		
		// Relies on enum order: every value declared from slot 0 through slot 9 counts as a weapon
		// slot.
		return (bossBlockSubType >= SBBossOwnedBlockSubType.WeaponSlotType0 && bossBlockSubType <= SBBossOwnedBlockSubType.WeaponSlotType9);
	}
	
	public static	LayerMask LayerMaskForLayer(SBUnityLayers unityLayer)
	{
		// One bit per layer, e.g. layer 8 gives 1<<8 = 256. C# masks the shift count to five bits,
		// so 32 would wrap to bit 0.
		return (LayerMask)(1 << (int)unityLayer);
	}
	
	public static	LayerMask LayerMaskForLayers(params SBUnityLayers[] unityLayers)
	{
		// Enum values become plain indexes for SFMath.BitMaskFor32BitIndexes; with no layers the
		// array is empty.
		int[] layerIndexes = new int[unityLayers.Length];
		for(int i = 0; i < unityLayers.Length; i++) 
		{
			layerIndexes[i] = (int)unityLayers[i];
		}
		
		return (LayerMask)SFMath.BitMaskFor32BitIndexes(layerIndexes);
	}
	
	
	public static int IndexForAxisType(SBAxisType axisType)
	{
		// The index is the enum value itself, so declaration order sets it.
		return (int)axisType;
	}
	
	public static Vector3 VectorForAxisDirection(SBAxisDirectionType axisDir) 
	{
		switch(axisDir)
		{
		case SBAxisDirectionType.Up:
			return(Vector3.up);
		case SBAxisDirectionType.Down:
			return(Vector3.down);
		case SBAxisDirectionType.Right:
			return(Vector3.right);
		case SBAxisDirectionType.Left:
			return(Vector3.left);
		case SBAxisDirectionType.Forwards:
			return(Vector3.forward);
		case SBAxisDirectionType.Backwards:
			return(Vector3.back);
		}
		
		SFDebug.LogWarning("AxisDir "+axisDir+" is unknown");
		return(Vector3.up);
	}
	
	public static Vector3 TransformDirectForAxisDirection(Transform transform, SBAxisDirectionType axisDir) 
	{
		switch(axisDir)
		{
		case SBAxisDirectionType.Up:
			return(transform.up);
		case SBAxisDirectionType.Down:
			return(-transform.up);
		case SBAxisDirectionType.Right:
			return(transform.right);
		case SBAxisDirectionType.Left:
			return(-transform.right);
		case SBAxisDirectionType.Forwards:
			return(transform.forward);
		case SBAxisDirectionType.Backwards:
			return(-transform.forward);
		}
		
		SFDebug.LogWarning("AxisDir "+axisDir+" is unknown");
		return(transform.up);
	}
	
	public static float ValueForAxisDirectionOfVector(SBAxisDirectionType axisDir, Vector3 vec) 
	{
		// Example: Left with vector (3,-2,5) returns -3.
		switch(axisDir)
		{
		case SBAxisDirectionType.Up:
			return(vec.y);
		case SBAxisDirectionType.Down:
			return(-vec.y);
		case SBAxisDirectionType.Right:
			return(vec.x);
		case SBAxisDirectionType.Left:
			return(-vec.x);
		case SBAxisDirectionType.Forwards:
			return(vec.z);
		case SBAxisDirectionType.Backwards:
			return(-vec.z);
		}
		
		SFDebug.LogWarning("AxisDir "+axisDir+" is unknown");
		return(vec.y);
	}
}
