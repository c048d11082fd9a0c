/*
 * Stretches and orients an arrow mesh so it spans from one point to another.
 * PointAtPositionFromPosition turns the distance into a length extension, and SetLengthExtension
 * pushes the rear vertices (z below -1) back by that amount and scales every vertex. The transform
 * is then placed and rotated to face the target. Vertices are always rebuilt from the first-read
 * snapshot.
 */
using UnityEngine;

public class SBArrowUIController : MonoBehaviour 
{
	private float lengthExtension;
	private Vector3[] initialVerts;
	private float sizeScalar = 1;
	
	void Start () 
	{
	}
		
	public void PointAtPositionFromPosition( float scaleSize, Vector3 pointAtPosition, Vector3 fromPosition, Vector3 upVector  )
	{
		sizeScalar = scaleSize;
		
		float totalPointingDistance = Vector3.Distance(pointAtPosition, fromPosition) * (1 / sizeScalar);
		float baseDistance = 4.34f;
		float normalizedPointDistance = totalPointingDistance / baseDistance;
		// The extension is the unscaled distance beyond the base length of 4.34. For example, a
		// distance of 6 at scale 2 gives 3, so the extension is 3 - 4.34 = -1.34.
		float lengthExtensionValue = (normalizedPointDistance - 1) * baseDistance;
		SetLengthExtension(lengthExtensionValue);
		
		Vector3 vectorOfPoint = SFMath.UnitVectorFromPositionToPosition(fromPosition, pointAtPosition);
		// Moves from the midpoint toward the target by half the scaled extension.
		transform.localPosition = (pointAtPosition + fromPosition)/2 + vectorOfPoint * ( sizeScalar ) * lengthExtension/2;
		// A zero up vector uses LookRotation's default up axis.
		if (upVector == Vector3.zero)
		{
			transform.localRotation = Quaternion.LookRotation(SFMath.VectorFromPointToPoint(transform.localPosition, pointAtPosition));
		} else 
		{
			transform.localRotation = Quaternion.LookRotation(SFMath.VectorFromPointToPoint(transform.localPosition, pointAtPosition), upVector);
		}
	}
	
	void Update () 
	{
	}
	
	public void SetLengthExtension( float lengthExt )
	{
		lengthExtension = lengthExt;
		
		Mesh thisMesh = GetComponent<MeshFilter>().mesh;
		if (initialVerts == null)
		{
			initialVerts = thisMesh.vertices;
		}
		
		Vector3[] newVerts = (Vector3[])initialVerts.Clone();
		for (int i = 0; i < newVerts.Length; ++i) {
			// Only vertices behind z = -1 move, so the front part keeps its shape while the shaft
			// lengthens.
			if (newVerts[i].z < -1)
			{
				newVerts[i].z -= lengthExt;
			}
			// A zero scalar would collapse every vertex to the origin, so scaling is skipped and
			// the vertices keep their unscaled size.
			if (sizeScalar != 0)
			{
				newVerts[i] = newVerts[i] * sizeScalar;
			}
		}
		
		thisMesh.vertices = newVerts;			
	}
	
	public float LengthExtension()
	{
		return lengthExtension;
	}
}
