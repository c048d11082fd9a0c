/*
 * Manages a stack of view controllers laid out on an arc around a pivot, and moves the main and UI
 * cameras between them. A push parents the view under this object, places it at an angle set by
 * its stack depth, loads it and starts a camera move. A pop moves the cameras back and removes the
 * top entry only once that move finishes. While a move runs, one further push or pop is held in a
 * pending slot and replayed from the completion handler. SetCameras must run before the first
 * push.
 */
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;

public class SFNavigationController : MonoBehaviour
{
	public Holoville.HOTween.EaseType defaultEase = Holoville.HOTween.EaseType.EaseOutSine;
	
	public bool allowModifyingtvOSApplicationMenuButtonExit = true;
	
	/// <summary>
	/// Scaled by an aspect-ratio factor in PositionForNavStackIndex; together with the negative
	/// segment angle it puts deeper views towards positive local x.
	/// </summary>
	public float navPivotRadius = -60f;
	public float navPivotSegmentDegrees = -20f;
	
	private bool navBarPerViewController = false;
	
	/// <summary>
	/// Set by a Default-animated move and cleared by either completion handler or by
	/// EndAnyRunningTransition; while either is set, pushes and pops are queued instead of run.
	/// </summary>
	private bool isCurrentlyAnimatingPush, isCurrentlyAnimatingPop;
	
	/// <summary>
	/// Single pending slot: a request made while animating overwrites any earlier one.
	/// CheckForPendingViewController replays it as a pop when it equals the top of the stack at
	/// that moment, otherwise as a push.
	/// </summary>
	private SFNavigationViewController pendingNextViewController;
	private SFNavigationPushAnimationType pendingNextAnimationType;
	/// <summary>
	/// Written only when a pop is queued, so the value from the last queued pop stays until the
	/// next one.
	/// </summary>
	private bool pendingNextDestroyPopped = true;
	
	private Camera mainCamera;
	private Camera uiCamera;
	private SF3DUICameraController uiCamController;
	
	private GameObject navPivotGameObj;
	
	public SFNavigationBarController navBarController {get; private set;}
	
	/// <summary>
	/// Index 0 is the root and the last entry is the visible view; a popped entry stays here until
	/// its camera move completes.
	/// </summary>
	private List<SFNavigationViewController> navigationStack = new List<SFNavigationViewController>();
	
	public SFNavigationViewController CurrentViewController
	{
		get {return navigationStack.Count > 0 ? navigationStack[navigationStack.Count-1] : null;}
	}
	public SFNavigationViewController RootViewController
	{
		get {return navigationStack.Count > 0 ? navigationStack[0] : null;}
	}
	public int NumberOfViewsInStack
	{
		get {return navigationStack.Count;}
	}
	
	
	public bool AnimateUICameraOnly{set;get;}
	public bool ShouldResetPositionOnFirstPush{set;get;}
	
	/// <summary>
	/// Must be called before any push or pop, since positioning and camera moves read these fields
	/// without null checks.
	/// </summary>
	public void SetCameras(Camera mainCamIn, SF3DUICameraController uiCamControllerIn)
	{
		mainCamera = mainCamIn;
		uiCamera = uiCamControllerIn.GetComponent<Camera>();
		
		uiCamController = uiCamControllerIn;
	}
	
	
	public void PushViewController(SFNavigationViewController viewController, SFNavigationPushAnimationType animationType)
	{
		// Queues the request and returns; an earlier queued request is replaced.
		if (isCurrentlyAnimatingPush || isCurrentlyAnimatingPop)
		{
			pendingNextViewController = viewController;
			pendingNextAnimationType = animationType;
			return;
		}
		
		//Setup nav controller (after animations, in case animating)
		if (ShouldResetPositionOnFirstPush && navigationStack.Count == 0)
		{
			SFUnityTransformUtilities.CopyPositionRotationToTargetFromSource(uiCamController.gameObject, mainCamera.gameObject);
			gameObject.transform.rotation = uiCamController.transform.rotation;
			gameObject.transform.position = uiCamController.transform.position + (10f*uiCamController.transform.forward);
		}
		
		//Name gameobject after title
		viewController.gameObject.name = viewController.Title;
		
		//Add to game object
		viewController.transform.parent = transform;
		// Set before LoadView and DidLoadView, which use ParentNavController to attach the menu
		// focus view.
		viewController.ParentNavController = this;
		
		//Add to nav stack
		navigationStack.Add(viewController);
		int lastItemIndex = navigationStack.Count-1;
		
		//On Apple TV (tvOS), we need to change the root-level nav controller Menu button to 'go back'
		if (navigationStack.Count > 1)
		{
			SFTouchPadInputController.SetMenuButtonToNavigateBack();
		}
		
		//Nav bar
		if (lastItemIndex > 0 && viewController.ShouldDisplayNavigationBar())//NB: first is always nil
		{
			if (navBarPerViewController)
			{
				//Also add child nav objects
				GameObject newNavBarGameObj = new GameObject(viewController.Title+" NavBar");
				SFNavigationBarController newNavController = newNavBarGameObj.AddComponent<SFNavigationBarController>();
				newNavController.CreateNavigationBar(this.TappedBackButton);
				newNavBarGameObj.transform.parent = viewController.transform;
				newNavController.ShowNavigationBar();
				newNavController.SetTitleString(viewController.Title, viewController.TitleMainColor);
			}
			else
			{
				//Create nav bar if not existing
				ShowNavigationBar();
				
				//Check for second level
				if (lastItemIndex == 1)
				{
					navBarController.SetTitleString(viewController.Title, viewController.TitleMainColor);
					// Tablets raise the bar 0.83 units in world space.
					navBarController.transform.position = SFEngineController.DeviceIsTablet() ? (new Vector3(0f, 0.83f, 0f)) : Vector3.zero;;
					navBarController.transform.rotation = Quaternion.identity;
					navBarController.transform.parent = viewController.transform;
				}
				else
				{
					this.uiCamController.AddChild(this.navBarController.transform);
					this.navBarController.SetTitleStringAnimated(viewController.Title, viewController.TitleMainColor, true, 0.4f);
				}
			}
		}
		
		//Load new one
		viewController.LoadView();
		viewController.DidLoadView();
		
		//Setup position
		if (navigationStack.Count == 1)
		{
			viewController.transform.localPosition = Vector3.zero;
			viewController.transform.localRotation = Quaternion.identity;
		}
		else
		{
			viewController.transform.localPosition = PositionForNavStackIndex(lastItemIndex);
			viewController.transform.localRotation = RotationForNavStackIndex(lastItemIndex);
		}
		
		
		//Move between view controllers
		SFNavigationViewController previousViewController = navigationStack.Count > 1 ? navigationStack[navigationStack.Count-2] : null;
		// The previous view stays active until PushAnimationDidFinish hides it.
		MoveBetweenViewControllers(previousViewController, viewController, animationType, true, false);
	}
	
	public void PopViewController(SFNavigationPushAnimationType animationType, bool destroyPoppedViewController = true)
	{
		if (isCurrentlyAnimatingPush || isCurrentlyAnimatingPop)
		{
			// During a pop, the stored view is the one that will be on top once the running pop
			// removes its entry. During a push, the new view is already on top. Either way it
			// equals the top at replay, so it is replayed as a pop. With one view the request
			// falls through to the warning below.
			if (navigationStack.Count > 1)
			{
				pendingNextViewController = isCurrentlyAnimatingPop ? navigationStack[navigationStack.Count-2] : navigationStack[navigationStack.Count-1];
				pendingNextAnimationType = animationType;
				pendingNextDestroyPopped = destroyPoppedViewController;
				return;
			}
		}
		
		
		
		//Create objects
		if (navigationStack.Count <= 1)
		{
			SFDebug.LogWarning("Can't pop with only one nav controller on stack");
			return;
		}
		SFNavigationViewController previousViewController = navigationStack[navigationStack.Count-2];//NB: is null if first
		SFNavigationViewController currentViewController = navigationStack[navigationStack.Count-1];//NB: never null
		
		//Ensure this view is enabled
		previousViewController.gameObject.SetActive(true);
		
		//Nav bar
		if (!navBarPerViewController && this.navBarController != null)
		{
			int previousVCIndex = navigationStack.Count-2;
			// Returning to the root: the bar is parented to the departing view so it leaves with
			// it, and PopAnimationDidFinish detaches and hides it once that view is removed.
			if (previousVCIndex == 0)
			{
				this.navBarController.transform.parent = currentViewController.transform;
			}
			else
			{
				this.navBarController.SetTitleStringAnimated(previousViewController.Title, previousViewController.TitleMainColor, false, 0.4f);
			}
		}
		
		//Move between view controllers
		MoveBetweenViewControllers(currentViewController, previousViewController, animationType, false, destroyPoppedViewController);
	}
	
	/// <summary>
	/// Runs when a push's camera move completes, or synchronously for an unanimated push.
	/// </summary>
	private void PushAnimationDidFinish()
	{
		//NB: this is duped between push and pop...
		
		if (navigationStack.Count == 0)
		{
			SFDebug.LogWarning("can't, navstack is 0");
			return;
		}
		
		//Hide the view we popped, since the nav bar hides views on children
		if (navigationStack.Count > 1)
		{
			SFNavigationViewController previousViewController = navigationStack[navigationStack.Count-2];
			previousViewController.gameObject.SetActive(false);
		}
		
		isCurrentlyAnimatingPush = false;
		isCurrentlyAnimatingPop = false;
		
		// The flags are cleared first so the replayed push or pop runs instead of being queued
		// again.
		CheckForPendingViewController();
	}
	
	private void PopAnimationDidFinish()
	{
		//Previous default
		PopAnimationDidFinish(true);
	}
	
	private void PopAnimationDidFinish(bool destroyPoppedViewController)
	{
		if (navigationStack.Count == 0)
		{
			SFDebug.LogWarning("can't, navstack is 0");
			return;
		}
		
		// The top entry is removed only now, after the camera has left it; a pop on [A, B, C]
		// leaves [A, B].
		SFNavigationViewController poppedViewController = navigationStack[navigationStack.Count-1];
		navigationStack.Remove(poppedViewController);
		
		//On Apple TV (tvOS), we need to change the root-level nav controller Menu button back to 'exit'
		if (allowModifyingtvOSApplicationMenuButtonExit && navigationStack.Count == 1)
		{
			SFTouchPadInputController.SetMenuButtonToApplicationExit();
		}
		
		if (navBarPerViewController == false && this.navBarController != null)
		{
			if (this.navBarController.transform.parent == poppedViewController.transform)
			{
				this.navBarController.transform.parent = null;
				this.HideNavigationBar();
			}
		}
		
		//Other
		if (destroyPoppedViewController)
		{
			Object.Destroy(poppedViewController.gameObject);
		}
		
		isCurrentlyAnimatingPush = false;
		isCurrentlyAnimatingPop = false;
		
		CheckForPendingViewController();
	}
	
	/// <summary>
	/// Replays a request queued during an animation. The slot is cleared before the replay, so a
	/// request queued by the replay itself is kept rather than overwritten.
	/// </summary>
	private void CheckForPendingViewController()
	{
		//Check for any pending navigation change
		if (pendingNextViewController != null)
		{
			SFNavigationViewController pendingVC = pendingNextViewController;
			pendingNextViewController = null;
			
			if (navigationStack.Count == 0)
			{
				SFDebug.LogWarning("can't, navstack is 0");
				return;
			}
			
			//Check for push or pop
			if (navigationStack.Count > 0 && pendingVC == navigationStack[navigationStack.Count-1])//It's a pop
			{
				PopViewController(pendingNextAnimationType, pendingNextDestroyPopped);
			}
			else//It's a push
			{
				PushViewController(pendingVC, pendingNextAnimationType);
			}
		}
	}
	
	/// <summary>
	/// Stops camera tweens where they are and drops any queued request. This method does not call
	/// the completion handlers, so the stack is not trimmed here; both callers clear it themselves.
	/// </summary>
	private void EndAnyRunningTransition()
	{
		if (isCurrentlyAnimatingPush || isCurrentlyAnimatingPop)
		{
			HOTween.Kill(uiCamera.transform);
			if (AnimateUICameraOnly == false)
			{
				HOTween.Kill(mainCamera.transform);
			}
			isCurrentlyAnimatingPush = false;
			isCurrentlyAnimatingPop = false;
			pendingNextViewController = null;
		}
	}
	
	/// <summary>
	/// Disables input on every view, destroys each one at once and empties the stack.
	/// </summary>
	public void PopAllAndDestroyImmediately()
	{
		EndAnyRunningTransition();
		foreach (SFNavigationViewController vcIter in navigationStack)
		{
			if (vcIter != null)
			{
				vcIter.ViewShouldDisableInputResponders();
				vcIter.DestroyImmediately();
			}
		}
		navigationStack.Clear();
	}
	
	/// <summary>
	/// Same as PopAllAndDestroyImmediately, but each view's destruction waits for the given
	/// real-time delay. The stack is emptied at once, so the waiting views are no longer reachable
	/// from here.
	/// </summary>
	public void PopAllAndDestroyAfterDelay(float delay=1f)
	{
		EndAnyRunningTransition();
		foreach (SFNavigationViewController vcIter in navigationStack)
		{
			if (vcIter != null)
			{
				vcIter.ViewShouldDisableInputResponders();
				vcIter.DestroyAfterRealTimeDelay(delay);
			}
		}
		navigationStack.Clear();
	}
	
	public void ResetToDefaultPosition()
	{
		gameObject.transform.rotation = Quaternion.identity;
		gameObject.transform.position = Vector3.zero;
	}
	
	/// <summary>
	/// Affects only the top view.
	/// </summary>
	public void SetEnableResponders(bool enableResponders)
	{
		SFNavigationViewController nextVC = CurrentViewController;
		if (nextVC != null)
		{
			if (enableResponders)
			{
				nextVC.ViewShouldActivateInputResponders();
			}
			else
			{
				nextVC.ViewShouldDisableInputResponders();
			}
		}
	}
	
	//MARK: animated move between nav
	private void MoveBetweenViewControllers(SFNavigationViewController fromViewController, SFNavigationViewController toViewController, SFNavigationPushAnimationType animationType, bool isPush, bool destroyPoppedViewController)
	{
		//Check for potential destroy if popped don't destroy, good design practice too!
		if (isPush && destroyPoppedViewController)
		{
			Debug.LogWarning("!! Push combined with destroy popped view controller...");
		}
		
		//Inform of what state to be in
		bool animated = (animationType != SFNavigationPushAnimationType.None);
		if (fromViewController != null)
		{
			SFNavigationViewControllerState viewState = isPush ? SFNavigationViewControllerState.PushOut : SFNavigationViewControllerState.PopOut;
			fromViewController.ViewNavigationStateWillChange(viewState, animated);
			fromViewController.ViewShouldDisableInputResponders();
		}
		if (toViewController != null)
		{
			SFNavigationViewControllerState viewState = isPush ? SFNavigationViewControllerState.PushIn : SFNavigationViewControllerState.PopIn;
			toViewController.ViewNavigationStateWillChange(viewState, animated);
			// On pop, the returning view's responders are re-enabled, because they were disabled
			// when it was covered. On push, the incoming view's responders are left as they are
			// here.
			if (isPush == false)
			{
				toViewController.ViewShouldActivateInputResponders();
			}
			
			SFInputController.SharedInstance.NavigationViewControllerDidBecomeActive(toViewController);//This will handle alerting the SFMenuInputFocusController of changes
		}
		
		//Setup animation progress
		Vector3 toNewCamPosition = CameraPositionForNavView(toViewController);
		Quaternion toNewCamRotation = CameraRotationForNavView(toViewController);
		if (animationType == SFNavigationPushAnimationType.Default)
		{
			isCurrentlyAnimatingPush = isPush;
			isCurrentlyAnimatingPop = !isPush;
			
			// The duration comes from the incoming view in both directions.
			float transitionDuration = toViewController.TransitionAnimationDuration;
			// Time-scale-independent updates keep menu transitions moving when Time.timeScale is
			// changed or zero.
			TweenParms tweenParms = new TweenParms().Prop("position", toNewCamPosition).Prop("rotation", toNewCamRotation).Ease(this.defaultEase).UpdateType(UpdateType.TimeScaleIndependentUpdate);
			if (AnimateUICameraOnly == false)
			{
				HOTween.To(mainCamera.transform, transitionDuration, tweenParms);
			}
			// The completion handler is added only after the main camera tween has been started;
			// the UI camera tween below is started with it.
			if (isPush)
			{
				tweenParms.OnComplete(PushAnimationDidFinish);
			}
			else
			{
				tweenParms.OnComplete(() => PopAnimationDidFinish(destroyPoppedViewController));
			}
			
			HOTween.To(uiCamera.transform, transitionDuration, tweenParms);
		}
		else if (animationType == SFNavigationPushAnimationType.None)
		{
			//Create positions
			uiCamera.transform.position = toNewCamPosition;
			uiCamera.transform.rotation = toNewCamRotation;
			if (AnimateUICameraOnly == false)
			{
				mainCamera.transform.position = toNewCamPosition;
				mainCamera.transform.rotation = toNewCamRotation;
			}
			
			//Callback
			if (isPush)
			{
				PushAnimationDidFinish();
			}
			else
			{
				PopAnimationDidFinish(destroyPoppedViewController);
			}
		}
	}
	
	/// <summary>
	/// Places view n on an arc around a reused pivot object whose pose is overwritten on each call.
	/// Taking the aspect scalar as 1: pivotRadius is -60, so the pivot sits at local z = 60. For
	/// index 1 it turns -20° about Y, and its forward of about (-0.342, 0, 0.940) times -60 is
	/// (20.5, 0, -56.4). Added to the pivot, this gives (20.5, 0, 3.6). Index 0 gives the origin.
	/// </summary>
	Vector3 PositionForNavStackIndex(int navStackIndex)
	{
		//Position that will rotate around
		if (this.navPivotGameObj == null)
		{
			this.navPivotGameObj = new GameObject("Nav Pivot Game Object");
			this.navPivotGameObj.transform.parent = transform;
		}
		float pivotRadius = this.navPivotRadius * SFEngineController.AspectRatioWidthScalarBasedOn16x9TowardsiPhoneXPercentage(1.25f);
		this.navPivotGameObj.transform.localPosition = new Vector3(0f, 0f, -pivotRadius);
		this.navPivotGameObj.transform.localRotation = RotationForNavStackIndex(navStackIndex);
		return (this.navPivotGameObj.transform.localPosition + SFUnityTransformUtilities.LocalDirectionInTransformForWorldDirection(transform, navPivotGameObj.transform.forward)*pivotRadius);
	}
	
	/// <summary>
	/// With the default -20° segment, index 2 gives a yaw of -40°; the same rotation orients both
	/// the pivot and the pushed view.
	/// </summary>
	Quaternion RotationForNavStackIndex(int navStackIndex)
	{
		//Position that will rotate around
		return Quaternion.Euler(0f, this.navPivotSegmentDegrees*(float)navStackIndex, 0f);
	}
	
	/// <summary>
	/// Creates the pivot on first use through PositionForNavStackIndex(0). Its world position
	/// depends only on this object's pose and the aspect-scaled radius, not on the index.
	/// </summary>
	public Vector3 NavigationPivotPosition()
	{
		//NB: no longer a valid way to query special view position
		if (this.navPivotGameObj == null)
		{
			PositionForNavStackIndex(0);
		}
		return this.navPivotGameObj.transform.position;
	}
	
	/// <summary>
	/// Ten units behind the view along its forward axis; CameraRotationForNavView gives the
	/// matching orientation.
	/// </summary>
	private Vector3 CameraPositionForNavView(SFNavigationViewController navViewController)
	{
		return navViewController.transform.position + navViewController.transform.forward*-10f;
	}
	
	private Quaternion CameraRotationForNavView(SFNavigationViewController navViewController)
	{
		return navViewController.transform.rotation;
	}
	
	/// <summary>
	/// With an empty stack, CurrentViewController is null and this dereferences it.
	/// </summary>
	public Vector3 CameraPositionForCurrentNavView()
	{
		return CameraPositionForNavView(CurrentViewController);
	}
	
	public Quaternion CameraRotationForCurrentNavView()
	{
		return CameraRotationForNavView(CurrentViewController);
	}
	
	//MARK: static items
	public static Vector2 ScreenUnitSize()
	{
		// NB: if changed, also update SFObjectIndex - this is 'portrait nav'
		return new Vector2(20f, 11.5f);
	}
	
	
	/// <summary>
	/// Relative units: x is scaled by the 20-unit width, and y and z by the 11.5-unit height. So
	/// (0.5, 0.25, 0) becomes (10, 2.875, 0); RelativePositionForLocalPosition divides by the same
	/// factors.
	/// </summary>
	public static Vector3 LocalPositionForRelativePosition(Vector3 relativePos)
	{
		Vector2 screenSize = ScreenUnitSize();
		return new Vector3(relativePos.x*screenSize.x, relativePos.y*screenSize.y, relativePos.z*screenSize.y);
	}
	
	public static Vector3 RelativePositionForLocalPosition(Vector3 localPos)
	{
		Vector2 screenSize = ScreenUnitSize();
		return new Vector3(localPos.x/screenSize.x, localPos.y/screenSize.y, localPos.z/screenSize.y);
	}
	
	//MARK: Navigation bar
	private void ShowNavigationBar()
	{
		//Create nav bar if not existing
		if (this.navBarController == null)
		{
			// Created once, parented under this object, with TappedBackButton as its back action;
			// every call then shows it.
			GameObject newNavBarGameObj = new GameObject("SF NavigationBar");
			this.navBarController = newNavBarGameObj.AddComponent<SFNavigationBarController>();
			this.navBarController.CreateNavigationBar(this.TappedBackButton);
			this.navBarController.transform.parent = transform;
		}
		
		this.navBarController.ShowNavigationBar();
	}
	
	private void HideNavigationBar()
	{
		// Expects the bar to exist; PopAnimationDidFinish checks for null before calling.
		this.navBarController.HideNavigationBar();
	}
	
	private void TappedBackButton(SF3DTextGameObject textGameObj)
	{
		// The tapped text object is ignored; any tap pops one level with the default animation and
		// destroys the popped view.
		PopViewController(SFNavigationPushAnimationType.Default);
	}
	
	public void SetNavBarRightItem(GameObject navBarRightItemIn)
	{
		//NB: Warning: Is not currently tested!
		
		if (this.navBarController != null)
		{
			this.navBarController.SetNavBarRightItem(navBarRightItemIn);
		}
		else
		{
			Debug.LogWarning("Nav bar null!");
		}
	}

	public GameObject NavBarRightItem()
	{
		if (this.navBarController != null)
		{
			return this.navBarController.NavBarRightItem();
		}
		
		// Without a bar this logs a warning and returns null.
		Debug.LogWarning("Nav bar null!");
		return null;
	}

	public void SetupMenuFocusViewOnNavigationView(SFNavigationViewController navView)
	{
		// Moves the one shared focus view under navView, so it follows whichever view last ran
		// DidLoadView.
		SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(CurrentMenuFocusView().gameObject, navView.gameObject);
	}
	
	public SFMenuInputFocusController inputFocusView;
	public SFMenuInputFocusController CurrentMenuFocusView()
	{
		// Taken from the object cache on first use and reused afterwards; the public field can
		// also be assigned directly.
		if (this.inputFocusView == null)
		{
			this.inputFocusView = SBObjectCache.SharedInstance.NewInputFocusView();
		}
		
		return this.inputFocusView;
	}
	
	//MARK: utils
	protected void Log(string logString)
	{
	}
}
