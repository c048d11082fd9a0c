/*
 * Prepares a cube asteroid mesh for a given size through its mesh modifier; the enable and disable
 * hooks do nothing.
 */
using UnityEngine;

public class SBAsteroidVisualController : SBVisualEffectObjectController {

	//Assignables	
	public SFMeshCubeModifier cubeMeshModifier;

	//Lifecycle
	private void Start () {
	}

	//Methods
	public override void EnableVisual() {
	}
	
	public override void DisableVisual() {
	}

	/// <summary>
	/// Applies edge extension and scale first, then remaps UVs at 0.3 of the new scale.
	/// </summary>
	public void SetupWithScale(Vector3 newScale) {
		cubeMeshModifier.randomizeUvs = true;
		cubeMeshModifier.ApplyEdgeExtension(1f, true);
		cubeMeshModifier.ApplyScale(newScale);
		cubeMeshModifier.RemapUvs(newScale * 0.3f, 0.1f);
	}
}
