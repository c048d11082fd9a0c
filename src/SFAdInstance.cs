/*
 * Base class for a single ad: it stores the three show callbacks and the view controller that
 * callers pass to it. Subclasses implement loading, readiness and showing, and decide when each
 * stored callback is invoked.
 */
using UnityEngine;

public abstract class SFAdInstance {
	protected SFUnityNoParameterMethod adShowSucceededCallback;
	protected SFUnityNoParameterMethod adDidBeginShowingCallback;
	protected SFUnityNoParameterMethod adShowFailedCallback;
	protected SFNavigationViewController callbackViewController;

	public abstract void BeginLoading();
	public abstract bool IsReady ();
	public abstract void Show();

	/// <summary>
	/// The failed callback may be null, because SFAdManager passes null for it.
	/// </summary>
	public SFAdInstance(SFUnityNoParameterMethod adShowSucceededCallback, SFUnityNoParameterMethod adDidBeginShowingCallback, 
						SFUnityNoParameterMethod adShowFailedCallback, SFNavigationViewController callbackViewController) {

		this.adShowSucceededCallback = adShowSucceededCallback;
		this.adDidBeginShowingCallback = adDidBeginShowingCallback;
		this.adShowFailedCallback = adShowFailedCallback;
		this.callbackViewController = callbackViewController;
	}
}
