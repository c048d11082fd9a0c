/*
 * Declares a four-phase input callback interface over a position array, plus generic callback
 * delegates.
 */
using UnityEngine;

public interface SFPositionInputDelegate
{
	void PositionInputBegan(SFInputPositionArray touchArray);
	void PositionInputMoved(SFInputPositionArray touchArray);
	void PositionInputEnded(SFInputPositionArray touchArray);
	void PositionInputActive(SFInputPositionArray touchArray);

}//interface SFPositionInputDelegate

/// <summary>
/// Callback shapes taking nothing, an object, or a float.
/// </summary>
public delegate void SFUnityNoParameterMethod();
public delegate void SFUnityObjectParameterMethod(object obj);
public delegate void SFUnityFloatParameterMethod(float floatVlaue);
