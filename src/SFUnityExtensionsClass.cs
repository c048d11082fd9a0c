/*
 * Extension helpers for Transform and ParticleSystem. They copy position and rotation in world or
 * local space, and read or change emission state and rate. Multiply and divide each read the
 * current rate, then write back the changed value.
 */
using UnityEngine;

#pragma warning disable CS0162 // Unreachable code detected

public static class SFUnityExtensionsClass
{
	
	public static void CopyPositionAndRotationSF( this Transform thisTransform, Transform sourceTransform, Space space )
	{
		// World copies global position and rotation, Self copies local ones; any other Space value
		// only logs an error and copies nothing.
		if( space == Space.World )
		{
			thisTransform.position = sourceTransform.position;
			thisTransform.rotation = sourceTransform.rotation;
		}
		else if( space == Space.Self )
		{
			thisTransform.localPosition = sourceTransform.localPosition;
			thisTransform.localRotation = sourceTransform.localRotation;
		}
		else
		{
			SFDebug.LogError( "There's a third Space?" );
		}
	}
	
	public static bool GetEmissionEnabledSF( this ParticleSystem particleSystem )
	{
		return particleSystem.enableEmission;
	}

	public static void SetEmissionEnabledSF( this ParticleSystem particleSystem, bool emissionEnabled )
	{
		particleSystem.enableEmission = emissionEnabled;
	}
	
	public static float GetEmissionRateSF( this ParticleSystem particleSystem )
	{
		float emissionRate;
		// Reads only the curve's constantMax, which is the rate when the curve is a constant.
		emissionRate = particleSystem.emission.rate.constantMax;
		
		return emissionRate;
	}
	
	public static void SetEmissionRateSF( this ParticleSystem particleSystem, float emissionRate )
	{
		// EmissionModule forwards to the particle system, but MinMaxCurve is a copied struct, so
		// it must be assigned back after constantMax changes or the change is lost.
		ParticleSystem.EmissionModule emission = particleSystem.emission;
		ParticleSystem.MinMaxCurve rate = emission.rate;
    	rate.constantMax = emissionRate;
    	emission.rate = rate;
	}
	
	public static void MultiplyEmissionRateSF( this ParticleSystem particleSystem, float emissionRateMultiplier )
	{
		SetEmissionRateSF( particleSystem, GetEmissionRateSF( particleSystem ) * emissionRateMultiplier );
	}
	
	public static void DivideEmissionRateSF( this ParticleSystem particleSystem, float emissionRateDivider )
	{
		// A divider of 0 produces an infinite or NaN rate under float rules.
		SetEmissionRateSF( particleSystem, GetEmissionRateSF( particleSystem ) / emissionRateDivider );
	}
}
#pragma warning restore CS0162 // Unreachable code detected
