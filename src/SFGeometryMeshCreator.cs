/*
 * Builds a Unity mesh from code: a subdivided flat grid with upward normals, UVs from 0 to 1 and
 * two triangles per cell.
 */
using UnityEngine;

public static class SFGeometryMeshCreator
{
	// A flat grid on the XZ plane, centred on the origin and facing up, its vertices row by row along x.
	public static Mesh CreatePlane(float width, float height, int widthSegments, int heightSegments)
	{
		int vertsAcross = widthSegments + 1;
		int vertsDown = heightSegments + 1;

		Vector3[] vertices = new Vector3[vertsAcross * vertsDown];
		Vector3[] normals = new Vector3[vertices.Length];
		Vector2[] uvs = new Vector2[vertices.Length];
		for (int z = 0; z < vertsDown; z++) {
			for (int x = 0; x < vertsAcross; x++) {
				int i = z * vertsAcross + x;
				float u = (float)x / widthSegments;
				float v = (float)z / heightSegments;
				vertices[i] = new Vector3((u - 0.5f) * width, 0f, (v - 0.5f) * height);
				normals[i] = Vector3.up;
				uvs[i] = new Vector2(u, v);
			}
		}

		int[] triangles = new int[widthSegments * heightSegments * 6];
		int t = 0;
		for (int z = 0; z < heightSegments; z++) {
			for (int x = 0; x < widthSegments; x++) {
				// Each cell joins corner i, the vertex one row further along z (i + vertsAcross)
				// and the next one along x; with 2 segments across (3 vertices per row), cell 0
				// gives triangles 0,3,1 and 1,3,4.
				int i = z * vertsAcross + x;
				triangles[t++] = i;
				triangles[t++] = i + vertsAcross;
				triangles[t++] = i + 1;
				triangles[t++] = i + 1;
				triangles[t++] = i + vertsAcross;
				triangles[t++] = i + vertsAcross + 1;
			}
		}

		Mesh mesh = new Mesh();
		mesh.name = "Plane";
		mesh.vertices = vertices;
		mesh.normals = normals;
		mesh.uv = uvs;
		mesh.triangles = triangles;
		mesh.RecalculateBounds();
		return mesh;
	}
}
