/// <summary>
/// Anomaly kinds: None is 0, which is also the default for an unset field, and GravityPoint is 1.
/// </summary>
public enum SBAnomalyType
{
	None,
	GravityPoint
}
