/*
 * Shows a timed tutorial that tells the player to tap a screen area to speed up between areas,
 * pulses a gradient quad over that area, and then removes itself. BeginWithMainCamera starts the
 * BeginTutorialLogic coroutine, which builds the text and quad and then runs up to four fade
 * pulses. It finishes through WrapUpTutorial, which animates everything out and calls
 * RemoveTutorial. Each frame, Update advances the shared fader value to recolour the quad and
 * watches for a touch inside the speed-up bounds; a touch sets hasPressedSpeedUpArea, which ends
 * the pulse loop early. Start also schedules RemoveTutorial after a 12.0 delay, so cleanup can
 * come from that timer as well.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class SBSpeedUpBetweenLevelsTutorialController : SFUnityMonoBehaviour
{
    SF3DTextGameObject skipButton;
    SF3DTextGameObject mainText;

    SFVertexGradientColorController speedUpTouchAreaQuad;
    Color[] fullColors;
    Color[] transparentColors;
    Color[] fullSiriRemoteColors;
    SFIndependentScalableTimeValue independantTouchAreaFaderValue;

    bool showSkipButton;
    bool hasPressedSpeedUpArea;

    void Start()
    {
        // RemoveTutorial checks each field for null, so it can run from this timer even if the
        // tutorial was never begun.
        PerformMethodAfterDelay(new SFUnityNoParameterMethod(RemoveTutorial), 12.0f, false);

        // The field already defaults to false. While it stays false, the skip button is never
        // created and skipButton stays null.
        showSkipButton = false;
    }

    /// <summary>
    /// Reused every frame by both lerp calls, so no new array is allocated per frame. Its four
    /// entries match the four-colour arrays.
    /// </summary>
    Color[] lerpColorsArrayCache;

    void Update()
    {
        // Both fields are set only in BeginTutorialLogic after its first one-second wait, so
        // Update draws nothing before then.
        if (speedUpTouchAreaQuad != null && independantTouchAreaFaderValue != null)
        {
            independantTouchAreaFaderValue.UpdateWithTimeDelta(SFTime.gameplayDeltaTime);
            float calcedTouchAreaColor = SFAnimatedValue.EasedPercentageForValueAndType(independantTouchAreaFaderValue.CurrentTimeScalar(), SBEaseType.EaseInOutSine);

            if (lerpColorsArrayCache == null) { lerpColorsArrayCache = new Color[4]; }
            // The eased value is scaled down on Apple TV. For example, an eased 0.5 gives a factor
            // of 0.15 there and 0.35 on other devices.
            speedUpTouchAreaQuad.SetGradientColorsLerped(transparentColors, fullColors, calcedTouchAreaColor * (SFEngineController.DeviceIsAppleTV() ? 0.3f : 0.7f), lerpColorsArrayCache);

            if (siriRemoteModelController != null)
            {

                // The touch pad uses the unscaled factor and fullSiriRemoteColors, both of which
                // are set only on Apple TV, like this controller.
                siriRemoteModelController.remoteTouchPadRenderer.SetGradientColorsLerped(transparentColors, fullSiriRemoteColors, calcedTouchAreaColor, lerpColorsArrayCache);
            }
        }

        // Once a touch lands inside the bounds, the flag stays set. Only BeginTutorialLogic resets
        // it, just before the pulse loop.
        if (!hasPressedSpeedUpArea)
        {
            SFInputPosition watchTouchPosition = SFInputController.SharedInstance.CurrentInputPositionArray().PositionWithinPercentageSides(SBGameController.TouchBoundsForInputTransitionSpeedUp());
            if (watchTouchPosition != null)
            {
                hasPressedSpeedUpArea = true;
            }
        }
    }

    /// <summary>
    /// A camera is required because the text, quad and remote model are all parented to it.
    /// </summary>
    public void BeginWithMainCamera(SBMainCameraController mainCameraController)
    {
        if (mainCameraController != null)
        {
            StartCoroutine(BeginTutorialLogic(mainCameraController));
        }
        else
        {
            Debug.LogWarning("Can't do SBSpeedUpBetweenLevelsTutorialController, main cam null");
        }
    }

    SBSiriRemoteModelController siriRemoteModelController;

    IEnumerator BeginTutorialLogic(SBMainCameraController mainCameraController)
    {
        if (showSkipButton)
        {
            skipButton = SF3DTextController.SharedInstance.New3DTextWithString("Skip", SBUITextType.Tappable, SBTextAlignment.Center, 0.4f, 1.1f, 0, 0.5f, false);
            skipButton.AddSelectableAreaWithCallback(TappedSkipButton, 2);
            skipButton.transform.transform.parent = mainCameraController.UICameraController.transform;
            skipButton.transform.localPosition = SFNavigationController.LocalPositionForRelativePosition(new Vector3(0.43f, 0.43f, 0));
            skipButton.transform.localRotation = Quaternion.identity;
            skipButton.transform.Translate(0, 0, 10);
            skipButton.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.3f, null, true, SFTimeType.Menu, false);
            if (SFEngineController.DeviceIsAppleTV() == true)
            {
                skipButton.DisableAllRenderers();
            }
        }

        // The skip button animates in before the wait; the main prompt appears after it.
        yield return SFTimeController.WaitForSeconds(1.0f, true);

        string unlocalizedText = "Tap here to accelerate between areas.";
        float sizeScalar = 1;
        float heightPosition = -0.422f;

        // Force-touch devices get a two-line prompt, drawn smaller and higher. A tablet then moves
        // the text down by 0.1, so -0.39 becomes -0.49, or -0.422 becomes -0.522.
        bool showForceTouchVersion = SFiOSPluginInterface.ForceTouchIsSupported();
        if (showForceTouchVersion)
        {
            unlocalizedText = "Tap here to accelerate between areas.\nPress harder to move faster.";
            sizeScalar = 0.9f;
            heightPosition = -0.39f;
        }
        if (SFEngineController.DeviceIsTablet())
        {
            heightPosition -= 0.1f;
        }

        // Apple TV replaces the text and size but keeps the height computed above.
        if (SFEngineController.DeviceIsAppleTV() == true)
        {
            unlocalizedText = "Press the touch surface to accelerate between areas";
            sizeScalar = 0.7f;
            siriRemoteModelController = SBObjectCache.SharedInstance.NewtvOSSiriRemoteModelController();
            SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(siriRemoteModelController.transform, mainCameraController.transform);
            siriRemoteModelController.remoteModelRenderer.transform.localPosition = new Vector3(-6.38f, 16.73f, -3.14f);
            // The remote model destroys itself after 20, because RemoveTutorial does not destroy
            // it.
            Object.Destroy(siriRemoteModelController.gameObject, 20);
            // It starts at zero scale so that it grows to 0.8 over 0.8 while turning from 90 to
            // 55.193 degrees over 0.5.
            siriRemoteModelController.remoteModelRenderer.transform.localScale = Vector3.zero;

            siriRemoteModelController.remoteModelRenderer.transform.DOScale(0.8f, 0.8f);
            siriRemoteModelController.remoteModelRenderer.transform.localRotation = Quaternion.Euler(0, 90, 0);
            siriRemoteModelController.remoteModelRenderer.transform.DOLocalRotate(new Vector3(0, 55.193f, 0), 0.5f, RotateMode.Fast);

            siriRemoteModelController.remoteTouchPadRenderer.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(1, 1, 1, 0.5019608f));
        }

        // The base size 0.47 is multiplied by sizeScalar, so force touch gives 0.423 and Apple TV
        // gives 0.329.
        mainText = SF3DTextController.SharedInstance.New3DTextWithString(SFLocalization.Localize(unlocalizedText, SFLocalizationSection.Tutorial), SBUITextType.NormalMidBright, SBTextAlignment.Center, 0.47f * sizeScalar, 1.1f, 0, 0.5f, false);
        mainText.transform.transform.parent = mainCameraController.UICameraController.transform;
        mainText.transform.localPosition = SFNavigationController.LocalPositionForRelativePosition(new Vector3(0, heightPosition, 0));
        mainText.transform.localRotation = Quaternion.identity;
        mainText.transform.Translate(0, 0, 10);
        mainText.Animate(SF3DTextAnimationType.ScaleHorizontalFlipIn, 0.9f, null, true, SFTimeType.Menu, false);

        Color fullColor = new Color(0.9910745f, 90f / 255f, 1);
        // The transparent colour keeps the same RGB, so lerping between the arrays changes only
        // alpha.
        Color transparentColor = fullColor; transparentColor.a = 0;

        bool aspectIs4x3 = SFEngineController.AspectRatioTypeForCurrentScreen() == SFAspectRatioType.Ratio4x3;
        float widthScalar = SFEngineController.AspectRatioWidthScalarBasedOn16x9TowardsiPhoneXPercentage(2);
        // On 4:3 screens the quad sits at 0 on the vertical axis instead of 0.10, and its width is
        // scaled by the aspect-ratio width scalar.
        speedUpTouchAreaQuad = mainCameraController.AddGradientSubQuad(new Vector2(0.5f, aspectIs4x3 ? 0 : 0.10f), new Vector2(1 * widthScalar, 0.21f));
        fullColors = new Color[] { fullColor, transparentColor, fullColor, transparentColor };
        transparentColors = new Color[] { transparentColor, transparentColor, transparentColor, transparentColor };
        if (SFEngineController.DeviceIsAppleTV() == true)
        {
            fullSiriRemoteColors = new Color[] { fullColor, fullColor, fullColor, fullColor };
        }
        // The quad starts invisible until Update begins lerping.
        speedUpTouchAreaQuad.SetGradientColors(transparentColors);

        float timePerHalfSegment = 0.6f;
        // A rate of 1/0.6 lets the scalar cross its full range in 0.6, which is one half segment.
        independantTouchAreaFaderValue = new SFIndependentScalableTimeValue(1.0f / timePerHalfSegment);
        independantTouchAreaFaderValue.SetTimeScalar(0, false);
        int numSegments = 4;

        yield return SFTimeController.WaitForSeconds(0.3f, true);
        // Touches made during the setup waits are discarded, so only presses during the pulses
        // count.
        hasPressedSpeedUpArea = false;

        // Each segment fades up for 0.6 and down for 0.6, except that the last one skips the
        // trailing wait. Four full segments therefore take 4 × 1.2 − 0.6 = 4.2.
        for (int i = 0; i < numSegments; i++)
        {
            independantTouchAreaFaderValue.SetTimeScalar(1.0f, true);
            // The text is highlighted only on the third pulse, and only if no press has been seen
            // yet.
            if (i == 2 && hasPressedSpeedUpArea == false)
            {
                mainText.AddHighlightAnimation(0, 100, 0.02f, 0.6f, 0.1f);
            }

            yield return SFTimeController.WaitForSeconds(timePerHalfSegment, true);
            independantTouchAreaFaderValue.SetTimeScalar(0, true);
            if (i < (numSegments - 1))
            {
                yield return SFTimeController.WaitForSeconds(timePerHalfSegment, true);
            }

            if (hasPressedSpeedUpArea == true)
            {
                // Setting i to numSegments makes the loop end after the current pulse.
                i = numSegments;
            }
        }

        StartCoroutine(WrapUpTutorial());
    }

    IEnumerator WrapUpTutorial()
    {
        if (skipButton != null)
        {
            // It animates out but is destroyed only later, in RemoveTutorial.
            skipButton.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, 0.3f, null, true, SFTimeType.Menu, false);
        }

        if (mainText != null)
        {
            mainText.StopHighlightAnimation(true);
            mainText.Animate(SF3DTextAnimationType.ScaleHorizontalFlipOut, 0.9f, null, true, SFTimeType.Menu, false);

            if (siriRemoteModelController != null)
            {
                // The 0.5 delay lets the text flip begin before the remote shrinks and turns back
                // to 90 degrees.
                siriRemoteModelController.remoteModelRenderer.transform.DOScale(0, 0.8f).SetDelay(0.5f);
                siriRemoteModelController.remoteModelRenderer.transform.DOLocalRotate(new Vector3(0, 90, 0), 0.8f, RotateMode.Fast).SetDelay(0.5f);
            }
        }

        // The two-second wait lets the 0.9 text animation and the delayed 0.8 remote tweens finish
        // before the objects are destroyed.
        yield return SFTimeController.WaitForSeconds(2.0f, true);

        RemoveTutorial();
    }

    /// <summary>
    /// This callback only logs; it does not end the tutorial.
    /// </summary>
    void TappedSkipButton(SF3DTextGameObject skipButton)
    {
        Debug.Log("Tapped skip!");
    }

    void RemoveTutorial()
    {
        if (skipButton != null)
        {
            Destroy(skipButton.gameObject);
        }

        if (mainText != null)
        {
            Destroy(mainText.gameObject);
        }

        if (speedUpTouchAreaQuad != null)
        {
            Destroy(speedUpTouchAreaQuad.gameObject);
        }

        // This destroys only this component, not its GameObject.
        Destroy(this);
    }

}
