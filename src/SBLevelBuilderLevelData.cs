public partial class SBLevelBuilderLevelData {
	/// <summary>
	/// Starts at -1, not 0, until a value is assigned.
	/// </summary>
	public int Id = -1;
	public string Collection;
	public string Name;
	public string Grid;
	public int BottleMax;
	public int ActiveBottleMax;
	public int SwapMoveMax;
	public int HiddenBottles;
	public bool UseTimer;
	public int Time;

	/// <summary>
	/// Both arrays are null until assigned.
	/// </summary>
	public SBBottleColor[] ActiveBottleColors;
	public SBLevelBuilderBottleData[] Bottles;
}
