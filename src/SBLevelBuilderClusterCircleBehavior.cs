using UnityEngine;

public class SBLevelBuilderClusterCircleBehavior : MonoBehaviour 
{
	public float Radius;
	public int NumberOfBlocks;
	
	private float lastRadius;
	private int lastNumberOfBlocks;
	
	private bool hasInitialized;
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
		if(!hasInitialized)
		{
			hasInitialized = true;
			// when first spawning the block, the children are already in the proper setup
		    // so initialize off of existing positions
			InitializeFromSubGameObjects();
		}
	}
	
	void InitializeFromSubGameObjects()
	{
		float foundTotalRadius = 0;
		int count = 0;
		foreach (Transform child in transform) 
		{
			SBLevelBuilderGameplayObjectInfo gameObj = child.gameObject.GetComponent<SBLevelBuilderGameplayObjectInfo>();
			if(gameObj != null)
			{
				count++;
				foundTotalRadius += Vector3.Distance(Vector3.zero, gameObj.gameObject.transform.localPosition);
			}
			
		}
	}
	
	void ResetupBlocks(float radius, int numberOfBlocks)
	{
		Radius = radius;
		NumberOfBlocks = numberOfBlocks;
	}
}
