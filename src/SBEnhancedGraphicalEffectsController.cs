/*
 * Adds and drives a Beautify post-processing component. It turns on bloom and sharpening with
 * fixed settings, then moves two values between menu and gameplay targets: the material float
 * "_DistortionRefPercentage" and bloomIntensity. Every public method funnels into
 * AnimateOverDurationToValues. That method snapshots the current values and then either applies
 * the targets at once (duration 0) or hands a lerping delegate to a single linear 0-to-1
 * animation. SetupBeautifyEffect must run first; until beautifyEffect and its material exist,
 * every other call does nothing.
 */
using UnityEngine;

public class SBEnhancedGraphicalEffectsController : SFUnityAnimatableMonoBehavior
{
    /// <summary>
    /// Holds the one animation currently driving the Beautify values; a new request completes it
    /// before replacing it.
    /// </summary>
    SFAnimatedValueDelegated beautifyAnimatedVal;

    const float kMenuBloomStrength = 5.12f;
    const float kGameplayBloomStrength = 10f;

    public BeautifyEffect.Beautify beautifyEffect { get; private set; }

    public void SetupBeautifyEffect()
    {
        beautifyEffect = this.gameObject.AddComponent<BeautifyEffect.Beautify>();
        beautifyEffect.bloom = true;
        beautifyEffect.daltonize = 0;

        beautifyEffect.bloomIntensity = kMenuBloomStrength;
        beautifyEffect.bloomThreshold = 0.97f;

        beautifyEffect.sharpen = 1;
        beautifyEffect.sharpenMaxDepth = 1.1f;
        beautifyEffect.sharpenDepthThreshold = 0.05f;
        beautifyEffect.sharpenRelaxation = 0.2f;
        beautifyEffect.sharpenClamp = 1;
        
        // Snaps to the settings for the current game state (duration 0), so the effect starts out
        // consistent with it.
        if (SBGameController.SharedInstance.MainGameInstance.GameState == SBMainGameState.Gameplay)
        {
            SetupBeautifyEffectForGameplay();
        }
        else
        {
            SetupBeautifyEffectForMenu();
        }
    }

    public void SetupBeautifyEffectForGameplay()
    {
        AnimateOverDurationToValues(0, 0, kGameplayBloomStrength);
    }

    public void SetupBeautifyEffectForMenu()
    {
        AnimateOverDurationToValues(0, 0, kMenuBloomStrength);
    }

    public void AnimateBeautifyToLevelTransitioningBeginning()
    {
        AnimateOverDurationToValues(0.5f, 0, kGameplayBloomStrength);
    }

    public void AnimateBeautifyToLevelTransitioningEnding()
    {
        AnimateOverDurationToValues(0.5f, 1, kGameplayBloomStrength);
    }

    public void AnimateToMenuSettings(float overDuration)
    {
        AnimateOverDurationToValues(overDuration, 0, kMenuBloomStrength);
    }

    public void WillShowPauseMenu()
    {
        AnimateOverDurationToValues(0.5f, 0, kMenuBloomStrength);
    }

    public void WillHidePauseMenu()
    {
        AnimateOverDurationToValues(0.5f, 1, kGameplayBloomStrength);
    }

    #region Internals
    /// <summary>
    /// Runs only when beautifyEffect exists. The previous animation is completed (passing false)
    /// before a new one starts, so two lerps never write the same values at once.
    /// </summary>
    void BeginValuesAnimation0to1(float duration, DidUpdateToValueDelegate didUpdateToValueDelegateMethodIn)
    {
        if (beautifyEffect != null)
        {
            if (beautifyAnimatedVal != null)
            {
                beautifyAnimatedVal.Complete(false);
            }
            beautifyAnimatedVal = new SFAnimatedValueDelegated(0, 1, duration, SBEaseType.Linear, SFTimeType.Menu, didUpdateToValueDelegateMethodIn);
            AddAnimatedValue(beautifyAnimatedVal);
        }
    }

    void AnimateOverDurationToValues(float duration, float distortionReferencePercentage, float bloomStrength)
    {
        if (beautifyEffect != null &&
            beautifyEffect.CurrentMaterial() != null)
        {
            float startDistortionRefValue = beautifyEffect.CurrentMaterial().GetFloat("_DistortionRefPercentage");
            float startBloomValue = beautifyEffect.bloomIntensity;
            // Start values are captured now, so each lerp runs from wherever the last animation
            // left off; e.g. bloom at 5.12 animating to 10 reads 7.56 at newValue 0.5.
            var didUpdate = new DidUpdateToValueDelegate(delegate(float newValue) {
                this.beautifyEffect.CurrentMaterial().SetFloat("_DistortionRefPercentage", Mathf.Lerp(startDistortionRefValue, distortionReferencePercentage, newValue));
                this.beautifyEffect.bloomIntensity = Mathf.Lerp(startBloomValue, bloomStrength, newValue);
            });
            if (duration > 0)
            {
                BeginValuesAnimation0to1(duration, didUpdate);
            }
            else
            {
                // Zero or negative durations skip the animation and apply the targets immediately.
                didUpdate(1);
            }
        }
    }
    #endregion
}
