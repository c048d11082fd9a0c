/// <summary>
/// A class with no members; it stores nothing.
/// </summary>
public class SBLevelBuilderBottleData
{
}
