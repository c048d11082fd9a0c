/*
 * Scales a Detonator explosion to device capability. Awake turns light, glow, the second fireball
 * and the fire shadow on only for a high performance tier or the top graphics setting. Start plays
 * the extra particle systems and, with overlay-optimized rendering, moves child objects to layer
 * 22, except those on layer 23 or named "Sparks".
 */
using UnityEngine;

public class SFDetonator : MonoBehaviour
{
    public Detonator DetonatorEffect;
    public DetonatorFireball DetonatorEffectFireball;
	
	public ParticleSystem[] SecondaryEffectsToPlay;

    void Awake(){
        bool isHighQuality = SBPerformanceSettings.PerformanceTierIsEqualOrGreaterThan(SBDevicePerformanceTier.iPhone6S_GenOrEquiv) || SBSettingsController.GraphicsLevelSetting() == SBSettingsController.GraphicsLevelSettingType.DistortionPlusBeautify;
        DetonatorEffect.autoCreateLight = isHighQuality;
        DetonatorEffect.autoCreateGlow = isHighQuality;
        DetonatorEffectFireball.drawFireballB = isHighQuality;
        DetonatorEffectFireball.drawFireShadow = isHighQuality;
    }

	void Start(){
		if(SecondaryEffectsToPlay != null){
			foreach(ParticleSystem effect in SecondaryEffectsToPlay){
				effect.Play();
			}
		}

        if (SBPerformanceSettings.EnableOverlayOptimizedRendering())
        {
            for (int i = 0; i < this.transform.childCount; i++)
            {
                GameObject childObj = this.transform.GetChild(i).gameObject;
                if (childObj.layer != 23 && childObj.name != "Sparks") //don't change particle system layers
                    childObj.layer = 22;
            }
        }
	}

    /// <summary>
    /// Only turns the heatwave off; it never turns it back on.
    /// </summary>
    public void SetupForMobile()
    {
        DetonatorEffect.autoCreateHeatwave = false;
    }
}
