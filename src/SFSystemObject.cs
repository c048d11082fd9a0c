/*
 * A plain base class that does not derive from MonoBehaviour, with a no-argument constructor and
 * an overridable Log hook taking a message and an optional Unity context object.
 */
using UnityEngine;

/* This is simply a basic object class that has been provided in the event
 * that you'd like to have all of your game objects not subclass from standard
 * Unity objects -- therefore providing you with more freedom and control
 * in the case that you'd like to make lightweight game objects that don't
 * require all of the MonoBehaviour overhead...
 * 
 * NOTE: You do not have to use this -- it is an optional alternative, and we encourage
 * you to alter it as needed for your usage.
 */
public class SFSystemObject  {
	public SFSystemObject() {
	}
	
	/// <summary>
	/// Empty by default; subclasses override it to produce output.
	/// </summary>
	protected virtual void Log(string logString, Object context = null)
	{
	}
}
