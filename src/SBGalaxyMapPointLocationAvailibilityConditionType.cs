/// <summary>
/// Location availability conditions; Available is 0 and the default, followed by two unavailable
/// reasons.
/// </summary>
public enum SBGalaxyMapPointLocationAvailibilityConditionType
{
	Available,
	UnavailableDueToLackOfCores,
	UnavailableDueNoPriorCompleteLocations
}
