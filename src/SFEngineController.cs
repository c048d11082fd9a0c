/*
 * Singleton MonoBehaviour that sets up the engine: Awake registers the instance and fixes the
 * frame rate, Start enables landscape autorotation, sets up on-screen debug text and starts the
 * shared time and input controllers, and each Update ticks input and then time. Static helpers
 * write into three optional GUIText labels, sort the screen into a 4:3, 3:2 or 16:9 aspect bucket,
 * and report fixed platform flags. Every static helper reaches the object through SharedInstance,
 * so none of them can be used before Awake has run.
 */
using UnityEngine;

public sealed class SFEngineController : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake; the static helpers dereference it without checking, so calling them
	/// earlier throws a NullReferenceException.
	/// </summary>
	private static SFEngineController sharedInstance = null;
	public static SFEngineController SharedInstance { get { return sharedInstance; } }

	public GUIText logTextLowerLeft;
	public GUIText logTextUpperLeft;
	public GUIText logTextFPS;

	[Range(0.0f, 3.0f)]
	public float TimeScalar = 1.0f;
	/// <summary>
	/// Copied into SFTimeController's fixedDeltaTimeScalar on every Update.
	/// </summary>
	[Range(0.0f, 10.0f)]
	public float FixedTimeScalar = 1.0f;
	[Range(0, 60)]
	public int FrameRate = 60;

	// device settings.
	public bool forceIsAppleTV;

	private int defaultVSyncCount;
	
	private void Awake()
	{
		SFDebug.Assert(sharedInstance == null, "duplicated SFEngineController");
		sharedInstance = this;

		// vSyncCount 0 turns vsync off, so the 60 fps target set here is the one that governs the
		// frame rate.
		Application.targetFrameRate = 60;
		QualitySettings.vSyncCount = 0;
	}
	
	/// <summary>
	/// Looks up the object named "_HAL_MasterControl" and reruns Awake and Start on its controller,
	/// which reassigns the singleton and restarts the time and input controllers.
	/// </summary>
	public static void ReestablishObjectReferences()
	{
		GameObject.Find("_HAL_MasterControl").GetComponent<SFEngineController>().Awake();
		SharedInstance.Start();
	}

	private void Start()
	{
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToLandscapeLeft = true;

		SetupDebuggingFeatures();	
		
		// The time controller is started before the input controller.
		SFTimeController.SharedInstance.Start();
		SFInputController.SharedInstance.Start();
	}
	
	private void Update()
	{
		// Escape releases quit the application.
		if (Input.GetKeyUp(KeyCode.Escape))
			Application.Quit();

		SFInputController.SharedInstance.Update();
		SFTimeController.SharedInstance.Update();
		// Assigned after the time controller's Update, so a change to FixedTimeScalar takes effect
		// from the next frame.
		SFTimeController.SharedInstance.fixedDeltaTimeScalar = FixedTimeScalar;
	}

	void SetupDebuggingFeatures()
	{
		SetupVisualLogStrings();
	}
	
	void SetupVisualLogStrings()
	{
		// Sets the lower-left label to 45% opaque white, but only when both the lower-left and
		// upper-left labels are assigned.
		if (SharedInstance.logTextLowerLeft != null && SharedInstance.logTextUpperLeft != null)
		{
			SharedInstance.logTextLowerLeft.material.color = new Color(1.0f, 1.0f, 1.0f, 0.45f);
		}
	}

	/// <summary>
	/// Does nothing if the label is unassigned.
	/// </summary>
	public static void SetVisualLogString(string logString)
	{
		if (SharedInstance.logTextLowerLeft != null)
		{
			SharedInstance.logTextLowerLeft.text = logString;
		}
	}
	
	public static void SetVisualSingleLineLogString(string logString)
	{
		if (SharedInstance.logTextUpperLeft != null)
		{
			SharedInstance.logTextUpperLeft.text = logString;
		}
	}
	
	/// <summary>
	/// True only when the FPS label is assigned and its GameObject is active in itself.
	/// </summary>
	public static bool FPSLineLogIsActive()
	{
		return SharedInstance.logTextFPS != null && SharedInstance.logTextFPS.gameObject.activeSelf;
	}
	
	public static void SetFPSLineLogString(string logString, Color color, int size = 14)
	{
		if (SharedInstance.logTextFPS != null)
		{
			SharedInstance.logTextFPS.text = logString;
			SharedInstance.logTextFPS.fontSize = size;
			SharedInstance.logTextFPS.color = color;
		}
	}
	
	/// <summary>
	/// Writes to the upper-left label, the same one SetVisualSingleLineLogString uses, so the two
	/// calls overwrite each other.
	/// </summary>
	public static void SetFPSLineSubLogString(string logString, Color color, int size = 14)
	{
		if (SharedInstance.logTextUpperLeft != null)
		{
			SharedInstance.logTextUpperLeft.text = logString;
			SharedInstance.logTextUpperLeft.fontSize = size;
			SharedInstance.logTextUpperLeft.color = color;
		}
	}
	
	/// <summary>
	/// Unlike the setters, this has no null checks; all three labels must be assigned.
	/// </summary>
	public static void SetOnScreenDebugLogsEnabled(bool enableThem)
	{
		SharedInstance.logTextFPS.gameObject.SetActive(enableThem);
		SharedInstance.logTextLowerLeft.gameObject.SetActive(enableThem);
		SharedInstance.logTextUpperLeft.gameObject.SetActive(enableThem);
	}
	
	#region Static USEFUL functions
	/// <summary>
	/// 
	/// You're able to tell what kind of device you're running on by checking how pixel sizes of the screen are laid out:
	/// *there are 3 aspect ratio types that we care about (4:3, 16:9, and 3:2)
	/// 
	/// 16 / 9 = 1.7777778
	/// 
	/// 768 / 576 = 1.3333{3}
	/// 1024 / 768 = 1.3333{3}
	/// 
	/// 960 / 640 = 1.5
	/// 1136 / 640 = 1.775{6}
	/// 1334 / 750 = 1.7786{6}
	/// 
	/// //opposite way (and probably not used since we define aspect size from width, but there are vertical games out there)
	/// 4 / 3 = 1.33{3}
	/// 3 / 2 = 1.5
	/// 
	/// //Additionally...
	/// 
	/// iPHone X:
	/// 
	/// aspect ratio = 1125 / 2436 = .461859 (for portrait)
	/// 2436 / 1125 = 2.16533 (for landscape)
	/// 
	/// (remember 16 / 9 = 1.7777778)
	/// </summary>	

	public static SFAspectRatioType AspectRatioTypeForCurrentScreen()
	{
		// 3:2 is tested first, then 4:3, each with a 0.01 tolerance passed to SFMath; anything
		// else counts as 16:9. Example: 1024x768 gives 1.333 and becomes 4:3, while 1136x640
		// (1.775), 2436x1125 (2.165) and portrait ratios below 1 all fall through to 16:9.
		float aspectRatio = AspectRatioValue();

		if (SFMath.ValueIsEqualToValueWithinPercentage(aspectRatio, 1.5f, 0.01f))
			return SFAspectRatioType.Ratio3x2;

		if (SFMath.ValueIsEqualToValueWithinPercentage(aspectRatio, 4.0f / 3.0f, 0.01f))
			return SFAspectRatioType.Ratio4x3;

		return SFAspectRatioType.Ratio16x9;
	}

	public static float AspectRatioPercentageFrom16x9TowardsiPhoneX()
	{
		// Passes the current ratio to SFMath.PercentageOfValueBetweenValues, with 1.7777778 (16:9)
		// and 2.1653333 as the two ends of the range.
		return SFMath.PercentageOfValueBetweenValues(AspectRatioValue(), 1.7777778f, 2.1653333f, false);
	}

	/// <summary>
	/// Interpolates from 1 toward widthFullScalar by that percentage, so with widthFullScalar 1.2
	/// and a percentage of 0.5 the result is 1.1. Clamping keeps the percentage in 0..1, so the
	/// result stays between 1 and widthFullScalar. Screens that are not in the 16:9 bucket always
	/// get 1.
	/// </summary>
	public static float AspectRatioWidthScalarBasedOn16x9TowardsiPhoneXPercentage(float widthFullScalar, bool clampAtiPhoneX = false)
	{
		if (widthFullScalar < 1.0f && !clampAtiPhoneX)
			Debug.LogWarning("widthFullScalar is less than 1 in AspectRatioWidthScalarBasedOn16x9TowardsiPhoneXPercentage...");

		if (AspectRatioTypeForCurrentScreen() == SFAspectRatioType.Ratio16x9)
		{
			float percentageTowardsiPhoneX = AspectRatioPercentageFrom16x9TowardsiPhoneX();
			if (clampAtiPhoneX)
				percentageTowardsiPhoneX = Mathf.Clamp01(percentageTowardsiPhoneX);

			// At percentage 0 this is exactly 1, and at percentage 1 it equals widthFullScalar.
			return 1.0f + percentageTowardsiPhoneX * (widthFullScalar - 1.0f);
		}

		return 1.0f;
	}

	/// <summary>
	/// Returns the value for the current bucket; the third argument also covers every ratio that is
	/// neither 4:3 nor 3:2.
	/// </summary>
	public static float ValueBasedOnRatioType(float ratio4x3Value, float ratio3x2Value, float ratio16x9AndDefaultValue)
	{
		SFAspectRatioType ratioType = AspectRatioTypeForCurrentScreen();

		if (ratioType == SFAspectRatioType.Ratio4x3)
			return ratio4x3Value;

		if (ratioType == SFAspectRatioType.Ratio3x2)
			return ratio3x2Value;

		return ratio16x9AndDefaultValue;
	}
	
	public static float AspectRatioValue()
	{
		// Both sides are cast to float so the division is not integer division: for example
		// 1334/750 gives about 1.7787 rather than 1.
		return (float)Screen.width / (float)Screen.height;
	}

	public static bool DeviceIsWideScreen()
	{
		return AspectRatioTypeForCurrentScreen() == SFAspectRatioType.Ratio16x9;
	}

	public static bool DeviceIsTablet()
	{
		return AspectRatioTypeForCurrentScreen() == SFAspectRatioType.Ratio4x3;
	}

	public static bool DeviceSupportsGyro()
	{
		return SystemInfo.supportsGyroscope;
	}
	
	/// <summary>
	/// QUESTIONABLE HEURISTIC: basically just means not a tablet checking phone to phone
	/// </summary>		
	public static bool DeviceIsLargeNonTablet()
	{
		// Every ratio outside the 4:3 bucket counts, so both 3:2 and 16:9 screens return true.
		return !DeviceIsTablet();
	}
	
	#endregion
	
	/// <summary>
	/// These platform flags return constants instead of querying the device: device build, Pro and
	/// Android are always true, and mobile, motion-leap, Apple TV and controller are always false.
	/// </summary>
	public static bool IsDeviceBuild()
	{
		return true;
	}

	public static bool UnityIsPro()
	{
		return true;
	}
	
	public static bool IsBuildingForMobile()
	{
		return false;
	}

	public static bool MotionLeapIsAvailable()
	{
		return false;
	}

	public static bool IsMotionLeapBuild()
	{
		return false;
	}

	public static bool DeviceIsAppleTV()
	{
		return false;
	}

	public static bool DeviceIsAndroid()
	{
		return true;
	}

	public static bool DeviceUsesAController()
	{
		return false;
	}

	// Script Debugging Helpers
	public void OnDrawGizmos()
	{
		// Forwards gizmo drawing to SFDebug.
		SFDebug.OnDrawGizmos();
	}
}
