/*
 * Builds a horizontal option picker: one centred text label per option with only the current one
 * shown, flanked by tappable "<" and ">" labels that step through the options with flip
 * animations. The static factory creates a child GameObject under the view controller and then
 * runs the setup, which has to happen before any tap or SetSelectedIndex because it fills the
 * label list and stores the delegate. Each actual change of index, by tap or by SetSelectedIndex
 * with notification on, ends by passing the new index, that option's text and the selector to the
 * delegate.
 */
using UnityEngine;
using System.Collections.Generic;

public class SF3DUIMultiSelector : MonoBehaviour {
    /// <summary>
    /// Labels in the same order as the textOptions passed to setup; currentIndex indexes into this
    /// list.
    /// </summary>
    List<SF3DTextGameObject> textOptionLabels = new List<SF3DTextGameObject>();
    SF3DTextGameObject leftSelectionLabel;
    SF3DTextGameObject rightSelectionLabel;

    /// <summary>
    /// Index of the visible option; it starts at 0, matching the only label left active during
    /// setup.
    /// </summary>
    int currentIndex;
    float fullWidth;

    public SF3DTextGameObject optionalTitleLabel { get; set; }
    SF3DUIMultiSelectorUpdatedValue notificationDelegate;

    #region Setup
    /// <summary>
    /// textOptions[0] is read for the object name, so at least one option is required; an empty
    /// array throws here.
    /// </summary>
    public static SF3DUIMultiSelector NewMultiSelectorWithTextOptions(SFNavigationViewController viewController, float baseTextSize, SF3DUIMultiSelectorUpdatedValue notificationDelegateIn, params string[] textOptions) {
        GameObject newMultiSelectorObject = new GameObject("SF3DUIMultiSelector - " + textOptions[0]);
        SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(newMultiSelectorObject, viewController.gameObject);
        SF3DUIMultiSelector newMultiSelector = newMultiSelectorObject.AddComponent<SF3DUIMultiSelector>();
        newMultiSelector.SetupWithTextOptions(viewController, baseTextSize, notificationDelegateIn, textOptions);
        return newMultiSelector;
    }

    public void SetupWithTextOptions(SFNavigationViewController viewController, float baseTextSize, SF3DUIMultiSelectorUpdatedValue notificationDelegateIn, params string[] textOptions) {
        notificationDelegate = notificationDelegateIn;

        float largestTextOption = 0;
        for (int i = 0; i < textOptions.Length; i++) {
            SF3DTextGameObject newTextOption = viewController.AddNonSelectableLabel(textOptions[i], Vector3.zero, SBTextAlignment.Center, baseTextSize, 1.0f, 0.5f,SBUITextType.NormalMidBright);
            SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(newTextOption.gameObject, gameObject);

            // Dividing by TextScale gives the label's width per unit of text size, so the widest
            // option can be rescaled by baseTextSize below.
            float textOptionWidth = newTextOption.Size().x/newTextOption.TextScale;
            if (textOptionWidth > largestTextOption) {
                largestTextOption = textOptionWidth;
            }

            textOptionLabels.Add(newTextOption);

            // Only the first option starts visible; the others are shown by the flip-in animations
            // or by a non-animated SetSelectedIndex.
            if (i != 0) {
                newTextOption.gameObject.SetActive(false);
            }
        }
            
        // Each arrow sits half the widest option, scaled by baseTextSize, plus 0.7 from the
        // centre; e.g. widest 4 at size 0.5 gives 4/2*0.5+0.7 = 1.7 per side and a full width of
        // 3.4.
        float sideWidth = (largestTextOption/2.0f * baseTextSize) + 0.7f;
        fullWidth = sideWidth * 2.0f;
        leftSelectionLabel = viewController.AddSelectableLabel("<", Vector3.zero, TappedLeft, SBTextAlignment.Center, baseTextSize, 1.0f, 0.5f);
        leftSelectionLabel.transform.parent = this.transform;
        leftSelectionLabel.transform.localScale = new Vector3(1.3f, 2.0f, 1.3f);
        leftSelectionLabel.transform.Translate(-sideWidth, 0, 0);

        rightSelectionLabel = viewController.AddSelectableLabel(">", Vector3.zero, TappedRight, SBTextAlignment.Center, baseTextSize, 1.0f, 0.5f);
        rightSelectionLabel.transform.parent = this.transform;
        rightSelectionLabel.transform.localScale = new Vector3(1.3f, 2.0f, 1.3f);
        rightSelectionLabel.transform.Translate(sideWidth, 0, 0);
    }

    void TappedLeft(SF3DTextGameObject textLabel) {
        textOptionLabels[currentIndex].Animate(SF3DTextAnimationType.ScaleHorizontalFlipOut, 0.3f, LabelPriorToLogDidFinishAnimating, true, SFTimeType.Menu, true);

        // Wraps from the first option to the last; subtracting 1 from 0 would give -1, and C# %
        // keeps the negative sign, so this case needs its own branch.
        if (currentIndex == 0) {
            currentIndex = textOptionLabels.Count - 1;
        }
        else {
            currentIndex = (currentIndex-1) % textOptionLabels.Count;
        }

        textOptionLabels[currentIndex].Animate(SF3DTextAnimationType.ScaleHorizontalFlipIn, 0.5f, null, true, SFTimeType.Menu, true);
        NotifyDelegateOfUpdate();
    }

    void TappedRight(SF3DTextGameObject textLabel) {
        textOptionLabels[currentIndex].Animate(SF3DTextAnimationType.ScaleHorizontalFlipOut, 0.3f, LabelPriorToLogDidFinishAnimating);

        // Wraps forward, e.g. with 3 options index 2 becomes (2+1)%3 = 0.
        currentIndex = (currentIndex+1) % textOptionLabels.Count;
        textOptionLabels[currentIndex].Animate(SF3DTextAnimationType.ScaleHorizontalFlipIn, 0.5f);
        NotifyDelegateOfUpdate();
    }

    public void SetSelectedIndex(int newIndex, bool animated, bool notifiyDelegate = true) {
        // Calls with the current index or an index at or beyond the option count do nothing, and
        // the delegate is not called for them.
        if (newIndex < textOptionLabels.Count && newIndex != currentIndex) {
            if (animated) {
                textOptionLabels[currentIndex].Animate(SF3DTextAnimationType.ScaleHorizontalFlipOut, 0.3f, LabelPriorToLogDidFinishAnimating, true, SFTimeType.Menu, true);
                currentIndex = newIndex;
                textOptionLabels[currentIndex].Animate(SF3DTextAnimationType.ScaleHorizontalFlipIn, 0.5f, null, true, SFTimeType.Menu, true);
            }
            else {
                // Without animation, visibility is set directly so that only the new option's
                // label stays active.
                currentIndex = newIndex;
                for (int i = 0; i < textOptionLabels.Count; i++) {
                    textOptionLabels[i].gameObject.SetActive(i == newIndex);
                }
            }

            if (notifiyDelegate) {
                NotifyDelegateOfUpdate();
            }
        }
    }

    /// <summary>
    /// Empty handler passed as the finish callback for outgoing labels.
    /// </summary>
    void LabelPriorToLogDidFinishAnimating(SF3DTextGameObject previousLabel) {}

    void NotifyDelegateOfUpdate() {
        // The delegate is called without a null check, so a non-null delegate has to be given at
        // setup before any change happens.
        notificationDelegate(currentIndex, textOptionLabels[currentIndex].Text, this);
    }
    #endregion

    /// <summary>
    /// Distance between the two arrows as computed in setup; it stays 0 until setup has run.
    /// </summary>
    public float FullWidth() {
        return fullWidth;
    }
}
