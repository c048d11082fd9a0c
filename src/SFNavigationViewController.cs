/*
 * Base class for screens held by the navigation stack. Subclasses build their content in LoadView
 * with the label and subview helpers, which parent each object under the view and record it in two
 * lists. AddedSubViews drives input enabling, disabling and selection, while AddedSubLabels feeds
 * the controller focus view and auto-alignment. The navigation controller calls LoadView then
 * DidLoadView on push, and toggles responders and reports state changes as views move in and out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

public abstract class SFNavigationViewController : SFInputSelectableItemsController
{
	/// <summary>
	/// Also holds tracked labels. Objects added with addToSubObjArrays false are parented but
	/// appear in neither list, so they get no responder toggling, no selection and no removal by
	/// RemoveAndDestroyAllSubviews.
	/// </summary>
	protected List<GameObject> AddedSubViews = new List<GameObject>();
	protected List<SF3DTextGameObject> AddedSubLabels = new List<SF3DTextGameObject>();
	
	public SFNavigationController ParentNavController {get; set;}
	
	public object ContextObject
	{
		get;set;
	}
	
	// Subclass
	public abstract string Title {get;}
	/// <summary>
	/// Used as the camera tween length whenever this view is the destination, and as the button
	/// suspension time.
	/// </summary>
	public abstract float TransitionAnimationDuration {get;}
	public abstract void LoadView();
	public virtual Color TitleMainColor
	{
		get
		{
			return SFColorUtilities.NullColor;
		}
	}
	public virtual void ViewNavigationStateWillChange(SFNavigationViewControllerState viewState, bool animated)
	{
		
	}
	
	public virtual bool ShouldDisplayNavigationBar()
	{
		return true;
	}
	
	/// <summary>
	/// Relies on ParentNavController, which the navigation controller sets before calling this.
	/// Overrides should keep the base call so controller devices get the focus view and the label
	/// responders.
	/// </summary>
	public virtual void DidLoadView()
	{
		//We'll add the menu focus view, if needed
		if (SFEngineController.DeviceUsesAController())
		{
			ParentNavController.SetupMenuFocusViewOnNavigationView(this);
			
			ParentNavController.CurrentMenuFocusView().AddSelectableInputResponders(AddedSubLabels.ToArray());
		}
	}
	

	
	/// <summary>
	/// Returns default(T), null or zero, when ContextObject is null or of another type, and logs an
	/// error unless told not to.
	/// </summary>
	protected T ContextObjectOfType<T>(bool errorIfNullOrWrongType = true)
	{
		if (ContextObject != null && ContextObject is T)
		{
			return (T)ContextObject;
		}
		else
		{
			if (errorIfNullOrWrongType)
			{
				Debug.LogError("ContextObject is not of type "+typeof(T).ToString()+", is "+ContextObject);
			}
		}
		return default(T);
	}
	
	//Turn ON input to these items
	public void ViewShouldActivateInputResponders()
	{
		// Only tracked subviews with an SF3DUIInputResponder on their root object are affected;
		// destroyed entries compare equal to null in Unity and are skipped.
		foreach (GameObject viewGameObj in AddedSubViews)
		{
			if (viewGameObj != null)
			{
				SF3DUIInputResponder inputResponder = viewGameObj.GetComponent<SF3DUIInputResponder>();
				if (inputResponder != null)
				{
					inputResponder.EnableResponder();
				}
			}
		}
	}
	
	//Turn OFF input to these items
	public void ViewShouldDisableInputResponders()
	{
		foreach (GameObject viewGameObj in AddedSubViews)
		{
			if (viewGameObj != null)
			{
				SF3DUIInputResponder inputResponder = viewGameObj.GetComponent<SF3DUIInputResponder>();
				if (inputResponder != null)
				{
					inputResponder.DisableResponder();
				}
			}
		}
	}
	
	public static bool ViewNavigationStateIsIn(SFNavigationViewControllerState viewState)
	{
		// True for PushIn and PopIn, the states of the view coming into sight.
		return viewState == SFNavigationViewControllerState.PopIn || viewState == SFNavigationViewControllerState.PushIn;
	}
	public static bool ViewNavigationStateIsPush(SFNavigationViewControllerState viewState)
	{
		// True for both sides of a push.
		return viewState == SFNavigationViewControllerState.PushOut || viewState == SFNavigationViewControllerState.PushIn;
	}
	
	//MARK: Text
	public virtual SF3DTextGameObject AddNonSelectableLabel(string labelText, Vector3 relativePos, SBTextAlignment textAlignment = SBTextAlignment.Center, float scaleSize = 0.9f, float charSpacing = 1f, float extrusionScalar = 0.5f, SBUITextType uiTextType = SBUITextType.NormalMidBright)
	{
		// The label is parented first and its local position set after, because assigning a parent
		// keeps the world pose. Non-selectable labels are always tracked.
		SF3DTextGameObject newLabel = SF3DTextController.SharedInstance.New3DTextWithString(labelText, uiTextType, textAlignment, scaleSize, charSpacing, 0, extrusionScalar);
		AddSubLabel(newLabel, true);
		newLabel.transform.localPosition = SFNavigationController.LocalPositionForRelativePosition(relativePos);
		newLabel.transform.localRotation = Quaternion.identity;
		return newLabel;
	}
	public virtual SF3DTextGameObject AddSelectableLabel(string labelText, Vector3 relativePos, DidSelectUIText onSelectCallback, SBTextAlignment textAlignment = SBTextAlignment.Center, float scaleSize = 1f, float charSpacing = 1f, float extrusionScalar = 0.5f, bool addToSubObjArrays=true, float colliderSizeScalar= 1f)
	{
		// Same steps with the Tappable text type plus a selection area whose collider is scaled by
		// colliderSizeScalar.
		SF3DTextGameObject newLabel = SF3DTextController.SharedInstance.New3DTextWithString(labelText, SBUITextType.Tappable, textAlignment, scaleSize, charSpacing, 0, extrusionScalar);
		AddSubLabel(newLabel, addToSubObjArrays);
		newLabel.AddSelectableAreaWithCallback(onSelectCallback, colliderSizeScalar);
		newLabel.transform.localPosition = SFNavigationController.LocalPositionForRelativePosition(relativePos);
		newLabel.transform.localRotation = Quaternion.identity;
		return newLabel;
	}
	public void AddSubLabel(SF3DTextGameObject textGameObj, bool addToSubObjArrays=true)
	{
		if (addToSubObjArrays)
		{
			this.AddedSubLabels.Add(textGameObj);
		}
		this.AddSubview(textGameObj.gameObject, addToSubObjArrays);
	}
	
	//MARK: Creation
	public void AddSubview(GameObject subviewGameObject, bool addToSubObjArrays=true)
	{
		subviewGameObject.transform.parent = transform;
		
		if (addToSubObjArrays)
		{
			this.AddedSubViews.Add(subviewGameObject);
		}
	}
	
	//MARK: destruction
	public void RemoveAndDestroySubLabel(SF3DTextGameObject subLabel)
	{
		// Removes the object from both lists before destroying it; List.Remove simply returns
		// false for an object not listed.
		this.AddedSubLabels.Remove(subLabel);
		RemoveAndDestroySubview(subLabel.gameObject);
	}
	
	public void RemoveAndDestroySubview(GameObject subView)
	{
		this.AddedSubViews.Remove(subView);
		Destroy(subView);
	}
	
	public void RemoveAndDestroyAllSubviews()
	{
		// Destroys only tracked objects, so untracked children stay; both lists are then emptied.
		foreach (GameObject subView in AddedSubViews)
		{
			Destroy(subView);
		}
		AddedSubViews.Clear();
		AddedSubLabels.Clear();
	}
	
	public void ResetView(bool andNotifyButtonsChanged=true)
	{
		// Rebuilds the content in place: tracked objects go, LoadView and DidLoadView run again,
		// and by default the input controller is told the buttons changed.
		RemoveAndDestroyAllSubviews();
		LoadView();
		DidLoadView();
		
		if (andNotifyButtonsChanged)
		{
			SFInputController.SharedInstance.NavigationViewControllerDidUpdateOrChangeButtons(this);
		}
	}
	
	public List<GameObject> AllAddedSubviews()
	{
		// Returns the internal list itself, so changes made by a caller alter what this view
		// tracks.
		return AddedSubViews;
	}

	override public List<SF3DUIInputResponder> AllSelectableInputResponders()
	{
		// Keeps only responders reporting IsSetupToRespondToInput, in the order their subviews
		// were added.
		List<SF3DUIInputResponder> selectableInputResponders = new List<SF3DUIInputResponder>();
		
		List<GameObject> addedSubViews = AllAddedSubviews();
		for (int subViewIter = 0; subViewIter < addedSubViews.Count; subViewIter++)
		{
			if (addedSubViews[subViewIter] != null)
			{
				SF3DUIInputResponder inputResponder = addedSubViews[subViewIter].GetComponent<SF3DUIInputResponder>();
				if (inputResponder != null && inputResponder.IsSetupToRespondToInput())
				{
					selectableInputResponders.Add(inputResponder);
				}
			}
		}
		
		return selectableInputResponders;
	}
	
	override public void UserPressedNavigateBack()
	{
		// At the root nothing happens; otherwise the view pops itself with the default animation
		// and is destroyed afterwards.
		if (ParentNavController != null && ParentNavController.NumberOfViewsInStack > 1)
		{
			ParentNavController.PopViewController(SFNavigationPushAnimationType.Default, true);
		}
	}
	
	public override float SuspendButtonActivationDuration(bool viewPush)
	{
		// The same duration applies to push and pop.
		return TransitionAnimationDuration;
	}
	
	protected override SFTimeType AnimatedValueDefaultTimeType()
	{
		return SFTimeType.Menu;
	}
	

	public virtual bool AnimateIn()
	{
		return false;
	}
	
	public virtual bool AnimateOut(float delay=0)
	{
		return false;
	}
	
	public GameObject CreateParentGameObjectForSubviews()
	{
		// Inserts a new child and moves every other existing child under it, untracked ones
		// included; the tracked lists keep the same objects.
		GameObject parentGameObjForSubviews = new GameObject("New Subview Parent");
		SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(parentGameObjForSubviews, this.gameObject);
		
		//Move all
		List<Transform> childTransforms = SFUnityTransformUtilities.ChildTransformsOfTransform(transform);
		foreach (Transform form in childTransforms)
		{
			if (form != parentGameObjForSubviews.transform)
			{
				form.parent = parentGameObjForSubviews.transform;
			}
		}
		
		return parentGameObjForSubviews;
	}
	
	//MARK: Subview auto-alignment
	public SF3DTextGameObject AddLabelAutoAligned(string text, SBTextAlignment alignment = SBTextAlignment.Center)
	{
		return AddNonSelectableLabel(text, NextLabelAutoAlignPosition(), alignment, 0.5f);
	}
	
	public void AddSelectableLabelAutoAligned(string text, DidSelectUIText onTapResponder = null, SBTextAlignment alignment = SBTextAlignment.Center, float size = 0.5f)
	{
		SF3DTextGameObject newLabel = AddSelectableLabel(text, NextLabelAutoAlignPosition(), onTapResponder, alignment, size);
		
		//Tweak alignment
		BoxCollider boxCol = newLabel.GetComponent<BoxCollider>();
		if (boxCol!= null)
		{
			// Shrinks the collider height to 65%, so 1.0 becomes 0.65, leaving width and depth
			// alone.
			boxCol.size = new Vector3(boxCol.size.x, boxCol.size.y*0.65f, boxCol.size.z);
		}
	}
	
	protected virtual Vector3 NextLabelAutoAlignPosition()
	{
		// Each tracked label moves the next one 0.09 relative units down from 0.25. With 3 labels,
		// y = 0.25 - 0.27 = -0.02, which LocalPositionForRelativePosition turns into -0.23 local
		// units.
		return new Vector3(0f, 0.25f-(this.AddedSubLabels.Count*0.09f), 0f);
	}
	
	//MARK: debug print
	[ContextMenu("Really Print Label Code")]
	public void SeriouslyPrintTheLabelCode()
	{
		// Public entry that produces the same output as the private context-menu item.
		PrintLabelCode();
	}

	[ContextMenu("Print Label Code")]
	private void PrintLabelCode()
	{
		// Builds one AddSelectableLabel or AddNonSelectableLabel call per tracked label, in
		// creation order, and logs them as one string.
		string fullLog = string.Empty;
		foreach (SF3DTextGameObject iterLabel in this.AddedSubLabels)
		{
			//Selectable or not
			if (iterLabel.IsSelectable())
			{
				fullLog += "this.AddSelectableLabel(";
			}
			else
			{
				fullLog += "this.AddNonSelectableLabel(";
			}
			
			//Other items
			fullLog += "\""+iterLabel.Text.Replace("\n", "\\n")+"\", "+iterLabel.StringForUIRelativePosition()+", ";
			
			// The scale written is TextScale times the mean of the local scale axes: scale (1, 2,
			// 3) with TextScale 0.5 gives 0.5 * 2 = 1. Invariant culture keeps '.' as the decimal
			// separator.
			float unitScalar = (iterLabel.transform.localScale.x+iterLabel.transform.localScale.y+iterLabel.transform.localScale.z)/3f;
			fullLog += "SBTextAlignment."+iterLabel.TextAlignment+", "+(iterLabel.TextScale*unitScalar).ToString(CultureInfo.InvariantCulture)+"f, "+iterLabel.TextCharacterSpacing.ToString(CultureInfo.InvariantCulture)+"f);\n\n";
		}
		Debug.Log(fullLog);
	}
}
