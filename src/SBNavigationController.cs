/*
 * Wraps a generic navigation stack so that game menu screens can be built, pushed, popped and
 * queried, and so that menu button events reach overridable hooks. Pushing by enum or by generic
 * type first creates a fresh GameObject carrying the matching screen component. It then passes
 * through the single animation-type overload, which sets the context and back-reference, detaches
 * the UI camera if needed, and runs the subclass load step before mainNavController takes the
 * screen. Several queries return null or false while mainNavController is unset, but push, pop,
 * stack count and nav bar calls use it directly.
 */
using UnityEngine;

public abstract class SBNavigationController : SFSystemObject
{
    /// <summary>
    /// Resolved through the camera controller on every read rather than cached, so it always
    /// reflects the UI camera controller's current scroll view.
    /// </summary>
    public SFShareableUnityScrollView shareableScrollViewInterface { get { return mainCameraController.UICameraController.shareableScrollView; } }
    
    /// <summary>
    /// Set only by the constructor; SetUICameraGradientTypeOverDuration is the one member that
    /// checks it for null.
    /// </summary>
    protected SBMainCameraController mainCameraController;
    /// <summary>
    /// Not assigned in this class; it must be non-null once LoadNavigationControllerGameObject
    /// returns, because PushViewController uses it straight after.
    /// </summary>
    protected SFNavigationController mainNavController;

    public SBNavigationController(SBMainCameraController mainCamContoller) : base()
    {
        this.mainCameraController = mainCamContoller;
    }
    
    /// <summary>
    /// Runs on every push, not just the first one, so implementations have to cope with being
    /// called when the navigation object already exists.
    /// </summary>
    protected abstract void LoadNavigationControllerGameObject();

    // MARK: expose push/pop functionality
    
    public SBNavigationViewController PushViewController(SBNavigationViewControllerType navViewType, bool animated = true, object contextInfo = null)
    {
        // The factory maps the enum to a concrete screen; an unmapped value reaches its assert and
        // comes back as null.
        return this.PushViewController(AddNavigationViewController(navViewType), animated, contextInfo);
    }
    
    public SBNavigationViewController PushViewController(SBNavigationViewController navViewController, bool animated, object contextInfo = null)
    {
        // true maps to UpDownReversible and false to None, the same mapping PopViewController
        // uses, so pushes and pops animate alike.
        return this.PushViewController(navViewController, animated ? SFNavigationPushAnimationType.UpDownReversible : SFNavigationPushAnimationType.None, contextInfo);
    }
    
    public T PushViewController<T>(bool animated = true, object contextInfo = null) where T : SBNavigationViewController
    {
        // The cast always holds because the final overload returns the very instance it was given.
        return (T)this.PushViewController(this.AddNavigationViewController<T>(), animated, contextInfo);
    }
    
    public SBNavigationViewController PushViewController(SBNavigationViewController navViewController, SFNavigationPushAnimationType animationType, object contextInfo = null)
    {
        // The back-reference is set again here even though the factories already set it, because
        // callers may pass in a screen they built themselves.
        navViewController.ContextObject = contextInfo;
        navViewController.NavController = this;
        
        // The UI camera is decoupled before the navigation object is loaded and the screen is
        // shown.
        if(this.mainCameraController.UICamIsChild())
            this.mainCameraController.DecoupleUICam();

        LoadNavigationControllerGameObject();
        
        this.mainNavController.PushViewController(navViewController, animationType);
        return navViewController;
    }

    public void PopViewController(bool animated, bool destroyPoppedViewController = true)
    {
        this.mainNavController.PopViewController(animated ? SFNavigationPushAnimationType.UpDownReversible : SFNavigationPushAnimationType.None, destroyPoppedViewController);
    }

    public void PopAllAndDestroyAfterDelay()
    {
        // Same as ClearAllNavigationViews except that it passes a delay of 1 instead of 0.5.
        this.mainNavController.PopAllAndDestroyAfterDelay(1);
    }
    
    public SFNavigationViewController CurrentViewController()
    {
        if (mainNavController == null) return null;
        return mainNavController.CurrentViewController;
    }
    
    public bool CurrentViewControllerIsType<T>() where T : SBNavigationViewController
    {
        if (mainNavController == null) return false;

        if(mainNavController.CurrentViewController == null)
            return false;
        
        // This is an exact type match, so a screen whose type derives from T returns false.
        return mainNavController.CurrentViewController.GetType() == typeof(T);
    }
    
    public bool RootViewControllerIsType<T>()  where T : SBNavigationViewController
    {
        if (mainNavController == null) return false;

        if(mainNavController.RootViewController == null)
            return false;
        
        return mainNavController.RootViewController.GetType() == typeof(T);
    }
    public T RootViewControllerIfOfType<T>() where T : SBNavigationViewController
    {
        // This relies on RootViewControllerIsType having confirmed that mainNavController and its
        // root are non-null before the cast runs.
        return RootViewControllerIsType<T>() ? (T)mainNavController.RootViewController : null;
    }
    
    public int NumberOfViewControllersInStack()
    {
        return mainNavController.NumberOfViewsInStack;
    }

    // MARK: protected functions, implement in children to expose content types via PushViewController()
    
    protected T AddNavigationViewController<T>() where T: SBNavigationViewController
    {
        // Each call makes a new empty GameObject to host the screen, so creating a screen that is
        // never pushed leaves an orphan object in the scene.
        GameObject _navViewController = new GameObject();
        
        T _navViewComponent = null;
        _navViewComponent = _navViewController.AddComponent<T>();
        
        // This is set as soon as the component exists, so the screen can reach its controller
        // before any push happens.
        _navViewComponent.NavController = this;
        
        return _navViewComponent;
    }
    
    protected SBNavigationViewController AddNavigationViewController(SBNavigationViewControllerType navViewType)
    {
        // This is a linear enum-to-class mapping; adding a screen type needs a line here or it
        // falls through to the assert.
        if (navViewType == SBNavigationViewControllerType.MainMenu)             return this.AddNavigationViewController<SBNavigationMainMenuController>();
        if (navViewType == SBNavigationViewControllerType.Options)              return this.AddNavigationViewController<SBNavigationOptionsController>();
        if (navViewType == SBNavigationViewControllerType.Multiplayer)          return this.AddNavigationViewController<SBNavigationMultiplayerController>();
        if (navViewType == SBNavigationViewControllerType.Credits)              return this.AddNavigationViewController<SBNavigationCreditsViewController>();
        if (navViewType == SBNavigationViewControllerType.Upgrades)             return this.AddNavigationViewController<SBNavigationUpgradesController>();
        if (navViewType == SBNavigationViewControllerType.PauseMenu)            return this.AddNavigationViewController<SBNavigationPauseMenuViewController>();
        if (navViewType == SBNavigationViewControllerType.LevelSetComplete)     return this.AddNavigationViewController<SBNavigationLevelSetCompleteViewController>();
        if (navViewType == SBNavigationViewControllerType.GameOver)             return this.AddNavigationViewController<SBNavigationGameOverViewController>();
        if (navViewType == SBNavigationViewControllerType.GalaxyMapPointInfo)   return this.AddNavigationViewController<SBGalaxyMapPointViewController>();
        if (navViewType == SBNavigationViewControllerType.GalaxyMapTutorial)    return this.AddNavigationViewController<SBGalaxyTutorialNavigationViewController>();
        if (navViewType == SBNavigationViewControllerType.MarketingTitleScrene) return this.AddNavigationViewController<SBMarketingTitleScreenNavController>();
        if (navViewType == SBNavigationViewControllerType.PreReleaseNote)       return this.AddNavigationViewController<SBNavigationPreReleaseNoteController>();

        if (navViewType == SBNavigationViewControllerType.Developer)
            return this.AddNavigationViewController<SBDeveloperLevelSelectViewController>();
        
        // This signals an enum value with no mapping and then returns null to the caller.
        SFDebug.Assert(false, "unknown nav view type, " + navViewType);
        return null;
    }
    
    public void ClearAllNavigationViews()
    {
        this.mainNavController.PopAllAndDestroyAfterDelay(0.5f);
    }
    
    // animate out the current view without affecting the nav stack
    public void AnimateOutCurrentViewController(float delay = 0)
    {
        if (this.mainNavController.CurrentViewController != null)
        {
            // Input responders are disabled before the out animation so that the view stops
            // reacting during it; the stack itself is left unchanged.
            this.mainNavController.CurrentViewController.ViewShouldDisableInputResponders();
            this.mainNavController.CurrentViewController.AnimateOut(delay);
        }
    }
    
    // MARK: UINavigationController delegate functions, override in children
    
    public virtual void NavigationViewControllerWillAppear(SBNavigationViewController navViewController, bool pushed, bool animated) {}
    
    // MARK: react to delegate functions where the game needs to respond
    
    public virtual void GameOverMenuTappedRetry() {}
    public virtual void GameOverTappedMainMenu() {}

    public virtual void GameOverTappedRestartGalaxyLocation() {}
    
    public virtual void LevelSetCompleteTappedMainMenu() {}
    
    public virtual void LevelSetCompleteTappedGameCompletion() {}
    
    public virtual void MainMenuTappedNewGame() {}

    public virtual void MainMenuTappedContinueGame() {}

    public virtual void PauseMenuTappedContinue() {}
    
    public virtual void PauseMenuTappedMainMenu() {}
    
    public virtual void PauseMenuTappedRetrySystem() {}
    
    public virtual void BeginGalaxyMapTransition() {}
    public virtual void GalaxyMapTutorialFinished() {}

    public virtual void BeginMenuQuickPlay( SBNavigationViewController fromViewController, SBMenuQuickPlayOptions quickPlayOptions ) { }
    
    public void SetUICameraGradientTypeOverDuration(SFBackgroundGradientType gradientType, float duration)
    {
        // This is the only member that guards against a null camera controller; it logs a warning
        // instead of throwing.
        if (mainCameraController != null)
          mainCameraController.UICameraController.AnimateToBackgroundGradient(gradientType, duration);
        else
            SFDebug.LogWarning("can't SetUICameraGradientTypeOverDuration, this.mainCameraController is null", null);
    }
    
    public SBNavigationViewController CurrentSBViewController()
    {
        if (mainNavController == null) return null;

        // Unlike CurrentViewController, this filters out screens that derive only from
        // SFNavigationViewController. Because SBNavigationViewController is abstract, every
        // instance of it passes IsSubclassOf.
        if (mainNavController.CurrentViewController != null && mainNavController.CurrentViewController.GetType().IsSubclassOf(typeof(SBNavigationViewController)))
          return (SBNavigationViewController)mainNavController.CurrentViewController;
        else
          return null;
    }
    
    public Camera CameraForUIControls()
    {
        // This returns the Camera component on the UI camera controller's GameObject, or null if
        // that object has none.
        return this.mainCameraController.UICameraController.GetComponent<Camera>();
    }
    
    public SBMainCameraController MainCameraController()
    {
        return this.mainCameraController;
    }

    public void SetNavBarRightItem(GameObject navBarRightItemIn)
    {
        mainNavController.SetNavBarRightItem(navBarRightItemIn);
    }

    public GameObject NavBarRightItem()
    {
        return mainNavController.NavBarRightItem();
    }
    
    public void SetNavigationBarActive(bool toBeActive)
    {
        // This toggles the whole nav bar GameObject and leaves the stack and the right item as
        // they are.
        mainNavController.navBarController.gameObject.SetActive(toBeActive);
    }
}
