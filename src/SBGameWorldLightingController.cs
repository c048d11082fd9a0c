/*
 * Holds the game world's lights and sets their colors, intensities and rotations for each game
 * state. SetWorldLights must run first, because it is the only place the four light properties are
 * assigned, and it also clones the game area light into a separate text light.
 * SetupLightingForGameState then turns the paddle forward light and passes the skybox data to
 * SetupLightingForVisualData.
 */
using System;
using Juicer;
using UnityEngine;

public class SBGameWorldLightingController : MonoBehaviour
{
	public Light WorldGameAreaLight { get; private set; }
	public Light WorldPaddleForwardLight { get; private set; }
	public Light WorldPaddleRearLight { get; private set; }
	public Light WorldGameAreaTextLight { get; private set; }

	public SBMainGameState LightingGameState { get; private set; }
	
	public void SetupLightingForGameState(SBMainGameState gameState, SBGalaxyLocationVisualAssetModel skyboxVisualData = null)
	{
		// The state is stored before the branch, so it is recorded even for states that get only a
		// warning.
		this.LightingGameState = gameState;
		if (gameState == SBMainGameState.Gameplay)
		{
			// Intended to give uniformity on each gameplay tile.
			WorldPaddleForwardLight.transform.localRotation = Quaternion.Euler(10f, 120f, 75f);
			
			if( skyboxVisualData  != null )
			{
				SetupLightingForVisualData(skyboxVisualData);
			}
			else
			{
				Debug.LogError( "skyboxVisualData null for gameplay" );
			}
		}
		else if (gameState == SBMainGameState.MainNavigation)
		{
			WorldPaddleForwardLight.transform.localRotation = Quaternion.Euler(27f, 180f, 180f);
			// Unlike the gameplay branch, null skybox data is passed on here and gets the white
			// fallback lighting.
			SetupLightingForVisualData(skyboxVisualData);
		}
		else
		{
			SFDebug.LogWarning("No lighting setup for state " + gameState, null);
		}
	}

	private void SetupLightingForVisualData(SBGalaxyLocationVisualAssetModel skyboxVisualData)
	{
		// Each paddle intensity is a base value times 1.8. With no data, forward is 0.78 × 1.8 =
		// 1.404 and rear is 0.9. With skybox data, forward is 1.18 × 1.8 = 2.124.
		float lightIntensityModifier = 1.8f;

		if( skyboxVisualData == null )
		{
			this.WorldPaddleForwardLight.color = Color.white;
			this.WorldPaddleForwardLight.intensity = 0.78f * lightIntensityModifier;
			this.WorldPaddleRearLight.color = Color.white;
			this.WorldPaddleRearLight.intensity = 0.5f * lightIntensityModifier;
		}
		else
		{
			
			this.WorldPaddleForwardLight.color = skyboxVisualData.PaddleLightFrontColor;
			this.WorldPaddleForwardLight.intensity = 1.18f * lightIntensityModifier;
			this.WorldPaddleRearLight.color = skyboxVisualData.PaddleLightRearColor;
			this.WorldPaddleRearLight.intensity = 0.5f * lightIntensityModifier;
			
			// Only this branch sets the text light, so the null branch leaves its intensity
			// unchanged.
			this.WorldGameAreaTextLight.intensity = 1.2f;
		}
	}

	public void SetWorldLights(Light worldGameAreaLightIn, Light worldPaddleForwardLightIn, Light worldPaddleRearLightIn)
	{
		this.WorldGameAreaLight = worldGameAreaLightIn;
		this.WorldPaddleForwardLight = worldPaddleForwardLightIn;
		this.WorldPaddleRearLight = worldPaddleRearLightIn;
		
		// The copy starts at the same position and rotation and takes the same parent, then gets
		// its own angle and culling mask.
		this.WorldGameAreaTextLight = UnityEngine.Object.Instantiate(this.WorldGameAreaLight, this.WorldGameAreaLight.transform.position, this.WorldGameAreaLight.transform.rotation);
		this.WorldGameAreaTextLight.transform.parent = this.WorldGameAreaLight.transform.parent;
		this.WorldGameAreaTextLight.transform.localRotation = Quaternion.Euler(24.68387f, 314.1481f, 0f);
		// A layer bitmask that limits which layers this copied light affects.
		WorldGameAreaTextLight.cullingMask = 0x40100000;
		this.WorldGameAreaTextLight.gameObject.SetActive(true);
	}
	public void SetWorldLightingRotation(Quaternion rotation)
	{
		// Acts on this component's transform, not on any of the lights.
		base.transform.localRotation = rotation;
	}
	public Quaternion WorldLightingRotation()
	{
		return base.transform.localRotation;
	}
}
