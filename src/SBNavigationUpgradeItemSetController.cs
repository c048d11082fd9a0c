/*
 * Shows one upgrade set from the navigation ContextObject and lets the player buy its locked items
 * one at a time, in list order. LoadView picks the first locked item and builds its name,
 * description, a row of level indicators and an Upgrade button, plus Try Out when the set allows
 * it. A successful Upgrade tap records the purchase, unlocks the item in the set model and runs a
 * coroutine that flips to the next item, or to an all-unlocked screen with Go Back. Update pulses
 * whichever indicator is stored in upgradeIndicatorToHighlight. The nav bar ore label and its
 * change delegate are installed only when the right slot is empty, and removed on pop-out only by
 * the controller that installed them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using UnityEngine;

public class SBNavigationUpgradeItemSetController : SBNavigationViewController
{
    private SBUpgradeItemModel activeUpgrade;

    private SF3DTextGameObject nameLabel;

    private SF3DTextGameObject nameBackgroundLabel;

    private SF3DTextGameObject descriptionLabel;

    private SF3DTextGameObject doUpgradeButton;

    private SF3DTextGameObject tryOutButton;

    private GameObject doUpgradeIridiumIcon;

    /// <summary>
    /// One entry per item in AllUpgradeModels, in the same order, so an item's index in that list
    /// also finds its indicator.
    /// </summary>
    private List<SF3DGlassPaneButton> upgradeLevelIndicators = new List<SF3DGlassPaneButton>();

    /// <summary>
    /// The indicator Update pulses; null stops the pulse.
    /// </summary>
    private SF3DGlassPaneButton upgradeIndicatorToHighlight;

    /// <summary>
    /// Both arrays are filled lazily on the first Update that has a highlighted indicator.
    /// </summary>
    private Color[] upgradeIndicatorBaseColors;

    private Color[] upgradeIndicatorFadedColors;

    /// <summary>
    /// Records that this controller owns the nav bar ore label, so only it tears the label down on
    /// pop-out.
    /// </summary>
    private bool navBarIridiumLabelAddedByThisViewController = false;

    public override string Title
    {
        get
        {
            return "Upgrades";
        }
    }

    public override Color TitleMainColor
    {
        get
        {
            return SBNavigationUpgradesController.kNavBarTitleMainColor;
        }
    }

    /// <summary>
    /// Uses an exact type match, so a subclass of SBUpgradeItemSetModel in ContextObject also
    /// yields null, as does a null ContextObject.
    /// </summary>
    private SBUpgradeItemSetModel UpgradeSetModel()
    {
        if (ContextObject != null && ContextObject.GetType() == typeof(SBUpgradeItemSetModel))
        {
            return (SBUpgradeItemSetModel)ContextObject;
        }
        return null;
    }

    public override void LoadView()
    {
        SBUpgradeItemSetModel upgradeSetModel = UpgradeSetModel();
        if (upgradeSetModel == null)
        {
            SFDebug.LogWarning("ContextObject is null or invalid, needs to be a SBUpgradeItemSetModel!");
            return;
        }
        // A null result means either every item is unlocked (LastUnlockedUpgradeItem set) or the
        // set holds no items at all.
        activeUpgrade = upgradeSetModel.FirstLockedUpgradeItem;
        if (activeUpgrade == null)
        {
            if (upgradeSetModel.LastUnlockedUpgradeItem == null)
            {
                SFDebug.LogWarning("Upgrade model set conatins neither a FirstLockedUpgradeItem or a LastUnlockedUpgradeItem!");
                descriptionLabel = AddNonSelectableLabel("Coming Soon...", new Vector3(0f, -0.0689f, 0f), SBTextAlignment.Center, 0.48000002f, 1.1f, 0.5f, SBUITextType.NormalMidBright);
                // This early return also skips the nav bar ore label setup below.
                return;
            }
            else
            {
                // Even on first load, a fully unlocked set goes through the same animated
                // all-unlocked coroutine used after the last purchase; its null checks tolerate
                // the labels and buttons that were never created.
                StartCoroutine(co_ShowAllUpgradesUnlocked(upgradeSetModel));
            }
        }
        else
        {
            SetupNameAndDescription(activeUpgrade.Name, activeUpgrade.Description);
            SetupIndicatorLevels(upgradeSetModel);
            SetupUpgradeButton(activeUpgrade.Cost, UpgradeSetModel().CanBeTriedOut, false);
        }
        // The label is added only when the right slot is empty, so a label placed by another
        // controller is reused and left alone.
        if (NavController.NavBarRightItem() == null)
        {
            SBNavigationUpgradesController.SetupIridiumLabelNavBarRightItem(NavController);
            SBDataSaveController.SharedInstance.AddOreAmountChangedDelegate(OreAmountDidChange);
            navBarIridiumLabelAddedByThisViewController = true;
        }
    }

    public override void Update()
    {
        base.Update();
        if (!(upgradeIndicatorToHighlight != null))
        {
            return;
        }
        // The colors are taken once from the first highlighted indicator and kept for later
        // highlights. Faded colors are 35% of the way from black, so a channel of 1.0 becomes
        // 0.35.
        if (upgradeIndicatorFadedColors == null || upgradeIndicatorBaseColors == null)
        {
            upgradeIndicatorBaseColors = (Color[])upgradeIndicatorToHighlight.glassPaneQuad.GradientColors.Clone();
            upgradeIndicatorFadedColors = (Color[])upgradeIndicatorToHighlight.glassPaneQuad.GradientColors.Clone();
            for (int i = 0; i < upgradeIndicatorFadedColors.Length; i++)
            {
                upgradeIndicatorFadedColors[i] = Color.Lerp(Color.black, upgradeIndicatorFadedColors[i], 0.35f);
            }
        }
        // A pulsation percentage is computed from SFTime.realTime and used to lerp gradient
        // entries 1 and 3 against the faded colors and a light blue.
        float valueForProgressDiff = SFMath.PercentageValueForPulsationAnimation(SFTime.realTime, 1.2f, 1, 1, 0f);
        upgradeIndicatorToHighlight.glassPaneQuad.SetGradientColorsLerped(valueForProgressDiff, upgradeIndicatorFadedColors, new Color(0.6544118f, 0.8426978f, 1f, 1f), new int[2] { 1, 3 });
    }

    /// <summary>
    /// Either argument may be null to skip that label. The name label also gets a shadow background
    /// copy registered as a sub-label. Earlier labels are not destroyed here; the fields simply
    /// point at the new ones.
    /// </summary>
    private void SetupNameAndDescription(string nameText, string descriptionText)
    {
        if (nameText != null)
        {
            nameLabel = AddNonSelectableLabel(nameText, new Vector3(0f, SFEngineController.ValueBasedOnRatioType(0.2704348f, 0.237f, 0.237f), 0f), SBTextAlignment.Center, 0.648f, 1.15f, 0.5f, SBUITextType.NormalMidBright).ApplyConcavity(-22.49f, 0f, -8f);
            nameBackgroundLabel = nameLabel.CreateNewShadowBackgroundTextGameObject();
            AddSubLabel(nameBackgroundLabel);
        }
        if (descriptionText != null)
        {
            descriptionLabel = AddNonSelectableLabel(descriptionText, new Vector3(0f, SFEngineController.ValueBasedOnRatioType(-0.07304347f, -0.04695652f, -0.04695652f), 0f), SBTextAlignment.Center, 0.48000002f, 1.1f, 0.5f, SBUITextType.NormalMidBright).ApplyConcavity();
        }
    }

    /// <summary>
    /// Builds the cost button, adds an iridium icon when the label has more than seven letter
    /// objects, and with withTryButton also creates Try Out once. The animated flag decides whether
    /// the button, icon and a new Try Out button play their entrance animations.
    /// </summary>
    private void SetupUpgradeButton(int upgradeCost, bool withTryButton, bool animated)
    {
        bool didAddTryOutButton = false;
        if (withTryButton)
        {
            float y = SFEngineController.ValueBasedOnRatioType(-0.3504348f, -0.2850865f, -0.2850865f);
            doUpgradeButton = AddSelectableLabel("Upgrade\n" + upgradeCost, new Vector3(0.3f, y, 0f), TappedUpgrade, SBTextAlignment.Center, 0.5508f, 1.05f);
            // Letter entries 7 to 11, those that exist, are pushed right by 0.5 so the icon placed
            // at entry 7's position minus 0.9 sits before them.
            if (doUpgradeButton.LetterGameObjects.Count > 7)
            {
                for (int i = 0; i < 5; i++)
                {
                    int letterIndex = 7 + i;
                    if (letterIndex < doUpgradeButton.LetterGameObjects.Count)
                    {
                        doUpgradeButton.LetterGameObjects[letterIndex].transform.Translate(0.5f, 0f, 0f, Space.Self);
                    }
                }
                doUpgradeIridiumIcon = SBObjectCache.SharedInstance.NewIridiumIcon();
                doUpgradeIridiumIcon.transform.parent = doUpgradeButton.MainTextParentGameObject.transform;
                doUpgradeIridiumIcon.transform.localRotation = Quaternion.identity;
                doUpgradeIridiumIcon.transform.localPosition = doUpgradeButton.LetterGameObjects[7].transform.localPosition + new Vector3(-0.9f, 0f, 0f);
                if (SF3DTextController.SharedInstance.useNewApproach)
                {
                    doUpgradeIridiumIcon.transform.localScale = new Vector3(4f, 4f, 4f);
                    doUpgradeIridiumIcon.transform.Translate(-0.3f, 0f, 0f);
                }
                else
                {
                    doUpgradeIridiumIcon.transform.localScale = new Vector3(3f, 3f, 3f) * 0.85f;
                }
            }
            // Try Out is created only once; later calls from co_ShowNextUpgrade keep the existing
            // button and its highlight animation.
            if (tryOutButton == null)
            {
                tryOutButton = AddSelectableLabel("Try Out", new Vector3(-0.3f, y, 0f), TappedTryOut, SBTextAlignment.Center, 0.60588f, 1.1f).AddHighlightAnimation(1f, 2.5f, 0.05f, 0.6f);
                tryOutButton.MarkAsNextFirstResponder();
                didAddTryOutButton = true;
            }
        }
        else
        {
            // The spaces open a gap, and the icon is centered between letter entries 6 and 7.
            // Under the new approach, entries 0–6 move left 0.3 and the rest move right 0.3,
            // widening that gap.
            doUpgradeButton = AddSelectableLabel("Upgrade     " + upgradeCost, new Vector3(0f, -0.2850865f, 0f), TappedUpgrade, SBTextAlignment.Center, 0.648f, 1.05f);
            if (doUpgradeButton.LetterGameObjects.Count > 7)
            {
                doUpgradeIridiumIcon = SBObjectCache.SharedInstance.NewIridiumIcon();
                doUpgradeIridiumIcon.transform.parent = doUpgradeButton.MainTextParentGameObject.transform;
                doUpgradeIridiumIcon.transform.localRotation = Quaternion.identity;
                doUpgradeIridiumIcon.transform.localPosition = (doUpgradeButton.LetterGameObjects[6].transform.localPosition + doUpgradeButton.LetterGameObjects[7].transform.localPosition) / 2f;
                if (SF3DTextController.SharedInstance.useNewApproach)
                {
                    doUpgradeIridiumIcon.transform.localScale = new Vector3(4f, 4f, 4f);
                    for (int j = 0; j < 7; j++)
                    {
                        doUpgradeButton.LetterGameObjects[j].transform.Translate(-0.3f, 0f, 0f);
                    }
                    for (int k = 7; k < doUpgradeButton.LetterGameObjects.Count; k++)
                    {
                        doUpgradeButton.LetterGameObjects[k].transform.Translate(0.3f, 0f, 0f);
                    }
                }
                else
                {
                    doUpgradeIridiumIcon.transform.localScale = new Vector3(3f, 3f, 3f) * 0.85f;
                }
            }
        }
        if (!animated)
        {
            return;
        }
        // The icon starts at scale 0.01 turned 90° on Y and tweens over 0.5s to the same rest
        // scale used above: 4, or 3 × 0.85 = 2.55.
        doUpgradeButton.Animate(SF3DTextAnimationType.ScaleRandomRotateIn);
        if (doUpgradeIridiumIcon != null)
        {
            doUpgradeIridiumIcon.transform.localScale = Vector3.one * 0.01f;
            doUpgradeIridiumIcon.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            Vector3 endValue = ((!SF3DTextController.SharedInstance.useNewApproach) ? (new Vector3(3f, 3f, 3f) * 0.85f) : new Vector3(4f, 4f, 4f));
            HOTween.To(doUpgradeIridiumIcon.transform, 0.5f, new TweenParms().Prop("localRotation", Quaternion.Euler(0f, 0f, 0f)).Prop("localScale", endValue).Ease(EaseType.Linear)
                .UpdateType(UpdateType.TimeScaleIndependentUpdate));
        }
        // Only a Try Out button created by this call animates in; one that already existed stays
        // as it is.
        if (tryOutButton != null && didAddTryOutButton)
        {
            tryOutButton.Animate(SF3DTextAnimationType.ScaleRandomRotateIn);
        }
    }

    /// <summary>
    /// The indicators are centered on x = 0. With 5 items, firstIndicatorX = -(4 × 0.0875) / 2 =
    /// -0.175, giving x = -0.175, -0.0875, 0, 0.0875, 0.175, all at y = 0.1287.
    /// </summary>
    private void SetupIndicatorLevels(SBUpgradeItemSetModel upgradeSetModel)
    {
        int count = upgradeSetModel.AllUpgradeModels.Count;
        float indicatorSpacing = 0.0875f;
        float firstIndicatorX = (0f - (count - 1) * indicatorSpacing) / 2f;
        bool haveMarkedNextToUnlock = false;
        int indicatorIndex = 0;
        foreach (SBUpgradeItemModel upgradeModel in upgradeSetModel.AllUpgradeModels)
        {
            SF3DGlassPaneButton upgradeIndicator = SBObjectCache.SharedInstance.NewUpgradeLevelIndicator();
            AddSubview(upgradeIndicator.gameObject);
            upgradeLevelIndicators.Add(upgradeIndicator);
            upgradeIndicator.transform.position = SFNavigationController.LocalPositionForRelativePosition(new Vector3(firstIndicatorX + indicatorIndex * indicatorSpacing, 0.1287f, 0f));
            // The first locked item in list order becomes the pulsing next-to-unlock indicator.
            // Later locked items show as unavailable, and unlocked items show as already unlocked.
            if (upgradeSetModel.LockedUpgradeModels.Contains(upgradeModel))
            {
                if (!haveMarkedNextToUnlock)
                {
                    SetUpgradeIndicatorToNextToUnlock(upgradeIndicator);
                    haveMarkedNextToUnlock = true;
                }
                else
                {
                    SetUpgradeIndicatorToUnavailable(upgradeIndicator);
                }
            }
            else
            {
                SetUpgradeIndicatorToAlreadyUnlocked(upgradeIndicator);
            }
            indicatorIndex++;
        }
    }

    private void SetUpgradeIndicatorToAlreadyUnlocked(SF3DGlassPaneButton upgradeIndicator)
    {
        upgradeIndicator.glassPaneQuad.SetGradientColorsToMaxAlpha();
        upgradeIndicator.glassPaneQuad.gameObject.SetActive(value: true);
        SFUnityMaterialUtilities.SetMainColorOfMaterial(SFColorUtilities.GreyWithAlpha(1f), upgradeIndicator.expandableBorder.GetComponent<MeshRenderer>().material);
    }

    private void SetUpgradeIndicatorToNextToUnlock(SF3DGlassPaneButton upgradeIndicator)
    {
        // Storing the indicator here is what makes Update start pulsing it.
        upgradeIndicatorToHighlight = upgradeIndicator;
        upgradeIndicator.glassPaneQuad.gameObject.SetActive(value: true);
        SFUnityMaterialUtilities.SetMainColorOfMaterial(SFColorUtilities.GreyWithAlpha(36f / 255f), upgradeIndicator.expandableBorder.GetComponent<MeshRenderer>().material);
    }

    private void SetUpgradeIndicatorToUnavailable(SF3DGlassPaneButton upgradeIndicator)
    {
        upgradeIndicator.glassPaneQuad.gameObject.SetActive(value: false);
        SFUnityMaterialUtilities.SetMainColorOfMaterial(SFColorUtilities.GreyWithAlpha(36f / 255f), upgradeIndicator.expandableBorder.GetComponent<MeshRenderer>().material);
    }

    private void TappedUpgrade(SF3DTextGameObject textGameObj)
    {
        // Ore equal to the cost is enough to buy. Otherwise the need-more-ore screen is pushed
        // with the active upgrade as its context.
        if (SBDataSaveController.SharedInstance.PlayerAvailableOre() >= activeUpgrade.Cost)
        {
            UnlockUpgradeAndShowNext();
        }
        else
        {
            NavController.PushViewController<SBNavigationNeedMoreOreController>(animated: true, activeUpgrade);
        }
    }

    private void TappedTryOut(SF3DTextGameObject textGameObj)
    {
        if (activeUpgrade != null)
        {
            // On Apple TV, a rapid-fire weapon whose cannon prompt has not yet been shown first
            // opens the how-to screen. That screen starts its own quick play with the
            // cannon-unlock option rather than this item's type.
            if (SFEngineController.DeviceIsAppleTV() && SBUpgradeItemModel.UpgradeIsRapidFireWeapon(activeUpgrade.UpgradeType) && !SBDataSaveController.SharedInstance.HavePresentedPromptType(SBOneTimePromptType.AppleTVHowToFireCannon))
            {
                NavController.PushViewController<SBNavigationAppleTVHowToUseCannonController>(animated: true, null);
            }
            else
            {
                NavController.BeginMenuQuickPlay(this, new SBMenuQuickPlayOptions(activeUpgrade.UpgradeType));
            }
        }
        else
        {
            Debug.LogWarning("Can't, active upgrade is null!");
        }
    }

    private void TappedGoBack(SF3DTextGameObject textGameObj)
    {
        NavController.PopViewController(animated: true);
    }

    private void UnlockUpgradeAndShowNext()
    {
        Debug.Log("Doing upgrade for " + activeUpgrade.UpgradeType);
        if (activeUpgrade == null)
        {
            SFDebug.LogError("Can't, this.activeUpgrade = null");
            return;
        }
        SBUpgradeItemSetModel upgradeSetModel = UpgradeSetModel();
        // The purchase is recorded before the set model is unlocked, so FirstLockedUpgradeItem at
        // the next step already moves past this item.
        SBDataSaveController.SharedInstance.AddPurchasedUpgradeItem(activeUpgrade.UpgradeType, activeUpgrade.Cost);
        upgradeSetModel.UnlockUpgradeModelForType(activeUpgrade.UpgradeType);
        CreateShipUpgradeParticleEmitter();
        // The bought item's indicator is shown as unlocked and the pulse stops until
        // co_ShowNextUpgrade marks the next indicator.
        if (upgradeIndicatorToHighlight != null)
        {
            SetUpgradeIndicatorToAlreadyUnlocked(upgradeIndicatorToHighlight);
            upgradeIndicatorToHighlight = null;
        }
        activeUpgrade = upgradeSetModel.FirstLockedUpgradeItem;
        if (activeUpgrade != null)
        {
            StartCoroutine(co_ShowNextUpgrade(upgradeSetModel, activeUpgrade));
        }
        else
        {
            StartCoroutine(co_ShowAllUpgradesUnlocked(upgradeSetModel));
        }
    }

    /// <summary>
    /// Disables both buttons, plays out all labels and the icon, and shrinks the indicators over
    /// 0.25s before hiding them. After another 0.15s it shows the all-unlocked title and a Go Back
    /// button.
    /// </summary>
    private IEnumerator co_ShowAllUpgradesUnlocked(SBUpgradeItemSetModel upgradeSetModel)
    {
        if (doUpgradeButton != null)
        {
            doUpgradeButton.DisableResponder();
        }
        if (tryOutButton != null)
        {
            tryOutButton.DisableResponder();
            tryOutButton.StopHighlightAnimation(false);
        }
        if (nameLabel != null)
        {
            nameLabel.Animate(SF3DTextAnimationType.ScaleVerticalFlipOut, 0.4f, null);
        }
        if (nameBackgroundLabel != null)
        {
            nameBackgroundLabel.Animate(SF3DTextAnimationType.ScaleVerticalFlipOut, 0.4f, null);
        }
        if (descriptionLabel != null)
        {
            descriptionLabel.Animate(SF3DTextAnimationType.ScaleVerticalFlipOut, 0.4f, null);
        }
        if (doUpgradeButton != null)
        {
            doUpgradeButton.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, 0.4f, doUpgradeButton.SetTextGameObjectActiveToFalse);
            if (doUpgradeIridiumIcon != null)
            {
                HOTween.To(doUpgradeIridiumIcon.transform, 0.4f, new TweenParms().Prop("localRotation", Quaternion.Euler(0f, 90f, 0f)).Prop("localScale", new Vector3(0.1f, 0.1f, 0.1f)).Ease(EaseType.Linear)
                    .UpdateType(UpdateType.TimeScaleIndependentUpdate));
            }
        }
        if (tryOutButton != null)
        {
            tryOutButton.Animate(SF3DTextAnimationType.ScaleVerticalFlipOut, 0.4f, null);
        }
        if (upgradeLevelIndicators != null)
        {
            foreach (SF3DGlassPaneButton upgradeIndicator in upgradeLevelIndicators)
            {
                HOTween.To(upgradeIndicator.transform, 0.25f, new TweenParms().Prop("localRotation", Quaternion.Euler(0f, 90f, 0f)).Prop("localScale", new Vector3(0f, 0f, 0f)).Ease(EaseType.Linear)
                    .UpdateType(UpdateType.TimeScaleIndependentUpdate));
            }
        }
        yield return SFTimeController.WaitForSeconds(0.25f);
        if (upgradeLevelIndicators != null)
        {
            foreach (SF3DGlassPaneButton upgradeIndicator2 in upgradeLevelIndicators)
            {
                upgradeIndicator2.gameObject.SetActive(value: false);
            }
        }
        yield return SFTimeController.WaitForSeconds(0.15f);
        // A null description means no new description label is made; the old one was only flipped
        // out.
        SetupNameAndDescription("All " + upgradeSetModel.UpgradeSetName + " Upgrades\nUnlocked!", null);
        nameLabel.transform.localPosition = SFNavigationController.LocalPositionForRelativePosition(new Vector3(0f, 0.1f, 0f));
        nameLabel.Animate(SF3DTextAnimationType.ScaleHorizontalFlipIn, 0.4f, null);
        nameBackgroundLabel.transform.localPosition = SFNavigationController.LocalPositionForRelativePosition(new Vector3(0f, 0.1f, 0.01739131f));
        nameBackgroundLabel.Animate(SF3DTextAnimationType.ScaleHorizontalFlipIn, 0.4f, null);
        // The doUpgradeButton field is reused for Go Back, so later code that touches the upgrade
        // button works on Go Back.
        doUpgradeButton = AddSelectableLabel("Go Back", new Vector3(0f, -0.15f, 0f), TappedGoBack, SBTextAlignment.Center, 0.648f);
        doUpgradeButton.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.4f, null);
        doUpgradeButton.MarkAsNextFirstResponder();
        // Called after the new button is marked as next first responder, so input handling sees
        // the changed button set.
        SFInputController.SharedInstance.NavigationViewControllerDidUpdateOrChangeButtons(this);
    }

    /// <summary>
    /// Runs the change from one item to the next: it highlights the new item's indicator, plays out
    /// the old button and labels, and flips the description out and back in. It then builds a new
    /// animated Upgrade button and re-enables input after a second 0.2s wait.
    /// </summary>
    private IEnumerator co_ShowNextUpgrade(SBUpgradeItemSetModel upgradeSetModel, SBUpgradeItemModel upgradeItemModel)
    {
        // Disabling input first keeps a second tap from starting another unlock while the change
        // plays.
        doUpgradeButton.DisableResponder();
        int upgradeIndex = upgradeSetModel.AllUpgradeModels.IndexOf(upgradeItemModel);
        float descriptionFlipDuration = 0.2f;
        // The bounds check guards against an item that is missing from AllUpgradeModels (IndexOf
        // returns -1).
        if (upgradeIndex >= 0 && upgradeIndex < upgradeLevelIndicators.Count)
        {
            SetUpgradeIndicatorToNextToUnlock(upgradeLevelIndicators[upgradeIndex]);
        }
        if (doUpgradeButton != null)
        {
            doUpgradeButton.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, 0.4f, doUpgradeButton.SetTextGameObjectActiveToFalse);
            if (doUpgradeIridiumIcon != null)
            {
                HOTween.To(doUpgradeIridiumIcon.transform, 0.4f, new TweenParms().Prop("localRotation", Quaternion.Euler(0f, 90f, 0f)).Prop("localScale", new Vector3(0.1f, 0.1f, 0.1f)).Ease(EaseType.Linear)
                    .UpdateType(UpdateType.TimeScaleIndependentUpdate));
            }
        }
        if (nameLabel != null)
        {
            nameLabel.Animate(SF3DTextAnimationType.ScaleVerticalFlipOut, descriptionFlipDuration + 0.1f, null);
        }
        if (nameBackgroundLabel != null)
        {
            nameBackgroundLabel.Animate(SF3DTextAnimationType.ScaleVerticalFlipOut, descriptionFlipDuration + 0.1f, null);
        }
        if (descriptionLabel != null)
        {
            // The description turns to 270° on X over 0.2s and is then destroyed. The new
            // description starts at 90° and turns back to 0°, which reads as one continuous flip.
            HOTween.To(descriptionLabel.transform, descriptionFlipDuration, new TweenParms().Prop("localRotation", Quaternion.Euler(270f, 0f, 0f)).Ease(EaseType.Linear)
                .UpdateType(UpdateType.TimeScaleIndependentUpdate));
        }
        yield return SFTimeController.WaitForSeconds(descriptionFlipDuration);
        if (descriptionLabel != null)
        {
            UnityEngine.Object.Destroy(descriptionLabel.gameObject);
        }
        SetupNameAndDescription(activeUpgrade.Name, activeUpgrade.Description);
        if (nameLabel != null)
        {
            nameLabel.Animate(SF3DTextAnimationType.ScaleVerticalFlipIn, descriptionFlipDuration, null);
        }
        if (nameBackgroundLabel != null)
        {
            nameBackgroundLabel.Animate(SF3DTextAnimationType.ScaleVerticalFlipIn, descriptionFlipDuration, null);
        }
        if (descriptionLabel != null)
        {
            descriptionLabel.transform.localRotation = Quaternion.Euler(90f, 0f, 0f);
            HOTween.To(descriptionLabel.transform, descriptionFlipDuration, new TweenParms().Prop("localRotation", Quaternion.Euler(0f, 0f, 0f)).Ease(EaseType.Linear)
                .UpdateType(UpdateType.TimeScaleIndependentUpdate));
        }
        // This replaces doUpgradeButton and doUpgradeIridiumIcon with new objects; the old icon
        // was only shrunk by its tween.
        SetupUpgradeButton(upgradeItemModel.Cost, UpgradeSetModel().CanBeTriedOut, animated: true);
        yield return SFTimeController.WaitForSeconds(descriptionFlipDuration);
        doUpgradeButton.EnableResponder();
        doUpgradeButton.MarkAsNextFirstResponder();
        SFInputController.SharedInstance.NavigationViewControllerDidUpdateOrChangeButtons(this);
    }

    /// <summary>
    /// The effect is parented to this controller at the menu ship offset, plays both its particles
    /// and its sound, and is marked to stop and destroy itself after emitting.
    /// </summary>
    private void CreateShipUpgradeParticleEmitter()
    {
        SFParticleSystemSet upgradeEmitter = SBObjectCache.SharedInstance.NewShipUpgradeEmitterEffect();
        upgradeEmitter.transform.parent = base.transform;
        upgradeEmitter.transform.localPosition = SBMainNavigationController.MenuShipNavigationOffset();
        upgradeEmitter.transform.localRotation = Quaternion.Euler(341.429f, 0f, 0f);
        upgradeEmitter.GetComponent<ParticleSystem>().Play();
        upgradeEmitter.GetComponent<AudioSource>().Play();
        upgradeEmitter.MarkForCeaseAndDestroyAfterEmission();
    }

    private void OreAmountDidChange(int newOreAmount)
    {
        // Updates only when the right nav bar item exists and carries an SBNumericIconLabel;
        // otherwise the change is ignored.
        if (NavController.NavBarRightItem() != null && NavController.NavBarRightItem().GetComponent<SBNumericIconLabel>() != null)
        {
            NavController.NavBarRightItem().GetComponent<SBNumericIconLabel>().AnimateIridiumToNewText(newOreAmount.ToString());
        }
    }

    public override void ViewNavigationStateWillChange(SFNavigationViewControllerState viewState, bool animated)
    {
        base.ViewNavigationStateWillChange(viewState, animated);
        // Cleanup runs only on pop-out and only in the controller that installed the label, so a
        // label owned by another controller survives.
        if (viewState == SFNavigationViewControllerState.PopOut && navBarIridiumLabelAddedByThisViewController)
        {
            NavController.SetNavBarRightItem(null);
            SBDataSaveController.SharedInstance.RemoveOreAmountChangedDelegate(OreAmountDidChange);
        }
    }
}
