public enum SBSettingsFloatKeys
{
	MusicVolume,
	SoundVolume,
	TouchInputLeftBound,
	TouchInputRightBound,
	TouchInputSensitivity,
	TiltModeSensitivity_tvOS,
	TiltModeSensitivity_iOS,
	TotalNum
}
