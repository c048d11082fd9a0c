/*
 * Each Fact runs its scenario with InOwnProcess.Run in a process of its own. A scenario starts at
 * the main menu, marks the intro location completed, grants ore, and works the menus through
 * Screen's taps and label checks. It ends with GameTestSetup.LoadAsWritten, so the save checks see
 * what the game wrote to its files.
 */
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
		// These frames let the main menu appear before the first Screen.Tap.
		InOwnProcess.Frames(120);
	}

	// The save as the game has written it to its files, read back as the next start does.
	static void OpenTheCannonUpgrades()
	{
		Screen.Tap("Upgrades");
		InOwnProcess.Frames(120);
		// Cannon is tapped through its responder's collider rather than through a listed tap
		// point.
		Screen.TapButtonOf("Cannon");
		InOwnProcess.Frames(120);
		Assert.True(Screen.Shows("Unlock Level 1 Cannon"));
	}

	static void UpgradeTheCannon()
	{
		// With 100 ore, the 75 upgrade leaves 25, which is shown next. The 150 upgrade that
		// follows costs more than that, so the screen asks for more ore.
		StartAfterTheIntroLocation(100);
		OpenTheCannonUpgrades();
		Assert.True(Screen.Shows("100"));
		// Labels of two lines are matched whole, including their line break.
		Screen.Tap("Upgrade\n75");
		InOwnProcess.Frames(120);
		Assert.True(Screen.Shows("Cannon Level 2"));
		Assert.True(Screen.Shows("25"));

		Screen.Tap("Upgrade\n150");
		InOwnProcess.Frames(120);
		Assert.True(Screen.Shows("More Iridium Ore Needed"));
		Screen.Tap("Go Back");
		InOwnProcess.Frames(120);
		Assert.True(Screen.Shows("Cannon Level 2"));

		GameTestSetup.LoadAsWritten();
		SBDataSaveController save = SBDataSaveController.SharedInstance;
		// Only the first purchase is in the save: the cannon is unlocked, its next upgrade is not,
		// and 100 - 75 = 25 ore remain.
		Assert.True(save.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.CannonUnlock));
		Assert.False(save.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.CannonUpgrade1));
		Assert.Equal(25, save.PlayerAvailableOre());
	}

	static void TryOutTheCannon()
	{
		// No ore is given; the try-out still starts.
		StartAfterTheIntroLocation(0);
		OpenTheCannonUpgrades();
		Screen.Tap("Try Out");
		InOwnProcess.Frames(600);
		SBGameplayContext play = SBGameController.SharedInstance.MainGameInstance.GameplayController.CurrentContext;
		// MenuQuickPlayOptions being set and the cannon being enabled show that the level was
		// begun for the try-out.
		Assert.NotNull(play.MenuQuickPlayOptions);
		Assert.True(play.CannonIsEnabled());
		Assert.Contains(Screen.Lines(), line => line.StartsWith("GameAreaPrefab(Clone)/gameObjectsParent/GameObjectCluster(Clone)/BlockPrefab(Clone) "));

		Screen.Tap("Done");
		InOwnProcess.Frames(600);
		Assert.DoesNotContain(Screen.Lines(), line => line.StartsWith("GameAreaPrefab(Clone)"));
		Assert.True(Screen.Shows("Unlock Level 1 Cannon"));
		// This is checked in memory and again after loading the files, so the try-out wrote no
		// unlock in either place.
		Assert.False(SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.CannonUnlock));
		GameTestSetup.LoadAsWritten();
		Assert.False(SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.CannonUnlock));
	}

	static void BuyPremium()
	{
		StartAfterTheIntroLocation(0);
		Screen.Tap("Get\nPremium");
		InOwnProcess.Frames(120);
		Assert.False(Screen.Shows("Restore\nPurchase"));   // no restore on Android
		Screen.Tap("Buy Now");
		InOwnProcess.Frames(120);
		// The store answers with this refusal, and after backing out the loaded save still has no
		// premium.
		Assert.True(Screen.Shows("Sorry, the request could not be completed."));
		Screen.Tap("Back");
		InOwnProcess.Frames(120);
		Assert.True(Screen.Shows("Buy Now"));
		Screen.Tap("< Back");
		InOwnProcess.Frames(120);
		Assert.True(Screen.Shows("Get\nPremium"));
		GameTestSetup.LoadAsWritten();
		Assert.False(SBDataSaveController.SharedInstance.HasUnlockedPremium());
	}
}
