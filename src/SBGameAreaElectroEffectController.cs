/*
 * Creates and removes electro arc effects for the game area: each new arc gets its own child
 * object carrying an SBElectroArcEffectController, and the controller is told it will be destroyed
 * before its object goes.
 */
using UnityEngine;

public class SBGameAreaElectroEffectController : MonoBehaviour {

	public SBGameAreaElectroEffectController()
	{
	
	}
	
	
	public SBElectroArcEffectController NewEllipticalArc(Transform startTransform, Transform endTransform, float height)
	{
		GameObject go = new GameObject("ElectroEffect");
		go.transform.parent = transform;
		
		SBElectroArcEffectController electroController = go.AddComponent<SBElectroArcEffectController>();
		
		electroController.CreateNewArcEffect(startTransform, endTransform, 8, height);
		
		return electroController;
	}
	
	public void DestroyElectroArcEffect(SBElectroArcEffectController arcEffect)
	{
		arcEffect.WillBeDestroyed();
		GameObject.Destroy(arcEffect.gameObject);
	}
}
