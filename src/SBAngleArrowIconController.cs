/*
 * Deforms the arrow mesh on this object by cloning a snapshot of its first-read vertices and
 * shifting fixed groups of vertex indexes along one axis at a time. Every rebuild starts from that
 * snapshot, so shifts never compound. SetupAsCheckMark sets the shape parameters, scale, rotation
 * and tint, then triggers one rebuild.
 */
using UnityEngine;

public class SBAngleArrowIconController : MonoBehaviour 
{
	public bool modifyInRealtime = false;
	private MeshFilter arrowMesh;
	private Vector3[] originalVerts;
	public float tipConcavity = 0;
	public Vector2 leftTipShift;
	public Vector2 rightTipShift;
	
	void Start () 
	{
		arrowMesh = GetComponent<MeshFilter>();
	}
	
	void Update () 
	{
	}
	
	void UpdateVertsBasedOnParameters()
	{
		if (arrowMesh == null)
		{
			arrowMesh = GetComponent<MeshFilter>();
		}
		if (originalVerts == null)
		{
			// Captured only on the first rebuild, so repeated calls with the same parameters
			// always produce the same mesh.
			originalVerts = arrowMesh.mesh.vertices;
		}
		
		Vector3[] newVerts = (Vector3[])originalVerts.Clone();
		// tipConcavity moves one index group by +value and the other by -value on z. For example,
		// 0.18 separates the two groups by 0.36.
		ShiftVerts(2, tipConcavity, newVerts, new int[9]{11, 13, 21, 3, 5, 23, 7, 9, 20});
		ShiftVerts(2, -tipConcavity, newVerts, new int[9]{8, 14, 19, 0, 6, 16, 4, 10, 18});
		
		// The y component of each tip shift drives axis 0 and the x component drives axis 1.
		ShiftVerts( 0, leftTipShift.y, newVerts, new int[6]{11, 13, 21, 8, 14, 19});
		ShiftVerts( 0, rightTipShift.y, newVerts, new int[6]{3, 5, 23, 0, 6, 16});
		
		ShiftVerts( 1, leftTipShift.x, newVerts, new int[6]{11, 13, 21, 8, 14, 19});
		ShiftVerts( 1, rightTipShift.x, newVerts, new int[6]{3, 5, 23, 0, 6, 16});
		
		arrowMesh.mesh.vertices = newVerts;
	}
	
	public void SetupAsCheckMark()
	{
		tipConcavity = 0.18f;
		rightTipShift = new Vector2(-0.43f, 1.05f);
		
		transform.localScale = new Vector3(0.5f, 0.7f, 0.7f);
		transform.localRotation = Quaternion.Euler(0,0,90);
		UpdateVertsBasedOnParameters();
		
		SFUnityMaterialUtilities.SetMainColorOfMaterial(new Color(0.6029412f, 0.7379946f, 1), GetComponent<Renderer>().material);
	}
	
	private void ShiftVerts( int axis, float shift, Vector3[] verts, params int[] indexes )
	{
		foreach (var index in indexes) {
			// Indexing the array element modifies the stored Vector3 in place rather than a copy.
			verts[index][axis] += shift;
		}
	}
	
	
}
