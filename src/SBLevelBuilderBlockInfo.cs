/*
 * Mirrors a block controller's settings into serialized inspector fields and, while a level is
 * being edited, pushes inspector edits back into the controller's block model and rebuilds the
 * block. Start finds the controller on this object when none was assigned, and in that case first
 * rebuilds the block from the serialized fields. It then copies the controller's values into the
 * fields. Update destroys this object once the controller or its block object is gone, keeps the
 * inner block object at its local origin, and applies inspector edits through
 * UpdateLevelBuilderOptions. When selected, the gizmos show redirect directions or detonation
 * ranges.
 */
using UnityEngine;
using System;

public class SBLevelBuilderBlockInfo : SBLevelBuilderGameplayObjectInfo
{
	/// <summary>
	/// Inspector copies of the controller's settings. While editing, each is compared with the
	/// controller every frame and any difference is treated as an edit. The slider keeps hit points
	/// between 0.1 and 10.
	/// </summary>
	[SerializeField, Range(0.1f, 10f)]
	private float HitPointsForBlock;
	[SerializeField]
	private SBBonusType BonusTypeForBlock;
	[SerializeField]
	private SBBlockType BlockTypeForBlock;
	[SerializeField]
	private SBBlockRedirectType BlockTypeRedirectTypeForBlock;
	[SerializeField]
	private SBBossOwnedBlockSubType BossBlockTypeForBlock;
	[SerializeField]
	private int BlockSubTypeForBlock;
	[SerializeField]
	private Vector3 CurrentScale;

	[SerializeField]
	private Vector3 NewScale = Vector3.one;
	
	/// <summary>
	/// Refreshed from BlockScale on every editing frame. WasDuplicatedInUnityEditor multiplies it
	/// componentwise by localScale, e.g. (1,2,1) with localScale (2,1,1) gives a model scale of
	/// (2,2,1).
	/// </summary>
	[HideInInspector]
	public Vector3 prevScalePriorToDuplication;
	
	public SBBlockController blockController { get; set; }

	private float startTime;
	
	// Use this for initialization
	void Start () 
	{
		startTime = SFTime.generalTime;
		
		// A controller assigned before Start skips both the lookup and the rebuild; only a
		// controller found here triggers WasDuplicatedInUnityEditor.
		if(blockController == null) 
		{
			blockController = gameObject.GetComponent<SBBlockController>();
			if(blockController == null)
			{
				SFDebug.LogWarning("No BlockController found");
				enabled = false;
				return;
			}
			else 
			{
				WasDuplicatedInUnityEditor();
			}
		}
		
		// Runs after any rebuild so the fields match the controller and the first edit check finds
		// no difference.
		InitializeLevelBuilderOptions();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if(blockController == null || blockController.BlockGameObject == null) 
		{
			SFDebug.Log("Sub Block Deleted, destroying Block");
			Destroy(this.gameObject);
			return;
		}
		// Componentwise product, e.g. BlockScale (2,1,1) with localScale (1,3,1) gives (2,3,1); it
		// is only written here.
		CurrentScale = SFMath.Vector3ValuesMultipliedByVector3(blockController.BlockScale, transform.localScale);
		
		if(SBLevelBuilderInfoProxy.IsEditingLevel())
		{
			// Unity has a wonderful bug where if you duplicate an object in the hierarchy pane
			//  it will keep the original's inspector variables, except for the ones that are
			//  serializeField based, it will keep those, but reset to the default. So we can't
			//  really do a proper check of whether it's been changed by inspector vars or not
			bool isInDuplicationWarmUp = (SFTime.generalTime - startTime < .25f);
			
			prevScalePriorToDuplication = blockController.BlockScale;
			// For 0.25 seconds after Start (e.g. started at 3.0, now 3.2), the block object and
			// anchor are pinned to their local origin and their velocities cleared. Both need a
			// Rigidbody, or GetComponent returns null.
			if(isInDuplicationWarmUp) 
			{
				blockController.BlockGameObject.transform.localPosition = Vector3.zero;
				blockController.BlockAnchor.transform.localPosition = Vector3.zero;
				blockController.BlockGameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
				blockController.BlockAnchor.GetComponent<Rigidbody>().velocity = Vector3.zero;
			}
			else
			{
				// After warm-up, each value is written only when it differs, resetting the block
				// object's position, scale and rotation.
				if(blockController.BlockGameObject.transform.localPosition != Vector3.zero)
				{
					blockController.BlockGameObject.transform.localPosition = Vector3.zero;
				}
				
				if(blockController.BlockGameObject.transform.localScale != Vector3.one)
				{
					blockController.BlockGameObject.transform.localScale = Vector3.one;
				}
				
				if(blockController.BlockGameObject.transform.eulerAngles != new Vector3(0,0,0))
				{
					blockController.BlockGameObject.transform.localEulerAngles = new Vector3(0,0,0);
				}
			}
		
			
			UpdateLevelBuilderOptions();
		}
	}
	
	private void InitializeLevelBuilderOptions() 
	{
		HitPointsForBlock = blockController.Hitpoints;
		BonusTypeForBlock = blockController.BonusType;
		BlockTypeForBlock = blockController.BlockType;
		BlockSubTypeForBlock = blockController.BlockTypeSubType;
		BlockTypeRedirectTypeForBlock = blockController.BlockTypeRedirectType;
		BossBlockTypeForBlock = blockController.BlockTypeBossOwnedSubType;
	}
	
	/// <summary>
	/// Builds a fresh model from the serialized type, sub type, bonus, hit points and scale, then
	/// rebuilds the block. It registers the block with the current game area only when a main game
	/// instance exists.
	/// </summary>
	private void WasDuplicatedInUnityEditor() 
	{
		SBBlockModel newBlockModel = new SBBlockModel();
		newBlockModel.BonusType = BonusTypeForBlock;
		
		newBlockModel.BlockType = BlockTypeForBlock;
		newBlockModel.BlockSubType = BlockSubTypeForBlock;
		newBlockModel.Hitpoints = HitPointsForBlock;
		newBlockModel.Scale = SFMath.Vector3ValuesMultipliedByVector3(transform.localScale, prevScalePriorToDuplication);
		blockController.ReInitializeForBlockModel(newBlockModel);
		
		if(SBGameController.SharedInstance != null && SBGameController.SharedInstance.MainGameInstance != null) 
		{
			SBGameController.SharedInstance.MainGameInstance.GameplayController.CurrentContext.GameAreaController.AddBlock(this.gameObject);
		}
	}
	
	/// <summary>
	/// Hit points are applied first, without a rebuild. After that, at most one structural edit is
	/// handled per call, in the order block type, bonus, redirect type, boss sub type, raw sub
	/// type, and each handled edit returns after reinitializing.
	/// </summary>
	private void UpdateLevelBuilderOptions() 
	{
		if(this.blockController == null || blockController.BlockModel == null)
		{
			Debug.LogWarning("this.blockController == null");
			return;
		}
		
		if(HitPointsForBlock != blockController.Hitpoints)
		{
			blockController.Hitpoints = HitPointsForBlock;
			blockController.BlockModel.Hitpoints = blockController.Hitpoints;
		}
		
		if(BlockTypeForBlock != blockController.BlockType)
		{
			blockController.BlockModel.BlockType = BlockTypeForBlock;
			// Any non-Normal type clears the model's bonus.
			if(BlockTypeForBlock != SBBlockType.Normal)
			{
				blockController.BlockModel.BonusType = SBBonusType.None;
			}
			
			if(BlockTypeForBlock == SBBlockType.Redirect && BlockTypeRedirectTypeForBlock == SBBlockRedirectType.Empty)
			{
				// Redirect with an Empty redirect defaults to Front, written to the field, sub
				// type, controller and model together.
				BlockTypeRedirectTypeForBlock = SBBlockRedirectType.Front;
				BlockSubTypeForBlock = (int)BlockTypeRedirectTypeForBlock;
				blockController.BlockTypeRedirectType = BlockTypeRedirectTypeForBlock;
				blockController.BlockModel.BlockSubType = (int)blockController.BlockTypeRedirectType;
			}
			
			
			Debug.Log("ForceReinitializeOfBlock3");
			ForceReinitializeOfBlock();
			
			return;
		}
		
		if(BonusTypeForBlock != blockController.BonusType)
		{
			if(blockController.BlockType == SBBlockType.Normal)
			{
				blockController.BlockModel.BonusType = BonusTypeForBlock;
				Debug.Log("ForceReinitializeOfBlock4");
				ForceReinitializeOfBlock();
			}
			else
			{
				// On a non-Normal block the bonus edit is rejected and the field reset to None.
				blockController.BlockModel.BonusType = SBBonusType.None;
				BonusTypeForBlock = SBBonusType.None;
				SFDebug.LogWarning("Bonus Blocks Must be Block Type Normal");
			}
			return;
		}
		
		// This counts the names in SBBlockRedirectType. The guard compares the raw sub type field
		// against that count, e.g. with four names a sub type of 4 skips this branch.
		int redirectTypeSize = System.Enum.GetNames(typeof(SBBlockRedirectType)).Length;
		// Did slider change the RedirectType?
		if(BlockTypeForBlock == SBBlockType.Redirect && BlockSubTypeForBlock < redirectTypeSize 
		   && blockController.BlockTypeRedirectType != BlockTypeRedirectTypeForBlock)
		{
			blockController.BlockTypeRedirectType = BlockTypeRedirectTypeForBlock;
			blockController.BlockModel.BlockSubType = (int)blockController.BlockTypeRedirectType;
			// Sub type and boss fields are resynced from the controller so later checks do not
			// read them as fresh edits.
			BlockSubTypeForBlock = blockController.BlockTypeSubType;
			BossBlockTypeForBlock = (SBBossOwnedBlockSubType)BlockSubTypeForBlock;
			
			Debug.Log("ForceReinitializeOfBlock2");
			ForceReinitializeOfBlock();
			return;
		}
		
		if(BlockTypeForBlock == SBBlockType.BossOwned && blockController.BlockTypeBossOwnedSubType != BossBlockTypeForBlock)
		{
			blockController.BlockTypeBossOwnedSubType = BossBlockTypeForBlock;
			blockController.BlockModel.BlockSubType = (int)blockController.BlockTypeBossOwnedSubType;
			BlockSubTypeForBlock = blockController.BlockTypeSubType;
			BlockTypeRedirectTypeForBlock = (SBBlockRedirectType)BlockSubTypeForBlock;
			Debug.Log("ForceReinitializeOfBlock1.5");
			ForceReinitializeOfBlock();
			return;
		}
		
		
		// finally, did the user just change the block sub type?
		if(blockController.BlockTypeSubType != BlockSubTypeForBlock)
		{
			blockController.BlockTypeSubType = BlockSubTypeForBlock;
			blockController.BlockModel.BlockSubType = blockController.BlockTypeSubType;
			
			Debug.Log("ForceReinitializeOfBlock1");
			ForceReinitializeOfBlock();
			return;
		}
		
		
	}
	
	/// <summary>
	/// Every branch edits the model first; this then rebuilds the controller from it.
	/// </summary>
	void ForceReinitializeOfBlock() 
	{
		blockController.ReInitializeForBlockModel(blockController.BlockModel);
	}

	
	[ContextMenu("Reset to New Scale")]
	void RescaleToNewScale()
	{
		// Replaces the model scale outright with NewScale and rebuilds.
		blockController.BlockModel.Scale = NewScale;
		ForceReinitializeOfBlock();
	}
	
	
	void OnDrawGizmosSelected ()
	{
		SBLevelBuilderInfoProxy.OnSceneGUI();
		
		if(blockController == null)
			return;
		
		if(blockController.BlockType == SBBlockType.Redirect)
		{
			Gizmos.color = new Color(1, 0, 1);
			
			SBAxisDirectionType[] redirectTypes = SBBlockController.AxisDirectionTypesForRedirectType(blockController.BlockTypeRedirectType);
			for(int i = 0; i < redirectTypes.Length; i++) {
				Gizmos.DrawLine(transform.position, transform.position + (SBTypes.TransformDirectForAxisDirection(transform, redirectTypes[i]) * 10f));
				
				for(int j = 0; j < 20; j++) {
					Gizmos.DrawSphere(transform.position + ((SBTypes.TransformDirectForAxisDirection(transform, redirectTypes[i]) * (j+1)) / 4f), 0.125f);
				}
			}
		}
		else if(blockController.BlockType == SBBlockType.Detonation)
		{
			// Draws one wire sphere per level 1 to 7 whose damage radius is positive, coloured
			// from the gradient at 0.1 to 0.7.
			for(int j = 1; j <= 7; j++)
			{
				float blockDamageRadiusRange = SBGameAreaController.DistanceForDetonationDamage(j, BlockSubTypeForBlock, blockController.BlockSize());
				if(blockDamageRadiusRange > 0)
				{
					Gizmos.color = SBObjectCache.SharedInstance.BlockColorsGradient.Evaluate(j / 10f);
					Gizmos.DrawWireSphere(transform.position, blockDamageRadiusRange);
				}
			}
		}
	}
}
