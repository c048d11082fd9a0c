/*
 * Contract for a chargeable weapon shot: it exposes a settable multiplayer id, its object type and
 * its GameObject, and provides a charge-percentage setter, a cancel check, and calls to launch,
 * cancel, die out or destroy at once.
 */
using UnityEngine;

public interface SBChargableWeaponShotController
{
	int MultiplayerId
	{
		get;
		set;
	}

	SBGameplayObjectType GameplayObjectType
	{
		get;
	}

	GameObject gameObject
	{
		get;
	}

	void DestroyImmediately();

	void SetChargeDurationPercentage(float percentage);

	bool ShouldBeCanceled();

	void BeginLaunch();

	void CancelLaunch();

	void DieOut();
}
