using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Handles an ad instance hosted by Unity Ads.
/// </summary>
public class SFAdUnityAdInstance : SFAdInstance
{
	private const string kRewardVideoKey = "rewardedVideo";

	/// <summary>
	/// Initializes a new instance of the <see cref="SFAdUnityAdInstance"/> class.
	/// </summary>
	/// <param name="adShowSucceededCallback">Ad passed.</param>
	/// <param name="adDidBeginShowing">Ad appears.</param>
	/// <param name="adShowFailedCallback">Ad failed to appear.</param>
	public SFAdUnityAdInstance(SFUnityNoParameterMethod adShowSucceededCallback, SFUnityNoParameterMethod adDidBeginShowing, SFUnityNoParameterMethod adShowFailedCallback, SFNavigationViewController callbackViewController)
		:base(adShowSucceededCallback, adDidBeginShowing, adShowFailedCallback, callbackViewController)
	{
		
	}

	/// <summary>
	/// Tells the ad service when to start fetching content (if it doesn't do so automatically).
	/// </summary>
	override public void BeginLoading()
	{

	}

	/// <summary>
	/// Determines whether the ad is ready for display.
	/// </summary>
	/// <returns><c>true</c> if this ad is ready; otherwise, <c>false</c>.</returns>
	override public bool IsReady()
	{
		return Advertisement.IsReady();
	}

	/// <summary>
	/// Display the ad, if it is ready.
	/// </summary>
	override public void Show()
	{
		if(adDidBeginShowingCallback != null)
		{
			adDidBeginShowingCallback();
		}
		ShowOptions options = new ShowOptions()
		{
			resultCallback = HandleUnityAdsShowResult
		};
		Advertisement.Show(kRewardVideoKey, options);
	}

	void HandleUnityAdsShowResult(ShowResult result) {
		if (result == ShowResult.Finished) 
		{
			Debug.Log ("The ad was successfully shown.");
			adShowSucceededCallback ();
		} 
		else if (result == ShowResult.Skipped)
		{
			Debug.Log("The ad was skipped before reaching the end.");
			if(adShowFailedCallback != null)
			{
				adShowFailedCallback();
			}
		}
		else if (result == ShowResult.Failed)
		{
			Debug.LogError("The ad failed to be shown.");
			if(adShowFailedCallback != null)
			{
				adShowFailedCallback();
			}
		}
		else
		{
			Debug.LogError("Ads unknown result code: " + result);
			if(adShowFailedCallback != null)
			{
				adShowFailedCallback();
			}
		}
	}

	/// <summary>
	/// Determines whether any rewarded video ads are available.
	/// </summary>
	/// <returns><c>true</c> if rewarded video ads are available; otherwise, <c>false</c>.</returns>
	public static bool VideoAdIsAvailable()
	{
		return Advertisement.IsReady(kRewardVideoKey);
	}
}
