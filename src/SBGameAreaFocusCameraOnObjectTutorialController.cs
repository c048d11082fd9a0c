using System.Collections;
using UnityEngine;

/// <summary>
/// Drives a camera close-up tutorial through numbered phases. Phase 0 records the camera's local
/// pose, stops the camera controller and eases the camera to the focus pose over one second. Phases
/// 1 and up each show one text with a continue button. The phase after the last text hides the
/// text, schedules the return animation 0.2 seconds later and marks the tutorial completed. When
/// the return animation ends, camera control is given back and FocusTutorialDidFinish runs.
/// </summary>
public class SBGameAreaFocusCameraOnObjectTutorialController : SBGameAreaSpecificTutorialLogicController {
    enum SBCameraFocusState {
        None,
        AnimatingToFocus,       // in between
        LockedOnFocus,          // locked onto the camera focus position
        AnimatingFromFocus,     // moving out of
    }

    /// <summary>
    /// Captured in BeginCameraFocusAnimation and used as the percentage-0 end of both animations,
    /// so the camera returns exactly where it started.
    /// </summary>
    Vector3     cameraOriginatingPosition = Vector3.zero;
    Quaternion  cameraOriginatingRotation = Quaternion.identity;
        
    Quaternion  cameraFocusToRotation = Quaternion.identity;

    /// <summary>
    /// Stays null until BeginCameraFocusAnimation runs; FocusToPositionForCamera reads it, so that
    /// method is only valid after phase 0.
    /// </summary>
    Transform   cameraTransform = null;

    GameObject  textPresentationGameObject = null;

	string[]	tutorialTextsArray = null;

    SBCameraFocusState      focusState = SBCameraFocusState.None;

	public SBGameAreaFocusCameraOnObjectTutorialController( SBGameAreaTutorialController tutController, SBGameAreaController gameAreaControllerIn, params string[] tutorialTexts ) : base( tutController, gameAreaControllerIn ) {
		tutorialTextsArray = tutorialTexts;
	}

    /// <summary>
    /// Override points: the final camera position is focus point plus offset plus a shift measured
    /// along the camera's own axes.
    /// </summary>
    protected virtual Vector3 PositionToFocusOn() { return( Vector3.zero ); }
    protected virtual Vector3 PositionOffsetForFocusOn() { return( new Vector3( 2.054693f, 3.103765f, -1f ) ); }
    protected virtual Quaternion RotationForFocusOn() { return( Quaternion.Euler( 43.53453f, 295.4357f, 0 ) ); }
    protected virtual Vector3 PositionShiftForFocusOn() { return( Vector3.zero ); }

    protected virtual void FocusTutorialDidFinish() { }
    
    /// <summary>
    /// Must run before any text phase, since it creates the text anchor object and caches the
    /// camera transform. The pose is read before the camera controller is disengaged.
    /// </summary>
    protected void BeginCameraFocusAnimation() {
        focusState = SBCameraFocusState.AnimatingToFocus;

        textPresentationGameObject = new GameObject( "Focus Tutorial Text" );
        textPresentationGameObject.transform.parent = TutorialTransform();

        cameraTransform = gameAreaController.CameraController.CameraController.transform;

        cameraOriginatingPosition = cameraTransform.localPosition;
        cameraOriginatingRotation = cameraTransform.localRotation;

        gameAreaController.CameraController.StopMovementUpdatesAndDisengage();
        
        AddAnimatedValue( new SFAnimatedValueDelegated( 0, 1.0f, 1.0f, SBEaseType.EaseInOutSine, SFTimeType.Real, SetCameraFocusMovementToPercentage ).AddEndDelegate( DidEndCameraFocusToAnimation ) );
    }

    protected void EndCameraFocusAnimation() {
        focusState = SBCameraFocusState.AnimatingFromFocus;
        AddAnimatedValue( new SFAnimatedValueDelegated( 1.0f, 0, 1.0f, SBEaseType.EaseInOutSine, SFTimeType.Real, SetCameraFocusMovementToPercentage ).AddEndDelegate( DidEndCameraFocusFromAnimation ) );
    }

	/// <summary>
	/// 0 gives the saved pose and 1 the focus pose. The target is recomputed on every call, because
	/// the shift depends on the camera's current axes, which keep turning during the slerp.
	/// </summary>
	void SetCameraFocusMovementToPercentage( float percentage ) {
        cameraTransform.localPosition = Vector3.Lerp( cameraOriginatingPosition, FocusToPositionForCamera(), percentage );
        cameraTransform.localRotation = Quaternion.Slerp( cameraOriginatingRotation, RotationForFocusOn(), percentage );
	}
    
    /// <summary>
    /// PresentNextTutorial moves on to phase 1, the first text.
    /// </summary>
    void DidEndCameraFocusToAnimation() {
        focusState = SBCameraFocusState.LockedOnFocus;
        PresentNextTutorial();
    }

    /// <summary>
    /// The camera controller is re-engaged before the subclass hook, so the hook runs with normal
    /// camera control back.
    /// </summary>
    void DidEndCameraFocusFromAnimation() {
        focusState = SBCameraFocusState.None;

        gameAreaController.CameraController.RestoreMovementUpdatesAndReengage();

        FocusTutorialDidFinish();
    }

    /// <summary>
    /// Example: with the default offset, a focus point of zero and a shift of (0,-0.5,0), the
    /// result is (2.054693, 3.103765, -1) minus half of cameraTransform.up.
    /// </summary>
    Vector3 FocusToPositionForCamera() {
        Vector3 positionShift = PositionShiftForFocusOn();
        return PositionToFocusOn() + PositionOffsetForFocusOn() + ( cameraTransform.right * positionShift.x ) + ( cameraTransform.up * positionShift.y ) + ( cameraTransform.forward * positionShift.z );
    }

    /// <summary>
    /// The text anchor follows the focus pose while approaching and while locked. While locked, the
    /// camera is also re-pinned every frame, so it tracks a focus point that moves.
    /// </summary>
    public override void LateUpdate() {
       if( textPresentationGameObject != null ) {
            if( focusState == SBCameraFocusState.LockedOnFocus || focusState == SBCameraFocusState.AnimatingToFocus ) {
                textPresentationGameObject.transform.localPosition = FocusToPositionForCamera();
                textPresentationGameObject.transform.localRotation = RotationForFocusOn();
            }
        }

        if( focusState == SBCameraFocusState.LockedOnFocus ) {
            cameraTransform.localPosition = FocusToPositionForCamera();
            cameraTransform.localRotation = RotationForFocusOn();
        }   
    }

    override protected IEnumerator _PresentTutorial( int phaseNum ) {

        if( phaseNum == 0 ) {
            BeginCameraFocusAnimation();
        } else {
            // Phase k shows text k-1, so phase 1 shows the first text.
            int textIndex = phaseNum - 1;
            PresentTutorialForTextIndex( textIndex );
        }

        if( phaseNum == -1 ) {
            yield return SFTimeController.WaitForSeconds( 0.0f, true );
        }
    }

    /// <summary>
    /// With two texts, indexes 0 and 1 show text and index 2 ends the focus, which is phase 3.
    /// </summary>
    protected void PresentTutorialForTextIndex( int textIndex ) {
        if( textIndex < tutorialTextsArray.Length ) {
            PresentFocusTutorialText( tutorialTextsArray[ textIndex ] );
        } else {
            DismissFocusTutorialText();
            SFTimeController.SharedInstance.AddTimerEventCallback( EndCameraFocusAnimation, gameAreaController, 0.2f, SFTimeType.Real );
            MarkTutorialAsCompleted();
        }
    }

    protected void PresentFocusTutorialText( string focusTutorialText ) {
        // Both the text and the button are parented to the anchor that LateUpdate keeps at the
        // focus pose.
        PresentTutorialText( focusTutorialText, 0.65f, textPresentationGameObject );
        ShowContinueButton( 0.0f, 0.65f, textPresentationGameObject, null );
    }

    protected void DismissFocusTutorialText() {
        HideCurrentTutorialText();
        HideContinueButton();
    }

    /// <summary>
    /// Phase 0 animates, phases 1 to n show text and phase n+1 ends the focus, so n+2 is the first
    /// phase after it. With two texts it is 4.
    /// </summary>
    protected int PhaseNumberForPostIntroText() {
        return( tutorialTextsArray.Length + 2 );
    }

    public override void DidPressContinueButton() {
        PresentNextTutorial();
    }
}
