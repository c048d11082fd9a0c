/*
 * Holds one pending timed callback: the method to call, its owner object, the time type and the
 * time remaining.
 */
using UnityEngine;

public class SFTimerEvent
{
	public SFUnityNoParameterMethod CallbackMethod;
	public Object CallBackObject;
	
	public SFTimeType TimeType;
	public float TimeLeft;
}
