using UnityEngine;
using System.Collections.Generic;

public sealed class SFInputController {
	
	private SFInputController(){}
	private static readonly SFInputController sharedInstance = new SFInputController();

	public SFLeapMotionInterface LeapMotionInterface {get; private set;}
	public SFPositionInputDelegate PositionInputDelegate {get; set;}
	public SFKeyboardInputDelegate KeyboardInputDelegate {get; set;}
	public SFKeyboardConsoleDebugStringDelegate ConsoleDebugDelgate {get; private set;}
	
	public static SFInputController SharedInstance {
		get { return sharedInstance; }
	}

	private SFTiltInputController tiltInputController;
	private SFTouchPadInputController touchPadController;
	
	private SFInputPositionArray positionInputActiveArray = new SFInputPositionArray();
	private int lastTiltSensorPollFrame = -999;

	private KeyCode consoleStartKeyCode;
	private KeyCode consoleEndKeyCode;
	private SFRectSides consoleTapActivateArea;

	private bool watchingConsoleInputString;
	private string consoleStringInProgress;

	private List<KeyCode> keyboardDelegateKeyCodes;

	private bool touchInputHasOccurred;
	private string previousTouchInputDebugString;
	
	private bool[]   touchInputIdsHaveBegun         = new bool[10];
	private Vector2[] touchInputIdsHaveBegunPositions = new Vector2[10]; // Necessary because IDs are re-used by the OS! -- it doesn't handle all combinations of begin/move/end very well...
	
	
	
	public void Start() {
	// Starting controllers
		SFTiltInputController.EnableSensorIfAvailable();
	}

	public void Update () {
		
		CheckKeyboardInput();
		
		ResetPositionInputArrays();
		
		// On Apple TV, you can't interact with it directly! So don't check for touches
		if (SFEngineController.DeviceIsAppleTV())
		{ 
		} else {
			
			CheckForTouchInput();
		}
		
		
		// if the platform supports it AND if the Tilt Sensor has been recently polled
		if (TiltModeIsSupported && TiltSensorHasBeenRecentlyPolled()) {
			UpdateTiltInput();
		}

		CheckForMouseInput();
		
		if (EnableSelectableNavigation())
		{ 
			if (touchPadController != null) {
				touchPadController.Update();
			}
		}
		else 
		{	// this should go at the end of things after th delegates have been updated
			// and if there's an InputResponder that was originated inside its own collider and
			// ended outside of the collider, DO NOT SEND A 'InputPositionEnded'
			// TO this responer, or it will BREAK (very possibily not... very subtle)


			DispatchPositionalInputToDelegates();
			
			// You have to raycasts for a 3D object AFTER the Menu Focus controller has updated its focused item,
			// because you might have hit a 3D object that jumps in front of the Menu Focus item because
			// it's being focused (enlarged).
			CheckTappableAreas();
		}

		UpdateConsoleDebugger();
		
		
		if (SFEngineController.UnityIsPro())
		{	// can't do this in the free version, MonoDevelop gets UPSET
			UpdateExternalInput();
		}
	}

	public bool EnableSelectableNavigation(){
		return SFEngineController.DeviceIsAppleTV();
	}

	private void ResetPositionInputArrays() {
		// Clears the "current" positionInputActiveArray
		positionInputActiveArray.RemoveAllPositions();
	}
	
	void CheckForTouchInput() {
		// Touch Input - Unity 4 will do trackpad and iOS devices, AppleTV works via trackpad touches
		
		// Collect all touch input into input manager
		if (!touchInputHasOccurred && Input.touchCount > 0) { // detect first touch event
			touchInputHasOccurred = true; // if touch input has occurred, use touch input and ignore mouse input (because iOS emulation in editor emulates touch events through mouse input)
		}
		for (int i = 0; i < Input.touchCount; i++) { 
			Touch touchIn = Input.GetTouch(i);
			if (touchIn.fingerId < 0 || touchIn.fingerId >= touchInputIdsHaveBegun.Length) {
				SFDebug.Assert(false, "touch.fingerId out of range");
				continue;
			} else {
				if (touchIn.phase == TouchPhase.Began) {
					if (touchInputIdsHaveBegun[touchIn.fingerId]) {
						SFDebug.LogOnScreen("TOUCH --- !!! Got a began, but never ended !!!");
					}
					positionInputActiveArray.AddPosition(new SFTouch(touchIn));
					touchInputIdsHaveBegun[touchIn.fingerId] = true;
					touchInputIdsHaveBegunPositions[touchIn.fingerId] = touchIn.position;
				} else if (touchIn.phase == TouchPhase.Moved || touchIn.phase == TouchPhase.Stationary) {
					// MOVED OR STATIONARY
					if (touchInputIdsHaveBegun[touchIn.fingerId]) {
						positionInputActiveArray.AddPosition(new SFTouch(touchIn));
						touchInputIdsHaveBegun[touchIn.fingerId] = true;
						touchInputIdsHaveBegunPositions[touchIn.fingerId] = touchIn.position;
					} else {
						// make sure that there's always a Began for everything, so the UI event system will work
						positionInputActiveArray.AddPosition(new SFTouch(TouchPhase.Began, touchIn.position, touchIn.fingerId));
						touchInputIdsHaveBegun[touchIn.fingerId] = true;
						touchInputIdsHaveBegunPositions[touchIn.fingerId] = touchIn.position;
					}
				} else if (touchIn.phase == TouchPhase.Ended || touchIn.phase == TouchPhase.Canceled)  {
					// ENDED OR CANCELLED
					if (touchInputIdsHaveBegun[touchIn.fingerId]) {
						positionInputActiveArray.AddPosition(new SFTouch(touchIn));
						touchInputIdsHaveBegun[touchIn.fingerId] = false;
						touchInputIdsHaveBegunPositions[touchIn.fingerId] = touchIn.position;
					} else {
						// can't add an END TOUCH event if there was never a BEGAN event! wr.
						SFDebug.LogOnScreenCounted("TOUCH --- !! Ignoring Touch Ended because it didn't begin...");
					}
				}
			}
		}

		// Sanitation Phase, make sure all touches that have begun but missing either a move or an end
		// have a "phantom" End event, so that the InputPositionArray will be consitent
		// and UI element will be able to accept open touch events
		// This will generate up to 10 "fake" End events a frame!
		
		for (int i = 0; i < touchInputIdsHaveBegun.Length; i++) {
			if (touchInputIdsHaveBegun[i] == true) {
				SFInputPosition pos = positionInputActiveArray.FirstInputPositionForId(i);
				if (pos == null) {
					positionInputActiveArray.AddPosition(new SFTouch(TouchPhase.Ended,touchInputIdsHaveBegunPositions[i],i));
					touchInputIdsHaveBegun[i] = false;
				}
			}
		}
	}
	
	private void CheckForMouseInput() {
		
		// Check for mouse input - for Unity 3.X and 4 platforms w/ mouse (i.e., desktop, web players, and editor updates)
		if (touchInputHasOccurred)
		{
			return;
		}
		if (Input.GetMouseButton(0) || Input.GetMouseButtonUp(0) || Input.GetKey(KeyCode.C))
		{	// get the top most bit to see if the button has been pressed
			Vector3 mousePosition = Input.mousePosition; // This is in screen coordinates
			Vector2 mouse2dPosition = new Vector2(mousePosition.x,mousePosition.y);
			SFInputPositionState mouseState = SFInputPositionState.None;
			if (Input.GetMouseButtonDown(0))
			{
				mouseState = SFInputPositionState.Began;
			} else
			if (Input.GetMouseButtonUp(0))
			{
				mouseState = SFInputPositionState.Ended;
			} else if (Input.GetAxis("Mouse X") != 0.0f || Input.GetAxis("Mouse Y") != 0.0f) {
				mouseState = SFInputPositionState.Moved;
			}
			else {
				// this does happen if you touch, release it, and then come back
				// in a single movment...
				mouseState = SFInputPositionState.Moved; // Just a moving mouse
			}
			positionInputActiveArray.AddPosition(new SFMousePosition(mouse2dPosition,mouseState));
		}
	}

	private void DispatchPositionalInputToDelegates() {
		// Dispatch To Previously registerd Delegates
		if (PositionInputDelegate != null) {
			// Tell the delegates about it
			PositionInputDelegate.PositionInputActive(positionInputActiveArray);
		}
		
	}

	private void CheckKeyboardInput() {
		
		if (KeyboardInputDelegate != null && keyboardDelegateKeyCodes != null)
		{
			for (int i=0;i<keyboardDelegateKeyCodes.Count;i++)
			{
				KeyCode kCode = keyboardDelegateKeyCodes[i];
				
				if (Input.GetKeyDown(kCode)) {
					KeyboardInputDelegate.KeyboardInputBegan(kCode);
					KeyboardInputDelegate.KeyboardInputActive(kCode);
				} else if (Input.GetKeyUp(kCode)) {
					KeyboardInputDelegate.KeyboardInputActive(kCode);
					KeyboardInputDelegate.KeyboardInputEnded(kCode);
				} else if (Input.GetKey(kCode)) {
					KeyboardInputDelegate.KeyboardInputActive(kCode);
				}
			}
		}
	}
	
	private void UpdateExternalInput() {
	}

	public SFInputPositionArray CurrentInputPositionArray() {
		return positionInputActiveArray;
	}

	public Vector3 MenuFocusMoveDirection() {
		if (Input.GetKeyDown(KeyCode.UpArrow)) {
			return Vector3.up;
		} else if (Input.GetKeyDown(KeyCode.DownArrow)) {
			return Vector3.down;
		}
		return Vector3.zero;
	}
	
	public bool MenuFocusItemShouldBecomePressed() {
		return Input.GetKeyDown(KeyCode.Return);
	}

	public bool MenuFocusItemShouldActivate() {
		return Input.GetKeyUp (KeyCode.Return);
	}

	
	// Tilt Mode
	public bool TiltModeIsSupported {
		get { return SFTiltInputController.TiltSensorIsAvailable; }
	}

	public void DoDebugLogic() {
	}
	
	private void UpdateTiltInput() {
		if (tiltInputController == null) {
			tiltInputController = new SFTiltInputController();
		}
		tiltInputController.Update();
	}

	private bool TiltSensorHasBeenRecentlyPolled() {
		return ((Time.frameCount - lastTiltSensorPollFrame) < 2);
	}

	public bool TiltSensorNeedsToBeRecentered() {
		return (TiltSensorHasBeenRecentlyPolled() && (tiltInputController != null ? tiltInputController.NeedsToBeRecentered() : false));
	}

	public void RecenterTiltSensor() {
		if (tiltInputController != null) 
			tiltInputController.RecenterSensor();
	}

	public float SmoothedTiltValue() {
		bool shouldRecenter = !TiltSensorHasBeenRecentlyPolled();

		lastTiltSensorPollFrame = Time.frameCount;
		if (tiltInputController != null) {
			if (shouldRecenter == true) {
				tiltInputController.RecenterSensor();
			}
			return tiltInputController.LeftRightTiltSensorPercentageValue();
		} else {
			return 0.0f;
		}
	}
	
	// MOUSE INPUT RESPONDERS / Raycasting stuff
	
	private SFInputRaycastingController inputRaycasterForUICam;
	private SFInputRaycastingController inputRaycasterForMainCam;

	private List<SFInputRaycastingController> inputRaycastControllers = new List<SFInputRaycastingController>();
	
	public void AddResponderCamera(Camera responderCameraIn, SBUnityLayers raycastLayer) {
		if (responderCameraIn == null) {
			SFDebug.LogError("cam null");
			return;
		}
		
		SFInputRaycastingController c = new SFInputRaycastingController(responderCameraIn, raycastLayer);
		
		if (raycastLayer == SBUnityLayers.UserInterface3D) {
			inputRaycasterForUICam = c;
		} else if (raycastLayer == SBUnityLayers.UserInterface3DMainCam) {
			inputRaycasterForMainCam = c;
		}
		
		inputRaycastControllers.Add(c);
	}

	public void AddUICamInputResponder(SF3DUIInputResponder newInputResponder, DidSelectInputResponder responderMethod) {
		if (SFDebug.Assert(this.inputRaycasterForUICam != null,"this.inputRaycasterForUICam == null")) {
			this.inputRaycasterForUICam.AddInputResponder(newInputResponder,responderMethod);
		} 
	}

	public void AddMainCamInputResponder(SF3DUIInputResponder newInputResponder, DidSelectInputResponder responderMethod) {
		if (SFDebug.Assert(this.inputRaycasterForMainCam != null,"this.inputRaycasterForUICam == null")) {
			this.inputRaycasterForMainCam.AddInputResponder(newInputResponder,responderMethod);
		} 
	}

	public void AddInputResponder(SF3DUIInputResponder newInputResponder, DidSelectInputResponder responderMethod, SBUnityLayers raycastLayer) {
		foreach (SFInputRaycastingController c in inputRaycastControllers) {
			if (c.RaycastLayer == raycastLayer) {
				c.AddInputResponder(newInputResponder, responderMethod);
				return;
			}
		}
		SFDebug.LogWarning("Couldn't find raycaster for layer " + raycastLayer, null);
	}
	
	private bool shouldHoldColliderInputInSuspension;
	private SF3DUIInputResponder suspendedInputResponder;

	public void BeginHoldingColliderInputInSuspension() {
		Debug.Log("Holding Collider Input In Suspension");
		if (this.shouldHoldColliderInputInSuspension) {
			Debug.LogError("BeginHoldingColliderInputInSuspension called when already suspending");
		}
		this.shouldHoldColliderInputInSuspension = true;
	}
	
	public void StopHoldingColliderInputInSuspension() {
		Debug.Log("Ending Holding Collider Input In Suspension");
		if (!shouldHoldColliderInputInSuspension) {
			Debug.LogError("StopHoldingColliderInputInSuspension called when already not suspending");
		}
		
		if (suspendedInputResponder != null) {
			if (suspendedInputResponder.DidSelectResponderMethod != null) {
				suspendedInputResponder.DidSelectResponderMethod(suspendedInputResponder);
			}
			suspendedInputResponder = null;
		}
		
		this.shouldHoldColliderInputInSuspension = false;
	}
	
	public void ExecuteInputResponder(SF3DUIInputResponder inputResponder) {
		if (this.shouldHoldColliderInputInSuspension == false) {
			inputResponder.DidSelectResponderMethod(inputResponder);
		} else {
			this.suspendedInputResponder = inputResponder;
		}
	}
	
	private bool shouldPreventColliderInput;
	
	public void BeginPreventingColliderInput() {
		if (this.shouldPreventColliderInput) {
			Debug.LogError("BeginPreventingColliderInput called when already preventing");
		}
		this.shouldPreventColliderInput = true;
	}
	
	public void StopPreventingColliderInput() {
		if (!shouldPreventColliderInput) {
			Debug.LogError("StopPreventingColliderInput called when already not preventing");
		}
		this.shouldPreventColliderInput = false;
	}
	
	public bool IsPreventingColliderInput() {
		return this.shouldPreventColliderInput;
	}
	
	public void CancelAllInput() {
		foreach (SFInputRaycastingController c in inputRaycastControllers) {
			c.CancelAllInput();
		}
	}

	private void CheckTappableAreas() {
		
		if (shouldPreventColliderInput) return;
		
		for (int i=0;i<inputRaycastControllers.Count;i++) {
			inputRaycastControllers[i].CheckTappableAreas(positionInputActiveArray);
		}
	}
	
	// KEYBOARD STUFF
	
	public void AddKeyCodesToKeyboardDelegate(KeyCode[] keycodes) {
		foreach (KeyCode kc in keycodes) {
			if (keyboardDelegateKeyCodes != null && keyboardDelegateKeyCodes.Contains(kc)) {
				Debug.LogWarning("Keyboard already contains keycode: " + kc);
			} else {
				AddKeyCodeToKeyboardDelegate(kc);
			}
		}
	}
	
	public void AddKeyCodeToKeyboardDelegate(KeyCode keycode) {
		if (keyboardDelegateKeyCodes == null) keyboardDelegateKeyCodes = new List<KeyCode>();
		keyboardDelegateKeyCodes.Add(keycode);
	}
	
	public bool KeyCodeIsBeingPressed(KeyCode keycode) {
		return Input.GetKey(keycode);
	}

	public SFTouchPadInputController TouchPadController() {
		if (touchPadController == null) {
			touchPadController = new SFTouchPadInputController();
		}
		return touchPadController;
	}

	public void NavigationViewControllerDidBecomeActive(SFInputSelectableItemsController navView) {
		if (EnableSelectableNavigation()) {
			TouchPadController().NavigationViewControllerDidBecomeActive(navView);
		}
	}
	
	public void NavigationViewControllerDidUpdateOrChangeButtons(SFInputSelectableItemsController navView) {
		if (EnableSelectableNavigation()) {
			TouchPadController().NavigationViewControllerDidBecomeActive(navView);
		}
	}
	
	public void SetDebugConsoleObserver(SFKeyboardConsoleDebugStringDelegate consoleDelegate, KeyCode startKeyCode, SFRectSides tapArea) {
		ConsoleDebugDelgate = consoleDelegate;
		this.consoleStartKeyCode = startKeyCode;
		this.consoleTapActivateArea = tapArea;
	}
	
	void UpdateConsoleDebugger() {
		if (ConsoleDebugDelgate != null) {
			SFInputPosition startCheck = positionInputActiveArray.PositionWithinPercentageSides(consoleTapActivateArea);
			if (Input.GetKeyDown(consoleStartKeyCode) 
			    || (startCheck != null && startCheck.InputState() == SFInputPositionState.Began))
			{
				if (startCheck == null || inputRaycasterForUICam.ContainsAHitForInputPosition(startCheck) == false) {
					watchingConsoleInputString = !watchingConsoleInputString;
					ConsoleDebugDelgate.ShowConsoleUI();
				}
			}
		}
	}

}
