/*
 * Wraps one Unity mesh together with its vertex, normal, UV, triangle and colour arrays, plus an
 * offset field that the constructors leave at zero. It either reads the arrays from an existing
 * mesh or builds a new mesh from arrays it is given.
 */
using UnityEngine;

public class SBMeshCachedInfo {

	public Mesh mesh;
	public Vector3[] verts;
	public Vector3[] normals;
	public Vector2[] uvs;
	public int[] triangles;
	public Color[] colors;
	public Vector3 offset;

	public SBMeshCachedInfo( Mesh meshIn ) {

		this.mesh = meshIn;
		this.verts = meshIn.vertices;
		this.normals = meshIn.normals;
		this.uvs = meshIn.uv;
		this.triangles = meshIn.triangles;
		this.colors = meshIn.colors;
	}

	/// <summary>
	/// Builds a new mesh from the given arrays and keeps those same arrays as fields.
	/// </summary>
	public SBMeshCachedInfo( Vector3[] vertsIn, Vector3[] normalsIn, Vector2[] uvsIn, int[] trianglesIn, Color[] colorsIn ) {

		this.verts = vertsIn;
		this.normals = normalsIn;
		this.uvs = uvsIn;
		this.triangles = trianglesIn;
		this.colors = colorsIn;

		Mesh mesh = new Mesh();
		mesh.Clear();

		// The vertices are set before the triangles so the triangle indices are checked against
		// the new vertex count.
		mesh.vertices = this.verts;
		mesh.triangles = this.triangles;
		mesh.uv = this.uvs;
		mesh.colors = this.colors;
		mesh.normals = this.normals;

		this.mesh = mesh;
	}

	public void PrintDetails() {
		// Logs each array's length; a mesh without vertex colours shows colors: 0.
		Debug.Log( "Verts: " + this.verts.Length + 
				   " normals: " + this.normals.Length +
				   " uvs: " + this.uvs.Length +
				   " colors: " + this.colors.Length +
				   " tris: " + this.triangles.Length +
				   " mesh size: " + SFDebug.StringForVector3( this.mesh.bounds.size ) );
	}
}
