/*
 * Base for menu screens that offer selectable input responders and a back action. Each time one is
 * enabled, it reports itself to the shared input controller as the active navigation view. The
 * virtual hooks default to allowing selection, refusing non-enabled responders, and adding no
 * delay, scale change or movement threshold.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class SFInputSelectableItemsController : SFUnityAnimatableMonoBehavior
{
	public virtual void OnEnable()
	{
		SFInputController.SharedInstance.NavigationViewControllerDidBecomeActive(this);
	}
	
	//MARK: Input and Selection
	public virtual bool AllowItemSelection()
	{
		return true;
	}
	
	//Subclass for scale adjustments post-display clamping
	public virtual float PostScaledSelectedItemScale(float originalScaleIn)
	{
		// Returns its input unchanged unless a subclass overrides it.
		return originalScaleIn;
	}

	public virtual bool AllowNonEnabledResponderSelection()
	{
		return false;
	}
	
	public virtual float SuspendButtonActivationDuration(bool viewPush)
	{
		return 0f;
	}
	
	public virtual Vector2 NavigationMoveSelectionSecondaryMinimumDelta()
	{
		return Vector2.zero;
	}

	public abstract List<SF3DUIInputResponder> AllSelectableInputResponders();
	public abstract void UserPressedNavigateBack();
}
