using UnityEngine;

// The route between two levels as a list of points, each with its up vector.
public class SBLevelPathTransitionModel : SBModelObject
{
	public Vector3[] Path { get; set; }
	public Vector3[] UpVectors { get; set; }
	public float Duration { get; set; }

	public virtual Vector3 EndPosition()
	{
		return Path[Path.Length - 1];
	}

	public virtual Quaternion EndRotation()
	{
		return Quaternion.LookRotation(Path[Path.Length - 1] - Path[Path.Length - 2], UpVectors[UpVectors.Length - 1]);
	}
}
