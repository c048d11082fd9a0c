/*
 * Passes the selected-highlight percentage to the base responder, then shows the highlight meshes
 * only while that percentage is above one half. At start, it can replace the alpha of each mesh's
 * _ReflectColor with a clamped override.
 */
using UnityEngine;

public class SF3DUIInputHighlightableResponder : SF3DUIInputResponder
{
	public MeshRenderer[] highlightMeshes;

	public float highlightAlphaOverride = 1f;

	public virtual void Start()
	{
		// An override of exactly 1 leaves the materials untouched.
		if (highlightAlphaOverride != 1f && highlightMeshes != null)
		{
			for (int i = 0; i < highlightMeshes.Length; i++)
			{
				if (highlightMeshes[i] != null)
				{
					highlightMeshes[i].material.SetColor("_ReflectColor", highlightMeshes[i].material.GetColor("_ReflectColor").ColorWithAlpha(Mathf.Clamp01(highlightAlphaOverride)));
				}
			}
		}
	}

	public override void SetSelectedHighlightPercentage(float selectedHighlightPercentage)
	{
		base.SetSelectedHighlightPercentage(selectedHighlightPercentage);
		if (highlightMeshes != null)
		{
			for (int i = 0; i < highlightMeshes.Length; i++)
			{
				if (highlightMeshes[i] != null)
				{
					highlightMeshes[i].enabled = (selectedHighlightPercentage > 0.5f);
				}
			}
		}
	}
}
