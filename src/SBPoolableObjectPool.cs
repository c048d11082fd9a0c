/*
 * Pool for poolable behaviours that calls WillReuseObject on objects taken from the ready list,
 * but not on freshly created ones.
 */
using UnityEngine;

public class SBPoolableObjectPool<T> : SBObjectPool<T> where T : UnityEngine.MonoBehaviour, ISBObjectPoolable
{
	public SBPoolableObjectPool(T prefab, Transform holdingTransformIn) 
	                : base(prefab, holdingTransformIn, null, null)
	{
		
	}
	
	protected override void DidInstantiateNewInstant (T newlyCreatedInstance)
	{
		newlyCreatedInstance.WillReuseObject();
	}
}
