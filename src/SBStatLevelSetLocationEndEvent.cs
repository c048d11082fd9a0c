/*
 * Accumulates statistics for one finished level set so they can be reported as an end-of-location
 * event. AddLevelPlayStats is called per level play to sum ore and duration, and PlayerUsedWeapon
 * is called per shot to count weapon types. The remaining fields are public and can be set
 * directly. The query methods then derive summary values from these totals: the favourite charged
 * and rapid weapons, an ad-failure figure and the share of tilt control.
 */
using UnityEngine;

public class SBStatLevelSetLocationEndEvent : SBStatLevelSetLocationDetailsEvent {

	public int ballMisses;
	public int retries;
	public bool isPremium;
	public int adsWatched;
	public int loadAdFailures;
	public int totalOreCollected;
	public float totalDuration;
	public int missileUses;
	public int cannonUses;
	public int velocitySphereUses;
	public int lineShotUses;
	public int detonationSphereUses;

	public bool IsGalaxyBossLevel;
	public bool isLocationOrChallengeRepeatedPlay;

	public int tiltModeUseFrameCount;
	public int touchModeUseFrameCount;

	/// <summary>
	/// After the base constructor runs, this copies the inherited repeatedPlay value into this
	/// class's own public field.
	/// </summary>
	public SBStatLevelSetLocationEndEvent( SBGalaxyLocationType levelSetIn, SBLocationChallengeType challengeTypeIn, bool repeatedPlayIn )
		: base( levelSetIn, challengeTypeIn, repeatedPlayIn )
	{
		isLocationOrChallengeRepeatedPlay = repeatedPlay;
	}

	public void AddLevelPlayStats( SBStatLevelPlayDetailsEvent levelPlayStats, bool shipDestroyed )
	{
		if ( !shipDestroyed ) // only add if the player has not been destroyed
		{
			totalOreCollected += levelPlayStats.oreCollected;
		}

		// Duration is added even when the ship was destroyed, so TotalDuration covers every play
		// while ore covers only surviving ones.
		totalDuration += levelPlayStats.duration;
	}

	public int TotalOreCollected()
	{
		return totalOreCollected;
	}

	public float TotalDuration()
	{
		return totalDuration;
	}

	/// <summary>
	/// Only the five listed weapon types are counted; any other value, including None, logs a
	/// warning and leaves every counter unchanged.
	/// </summary>
	public void PlayerUsedWeapon( SBWeaponType weaponType )
	{
		if ( weaponType == SBWeaponType.Missile )
		{
			missileUses++;
		}
		else if ( weaponType == SBWeaponType.LineCharge )
		{
			lineShotUses++;
		}
		else if ( weaponType == SBWeaponType.DetonationSphere )
		{
			detonationSphereUses++;
		}
		else if ( weaponType == SBWeaponType.Cannon )
		{
			cannonUses++;
		}
		else if ( weaponType == SBWeaponType.VelocitySphere )
		{
			velocitySphereUses++;
		}
		else
		{
			Debug.LogWarning( "! No stat track implemented yet for: " + weaponType );
		}
	}

	public SBWeaponType PreferredChargedWeapon()
	{
		// Ties are broken in the order Missile, LineCharge, DetonationSphere: with 2 missile and 2
		// line uses, Missile is returned. With no charged uses at all, the result is None.
		if ( missileUses > 0 || lineShotUses > 0 || detonationSphereUses > 0 )
		{
			if ( missileUses >= lineShotUses && missileUses >= detonationSphereUses )
			{
				return SBWeaponType.Missile;
			}

			if ( lineShotUses >= missileUses && lineShotUses >= detonationSphereUses )
			{
				return SBWeaponType.LineCharge;
			}

			if ( detonationSphereUses >= missileUses && detonationSphereUses >= lineShotUses )
			{
				return SBWeaponType.DetonationSphere;
			}

			Debug.LogError( "wtf?" );

			return SBWeaponType.None;
		}
		else
		{
			return SBWeaponType.None;
		}
	}

	public SBWeaponType PreferredRapidWeapon()
	{
		if ( cannonUses > 0 || velocitySphereUses > 0 )
		{
			// Ties go to Cannon: 3 cannon and 3 velocity sphere uses return Cannon.
			return cannonUses >= velocitySphereUses ? SBWeaponType.Cannon : SBWeaponType.VelocitySphere;
		}
		else
		{
			return SBWeaponType.None;
		}
	}

	public int LoadAdFailuresValues()
	{
		if ( isPremium )
		{
			// Premium players report -1 in place of the recorded count.
			return -1;
		}
		else
		{
			return loadAdFailures;
		}
	}

	public float PercentageOfTiltModeUse()
	{
		// The result is a fraction from 0 to 1, for example 30 tilt and 10 touch frames gives
		// 30/40 = 0.75. Checking for both counts being zero first avoids dividing by zero.
		if ( tiltModeUseFrameCount == 0 && touchModeUseFrameCount == 0 )
		{
			return 0f;
		}
		else if ( touchModeUseFrameCount == 0 )
		{
			return 1f;
		}
		else
		{
			return  (float)tiltModeUseFrameCount / (float)( tiltModeUseFrameCount + touchModeUseFrameCount );
		}
	}
}
