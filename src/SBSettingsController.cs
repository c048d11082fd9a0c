/*
 * Static access to game settings kept in a shared save state: float and integer values are read
 * and written by enum key, default arrays supply starting values, and a change callback fires when
 * a write should reach disk. SetupSettingsWithData must run before any getter or setter, since
 * they all go through its stored state and callback. On top of the raw values it derives
 * touch-area bounds, tilt sensitivity, button layout checks and the graphics level.
 */
using UnityEngine;

public class SBSettingsController  {

	public enum GraphicsLevelSettingType {
		None = 0,
		Minimal,  //on certain devices (or by user settings) 
		Distortion,
		DistortionPlusBeautify,
	}

	public static SBGeneralGameDataSaveState currentDataSaveState;

	static SFUnityNoParameterMethod settingsValueDidChangeCallback;

	public static void SetupSettingsWithData(SBGeneralGameDataSaveState currentDataSaveStateIn, SFUnityNoParameterMethod settingsValueDidChangeCallbackIn) {
		currentDataSaveState = currentDataSaveStateIn;
		settingsValueDidChangeCallback = settingsValueDidChangeCallbackIn;
	}
	/// <summary>
	/// After this, getters and setters dereference null until SetupSettingsWithData is called
	/// again.
	/// </summary>
	public static void ResetSettingsDataForReload() {
		currentDataSaveState = null;
		settingsValueDidChangeCallback = null;
	}

	public static float[] DefaultGeneralFloatData() {
		// Float keys not assigned below stay 0 in this array.
		float[] defaultData = new float[(int)SBSettingsFloatKeys.TotalNum];

		defaultData[(int)SBSettingsFloatKeys.OverallVolume] = 1f;
		defaultData[(int)SBSettingsFloatKeys.MusicVolume] = 1f;
		defaultData[(int)SBSettingsFloatKeys.PlayerSpeed] = 0.2f;
		defaultData[(int)SBSettingsFloatKeys.TouchInputSensitivity] = 0.95f;
		defaultData[(int)SBSettingsFloatKeys.TiltModeSensitivity_Gravity] = 0.5f;
		defaultData[(int)SBSettingsFloatKeys.TiltModeSensitivity_tvOS] = 0.5f;
		defaultData[(int)SBSettingsFloatKeys.TiltModeSensitivity_MotionLeapMotion] = 0.5f;
		


		return defaultData;
	}
	public static int[] DefaultGeneralIntData() {
		// Every assigned default here is 0, the same as the array's own initial value, so each int
		// setting starts at 0.
		int[] defaultData = new int[(int)SBSettingsIntKeys.TotalNum];

		defaultData[(int)SBSettingsIntKeys.ButtonLayoutType] = 0;  //default mode
		defaultData[(int)SBSettingsIntKeys.TouchInputType] = 0; //default mode
		defaultData[(int)SBSettingsIntKeys.TiltInputType] = 0; //default

		return defaultData;
	}

	public static float SettingsValueForKey(SBSettingsFloatKeys settingsFloatKey) {
		return currentDataSaveState.settingsFloatValueData.ValueForEnumKey(settingsFloatKey, (int)settingsFloatKey);
	}
	/// <summary>
	/// Builds a fresh default array on every call.
	/// </summary>
	public static float DefaultSettingsValueForKey(SBSettingsFloatKeys settingsFloatKey) {
		return DefaultGeneralFloatData()[(int)settingsFloatKey];
	}

	/// <summary>
	/// Stores the value at the key's integer position and passes whether it changed to the save
	/// check; in the default mode, setting MusicVolume to 1 when it is already 1 fires no callback.
	/// </summary>
	public static void SetSettingsValueForKey(SBSettingsFloatKeys settingsFloatKey, float floatValue, SBSettingsValueSaveMode saveMode = SBSettingsValueSaveMode.SaveToDiskIfChanged) {
		bool valueDidChange = currentDataSaveState.settingsFloatValueData.SetEnumKeyToValue(settingsFloatKey, (int)settingsFloatKey, floatValue);
		CheckForShouldSendSaveNotification(saveMode, valueDidChange);
	}

	public static int SettingsValueForKey(SBSettingsIntKeys settingsIntKey) {
		return currentDataSaveState.settingsIntValueData.ValueForEnumKey(settingsIntKey, (int)settingsIntKey);
	}
	public static int DefaultSettingsValueForKey(SBSettingsIntKeys settingsIntKey) {
		return DefaultGeneralIntData()[(int)settingsIntKey];
	}


	public static void SetSettingsValueForKey(SBSettingsIntKeys settingsIntKey, int intValue, SBSettingsValueSaveMode saveMode = SBSettingsValueSaveMode.SaveToDiskIfChanged) {
		bool valueDidChange = currentDataSaveState.settingsIntValueData.SetEnumKeyToValue(settingsIntKey, (int)settingsIntKey, intValue);
		CheckForShouldSendSaveNotification(saveMode, valueDidChange);
	}


	static void CheckForShouldSendSaveNotification(SBSettingsValueSaveMode saveMode, bool valueDidChange) {
		// && binds tighter than ||, so ForceSaveToDisk always fires the callback,
		// SaveToDiskIfChanged fires it only on a change, and any other mode never does.
		if (saveMode == SBSettingsValueSaveMode.ForceSaveToDisk || saveMode == SBSettingsValueSaveMode.SaveToDiskIfChanged && valueDidChange) {
			settingsValueDidChangeCallback();
		}
	}

	/// <summary>
	/// x holds the left bound and y the right bound, as returned by the two touch bound getters.
	/// </summary>
	static Vector2 touchBounds;

	static void RecalculateTouchBounds() {

		// Sensitivity is clamped to 0..1 before it is handed to SFMath.DoubleSidedLerp with three
		// points chosen per device class.
		float touchSensScalar = Mathf.Clamp01(SettingsValueForKey(SBSettingsFloatKeys.TouchInputSensitivity));
		if (ControlFromLowerRightCorner()) {
			if (SFEngineController.DeviceIsTablet()) {
				touchBounds.x = SFMath.DoubleSidedLerp(0.25f, 0.5f, 0.7f, touchSensScalar);
			}
			else if (SFEngineController.DeviceIsLargeNonTablet()) {
				touchBounds.x = SFMath.DoubleSidedLerp(0.20f, 0.40f, 0.65f, touchSensScalar);
			}
			else {
				touchBounds.x = SFMath.DoubleSidedLerp(0.15f, 0.3f, 0.65f, touchSensScalar);

			}
			touchBounds.y = 0.95f;

			// On any aspect other than 3:2 both bounds increase by 17% of their span: x 0.3 and y
			// 0.95 shift by 0.1105 to 0.4105 and 1.0605.
			if (SFEngineController.AspectRatioTypeForCurrentScreen() != SFAspectRatioType.Ratio3x2) {
				float offset = (touchBounds.y - touchBounds.x) * 0.17f;
				touchBounds.x += offset;
				touchBounds.y += offset;
			}
		}
		else {  //left side controls
			if (SFEngineController.DeviceIsTablet()) {
				touchBounds.x = SFMath.DoubleSidedLerp(-0.2f, -0.05f, 0.3f, touchSensScalar);
				touchBounds.y = SFMath.DoubleSidedLerp(1.2f, 1.05f, 0.7f, touchSensScalar);
			}
			else {
				touchBounds.x = SFMath.DoubleSidedLerp(-0.25f, -0.05f, 0.3f, touchSensScalar);
				touchBounds.y = SFMath.DoubleSidedLerp(1.25f, 1.05f, 0.7f, touchSensScalar);
			}
		}
	}


	public static float TouchInputLeftBound() {
		// Both bounds are recomputed on every query, so a sensitivity or control-side change
		// applies at the next call.
		RecalculateTouchBounds();
		return touchBounds.x;
	}
	public static float TouchInputRightBound() {
		RecalculateTouchBounds();
		return touchBounds.y;
	}

	public static SBSettingsFloatKeys SettingFloatTiltSensitivityKeyForCurrentDevice() {
		// Returns the same key on every device, so all tilt reads use that one stored sensitivity.
		return SBSettingsFloatKeys.TiltModeSensitivity_tvOS;
	}

	public static float TiltModeSensitivityScalar() {
		// Unlike the touch bounds, this sensitivity is not clamped before the lerp, and Apple TV
		// is checked before tablet size.
		float tiltSensitivity = SettingsValueForKey(SettingFloatTiltSensitivityKeyForCurrentDevice());
		if (SFEngineController.DeviceIsAppleTV()) {
			return SFMath.DoubleSidedLerp(0.3f, 0.9f, 1.2f, tiltSensitivity);
		}
		else if (!SFEngineController.DeviceIsTablet()) {  //isn't a tablet
			return SFMath.DoubleSidedLerp(0.7f, 1.4f, 2.5f, tiltSensitivity);
		}
		else {
			return SFMath.DoubleSidedLerp(0.7f, 1.0f, 2.5f, tiltSensitivity);

		}
	}

	public static bool CurrentButtonLayoutSupportTouchInput() {

		SBButtonLayoutType currentButtonLayout = (SBButtonLayoutType)SettingsValueForKey(SBSettingsIntKeys.ButtonLayoutType);
		// Only these four layouts count as supporting touch; any other stored value returns false.
		return currentButtonLayout == SBButtonLayoutType.Default || currentButtonLayout == SBButtonLayoutType.UpperRight || currentButtonLayout == SBButtonLayoutType.UpperLeftFlipped || currentButtonLayout == SBButtonLayoutType.UpperRightFlipped;
	}
	public static bool CurrentButtonLayoutUsesUpperRight() {
		
		SBButtonLayoutType currentButtonLayout = (SBButtonLayoutType)SettingsValueForKey(SBSettingsIntKeys.ButtonLayoutType);
		return currentButtonLayout == SBButtonLayoutType.UpperRight || currentButtonLayout == SBButtonLayoutType.UpperRightFlipped;
	}

	public static bool CurrentTiltModeIsGravity() {
		// Always true, so CurrentTiltModeIsOrientation always returns false.
		return true;
	}
	public static bool CurrentTiltModeIsOrientation() {
		return !CurrentTiltModeIsGravity();
	}

	public static SBSettingsController.GraphicsLevelSettingType GraphicsLevelSetting() {
		SBSettingsController.GraphicsLevelSettingType settingVal = (SBSettingsController.GraphicsLevelSettingType)SettingsValueForKey(SBSettingsIntKeys.GraphicsLevelSetting);
		// None is 0, the default array's value for this key, so a setting never chosen reads as
		// Distortion.
		if (settingVal == SBSettingsController.GraphicsLevelSettingType.None) {
			settingVal = SBSettingsController.GraphicsLevelSettingType.Distortion;  //set default to distortion
		}
		return settingVal;
	}

	public static void SetGraphicsLevelSetting(SBSettingsController.GraphicsLevelSettingType graphicsLevelSettingIn) {
		// Always saved with SaveToDiskIfChanged, so choosing the current level again fires no
		// callback.
		SetSettingsValueForKey(SBSettingsIntKeys.GraphicsLevelSetting, (int)graphicsLevelSettingIn, SBSettingsValueSaveMode.SaveToDiskIfChanged);
	}

	public static bool GameAreaUIShouldBeFlipped() {
		// True unless IsMotionLeapBuild reports true.
		return !SFEngineController.IsMotionLeapBuild();

	}

	public static bool ControlFromLowerRightCorner() {
		// A TouchInputType of 1 selects lower-right control; the default 0 and any other value
		// take the left-side branch in RecalculateTouchBounds.
		return SettingsValueForKey(SBSettingsIntKeys.TouchInputType) == 1;
	}

}
