/*
 * Plain value pair of a position vector and a scale vector.
 */
using UnityEngine;

public struct SFPositionScale
{
	public SFPositionScale(Vector3 pos, Vector3 sca)
	{
		Position = pos;
		Scale = sca;
	}
	
	public Vector3 Position;
	public Vector3 Scale;
}
