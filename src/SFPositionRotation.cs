/*
 * Value pair of a position and a rotation, built either from given values or read from a
 * transform.
 */
using UnityEngine;

public struct SFPositionRotation
{
	public SFPositionRotation(Vector3 pos, Quaternion rot)
	{
		Position = pos;
		Rotation = rot;
	}
	
	public SFPositionRotation(GameObject gameObj, bool worldSpace = true) : this(gameObj.transform, worldSpace) { }
	public SFPositionRotation(Component comp, bool worldSpace = true) : this(comp.transform, worldSpace) { }
	/// <summary>
	/// With worldSpace set, reads the world position and rotation; otherwise reads the values
	/// relative to the parent.
	/// </summary>
	public SFPositionRotation(Transform t, bool worldSpace = true)
	{
		if (worldSpace)
		{
			Position = t.transform.position;
			Rotation = t.transform.rotation;
		}
		else
		{
			Position = t.transform.localPosition;
			Rotation = t.transform.localRotation;
		}
	}
	
	public Vector3 Position;
	public Quaternion Rotation;
}
