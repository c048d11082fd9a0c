/*
 * Holds an axis-aligned box as its six side coordinates (x left and right, y bottom and top, z
 * front and back), with centre and size derived from them and value equality over all six.
 */
using UnityEngine;

public struct SFCuboidSides
{
	public float left;
	public float right;
	public float top;
	public float bottom;
	public float front;
	public float back;

	public static readonly SFCuboidSides zero = new SFCuboidSides();

	/// <summary>
	/// Each minimum starts at float.MaxValue and each maximum at −float.MaxValue, so the first
	/// point compared with min or max replaces all six.
	/// </summary>
	public void SetBoundsToInverseExtreme()
	{
		left = bottom = front = float.MaxValue;
		right = top = back = -float.MaxValue;
	}

	public Vector3 Center()
	{
		return new Vector3((left + right) / 2f, (top + bottom) / 2f, (front + back) / 2f);
	}

	public Vector3 Size()
	{
		return new Vector3(right - left, top - bottom, back - front);
	}

	public static bool operator ==(SFCuboidSides a, SFCuboidSides b)
	{
		return a.left == b.left && a.right == b.right && a.top == b.top && a.bottom == b.bottom && a.front == b.front && a.back == b.back;
	}

	public static bool operator !=(SFCuboidSides a, SFCuboidSides b)
	{
		return !(a == b);
	}

	public override bool Equals(object obj)
	{
		return obj is SFCuboidSides && this == (SFCuboidSides)obj;
	}

	public override int GetHashCode()
	{
		return left.GetHashCode() ^ right.GetHashCode() ^ top.GetHashCode() ^ bottom.GetHashCode() ^ front.GetHashCode() ^ back.GetHashCode();
	}
}
