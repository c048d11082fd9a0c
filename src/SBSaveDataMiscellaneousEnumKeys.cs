/// <summary>
/// Save keys for miscellaneous values; TotalNum equals 2, which is the key count.
/// </summary>
public enum SBSaveDataMiscellaneousEnumKeys
{
	SaveKeyForLastUpgradePromptNeutronCores,
	SaveKeyForLastRateMePromptNeutronCores,
	TotalNum
}
