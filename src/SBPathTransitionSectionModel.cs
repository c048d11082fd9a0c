using UnityEngine;

// One piece of a level path transition, in its own space: it starts at the origin, and the next
// section starts where this one ends.
public abstract class SBPathTransitionSectionModel : SBModelObject
{
	#region Path
	public abstract float SectionLength();

	public abstract Vector3 PositionForDistanceIntoSection(float distance);

	public abstract Quaternion RotationForDistanceIntoSection(float distance);

	// The roll of each section is in its rotation already, so the ship gets no extra tilt.
	public virtual Vector3 ShipTiltForDistanceIntoSection(float distance)
	{
		return Vector3.zero;
	}

	public Vector3 EndPosition()
	{
		return PositionForDistanceIntoSection(SectionLength());
	}

	public Quaternion EndRotation()
	{
		return RotationForDistanceIntoSection(SectionLength());
	}

	public Quaternion StartRotation()
	{
		return RotationForDistanceIntoSection(0f);
	}
	#endregion

	#region Code
	public abstract string CodeForSectionModel();
	#endregion
}
