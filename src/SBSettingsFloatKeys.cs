public enum SBSettingsFloatKeys
{
	MusicVolume,
	SoundVolume,
	TouchInputLeftBound,
	TouchInputRightBound,
	TouchInputSensitivity,
	TiltModeSensitivity_tvOS,
	TiltModeSensitivity_iOS,
	TotalNum,
	OverallVolume = SoundVolume,
	PlayerSpeed = TouchInputLeftBound,
	TiltModeSensitivity_MotionLeapMotion = TouchInputRightBound,
	TiltModeSensitivity_Gravity = TiltModeSensitivity_iOS
}
