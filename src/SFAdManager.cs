/*
 * A single shared manager creates one ad instance per play request and then shows it once it is
 * ready. The polling coroutine runs on the caller's view controller, so the wait is tied to that
 * component's lifetime. Only Unity Ads instances are ever built.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public sealed class SFAdManager
{
	private SFAdInstance currentAdInstance;

	private static readonly SFAdManager sharedInstance = new SFAdManager ();

	public static SFAdManager SharedInstance {
		get {
			return sharedInstance;
		}
	}

	public void PrepareToLoadVideoAd() {
		Debug.Log ("Preparing to load video ad");
	}

	public bool VideoAdIsAvailable() {
		return SFAdUnityAdInstance.VideoAdIsAvailable();
	}

	SFAdType AdTypeToUse() {
		return SFAdType.UnityAds;
	}

	public void PlayVideoAd(SFUnityNoParameterMethod didBeginShowingAdCallback, SFUnityNoParameterMethod didFinishAndSucceedCallback, SFNavigationViewController callbackViewController) {
		if (AdTypeToUse() == SFAdType.UnityAds) {
			// The arguments are reordered to match the constructor's (succeeded, began, failed)
			// order, and no failure callback is supplied.
			currentAdInstance = new SFAdUnityAdInstance (didFinishAndSucceedCallback, didBeginShowingAdCallback, null, callbackViewController);
		}

		callbackViewController.StartCoroutine (co_BeginLoadingAndPreppingToDisplayAd(currentAdInstance));
	}

	/// <summary>
	/// Checks IsReady once per frame by yielding null, then calls Show exactly once.
	/// </summary>
	IEnumerator co_BeginLoadingAndPreppingToDisplayAd(SFAdInstance adInstance) {
		while (!adInstance.IsReady()) {
			yield return null;
		}

		adInstance.Show ();
	}
}
