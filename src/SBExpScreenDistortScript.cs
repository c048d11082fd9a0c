/*
 * Attaches a screen vertex-grid controller to this object's camera. Activate sets the grid up for
 * the camera, and Deactivate turns off its rendering.
 */
using UnityEngine;
using Holoville.HOTween;

public class SBExpScreenDistortScript : MonoBehaviour
{
	public SFScreenVertexGridController screenGridControllerPrefab;
	public SFScreenVertexGridController screenGrid;

	void Start()
	{
		Activate();
	}
	
	[ContextMenu("Activate")]
	void Activate()
	{
		// A new grid is made from the prefab only when none is assigned, so repeated activation
		// reuses it.
		if (screenGrid == null)
		{
			screenGrid = Instantiate(screenGridControllerPrefab);
		}
		
		screenGrid.SetupForCamera(GetComponent<Camera>());
	}

	[ContextMenu("Deactivate")]
	void Deactivate()
	{
		screenGrid.DisableRendering();
	}
}
