/*
 * Creates a mirrored right-side copy of a left wing-tip glow particle system and light, then
 * recolors both sides to show ship damage. Start must run before any other call, because it
 * creates the right-side objects and captures the base colors that later calls restore. Both glow
 * emitters are given one shared material copy, so a single tint change recolors both wings.
 * SetToDamagedState stores the state and applies fixed colors for Undamaged and Destroyed, while
 * Update pulses the colors toward red each frame for as long as the state is NearlyDestroyed.
 */
using System;
using UnityEngine;


public class SBPaddleLightingEffectsController : MonoBehaviour
{
	
	[SerializeField]
	private ParticleSystem leftWingTipGlowEmitter;
	[SerializeField]
	private Light leftWingTipLight;
	public MeshRenderer	enhancedEffectsQaud;
	private ParticleSystem rightWingTipGlowEmitter;
	private Light rightWingTipLight;
	private Material materialForGlowEmitters;
	private Color wingTipLightColor;
	private Color wingTipGlowEmitterColor;
	private SBShipDamageState shipDamageState;
	
	private void Start()
	{
		// The right emitter is a clone of the left one, mirrored by negating local x position and
		// local y rotation; for example, a left emitter at x=0.8 with yaw 15 gives a right emitter
		// at x=-0.8 with yaw -15.
		rightWingTipGlowEmitter = Instantiate(leftWingTipGlowEmitter);
		rightWingTipGlowEmitter.transform.parent = this.transform;
		rightWingTipGlowEmitter.transform.localPosition = new Vector3(-1f * leftWingTipGlowEmitter.transform.localPosition.x, leftWingTipGlowEmitter.transform.localPosition.y, leftWingTipGlowEmitter.transform.localPosition.z);
		rightWingTipGlowEmitter.transform.localEulerAngles = new Vector3(leftWingTipGlowEmitter.transform.localEulerAngles.x, -1f * leftWingTipGlowEmitter.transform.localEulerAngles.y, leftWingTipGlowEmitter.transform.localEulerAngles.z);
		
		// Only the light's position is mirrored; its rotation stays as cloned.
		rightWingTipLight = Instantiate(leftWingTipLight);
		rightWingTipLight.transform.parent = this.transform;
		rightWingTipLight.transform.localPosition = new Vector3(-1f * leftWingTipLight.transform.localPosition.x, leftWingTipLight.transform.localPosition.y, leftWingTipLight.transform.localPosition.z);
		
		// Base colors are captured before any damage recoloring, so SetToDamagedState(Undamaged)
		// can restore them.
		wingTipLightColor = leftWingTipLight.color;
		wingTipGlowEmitterColor = SFUnityMaterialUtilities.TintColorOfMaterial(rightWingTipGlowEmitter.GetComponent<Renderer>().material);
		
		// Both renderers take this one copied material, so every SetTintColorOfMaterial call below
		// affects both wings at once.
		materialForGlowEmitters = UnityEngine.Object.Instantiate(leftWingTipGlowEmitter.GetComponent<Renderer>().material);
		leftWingTipGlowEmitter.GetComponent<Renderer>().material = materialForGlowEmitters;
		rightWingTipGlowEmitter.GetComponent<Renderer>().material = materialForGlowEmitters;
		
		if(SBPerformanceSettings.EnableOverlayOptimizedRendering() == true)
		{
			rightWingTipGlowEmitter.gameObject.layer = 22;
			leftWingTipGlowEmitter.gameObject.layer = 22;
		}
		if(SBPerformanceSettings.EnableEnhancedGraphicalEffects() == true)
		{
			enhancedEffectsQaud.gameObject.SetActive(true);
		}
	}
	
	private void Update()
	{
		if(shipDamageState == SBShipDamageState.NearlyDestroyed)
		{
			// The pulse value is the lerp factor: at 0 the colors are the captured base colors,
			// and at 1 the light is pure red and the glow is red with alpha 42/255.
			float valuePercentage = SFMath.PercentageValueForPulsationAnimation(SFTime.gameplayTime, 4f, 2, 4);
			
			Color lightColor = Color.Lerp(wingTipLightColor, Color.red, valuePercentage);
			Color glowEmmiterColor = Color.Lerp(wingTipGlowEmitterColor, new Color(1f, 0f, 0f, 42f/255), valuePercentage);
			
			rightWingTipLight.color = leftWingTipLight.color = lightColor;
			SFUnityMaterialUtilities.SetTintColorOfMaterial(glowEmmiterColor, materialForGlowEmitters);
		}
	}
	
	public void SetToDamagedState(SBShipDamageState damagedState)
	{
		shipDamageState = damagedState;
		// Only Undamaged and Destroyed set colors here; NearlyDestroyed is animated in Update, and
		// any other state keeps whatever colors were last applied.
		if(damagedState == SBShipDamageState.Undamaged)
		{
			rightWingTipLight.color = leftWingTipLight.color = wingTipLightColor;
			SFUnityMaterialUtilities.SetTintColorOfMaterial(wingTipGlowEmitterColor, materialForGlowEmitters);
		}
		else if(damagedState == SBShipDamageState.Destroyed)
		{
			rightWingTipLight.color = leftWingTipLight.color = Color.black;
			SFUnityMaterialUtilities.SetTintColorOfMaterial(Color.black, materialForGlowEmitters);
		}
	}
	
	public void ShipMovedToPositionAndRotation(Vector3 pos, Quaternion rot)
	{
		this.transform.localPosition = pos;
		this.transform.localRotation = rot;
	}
}
