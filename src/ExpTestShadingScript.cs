/*
 * Colours each vertex by its horizontal UV at startup: u = 0 gives red, 1 gives green and 0.5 an
 * even mix.
 */
using UnityEngine;

public class ExpTestShadingScript : MonoBehaviour
{
	void Start()
	{
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		Vector2[] uVs = mesh.uv;   
		Color[] newColours = new Color[uVs.Length];

		for (int i = 0; i < uVs.Length; i++)
		{
			newColours[i] = Color.Lerp(Color.red, Color.green, uVs[i].x);
		} 

		mesh.colors = newColours;
	}
	
	void Update()
	{
	}
}
