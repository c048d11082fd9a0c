/*
 * Positions and tangents come from the curve by distance along it. The rotation looks along the
 * tangent, and its up vector is slerped from world up to endUpVector by the fraction of the length
 * covered. CodeForSectionModel writes C# source that rebuilds this section with the same control
 * points, segment length and end up vector.
 */
using UnityEngine;
using System.Globalization;

// A cubic Bezier curve travelled at a constant rate: distances are measured along the curve. The
// section looks along the curve, its up turning from Vector3.up to endUpVector on the way.
public class SBPathTransitionConstantRateBezierCurveSectionModel : SBPathTransitionSectionModel
{
	public ConstantRateBezierCurve bezierCurve;
	public Vector3 endUpVector;

	public SBPathTransitionConstantRateBezierCurveSectionModel(ConstantRateBezierCurve bezierCurve, Vector3 endUpVector)
	{
		this.bezierCurve = bezierCurve;
		this.endUpVector = endUpVector;
	}

	/// <summary>
	/// With no end up vector given, the up stays Vector3.up for the whole section.
	/// </summary>
	public SBPathTransitionConstantRateBezierCurveSectionModel(ConstantRateBezierCurve bezierCurve) : this(bezierCurve, Vector3.up)
	{
	}

	#region Path
	public override float SectionLength()
	{
		return bezierCurve.Length();
	}

	public override Vector3 PositionForDistanceIntoSection(float distance)
	{
		return bezierCurve.PointAtDistance(distance);
	}

	public override Quaternion RotationForDistanceIntoSection(float distance)
	{
		// Example: halfway along with endUpVector (1,0,0), the up is about (0.71, 0.71, 0).
		// Vector3.Slerp clamps its fraction, so distances past either end keep that end's up
		// vector.
		Vector3 upVector = Vector3.Slerp(Vector3.up, endUpVector, distance / SectionLength());
		return Quaternion.LookRotation(bezierCurve.TangentAtDistance(distance), upVector);
	}
	#endregion

	#region Code
	public override string CodeForSectionModel()
	{
		// Numbers use the invariant culture, so decimals always print with a dot, and the f suffix
		// makes them float literals in the generated code.
		return "new SBPathTransitionConstantRateBezierCurveSectionModel(\n\tnew ConstantRateBezierCurve(" + SFDebug.StringForVector3(bezierCurve.p0) + ", " + SFDebug.StringForVector3(bezierCurve.p1) + ", "
			+ SFDebug.StringForVector3(bezierCurve.p2) + ", " + SFDebug.StringForVector3(bezierCurve.p3) + ", desiredSegmentLength:" + bezierCurve.DesiredSegmentLength.ToString(CultureInfo.InvariantCulture) + "f), " + SFDebug.StringForVector3(endUpVector) + "\n)";
	}
	#endregion
}
