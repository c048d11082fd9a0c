using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
using System.Globalization;

// This class is an abstract class that has default methods for running a certain method when it receives input.
// It should be attached to a gameObject that has a collider on it.
// This gameObject should be placed to be correctly lined up to recieve input relative to the UI,
// and any telegraphing animations for the user to see as they interact with your UI object should happen to another/this
// gameObject and should not alter the position that the collider resides in.
// Examples of UI logic that could be added to this class would be if you want to create
// a swipe-able/drag-able UI interaction, or if you want to define a quickly tappable 3D object.

public class SF3DUIInputResponder : SFUnityMonoBehaviour {
    public DidSelectInputResponder DidSelectResponderMethod;
    public Vector3 buttonTapPositionShiftIfNotOverridden = new Vector3 (0.0f, 0.0f, 1.0f);

    List<SF3DUIInputResponder> directNavigationPreventedInputResponders;

    public float lastSelectionTime { get; private set; }

    Transform transformSetForButtonTapResponse;
    Tweener currentOnInputTweener;

    Vector3 startingLocalScale = Vector3.zero;

    const float kSelectedScale = 1.35f;
    const float kNonSelectedScale = 0.9f;
    float lastSelectedHighlightPercentage;

    bool haveSetStartingLocalRotation = false;
    protected Quaternion startingLocalRotation;

    #region Primary Input
    // This method needs to be called to allow your UI element to respond to input.
    // First, use the SFInputController GraphicsRaycaster to check for raytraceHits
    // on gameObjects that have a SF3DUIInputResponder attached to them.
    // inputPosition is the first SFInputPosition in the SFInputPositionArray,
    // correctly lined up inside the UI layer coordinate space.
    public void InputPositionBegan(SFInputPosition inputPosition) {
        InputDidBegin(inputPosition);
    }

    public void InputPositionEnded(SFInputPosition inputPosition) {
        InputDidEnd(inputPosition);

        if (DidSelectResponderMethod != null) {
            SFInputController.SharedInstance.ExecuteInputResponder(this);
        }
    }

    public void InputPositionEndedOutsideOfCollider() {
        InputDidEnd(new SFInputPositionNull()); // HACK: To still fire selection state for non-multitouch devices (iPad/AppleTV)
    }

    public virtual Vector3 MenuFocusSize() {
        return Vector3.one;
    }

    public virtual bool IsAnimatingOut() {
        return false;
    }

    public void EnableResponder() {
        if (GetComponent<Collider>() != null) {
            GetComponent<Collider>().enabled = true;
        }
    }

    public void DisableResponder() {
        if (GetComponent<Collider>() != null) {
            GetComponent<Collider>().enabled = false;
        }
    }

    public bool ResponderIsEnabled() {
        return GetComponent<Collider>() != null && GetComponent<Collider>().enabled;
    }

    public bool IsSetupToRespondToInput() {
        return GetComponent<Collider>() != null;
    }

    [ContextMenu("Print NavView UI Position")]
    protected void PrintNavViewUIPosition() {
        string returnString = string.Empty;
        returnString += "UI Relative Position: ";
        returnString += StringForUIRelativePosition();
        SFDebug.Log(returnString);
    }

    public Vector3 UIRelativePosition() {
        return SFNavigationController.RelativePositionForLocalPosition(this.transform.localPosition);
    }

    public string StringForUIRelativePosition() {
        Vector3 pos = this.UIRelativePosition();
        return "new Vector3(" + pos.x.ToString(CultureInfo.InvariantCulture) + "f, " + pos.y.ToString(CultureInfo.InvariantCulture) + "f, " + pos.z.ToString(CultureInfo.InvariantCulture) + "f)";
    }
    #endregion

    #region Secondary Input (implement this for animations)
    public virtual float ButtonTapResponseDuration() {
        return 0.065f;
    }

    public virtual Vector3 ButtonTapPositionShift() {
        // Negative will slide things off screen if not at start of NavView.
        return buttonTapPositionShiftIfNotOverridden;
    }

    public void SetTransformForButtonTapResponse(Transform transformIn) {
        transformSetForButtonTapResponse = transformIn;
    }

    public virtual Transform TransformForButtonTapResponse() {
        return transformSetForButtonTapResponse;
    }
    #endregion

    #region Tertiary Input (Don't touch these methods!)
    public virtual void InputDidBegin(SFInputPosition inputPosition) {
        PerformInputBeganAnimation();
    }

    public virtual void InputDidEnd(SFInputPosition inputPosition) {
        PerformInputEndedAnimation();
    }

    public void PerformInputBeganAnimation() {
        if (TransformForButtonTapResponse() == null) {
            return;
        }

        if (currentOnInputTweener != null) {
            currentOnInputTweener.Kill();
        }
        currentOnInputTweener = HOTween.To(TransformForButtonTapResponse(), ButtonTapResponseDuration(), new TweenParms().Prop("localPosition", ButtonTapPositionShift()).Ease(EaseType.EaseOutSine).UpdateType(UpdateType.TimeScaleIndependentUpdate));
    }

    public void PerformInputEndedAnimation() {
        if (TransformForButtonTapResponse() == null) {
            return;
        }

        if (currentOnInputTweener != null) {
            currentOnInputTweener.Kill();
        }
        currentOnInputTweener = HOTween.To(TransformForButtonTapResponse(), ButtonTapResponseDuration(), new TweenParms().Prop("localPosition", Vector3.zero).Ease(EaseType.EaseOutSine).UpdateType(UpdateType.TimeScaleIndependentUpdate));
    }

    public virtual float SelectedTransformScalar() {
        return kSelectedScale;
    }

    public virtual float NonSelectedTransformScalar() {
        return kNonSelectedScale;
    }

    public virtual bool ShouldDehighlightOnFocusLoss() {
        return false;
    }

    public virtual void SetSelectedHighlightPercentage(float selectedHighlightPercentage) {
        lastSelectedHighlightPercentage = selectedHighlightPercentage;
    }

    public bool IsCurrentlySelected() {
        return lastSelectedHighlightPercentage > 0.5f;
    }

    public float CurrentSelectionPercentage() {
        return lastSelectedHighlightPercentage;
    }

    public void DehighlightSelectedState() {
        SetSelectedHighlightPercentage(0.0f);
    }

    public virtual Vector2 UIFlatPosition() {
        return new Vector2(this.transform.localPosition.x, this.transform.localPosition.y);
    }

    public void PreventDirectNavigationToInputResponder(SF3DUIInputResponder otherInputResponder) {
        if (directNavigationPreventedInputResponders == null) {
            directNavigationPreventedInputResponders = new List<SF3DUIInputResponder>();
        }
        directNavigationPreventedInputResponders.Add(otherInputResponder);
    }

    public bool CanNavigateDirectlyToInputResponder(SF3DUIInputResponder otherInputResponder) {
        if (directNavigationPreventedInputResponders == null) {
            return true;
        }
        return !directNavigationPreventedInputResponders.Contains(otherInputResponder);
    }

    public virtual Vector3 StartingLocalScale() {
        if (startingLocalScale == Vector3.zero) {
            startingLocalScale = transform.localScale;
        }
        return startingLocalScale;
    }

    public virtual Quaternion StartingLocationRotation() {
        if (haveSetStartingLocalRotation  == false) {
            haveSetStartingLocalRotation = true;
            startingLocalRotation = transform.localRotation;
        }

        return startingLocalRotation;
    }

    public virtual Transform TransformForSelectionRotation() {
        return transform;
    }

    public virtual Transform TransformForSelectionScaling() {
        return transform;
    }

    public virtual Quaternion RotationForSwipeDragVector(Vector2 swipeDragVector) {
        return Quaternion.Euler(swipeDragVector.y * -15.0f, swipeDragVector.x * 12.0f, 0.0f);
    }

    public void MarkAsNextFirstResponder(float timeOffset = 0) {
        lastSelectionTime = SFTime.menuTime + timeOffset;
    }
    #endregion
}
