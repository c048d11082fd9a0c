/*
 * Puts a copy of the input texture on the quad at startup, adjusted by the object cache's hue,
 * brightness and contrast helper with 0.5 for all four values.
 */
using UnityEngine;
using Holoville.HOTween;

public class MiscTestsScriptOfTheMomentA : MonoBehaviour
{
	public Texture inputTexture;
	public MeshRenderer outputQuad;

	public Material HueSatBlitMaterial;
	
	void Start()
	{
		outputQuad.material.mainTexture = SBObjectCache.SharedInstance.NewTextureWithHueBrightnessContrast(inputTexture, 0.5f, 0.5f, 0.5f, 0.5f);
	}
}
