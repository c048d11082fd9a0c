using System.Globalization;
using Xunit;

[Collection("Game")]
public class SaveCultureTests
{
	// The save file joins list values with commas: a fraction written as "0,35" must not split.
	[Fact]
	public void SettingsFractionsSurviveARestartUnderADecimalCommaCulture()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		try {
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			GameTestSetup.FreshSave();
			SBSettingsController.SetSettingsValueForKey(SBSettingsFloatKeys.PlayerSpeed, 0.35f);
			GameTestSetup.ReloadSave();
			Assert.Equal(0.35f, SBSettingsController.SettingsValueForKey(SBSettingsFloatKeys.PlayerSpeed));
			Assert.Equal(0.95f, SBSettingsController.SettingsValueForKey(SBSettingsFloatKeys.TouchInputSensitivity));
		} finally {
			CultureInfo.CurrentCulture = culture;
		}
	}
}
