/*
 * Shows a premium-upgrade screen with a description and a Buy Now button, plus a Restore Purchase
 * button everywhere except Android. Both buttons start the same in-app purchase transaction and
 * differ only in its final flag. On success the buttons are disabled, premium mode is saved as
 * unlocked, and a coroutine animates the old labels out and builds a confirmation screen whose
 * Continue button pops this controller. Any failure other than a user cancel pushes the nested
 * failure screen, with the error text passed as its context.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SBNavigationPremiumUnlockController : SBNavigationViewController
{
    /// <summary>
    /// Shared with the nested failure controller so both screens show the same title.
    /// </summary>
    public const string kPremiumTitle = "Premium";

    // Member Variables
    SF3DTextGameObject buyNowButton;
    /// <summary>
    /// Stays null on Android because LoadView does not create it there, which is why each later use
    /// checks for null.
    /// </summary>
    SF3DTextGameObject restorePurchaseButton;

    public override Color TitleMainColor
    {
        get
        {
            return new Color(0.7426471f, 0.4621584f, 0.2075043f);
        }
    }
    public override string Title { get { return kPremiumTitle; } }

    public override void LoadView()
    {
        // Text
        SF3DTextGameObject descriptionLabel = AddNonSelectableLabel("Upgrade to Premium Mode to disable ads and\nhave unlimited retries for every location.", new Vector3(0f, 0.04f, 0f), SBTextAlignment.Center, 0.48f, 1f, 0.5f).ApplyConcavity();
        // Recolours only the named phrases inside the description; both phrases appear in the
        // label text above.
        descriptionLabel.SetSubTextSectionToColors("disable ads", new Color(1f, 0.8338742f, 0.5367647f), SFColorUtilities.GreyWithAlpha(0.662f));
        descriptionLabel.SetSubTextSectionToColors("Premium Mode", new Color(1f, 0.591785f, 0.1544118f), Color.white);

        // Without the restore button, Buy Now is centred at x 0; otherwise it sits at x -0.248,
        // mirroring the restore button at +0.248.
        Vector3 buyNowLocation = SFEngineController.DeviceIsAndroid() ? new Vector3(0f, -0.26f, 0f) : new Vector3(-0.248f, -0.26f, 0f);
        buyNowButton = AddSelectableLabel("Buy Now", buyNowLocation, TappedUnlockPremium, SBTextAlignment.Center, 0.68f, 1f, 0.5f, true).AddHighlightAnimation(1.5f, 1.5f, 0.05f, 0.6f, 0.5f);

        // Buttons -- the restore button is only offered on non-Android platforms
        if(!SFEngineController.DeviceIsAndroid())
            restorePurchaseButton = AddSelectableLabel("Restore\nPurchase", new Vector3(0.248f, -0.26f - 0.0113043f, 0f), TappedRestorePurchase, SBTextAlignment.Center, 0.55f, 1f, 0.5f, true);
    }
    void TappedUnlockPremium(SF3DTextGameObject textGameObj)
    {
        // The trailing false is the only difference from TappedRestorePurchase, which passes true;
        // both report to the same success and failure callbacks.
        SBInAppPurchasesManager.SharedInstance.BeginUnlockPremiumTransaction(PurchasePremiumUnlockSuccess, PurchasePremiumUnlockFailed, this, false);
    }
    void TappedRestorePurchase(SF3DTextGameObject textGameObj)
    {
        SBInAppPurchasesManager.SharedInstance.BeginUnlockPremiumTransaction(PurchasePremiumUnlockSuccess, PurchasePremiumUnlockFailed, this, true);
    }
    void TappedPostPurchaseContinue(SF3DTextGameObject textGameObj)
    {
        // Reached only from the Continue label that co_BeginDidPurchaseVisualSequence adds after a
        // successful purchase.
        NavController.PopViewController(true, true);
    }

    void PurchasePremiumUnlockSuccess()
    {
        Debug.Log("Premium Unlock Purchase success!");

        if(buyNowButton != null)
        {
            // The buttons are disabled here and then hidden 0.7 s later, once the out-animations
            // in the coroutine have had time to play.
            buyNowButton.StopHighlightAnimation(true);
            buyNowButton.DisableResponder();
        }
        if(restorePurchaseButton != null)
        {
            restorePurchaseButton.DisableResponder();
        }

        //do unlock here
        SBDataSaveController.SharedInstance.SetPremiumModeToUnlocked();
        // The unlock is saved before the visual sequence starts, so it does not depend on the
        // animation finishing.
        StartCoroutine(co_BeginDidPurchaseVisualSequence());
    }
    void PurchasePremiumUnlockFailed(string failureDescription)
    {
        Debug.Log("Premium unlocked failed: " + failureDescription);

        // Only the exact text "User Canceled" is just logged; any other description, including an
        // empty one, opens the failure screen.
        if (failureDescription != "User Canceled")
        {
            NavController.PushViewController<SBNavigationPremiumUnlockFailedController>(true, failureDescription);
        }
    }

    IEnumerator co_BeginDidPurchaseVisualSequence()
    {
        // Hide extra labels
        foreach(SF3DTextGameObject textGameObj in AddedSubLabels)
        {
            // Labels shorter than 20 characters get 0.5 and longer ones get 0.25; for example "Buy
            // Now" (7 characters) gets 0.5, while the two-line description gets 0.25.
            textGameObj.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, textGameObj.Text.Length < 20 ? 0.5f : 0.25f);
        }
        // Waits for the out-animations before it hides the buttons and adds the confirmation
        // labels.
        yield return SFTimeController.WaitForSeconds(0.7f, true);
        if(buyNowButton != null)
            buyNowButton.gameObject.SetActive(false);
        if (restorePurchaseButton != null)
            restorePurchaseButton.gameObject.SetActive(false);

        SF3DTextGameObject unlockedLabel = AddNonSelectableLabel("Premium Unlocked!", new Vector3(0f, 0.2f, 0f), SBTextAlignment.Center, 0.702f, 1.1f, 0.5f);
        // The shadow background is a separate label, so it is animated in on its own below.
        SF3DTextGameObject unlockedLabelBackground = unlockedLabel.CreateNewShadowBackgroundTextGameObject();
        unlockedLabel.SetMaterialMainColor(new Color(0.8088235f, 0.5187626f, 0f));

        SF3DTextGameObject thanksLabel = AddNonSelectableLabel("Ads are now disabled and unlimited retries are enabled.\nThank you for supporting Broken Space.", new Vector3(0f, -0.0234f, 0f), SBTextAlignment.Center, 0.42f, 1f, 0.5f);

        SF3DTextGameObject continueLabel = AddSelectableLabel("Continue", new Vector3(0f, -0.2713043f, 0f), TappedPostPurchaseContinue, SBTextAlignment.Center, 0.7f, 1f, 0.5f, true).ApplyConcavity().AddHighlightAnimation(1.5f, 1.5f, 0.05f, 0.6f, 0.5f);

        unlockedLabel.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.6f);
        unlockedLabelBackground.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.5f);
        thanksLabel.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.5f);
        continueLabel.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.8f);
        AnimateIn();
    }
    
    

    // Failed Controller
    class SBNavigationPremiumUnlockFailedController : SBNavigationViewController
    {
        public override string Title { get { return SBNavigationPremiumUnlockController.kPremiumTitle; } }

        public override void LoadView()
        {
            AddNonSelectableLabel("Sorry, the request could not be completed.", new Vector3(0f, 0.2f, 0f), SBTextAlignment.Center, 0.46f, 1f, 0.5f);
            // The error text appears only when a string was passed as context, as
            // PurchasePremiumUnlockFailed does; it is split with
            // StringDividedIntoLinesOfMaxLength(50).
            if(ContextObjectOfType<string>(true) != null)
                AddNonSelectableLabel(ContextObjectOfType<string>(false).StringDividedIntoLinesOfMaxLength(50), new Vector3(0f, -0.0234f, 0f), SBTextAlignment.Center, 0.4f, 1f, 0.5f);
            // Back pops this failure screen, which returns to the premium screen it was pushed on
            // top of.
            AddSelectableLabel("Back", new Vector3(0f, -0.2713043f, 0f), (SF3DTextGameObject textObject) => { NavController.PopViewController(true, true); }, SBTextAlignment.Center, 0.7f, 1f, 0.5f, true).ApplyConcavity();
        }
    }
}
