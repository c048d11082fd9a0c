/// <summary>
/// An enumeration declared with no named members at all.
/// </summary>
public enum SBBottleColor
{
}
