using UnityEngine;
using System.Collections.Generic;

#if UNITY_5
using UnityEngine.UI;
#endif


public class SFTouchPadInputController
{
	 
	const KeyCode kButtonTouchPadClick	  = KeyCode.Joystick1Button14;
	const KeyCode kButtonMenuClick		  = KeyCode.Joystick1Button0;  
	const KeyCode kButtonPlayPauseClick   = KeyCode.Joystick1Button15;

    public const float kTouchPadActivateDistance = 0.25f;

    const bool kTouchPadAllowMultipleNavigatesPerSwipe = true;
    const bool kTouchPadRotate90Right = true;

    SFInputSelectableItemsController activeSelectableItemsController;
    SF3DUIInputResponder selectedInputResponder;

    List<SF3DUIInputResponder> activeInputResponders = new List<SF3DUIInputResponder>(25);
    List<SFInputSelectableItemsController> listOfPriorSelectableItemsControllers = new List<SFInputSelectableItemsController>(20);

    float lastDidLoadSelectableItemsControllerTime = 0;

    float suspendTouchPadUIInputEndTime = 0;
    float suspendNavigationSelectionEndTime = 0;

	public void Update()
	{   
        if (SFInputController.SharedInstance.IsPreventingColliderInput()) { return; }

        if (!TouchPadUIInputIsSuspended())
        {
            UpdateRemoteButtonDetection ();
        }

        UpdateTouchPadInputDetection();
        UpdateNavigationViewControllerResponders();

        UpdateFailSafeLogic();
    }




    public static void SetMenuButtonToNavigateBack()
    {
        _menuButtonSetToExitToHome = false;
    }

    public static void SetMenuButtonToApplicationExit()
    {
        if (_forceMenuButtonSetToNavigateBack) { return; }
        _menuButtonSetToExitToHome = true;
    }

    static bool _menuButtonSetToExitToHome = true;
    static bool _forceMenuButtonSetToNavigateBack = false;

    public static void SetForceMenuButtonToStayNavigateBack(bool forceNavBack)
    {
        _forceMenuButtonSetToNavigateBack = forceNavBack;
        
        if (forceNavBack == true)
        {
            SetMenuButtonToNavigateBack();
        } else {
            
            SetMenuButtonToApplicationExit();
        }
    }





    void UpdateFailSafeLogic()
    {
        if (TouchPadSwipeDidOccur() == false) { return; }

        //  3+ seconds without any TV navigation and a swipe, probably an error state, re-activate all the views.
        if (SFTime.menuTime - lastDidLoadSelectableItemsControllerTime > 3.0f)
        {
            //  backup, if we fail to figure out the currently selected object
            if (selectedInputResponder == null || activeSelectableItemsController == null )
            {
                for (int ctrl = listOfPriorSelectableItemsControllers.Count-1 ; ctrl >= 0 ; ctrl--)
                {
                    if (listOfPriorSelectableItemsControllers[ctrl] != null)
                    {
                        List<SF3DUIInputResponder> otherItemsInThisView = listOfPriorSelectableItemsControllers[ctrl].AllSelectableInputResponders();
                        if (otherItemsInThisView != null && otherItemsInThisView.Count > 0)
                        {   
                            //  found a controller with itemsList
                            int countBeforeReactivate = listOfPriorSelectableItemsControllers.Count;
                            NavigationViewControllerDidUpdateOrChangeButtons( listOfPriorSelectableItemsControllers[ctrl] );
                            if (listOfPriorSelectableItemsControllers.Count < countBeforeReactivate) { ctrl -= 5; }
                            if (ctrl >= 0 && ctrl < listOfPriorSelectableItemsControllers.Count) {
                                listOfPriorSelectableItemsControllers[ctrl] = null;
                            }    
                            
                            return;
                        }
                    }
                }
            }
        } 
    }

    void AddSelectableItemsControllerToFailSafeList(SFInputSelectableItemsController navView)
    {
        if (listOfPriorSelectableItemsControllers.Count == 0 || listOfPriorSelectableItemsControllers[listOfPriorSelectableItemsControllers.Count-1] != navView) 
        {
            listOfPriorSelectableItemsControllers.Add(navView);
        }
        
        if (listOfPriorSelectableItemsControllers.Count >= 19)
        {
            for (int ii=0; ii < 5; ii++)
            {
                listOfPriorSelectableItemsControllers.RemoveAt(0);
            }
        }

        lastDidLoadSelectableItemsControllerTime = SFTime.menuTime;
    }

    public void SuspendTouchPadUIInputForDuration(float duration)
    {
        suspendTouchPadUIInputEndTime = SFTime.menuTime + duration;
    }

    public void PreventNavigationSelectionForDuration(float duration)
    {
        suspendNavigationSelectionEndTime = SFTime.menuTime + duration;
    }

    bool TouchPadUIInputIsSuspended()
    {
        return SFTime.menuTime < suspendTouchPadUIInputEndTime;
    }

    bool NavigationSelectionInputIsSuspended()
    {
        return SFTime.menuTime < suspendNavigationSelectionEndTime;
    }

    public void NavigationViewControllerDidUpdateOrChangeButtons(SFInputSelectableItemsController navView)
    {
        NavigationViewControllerDidBecomeActive(navView);
    }

    public void NavigationViewControllerDidBecomeActive(SFInputSelectableItemsController navView)
    {
        if (navView == null)
        {
            activeSelectableItemsController = null;
            activeInputResponders.Clear();
            selectedInputResponder = null;

            return;
        }

        //  this line is the fail-safe
        AddSelectableItemsControllerToFailSafeList(navView);

        bool didChangeControllers = navView != activeSelectableItemsController;
        activeSelectableItemsController = navView;
        

        if (didChangeControllers)
        {
            //  brand new nav, impose a short suspension of input
            SuspendTouchPadUIInputForDuration( activeSelectableItemsController.SuspendButtonActivationDuration(true) );
        }

        //  set up 'selected object'
        activeInputResponders = navView.AllSelectableInputResponders();
        if (selectedInputResponder != null && selectedInputResponder.ShouldDehighlightOnFocusLoss() )
        {
            selectedInputResponder.SetSelectedHighlightPercentage(0);
        }

        if (activeInputResponders != null && activeInputResponders.Count > 0)
        {
            selectedInputResponder = null;

            for (int ii=0 ; ii < activeInputResponders.Count ; ii++)
            {
                if (activeInputResponders[ii] != null && activeInputResponders[ii].gameObject.activeSelf && !activeInputResponders[ii].IsAnimatingOut())
                {
                    if (selectedInputResponder == null || activeInputResponders[ii].lastSelectionTime > selectedInputResponder.lastSelectionTime)
                    {
                        selectedInputResponder = activeInputResponders[ii];
                    }
                }
            }

            if (selectedInputResponder == null)
            {
                //  there was 1 or more buttons, but they are all disabled
                for (int ii=0 ; ii < activeInputResponders.Count ; ii++)
                {
                    if (activeInputResponders[ii] != null)
                    {
                        if (selectedInputResponder == null || activeInputResponders[ii].lastSelectionTime > selectedInputResponder.lastSelectionTime)
                        {
                            selectedInputResponder = activeInputResponders[ii];   
                        }
                    }
                }

                if (selectedInputResponder == null) { selectedInputResponder = activeInputResponders[0]; }
            }
        } else {
            selectedInputResponder = null;
        }
    }

    void UpdateNavigationViewControllerResponders()
    {
        if (NavigationSelectionInputIsSuspended() == true) { return; }

        //  update all responders: set shrunken/small / glow
        //  after animating selection change
        if (selectedInputResponder != null && activeSelectableItemsController != null)
        {
            
            if (activeSelectableItemsController.AllowItemSelection() || (SFTime.menuTime - lastDidLoadSelectableItemsControllerTime) > 3.0f)
            {
                for (int ii=0; ii < activeInputResponders.Count; ii++)
                {
                    SF3DUIInputResponder restInputResponder = activeInputResponders[ii];

                    float scalar = activeSelectableItemsController.PostScaledSelectedItemScale(restInputResponder.SelectedTransformScalar());
                    float lerpDelta = (SFTime.menuDeltaTime > 1.0f / 40.0f) ? 2 : 1;

                    if (restInputResponder == selectedInputResponder)
                    {
                        restInputResponder.TransformForSelectionScaling().localScale = Vector3.Lerp( 
                            restInputResponder.transform.localScale, 
                            restInputResponder.StartingLocalScale() * scalar, 
                            0.2f * lerpDelta
                            );

                        //  rotate the target in the direction of user swipe
                        Quaternion targetRotationFromSwipeDirection = TouchPadIsActive() ? restInputResponder.RotationForSwipeDragVector(currentSwipeVector + accumulatedPriorSwipeVector) : Quaternion.identity;
                        restInputResponder.TransformForSelectionRotation().localRotation = Quaternion.Lerp( restInputResponder.transform.localRotation, targetRotationFromSwipeDirection, 0.2f * lerpDelta ); 

                    } else {
                        restInputResponder.TransformForSelectionScaling().localScale = Vector3.Lerp( 
                            restInputResponder.transform.localScale, 
                            restInputResponder.StartingLocalScale() * restInputResponder.NonSelectedTransformScalar(), 
                            0.2f * lerpDelta
                            );

                        restInputResponder.TransformForSelectionRotation().localRotation = Quaternion.Lerp( 
                            restInputResponder.transform.localRotation, 
                            Quaternion.identity, 
                            0.2f * lerpDelta); 
                    }

                    //  set glow for priority selection: selected gets 1, all others set to 0 
                    restInputResponder.SetSelectedHighlightPercentage( restInputResponder == selectedInputResponder ? 1 : 0 ); 
                }

                if (!selectedInputResponder.ResponderIsEnabled() && !activeSelectableItemsController.AllowNonEnabledResponderSelection())
                {
                    //  disabled button selected, pull off highlight
                    selectedInputResponder.SetSelectedHighlightPercentage(0);
                }

                //  did touch input instruct a change?
                if (TouchPadSwipeDidOccur())
                {
                    SF3DUIInputResponder oldSelectedInputResponder = selectedInputResponder;

                    selectedInputResponder = BestGameObjectAtAngleFromGameObject( selectedInputResponder, TouchPadLastSwipeAngle(), activeInputResponders );

                    if (selectedInputResponder != oldSelectedInputResponder)
                    {
                        accumulatedPriorSwipeVector = Vector2.zero;
                    }

                    if (selectedInputResponder != null) { selectedInputResponder.MarkAsNextFirstResponder(0); }
                    ResetTouchPadStartPosition();
                }
            }
        }
    }



    public void PrintState()
    {
        Debug.Log( "activeNav: " + activeSelectableItemsController, activeSelectableItemsController );
        Debug.Log( "activeSelected: " + selectedInputResponder, selectedInputResponder );
    }

    void UpdateRemoteButtonDetection()
    {
        if ( selectedInputResponder != null && selectedInputResponder.gameObject.activeInHierarchy && selectedInputResponder.ResponderIsEnabled() && 
            SFInputController.SharedInstance.IsPreventingColliderInput() == false )
        {
            bool touchPadClickPressedDown = Input.GetKeyDown( kButtonTouchPadClick );
            bool touchPadClickReleased = Input.GetKeyUp( kButtonTouchPadClick );

            if (touchPadClickReleased) {
                selectedInputResponder.InputPositionEnded(null);
            } 
            if (touchPadClickPressedDown)
            {
                selectedInputResponder.InputPositionBegan(null);
            }
        }

        //  back button!
        if (activeSelectableItemsController != null)
        {
            bool menuButtonPressedDown = Input.GetKeyUp( kButtonMenuClick );
            if (menuButtonPressedDown && activeSelectableItemsController.gameObject.activeInHierarchy) 
            {      
                SuspendTouchPadUIInputForDuration( activeSelectableItemsController.SuspendButtonActivationDuration(false) );
                activeSelectableItemsController.UserPressedNavigateBack();
            }
        }
    }

    
    public bool TouchPadIsBeingClicked()
    {
        if (SFInputController.SharedInstance.IsPreventingColliderInput() == true) { return false; }

        return Input.GetKey( kButtonTouchPadClick );
    }

    public bool TouchPadPlayPauseButtonIsBeingClicked()
    {
        if (SFInputController.SharedInstance.IsPreventingColliderInput() == true) { return false; }

        return Input.GetKey( kButtonPlayPauseClick );
    }

    public bool TouchPadClickBegan()
    {
        
        if (SFInputController.SharedInstance.IsPreventingColliderInput() == true) { return false; }

        return Input.GetKeyDown( kButtonTouchPadClick );
    }

    public bool MenuButtonClickEnded()
    {
        
        if (SFInputController.SharedInstance.IsPreventingColliderInput() == true) { return false; }

        return Input.GetKeyUp( kButtonMenuClick );
    }

    public bool LeftSideOfTouchPadIsBeingClicked()
    {   
        if (SFInputController.SharedInstance.IsPreventingColliderInput() == true) { return false; }

        return ( TouchPadIsBeingClicked() && Input.GetAxis("Horizontal") <= 0 );
    }

    public bool RightSideOfTouchPadIsBeingClicked()
    {   
        
        if (SFInputController.SharedInstance.IsPreventingColliderInput() == true) { return false; }

        return ( TouchPadIsBeingClicked() && Input.GetAxis("Horizontal") > 0 );
    }
	
	public bool touchPadTouchBegan { get; private set; }
	public bool touchPadTouchActive { get; private set; }
	public bool touchPadTouchEnded { get; private set; }

	public bool TouchPadTouchesAreActive()
	{  
		
        if (SFInputController.SharedInstance.IsPreventingColliderInput() == true) { return false; }

        bool touchesActive = UnityEngine.Input.touchCount > 0;
		return touchesActive;
	}



    Vector2 touchPadStartPos, lastTouchPadPos;
    bool hasNavigatedWithinThisSwipe = false;

    int lastSwipeDidOccurFrame = -2;
    float lastSwipeAngle = 0;

    Vector2 currentSwipeVector;
    Vector2 accumulatedPriorSwipeVector;

	void UpdateTouchPadInputDetection()
	{
		bool touchesAreActive = TouchPadTouchesAreActive();
		bool touchBegan = touchesAreActive && Input.GetTouch(0).phase == TouchPhase.Began;
		bool touchEnded = touchesAreActive && Input.GetTouch(0).phase == TouchPhase.Ended;

        Vector2 rawTouchPos = touchesAreActive ? Input.GetTouch(0).rawPosition : Vector2.zero;
        Vector2 touchPos = new Vector2( ( rawTouchPos.x - (1920/2.0f) ) / (1920*1.0f), ( (1080/2.0f) - rawTouchPos.y )/(1080*1.0f) ) ;

        if (kTouchPadRotate90Right)
        {
            float swap = touchPos.x;
            touchPos.x = touchPos.y;
            touchPos.y = -swap;
        }

		touchPadTouchBegan = touchBegan;
		touchPadTouchEnded = touchEnded;

		if (touchBegan)
        {
            touchPadStartPos = touchPos;
            hasNavigatedWithinThisSwipe = false;
        }
		lastTouchPadPos = touchPos;

		if (touchesAreActive && !touchEnded)
		{
			touchPadTouchActive = true;

            //  did touch input instruct a change?
            //  tick off after traveling Y inches from last touch Began
            //  compare the travel distance to threshold
            //  if over distance-threshold, we totally move as far as we can in the 
            //      nav for this gesture.
            //  in the meantime, check if we have moved the touch further than the threshold in any of the 
            //      components. if so, we record and destructively update the start position
            //  we continue to check for further travel beyond the threshold and record that
			
			Vector2 minimumDeltaThreshold = activeSelectableItemsController != null ? activeSelectableItemsController.NavigationMoveSelectionSecondaryMinimumDelta() : Vector2.zero;

            if (Mathf.Abs(touchPadStartPos.x - touchPos.x) > minimumDeltaThreshold.x ||
                Mathf.Abs(touchPadStartPos.y - touchPos.y) > minimumDeltaThreshold.y)
            {
                if (Vector2.Distance(touchPadStartPos, touchPos) > kTouchPadActivateDistance)
                {
                    TouchPadSwipeOccuredBetweenPositions( touchPadStartPos, touchPos );
                    accumulatedPriorSwipeVector += currentSwipeVector;
                    hasNavigatedWithinThisSwipe = true;
                    touchPadStartPos = touchPos;
                }
            }

            Vector2 dist = (touchPos-touchPadStartPos);
            currentSwipeVector = new Vector2(dist.x / kTouchPadActivateDistance, dist.y / kTouchPadActivateDistance);
        } else {
			touchPadTouchActive = false;
            accumulatedPriorSwipeVector = Vector2.zero;
        }
	}
	
	void ResetTouchPadStartPosition()
	{
		touchPadStartPos = lastTouchPadPos;
	}

	void TouchPadSwipeOccuredBetweenPositions( Vector2 startPos, Vector2 endPos)
	{
        Vector2 vec = endPos-startPos;
		float angle = AngleInDegreesForVector(vec);
        
        lastSwipeDidOccurFrame = Time.frameCount;
        lastSwipeAngle = angle;
    }
    

    public static float AngleInDegreesForVector( Vector2 vec )
	{
		float rads = Mathf.Atan( vec.y/vec.x );
        float degrees = (Mathf.Rad2Deg * rads);

        if (vec.x < 0)
        {
            degrees += 180;
        }

		while (degrees<0)
		{
			degrees += 360;
		}

        return degrees;
    }
	
	public bool TouchPadSwipeDidOccur()
	{
        if (SFInputController.SharedInstance.IsPreventingColliderInput() == true) { return false; }

        return ( Time.frameCount == lastSwipeDidOccurFrame + 1 );
	}

    public float TouchPadLastSwipeAngle()
    {
        return lastSwipeAngle;
    }
    

    public Vector2 TouchPadCurrentSwipeVector()
    {
        return currentSwipeVector;
    }

    public bool TouchPadIsActive()
    {
        if (SFInputController.SharedInstance.IsPreventingColliderInput() == true) { return false; }

        return touchPadTouchActive;
    }

   

    public SF3DUIInputResponder BestGameObjectAtAngleFromGameObject(SF3DUIInputResponder fromInputResponder, float angle, List<SF3DUIInputResponder> allInputResponders )
	{
        if (allInputResponders.Count == 0 )
        {
            return fromInputResponder;
        }

		Vector2 fromPos = fromInputResponder.UIFlatPosition();

		SF3DUIInputResponder bestCandidateInputResponder = null;
		float BEST_VALUE = 9999.9999f * 1000;

        for (int ii=0; ii < allInputResponders.Count; ii++)
		{
            SF3DUIInputResponder candidateInputResponder = allInputResponders[ii];
            GameObject candidateGameObject = candidateInputResponder != null ? candidateInputResponder.gameObject : null;

            if (candidateInputResponder != null && candidateInputResponder != fromInputResponder && !candidateInputResponder.IsAnimatingOut())
            {   
                if (candidateInputResponder.ResponderIsEnabled() || activeSelectableItemsController.AllowNonEnabledResponderSelection())
                {   
                    if (fromInputResponder.CanNavigateDirectlyToInputResponder(candidateInputResponder) && candidateGameObject.activeInHierarchy && candidateGameObject.activeSelf)
                    {
                    Vector2 candidatePos = candidateInputResponder.UIFlatPosition();
                    float candidateAngle = AngleInDegreesForVector(candidatePos-fromPos);
                    float angleDelta = Mathf.Abs(DeltaAngle( candidateAngle, angle));

                    if (angleDelta < 85)
                    {
                        float percentDelta = Mathf.InverseLerp(0, 85, angleDelta); 

                        float dist = Vector2.Distance(candidatePos, fromPos);
                        float value = dist * Mathf.Lerp(0.05f,1, Mathf.Pow(percentDelta, 2) );

                        if (value < BEST_VALUE)
                        {
                            bestCandidateInputResponder = candidateInputResponder;
                            BEST_VALUE = value;
                        }
                    }
                    }
                }
            }
		}

        if (bestCandidateInputResponder == null)
        {
            return fromInputResponder;
        }
		
		return bestCandidateInputResponder;
	}

    private float DeltaAngle( float alpha, float beta )
    {
        float phi = Mathf.Abs(beta - alpha) % 360; 
        float distance = phi > 180 ? 360 - phi : phi;
        return distance;
    }
}
