/// <summary>
/// Float setting keys; TotalNum is 9, the number of distinct keys, while OverallVolume aliases
/// SoundVolume (1) and TiltModeSensitivity_Gravity aliases TiltModeSensitivity_iOS (6).
/// </summary>
public enum SBSettingsFloatKeys
{
	MusicVolume,
	SoundVolume,
	TouchInputLeftBound,
	TouchInputRightBound,
	TouchInputSensitivity,
	TiltModeSensitivity_tvOS,
	TiltModeSensitivity_iOS,
	PlayerSpeed,
	TiltModeSensitivity_MotionLeapMotion,
	TotalNum,
	OverallVolume = SoundVolume,
	TiltModeSensitivity_Gravity = TiltModeSensitivity_iOS
}
