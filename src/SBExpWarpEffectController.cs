/*
 * Plays a warp effect on the main camera. At Start, a blend material receives the current and
 * target skyboxes' six face textures and replaces the skybox. A timed coroutine then ramps field
 * of view, a twirl image effect, bloom and a skybox cross-fade, fires a particle burst and eases
 * everything back. Animated values reach the effects through delegates that write fields or effect
 * properties, and the twirl is recomputed every frame from those fields. R or the context menu
 * restarts the sequence, and at the end the target skybox is set directly.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class SBExpWarpEffectController : MonoBehaviour
{
	public Camera MainCamera;
	public Camera WarpEffectCamera;
	
	/// <summary>
	/// Captured from RenderSettings in Start, before the blend material replaces it.
	/// </summary>
	Material WarpFromSkyBox;
	public Material WarpToSkyBox;
	public Material SkyboxBlendMaterial;
	
	public GameObject BlackStarsBackdrop;
	public ParticleSystem WarpEmitter;
	public ParticleSystem WarpEndEmitter;
	
	public Bloom BloomFilter;
	public TwirlEffect TwirlFilter;

	/// <summary>
	/// Written by UpdateWirlEffectStrengthTo and read every frame by UpdateTwirlEffect.
	/// </summary>
	float twirlAngleFactor;
	float twirlTimeVal;
	
	float startingFieldOfView = 60;
	/// <summary>
	/// The view climbs from 60 to 168, then to 175, then returns to 60.
	/// </summary>
	float switchPointFieldOfView = 168;

	float twirlSpeedFactor = 1f;
	float twirlSizeFactor = 1f;
	float twirlRadiusFactor = 1f;

	float warpEmissionRate;

	void Start()
	{
		WarpFromSkyBox = RenderSettings.skybox;
		warpEmissionRate = WarpEmitter.emissionRate;
		SetupSkyboxBlend();
		ResetWarp();
	}
	
	void SetupSkyboxBlend()
	{
		string[] textureNames = {"_FrontTex", "_BackTex", "_LeftTex", "_RightTex", "_UpTex", "_DownTex"};
		
		foreach (var currentTexName in textureNames)
		{
			SetPropertyForBlendedMaterial(currentTexName, SkyboxBlendMaterial, WarpFromSkyBox, WarpToSkyBox);
		}
		RenderSettings.skybox = SkyboxBlendMaterial;
	}

	void SetPropertyForBlendedMaterial(string propertyName, Material blendedSkybox, Material skyboxFrom, Material skyboxTo)
	{
		blendedSkybox.SetTexture(propertyName, skyboxFrom.GetTexture(propertyName));
		// The blend material takes each target face under the same name with "2" appended, e.g.
		// "_FrontTex2".
		blendedSkybox.SetTexture(propertyName + "2", skyboxTo.GetTexture(propertyName));
	}

	[ContextMenu("Reset Warp")]
	void ResetWarp()
	{
		StopAllCoroutines();
		StartCoroutine(BeginWarpEffect2());
	}
	
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.R))
		{
			ResetWarp();
		}
		
		UpdateTwirlEffect();
	}
	
	void UpdateTwirlEffect()
	{
		// The phase accumulates over time; at full strength the speed factor is 65, so it advances
		// 65 radians per second of menu time.
		twirlTimeVal += SFTime.menuDeltaTime * (twirlSpeedFactor);
		
		var baseAngle = 5f;
		// 5 × angle factor: at full strength 5 × 1.3 = 6.5.
		TwirlFilter.angle = baseAngle * twirlAngleFactor;
		
		var baseRadius = 0.25f;
		// Sine and cosine are mapped to 0..1 and scaled by 0.25 × radius factor, then offset so
		// the circle stays centred on (0.5, 0.5); with factor 1 each coordinate ranges 0.375 to
		// 0.625.
		TwirlFilter.center = new Vector2((Mathf.Sin(twirlTimeVal) + 1f) / 2f * baseRadius * twirlRadiusFactor + (1f - baseRadius * twirlRadiusFactor) / 2f, (Mathf.Cos(twirlTimeVal) + 1f) / 2f * baseRadius * twirlRadiusFactor + (1f - baseRadius * twirlRadiusFactor) / 2f);
			
		// 0.6 × 0.4 = 0.24 in both axes, times the size factor.
		TwirlFilter.radius = Vector2.one * 0.6f * 0.4f * twirlSizeFactor;
	}
	
	IEnumerator BeginWarpEffect2()
	{
		// Timeline in seconds with scalar 1: 0.5 view to 168; 0.75 twirl and bloom rise; 1.35
		// skybox fade (3.5 s); 1.5 emitter plays, view to 175; 3.65 burst; 3.85 ease back; 5.95
		// finish.
		RenderSettings.skybox = SkyboxBlendMaterial;
		UpdateSkyboxBlendTo(0);
		
		// Scales every wait and duration; the emitter's playback speed is divided by it.
		var transitionSpeedScalar = 1f;
		
		yield return SFTimeController.WaitForSeconds(0.5f * transitionSpeedScalar);
		SFTimeController.AddAnimatedValue(new SFAnimatedValueDelegated(startingFieldOfView, switchPointFieldOfView, 1f * transitionSpeedScalar, SBEaseType.EaseInCubic, UpdateMainCameraFieldOfViewTo));
		
		yield return SFTimeController.WaitForSeconds(0.25f * transitionSpeedScalar);
		SFTimeController.AddAnimatedValue(new SFAnimatedValueDelegated(0f, 1f, 3f * transitionSpeedScalar, SBEaseType.EaseInOutSine, UpdateWirlEffectStrengthTo));
		SFTimeController.AddAnimatedValue(new SFAnimatedValueDelegated(0f, 1f, 2.9f * transitionSpeedScalar, SBEaseType.EaseInOutSine, UpdateBloomIntensityTo));
		
		yield return SFTimeController.WaitForSeconds(0.6f * transitionSpeedScalar);
		
		SFTimeController.AddAnimatedValue(new SFAnimatedValueDelegated(0f, 1f, 3.5f * transitionSpeedScalar, SBEaseType.EaseInOutSine, UpdateSkyboxBlendTo));
		
		yield return SFTimeController.WaitForSeconds(0.15f * transitionSpeedScalar);
		
		WarpEmitter.playbackSpeed /= transitionSpeedScalar;
		WarpEmitter.SetEmissionRateSF(warpEmissionRate);
		WarpEmitter.Play();
		
		SFTimeController.AddAnimatedValue(new SFAnimatedValueDelegated(switchPointFieldOfView, 175f, 2.35f * transitionSpeedScalar, SBEaseType.EaseOutCubic, UpdateMainCameraFieldOfViewTo));
		
		yield return SFTimeController.WaitForSeconds(2.15f * transitionSpeedScalar);
		// A final burst of 200 particles, after which the emission rate is set to zero.
		WarpEmitter.Emit(200);
		WarpEmitter.SetEmissionRateSF(0);
		
		yield return SFTimeController.WaitForSeconds(0.2f * transitionSpeedScalar);
		
		SFTimeController.AddAnimatedValue(new SFAnimatedValueDelegated(175f, startingFieldOfView, 2f * transitionSpeedScalar, SBEaseType.EaseInOutCubic, UpdateMainCameraFieldOfViewTo));
		
		SFTimeController.AddAnimatedValue(new SFAnimatedValueDelegated(1f, 0f, 1.2f * transitionSpeedScalar, SBEaseType.EaseInOutSine, UpdateBloomIntensityTo));
		SFTimeController.AddAnimatedValue(new SFAnimatedValueDelegated(1f, 0f, 1f * transitionSpeedScalar, SBEaseType.EaseInOutSine, UpdateWirlEffectStrengthTo));

		yield return SFTimeController.WaitForSeconds(2.1f * transitionSpeedScalar);
		
		FinishWarpEffect();
	}

	void FinishWarpEffect()
	{
		// Sets the starting field of view and swaps the blend material for the target skybox
		// itself.
		UpdateMainCameraFieldOfViewTo(startingFieldOfView);

		RenderSettings.skybox = WarpToSkyBox;
	}
	
	void UpdateWirlEffectStrengthTo(float newValue)
	{
		// Strength 1 gives a speed factor of 130 / 2 = 65 and an angle factor of 1.3.
		twirlSpeedFactor = newValue * 130f / 2f;
		twirlAngleFactor = newValue * 1.3f;
	}
	
	void UpdateBloomIntensityTo(float newValue)
	{
		// Bloom intensity runs from 0 to 7.
		BloomFilter.bloomIntensity = newValue * 7f;
	}
	
	public void UpdateSkyboxBlendTo(float newValue)
	{
		SkyboxBlendMaterial.SetFloat("_Blend", newValue);
	}
	
	public void UpdateMainCameraFieldOfViewTo(float newValue)
	{
		MainCamera.fieldOfView = newValue;
	}
	
	public void UpdateStarBackdropTo(float newValue)
	{
		// The value becomes the alpha of the backdrop material's white colour.
		BlackStarsBackdrop.GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f, newValue);
	}
	
	public void UpdateWarpStarEmitterToPercentage(float newValue)
	{
		// The value sets grey level and alpha together.
		WarpEmitter.startColor = new Color(newValue, newValue, newValue, newValue);
	}
}
