/*
 * Position depends only on the distance given. The roll eases with twistEaseType from 0 at the
 * start to twistAngle at the end. CodeForSectionModel writes C# source that rebuilds the same
 * section.
 */
using UnityEngine;
using System.Globalization;

// A straight run along +z, rolling about it by twistAngle degrees on the way.
public class SBPathTransitionStraightSectionModel : SBPathTransitionSectionModel
{
	public float distance;
	public float twistAngle;
	public SBEaseType twistEaseType;

	/// <summary>
	/// The constAccelToZero argument is stored as twistAngle.
	/// </summary>
	public SBPathTransitionStraightSectionModel(float distance, float constAccelToZero, SBEaseType easeType)
	{
		this.distance = distance;
		this.twistAngle = constAccelToZero;
		this.twistEaseType = easeType;
	}

	#region Path
	public override float SectionLength()
	{
		return distance;
	}

	public override Vector3 PositionForDistanceIntoSection(float distanceIn)
	{
		// Not clamped to the section: distances past its end continue along z.
		return new Vector3(0f, 0f, distanceIn);
	}

	public override Quaternion RotationForDistanceIntoSection(float distanceIn)
	{
		// The fraction is clamped, so before the start or past the end the roll stays at 0 or at
		// twistAngle. Example: with twistAngle 90, halfway along, and an ease that maps 0.5 to
		// 0.5, the roll is 45 degrees.
		float percentage = SFAnimatedValue.EasedPercentageForValueAndType(Mathf.Clamp01(distanceIn / distance), twistEaseType);
		return Quaternion.Euler(0f, 0f, twistAngle * percentage);
	}
	#endregion

	#region Code
	public override string CodeForSectionModel()
	{
		// The ease type prints by its enum name, and the numbers print in the invariant culture
		// with an f suffix.
		return "new SBPathTransitionStraightSectionModel(distance:" + distance.ToString(CultureInfo.InvariantCulture) + "f, constAccelToZero: " + twistAngle.ToString(CultureInfo.InvariantCulture) + "f, easeType:SBEaseType." + twistEaseType + ")";
	}
	#endregion
}
