public partial class SBLevelBuilderLevelData
{
	// The level builder writes the set being edited here; none is saved, so the builder starts a new one.
	public static SBLevelSetModel LevelSetData()
	{
		return null;
	}
}
