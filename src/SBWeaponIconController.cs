using UnityEngine;

// A prefab icon (ship, cannon, missile, camera, microphone, live) whose renderers take the HUD or menu materials.
public class SBWeaponIconController : MonoBehaviour
{
	public MeshRenderer[] meshRenderers;
	public MeshRenderer[] highlightMeshRenderers;

	public void SetMeshRenderersToMaterial(Material material)
	{
		for (int i = 0; i < meshRenderers.Length; i++)
		{
			meshRenderers[i].sharedMaterial = material;
		}
	}

	public void SetHighlightMeshRenderersToMaterial(Material material)
	{
		for (int i = 0; i < highlightMeshRenderers.Length; i++)
		{
			highlightMeshRenderers[i].sharedMaterial = material;
		}
	}
}
