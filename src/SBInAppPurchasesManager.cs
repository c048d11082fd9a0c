/*
 * Runs the premium-unlock purchase or restore through one shared store-billing object. It wraps
 * the caller's callbacks so they fire only while the calling behaviour still exists.
 */
using UnityEngine;
using System;
using StandIn.Store;

public sealed class SBInAppPurchasesManager
{
#region Singleton Instance

	/// <summary>
	/// Created eagerly when the class is first used. SetupConfiguration must run before any
	/// transaction, or storeBilling is still null.
	/// </summary>
	private static readonly SBInAppPurchasesManager sharedInstance = new SBInAppPurchasesManager();

	public static SBInAppPurchasesManager SharedInstance {
		get {
			return sharedInstance;
		}
	}
#endregion

	public const string kPremiumUnlockProductId = "PremiumUnlock";

	private AppStoreBilling storeBilling;

	public void SetupConfiguration() {
		storeBilling = new AppStoreBilling();
	}

	// The store's answer goes back to the caller only while it still exists; on success the caller unlocks premium in the save.
	public void BeginUnlockPremiumTransaction(SFUnityNoParameterMethod onSuccess, Action<string> onFailure, MonoBehaviour caller, bool isRestore) {
		Debug.Log((isRestore ? "Restoring " : "Purchasing ") + kPremiumUnlockProductId);

		Action paid = () => {
			if (caller != null) {
				onSuccess();
			}
		};
		// A failure is logged even when the caller is gone and its callback is skipped.
		Action<string> failed = (string failureDescription) => {
			Debug.Log(kPremiumUnlockProductId + " transaction failed: " + failureDescription);
			if (caller != null) {
				onFailure(failureDescription);
			}
		};

		if (isRestore) {
			storeBilling.Restore(kPremiumUnlockProductId, paid, failed);
		}
		else {
			storeBilling.Purchase(kPremiumUnlockProductId, paid, failed);
		}
	}
}
