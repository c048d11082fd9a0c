/*
 * Holds a rectangle by its four edge coordinates, with y rising upward so top is the larger value,
 * as the inclusive bottom ≤ y ≤ top test in ContainsPoint shows.
 */
using UnityEngine;

public struct SFRectSides
{
	public float left;
	public float right;
	public float top;
	public float bottom;

	public static readonly SFRectSides zero = new SFRectSides(0, 0, 0, 0);

	public SFRectSides(float leftIn, float rightIn, float topIn, float bottomIn)
	{
		left = leftIn;
		right = rightIn;
		top = topIn;
		bottom = bottomIn;
	}

	public float width
	{
		get { return right - left; }
	}

	public bool IsZero()
	{
		return left == 0 && right == 0 && top == 0 && bottom == 0;
	}

	public bool ContainsPoint(Vector2 point)
	{
		return point.x >= left && point.x <= right && point.y >= bottom && point.y <= top;
	}

	// mirrored top to bottom within the 0..1 space
	public SFRectSides RectSidesFlippedOverXAxis()
	{
		// For example, bottom 0.2 and top 0.5 become bottom 0.5 and top 0.8.
		return new SFRectSides(left, right, 1.0f - bottom, 1.0f - top);
	}
}
