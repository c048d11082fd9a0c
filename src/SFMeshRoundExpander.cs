using UnityEngine;

public class SFMeshRoundExpander : MonoBehaviour 
{
	private Vector3[] startVerts;
	public Vector3 expansionValues;
	public bool updateContinuously;

	public float postScale = 1f;
	public Vector3 innerExpansion = Vector2.one;
	public Vector3 outterExpansion = Vector2.one;

	// Use this for initialization
	void Start () 
	{
		// Set up the tangents
		this.SetupTangents();

		// Move the object's verts to be more centered around the x and y
		this.CenterizeMesh();

		// Record the start verts so that we always calculate the correct transform when we adjust the properties
		// of the transform.
		this.startVerts = this.GetComponent<MeshFilter>().mesh.vertices;

		this.UpdateMeshFromProperties();

	}

	void SetupTangents()
	{
		Vector4[] tmpVec4 = new Vector4[this.GetComponent<MeshFilter>().mesh.vertexCount];

		for (var j = 0; j < tmpVec4.Length; j++)
			tmpVec4[j] = new Vector4(-1.0f, 0.0f, 0.0f, -1.0f);
			
		this.GetComponent<MeshFilter>().mesh.tangents = tmpVec4;
	}

	// Update is called once per frame
	void Update () 
	{
		if ( updateContinuously )
		{
			this.UpdateMeshFromProperties();
		}
	}

	void UpdateMeshFromProperties()
	{
		Vector2 extent = new Vector2(0.18891f, 0.2136f);

		// This function scales the mesh verts by the inner or outer expansion set 
		// by the inspector
		var verts = new Vector3[this.startVerts.Length];

		for( var i = 0; i < this.startVerts.Length; i ++ ) 
		{
			Vector3 vert = this.startVerts[i];

			if (
				(vert.x > 0.0f && vert.y > 0.0f && (vert.x > extent.x || vert.y > extent.y))
				||
				(vert.x < 0.0f && vert.y > 0.0f && (vert.x < -extent.x || vert.y > extent.y))
				||
				(vert.x < 0.0f && vert.y < 0.0f && (vert.x < -extent.x || vert.y < -extent.y))
				||
				(vert.x > 0.0f && vert.y < 0.0f && (vert.x > extent.x || vert.y < -extent.y))
			)
			{
				 vert.x *= outterExpansion.x;
				 vert.y *= outterExpansion.y;
			}
			else
			{
				 vert.x *= innerExpansion.x;
				 vert.y *= innerExpansion.y;
			}



			verts[i] =  vert;
		}

		// Update the mesh with the transformed verts
		this.GetComponent<MeshFilter>().mesh.vertices = verts;
	}

	void CenterizeMesh()
	{
		// We find the center in XY space, then move the mesh vertices to that center so that our expansion
		// don't move our object drastically, also makes rotation work about the center.
		Vector3[] myVertices = this.GetComponent<MeshFilter>().mesh.vertices;
		
		Vector3 left = myVertices[0];
		Vector3 right = myVertices[0];
		Vector3 top = myVertices[0];
		Vector3 bottom = myVertices[0];
		
		for(var i = 0; i < myVertices.Length; i ++ ) 
		{
			Vector3 vert = myVertices[i];
			
			if ( vert.x > right.x )
				right = vert;
			if ( vert.x < left.x )
				left = vert;
			if ( vert.y > top.y )
				top = vert;
			if ( vert.y < bottom.y )
				bottom = vert;
			
		}
		
		Vector3 center = new Vector3(left.x + right.x, top.y + bottom.y, 0.0f) * -1.0f / 2.0f;
		
		// Move vertices
		for(var i = 0; i < myVertices.Length; i ++ ) 
		{
			Vector3 vert = myVertices[i];
			myVertices[i] = vert + center;
		}
		
		// Update mesh
		this.GetComponent<MeshFilter>().mesh.vertices = myVertices;
	}

	void UpdateSimpleMeshExpansion()
	{
		// This function moves the mesh verts according to the x, y, and z properties properties set 
		// by the inspector
		var verts = new Vector3[this.startVerts.Length];

		for( var i = 0; i < this.startVerts.Length; i ++ ) 
		{
			Vector3 vert = this.startVerts[i];
			
			if (vert.x > 0.0f)
				 vert.x += expansionValues.x;
			
			if (vert.x < 0.0f)
				 vert.x -= expansionValues.x;
			
			if (vert.y > 0.0f)
				 vert.y += expansionValues.y;
			
			if (vert.y < 0.0f)
				 vert.y -= expansionValues.y;
			
			
			if (vert.z > 0.0f)
				 vert.z += expansionValues.z;
			
			if (vert.z < 0.0f)
				 vert.z -= expansionValues.z;
			
			vert *= postScale;

			verts[i] =  vert;
		}

		// Update the mesh with the transformed verts
		this.GetComponent<MeshFilter>().mesh.vertices = verts;


	}
}
