using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Upgrades bought with ore, an upgrade tried out, and premium asked of the store, from the main
// menu of a player who has completed the intro location.
public class UpgradeAndPremiumTests
{
	[Fact]
	public void AnUpgradeSpendsOreAndIsKeptInTheSaveAndTooLittleOreAsksForMore()
	{
		InOwnProcess.Run(nameof(UpgradeTheCannon));
	}

	[Fact]
	public void TryingOutAnUpgradePlaysWithItUntilDoneAndLeavesItLocked()
	{
		InOwnProcess.Run(nameof(TryOutTheCannon));
	}

	[Fact]
	public void BuyingPremiumFromTheMenuShowsTheStoresRefusalAndLeavesTheGameUnpaid()
	{
		InOwnProcess.Run(nameof(BuyPremium));
	}

	static void StartAfterTheIntroLocation(int ore)
	{
		InOwnProcess.Start(SBGameStartupState.NavigationDirect, 0);
		SBDataSaveController.SharedInstance.MarkGalaxyLocationAsCompleted(SBGalaxyLocationType.IntroSystemV2, SBLocationChallengeType.None);
		SBDataSaveController.SharedInstance.PlayerEarnedOre(ore);
		InOwnProcess.Frames(120);
	}

	// The save as the game has written it to its files, read back as the next start does.
	static SBDataSaveController SaveAsWritten()
	{
		string written = Application.persistentDataPath;
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		foreach (string file in Directory.GetFiles(written)) {
			File.Copy(file, Path.Combine(Application.persistentDataPath, Path.GetFileName(file)));
		}
		SBDataSaveController.SharedInstance.DeleteAllDataFromSavedFile();
		return SBDataSaveController.SharedInstance;
	}

	static void OpenTheCannonUpgrades()
	{
		MenuScreen.Tap("Upgrades");
		InOwnProcess.Frames(120);
		MenuScreen.TapButtonOf("Cannon");
		InOwnProcess.Frames(120);
		Assert.True(MenuScreen.Shows("Unlock Level 1 Cannon"));
	}

	static void UpgradeTheCannon()
	{
		StartAfterTheIntroLocation(100);
		OpenTheCannonUpgrades();
		Assert.True(MenuScreen.Shows("100"));
		MenuScreen.Tap("Upgrade\n75");
		InOwnProcess.Frames(120);
		Assert.True(MenuScreen.Shows("Cannon Level 2"));
		Assert.True(MenuScreen.Shows("25"));

		MenuScreen.Tap("Upgrade\n150");
		InOwnProcess.Frames(120);
		Assert.True(MenuScreen.Shows("More Iridium Ore Needed"));
		MenuScreen.Tap("Go Back");
		InOwnProcess.Frames(120);
		Assert.True(MenuScreen.Shows("Cannon Level 2"));

		SBDataSaveController save = SaveAsWritten();
		Assert.True(save.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.CannonUnlock));
		Assert.False(save.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.CannonUpgrade1));
		Assert.Equal(25, save.PlayerAvailableOre());
	}

	static void TryOutTheCannon()
	{
		StartAfterTheIntroLocation(0);
		OpenTheCannonUpgrades();
		MenuScreen.Tap("Try Out");
		InOwnProcess.Frames(600);
		SBGameplayContext play = SBGameController.SharedInstance.MainGameInstance.GameplayController.CurrentContext;
		Assert.NotNull(play.MenuQuickPlayOptions);
		Assert.True(play.CannonIsEnabled());
		Assert.Contains(Screen.Lines(), line => line.StartsWith("GameAreaPrefab(Clone)/gameObjectsParent/GameObjectCluster(Clone)/BlockPrefab(Clone) "));

		MenuScreen.Tap("Done");
		InOwnProcess.Frames(600);
		Assert.DoesNotContain(Screen.Lines(), line => line.StartsWith("GameAreaPrefab(Clone)"));
		Assert.True(MenuScreen.Shows("Unlock Level 1 Cannon"));
		Assert.False(SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.CannonUnlock));
		Assert.False(SaveAsWritten().PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.CannonUnlock));
	}

	static void BuyPremium()
	{
		StartAfterTheIntroLocation(0);
		MenuScreen.Tap("Get\nPremium");
		InOwnProcess.Frames(120);
		Assert.False(MenuScreen.Shows("Restore\nPurchase"));   // no restore on Android
		MenuScreen.Tap("Buy Now");
		InOwnProcess.Frames(120);
		Assert.True(MenuScreen.Shows("Sorry, the request could not be completed."));
		MenuScreen.Tap("Back");
		InOwnProcess.Frames(120);
		Assert.True(MenuScreen.Shows("Buy Now"));
		MenuScreen.Tap("< Back");
		InOwnProcess.Frames(120);
		Assert.True(MenuScreen.Shows("Get\nPremium"));
		Assert.False(SaveAsWritten().HasUnlockedPremium());
	}
}
