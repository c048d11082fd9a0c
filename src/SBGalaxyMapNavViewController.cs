using Holoville.HOTween;
using UnityEngine;
/// SBGalaxyMapNavViewController
/// This class defines the core functionality and timings of the nav view controller within the galaxy map.
/// The general format of the map (and the nav view controllers within it) is...
/// All nav view controllers within the map are encapsulated under a galaxySystemNavController (which is the root of the galaxy map tree). 
/// 
/// For each system there is a map controller which displays the header view that is displayed as you navigate between the different objects.
/// For the neutron core and enemy keys sections it just shows a brief description on the map - nothing else exists within their sub-tree.
/// However for each level there is a sub tree controlled by the galaxyLocationNavController where for each level there are two nav view controllers,
/// the galaxyMapPointInfo view controller (which displays a brief summary of the level) and the galaxyMapPointViewController which is the actual point within the galaxy map (e.g. the level icon etc.).
/// The initial load order of view controllers is not obvious but it is as follows...
/// galaxyMapNavController -> galaxySystemNavController -> galaxyMapController -> galaxyLocationNavController -> galaxyLocationInfoViewController -> galaxyLocationViewController
/// Navigating between the different components of the map (neutron core, enemy keys, challenges and level head icons) will cause individual subviews to be added and removed (and animated) on the map controller under its SubViewHolderGameObject.
public abstract class SBGalaxyMapNavViewController : SBNavigationViewController
{
	public override string Title { get { return GetType().ToString(); }}
	public SBGalaxyMapSystemModel SystemModel
	{
		get { return ContextObjectOfType<SBGalaxyMapSystemModel>(true); }
	}
	protected SBGalaxyNavigationController GalaxyNavController
	{
		get { return (SBGalaxyNavigationController)NavController; }
	}

	// Positioning, active/focused and some layout information
	Vector3 navViewPointViewPos = new Vector3(0.0f, 0.0f, 0.0f);						// In this view (i.e. while the view controller is active/on screen)
	Vector3 navViewFullViewPos = new Vector3(20.0f, 0.0f, 0.0f);						// Off screen because the state is disabled/inactive
	float navViewAnimateInDelay = 0.15f;
	
	EaseType navViewAnimateInEaseType = EaseType.EaseOutCubic;
	EaseType navViewAnimateOutEaseType = EaseType.EaseOutCubic;					// Usually the same by may be different depending if we are going up the heirarchy or down
	
	// Parenting and tweeners for animation
	GameObject parentContainerGameObj;
	Tweener viewControllerTweener;	// For cancelling

	/// Lazy loader for instantiating the game object the first time we require it
	protected GameObject ParentContainerGameObj()
	{
		if (parentContainerGameObj == null) {
			parentContainerGameObj = CreateParentGameObjectForSubviews ();
		}
		return parentContainerGameObj;
	}
	// We don't need to load the view as each view controller will already be within the view hierarchy via prefab
	public override void LoadView()
	{
		// Do nothing to prevent loading of a view which will destroy the existing one
	}

	protected void SetupLocationTitleTextForSystemModel(SF3DTextGameObject systemNameText, SBGalaxyMapSystemModel sysModel)
	{
		systemNameText.ApplyConcavity (-26.7f, 0f, -15.71f);
		
		SBGalaxyLocationVisualAssetModel gameAreaModel = SBObjectCache.SharedInstance.GalaxyLocationVisualAssetForSkyboxType(SBDataModelController.SharedInstance.LevelSetForGalaxyLocation(sysModel.SystemLocationType, null).SkyboxType, false);
		Color mainTextCol = (sysModel.SystemLocationType == SBGalaxyLocationType.IntroSystemV2) ? Color.white : gameAreaModel.lighterGameAreaColor;
		systemNameText.SetMaterialColors(gameAreaModel.darkerGameAreaColor, mainTextCol);
		systemNameText.CreateNewShadowBackgroundTextGameObject();
	}
	
	// We don't ever need the static nav bar in the galaxy map because this is stuck below the main top nav bar
	public override bool ShouldDisplayNavigationBar()
	{
		return false;
	}
	
	//! Text adding redirected to within the galaxy map space
	public override SF3DTextGameObject AddNonSelectableLabel(string labelText, Vector3 relativePos, SBTextAlignment textAlignment = SBTextAlignment.Center, float scaleSize = 0.9f, float charSpacing = 1f, float extrusionScalar = 0.5f, SBUITextType uiTextType = SBUITextType.NormalMidBright)
	{
		SF3DTextGameObject resultLabel = base.AddNonSelectableLabel(labelText, relativePos, textAlignment, scaleSize, charSpacing, extrusionScalar, uiTextType);
		
		if (parentContainerGameObj != null)
		{
			resultLabel.transform.parent = parentContainerGameObj.transform;
		}
		return resultLabel;
	}
	
	//! Selectable text redirected to the sub objects part of this nav controller
	public override SF3DTextGameObject AddSelectableLabel(string labelText, Vector3 relativePos, DidSelectUIText onSelectCallback, SBTextAlignment textAlignment = SBTextAlignment.Center, float scaleSize = 1f, float charSpacing = 1f, float extrusionScalar = 0.5f, bool addToSubObjArrays = true, float colliderSizeScalar = 1)
	{
		SF3DTextGameObject resultLabel = base.AddSelectableLabel(labelText, relativePos, onSelectCallback, textAlignment, scaleSize, charSpacing, extrusionScalar, addToSubObjArrays, colliderSizeScalar);
		
		if (parentContainerGameObj != null)
		{
			resultLabel.transform.parent = parentContainerGameObj.transform;
		}
		return resultLabel;
	}
	// Vectory by default uses controller back for all animation, so just redirect...
	public override void UserPressedNavigateBack()
	{
		GalaxyNavController.UserPressedNavigateBack();
	}

	/// Animation code taken from main menu but simplified as we can do basic move. 
	public void WillAnimateIn(float duration)
	{	
		if (viewControllerTweener != null)
		{
			viewControllerTweener.Kill();
		}
		
		NavController.SetUICameraGradientTypeOverDuration(SFBackgroundGradientType.GalaxyMapPointView, duration);
		
		// Setup initial
		ParentContainerGameObj().transform.localPosition = navViewFullViewPos;
		
		TweenParms animateInParams = new TweenParms().Prop("localPosition", navViewPointViewPos).Ease(navViewAnimateInEaseType).Delay(navViewAnimateInDelay).UpdateType(UpdateType.TimeScaleIndependentUpdate);
		viewControllerTweener = HOTween.To(ParentContainerGameObj().transform, duration, animateInParams);
	}
	
	public void WillAnimateOut(float duration)
	{
		if (viewControllerTweener != null)
		{
			viewControllerTweener.Kill();
		}
		
		NavController.SetUICameraGradientTypeOverDuration(SFBackgroundGradientType.Clear, duration);
		
		TweenParms animateInParams = new TweenParms().Prop("localPosition", navViewFullViewPos).Ease(navViewAnimateOutEaseType).UpdateType(UpdateType.TimeScaleIndependentUpdate);
		viewControllerTweener = HOTween.To(ParentContainerGameObj().transform, duration, animateInParams);
	}
}
