/*
 * Builds and drives the galaxy map's camera-attached navigation UI: a back button, neutron core
 * counters, an optional universe button, and a navigation stack of system info and tutorial view
 * controllers. The constructor adjusts layout positions for tablet or 16:9 screens, then creates
 * the UI objects hidden. AnimateInNavigation either pushes the tutorial or reveals the UI; when
 * the tutorial reports it is finished, EndGalaxyMapTutorial pops it and reveals the UI. Back and
 * warp events are forwarded to the galaxy map controller, and WillBeDestroyed removes each created
 * object and the navigation stack.
 */
using UnityEngine;

/// <summary>
/// Primary UI navigation controller in the galaxy map scene. The Galaxy Map has multiple
/// 'pages' each with its own 3D controller stack. This manages UI navigation state while
/// within the galaxy map. Handles tutorial entry/exit, so after the tutorial, this controller
/// becomes visible in response to EndGalaxyMapTutorial()
/// </summary>
public class SBGalaxyNavigationController : SBNavigationController
{
    /// <summary>
    /// Receives back taps and warp requests, and toggles map point input around the tutorial.
    /// </summary>
    SBGalaxyMapController galaxyMapController;
    /// <summary>
    /// navUniverseButton is only created when this is true, and it is read only in
    /// SetupNavigationItems.
    /// </summary>
    bool createNavBarButton;
    SF3DTextGameObject navBarBackButton;
    SF3DTextGameObject navUniverseButton;
    SBNeutronCoreIconController navNeutronCoreIcon;
    SF3DTextGameObject navNeutronCoreLabel;
    SBNeutronCoreIconController navPulsarNeutronCoreIcon;
    SF3DTextGameObject navPulsarNeutronCoreLabel;
    /// <summary>
    /// Prompt to present on the first animate-in; None shows the navigation UI directly, and
    /// GalaxyMapIntro also brings in the easy and hard labels when the tutorial ends.
    /// </summary>
    SBOneTimePromptType tutorialPromptMode;

    /// <summary>
    /// Keeps AnimateInNavigation from running twice in a row; AnimateOutNavigation clears it.
    /// </summary>
    bool navigationIsAnimatedIn;

    /// <summary>
    /// Back button scale in full galaxy view, also used for the universe button; the zoomed point
    /// view uses 0.85 instead.
    /// </summary>
    float navBackFullViewScale = 0.7f;
    Vector3 navBackFullViewPos = new Vector3(-8.5f, 4.82f, 10.0f);
    /// <summary>
    /// Midpoint of the two vectors, (-8.175, 4.70, 10); the back button moves between this and
    /// navBackFullViewPos as the camera zooms.
    /// </summary>
    Vector3 navBackPointViewPos = (new Vector3(-7.85f, 4.58f, 10.0f) + new Vector3(-8.50f, 4.82f, 10.0f)) / 2;
    Color navBackFullViewColor = new Color(34.0f/255.0f, 64.0f/255.0f, 99.0f/255.0f);
    Color navBackPointViewColor = new Color(49.0f/255.0f, 109.0f/255.0f, 184.0f/255.0f);

    /// <summary>
    /// Universe button placement; only tablets shift it, it is not scaled for 16:9.
    /// </summary>
    Vector3 navUniverseBasePosition = new Vector3(9.630073f, -4.82f, 10.0f);

    /// <summary>
    /// Durations handed to a view controller's WillAnimateIn or WillAnimateOut; the out value also
    /// delays the stack pop in AnimateOutSystemInfoViewController.
    /// </summary>
    float navViewAnimateInDuration = 0.3f;
    float navViewAnimateOutDuration = 0.35f;

    public SBGalaxyNavigationController( SBGalaxyMapController galaxyMapControllerIn,
                                         SBMainCameraController mainCamControllerIn,
                                         SBOneTimePromptType tutorialPromptIn)
        : base(mainCamControllerIn)
    {
        // These adjustments must happen before SetupNavigationItems, which places the back button
        // at navBackFullViewPos. Tablets move the top-left back button and the universe button up
        // by 1.29 units, so the full view y of 4.82 becomes 6.11.
        if(SFEngineController.DeviceIsTablet())
        {
            navBackFullViewPos = new Vector3(navBackFullViewPos.x, navBackFullViewPos.y + 1.29f, navBackFullViewPos.z);
            navBackPointViewPos = new Vector3(navBackPointViewPos.x, navBackPointViewPos.y + 1.29f, navBackPointViewPos.z); 

            navUniverseBasePosition = new Vector3(navUniverseBasePosition.x, navUniverseBasePosition.y + 1.29f, navUniverseBasePosition.z);
        }
        else if( SFEngineController.AspectRatioTypeForCurrentScreen() == SFAspectRatioType.Ratio16x9 )
        {
            float preScalar = 1.18f;            
            // Non-tablet 16:9 screens scale only the x coordinate of both back button positions,
            // by the scalar derived from 1.18.
            float widthScalar = SFEngineController.AspectRatioWidthScalarBasedOn16x9TowardsiPhoneXPercentage( preScalar, false );

            navBackFullViewPos = new Vector3(navBackFullViewPos.x * widthScalar, navBackFullViewPos.y, navBackFullViewPos.z);
            navBackPointViewPos = new Vector3(navBackPointViewPos.x * widthScalar, navBackPointViewPos.y, navBackPointViewPos.z); 

        }
        galaxyMapController = galaxyMapControllerIn;
        tutorialPromptMode = tutorialPromptIn;
        SetupNavigationItems();
        
    }

    /// <summary>
    /// Creates the navigation UI objects parented to the UI camera; the back button and core
    /// counters start inactive so nothing shows until AnimateInMainNavigationUI.
    /// </summary>
    void SetupNavigationItems()
    {
        // NOTE: Rather than an 'any text' size, these were set at the known non-clipping menu positions

        {
            navBarBackButton = SF3DTextController.SharedInstance.New3DTextWithString("< Back", SBUITextType.Tappable, SBTextAlignment.Center, 0.65f);
            navBarBackButton.AddSelectableAreaWithCallback(TappedBackButton, 1.0f);
            navBarBackButton.transform.parent = mainCameraController.UICameraController.transform;
            navBarBackButton.transform.localPosition = navBackFullViewPos; // might need more custom placement
            navBarBackButton.transform.localRotation = Quaternion.identity;
            navBarBackButton.transform.localScale = Vector3.one * navBackFullViewScale;
            navBarBackButton.SetMaterialMainColor( navBackFullViewColor );
            navBarBackButton.gameObject.SetActive(false);

            // Don't use the UI back button on AppleTV, as we have the menu button.
            if( SFEngineController.DeviceIsAppleTV() )
            {
                navBarBackButton.DisableAllRenderers();
            }

            // Completing FinalSystem moves one core out of the main counter into a separate pulsar
            // counter: with 5 cores unlocked the main label reads 4 and the pulsar label reads 1.
            // Otherwise tutorialCores is 0 and no pulsar icon or label is created, leaving those
            // fields null.
            int tutorialCores = ( SBDataSaveController.SharedInstance.HasGalaxyLocationBeenCompleted( SBGalaxyLocationType.FinalSystem, SBLocationChallengeType.None) ) ? 1 : 0;
            // The core counters sit at the bottom-left, so tablets move them down by 1.29,
            // opposite to the back button's upward shift.
            float tabletVerticalAdjust = SFEngineController.DeviceIsTablet() ? 1.29f : 0.0f;
            // Called whatever the device or aspect ratio, unlike the constructor's 16:9-only
            // adjustment, and applied to the x positions of the core icons and labels.
            float widthScalar = SFEngineController.AspectRatioWidthScalarBasedOn16x9TowardsiPhoneXPercentage( 1.15713820f, false );
            
            navNeutronCoreIcon = SBObjectCache.SharedInstance.NewNeutronCoreIcon();
            navNeutronCoreIcon.transform.parent = mainCameraController.UICameraController.transform;
            navNeutronCoreIcon.transform.localRotation = Quaternion.identity;
            navNeutronCoreIcon.transform.localPosition = new Vector3( -9.463f * widthScalar, -4.907f - tabletVerticalAdjust  , 10f);
            navNeutronCoreIcon.SetScaleTo( 0.5f );
            navNeutronCoreIcon.gameObject.SetActive( false );
            
            navNeutronCoreLabel = SF3DTextController.SharedInstance.New3DTextWithString( (SBDataModelController.SharedInstance.NeutrinoCoresUnlocked() - tutorialCores).ToString(), SBUITextType.Normal, SBTextAlignment.Left, 0.45f, 1f, 0, 0.4f );
            navNeutronCoreLabel.transform.parent = mainCameraController.UICameraController.transform;
            navNeutronCoreLabel.transform.localRotation = Quaternion.identity;
            navNeutronCoreLabel.transform.localPosition = new Vector3( -8.905f * widthScalar, -5f - tabletVerticalAdjust, 10f );
            navNeutronCoreLabel.gameObject.SetActive( false );

            if( tutorialCores > 0 )
            {
                // Stacks the pulsar icon and label 0.967 units above the main counter, sharing its
                // x positions.
                float pulsarOffset = 0.967f;

                navPulsarNeutronCoreIcon = SBObjectCache.SharedInstance.NewPulsarNeutronCoreIcon();
                navPulsarNeutronCoreIcon.transform.parent = mainCameraController.UICameraController.transform;
                navPulsarNeutronCoreIcon.transform.localRotation = Quaternion.identity;
                navPulsarNeutronCoreIcon.transform.localPosition = new Vector3( -9.463f * widthScalar, -4.907f - tabletVerticalAdjust + pulsarOffset  , 10f);
                navPulsarNeutronCoreIcon.SetScaleTo( 0.5f );
                navPulsarNeutronCoreIcon.gameObject.SetActive( false );
                
                navPulsarNeutronCoreLabel = SF3DTextController.SharedInstance.New3DTextWithString( tutorialCores.ToString(), SBUITextType.Normal, SBTextAlignment.Left, 0.45f, 1f, 0, 0.4f );
                navPulsarNeutronCoreLabel.transform.parent = mainCameraController.UICameraController.transform;
                navPulsarNeutronCoreLabel.transform.localRotation = Quaternion.identity;
                navPulsarNeutronCoreLabel.transform.localPosition = new Vector3( -8.905f * widthScalar, -5.0f - tabletVerticalAdjust + pulsarOffset, 10f );
                navPulsarNeutronCoreLabel.SetMaterialMainColor( new Color( 0.7426471f, 0.6075245f, 0.3167171f ) );
                navPulsarNeutronCoreLabel.gameObject.SetActive( false );
            }
        }
        {
            if( createNavBarButton )
            {
                navUniverseButton = SF3DTextController.SharedInstance.New3DTextWithString(">", SBUITextType.Tappable, SBTextAlignment.Right, 0.65f, 1.3f);
                navUniverseButton.AddSelectableAreaWithCallback(TappedUniverseButton, 1.0f);
                navUniverseButton.transform.parent = mainCameraController.UICameraController.transform;
                navUniverseButton.transform.localPosition = navUniverseBasePosition; // might need more custom placement
                navUniverseButton.transform.localRotation = Quaternion.identity;
                navUniverseButton.transform.localScale = Vector3.one * navBackFullViewScale;
                navUniverseButton.animationTweakValue.y = -3.62f;
                navUniverseButton.SetMaterialMainColor( new Color( 195f / 255f, 83f / 255f, 83f / 255f) );
            }
        }
    }

    protected override void LoadNavigationControllerGameObject()
    {
        // Created lazily and only once; later calls keep the existing controller. Only the UI
        // camera animates, and the controller may not change the tvOS menu button's exit behavior.
        if( mainNavController == null )
        {
            GameObject navGameObj = new GameObject( "_SF Galaxy Nav Controller" );
            mainNavController = navGameObj.AddComponent<SFNavigationController>();
            mainNavController.SetCameras( mainCameraController.GetComponent<Camera>(), mainCameraController.UICameraController);
            mainNavController.AnimateUICameraOnly = true;
            mainNavController.allowModifyingtvOSApplicationMenuButtonExit = false;
        }
    }

    public void AnimateInNavigation()
    {
        // With a tutorial pending, the main UI stays hidden; it appears from EndGalaxyMapTutorial
        // once the tutorial finishes.
        if( !navigationIsAnimatedIn )
        {
            navigationIsAnimatedIn = true;
            if( tutorialPromptMode != SBOneTimePromptType.None )
            {
                BeginGalaxyMapTutorial( tutorialPromptMode );
            }
            else
            {
                AnimateInMainNavigationUI();
            }
        }
    }

    /// <summary>
    /// Shows and animates the back button and core counters over 0.4 s, skipping pulsar items that
    /// were never created. It also sets the flag, covering the path through EndGalaxyMapTutorial.
    /// </summary>
    void AnimateInMainNavigationUI()
    {
        navigationIsAnimatedIn = true;
        navBarBackButton.gameObject.SetActive(true);
        navBarBackButton.EnableResponder();
        navBarBackButton.Animate( SF3DTextAnimationType.ScaleRandomRotateIn, 0.4f, null, true, SFTimeType.Menu);

        navNeutronCoreIcon.gameObject.SetActive(true);
        navNeutronCoreIcon.AnimateIn( 0.4f );
        if(navPulsarNeutronCoreIcon != null)
        {
            navPulsarNeutronCoreIcon.gameObject.SetActive( true );
            navPulsarNeutronCoreIcon.AnimateIn( 0.4f );
        }

        navNeutronCoreLabel.Animate( SF3DTextAnimationType.ScaleHorizontalFlipIn, 0.4f, null, true, SFTimeType.Menu );
        if( navPulsarNeutronCoreLabel != null )
        {
            navPulsarNeutronCoreLabel.Animate( SF3DTextAnimationType.ScaleHorizontalFlipIn, 0.4f, null, true, SFTimeType.Menu );
        }
    }

    /// <summary>
    /// Reverses AnimateInMainNavigationUI; the back button stops responding at once so it can't be
    /// tapped while leaving, and clearing the flag lets a later AnimateInNavigation run again.
    /// </summary>
    public void AnimateOutNavigation()
    {
        navigationIsAnimatedIn = false;
        navBarBackButton.DisableResponder();
        navBarBackButton.Animate( SF3DTextAnimationType.ScaleRandomRotateOut, 0.4f, null, true, SFTimeType.Menu);    

        navNeutronCoreIcon.AnimateOut( 0.4f );
        if(navPulsarNeutronCoreIcon != null)
        {
            navPulsarNeutronCoreIcon.AnimateOut( 0.4f );
        }
        navNeutronCoreLabel.Animate( SF3DTextAnimationType.ScaleHorizontalFlipOut, 0.4f, null, true, SFTimeType.Menu);
        if( navPulsarNeutronCoreLabel != null )
        {
            navPulsarNeutronCoreLabel.Animate( SF3DTextAnimationType.ScaleHorizontalFlipOut, 0.4f, null, true, SFTimeType.Menu);
        }
    }
    
    /// <summary>
    /// When the camera animates zooming between focal views, this is called to do
    /// a number of things such as slide buttons in/out, animate changes in colors, etc.
    /// </summary>
    /// <param name="percentage">Between 0 and 1. 0 is for galaxy map focus, 1 for full galaxy view</param>
    public void SetAnimateNavBarBackButtonChange( float percentage )
    {
        // With the base values, a percentage of 0.5 puts the button at x -8.3375 (halfway from
        // -8.175 to -8.5) with scale 0.775, and the color halfway between the two.
        navBarBackButton.transform.localPosition = Vector3.Lerp( navBackPointViewPos, navBackFullViewPos, percentage );
        navBarBackButton.transform.localScale = Vector3.one * Mathf.Lerp( 0.85f, navBackFullViewScale, percentage );
        navBarBackButton.SetMaterialMainColor( Color.Lerp( navBackPointViewColor, navBackFullViewColor, percentage ) );
    }

    /// <summary>
    /// Focusing on a map point slides the universe button out to the right, returning to full view
    /// slides it back in, both over the camera animation's duration so they finish together.
    /// Nothing happens when the button was not created.
    /// </summary>
    public void CameraAnimationDidStart( bool withMapPointFocus, float camAnimationDuration )
    {
        if( withMapPointFocus )
        {
            if( navUniverseButton != null )
            {
                navUniverseButton.Animate( SF3DTextAnimationType.RandomSlideOutToRight, camAnimationDuration );
            }
        }
        else
        {
            if( navUniverseButton != null )
            {
                navUniverseButton.Animate( SF3DTextAnimationType.RandomSlideInFromRight, camAnimationDuration);
            }
        }
    }
    
    /// <summary>
    /// Both this and UserPressedNavigateBack hand the action to the galaxy map controller, which
    /// decides what going back means.
    /// </summary>
    void TappedBackButton(SF3DTextGameObject textController)
    {
        galaxyMapController.TappedBackButton();
    }

    void TappedUniverseButton(SF3DTextGameObject textController)
    {        
    }

    /// <summary>
    /// This makes the correct system info view controller appear depending on if
    /// if there are neutron cores, what the system has, etc. currently just contextobject
    /// </summary>
    /// <param name="systemModel">The system model <see cref="SBGalaxyMapSystemModel"/> from the map point clicked</param>
    public void AnimateInSystemInfoViewControllerForSystem( SBGalaxyMapSystemModel systemModel )
    {
        SBGalaxyMapNavViewController presentedController;
        // The challenges view is chosen only when more than one core is unlocked, the system is
        // completed, it has a challenge, and the player has enough cores for the first one; Count
        // is checked first so index 0 exists. Example: 3 cores and a first challenge needing 4
        // gives the point view.
        if( ( SBDataModelController.SharedInstance.NeutrinoCoresUnlocked() > 1) && 
            ( SBDataSaveController.SharedInstance.PlayerHasCompletedSystem( systemModel.SystemLocationType ) ) &&
            ( systemModel.AvailableChallenges.Count > 0 ) &&
            ( systemModel.AvailableChallenges[0].NeutronCoresRequired <= SBDataModelController.SharedInstance.NeutrinoCoresUnlocked() ) )
        {
            presentedController = PushViewController<SBGalaxyMapChallengesViewController>( false , systemModel);       
        }
        else
        {
            presentedController = PushViewController<SBGalaxyMapPointViewController>( false , systemModel);           
        }
        
        AnimateViewController( presentedController, true);
    }

    /// <summary>
    /// Animates out the system info view controller that is on top of the destroyable nav stack.
    /// Use callsback to destroy after the animation completes.
    /// </summary>
    /// <returns>The out system info view controller duration.</returns>
    public float AnimateOutSystemInfoViewController()
    {
        // IsSubclassOf is false for SBGalaxyMapNavViewController itself, so the top controller
        // must be a strict subclass such as the point or challenges view. Returning 0 tells the
        // caller there is nothing to wait for.
        if( ( mainNavController.CurrentViewController == null ) || ( mainNavController.CurrentViewController.GetType().IsSubclassOf( typeof( SBGalaxyMapNavViewController ) )  == false ) )
        {
            Debug.LogWarning( "Can't animate out, current view controller either null or invalid type, is " + mainNavController.CurrentViewController);
            return 0f;
        }
        
        SBGalaxyMapNavViewController presentedController = (SBGalaxyMapNavViewController)mainNavController.CurrentViewController;
        AnimateViewController( presentedController, false);

        // The pop is delayed by the same 0.35 s as the out-animation so the view is not destroyed
        // mid-animation; the returned duration lets callers time follow-up work.
        mainNavController.PopAllAndDestroyAfterDelay( navViewAnimateOutDuration );
        
        return navViewAnimateOutDuration;
    }

    /// <summary>
    /// Animates view controller in or out depending on animateIn flag
    /// </summary>
    /// <returns>The in duration of the animation - either out or in</returns>
    /// <param name="viewController">View controller.</param>
    float AnimateViewController( SBGalaxyMapNavViewController viewController , bool animateIn )
    {
        // Only forwards the chosen duration to the view controller, which runs its own animation;
        // the return value is that same duration.
        if( animateIn )
        {
            viewController.WillAnimateIn( navViewAnimateInDuration );
            return navViewAnimateInDuration; 
        }
        else
        {
            viewController.WillAnimateOut( navViewAnimateOutDuration );
            return navViewAnimateOutDuration;
        }
    }
    
    public void BeginGalaxyMapTutorial( SBOneTimePromptType promptType )
    {
        // Map point input stays off while the tutorial view is on the stack and is switched back
        // on in EndGalaxyMapTutorial.
        galaxyMapController.SetCurrentGalaxyMapPointUIRespondesEnabled( false );
        PushViewController( SBNavigationViewControllerType.GalaxyMapTutorial, false, promptType );
    }
    
    public void EndGalaxyMapTutorial()
    {
        // Pops the tutorial view after 1 s, longer than the 0.5 s flip-out the tutorial view
        // starts just before it reports being finished.
        mainNavController.PopAllAndDestroyAfterDelay(1f);

        AnimateInMainNavigationUI();
        galaxyMapController.SetCurrentGalaxyMapPointUIRespondesEnabled( true );
        if( tutorialPromptMode == SBOneTimePromptType.GalaxyMapIntro )
        {
            galaxyMapController.AnimateInEasyAndHardLabels();
        }
    }
    
    public void GalaxyMapTappedWarp( SBGalaxyMapNavViewController viewController, SBGalaxyMapSystemModel systemModel, SBGalaxyLocationChallengeModel challengeModel = null )
    {
        galaxyMapController.ViewControllerTappedWarp( viewController, systemModel, challengeModel);
    }
        
    /// <summary>
    /// The tutorial view controller calls this when its last section is dismissed.
    /// </summary>
    public override void GalaxyMapTutorialFinished()
    {
        EndGalaxyMapTutorial();
    }    
    
    public void UserPressedNavigateBack()
    {
        galaxyMapController.TappedBackButton();
    }
    
    public void WillBeDestroyed()
    {
        // Each object is checked for null because the universe button and pulsar items are only
        // created conditionally.
        mainCameraController.GatherUICam( true );
        if( navBarBackButton != null )
        {
            GameObject.Destroy( navBarBackButton.gameObject );
        }
        if( navUniverseButton != null)
        {
            GameObject.Destroy( navUniverseButton.gameObject );
        }
        if( navNeutronCoreIcon != null )
        {
            GameObject.Destroy( navNeutronCoreIcon.gameObject );
        }
        if( navPulsarNeutronCoreIcon != null )
        {
            GameObject.Destroy( navPulsarNeutronCoreIcon.gameObject );
        }
        if( navNeutronCoreLabel != null )
        {
            GameObject.Destroy( navNeutronCoreLabel.gameObject );
        }
        if( navPulsarNeutronCoreLabel != null )
        {
            GameObject.Destroy( navPulsarNeutronCoreLabel.gameObject );
        }
        if( mainNavController != null )
        {
            // Pops immediately rather than after an animation, since the navigation object is
            // destroyed right after.
            mainNavController.PopAllAndDestroyAfterDelay( 0.0f );
            GameObject.Destroy( mainNavController.gameObject );
        }        
    }
}
