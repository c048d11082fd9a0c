/*
 * Builds the upgrades page as a row of glass pane buttons, one per upgrade type, each with an icon
 * and title, laid out along an arc. LoadView creates the buttons, subscribes to ore changes and
 * claims the shared scroll view unless the device is Apple TV. Every Update then derives
 * buttonsPivotOffset from the scroll position, or from the selected button under selectable
 * navigation, and places each button on the arc. Tapping a button, or a context model passed on
 * push-in, pushes the item set controller for that type. Navigation state changes animate the arc,
 * release or reclaim the scroll view and remove the ore listener.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The Nav View Controller for the Shop, dynamically loaded to SBNavigationController as part of various navigation flows
/// Page control and load out controls for each type of Upgrade
/// </summary>
public class SBNavigationUpgradesController : SBNavigationViewController
{
	private const float kScrollViewStandardWidth = 1.6f;
	public static Color kNavBarTitleMainColor = new Color(0.8529412f, 0.60025954f, 0.056444645f, 1f);
	private GameObject buttonsPivotGameObj;
	public float buttonsPivotRadius = 10f;
	public float buttonsPivotSpacing = 15f;
	public float buttonsPivotOffset = 1f;
	private List<SBNavigationUpgradesController.SBUpgradeButtonInfo> upgradeButtonInfos = new List<SBNavigationUpgradesController.SBUpgradeButtonInfo>();
	/// <summary>
	/// Pivot offset recorded when a touch begins. It is compared each frame to detect a drag.
	/// </summary>
	private float lastTouchBeganPivotOffset;
	/// <summary>
	/// Set once a drag has ended all button input. TappedUpgradeButton ignores taps while it is
	/// set.
	/// </summary>
	private bool currentTouchDownResponseHasBeenCancelled;
	/// <summary>
	/// Scroll x saved on push-out or pop-out and restored on pop-in, so the list reopens where it
	/// was left.
	/// </summary>
	private float scrollPercentagePriorToAnimateOut;
	public override string Title
	{
		get
		{
			return "Upgrades";
		}
	}
	public override Color TitleMainColor
	{
		get
		{
			return SBNavigationUpgradesController.kNavBarTitleMainColor;
		}
	}
	public override void LoadView()
	{
		SBNavigationUpgradesController.SetupIridiumLabelNavBarRightItem(base.NavController);

		// Listen for PLayerAvailableOre changes so we can update the counter
		SBDataSaveController.SharedInstance.AddOreAmountChangedDelegate (OreAmountDidChange);
		
		
		this.AddUpgradeButtonForTypes(new SBUpgradeItemSetType[]
		                              {
			SBUpgradeItemSetType.Missile,
			SBUpgradeItemSetType.Cannon,
			SBUpgradeItemSetType.HealthIncrease,
			SBUpgradeItemSetType.BonusTime,
			SBUpgradeItemSetType.SphereDamage
		});
		
		// Send the start state to prime the values.
		this.SetButtonCollapsePercentage(0f);
		
		// On Apple TV no scroll view is claimed, and Update falls back to selection-driven
		// offsets.
		if (this.ScrollViewShouldBeEnabled())
		{
			base.NavController.shareableScrollViewInterface.SetupScrollView(kScrollViewStandardWidth, 1f, this);
		}
	}
	private bool ScrollViewShouldBeEnabled()
	{
		return !SFEngineController.DeviceIsAppleTV();
	}

	public static void SetupIridiumLabelNavBarRightItem(SBNavigationController navController)
	{
		SBNumericIconLabel iridiumLabel = SBObjectCache.SharedInstance.NewIridiumIconLabel();
		navController.SetNavBarRightItem(iridiumLabel.gameObject);
		// The x position is scaled by a device aspect factor. The y and z positions stay fixed.
		float xPositionScalar = SFEngineController.AspectRatioWidthScalarBasedOn16x9TowardsiPhoneXPercentage(1.2670556f, false);
		iridiumLabel.ExtrusionScalar = 0.5f;
		iridiumLabel.transform.localPosition = new Vector3(8.522909f * xPositionScalar, 4.688787f, 0f);
		iridiumLabel.transform.localRotation = Quaternion.identity;
		iridiumLabel.SetIridumText(SBDataSaveController.SharedInstance.PlayerAvailableOre().ToString());
	}
	public override void Update()
	{
		base.Update();
		if (this.upgradeButtonInfos != null)
		{
			if (this.buttonsPivotGameObj == null)
			{
				this.buttonsPivotGameObj = new GameObject("Buttons Pivot");
				SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(this.buttonsPivotGameObj, base.gameObject);
			}
			if (this.ScrollViewShouldBeEnabled())
			{
				// Maps scroll x to an offset with t = -x / 1.6. For example, x = 0 gives 1, and x
				// = -0.8 gives t = 0.5 and an offset of 3.5.
				this.buttonsPivotOffset = SFMath.LerpUnbound(1f, 6f, -base.NavController.shareableScrollViewInterface.ScrollViewNormalizedPosition().x / kScrollViewStandardWidth);
			}
			else if (SFInputController.SharedInstance.EnableSelectableNavigation())
			{
				int selectedIndex = 0;
				for (int i = 0; i < this.upgradeButtonInfos.Count; i++)
				{
					this.upgradeButtonInfos[i].titleLabel.SetSelectedHighlightPercentage(this.upgradeButtonInfos[i].buttonResponder.CurrentSelectionPercentage());
					if (this.upgradeButtonInfos[i].buttonResponder.IsCurrentlySelected())
					{
						selectedIndex = i;
					}
				}
				// Eases 15% of the way toward the selected index each frame. From offset 0 with
				// index 2 selected, the next frame gives 0.3.
				this.buttonsPivotOffset = Mathf.Lerp(this.buttonsPivotOffset, selectedIndex, 0.15f);
			}
			if (SFInputController.SharedInstance.CurrentInputPositionArray().AnyPositionsAreInputState(SFInputPositionState.Began))
			{
				this.lastTouchBeganPivotOffset = this.buttonsPivotOffset;
				this.currentTouchDownResponseHasBeenCancelled = false;
			}
			// If the scroll has moved the pivot more than 0.15 since touch-down, every button's
			// input is ended once, so a drag does not count as a tap. An offset of exactly 0 at
			// touch-down skips this check.
			if (this.ScrollViewShouldBeEnabled() && !this.currentTouchDownResponseHasBeenCancelled && this.lastTouchBeganPivotOffset != 0f && Mathf.Abs(this.lastTouchBeganPivotOffset - this.buttonsPivotOffset) > 0.15f)
			{
				this.currentTouchDownResponseHasBeenCancelled = true;
				for (int j = 0; j < this.upgradeButtonInfos.Count; j++)
				{
					this.upgradeButtonInfos[j].buttonResponder.InputDidEnd(null);
				}
			}
			// One scratch object is reused for every button. It sits at z = -radius, turns about Y
			// by spacing × (k - offset) × sign degrees, and then moves radius along its own
			// forward axis. With a radius of -100, the button whose index equals the offset lands
			// at (0, 0.8, 0), and the others fan out by spacing degrees per step.
			for (int k = 0; k < this.upgradeButtonInfos.Count; k++)
			{
				int radiusSign = (this.buttonsPivotRadius < 0f) ? -1 : 1;
				this.buttonsPivotGameObj.transform.localPosition = new Vector3(0f, 0.8f, -this.buttonsPivotRadius);
				this.buttonsPivotGameObj.transform.localRotation = Quaternion.Euler(0f, this.buttonsPivotSpacing * (k - this.buttonsPivotOffset) * radiusSign, 0f);
				this.buttonsPivotGameObj.transform.Translate(0f, 0f, this.buttonsPivotRadius);
				// The arc rotation is copied only outside selectable navigation and never onto the
				// selected button, which keeps its own rotation.
				if (!SFInputController.SharedInstance.EnableSelectableNavigation() && !this.upgradeButtonInfos[k].buttonResponder.IsCurrentlySelected())
				{
					this.upgradeButtonInfos[k].buttonResponder.transform.localRotation = this.buttonsPivotGameObj.transform.localRotation;
				}
				// This overwrites each button's creation-time position every frame.
				this.upgradeButtonInfos[k].buttonResponder.transform.localPosition = this.buttonsPivotGameObj.transform.localPosition;
			}
		}
	}
	/// <summary>
	/// Percentage 0 gives spacing 3.2 and scale 4. Percentage 1 gives spacing 1.15 and scale 2.5.
	/// Percentage 0.5 gives 2.175 and 3.25. The radius is reset to -100 on every call.
	/// </summary>
	private void SetButtonCollapsePercentage(float percentage)
	{
		// Effectively switch direction to 'collapse' when radius goes negative.
		this.buttonsPivotRadius = -100f;
		this.buttonsPivotSpacing = Mathf.Lerp(3.2f, 1.15f, percentage);
		foreach (SBNavigationUpgradesController.SBUpgradeButtonInfo current in this.upgradeButtonInfos)
		{
			current.buttonResponder.transform.localScale = Vector3.one * Mathf.Lerp(4f, 2.5f, percentage);
		}
	}
	public override void ViewNavigationStateWillChange(SFNavigationViewControllerState viewState, bool animated)
	{
		base.ViewNavigationStateWillChange(viewState, animated);
		if (viewState == SFNavigationViewControllerState.PopOut)
		{
			// Removing the label and the ore listener only on pop-out leaves both active while
			// this controller is pushed under another one.
			base.NavController.SetNavBarRightItem(null);

			// Stop listening for Ore Changes so we don't accidentally update the counter in another view controller.
			SBDataSaveController.SharedInstance.RemoveOreAmountChangedDelegate (OreAmountDidChange);
		}
		if (viewState == SFNavigationViewControllerState.PopOut || viewState == SFNavigationViewControllerState.PushOut)
		{
			// Collapses the arc from 0 to 1 over 0.3. The scroll x is read before the scroll view
			// is released.
			base.AddAnimatedValue(new SFAnimatedValueDelegated(0f, 1f, 0.3f, new DidUpdateToValueDelegate(this.SetButtonCollapsePercentage)), false);

			this.scrollPercentagePriorToAnimateOut = base.NavController.shareableScrollViewInterface.ScrollViewNormalizedPosition().x;
			
			if (this.ScrollViewShouldBeEnabled())
			{
				base.NavController.shareableScrollViewInterface.DoneWithScrollView(this);
			}
		}
		else if (viewState == SFNavigationViewControllerState.PopIn)
		{
			// Expands the arc back from 1 to 0. The scroll view is reclaimed and the saved
			// position restored, because push-out and pop-out released it.
			base.AddAnimatedValue(new SFAnimatedValueDelegated(1f, 0f, 0.3f, new DidUpdateToValueDelegate(this.SetButtonCollapsePercentage)), false);
			
			if (this.ScrollViewShouldBeEnabled())
			{
				base.NavController.shareableScrollViewInterface.SetupScrollView(kScrollViewStandardWidth, 1f, this);
				base.NavController.shareableScrollViewInterface.SetScrollViewNormalizedPosition(new Vector2(this.scrollPercentagePriorToAnimateOut, 0f));
			}
		}
		// A pushed-in context model triggers an automatic push of its item set. ContextObject is
		// then cleared so the push runs only once.
		if (viewState == SFNavigationViewControllerState.PushIn && this.ContextObjectOfType<SBUpgradeItemSetModel>(false) != null)
		{
			base.StartCoroutine(this.co_AutoPushUpgradesItemSetModelOnPushFinished(this.ContextObjectOfType<SBUpgradeItemSetModel>(true)));
			this.ContextObject = null;
		}
	}
	
	/// <summary>
	/// Blocks collider input, waits for the transition plus 0.2, and presses the button that
	/// matches the model's type for 0.25 as visual feedback. After another 0.2 it pushes the item
	/// set controller and unblocks input. If no button matches, the push still happens.
	/// </summary>
	private IEnumerator co_AutoPushUpgradesItemSetModelOnPushFinished(SBUpgradeItemSetModel itemSetModel)
	{
		SFInputController.SharedInstance.BeginPreventingColliderInput();
		yield return SFTimeController.WaitForSeconds(this.TransitionAnimationDuration + 0.2f, true);
		int i = 0;
		while (i < this.upgradeButtonInfos.Count)
		{
			if (this.upgradeButtonInfos[i].upgradeSetType == itemSetModel.UpgradeSetType)
			{
				this.upgradeButtonInfos[i].buttonResponder.InputDidBegin(null);
				yield return SFTimeController.WaitForSeconds(0.25f, true);
				this.upgradeButtonInfos[i].buttonResponder.InputDidEnd(null);
				break;
			}
			else
			{
				i++;
			}
		}
		yield return SFTimeController.WaitForSeconds(0.2f, true);
		base.NavController.PushViewController<SBNavigationUpgradeItemSetController>(true, itemSetModel);
		SFInputController.SharedInstance.StopPreventingColliderInput();
	}

	/** 
	 * OreAmountDidChange
	 * Delegate function for when the Player's Ore (aka Iridium) changes in updates to the Navbar counter (if it's open).
	 */
	void OreAmountDidChange( int newOreAmount )
	{
		// Only updates the nav bar item when it carries an SBNumericIconLabel, and does nothing
		// otherwise.
		if (NavController.NavBarRightItem () != null && NavController.NavBarRightItem ().GetComponent <SBNumericIconLabel>() != null) {
			NavController.NavBarRightItem().GetComponent <SBNumericIconLabel>().AnimateIridiumToNewText( newOreAmount.ToString() );
		}
	}
	
	private void AddUpgradeButtonForTypes(params SBUpgradeItemSetType[] upgradeSetTypes)
	{
		int index = 0;
		float spacing = 0.25f;
		foreach (SBUpgradeItemSetType upgradeType in upgradeSetTypes)
		{
			this.AddUpgradeButtonForType(upgradeType, index, spacing);
			index++;
		}
	}
	private void AddUpgradeButtonForType(SBUpgradeItemSetType upgradeType, int index, float spacing)
	{
		// Positions step by spacing from -spacing. With 0.25, index 0 gives -0.25, index 1 gives 0
		// and index 4 gives 0.75.
		float relativeXPos = -spacing + index * spacing;
		SBNavigationUpgradesController.SBUpgradeButtonInfo item = this.AddTitledButton(upgradeType, relativeXPos, new DidSelectInputResponder(this.TappedUpgradeButton), 1.1f);
		this.upgradeButtonInfos.Add(item);
	}
	private void TappedUpgradeButton(SF3DUIInputResponder responder)
	{
		// Set by Update when a touch turns into a drag, so the press that ends with it is not
		// treated as a selection.
		if (this.currentTouchDownResponseHasBeenCancelled)
		{
			return;
		}
		// The button is found by reference, and its stored type is used to build the model for the
		// pushed controller.
		foreach (SBNavigationUpgradesController.SBUpgradeButtonInfo current in this.upgradeButtonInfos)
		{
			if (current.buttonResponder == responder)
			{
				base.NavController.PushViewController<SBNavigationUpgradeItemSetController>(true, new SBUpgradeItemSetModel(current.upgradeSetType));
				return;
			}
		}
		Debug.LogWarning("Not supposed to get here, no text label found?");
	}
	private SBNavigationUpgradesController.SBUpgradeButtonInfo AddTitledButton(SBUpgradeItemSetType upgradeSetType, float relativeXPos, DidSelectInputResponder inputResponderDelegate, float textSpacingScalar)
	{
		string text = SBUpgradeItemSetModel.NameForType(upgradeSetType);
		SBWeaponIconController iconController = SBObjectCache.SharedInstance.NewIconForUpgradeItemType(upgradeSetType);
		// Only the parent of the first highlight renderer is moved and scaled, and only when the
		// array is non-empty.
		if (iconController != null && iconController.highlightMeshRenderers != null && iconController.highlightMeshRenderers.Length > 0)
		{
			iconController.highlightMeshRenderers[0].transform.parent.localPosition = new Vector3(0f, 0f, -0.012f);
			iconController.highlightMeshRenderers[0].transform.parent.localScale = new Vector3(1.05f, 1.05f, 1.05f);
		}
		SBNavigationUpgradesController.SBUpgradeButtonInfo buttonInfo = new SBNavigationUpgradesController.SBUpgradeButtonInfo();
		SF3DGlassPaneButton glassPaneButton = SBObjectCache.SharedInstance.NewGlassPaneButton();
		base.AddSubview(glassPaneButton.gameObject, true);
		SFInputController.SharedInstance.AddInputResponder(glassPaneButton, inputResponderDelegate, SBUnityLayers.UserInterface3D);
		if (iconController != null)
		{
			iconController.transform.parent = glassPaneButton.transform;
			iconController.transform.localPosition = Vector3.zero;
			iconController.transform.localRotation = Quaternion.identity;
			iconController.SetMeshRenderersToMaterial(SBObjectCache.SharedInstance.MaterialForUpgradesIcons());
		}
		glassPaneButton.transform.localPosition = SFNavigationController.LocalPositionForRelativePosition(new Vector3(relativeXPos, 0.12f, 0f));
		glassPaneButton.transform.localRotation = Quaternion.identity;
		glassPaneButton.transform.localScale = new Vector3( 4f, 4f, 4f );
		SF3DTextGameObject titleLabel = this.AddNonSelectableLabel(text, Vector3.zero, SBTextAlignment.Center, 0.408f, textSpacingScalar, 0.5f, SBUITextType.NormalMidBright);

		Color normalHighlightColor = new Color( 0.2867647f, 0.5573022f, 1, 1 ); // Text color colour, will slightly pop when selected.
		titleLabel.SetMaterialMainColor (normalHighlightColor);

		titleLabel.transform.parent = glassPaneButton.transform;
		titleLabel.transform.localPosition = new Vector3(0f, -0.648f, 0f);
		// Without the scroll view, the blue title color is replaced by grey, and a highlight scale
		// is set for selectable navigation.
		if (!this.ScrollViewShouldBeEnabled())
		{
			titleLabel.selectedHighlightTextScale = new Vector3(1.15f, 1.15f, 2.5f);
			titleLabel.SetMaterialMainColor(SFColorUtilities.GreyWithAlpha(0.30980393f, 1f));
		}
		buttonInfo.upgradeSetType = upgradeSetType;
		buttonInfo.titleLabel = titleLabel;
		buttonInfo.buttonResponder = glassPaneButton;
		return buttonInfo;
	}
	
	/// <summary>
	/// Links a button to its upgrade type and title label, so taps and highlight updates can be
	/// mapped back by index or by responder.
	/// </summary>
	private class SBUpgradeButtonInfo
	{
		public SBUpgradeItemSetType upgradeSetType;
		public SF3DTextGameObject titleLabel;
		public SF3DGlassPaneButton buttonResponder;
	}
}
