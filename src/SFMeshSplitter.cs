/*
 * Splits a mesh into child objects when R is pressed. It looks for jumps between consecutive
 * vertices and between consecutive triangles. When both scans find the same number of runs, each
 * vertex run is paired with its triangle run. The pair becomes a recentred sub-mesh under this
 * transform. A ready-to-paste line of code calling CreateSubMeshGameObject with those indices is
 * also logged. Each press destroys the objects made by the previous press.
 */
using UnityEngine;
using System.Collections.Generic;

public class SFMeshSplitter : MonoBehaviour 
{
	public float testDistTriOffset;
	public float testDist = 1f;

	/// <summary>
	/// Holds the sub-mesh objects from the latest split so the next split can remove them.
	/// </summary>
	private List<GameObject> testCreatedGameObjects = new List<GameObject>();

	// Use this for initialization
	void Start () 
	{
	}

	void DoMeshFindingAndSplitting()
	{
		foreach ( GameObject go in this.testCreatedGameObjects )
		{
			Destroy( go );
		}
		this.testCreatedGameObjects.Clear();

		Mesh myMesh = this.GetComponent<MeshFilter>().mesh;

		SBMeshCachedInfo wordModelMeshCache = new SBMeshCachedInfo( myMesh );

		wordModelMeshCache.PrintDetails();

		// Holds split points: 0, each index i where vertex i is more than testDist from vertex
		// i-1, then the vertex count. For example, with 10 vertices and one jump before vertex 4,
		// it holds [0,4,10], giving runs 0–4 and 4–10.
		List <int> vertCountLine = new List<int>();
		vertCountLine.Add( 0 );
		for( int i = 1; i < wordModelMeshCache.verts.Length; i ++ )
		{
			float dist = Vector3.Distance( wordModelMeshCache.verts[i], wordModelMeshCache.verts[i-1] );

			if ( dist > this.testDist  )
			{
				vertCountLine.Add( i );
			}
		}
		vertCountLine.Add( wordModelMeshCache.verts.Length );

		List <int> triVertCountLine = new List<int>();
		triVertCountLine.Add( 0 );
		// Counts in triangles, not indices, comparing the first vertex of triangle i with the
		// first vertex of triangle i-1. The threshold is widened by testDistTriOffset.
		for ( int i= 1; i < wordModelMeshCache.triangles.Length / 3; i++ )
		{
			float dist = Vector3.Distance( wordModelMeshCache.verts[wordModelMeshCache.triangles[i*3]], wordModelMeshCache.verts[wordModelMeshCache.triangles[(i-1)*3]] );

			if ( dist > this.testDist + this.testDistTriOffset )
			{
				triVertCountLine.Add( i );
			}
		}
		triVertCountLine.Add( wordModelMeshCache.triangles.Length / 3 );

		Material meshMat = this.GetComponent<MeshRenderer>().material;
		Transform meshParent = this.transform;
		string meshBaseString = "FaceSideRounding";

		// The k-th vertex run is paired with the k-th triangle run only when both scans produced
		// the same number of runs.
		if ( vertCountLine.Count == triVertCountLine.Count ) 
		{	
			Debug.Log("Match, at count " + ( vertCountLine.Count - 1 ));
			string s = string.Empty;
			for ( int i = 1; i < vertCountLine.Count; i ++ )
			{

				this.testCreatedGameObjects.Add( this.CreateSubMeshGameObject( meshBaseString + "_" + i.ToString(), vertCountLine[i-1], vertCountLine[i], triVertCountLine[i-1], triVertCountLine[i], wordModelMeshCache, meshMat, meshParent ) );

				// The logged call names fullMeshCacheInfo, meshMat and meshParent, so those must
				// exist where the line is pasted.
				s += "this.AddLetterSubGameObject(0, this.CreateSubMeshGameObject(meshBaseString + \"_" + i.ToString() + "\", " + vertCountLine[i-1] + ", " + vertCountLine[i] + ", " + triVertCountLine[i-1] + ", " + triVertCountLine[i] + ", fullMeshCacheInfo, meshMat, meshParent));\n";
			}

			Debug.Log(s);
		} 
		else 
		{
			Debug.LogWarning("Mismatch, vert splits: " + (vertCountLine.Count - 1 ) + " tri splits: " + (triVertCountLine.Count - 1) );
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
		if ( Input.GetKeyDown( KeyCode.R ) )
		{
			this.DoMeshFindingAndSplitting();
		}
	}

	public  GameObject CreateSubMeshGameObject( string gameObjectName, int vertIndexStart, int vertIndexEnd, int triIndexStart, int triIndexEnd, SBMeshCachedInfo fullMeshCacheInfo, Material meshMat, Transform meshParent )
	{
		SBMeshCachedInfo meshInfo = this.SplitMeshSectionFromMesh( vertIndexStart, vertIndexEnd, triIndexStart, triIndexEnd, fullMeshCacheInfo );
		return this.NewSubMeshGameObject( meshInfo, gameObjectName, meshMat, meshParent );
	}

	/// <summary>
	/// Copies vertices [vertIndexStart, vertIndexEnd) and triangles [triIndexStart, triIndexEnd)
	/// into a standalone mesh whose vertices sit around the Center() of their bounds. It returns
	/// that point as the offset.
	/// </summary>
	private SBMeshCachedInfo SplitMeshSectionFromMesh( int vertIndexStart, int vertIndexEnd, int triIndexStart, int triIndexEnd, SBMeshCachedInfo meshCache )
	{
		int vertLength = vertIndexEnd - vertIndexStart;

		
		Vector3[] finalVerts = new	Vector3[ vertLength ];
		Vector3[] finalNormals = new Vector3[ vertLength ];
		// Vertex colours are optional; an empty colour array stays empty in the slice.
		Color[] finalColors = meshCache.colors.Length > 0 ? new Color[ vertLength ] : new Color[ 0 ] ;
		Vector2[] finalUVs = new Vector2[ vertLength ];

		SFCuboidSides boundSides;
		boundSides = new SFCuboidSides();
		boundSides.SetBoundsToInverseExtreme();

		for ( int i = vertIndexStart; i < vertIndexEnd; i ++ )
		{
			finalNormals[i - vertIndexStart] = meshCache.normals[i];
			
			if( finalColors.Length > 0 ) 
			{
				finalColors[i - vertIndexStart] = meshCache.colors[i];
			}
			
			finalUVs[ i - vertIndexStart ] = meshCache.uvs[i];
			
			
			// Each side of the bounds is widened to the slice's extreme coordinate on that axis.
			if ( meshCache.verts[i].x < boundSides.left ) boundSides.left = meshCache.verts[i].x;
			if ( meshCache.verts[i].y > boundSides.top ) boundSides.top = meshCache.verts[i].y;
			if ( meshCache.verts[i].z < boundSides.front ) boundSides.front = meshCache.verts[i].z;
			if ( meshCache.verts[i].x > boundSides.right ) boundSides.right = meshCache.verts[i].x;
			if ( meshCache.verts[i].y < boundSides.bottom ) boundSides.bottom = meshCache.verts[i].y;
			if ( meshCache.verts[i].z > boundSides.back ) boundSides.back = meshCache.verts[i].z;
			
		}
		
		Vector3 sliceMeshOffset = boundSides.Center();
		
		
		for ( int i = vertIndexStart; i < vertIndexEnd; i ++ )
		{
			
			// Subtracting the offset recentres the slice; NewSubMeshGameObject puts it back by
			// setting localPosition to that offset.
			finalVerts[ i - vertIndexStart ] = meshCache.verts[i] - sliceMeshOffset;
		}
		
		// Triangle counts times three give positions in the flat index array, e.g. triangles 2 to
		// 5 cover indices 6 to 14.
		int triI = triIndexStart * 3;
		int triE = triIndexEnd * 3;
		int[] finalTriangles = new int[ triE - triI ];
		
		
		for ( int i= 0; i < finalTriangles.Length; i ++ )
		{
			// Indices are rebased to the slice, e.g. with vertIndexStart 4 an index of 6 becomes
			// 2. This only holds if the run's triangles use vertices from this run alone.
			finalTriangles[i] = meshCache.triangles[ i + triI ] - vertIndexStart;
		}
		
		SBMeshCachedInfo meshInfo = new SBMeshCachedInfo( finalVerts, finalNormals, finalUVs, finalTriangles, finalColors );

		meshInfo.offset = sliceMeshOffset;
		
		return meshInfo;
	}

	private GameObject NewSubMeshGameObject( SBMeshCachedInfo meshCacheInfo, string gameObjectName, Material material, Transform parentTransform )
	{
		GameObject subMesh = new GameObject( gameObjectName );
		
		MeshFilter filter = subMesh.AddComponent< MeshFilter >();
		filter.mesh = meshCacheInfo.mesh;
		MeshRenderer renderer = filter.gameObject.AddComponent< MeshRenderer >();
		renderer.material = material;
		
		// Identity scale and rotation plus the offset position make the sub-mesh line up with the
		// source mesh in parent space.
		subMesh.transform.parent = parentTransform;
		subMesh.transform.localScale = Vector3.one;
		subMesh.transform.localRotation = Quaternion.identity;
		subMesh.transform.localPosition = meshCacheInfo.offset;
		
		return subMesh;
	}
}
