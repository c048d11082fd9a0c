/*
 * Collapses part of a mesh and recentres it at startup. Every vertex below a height line is moved
 * onto a target object's local position, then all vertices are shifted so their average sits at
 * the origin. Both steps edit one cached vertex array and write it back, so the collapse must run
 * before the centring. A context-menu action builds a new mesh from the current one's data.
 */
using UnityEngine;
using Holoville.HOTween;

public class MiscQuickMeshEditHelperStuff : MonoBehaviour
{
	public float yOffset;
	Mesh mesh;
	Vector3[] meshVerts;
	public float yAdjustmentLine = 0.65f;
	public string SaveObjectName = "NewMesh";
	public GameObject moveToGameObj;
	
	void Start()
	{
		mesh = GetComponent<MeshFilter>().mesh;
		meshVerts = mesh.vertices;
		SaveObjectName = "LineChargeIcon";
		
		MoveAllToPoint();
		CenterizeMesh();
	}
	
	void Update()
	{
	}
	
	[ContextMenu("Move all to point")]
	void MoveAllToPoint()
	{
		for (int i = 0; i < meshVerts.Length; i++)
		{
			// Only vertices strictly below yAdjustmentLine (0.65 by default) move; a vertex
			// exactly on the line stays.
			if (meshVerts[i].y < yAdjustmentLine)
			{
				meshVerts[i] = moveToGameObj.transform.localPosition;
			}
		}
		mesh.vertices = meshVerts;
	}
	
	[ContextMenu("Centerize Mesh")]
	void CenterizeMesh()
	{
		Vector3 summedVertices = Vector3.zero;
		
		for (int i = 0; i < meshVerts.Length; i++)
		{
			summedVertices += meshVerts[i];
		}
		
		// Mean of all vertices: (0,0,0) and (2,4,0) average to (1,2,0), and subtracting it leaves
		// (-1,-2,0) and (1,2,0).
		Vector3 averageVertices = summedVertices / meshVerts.Length;
		
		for (int i = 0; i < meshVerts.Length; i++)
		{
			meshVerts[i] -= averageVertices;
		}
		
		mesh.vertices = meshVerts;
		// Bounds are recalculated because every vertex has just moved.
		mesh.RecalculateBounds();
	}
	
	[ContextMenu("Save Mesh to Project")]
	void SaveMeshToProject()
	{
		Mesh _mesh = mesh;
		// The mesh field is set only in Start, so this falls back to the shared mesh when Start
		// has not run.
		if (_mesh == null)
		{
			_mesh = GetComponent<MeshFilter>().sharedMesh;
		}

		Mesh cloneMesh = new Mesh();

		cloneMesh.vertices = _mesh.vertices;
		cloneMesh.uv = _mesh.uv;
		cloneMesh.uv2 = _mesh.uv2;
		cloneMesh.triangles = _mesh.triangles;

		cloneMesh.normals = _mesh.normals;
		cloneMesh.tangents = _mesh.tangents;

		cloneMesh.subMeshCount = _mesh.subMeshCount;

		// Triangles are copied per submesh after subMeshCount is set, so each index list lands in
		// its own submesh.
		for (int i = 0; i < _mesh.subMeshCount; i++)
		{
			cloneMesh.SetTriangles(_mesh.GetTriangles(i), i);
		}
	}
}
