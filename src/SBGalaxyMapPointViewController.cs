/*
 * Info panel for one galaxy map system. LoadView picks its content from the system's location
 * type, the player's current location, the beta lock, save-data availability and completion. It
 * shows labels and at most one action: warp, play again, restart (which pushes the confirm-restart
 * screen), or back or warp to the main menu. Systems the player cannot enter show only the reason,
 * or nothing extra. Warp actions pass this controller and the system model to the galaxy nav
 * controller.
 */
using UnityEngine;

public class SBGalaxyMapPointViewController : SBGalaxyMapNavViewController
{
    public override void LoadView()
    {
        // Without a model nothing is built, and the view stays empty.
        if(SystemModel == null)
        {
            SFDebug.LogWarning("Can't LoadView, no system model");
            return;
        }
        
        // Read once and compared with the system's type to decide whether this point is where the
        // player is now.
        SBGalaxyLocationType currentLocationType = SBDataModelController.SharedInstance.CurrentGalaxyLocationType;
        
        // The main menu point uses its own title styling: custom concavity, a tinted colour pair
        // and a shadow text copy.
        if(SystemModel.SystemLocationType == SBGalaxyLocationType.MainMenu)
        {
            SF3DTextGameObject label =  AddNonSelectableLabel(SystemModel.SystemName, 
                                                  new Vector3(0, 0.32f, 0.0f), 
                                                  SBTextAlignment.Center,
                                                  0.80f, 1.0f, 0.5f, SBUITextType.NormalMidBright);
            label.ApplyConcavity(concavity:-26.7f, 
                                 concavityDownwardOffset:0.0f, 
                                 concavityOutwardOffset:-15.71f);
            label.SetMaterialColors(new Color(0.5229204f, 45.0f/255.0f, 255.0f/255.0f, 1.0f), Color.white);
            label.CreateNewShadowBackgroundTextGameObject();
            
            // A current type of None is handled like MainMenu, so the main menu point then reads
            // as the current location.
            if(currentLocationType == SBGalaxyLocationType.MainMenu ||
               currentLocationType == SBGalaxyLocationType.None)
            {
                AddNonSelectableLabel("This is your current\nlocation within the\nGalaxy.",
                                      new Vector3(0, -0.018260868f, 0.0f), 
                                      SBTextAlignment.Center,
                                      0.54f, 1.0f, 0.500f, SBUITextType.NormalMidBright)
                    .ApplyConcavity(concavity:-96.92f, 
                                            concavityDownwardOffset:0.0f, 
                                            concavityOutwardOffset:-8f);
                AddSelectableLabel( "Back to Main Menu", 
                                            new Vector3(0, -0.3356522f, 0.0f), 
                                            new DidSelectUIText(TappedWarp), 
                                            SBTextAlignment.Center, 
                                            0.70f, 1.0f, 0.500f, true);
            }
            else
            {
                // The player is somewhere else, so the main menu point is described as the
                // starting point and warping back is offered.
                AddNonSelectableLabel("This was your starting\npoint within the Galaxy.",
                              new Vector3(0, 0.054f, 0.0f), 
                              SBTextAlignment.Center,
                              0.60f, 1.0f, 0.50f, SBUITextType.NormalMidBright);

                AddSelectableLabel( "Warp to\nMain Menu", 
                            new Vector3(0, -0.25f, 0.0f), 
                            new DidSelectUIText(TappedWarp), 
                            SBTextAlignment.Center, 
                            0.70f, 1.0f, 0.5f, true);
            }
        }
        else
        {
            // Other systems get their title styled by the shared title helper from the system
            // model.
            SetupLocationTitleTextForSystemModel(AddNonSelectableLabel(SystemModel.SystemName, 
                                                  new Vector3(0, 0.32f, 0.0f), 
                                                  SBTextAlignment.Center,
                                                  0.80f, 1.0f, 0.5f, SBUITextType.NormalMidBright),
                                                  SystemModel);
            // The beta lock is checked before availability, so a beta-locked system shows only the
            // coming-soon text and no action, even if the save data would allow it.
            if(SystemModel.IsBetaLocked)
            {
                AddNonSelectableLabel("Not available yet, but\ncoming soon! Keep an eye\nout for beta updates!",
                                      new Vector3(0, -0.052f, 0.0f), 
                                      SBTextAlignment.Center,
                                      0.55f, 1.05f, 0.500f, SBUITextType.NormalMidBright);             
            }
            else if(SBDataSaveController.SharedInstance.LocationShouldBeAvailableOnMap(SystemModel))
            {
                int numberOfLevels = SBDataModelController.SharedInstance.NumberOfLevelsInSystemModel(SystemModel);        
                // The final system shows a fixed label instead of the level count and difficulty
                // lines.
                if(SystemModel.SystemLocationType == SBGalaxyLocationType.FinalSystem)
                {
                    AddNonSelectableLabel("Final Galaxy\nLocation",
                                      new Vector3(0, 0.0f, 0.0f), 
                                      SBTextAlignment.Center,
                                      0.6325f, 1.075f, 0.500f, SBUITextType.NormalMidBright)
                            .ApplyConcavity();
                }
                else
                {
                    AddNonSelectableLabel("Number of Levels: " + numberOfLevels,
                                          new Vector3(0, 0.07f, 0.0f), 
                                          SBTextAlignment.Center,
                                          0.600f, 1.00f, 0.50f, SBUITextType.NormalMidBright)
                        .ApplyConcavity();

                    SF3DTextGameObject difficultyText = AddNonSelectableLabel("Difficulty: " + SystemModel.DifficultyString,
                                          new Vector3(0, -0.07f, 0.0f), 
                                          SBTextAlignment.Center,
                                          0.600f, 1f, 0.50f, SBUITextType.NormalMidBright)
                        .ApplyConcavity();
                    // Only the difficulty substring inside the label is recoloured, using the
                    // model's difficulty-specific main and reflection colours.
                    difficultyText.SetSubTextSectionToColors(((SystemModel).DifficultyString), ((SystemModel).TextMainColorForDifficulty), ((SystemModel).TextReflectionColorForDifficulty));
                
                }
                // Being at this system takes precedence over having completed it. The current
                // location therefore offers only Restart, which passes through the confirmation
                // screen instead of warping directly.
                if(SystemModel.SystemLocationType == currentLocationType)
                {
                    AddSelectableLabel( "Restart Location", 
                                            new Vector3(0, -0.25f, 0.0f), 
                                            new DidSelectUIText(TappedRestartLocationWarp), 
                                            SBTextAlignment.Center, 
                                            0.7225f, 1.0f, 0.500f, true);
                }
                else if(SBDataSaveController.SharedInstance.PlayerHasCompletedSystem(SystemModel.SystemLocationType))
                {
                    // Completed systems show the core emblem and offer a replay.
                    AddCompletedEmblem(SystemModel.SystemLocationType);
                    
                    AddSelectableLabel( "Play Location Again", 
                                            new Vector3(0, -0.311f, 0.0f), 
                                            new DidSelectUIText(TappedWarp), 
                                            SBTextAlignment.Center, 
                                            0.68f, 1.0f, 0.500f, true);
                }
                else
                {
                    // A fresh, available system gets the largest action label, with a pulsing
                    // highlight animation.
                    AddSelectableLabel( "Warp", 
                                new Vector3(0, -0.311f, 0.0f), 
                                new DidSelectUIText(TappedWarp), 
                                SBTextAlignment.Center, 
                                1.0f, 1.0f, 0.500f, true)
                      .AddHighlightAnimation(1.5f, 2.5f, 0.05f, 0.6f, 0.500f)
                     .ApplyConcavity(concavity:-22.0f, 
                                       concavityDownwardOffset:0.0f, 
                                       concavityOutwardOffset:8.0f);
                }
            }
            else
            {
                // The system is unavailable, and the save controller reports why.
                SBGalaxyMapPointLocationAvailibilityConditionType condition = SBDataSaveController.SharedInstance.AvailibilityConditionOfGalaxyMapSystem(SystemModel);
                
                if(condition == SBGalaxyMapPointLocationAvailibilityConditionType.UnavailableDueNoPriorCompleteLocations)
                {
                    // No extra text for this condition
                }
                else if(condition == SBGalaxyMapPointLocationAvailibilityConditionType.UnavailableDueToLackOfCores)
                {
                    // The count is the system's requirement minus the cores already unlocked. For
                    // example, 5 required and 3 unlocked gives "Collect 2 more Neutron Cores",
                    // while a count of exactly 1 drops the plural "s".
                    int coresRequired = SystemModel.NeutrinoCoresRequired - SBDataModelController.SharedInstance.NeutrinoCoresUnlocked();
                    string scoreSubString = coresRequired == 1 ? string.Empty : "s";
                    string coresRequiredString = coresRequired + " more";
                    
                    SF3DTextGameObject textObj = AddNonSelectableLabel("Collect " + coresRequiredString +
                                          " Neutron Core" + scoreSubString + "\nto unlock this location.",
                                          new Vector3(0, 0.0043f, 0.0f), 
                                          SBTextAlignment.Center,
                                          1.0f * 0.6f, 1.0f, 0.500f, SBUITextType.NormalMidBright)
                        .ApplyConcavity(concavity:-35.0f, 
                                       concavityDownwardOffset:0.0f, 
                                       concavityOutwardOffset:-35.68f);
                    
                    // The "N more" text is built as its own string so it can be found again here
                    // and tinted with separate colours.
                    textObj.SetSubTextSectionToColors(coresRequiredString, //substring to find
                                                      new Color(0.6782962f, 0.5514706f, 1.0f, 1.0f), // main text color
                                                      new Color(0.4658661f, 0.1666306f, 0.9852941f, 1.0f)); //main text reflection color
                    
                    AddNonSelectableLabel(  "Complete other galaxy locations\n" +
                                            "and challenges to collect more cores.",
                                            new Vector3(0, -0.2869565217f, 0.0f), 
                                            SBTextAlignment.Center,
                                            0.4f, 1.0f, 0.500f, SBUITextType.NormalMidBright)
                            .SetMaterialColors(SFColorUtilities.GreyWithAlpha(41.0f, 1.0f), Color.white);  
                }
                else
                {
                    // Any other condition only logs a warning, and no explanation text is added.
                    UnityEngine.Debug.LogWarning("Unexpection condition state: " + condition);
                }
            }
        }
    }
    
    /// <summary>
    /// Places a neutron core icon to the right of the panel, using the pulsar variant for the final
    /// system. A check mark is offset by (−0.2, −0.1, −0.25) from the icon, and a small
    /// "Completed!" label sits just below the icon's position.
    /// </summary>
    private void AddCompletedEmblem(SBGalaxyLocationType locationType)
    {
        SBNeutronCoreIconController neutronCoreIconController = 
            locationType == SBGalaxyLocationType.FinalSystem ? SBObjectCache.SharedInstance.NewPulsarNeutronCoreIcon() : SBObjectCache.SharedInstance.NewNeutronCoreIcon();
        neutronCoreIconController.transform.parent = gameObject.transform;
        neutronCoreIconController.transform.localRotation = Quaternion.identity;
        neutronCoreIconController.transform.localPosition = 
            SFNavigationController.LocalPositionForRelativePosition(new Vector3(0.37f, 0.0f, 0.0f));
        
        SBAngleArrowIconController checkMarkIconController = SBObjectCache.SharedInstance.NewAngleArrowIcon();
        checkMarkIconController.transform.parent = this.transform;
        checkMarkIconController.transform.localRotation = Quaternion.identity;
        checkMarkIconController.transform.localPosition = neutronCoreIconController.transform.localPosition + new Vector3(-0.2f, -0.1f, -0.25f);
        checkMarkIconController.SetupAsCheckMark();                                       
        
        AddNonSelectableLabel("Completed!",
                          new Vector3(0.372f, -0.08434782609f, 0.0f), 
                          SBTextAlignment.Center,
                          0.30f, 1.0f, 0.500f, SBUITextType.NormalMidBright);
    }
    

    private void TappedWarp(SF3DTextGameObject textObj)
    {
        GalaxyNavController.GalaxyMapTappedWarp(this, SystemModel);
    }
    private void TappedRestartLocationWarp(SF3DTextGameObject textObj)
    {
        // The pushed confirmation screen receives the same system model, and its Yes button ends
        // in the same GalaxyMapTappedWarp call.
        GalaxyNavController.PushViewController<SBGalaxyMapPointConfirmRestartViewController>(true, SystemModel);
    }
    
    public override float PostScaledSelectedItemScale(float originalScaleIn)
    {
        // Halves how far the selected scale departs from 1. For example, 1.40 becomes 1.20 and
        // 1.15 becomes 1.075.
        return 1.0f + (((originalScaleIn - 1.0f) * 0.5f));
    }
}
