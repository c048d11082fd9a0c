/*
 * Shows a one-time galaxy map tutorial overlay whose text depends on a prompt type passed in as
 * the context object. LoadView creates a hidden Continue button, fades in the tutorial gradient
 * and starts a coroutine that swaps in the section's labels with a staggered flip and then reveals
 * the button. Tapping Continue on the last section records the prompt as presented, clears the
 * gradient, flips everything out and tells the navigation controller the tutorial is finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SBGalaxyTutorialNavigationViewController : SBNavigationViewController
{
    /// <summary>
    /// Number of sections; with 1, the first Continue tap ends the tutorial.
    /// </summary>
    private const int kTotalTutorialSections = 1;
    SF3DTextGameObject continueButton;

    /// <summary>
    /// Section currently shown; starts at -1 so the first coroutine run adds section 0.
    /// </summary>
    int currentTutorialIndex;
    /// <summary>
    /// Holds every label of the current section, shadow copies included, so they animate out
    /// together.
    /// </summary>
    List<SF3DTextGameObject> currentTutorialLabels = new List<SF3DTextGameObject>();
    SBOneTimePromptType promptTypeToPresent;

    public override string Title
    {
        get
        {
            return "Galaxy Tutorial";
        }
    }

    public override void LoadView()
    {
        promptTypeToPresent = ContextObjectOfType<SBOneTimePromptType>( true );
        // Loading continues after the warning; with None no labels are added and only the Continue
        // button appears.
        if( promptTypeToPresent == SBOneTimePromptType.None )
        {
            Debug.LogWarning( "Loaded None from ContextObject for prompt type" );
        }

        continueButton =  AddSelectableLabel( "Continue", new Vector3(0f,-0.35f,0f),  TappedContinue, SBTextAlignment.Center, 0.75f, 1f, 0.5f, true).ApplyConcavity( -24.93f, 0f, -8f );
        continueButton.gameObject.SetActive( false );

        NavController.SetUICameraGradientTypeOverDuration(SFBackgroundGradientType.GalaxyMapTutorial, 1.0f);

        currentTutorialIndex = -1;
        StartCoroutine(SwitchToNextTextAnimated());
    }
    
    /// <summary>
    /// Label content depends only on promptTypeToPresent; tutorialIndex is just stored, and prompt
    /// types other than the two handled add no labels.
    /// </summary>
    void AddLabelsForTutorialIndex( int tutorialIndex )
    {
        float mediumLargerShadowedTextSize = 0.6f;
        float textScalarB = 1.1f;
        float textScalarC = 0.5f;

        if( promptTypeToPresent == SBOneTimePromptType.GalaxyMapIntro )
        {
            SF3DTextGameObject welcomeLabel = AddNonSelectableLabel( "Welcome to the\nGalaxy Map", new Vector3(0,0.3f,0), SBTextAlignment.Center, mediumLargerShadowedTextSize * 1.075f, textScalarB, textScalarC, SBUITextType.NormalMidBright).SetMaterialColors( new Color( 0.4411765f, 0.2270761f, 0.4175516f ), Color.white ).ApplyConcavity( -35f, 0f, -8f );
            SF3DTextGameObject welcomeLabelBack = welcomeLabel.CreateNewShadowBackgroundTextGameObject();
            currentTutorialLabels.Add( welcomeLabel );
            currentTutorialLabels.Add( welcomeLabelBack );

            SF3DTextGameObject instructionsLabel = AddNonSelectableLabel( "Choose your next location. Each\n path is a different difficulty.", new Vector3(0,-0.0321877f,0), SBTextAlignment.Center, mediumLargerShadowedTextSize, 1f, textScalarC, SBUITextType.NormalMidBright ).ApplyConcavity( -46f, 0f, -21.12f).SetMaterialColors( SFColorUtilities.GreyWithAlpha( 158f, 1f), Color.white );
            currentTutorialLabels.Add( instructionsLabel );
    
        }
        else if( promptTypeToPresent == SBOneTimePromptType.GalaxyMapChallenges )
        {
            SF3DTextGameObject welcomeLabel = AddNonSelectableLabel( "Challenges Now Available", new Vector3(0,0.3f,0), SBTextAlignment.Center, 0.6f * 1.15f * 1.15f, 1f, textScalarC, SBUITextType.NormalMidBright ).ApplyConcavity( -22.78f, 0f, -36.8f ).SetMaterialColors( new Color( 0.625f, 0.3628296f, 0.1930147f ), Color.white );
            SF3DTextGameObject welcomeLabelBack = welcomeLabel.CreateNewShadowBackgroundTextGameObject();
            currentTutorialLabels.Add( welcomeLabel );
            currentTutorialLabels.Add( welcomeLabelBack );

            SF3DTextGameObject instructionsLabel = AddNonSelectableLabel( "Select flashing orange locations to\nunlock additional Neutron Star Cores.", new Vector3(0,-0.0321877f,0), SBTextAlignment.Center, mediumLargerShadowedTextSize * 0.9f * 1.15f, 1f, textScalarC, SBUITextType.NormalMidBright ).ApplyConcavity( -42f, 0f, -46.59f);
            // Recolors the word orange to match the flashing locations the text describes.
            instructionsLabel.SetSubTextSectionToColors( "orange", new Color( 1f, 0.7225152f, 0.4705882f ), new Color( 1f, 0.5091278f, 0.1911765f ) );
            currentTutorialLabels.Add( instructionsLabel);
        }
        currentTutorialIndex = tutorialIndex;
    }
    
    public override void Update()
    {
        if( Input.GetKey( KeyCode.A))
        {
        }   
    }
    
    void TappedContinue(SF3DTextGameObject textGameObjSelected)
    {
        if( currentTutorialIndex >= kTotalTutorialSections )
        {
            return;
        }

        // With one section the first coroutine leaves the index at 0, so 0 + 1 == 1 and this tap
        // finishes the tutorial.
        if( currentTutorialIndex + 1 == kTotalTutorialSections )
        {
            SBDataSaveController.SharedInstance.MarkPromptTypeAsPresented( promptTypeToPresent  );
            NavController.SetUICameraGradientTypeOverDuration( SFBackgroundGradientType.Clear, 0.75f);
            foreach( SF3DTextGameObject labelObj in currentTutorialLabels )
            {
                labelObj.Animate( SF3DTextAnimationType.ScaleVerticalFlipOut, 0.5f, null, true, SFTimeType.Menu);
            }
            continueButton.Animate( SF3DTextAnimationType.ScaleVerticalFlipOut, 0.5f, null, true, SFTimeType.Menu );
            NavController.GalaxyMapTutorialFinished();
        }
        else
        {
            StartCoroutine(SwitchToNextTextAnimated());
        }
    }
        
    /// <summary>
    /// Outgoing labels flip out over 0.3 s and the list is cleared, then after 0.2 s the next
    /// section's labels are built and flipped in one by one, 0.1 s apart. The Continue button
    /// appears only while it is still inactive, 0.4 s after the last label.
    /// </summary>
    IEnumerator SwitchToNextTextAnimated()
    {
        foreach( SF3DTextGameObject labelObj in currentTutorialLabels)
        {
            labelObj.Animate( SF3DTextAnimationType.ScaleVerticalFlipOut, 0.3f, null, true, SFTimeType.Menu );
        }
        currentTutorialLabels.Clear();

        yield return WaitForRealSeconds(0.2f);
        AddLabelsForTutorialIndex( currentTutorialIndex + 1);

        foreach( SF3DTextGameObject labelObj in currentTutorialLabels )
        {
            // Hidden first so that no label shows before its own staggered flip-in starts.
            labelObj.gameObject.SetActive( false );
        }
        foreach( SF3DTextGameObject labelObj in currentTutorialLabels )
        {
            labelObj.Animate( SF3DTextAnimationType.ScaleVerticalFlipIn, 0.4f, null, true, SFTimeType.Menu );
            labelObj.gameObject.SetActive( true );
            yield return WaitForRealSeconds(0.1f);
        }
        if(continueButton.gameObject.activeSelf == false)
        {
            yield return WaitForRealSeconds(0.4f);
            continueButton.gameObject.SetActive(true);
            continueButton.Animate( SF3DTextAnimationType.ScaleVerticalFlipIn, 0.4f, null, true, SFTimeType.Menu );
            continueButton.AddHighlightAnimation(1.5f, 1.5f, 0.05f, 0.6f, 0.5f);
        }
    }
    

}
