/*
 * Static access point for iOS plugin features, in which every call returns a fixed default instead
 * of calling native code. The defaults are zero, false, an empty string or null, and the iCloud
 * save and mark methods do nothing. ForceTouchIsSupported caches its answer in a static field, so
 * the first call computes it and every later call reads the cache.
 */
using UnityEngine;

public class SFiOSPluginInterface : MonoBehaviour
{
	/// <summary>
	/// Stays Undefined until the first ForceTouchIsSupported call and never changes after that.
	/// </summary>
	static SFAvailibilityType forceTouchIsAvailableType = SFAvailibilityType.Undefined;

	/// <summary>
	/// True only on the iPhone player or tvOS runtime platforms.
	/// </summary>
	static bool RuntimePlatformIsiOSOrTVOSorSupportedPlatform()
	{
		return Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.tvOS;
	}

	public static int GameWillLaunch() { int returnVal = 0; return returnVal; }
	public static bool DeviceiPodMusicIsCurrentlyPlaying() { bool returnVal = false; return returnVal; }
	public static float TouchInputForce() { float returnVal = 0.0f; return returnVal; }

	public static bool ForceTouchIsSupported()
	{
		if (forceTouchIsAvailableType != SFAvailibilityType.Undefined)
			return (forceTouchIsAvailableType == SFAvailibilityType.Yes);
		
		bool returnVal = false;
		
		// Caches No, because returnVal is always false here.
		forceTouchIsAvailableType = returnVal ? SFAvailibilityType.Yes : SFAvailibilityType.No;
		return returnVal;
	}
	
	public static string BundleVersion(bool fullVersion) { string returnVal = ""; return returnVal; }
	public static string CombineStrings(string string1, string string2) { string returnVal = ""; return returnVal; }
	
	public static bool iCloudIsEnabledOnDevice()
	{
		return false;
	}

	public static void SaveGeneralGameDataToiCloud(string dataString)
	{}
	
	public static void SaveMidGameplayDataToiCloud(string dataString)
	{}
	
	public static void SaveiCloudDataIfNeeded()
	{}
	
	public static bool iCloudHasNewGameData()
	{
		return false;
	}
	
	public static void MarkiCloudDataReceived()
	{}
	

	public static string MostRecentiCloudGeneralGameData()
	{
		return null;
	}

	public static string MostRecentiCloudMidGameplayData()
	{
		return null;
	}
}
