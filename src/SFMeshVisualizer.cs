/*
 * A play-mode debugging aid for a mesh. Arrow keys step vertexIndexHighlight up or down. While the
 * object is selected, gizmos mark the three vertices of that triangle number and the vertex of
 * that index. Context menu items print that triangle or overwrite its UVs. Mesh data is cached
 * only by SetupMeshProperites, which only OnDrawGizmosSelected calls, so the menu items log
 * "Can't" until the gizmos have drawn once.
 */
using UnityEngine;

public class SFMeshVisualizer : MonoBehaviour {

	/// <summary>
	/// One number serves as both a triangle number and a vertex index.
	/// </summary>
	public int vertexIndexHighlight;

	private Mesh cubeMesh;
	private Vector3[] cubeMeshVertices;
	private Vector2[] cubeMeshUVs;
	private int[] cubeMeshTriangles;
	private Color[] cubeMeshColors;

	public bool gizmosShowUvs = true;
	public bool gizmosShowVerts = true;
	public float gizmoVertScalar = 4f;
	public float gizmoUvsScalar = 4f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.UpArrow)) 
		{
			// There is no clamping; each use checks the range itself.
			this.vertexIndexHighlight ++;
			
			
		}
		else if (Input.GetKeyDown(KeyCode.DownArrow)) 
		{
			this.vertexIndexHighlight --;
		}
	}
	
	void SetupMeshProperites()
	{
		// The arrays are read once; later changes to the mesh are not seen, apart from UVs written
		// back here.
		if ( this.cubeMesh == null )
		{
			this.cubeMesh = this.gameObject.GetComponent<MeshFilter>().mesh;
			this.cubeMeshVertices = cubeMesh.vertices;
			this.cubeMeshTriangles = cubeMesh.triangles;
			this.cubeMeshUVs = cubeMesh.uv;
			this.cubeMeshColors = cubeMesh.colors;

			Debug.Log("Mesh Verts: " + this.cubeMeshVertices.Length + " uvs: " + cubeMesh.uv.Length + " tri: " + cubeMeshTriangles.Length + " colors: " + cubeMeshColors.Length );
		}	
	}

	[ContextMenu("Print Triangle Info")]
	void PrintTriInfo()
	{
		// Triangle number times three gives its first index, e.g. triangle 5 reads indices 15, 16
		// and 17.
		int whichTri = this.vertexIndexHighlight * 3;
		if ( this.cubeMeshTriangles == null || whichTri < 0 ) { Debug.LogWarning("Can't"); return; }
		
		if ( whichTri + 2 < this.cubeMeshTriangles.Length )
		{
			string p = "Triangle: " + this.vertexIndexHighlight + " Tri index: " + whichTri + "\n";

			int[] tri = new int[] {this.cubeMeshTriangles[whichTri], this.cubeMeshTriangles[whichTri+1], this.cubeMeshTriangles[whichTri+2]};

			p += "R|1 tri:" + tri[0] + " pos: " + this.cubeMeshVertices[ this.cubeMeshTriangles[whichTri] ] + " uv: " + this.cubeMeshUVs[ this.cubeMeshTriangles[whichTri] ] + "\n";
			p += "G|2 tri:" + tri[1] + " pos: " + this.cubeMeshVertices[ this.cubeMeshTriangles[whichTri+1] ] + " uv: " + this.cubeMeshUVs[ this.cubeMeshTriangles[whichTri+1] ] + "\n";
			p += "B|3 tri:" + tri[2] + " pos: " + this.cubeMeshVertices[ this.cubeMeshTriangles[whichTri+2] ] + " uv: " + this.cubeMeshUVs[ this.cubeMeshTriangles[whichTri+2] ] + "\n";
			
			Debug.Log( p );
		}
		else
		{
			Debug.LogWarning("Can't");
		}
	}

	[ContextMenu("Override Triangle UV")]
	void ForceOverrideCurrentTriangle()
	{
		int whichTri = this.vertexIndexHighlight * 3;
		if ( this.cubeMeshTriangles == null || whichTri < 0 ) { Debug.LogWarning("Can't"); return; }
		
		
		if ( whichTri + 2 < this.cubeMeshTriangles.Length )
		{

			// The UVs are stored per vertex, so any other triangle sharing these vertices changes
			// too.
			this.cubeMeshUVs[this.cubeMeshTriangles[whichTri]] = new Vector2( 0f, 1f );
			this.cubeMeshUVs[this.cubeMeshTriangles[whichTri+1]] = new Vector2( .5f, 1f );
			this.cubeMeshUVs[this.cubeMeshTriangles[whichTri+2]] = new Vector2( 0f, .5f );
			
			// Edits to the cached array reach the mesh only once the whole array is assigned back.
			this.cubeMesh.uv = this.cubeMeshUVs;
		}
		else
		{
			Debug.LogWarning("Can't");
		}
	}
	
	void OnDrawGizmosSelected()
	{
		// This guard means the cache is built, and the mesh read, only during play.
		if (!Application.isPlaying) return;
		
		this.SetupMeshProperites();


		if ( this.gizmosShowUvs )
		{
			int whichTri = this.vertexIndexHighlight * 3;

			if( whichTri >= 0 && whichTri + 2 < this.cubeMeshTriangles.Length )
			{
				
				Gizmos.color = Color.red;
				
				// The sphere radius is 0.03 times gizmoUvsScalar, i.e. 0.12 with the default of 4.
				Gizmos.DrawSphere( WorldPositionForVert( this.cubeMeshVertices[ this.cubeMeshTriangles[whichTri] ] ), 0.03f * this.gizmoUvsScalar );
				Gizmos.color = Color.green;
				Gizmos.DrawSphere( WorldPositionForVert( this.cubeMeshVertices[ this.cubeMeshTriangles[whichTri+1] ] ), 0.03f * this.gizmoUvsScalar );
				Gizmos.color = Color.cyan;
				Gizmos.DrawSphere( WorldPositionForVert( this.cubeMeshVertices[ this.cubeMeshTriangles[whichTri+2] ] ), 0.03f * this.gizmoUvsScalar );
			}
		}
		if ( this.gizmosShowVerts && this.vertexIndexHighlight >= 0 && this.vertexIndexHighlight < this.cubeMeshVertices.Length )
		{
			Gizmos.color = Color.yellow;

			// A yellow cube marks the vertex at the same index, sized 0.03 times gizmoVertScalar
			// per side.
			Gizmos.DrawCube( WorldPositionForVert( this.cubeMeshVertices[ this.vertexIndexHighlight ] ), Vector3.one * 0.03f * this.gizmoVertScalar );
		}
	}
	
	private Vector3 WorldPositionForVert( Vector3 vert )
	{
		// Mesh vertices are local, so they are converted through this transform before gizmos draw
		// them in world space.
		return SFUnityTransformUtilities.WorldPositionForLocalPositionInTransform( vert, this.transform );
	}
}
