/*
 * Evaluates a cubic Bezier curve from four control points and maps distance along it to curve
 * time, so a caller can move along it at a constant rate. Distance queries go through an arc
 * length table that BuildTableIfNeeded builds on first use and rebuilds after any control point
 * changes; time queries use the formulas directly.
 */
using UnityEngine;

public class ConstantRateBezierCurve
{
	#region Variables
	public Vector3 p0;
	public Vector3 p1;
	public Vector3 p2;
	public Vector3 p3;

	private float desiredSegmentLength;

	// arc length table: curve time and length travelled at each sample, for the points it was built from
	private Vector3[] tablePoints;
	private float[] tableTimes;
	private float[] tableLengths;
	#endregion

	public ConstantRateBezierCurve(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float desiredSegmentLength)
	{
		this.p0 = p0;
		this.p1 = p1;
		this.p2 = p2;
		this.p3 = p3;
		this.desiredSegmentLength = desiredSegmentLength;
	}

	public Vector3[] Points {
		get { return new Vector3[] { p0, p1, p2, p3 }; }
	}

	public float DesiredSegmentLength {
		get { return desiredSegmentLength; }
	}

	#region Distance
	public float Length()
	{
		BuildTableIfNeeded();
		return tableLengths[tableLengths.Length - 1];
	}

	public Vector3 PointAtDistance(float distance)
	{
		return PointAtTime(TimeForDistance(distance));
	}

	public Vector3 TangentAtDistance(float distance)
	{
		return TangentAtTime(TimeForDistance(distance)).normalized;
	}

	/// <summary>
	/// Distances at or below zero give time 0, and those at or past the length give 1. In between,
	/// it interpolates inside the table segment that holds the distance. Example: lengths 3 and 5
	/// at times 0.06 and 0.08, with distance 4, give 0.07.
	/// </summary>
	public float TimeForDistance(float distance)
	{
		BuildTableIfNeeded();

		int last = tableLengths.Length - 1;
		if (distance <= 0f) {
			return 0f;
		}
		if (distance >= tableLengths[last]) {
			return 1f;
		}

		// first sample at or past the distance
		int low = 1;
		int high = last;
		while (low < high) {
			int mid = (low + high) / 2;
			if (tableLengths[mid] < distance) {
				low = mid + 1;
			} else {
				high = mid;
			}
		}

		float segmentLength = tableLengths[low] - tableLengths[low - 1];
		// A zero-length segment, where consecutive samples coincide, takes its start time instead
		// of dividing by zero.
		float percentage = segmentLength > 0f ? (distance - tableLengths[low - 1]) / segmentLength : 0f;
		return Mathf.Lerp(tableTimes[low - 1], tableTimes[low], percentage);
	}
	#endregion

	#region Time
	public Vector3 PointAtTime(float t)
	{
		float u = 1f - t;
		return (u * u * u) * p0 + (3f * u * u * t) * p1 + (3f * u * t * t) * p2 + (t * t * t) * p3;
	}

	public Vector3 TangentAtTime(float t)
	{
		float u = 1f - t;
		return (3f * u * u) * (p1 - p0) + (6f * u * t) * (p2 - p1) + (3f * t * t) * (p3 - p2);
	}
	#endregion

	#region Table
	private void BuildTableIfNeeded()
	{
		// tablePoints is a fresh array from Points, so changing p0 to p3 after a build fails this
		// check and rebuilds the table.
		if (tablePoints != null && tablePoints[0] == p0 && tablePoints[1] == p1 && tablePoints[2] == p2 && tablePoints[3] == p3) {
			return;
		}
		tablePoints = Points;

		// rough length from a coarse polyline, to pick a sample count near the desired segment length
		float roughLength = 0f;
		Vector3 previous = p0;
		for (int i = 1; i <= 32; i++) {
			Vector3 point = PointAtTime(i / 32f);
			roughLength += Vector3.Distance(previous, point);
			previous = point;
		}
		// Example: a rough length of 100 and a desired length of 2 give 50 segments, so 51
		// entries. Entry 0 keeps time 0 and length 0 from array creation.
		int segments = Mathf.Max(32, Mathf.CeilToInt(roughLength / desiredSegmentLength));

		tableTimes = new float[segments + 1];
		tableLengths = new float[segments + 1];
		// Summed in double and rounded to float per entry, so small chords keep their precision as
		// the total grows.
		double travelled = 0.0;
		previous = p0;
		for (int i = 1; i <= segments; i++) {
			float t = (float)i / segments;
			Vector3 point = PointAtTime(t);
			travelled += Vector3.Distance(previous, point);
			previous = point;
			tableTimes[i] = t;
			tableLengths[i] = (float)travelled;
		}
	}
	#endregion
}
