/*
 * Lets the player pick one of three graphics levels from a multi-selector and applies the choice
 * at once. LoadView converts the stored level to an index to set the selector's starting option.
 * When the selection changes, the index is turned back into a level and stored through the
 * settings controller. The main camera's controller then switches its vertex grid and beautify
 * shader to match. The two conversion methods must stay mirror images of each other and of the
 * order of the three option labels.
 */
using UnityEngine;

public class SBNavigationGraphicsSettingsViewController : SBNavigationOptionsBaseViewController
{
    public override string Title
    {
        get
        {
            return "Graphics";
        }
    }

    public override void LoadView()
    {
        float titleSizeScalar = 0.85f;
        // Options are shown in index order, so "Normal" is index 0 (Minimal), "High" is 1
        // (Distortion) and "Very High" is 2 (DistortionPlusBeautify).
        AddNewUIMultiSelectionCell("Graphics Level", DidUpdateGraphicsLevelSetting, titleSizeScalar, 0.515f, IndexForGraphicsLevel(SBSettingsController.GraphicsLevelSetting()),
            new string[] {
                "Normal",
                "High",
                "Very High"
            });
    }

    private void DidUpdateGraphicsLevelSetting(int selectedIndex, string selectedText, SF3DUIMultiSelector multiSelector)
    {
        SBSettingsController.GraphicsLevelSettingType graphicsLevel = GraphicsLevelForIndex(selectedIndex);
        SBSettingsController.SetGraphicsLevelSetting(graphicsLevel);

        SBMainCameraController mainCameraController = Camera.main != null ? Camera.main.GetComponent<SBMainCameraController>() : null;
        if(mainCameraController != null)
        {
            // Distortion and DistortionPlusBeautify both use the vertex grid, and only
            // DistortionPlusBeautify also gets the beautify shader, so Minimal and None turn both
            // off.
            if(graphicsLevel == SBSettingsController.GraphicsLevelSettingType.Distortion ||
                graphicsLevel == SBSettingsController.GraphicsLevelSettingType.DistortionPlusBeautify)
            {
                mainCameraController.EnableVertexGrid();
            }
            else
            {
                mainCameraController.DisableVertexGrid();
            }

            if(graphicsLevel == SBSettingsController.GraphicsLevelSettingType.DistortionPlusBeautify)
            {
                mainCameraController.SetupBeautifyShader();
            }
            else
            {
                mainCameraController.DisableBeautifyShader();
            }
        }
        else
        {
            Debug.LogError("Couldn't find main camera controller");
        }
    }

    private int IndexForGraphicsLevel(SBSettingsController.GraphicsLevelSettingType graphicsLevel)
    {
        if(graphicsLevel == SBSettingsController.GraphicsLevelSettingType.Minimal) return 0;
        else if(graphicsLevel == SBSettingsController.GraphicsLevelSettingType.Distortion) return 1;
        else if(graphicsLevel == SBSettingsController.GraphicsLevelSettingType.DistortionPlusBeautify) return 2;
        else
        {
            Debug.LogError("Unknown graphics level: " + graphicsLevel);
            // Any level outside the three known ones falls back to index 0, the first option.
            return 0;
        }
    }

    private SBSettingsController.GraphicsLevelSettingType GraphicsLevelForIndex(int index)
    {
        if(index == 0) return SBSettingsController.GraphicsLevelSettingType.Minimal;
        else if(index == 1) return SBSettingsController.GraphicsLevelSettingType.Distortion;
        else if(index == 2) return SBSettingsController.GraphicsLevelSettingType.DistortionPlusBeautify;
        else
        {
            Debug.LogError("Unknown index type: " + index);
            // An out-of-range index yields None, which the caller still stores and which then
            // disables both camera effects.
            return SBSettingsController.GraphicsLevelSettingType.None;
        }
    }
}
