/*
 * Implements a horizontal slider whose nub follows the pointer while it is pressed, or a touch pad
 * swipe while the slider is highlighted, and maps the nub's place on the bar to a value in a
 * configurable range. Each frame Update reads the input, sets a target nub position through
 * SetSliderPercentageValue, eases the nub toward it and stretches the fill bar from the bar's left
 * edge to the nub. The value is stored as a 0–1 fraction and converted to and from the range with
 * Lerp and InverseLerp. SetupCallback has to supply the camera before pointer drags work, and it
 * supplies the two callbacks that report live changes and finished changes.
 */
using UnityEngine;

// This class defines a UI slider that can be slide across to change a value.

public class SF3DUISlider : SF3DUIInputHighlightableResponder {
    Camera uiCamera;
    public GameObject nubGameObject;
    public GameObject barGameObject;
    public GameObject blueFillBarGameObject;
    public GameObject leftBarEnd;
    public GameObject rightBarEnd;

    bool isBeingTapped = false;
    SF3DUISliderUpdatedValue didChangeCallbackMethod;
    SF3DUISliderUpdatedValue didFinishChangingCallbackMethod;
    Vector3 targetNubPosition;

    float rangeStartValue = 0.0f;
    float rangeEndValue = 1.0f;
    /// <summary>
    /// Fraction along the bar, 0 at the left end and 1 at the right; CurrentValue maps it into the
    /// range.
    /// </summary>
    float currentPercentageValue;

    // Store this to prevent touch pad input from jumping after selection
    public float touchPadReferenceStartingValue { get; set; } 
    public SF3DTextGameObject optionalTitleLabel { get; set; }

    private void Awake() {
        // -1 marks that no touch pad drag is in progress, so the first active frame captures the
        // current value as the reference.
        touchPadReferenceStartingValue = -1.0f;
    }

    public override void Start () {
        base.Start();
        targetNubPosition = nubGameObject.transform.localPosition;

        MeshRenderer[] nubGameObjectRenderer = nubGameObject.GetComponentsInChildren<MeshRenderer>();

        if (nubGameObjectRenderer != null && nubGameObjectRenderer.Length > 0 && nubGameObjectRenderer[0] != null) {
			nubGameObjectRenderer[0].material.color = nubGameObjectRenderer[0].material.color;
		}

		if (SFInputController.SharedInstance.EnableSelectableNavigation() == true) {
			nubGameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.5f);
		}
	}

    private void Update() {
        UpdateTouchPadSelectionLogicForSlider();

		if (isBeingTapped) {
            // Without a camera the pointer cannot be mapped against the bar, so the component
            // disables itself, which also stops the nub easing and fill bar updates below.
            if (uiCamera == null) {
				Debug.LogWarning("uiCamera not set");
				this.enabled = false;
                return;
            }

            SFInputPositionArray inputPositionArray = SFInputController.SharedInstance.CurrentInputPositionArray();

            if (inputPositionArray != null && inputPositionArray.Count > 0) {
                Vector2 inputPoint = inputPositionArray.FirstInputPoint();

                // Both bar ends are projected to screen space so that the pointer's x can be
                // compared with them in the same pixel coordinates.
                Vector3 screenSpaceLeftEnd = uiCamera.WorldToScreenPoint(leftBarEnd.transform.position);
                Vector3 screenSpaceRightEnd = uiCamera.WorldToScreenPoint(rightBarEnd.transform.position);

                float percentageOfValue = SFMath.PercentageOfValueBetweenValues(inputPoint.x, screenSpaceLeftEnd.x, screenSpaceRightEnd.x, true);
                SetSliderPercentageValue(percentageOfValue, true, true);
            }
		}

		// The nub moves 35% of its remaining distance each frame, so animated changes ease in over
		// several frames at a rate tied to the frame rate.
		nubGameObject.transform.localPosition = Vector3.Lerp(nubGameObject.transform.localPosition, targetNubPosition, 0.35f);

        // The fill bar runs from just past the bar's left edge to the nub's current, not target,
        // position, so it follows the easing; e.g. bar scale 2 gives width 2.1 and start x -1.05,
        // and a nub at 0 gives fill length 1.05 centred at -0.525.
        float barWidth = barGameObject.transform.localScale.x+0.1f;

        Vector3 barStart = new Vector3((-barWidth/2.0f),0.0f,0);
        Vector3 barEnd = nubGameObject.transform.localPosition;

        blueFillBarGameObject.transform.localScale = new Vector3(Vector3.Distance(barStart, barEnd),0.11f,0.11f);
        blueFillBarGameObject.transform.localPosition = (barStart+barEnd)/2.0f;
	}

    void UpdateTouchPadSelectionLogicForSlider() {
        // Animate nub based on touch pad
        if (SFInputController.SharedInstance.EnableSelectableNavigation() && IsCurrentlySelected() && SFInputController.SharedInstance.TouchPadController().TouchPadTouchesAreActive()) {
            // The first active frame records the starting value; later frames offset from it
            // instead of from the moving current value.
            if (touchPadReferenceStartingValue < 0.0f) {
                touchPadReferenceStartingValue = CurrentValue();
            }
            else {
                // The offset is the cube of swipe x divided by 4, so small swipes move little and
                // the sign is kept; e.g. swipe x 2 adds 0.125 and swipe x -4 subtracts 1. The
                // finished callback is held back until the touches stop.
                SetSliderValue(touchPadReferenceStartingValue + Mathf.Pow(SFInputController.SharedInstance.TouchPadController().TouchPadCurrentSwipeVector().x/4f, 3f), false, true, true);
            }
        }
        else {
            // When touch pad control ends, the finished callback fires once with the final value
            // and the reference marker is reset.
            if (touchPadReferenceStartingValue >= 0.0f && didFinishChangingCallbackMethod != null) {
                didFinishChangingCallbackMethod(CurrentValue(), this);
            }
            touchPadReferenceStartingValue = -1.0f;
        }
    }

    public void SetupCallback(Camera cameraIn, SF3DUISliderUpdatedValue didChangeCallbackIn, SF3DUISliderUpdatedValue didFinishChangingCallbackIn = null) {
        uiCamera = cameraIn;
        didChangeCallbackMethod = didChangeCallbackIn;
        didFinishChangingCallbackMethod = didFinishChangingCallbackIn;
    }

    // Default is between 0 and 1 (inclusive).
    public void SetValueRange(float startValue, float endValue) {
        rangeStartValue = startValue;
        rangeEndValue = endValue;
        // The stored fraction is fed to InverseLerp as if it were a value in the new range; e.g. a
        // fraction of 0.5 with a new range of 0 to 10 becomes 0.05.
        currentPercentageValue = Mathf.InverseLerp(rangeStartValue, rangeEndValue, currentPercentageValue);
    }

    public float CurrentValue() {
        // Unity's Lerp clamps the fraction, so the result stays between the two range ends.
        return Mathf.Lerp(rangeStartValue, rangeEndValue, currentPercentageValue);
    }

    public void SetSliderValue(float newValue, bool animated, bool notifyDelegates = true, bool excludeFinishedDelegate = false) {
        // InverseLerp clamps to 0–1, so values outside the range pin the nub to an end; e.g. 15 in
        // the range 0 to 10 gives 1.
        SetSliderPercentageValue(Mathf.InverseLerp(rangeStartValue, rangeEndValue, newValue), animated, notifyDelegates);

        // The finished callback fires after the change callback unless it is excluded or
        // notification is off.
        if (excludeFinishedDelegate == false && didFinishChangingCallbackMethod != null && notifyDelegates) {
            didFinishChangingCallbackMethod(CurrentValue(), this);
        }
    }

    // input between 0.0f and 1.0f
    void SetSliderPercentageValue(float newValue, bool animated, bool notifyDelegate) {
        currentPercentageValue = newValue;

        // The nub travels within the bar's scale minus 0.55, centred on x = 0; e.g. a bar scale of
        // 3 gives 2.45, so fraction 0 puts the nub at x -1.225.
        float barWidth = barGameObject.transform.localScale.x-0.55f;
        targetNubPosition = Vector3.Lerp(new Vector3((-barWidth/2.0f),0.0f,0), new Vector3((barWidth/2.0f),0.0f,0), newValue);

        // A non-animated change jumps the nub at once; otherwise Update eases it toward the
        // target.
        if (animated == false) {
            nubGameObject.transform.localPosition = targetNubPosition;
        }

        if (didChangeCallbackMethod != null && notifyDelegate) {
            didChangeCallbackMethod(CurrentValue(), this);
        }
    }

	public float SliderBarWidth() {
		return barGameObject.transform.localScale.x;
	}

	public void ScaleSliderBarWidth(float scale) {
		barGameObject.transform.localScale = new Vector3(barGameObject.transform.localScale.x*scale, barGameObject.transform.localScale.y, barGameObject.transform.localScale.z);
	}

    #region SF3DUIInputResponder responses
    /// <summary>
    /// Replaces the base tap-shift animation; a press only starts pointer tracking in Update.
    /// </summary>
    public override void InputDidBegin(SFInputPosition inputPosition) {
        isBeingTapped = true;
    }

    public override void InputDidEnd(SFInputPosition inputPosition) {
        // Releasing stops tracking and reports the finished value, even if the pointer never
        // moved.
        isBeingTapped = false;

        if (didFinishChangingCallbackMethod != null) {
            didFinishChangingCallbackMethod(CurrentValue(), this);
        }
    }

    public override Quaternion RotationForSwipeDragVector(Vector2 swipeDragVector) {
        // Half the base class's tilt factors, so a slider tilts less under a swipe.
        return Quaternion.Euler(swipeDragVector.y * -7.5f, swipeDragVector.x * 6.0f, 0.0f);
    }
    #endregion
}
