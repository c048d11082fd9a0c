/// <summary>
/// Level builder cluster structure kinds: None (0) or Circle (1).
/// </summary>
public enum SBLevelBuilderClusterStructureType
{
	None,
	Circle
}
