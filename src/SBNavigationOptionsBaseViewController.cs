/*
 * Supplies the shared layout and behaviour of the options screens. Rows are stacked downward from
 * a starting height, one per entry in nextViewLinkInfos, so link, slider and multi-selector rows
 * all advance the same counter. Link rows remember which view controller type to push and are
 * matched back to their label when tapped. Each frame Update records the screen corner of each
 * touch that begins while both upper corners are held, and subclasses test the tail of that record
 * to unlock hidden actions. LogInPlaceOfLabel swaps a label for a new message with a flip
 * animation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class SBNavigationOptionsBaseViewController : SBNavigationViewController
{
    /// <summary>
    /// Classifies a touch by the screen corner it began in; None covers every point outside the
    /// four corner squares.
    /// </summary>
    protected enum SBCornerType
    {
        None,
        UpperLeft,
        UpperRight,
        LowerLeft,
        LowerRight,
    };
    /// <summary>
    /// Local x of the link chevrons, shared by every link row in this view; 0 means not yet set,
    /// and the first link added fixes it.
    /// </summary>
    protected float nextViewLinkChevronRightPos;
    /// <summary>
    /// Appended to in touch order by Update; only its tail is read.
    /// </summary>
    protected List<SBCornerType> detectedCornerTaps = new List<SBCornerType>();

    /// <summary>
    /// Bookkeeping for one row: its label, plus a transform that subclasses may use as a fixed
    /// reference for the chevron. The base push does nothing, so rows that only need to be counted,
    /// such as sliders and selectors, use this class directly.
    /// </summary>
    protected class SBNextViewLinkBaseInfo
    {
        public SF3DTextGameObject SelectableLabel;
        public Transform ChevronReferenceTransform;

        public SBNextViewLinkBaseInfo(SF3DTextGameObject textLabel)
        {
            this.SelectableLabel = textLabel;
        }

        public virtual void PushViewControllerOnNavController(SBNavigationController navController)
        {}
    }

    /// <summary>
    /// Captures the target view controller type as a type argument, so a tap can push it without a
    /// switch on types.
    /// </summary>
    protected class SBNextViewLinkInfo<T> : SBNextViewLinkBaseInfo where T : SBNavigationViewController
    {
        public SBNextViewLinkInfo(SF3DTextGameObject textLabel) : base(textLabel) {}

        public override void PushViewControllerOnNavController(SBNavigationController navController)
        {
            navController.PushViewController<T>(true);
        }
    }
    protected List<SBNextViewLinkBaseInfo> nextViewLinkInfos = new List<SBNextViewLinkBaseInfo>();

    public override string Title
    {
        get
        {
            return "Options";
        }
    }
    
    public override Color TitleMainColor
    {
        get
        {
            // A neutral grey: 133 of 255 on each colour channel, fully opaque.
            return new Color(133f/255, 133f/255, 133f/255, 1);
        }
    }

    public override void Update()
    {
        base.Update();

        // Corner taps are only recorded while at least one input lies in the same rectangle used
        // below for UpperRight and one lies in the rectangle used for UpperLeft.
        if(SFInputController.SharedInstance.CurrentInputPositionArray().PositionWithinPercentageSides(new SFRectSides(0.8f, 1, 1, 0.8f)) != null && SFInputController.SharedInstance.CurrentInputPositionArray().PositionWithinPercentageSides(new SFRectSides(0, 0.2f, 1, 0.8f)) != null)
        {
            float cornerMargin = 0.2f;

            // Function to detect a 5-square layout of corners where the middle lane are areas that are not corners
            for(int i = 0; i < SFInputController.SharedInstance.CurrentInputPositionArray().Count; i++)
            {
                SFInputPosition inputPos = SFInputController.SharedInstance.CurrentInputPositionArray().inputArray[i];

                // Only touches that start in this frame are recorded, so a held finger counts
                // once.
                if(inputPos.InputState() == SFInputPositionState.Began)
                {
                    Vector2 percentPos = inputPos.PercentagePosition();
                    SFRectSides upperLeft = new SFRectSides(0, cornerMargin, 1, 1-cornerMargin);
                    SFRectSides upperRight = new SFRectSides(1-cornerMargin, 1, 1, 1-cornerMargin);

                    if(upperLeft.ContainsPoint(percentPos))
                    {
                        detectedCornerTaps.Add(SBCornerType.UpperLeft);
                    }
                    else if(upperRight.ContainsPoint(percentPos))
                    {
                        detectedCornerTaps.Add(SBCornerType.UpperRight);
                    }
                    else
                    {
                        // Lower corners are only checked after both upper ones fail; a point in
                        // none of the four squares is still recorded as None, so a stray tap
                        // breaks a sequence.
                        SFRectSides lowerLeft = new SFRectSides(0, cornerMargin, cornerMargin, 0);
                        SFRectSides lowerRight = new SFRectSides(1-cornerMargin, 1, cornerMargin, 0);

                        if(lowerLeft.ContainsPoint(percentPos))
                        {
                            detectedCornerTaps.Add(SBCornerType.LowerLeft);
                        }
                        else if(lowerRight.ContainsPoint(percentPos))
                        {
                            detectedCornerTaps.Add(SBCornerType.LowerRight);
                        }
                        else
                        {
                            detectedCornerTaps.Add(SBCornerType.None);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Compares the last cornerTaps.Length recorded taps with the arguments, newest first. Example:
    /// recorded [UpperLeft, None, LowerLeft, LowerLeft, LowerRight] against (None, LowerLeft,
    /// LowerLeft, LowerRight) gives an offset of 5 - 4 = 1, every pair matches, so the result is
    /// true. Fewer records than arguments gives false; no arguments gives true.
    /// </summary>
    protected bool LastDetectedCornerTapsContainSequence(params SBCornerType[] cornerTaps)
    {
        if(detectedCornerTaps.Count >= cornerTaps.Length)
        {
            for(int i = cornerTaps.Length - 1; i >= 0; i--)
            {
                if(cornerTaps[i] != detectedCornerTaps[i + (detectedCornerTaps.Count - cornerTaps.Length)])
                {
                    return false;
                }
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Places each new row one spacing below the last: with the defaults, the third row (two
    /// already added) sits at 0.22 - 0.14 * 2 = -0.06.
    /// </summary>
    protected virtual Vector3 NextCellLeftPosition()
    {
        float relativeVerticalOffset = VerticalCellStartingHeight();
        return new Vector3(-0.43f, relativeVerticalOffset - (VerticalCellSpacing() * nextViewLinkInfos.Count), 0);
    }

    protected virtual float VerticalCellSpacing()
    {
        return 0.14f;
    }

    protected virtual float VerticalCellStartingHeight()
    {
        return 0.22f;
    }

    private float StandardCellTextSize()
    {
        return 0.6f;
    }

    /// <summary>
    /// The appended "&gt;" becomes the chevron: the label's last letter is moved to the right side
    /// of the row while the rest of the text stays on the left.
    /// </summary>
    protected void AddSelectableLinkToNextView<T>(string nextViewName) where T : SBNavigationViewController
    {
        SF3DTextGameObject navLabel = AddSelectableLabel(nextViewName + ">", NextCellLeftPosition(), TappedNextViewLink, SBTextAlignment.Left, StandardCellTextSize());

        // Add chevron on the right, far from this label
        SF3DTextLetterGameObject firstLetter = navLabel.LetterGameObjects[0];
        SF3DTextLetterGameObject lastLetter = navLabel.LetterGameObjects[navLabel.LetterGameObjectsCount() - 1];

        Transform originalParent = firstLetter.transform.parent;
        // Setting Transform.parent keeps world position, so parking both letters under this view
        // lets the chevron be placed in view-local coordinates and returned to the label's parent
        // without moving.
        lastLetter.transform.parent = transform;
        firstLetter.transform.parent = transform;

        if(nextViewLinkChevronRightPos == 0)
        {
            // Mirrors the first letter's x, so the chevron sits as far right of centre as the text
            // starts left of it.
            nextViewLinkChevronRightPos = -firstLetter.transform.localPosition.x;
        }
        lastLetter.transform.localPosition = new Vector3(nextViewLinkChevronRightPos, firstLetter.transform.localPosition.y-0.15f, firstLetter.transform.localPosition.z);
        
        firstLetter.transform.parent = originalParent;
        lastLetter.transform.parent = originalParent;

        lastLetter.transform.localScale = new Vector3(1.5f, 2.0f, 1);

        BoxCollider col = navLabel.GetComponent<BoxCollider> ();
        if (col != null) {
            // Widens the tap area so the whole row, out to the chevron, triggers the link.
            col.center = new Vector3(8.5f, 0, 0);
            col.size = new Vector3(20.0f, 1.6f, 0.55f);
        }
        else {
            Debug.LogWarning("label didn't have a box collider...");
        }

        nextViewLinkInfos.Add(new SBNextViewLinkInfo<T>(navLabel));
    }

    protected SF3DUISlider AddNewUISliderCell(string sliderTitle, float initialValue, SF3DUISliderUpdatedValue didChangeCallback, SF3DUISliderUpdatedValue didFinishChangingCallbackIn = null, float titleSizeScalar = 1, float barWidthScalar = 1)
    {
        Vector3 navLabelPos = NextCellLeftPosition();
        SF3DTextGameObject navLabel = AddNonSelectableLabel(sliderTitle, navLabelPos, SBTextAlignment.Left, StandardCellTextSize() * titleSizeScalar, 1, 0.5f, SBUITextType.NormalMidBright);

        SF3DUISlider uiSlider = SBObjectCache.SharedInstance.New3DUISlider();
        uiSlider.optionalTitleLabel = navLabel;
        uiSlider.ScaleSliderBarWidth(barWidthScalar);
        uiSlider.SetSliderValue(initialValue, false, true, false);

        AddSubview(uiSlider.gameObject);
        uiSlider.transform.localRotation = Quaternion.identity;
        // The control is anchored at the label position mirrored across the vertical centre line,
        // converted to local space and shifted left by half the bar width.
        uiSlider.transform.localPosition = SFNavigationController.LocalPositionForRelativePosition(new Vector3(-navLabelPos.x, navLabelPos.y, navLabelPos.z)) - new Vector3(uiSlider.SliderBarWidth()/2, 0, 0);
        uiSlider.SetupCallback(NavController.CameraForUIControls(), didChangeCallback, didFinishChangingCallbackIn);

        // Registered so the next row is placed below this one; this entry pushes nothing when its
        // label is tapped.
        nextViewLinkInfos.Add(new SBNextViewLinkBaseInfo(navLabel));
        return uiSlider;
    }

    protected SF3DUIMultiSelector AddNewUIMultiSelectionCell(string cellTitle, SF3DUIMultiSelectorUpdatedValue valueUpdateCallback, float titleSizeScalar, float selectTextSizeScalar, int selectedIndex, params string[] textLabelNames)
    {
        Vector3 navLabelPos = NextCellLeftPosition();
        SF3DTextGameObject navLabel = AddNonSelectableLabel(cellTitle, navLabelPos, SBTextAlignment.Left, StandardCellTextSize() * titleSizeScalar, 1, 0.5f, SBUITextType.NormalMidBright);

        // The option text size is the title scalar times selectTextSizeScalar, so shrinking the
        // title shrinks the options too.
        SF3DUIMultiSelector multiSelector = SF3DUIMultiSelector.NewMultiSelectorWithTextOptions(this, titleSizeScalar * selectTextSizeScalar, valueUpdateCallback, textLabelNames);
        multiSelector.optionalTitleLabel = navLabel;

        multiSelector.transform.localRotation = Quaternion.identity;
        multiSelector.transform.localPosition = SFNavigationController.LocalPositionForRelativePosition(new Vector3(-navLabelPos.x, navLabelPos.y, navLabelPos.z)) - new Vector3(multiSelector.FullWidth()/2, 0, 0);
        multiSelector.SetSelectedIndex(selectedIndex, false, false);

        nextViewLinkInfos.Add(new SBNextViewLinkBaseInfo(navLabel));
        return multiSelector;
    }

    private void TappedNextViewLink(SF3DTextGameObject textLabel)
    {
        // Entries are matched by label reference, and the loop keeps going after a match.
        foreach(SBNextViewLinkBaseInfo viewLinkInfo in nextViewLinkInfos)
        {
            if(viewLinkInfo.SelectableLabel == textLabel)
            {
                viewLinkInfo.PushViewControllerOnNavController(NavController);
            }
        }
    }

    protected void LogInPlaceOfLabel(string logString, SF3DTextGameObject previousLabel)
    {
        SF3DTextGameObject newLogLabel = SF3DTextController.SharedInstance.New3DTextWithString(logString, SBUITextType.Normal, previousLabel.TextAlignment, previousLabel.TextScale);
        // The new label takes over the old label's transform setup, so it appears exactly where
        // the old text was.
        SFUnityTransformUtilities.CopyFullTransformHierarchyToTargetFromSource(newLogLabel.gameObject, previousLabel.gameObject);

        // The old label flips out over 0.3 s on menu time and is deactivated in its completion
        // callback; the new one flips in over 0.5 s.
        previousLabel.Animate(SF3DTextAnimationType.ScaleHorizontalFlipOut, 0.3f, LabelPriorToLogDidFinishAnimating, true, SFTimeType.Menu);
        newLogLabel.Animate(SF3DTextAnimationType.ScaleHorizontalFlipIn, 0.5f, null, true, SFTimeType.Menu);

        AddSubLabel(newLogLabel);
    }

    private void LabelPriorToLogDidFinishAnimating(SF3DTextGameObject previousLabel)
    {
        previousLabel.gameObject.SetActive(false);
    }
}
