/*
 * Holds the inputs for one delayed explosion: a gameplay object, a game-area position, separate
 * physics and damage radii, push strength and damage, all set once by the constructor.
 */
using UnityEngine;
using DG.Tweening;

internal class SBDelayedGameAreaExplosionForceInfo
{
	public SBGameplayObjectController GameplayObject;
	public Vector3 GameAreaPosition;
	public float PhysicsRadius, DamageRadius, Strength, Damage;

	public SBDelayedGameAreaExplosionForceInfo(SBGameplayObjectController gameplayObj, Vector3 pos, float physR, float dmgR, float str, float dmg)
	{
		GameplayObject = gameplayObj;
		GameAreaPosition = pos;
		PhysicsRadius = physR;
		DamageRadius = dmgR;
		Strength = str;
		Damage = dmg;
	}
}
