/*
 * Shows the credits as a vertically scrolling list of 3D text lines that fold and shrink near the
 * top and bottom edges, and that scroll on their own after a pause in input. LoadView creates one
 * label per text line plus a blank spacer per entry, sizes the shared scroll view from the line
 * count and moves the text labels under one content transform. Each frame, Update maps the scroll
 * view's normalized position onto that transform and restyles the visible lines. It then reads
 * touch or touch pad input to decide whether auto-scroll is cancelled, restarted after a delay, or
 * advanced. The shared scroll view is released when this controller is pushed or popped out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SBNavigationCreditsViewController : SBNavigationOptionsBaseViewController
{
	/// <summary>
	/// Parent of every scrolling credit line; scrolling moves only its local Y, and Update writes
	/// it every frame, so LoadView must run first.
	/// </summary>
	Transform scrollableContent = null;
	
	/// <summary>
	/// Converts the scroll view's normalized Y into content units; with the default 12, a
	/// normalized Y of 0.5 places the content 6 units up.
	/// </summary>
	public float scrollViewYScalar = 12f;
	
	/// <summary>
	/// True only while auto-scroll may advance; co_EnableAutoScroll sets it after its delay, and
	/// any input that begins or ends clears it.
	/// </summary>
	bool enableAutoScroll = false;
	
	/// <summary>
	/// Kept so that a new touch can stop a pending enable before it fires; it is not cleared when
	/// the coroutine completes.
	/// </summary>
	Coroutine coroutineForEnableAutoScroll = null;
	
	/// <summary>
	/// Holds only the text lines, not the blank spacers, so only these are reparented, culled and
	/// animated.
	/// </summary>
	List<SF3DTextGameObject> addedTextGameObjects = new List<SF3DTextGameObject>();
	
	/// <summary>
	/// Menu time when auto-scroll was last enabled; used to ramp the scroll speed up over the first
	/// half second.
	/// </summary>
	float autoScrollStartTime;
	
	/// <summary>
	/// Scroll position captured when a touch pad touch begins; zero means no drag is in progress,
	/// so a drag that starts exactly at zero is treated as no drag.
	/// </summary>
	float tvOSTouchPadOffset;
	
	/// <summary>
	/// Exists only on Apple TV; its X rotation drives touch pad scrolling, and selecting it may
	/// open the developer view.
	/// </summary>
	SF3DTextGameObject hiddenLabel;
    
    /// <summary>
    /// Content height in view heights; LoadView replaces it, and auto-scroll halts once normalized
    /// Y reaches this value minus one.
    /// </summary>
    float scrollViewPercentageHeight = 2.83f;
	
	public override string Title {
		get {
			return "Credits";
		}
	}
	
	public override void LoadView ()
	{
		string[] stringArray = CreditsStringArray();
		
		int lineCount = 0;
		for (int j = 0; j < stringArray.Length; j++) 
		{
			// An entry with n newlines yields n + 1 labels; for example, the four-line testing
			// entry makes four labels.
			string[] stringSplit = stringArray[j].Split(new string[] { "\n" }, System.StringSplitOptions.None);
			for (int i = 0; i < stringSplit.Length; i++) 
			{
				addedTextGameObjects.Add(AddLabelAutoAligned(stringSplit[i]));
				lineCount++;
			}
			// The spacer is never added to addedTextGameObjects, so it is not reparented, culled
			// or restyled, but it still counts toward the height.
			AddLabelAutoAligned(" ");
			lineCount++;
		}
        
        // The current list has 20 text lines plus 9 spacers, 29 lines in all, giving a height of
        // about 2.93.
        scrollViewPercentageHeight = (float)lineCount * 0.10107f;
        
		// The content transform must exist before the scroll view is set up and before the labels
		// are moved into it.
		scrollableContent = new GameObject("Scrollable Content").transform;
		scrollableContent.AddChildGameObjectToParentAtZero(transform);
		NavController.shareableScrollViewInterface.SetupScrollView(3, scrollViewPercentageHeight, this);
		if (SFEngineController.DeviceIsAppleTV())
		{
			NavController.shareableScrollViewInterface.ConstrainWidth();
		}
		// Setting parent keeps each label's world position; with the content at the controller's
		// origin, the layout is unchanged until scrolling moves it.
		for (int i = 0; i < addedTextGameObjects.Count; i++) 
		{
			addedTextGameObjects[i].transform.parent = scrollableContent;
		}

		// Auto-scroll starts 0.75 real seconds after loading unless input cancels it first.
		coroutineForEnableAutoScroll = StartCoroutine(co_EnableAutoScroll(0.75f));
		if (SFEngineController.DeviceIsAppleTV())
		{
			// Its renderers are switched off right after creation, so it is never seen but can
			// still be selected.
			hiddenLabel = AddSelectableLabel("Hidden", new Vector3(3f, 3f, 0f), PressedHiddenButton,
							SBTextAlignment.Center,
							1f, 1f, 0.5f, true, 1f);
             hiddenLabel.DisableAllRenderers();
		}
	}
    
    /// <summary>
    /// Pushes the developer view only when the content's local Y lies strictly inside a narrow
    /// window and the play/pause button is held at the moment of selection; otherwise it does
    /// nothing.
    /// </summary>
    void PressedHiddenButton(SF3DTextGameObject label)
    {
        // Only opens the developer view at a specific scroll position while play/pause is being clicked.
        if (scrollableContent.transform.localPosition.y > 3.898998f)
        {
            if (scrollableContent.transform.localPosition.y < 3.955506f)
            {
                bool distanceTest = true;
                bool previousInputTest = SFInputController.SharedInstance.TouchPadController().TouchPadPlayPauseButtonIsBeingClicked();
                bool angleTest = true;
                if (distanceTest && previousInputTest && angleTest)
                {
                    NavController.PushViewController<SBNavigationDeveloperViewController>(true);
                }
            }
        }
    }
	
	/// <summary>
	/// Waits the given delay in real seconds, then enables auto-scroll and stamps the start time
	/// used by the speed ramp.
	/// </summary>
	IEnumerator co_EnableAutoScroll(float delay)
	{
		yield return WaitForRealSeconds(delay);

		enableAutoScroll = true;
		
		autoScrollStartTime = SFTime.menuTime;
	}
	
	public override void Update ()
	{
		// Position the scrollable content.
		scrollableContent.transform.localPosition = new Vector3(0, scrollViewYScalar * NavController.shareableScrollViewInterface.ScrollViewNormalizedPosition().y, 0f);
		
		// Positions are taken in this controller's local space, so the thresholds below share
		// units with the content offset.
		for (int i = 0; i < addedTextGameObjects.Count; i++)
		{
			SF3DTextGameObject currentTextObject = addedTextGameObjects[i];
			
			Vector3 screenLocation = transform.LocalPositionInTransformForWorldPosition(currentTextObject.transform.position);
			
			// Manage when and which objects are active.
			currentTextObject.gameObject.SetActive(screenLocation.y < 4.610f && screenLocation.y > -6.940f);
			
			// Manage the effects of the text objects.
			if (currentTextObject.gameObject.activeSelf)
			{
				// hiddenPercent is 0 at a hidden edge and 1 once a line clears the fade band; a
				// top-half line at y 3.3 gives about 0.5, and a bottom-half line at -5.185 gives
				// 0.5.
				float hiddenTopLocation = 3.73f;
				float hiddenBottomLocation = -6f;
				
				bool onTopHalf = screenLocation.y > 0f;
				
				float hiddenPercent = onTopHalf ? Mathf.InverseLerp(hiddenTopLocation, 2.875f, screenLocation.y) :
																	Mathf.InverseLerp(hiddenBottomLocation, -4.37f, screenLocation.y);
				
				for (int j = 0; j < currentTextObject.LetterGameObjects.Count; j++)
				{
					// Letters reach full size once hiddenPercent hits 0.35, so only the outer part
					// of the band shrinks them; Z keeps its initial value so depth is preserved.
					Vector3 letterScaleVelocity = Mathf.InverseLerp(0f, 0.35f, hiddenPercent) * currentTextObject.LetterGameObjects[j].InitialLocalScale;
					letterScaleVelocity.z = currentTextObject.LetterGameObjects[j].InitialLocalScale.z;
					currentTextObject.LetterGameObjects[j].transform.localScale = letterScaleVelocity;
				}
				
				float directionFactor = onTopHalf ? 1 : -1;
				// The tilt is up to 75 degrees at the edge, positive on the top half and negative
				// below, and eases to flat; a hiddenPercent of 0.5 gives 37.5 degrees.
				currentTextObject.transform.localRotation = Quaternion.Euler(directionFactor * 75 * (1 - hiddenPercent), 0f, 0f);
			}
		}
        
        // On touch devices these come from the input position array; on Apple TV they come from
        // the touch pad, which also scrolls the view directly below.
        bool anyPositonsBegan, anyInputsEnded, thisFrameIsMoving;
        if (!SFEngineController.DeviceIsAppleTV())
        {
            anyPositonsBegan = SFInputController.SharedInstance.CurrentInputPositionArray().AnyPositionsAreInputState(SFInputPositionState.Began);
		    anyInputsEnded = SFInputController.SharedInstance.CurrentInputPositionArray().AnyPositionsAreInputState(SFInputPositionState.Ended);
            thisFrameIsMoving = SFInputController.SharedInstance.CurrentInputPositionArray().AnyPositionsAreInputState(SFInputPositionState.Moved);
        }
        else
        {
            anyPositonsBegan = SFInputController.SharedInstance.TouchPadController().touchPadTouchBegan;
            anyInputsEnded = SFInputController.SharedInstance.TouchPadController().touchPadTouchEnded;
            thisFrameIsMoving = SFInputController.SharedInstance.TouchPadController().touchPadTouchActive;
            
            if (anyPositonsBegan)
            {
                // The start position is stored so that the drag is applied as an offset from it.
                tvOSTouchPadOffset = NavController.shareableScrollViewInterface.ScrollViewNormalizedPosition().y;
            }
            else if (anyInputsEnded)
            {
                tvOSTouchPadOffset = 0f;
            }
            else if (thisFrameIsMoving && hiddenLabel != null && tvOSTouchPadOffset != 0f)
            {
                // The X angle is mapped from 0..360 to -180..180 and divided by 40; for example,
                // 350 degrees becomes -10, then -0.25, which raises normalized Y by 0.25 from the
                // start.
                float rotationOffset = hiddenLabel.transform.localRotation.eulerAngles.x;
                if (rotationOffset > 180f)
                {
                    rotationOffset -= 360f;
                }
                rotationOffset /= 40f;
                NavController.shareableScrollViewInterface.SetScrollViewNormalizedPosition(new Vector2(NavController.shareableScrollViewInterface.ScrollViewNormalizedPosition().x, 
                                                                                            tvOSTouchPadOffset - rotationOffset));
            }
        }
		
		if (anyPositonsBegan)
		{
			// A new touch cancels both a pending enable and an active auto-scroll.
			if (enableAutoScroll || coroutineForEnableAutoScroll != null)
			{
				 if (coroutineForEnableAutoScroll != null)
					StopCoroutine(coroutineForEnableAutoScroll);
				enableAutoScroll = false;
			}
		}
		else if (anyInputsEnded)
		{
			// Each release restarts the wait, so auto-scroll resumes two seconds after the last
			// release.
			if (coroutineForEnableAutoScroll != null)
				StopCoroutine(coroutineForEnableAutoScroll);
			enableAutoScroll = false;
			coroutineForEnableAutoScroll = StartCoroutine(co_EnableAutoScroll(2f));
		}
		else if (enableAutoScroll && !thisFrameIsMoving)
		{
			Vector2 scrollNormalizedPosition = NavController.shareableScrollViewInterface.ScrollViewNormalizedPosition();
			
			if (scrollNormalizedPosition.y < scrollViewPercentageHeight - 1)
			{
				// Speed ramps from 0 to 0.1 normalized units per second over half a second; at
				// 0.25 seconds the weight is 0.5.
				float autoScrollWeight = Mathf.Clamp01((SFTime.menuTime - autoScrollStartTime) * 2f);
				NavController.shareableScrollViewInterface.SetScrollViewNormalizedPosition(
						scrollNormalizedPosition + new Vector2(0, autoScrollWeight * 0.1f * SFTime.menuDeltaTime));
			}
		}
	}
	
	public override void ViewNavigationStateWillChange(SFNavigationViewControllerState viewState, bool animated) 
	{
		base.ViewNavigationStateWillChange(viewState, animated);
		
		if (viewState == SFNavigationViewControllerState.PushOut || viewState == SFNavigationViewControllerState.PopOut)
		{
			// Releases the shared scroll view so that another controller can set it up.
			NavController.shareableScrollViewInterface.DoneWithScrollView(this);
		}
	}
	
	public static string[] CreditsStringArray()
	{
        return (new string[] { "A Pixelgrove\nGame",
									"Lead Developer & Programmer\nAlex Sample", 
									"Music Composer\nJamie Example", 
									"Icon & Logo Design\nTaylor Placeholder (Pixel Artist)", 
									"Web Design\nJordan Demo",
									"Beta Testing\nSam Tester\nChris Tester\nPat Tester",
									"Built with Unity",
									"Special thanks to\nmy father, Robin Sample", 
									"And lastly, to\nmy incredibly patient wife,\nCasey Sample",
                                    });
	}
}
