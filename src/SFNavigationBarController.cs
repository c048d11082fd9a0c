/*
 * Builds and updates a navigation bar whose back button, title with shadow background and optional
 * right item are all parented under this transform. CreateNavigationBar needs to run before
 * SetTitleStringAnimated, since the animated path also animates the back button. An animated title
 * change keeps the old title and its background in the outgoing fields until their slide-out
 * finishes and TitleAnimateOutFinished destroys them. Showing and hiding toggle the whole
 * GameObject, children included.
 */
using UnityEngine;

// As opposed to the iOS navigation bar, the SF3D navigation bar interleaves its view with the overall menu view.
// This sets up a back button, an unselectable title with an animated transition, and a right item.
public class SFNavigationBarController : MonoBehaviour {
    SF3DTextGameObject navBarBackButton;
    SF3DTextGameObject navBarTitleLabel;
    SF3DTextGameObject navBarTitleBackgroundLabel;
    SF3DTextGameObject outGoingNavBarTitleLabel;
    SF3DTextGameObject outGoingNavBarTitleBackgroundLabel;

    // This GameObject is put at a specific spot on the nav bar.
    GameObject navBarRightItem;

    // This method defines all of the Nav bar's sub gameObjects
    public void CreateNavigationBar(DidSelectUIText didSelectBackCallBack) {
        navBarBackButton = SF3DTextController.SharedInstance.New3DTextWithString("< Back", SBUITextType.Tappable, SBTextAlignment.Center, 0.51f, 1.0f, 0, 1.0f, false);

		// On Apple TV the back button is not drawn, but its selectable area and callback are still
		// set up below.
		if (SFEngineController.DeviceIsAppleTV()) {
			navBarBackButton.DisableAllRenderers();
		}

        navBarBackButton.AddSelectableAreaWithCallback(didSelectBackCallBack, 1.0f);
        navBarBackButton.transform.parent = this.transform;
        float widthScalar = SFEngineController.AspectRatioWidthScalarBasedOn16x9TowardsiPhoneXPercentage(1.2825f, false);
        // Placed up and to the left in navigation-relative space, with the x offset multiplied by
        // the aspect-ratio width scalar.
        navBarBackButton.transform.localPosition = SFNavigationController.LocalPositionForRelativePosition(new Vector3(-0.4f*widthScalar,0.4f,0));
    }

    // Note: Pass SFColorUtilities.NullColor for no titleLabel main color
    public void SetTitleString(string navBarTitleString, Color titleLabelMainColor) {
        // A direct call destroys the previous title and shadow; the animated path clears these
        // fields first so that the old labels survive for their exit animation.
        if (navBarTitleLabel != null) {
            Object.Destroy(navBarTitleLabel.gameObject);
        }

        if (navBarTitleBackgroundLabel != null) {
            Object.Destroy(navBarTitleBackgroundLabel.gameObject);
        }

        navBarTitleLabel = SF3DTextController.SharedInstance.New3DTextWithString(navBarTitleString, SBUITextType.NormalMidBright, SBTextAlignment.Center, 0.81f, 1.05f, 0, 0.6f, false);

        navBarTitleLabel.ApplyConcavity(-26.7f, 0.0f, -15.71f);

        // NullColor acts as a sentinel meaning the text type's default colour is kept.
        if (titleLabelMainColor != SFColorUtilities.NullColor) {
            navBarTitleLabel.SetMaterialMainColor(titleLabelMainColor);
        }

        navBarTitleLabel.transform.parent = this.transform;
        navBarTitleLabel.transform.localPosition = SFNavigationController.LocalPositionForRelativePosition(new Vector3(0,0.4f,0));
        navBarTitleLabel.transform.localRotation = Quaternion.identity;

        // The shadow background is created last, from the fully configured and placed label.
        navBarTitleBackgroundLabel = navBarTitleLabel.CreateNewShadowBackgroundTextGameObject();
    }

    // Note: Pass SFColorUtilities.NullColor for no titleLabel main color
    public void SetTitleStringAnimated(string navBarTitleString, Color titleMainColor, bool animateLeft, float animationDuration) {
        // On the first title there is nothing to animate out, so it falls back to setting the
        // title at once.
        if (navBarTitleLabel == null) {
            Debug.LogWarning("navBarTitleLabel null in SFNavigationBarController.SetTitleStringAnimated");
            SetTitleString(navBarTitleString, titleMainColor);
            return; // Animating in the very first title it seems... no need to animate out here.
        }

        // Identical text means no new labels and no animation.
        if (navBarTitleLabel.Text == navBarTitleString) {
            return;
        }

        // Clearing the current fields before SetTitleString keeps it from destroying the labels
        // that are about to animate out.
        outGoingNavBarTitleLabel = navBarTitleLabel;
        navBarTitleLabel = null;

        outGoingNavBarTitleBackgroundLabel = navBarTitleBackgroundLabel;
        navBarTitleBackgroundLabel = null;

        SetTitleString(navBarTitleString, titleMainColor);

        // Left means the old title slides out left and the new one slides in from the right; the
        // back button's letter tilt runs 15% longer than the slide.
        if (animateLeft) {
            // Both outgoing labels report back to TitleAnimateOutFinished, which destroys each one
            // when its slide ends.
            outGoingNavBarTitleLabel.Animate(SF3DTextAnimationType.RandomSlideOutToLeft, animationDuration, TitleAnimateOutFinished, true);
            outGoingNavBarTitleBackgroundLabel.Animate(SF3DTextAnimationType.RandomSlideOutToLeft, animationDuration, TitleAnimateOutFinished, true);
            navBarTitleLabel.Animate(SF3DTextAnimationType.RandomSlideInFromRight, animationDuration);
            navBarTitleBackgroundLabel.Animate(SF3DTextAnimationType.RandomSlideInFromRight, animationDuration);
            navBarBackButton.Animate(SF3DTextAnimationType.TiltLettersRightToLeft, animationDuration*1.15f);
        }
        else {
            outGoingNavBarTitleLabel.Animate(SF3DTextAnimationType.RandomSlideOutToRight, animationDuration, TitleAnimateOutFinished, true);
            outGoingNavBarTitleBackgroundLabel.Animate(SF3DTextAnimationType.RandomSlideOutToRight, animationDuration, TitleAnimateOutFinished, true);
            navBarTitleLabel.Animate(SF3DTextAnimationType.RandomSlideInFromLeft, animationDuration);
            navBarTitleBackgroundLabel.Animate(SF3DTextAnimationType.RandomSlideInFromLeft, animationDuration);
            navBarBackButton.Animate(SF3DTextAnimationType.TiltLettersLeftToRight, animationDuration*1.15f);
        }
    }

    // This method parents a GameObject to the nav bar as its right item, replacing any previous one.
    public void SetNavBarRightItem(GameObject navBarRightItemIn) {
        // Any previous item is destroyed even when the new one is null, so passing null clears the
        // slot; the warning fires only when replacing one item with another.
        if (navBarRightItem != null) {
            if (navBarRightItemIn != null) {
                Debug.LogWarning("Nav bar right item already set to " + navBarRightItem.name, navBarRightItem);
            }
            Object.Destroy(navBarRightItem);
        }

        if (navBarRightItemIn != null) {
            navBarRightItemIn.transform.parent = this.transform;
        }
        navBarRightItem = navBarRightItemIn;
    }

    public GameObject NavBarRightItem() {
        return navBarRightItem;
    }

    private void TitleAnimateOutFinished(SF3DTextGameObject textObject) {
        // Clears whichever outgoing field still refers to this object; if a newer animated change
        // has already overwritten the fields, the earlier label is still destroyed because it is
        // passed in directly.
        if (outGoingNavBarTitleLabel == textObject) {
            outGoingNavBarTitleLabel = null;
        }

        if (outGoingNavBarTitleBackgroundLabel == textObject) {
            outGoingNavBarTitleBackgroundLabel = null;
        }

        if (textObject != null) {
            Object.Destroy(textObject.gameObject);
        }
    }

    public void ShowNavigationBar() {
        this.gameObject.SetActive(true);
    }

    public void HideNavigationBar() {
        this.gameObject.SetActive(false);
    }
}
