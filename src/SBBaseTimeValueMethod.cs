/// <summary>
/// Parameterless delegate returning a float, so any method with that shape can be supplied.
/// </summary>
public delegate float SBBaseTimeValueMethod();
