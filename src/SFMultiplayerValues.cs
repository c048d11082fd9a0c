/*
 * Holds no state or behaviour beyond an empty public constructor.
 */
using UnityEngine;

public class SFMultiplayerValues
{
	public SFMultiplayerValues()
	{
	}
}
