/// <summary>
/// Save modes for setting values; SaveToDiskIfChanged is 0 and the default.
/// </summary>
public enum SBSettingsValueSaveMode
{
	SaveToDiskIfChanged,
	DoNotSaveToDisk,
	ForceSaveToDisk
}
