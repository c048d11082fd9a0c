/*
 * Offers music and sound volume sliders plus a soundtrack notice. While a slider moves, the new
 * value goes straight to the music controller or to AudioListener.volume. When a drag finishes,
 * the value is written to settings with the SaveToDiskIfChanged mode. On Apple TV the same save is
 * made for both sliders when the view pops out. A hidden label, added only when debug is enabled
 * and the device is not an Apple TV, toggles the music debug view.
 */
using UnityEngine;

public class SBNavigationOptionsMusicAndAudioViewController : SBNavigationOptionsBaseViewController
{
    SF3DUISlider musicVolSlider;
    SF3DUISlider audioVolSlider;

    public override void LoadView()
    {
        musicVolSlider = AddNewUISliderCell("Music Volume", SBMusicController.SharedInstance.MainVolume, MusicVolumeSliderChanged, MusicVolumeSliderFinishedChanging);
        audioVolSlider = AddNewUISliderCell("Sound Volume", AudioListener.volume, SoundVolumeSliderChanged, SoundVolumeSliderFinishedChanging);
        if (!SFEngineController.DeviceIsAppleTV()) {
            // Off Apple TV the notice is a tappable label that opens an external link; on Apple TV
            // it is plain text.
            AddSelectableLabel("Get the Broken Space Soundtrack", new Vector3(0, -0.2452174f, 0), (_) =>
            {
                Application.OpenURL("http://album.soundtrack.example");
            }, SBTextAlignment.Center, 0.61749995f).ApplyConcavity(-17f, 0f, -27f);
        } else {
            AddNonSelectableLabel("Check out the Broken Space Soundtrack\nat album.soundtrack.example", new Vector3(0, -0.2060869f, 0), SBTextAlignment.Center, 0.4f, 1, 0.5f, SBUITextType.NormalMidBright).ApplyConcavity();
        }
        if (SFDebug.Enabled && !SFEngineController.DeviceIsAppleTV()) {
            AddSelectableLabel(" . . . . . l", new Vector3(-0.45f, -0.475f, 0), SwitchMusicDebug, SBTextAlignment.Center, 2.0f).DisableAllRenderers();
        }
    }

    private void MusicVolumeSliderChanged(float newValue, SF3DUISlider uiSlider)
    {
        SBMusicController.SharedInstance.MainVolume = newValue;
    }

    private void MusicVolumeSliderFinishedChanging(float newValue, SF3DUISlider uiSlider)
    {
        SBSettingsController.SetSettingsValueForKey(SBSettingsFloatKeys.MusicVolume, newValue, SBSettingsValueSaveMode.SaveToDiskIfChanged);
    }

    private void SoundVolumeSliderChanged(float newValue, SF3DUISlider uiSlider)
    {
        AudioListener.volume = newValue;
    }

    private void SoundVolumeSliderFinishedChanging(float newValue, SF3DUISlider uiSlider)
    {
        SBSettingsController.SetSettingsValueForKey(SBSettingsFloatKeys.SoundVolume, newValue, SBSettingsValueSaveMode.SaveToDiskIfChanged);
    }

    public void SwitchMusicDebug(SF3DTextGameObject textLabel)
    {
        SBMusicController.SharedInstance.SwitchMusicDebugView ();
    }

    public override void ViewNavigationStateWillChange(SFNavigationViewControllerState viewState, bool animated)
    {
        base.ViewNavigationStateWillChange(viewState, animated);

        if(viewState == SFNavigationViewControllerState.PopOut && SFEngineController.DeviceIsAppleTV())
        {
            // Uses the same save calls as the end of a drag, passing each slider's current value.
            MusicVolumeSliderFinishedChanging(musicVolSlider.CurrentValue(), musicVolSlider);
            SoundVolumeSliderFinishedChanging(audioVolSlider.CurrentValue(), audioVolSlider);
        }
    }

    public override float PostScaledSelectedItemScale(float originalScaleIn)
    {
        // Halves how much a selected item grows: an original scale of 1.2 becomes 1.1.
        return 1 + (originalScaleIn - 1)*0.5f;
    }

    public override Vector2 NavigationMoveSelectionSecondaryMinimumDelta()
    {
        return new Vector2(2f, 0.25f);
    }
}
