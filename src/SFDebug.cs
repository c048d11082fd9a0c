/*
 * Static debug helpers hang off a private singleton whose only instance state is the rolling list
 * of on-screen lines. LogOnScreen, LogOnScreenCounted and failed assertions add to that list,
 * which is capped at kScreenLogLines, joined, and handed to SFEngineController.
 * LogOnScreenSingleLine sends one numbered line there instead. Static fields hold the counters,
 * the warnings already shown and named timer start times. The remaining methods draw debug lines
 * and turn vectors, quaternions and SFRectSides into C# source text.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;

public sealed class SFDebug
{
	// Set this equal to how many log strings you want to display on screen...
	const int kScreenLogLines = 15;
	
	// An array we'll use to store our debug strings that we want to output onscreen...			
	List<string> screenLogStrings;
	
	/// <summary>
	/// Counts calls to LogOnScreenCounted and becomes the line prefix, so the first counted line
	/// reads ".1. text".
	/// </summary>
	static int logCount = 0;	
	static int upperLeftLogCount = 0;
	
	// This will store various debug elements to be used for timing as needed in the functions below...	
	static Dictionary<string, float> timerProfilerValues;
	
	// Singleton instance.
	static readonly SFDebug sharedInstance = new SFDebug();
	/// <summary>
	/// Holds warning texts already sent by LogWarningOnce; nothing removes entries, so each
	/// distinct text is sent at most once per run.
	/// </summary>
	static List<string> oneTimeLogs = new List<string>();
	
	public static SFDebug SharedInstance { get { return sharedInstance; } }
	
	SFDebug() {}
	
	public static bool ThrowErrors
	{
		get
		{
			return Enabled;
		}
	}
	public static bool Enabled
	{
		get
		{
			return false;
		}
	}
	public static bool AllowMemoryIntensiveHelperLogic
	{
		get
		{
			return false;
		}
	}  
		
	public static void Log(string logString) {
	}
	
	public static void LogCounted(string logString) {
	}
	
	public static void LogWarningOnce(string warningString, UnityEngine.Object objRef = null) {
		// Matches by exact string value with a linear search, so texts differing in any character
		// count as separate warnings.
		if (!oneTimeLogs.Contains(warningString)) {
			LogWarning(warningString, objRef);
			oneTimeLogs.Add(warningString);			
		}
	}
	
	public static void LogWarning(string warningString, UnityEngine.Object objRef = null) {
	}
	
	public static void LogError(string errString) {
		// always enabled
		Debug.LogError(errString);
	}
	
	public static void LogOnScreenSingleLine(string logString) {
		upperLeftLogCount++;
		// Wraps the count into 0..998 and pads it to three digits, so the 7th call shows "[007] "
		// and the 1000th shows "[001] ".
		int lineNum = upperLeftLogCount % 999;
		string lineNumberString = "[" + lineNum.ToString("D3") + "] ";
		SFEngineController.SetVisualSingleLineLogString(lineNumberString + logString);
	}

	public static void LogOnScreen(string screenLogString)
	{
		LogOnScreen(screenLogString, false);
	}
	
	public static void LogOnScreenCounted(string screenLogString)
	{
		logCount++;
		LogOnScreen("." + logCount + ". " + screenLogString, false);
	}

	// Full log screen method that logs the specified debug string onscreen...	
	public static void LogOnScreen(string screenLogString, bool andPrintToScreen)
	{	
		SFDebug singleton = SharedInstance;
		
		if (andPrintToScreen) {
			Log(screenLogString);
		}
		
		// if the log string array is empty then we'll create it...
		if (singleton.screenLogStrings == null) {
			singleton.screenLogStrings = new List<string>();	
		}	
		
		singleton.screenLogStrings.Add(screenLogString);
		
		// Drops the oldest line once the list exceeds kScreenLogLines, so the 16th call removes
		// the first and 15 lines remain.
		if (singleton.screenLogStrings.Count > kScreenLogLines) {
			// We've reached our max capacity so we'll remove the string from the beginning
			// of the array so we can then add a new one...
			singleton.screenLogStrings.RemoveAt(0);
		}
		
		// Now stitch all of our output strings together -- I'm aware this is not efficient for 
		// complex output but is more than adequate for what we're doing for debug onscreen output...
		string outputLogString = string.Empty;
		// Every line, the last included, ends in a newline, so lines "a" and "b" give "a\nb\n".
		foreach (string thisLogString in singleton.screenLogStrings) {
			outputLogString = outputLogString + thisLogString + "\n";	
		}
		
		// now set the singleton variable
		SFEngineController.SetVisualLogString(outputLogString);
	}	
	
	public static bool LogWarningIfFalse(bool condition, string logString, UnityEngine.Object context = null)
	{
		return condition;
	}
	
	// Assertion functions...
	public static bool Assert(string description)
	{
		return Assert(false, description);
	}
	
	public static bool Assert(bool condition)
	{
		return Assert(condition, "Undescribed");
	}

	/// <summary>
	/// On failure it writes to the console and the on-screen list, then Debug.Break pauses the
	/// editor. It returns false so the caller can stop.
	/// </summary>
	public static bool Assert(bool condition, string description)
	{
		if (!condition) {
			Debug.LogError("Assertion Failed: " + description);
			LogOnScreen("Assertion Failed: " + description);
			Debug.Break();
			return false;
		}
		return true;
	}

	// Additional functions 
	public static void DrawLine(Vector3 startPos, Vector3 endPos, Color color, float duration)
	{
		Debug.DrawLine(startPos, endPos, color, duration);
	}
	
	/// <summary>
	/// Draws an X flat in the XZ plane, across the Y axis. With size 2 the half-size is 1, and the
	/// diagonals run from pos+(1,0,1) to pos-(1,0,1) and from pos+(-1,0,1) to pos-(-1,0,1).
	/// </summary>
	public static void DrawYAxisX(Vector3 pos, float size, Color color, float duration)
	{
		float halfSize = size / 2f;
		
		// create x with each segment
		DrawLine(pos + new Vector3(halfSize, 0, halfSize), pos - new Vector3(halfSize, 0, halfSize), color, duration);
		DrawLine(pos + new Vector3(-halfSize, 0, halfSize), pos - new Vector3(-halfSize, 0, halfSize), color, duration);		
	}
	
	public static void StartTimerWithName(string timerName) 
	{
		if (timerProfilerValues == null) {
			timerProfilerValues = new Dictionary<string, float>();	
		}
		
		// Removing first lets Add restart an existing timer name instead of throwing on a
		// duplicate key.
		if (timerProfilerValues.ContainsKey(timerName)) {
			timerProfilerValues.Remove(timerName);
		}
			
		timerProfilerValues.Add(timerName, SFTime.realTime);
	}
		
	public static string StringForBool(bool boolVal)
	{
		return (boolVal) ? ("true") : ("false");
	}
	
	/// <summary>
	/// Returns "Vector3.one" only when all three components are close to 1 by
	/// SFMath.ValuesAreCloseToEqual. Otherwise it builds a constructor: (1, 2.5, 0) gives "new
	/// Vector3(1f, 2.5f, 0f)".
	/// </summary>
	public static string StringForVector3(Vector3 vec)
	{
		bool allSame = true;
		for (int i = 0; i < 3; i++) {
			if (!SFMath.ValuesAreCloseToEqual(vec[i], 1.0f)) {
				allSame = false;
			}	
		}
		
		if (allSame) {
			return "Vector3.one";	
		} else {
			return "new Vector3(" + vec.x.ToString(CultureInfo.InvariantCulture) + "f, " + vec.y.ToString(CultureInfo.InvariantCulture) + "f, " + vec.z.ToString(CultureInfo.InvariantCulture) + "f)";	
		}
	}
	
	public static string StringForQuaternion(Quaternion quaternion)
	{
		return "new Quaternion(" + quaternion.x.ToString(CultureInfo.InvariantCulture) + "f, " + quaternion.y.ToString(CultureInfo.InvariantCulture) + "f, " + quaternion.z.ToString(CultureInfo.InvariantCulture) + "f, " + quaternion.w.ToString(CultureInfo.InvariantCulture) + "f)";
	}
		
	public static string StringForRectSides(SFRectSides rectSides)
	{
		return "new SFRectSides(" + rectSides.left.ToString(CultureInfo.InvariantCulture) + "f, " + rectSides.right.ToString(CultureInfo.InvariantCulture) + "f, " + rectSides.top.ToString(CultureInfo.InvariantCulture) + "f, " + rectSides.bottom.ToString(CultureInfo.InvariantCulture) + "f)";
	}
	
	/// <summary>
	/// Joins each element's StringForVector3 text with ", ". An empty array gives "new Vector3[]
	/// {}", and a null array throws on Length.
	/// </summary>
	public static string StringForVector3Array(Vector3[] vecArr)
	{
		string retString = "new Vector3[] {";
		
		for (int i = 0; i < vecArr.Length; i++) {
			retString += StringForVector3(vecArr[i]);
			
			if (i != (vecArr.Length - 1)) {
				retString += ", ";	
			}
		}
		
		retString += "}";
		
		return retString;
	}
	
	/// <summary>
	/// The C# text of a list of models, as the level data writes it; "null" for none.
	/// </summary>
	public static string StringForList<T>(string typeName, List<T> items, Func<T, string> itemString)
	{
		if (items == null || items.Count == 0) {
			return "null";
		}
		return "new List<" + typeName + ">(new " + typeName + "[]{" + string.Join(", ", items.ConvertAll(item => itemString(item))) + "})";
	}
	
	public static void OnDrawGizmos()
	{
	}
}
