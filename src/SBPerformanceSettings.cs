/*
 * Answers rendering and quality questions from a static device performance tier and applies global
 * Unity quality, physics and frame settings. Tier checks compare enum values by their underlying
 * order, using a tier that is filled in lazily on first query. Several feature flags return fixed
 * values no matter the tier.
 */
using UnityEngine;

public class SBPerformanceSettings
{
	private static SBDevicePerformanceTier _currentPerformanceTeir;
	
	public SBPerformanceSettings ()
	{
	}
	
	public static bool UseLowerRippleGridEffect ()
	{
		return true;
	}
	
	public static bool UseSimplierBloomEffect ()
	{
		return true;
	}
	
	public static bool EnableRealTimeReflectionsForGameplayObject (SBGameplayObjectType gameObjType)
	{
		return false;
	}
	
	public static bool EnableRealTimeReflectionMeshForGameplayObject (SBGameplayObjectType gameObjType)
	{
		return false;
	}

    public static bool AllowRealtimeBlockGlowParticles ()
    {
        return false;
	}

    public static bool AllowBallPointLight ()
	{
		return false;
	}

	public static bool EnableVibranceRendering () {
		// True only inside a band of tiers: at or above iPhone5S and at or below iPhone6S.
		return PerformanceTierIsEqualOrGreaterThan(SBDevicePerformanceTier.iPhone5S_GenOrEquiv) && PerformanceTierIsEqualOrLessThan(SBDevicePerformanceTier.iPhone6S_GenOrEquiv);
	}

	public static bool EnableOverlayOptimizedRendering() {
		// Narrows the vibrance band further to tiers at or below iPhone6.
		return EnableVibranceRendering() && PerformanceTierIsEqualOrLessThan(SBDevicePerformanceTier.iPhone6_GenOrEquiv);
	}

	public static bool EnableEnhancedGraphicalEffects() {
		return SBSettingsController.GraphicsLevelSetting() == SBSettingsController.GraphicsLevelSettingType.DistortionPlusBeautify;
	}

	#region Tier Management
	private static SBDevicePerformanceTier PerformanceTeirForCurrentDevice ()
	{
		// A None tier is replaced with iPhone5_GenOrEquiv on first query, and later calls reuse
		// it.
		if (_currentPerformanceTeir == SBDevicePerformanceTier.None) {
			_currentPerformanceTeir = SBDevicePerformanceTier.iPhone5_GenOrEquiv;
		}
		
		return _currentPerformanceTeir;
	}
	
	public static bool PerformanceTierIsEqualOrLessThan (SBDevicePerformanceTier performanceTeir)
	{
		return (PerformanceTeirForCurrentDevice () <= performanceTeir);
	}
	
	public static bool PerformanceTierIsEqualOrGreaterThan (SBDevicePerformanceTier performanceTeir, bool shiftInputRequirementTierUpOne = false)
	{
		if (shiftInputRequirementTierUpOne) {
			// Raises the required tier to the next enum value. For example, asking for tier N with
			// the shift set passes only if the current tier is at least N+1.
			performanceTeir++;
		}
		return (PerformanceTeirForCurrentDevice () >= performanceTeir);
	}
	#endregion
	
	public static void SetupGeneralPerformanceSettings ()
	{
		// Quality Settings
		if (PerformanceTierIsEqualOrGreaterThan(SBDevicePerformanceTier.iPhone6S_GenOrEquiv)) {
			QualitySettings.SetQualityLevel((int)SBQualityLevelType.MediumSetting, true);
		} else if (PerformanceTierIsEqualOrGreaterThan(SBDevicePerformanceTier.iPad3_GenOrEquiv)){
			QualitySettings.SetQualityLevel((int)SBQualityLevelType.LowSetting, true);
		}

        // Each setting is assigned only when it differs, so repeated setup leaves matching values
        // untouched.
        if (QualitySettings.antiAliasing != 4)
        {
            QualitySettings.antiAliasing = 4;
        }

        if (QualitySettings.anisotropicFiltering != AnisotropicFiltering.ForceEnable)
        {
            QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
        }

        if (PerformanceTierIsEqualOrLessThan(SBDevicePerformanceTier.iPhone5_GenOrEquiv)){
            // The lowest tiers also drop the physics solver to one iteration, trading accuracy for
            // speed; the frame rate target matches the other branch.
            Physics.defaultSolverIterations = 1;
            Application.targetFrameRate = 60;
		} else {
			Application.targetFrameRate = 60;
		}

        // Limits the delta of one frame to about 0.083 seconds, so after a long stall time
        // advances by at most that much per frame.
        Time.maximumDeltaTime = 1f/12f;
	}
	
    public static bool EnableTVPerformance()
    {
        return SFEngineController.DeviceIsAppleTV();
    }
}
