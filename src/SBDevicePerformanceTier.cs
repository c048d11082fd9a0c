/// <summary>
/// Device performance tiers, valued from None (0) up to Fastest (9).
/// </summary>
public enum SBDevicePerformanceTier
{
	None,
	iPhone4_GenOrEquiv,
	iPhone4S_GenOrEquiv,
	iPad3_GenOrEquiv,
	iPhone5_GenOrEquiv,
	iPhone5S_GenOrEquiv,
	iPhone6_GenOrEquiv,
	iPhone6S_GenOrEquiv,
	iPhone7_GenOrEquiv,
	Fastest
}
