using UnityEngine;
using System.Collections.Generic;

public class SBObjectPool<T> where T : UnityEngine.Component
{
	public delegate void ObjectPoolDidActivateObject(SBObjectPool<T> objectPool, T newObject);
	public delegate void ObjectPoolWillRecycleObject(SBObjectPool<T> objectPool, T newObject);
	
	// Store the objects that are ready to instantiate
	private List<T> objectsReadyForUse = new List<T>();
	
	// Where all the instantiated objects should be placed in the scene
	private Transform holdingTransform;
	
	private ObjectPoolDidActivateObject didActivateCallback;
	private ObjectPoolWillRecycleObject willRecycleCallback;
	
	private T prefabForInstantiating;
	
	private bool isPrecaching; // Precaching is true during Precache call
	
	// Use this to create a pool of something in your scene
	public SBObjectPool(T prefab, Transform holdingTransformIn, ObjectPoolDidActivateObject didActivateCallbackIn = null, ObjectPoolWillRecycleObject willRecycleCallbackIn = null)
	{
		this.didActivateCallback = didActivateCallbackIn;
		this.willRecycleCallback = willRecycleCallbackIn;
		
		this.holdingTransform = holdingTransformIn;
		
		this.prefabForInstantiating = prefab;
		
		if(prefab == null || holdingTransformIn == null)
		{
			Debug.LogError("Prefab or transform null! Prefab: "+prefab+" transform: "+holdingTransformIn);
		}
	}
	
	// Grab the next ready object, or instantiate if there are none ready
	public T NewObjectInstance()
	{
		T returnObject;
		
		if(objectsReadyForUse.Count > 0)
		{
			returnObject = objectsReadyForUse[0];
			if(returnObject == null)
			{
				objectsReadyForUse.RemoveAt(0);
			
				Debug.LogError("Encountered null object in pool for "+typeof(T).ToString()+" ! Current count: "+objectsReadyForUse.Count);
				returnObject = CreateNewInstanceOfPrefab();
			}
			else
			{
				objectsReadyForUse.RemoveAt(0);
			}
			
			DidInstantiateNewInstant(returnObject);

			
		}
		else
		{
			// Nothing ready to go, instiantiate a new one
			returnObject = CreateNewInstanceOfPrefab();
		}
		returnObject.transform.parent = null;
		if(didActivateCallback != null  && isPrecaching == false)
		{
			didActivateCallback(this, returnObject);
		}
		return returnObject;
	}
	
	protected virtual void DidInstantiateNewInstant(T newlyCreatedInstance){}
	
	// Use this to return an object to the pool for reuse
	public void DoneWithObjectInstance(T objInst)
	{
		if(this.willRecycleCallback != null)
		{
			this.willRecycleCallback(this, objInst);
		}
		// Out with the old...
		Log("Destroying instance");
		UnityEngine.Object.Destroy(objInst.gameObject);
	}
	
	// Checks pool and the precaches more if not enough exist for quick access
	public void PreCache(int numToPreCache)
	{
		isPrecaching = true;
		// Prune any missing objects
		PruneObjectsReadyToUse();
		
		int difference = numToPreCache - this.objectsReadyForUse.Count;
		for(int i=0; i<difference; i++)
		{
			objectsReadyForUse.Add(CreateNewInstanceOfPrefab());
		}
		isPrecaching = false;
	}
	
	
	
	// Create a new instance off the prefab
	private T CreateNewInstanceOfPrefab()
	{
		T newObject = UnityEngine.Object.Instantiate(this.prefabForInstantiating);
		newObject.transform.parent = this.holdingTransform;
	
		return(newObject);
	}
	
	// Removes any missing game objects from the ready to use pile
	private void PruneObjectsReadyToUse()
	{
		int knockedOff = 0;
		for(int i = objectsReadyForUse.Count-1; i >= 0; i--)
		{
			if(objectsReadyForUse[i] == null)
			{
				knockedOff++;
				objectsReadyForUse.RemoveAt(i);
			}
		}
		Log("Pruned: "+knockedOff);
	}
	
	private void Log(string logString)
	{
	}
}
