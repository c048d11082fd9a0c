using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using L = SBGalaxyLocationType;

// The outcomes of play: the ship destroyed and the game over screen, the revive by ad, Continue, the
// boss fight and its end, the challenges, the save across restarts and the music.
public class OutcomeTests
{
	#region The game as the scenarios reach it
	static SBDataSaveController Save { get { return SBDataSaveController.SharedInstance; } }

	static SBGameplayContext Level { get { return SBGameController.SharedInstance.MainGameInstance.GameplayController.CurrentContext; } }

	static SBBallController UntilLiveBall()
	{
		for (int i = 0; i < 60 && Program.LiveBall() == null; i++) {
			InOwnProcess.Frames(30);
		}
		Assert.True(Program.LiveBall() != null, "No ball came into play");
		return Program.LiveBall();
	}

	// The ball reaches the bottom bound behind the paddle.
	static void MissBall()
	{
		UntilLiveBall();
		InOwnProcess.Command("miss");
	}

	// Misses balls until the game over screen shows (its first label), and returns how many it took.
	static int MissUntilGameOver(string gameOverLabel)
	{
		int misses = 0;
		while (!Screen.Shows(gameOverLabel)) {
			Assert.True(misses < 10, "No game over after " + misses + " misses");
			MissBall();
			misses++;
			for (int i = 0; i < 40 && Program.LiveBall() == null && !Screen.Shows(gameOverLabel); i++) {
				InOwnProcess.Frames(30);
			}
		}
		return misses;
	}

	#endregion

	#region J9: ship destroyed, game over
	[Fact]
	public void BallMissesDestroyTheShipAndRetryRestartsTheLevelWithFullHealth()
	{
		InOwnProcess.Run(nameof(DestroyedInTheIntroThenRetry));
	}

	// New Game (two retries), on to the second level, three misses: the ship is destroyed and the game
	// over screen offers Retry; the intro location's mid-game save keeps the level. Retry plays the
	// same level again, and it takes full health's three misses again to be destroyed.
	static void DestroyedInTheIntroThenRetry()
	{
		InOwnProcess.Start(SBGameStartupState.NavigationDirect, 120);
		Screen.Tap("New Game");
		UntilLiveBall();
		SBDebugController.SharedInstance.ConsoleDebugStringWasEntered("s");
		InOwnProcess.Frames(600);
		UntilLiveBall();
		Assert.Equal(1, Level.LevelIndex);

		Assert.Equal(3, MissUntilGameOver("You were Destroyed"));
		Assert.True(Screen.Shows("1 Retry Remaining"));
		Assert.True(Screen.Shows("Level 2 of 15"));
		Assert.True(Screen.Shows("Main Menu"));
		Assert.Equal(L.IntroSystemV2, Save.PreviousMidGameplayGalaxyLocation());
		Assert.Equal(1, Save.PreviousMidGameplayStartupState().StartLevel);

		Screen.Tap("Retry");
		InOwnProcess.Frames(300);
		Assert.False(Screen.Shows("You were Destroyed"));
		Assert.Equal(1, Level.LevelIndex);
		Assert.Equal(3, MissUntilGameOver("Go Premium"));
	}

	[Fact]
	public void AMissSlowsGameplayTimeByItsScalarOnce()
	{
		InOwnProcess.Run(nameof(MissSlowsGameplayTime));
	}

	// The miss slows time for a moment: gameplay time then passes at the slowed rate, not at its square.
	static void MissSlowsGameplayTime()
	{
		InOwnProcess.Start(SBGameStartupState.GameplayDirect, 600);
		MissBall();
		InOwnProcess.Frames(10);
		Assert.True(Time.timeScale < 0.5f, "The miss did not slow time");
		Assert.Equal(Time.deltaTime, SFTime.gameplayDeltaTime, 5);
	}

	[Fact]
	public void APremiumPlayersSaveKeepsTheLevelAndMainMenuLeavesTheGame()
	{
		InOwnProcess.Run(nameof(PremiumDestroyedThenMainMenu));
	}

	// Premium (granted here, in a test only): destroyed at the third level of a later location, the
	// save keeps that level; the screen offers Retry with no retry count; Main Menu leads to the menu,
	// where Continue is offered.
	static void PremiumDestroyedThenMainMenu()
	{
		InOwnProcess.ContinueFrom(L.SecondSystemCasual, SBLocationChallengeType.None, 2, 0.34f, 0, 50f);
		Save.SetPremiumModeToUnlocked();
		UntilLiveBall();

		MissUntilGameOver("You were Destroyed");
		Assert.True(Screen.Shows("Retry"));
		Assert.DoesNotContain(Screen.Lines(), line => line.Contains("Remaining"));
		Assert.Equal(2, Save.PreviousMidGameplayStartupState().StartLevel);

		Screen.Tap("Main Menu");
		InOwnProcess.Frames(1200);
		Assert.True(Screen.Shows("Continue"));
		Assert.True(Screen.Shows("New Game"));
	}
	#endregion

	#region J19: revive by a rewarded ad
	[Fact]
	public void WithNoRetriesLeftAWatchedAdRestoresThemAndRetryRestartsTheLevel()
	{
		InOwnProcess.Run(nameof(NoRetriesThenReviveByAd));
	}

	// Continue after a start gives no retries: destroyed outside the intro, a non-premium player's save
	// goes back to the location's first level and the screen offers the ad. The ad stand-in reports it
	// watched: two retries again, and Retry plays the level again.
	static void NoRetriesThenReviveByAd()
	{
		InOwnProcess.ContinueFrom(L.SecondSystemCasual, SBLocationChallengeType.None, 2, 0.34f, 0, 50f);
		UntilLiveBall();

		MissUntilGameOver("Revive");
		InOwnProcess.Frames(120);
		Assert.True(Screen.Shows("Go Premium"));
		Assert.True(Screen.Shows("Restart Galaxy Location"));
		Assert.False(Screen.Shows("You were Destroyed"));
		Assert.Equal(0, Save.NumberOfRetriesAvailable());
		Assert.Equal(L.SecondSystemCasual, Save.PreviousMidGameplayGalaxyLocation());
		Assert.Equal(0, Save.PreviousMidGameplayStartupState().StartLevel);

		Screen.Tap("Revive");
		InOwnProcess.Frames(60);
		Assert.Equal(2, Save.NumberOfRetriesAvailable());
		Screen.Tap("Retry");
		InOwnProcess.Frames(300);
		Assert.Equal(2, Level.LevelIndex);
		UntilLiveBall();
	}
	#endregion

	#region J5: Continue
	[Fact]
	public void ContinueResumesTheSavedLevelHealthOreMultiplierAndDuration()
	{
		InOwnProcess.Run(nameof(ContinueAtTheThirdLevel));
	}

	// What Continue resumed is what the next level's save carries on: the level after the saved one,
	// the saved health, the multiplier one up and the duration on from the saved one.
	static void ContinueAtTheThirdLevel()
	{
		InOwnProcess.ContinueFrom(L.SecondSystemCasual, SBLocationChallengeType.None, 2, 0.5f, 3, 100f);
		UntilLiveBall();
		Assert.Equal(2, Level.LevelIndex);
		Assert.True(Screen.Shows("Level 3 of 15"));

		SBDebugController.SharedInstance.ConsoleDebugStringWasEntered("s");
		InOwnProcess.Frames(300);
		SBLevelSetGameplayStartupState saved = Save.PreviousMidGameplayStartupState();
		Assert.Equal(L.SecondSystemCasual, Save.PreviousMidGameplayGalaxyLocation());
		Assert.Equal(3, saved.StartLevel);
		Assert.Equal(0.5f, saved.StartHealthPercentage);
		Assert.Equal(4, saved.StartOreMultiplierLevel);
		Assert.InRange(saved.StartLevelSetDuration, 100f, 200f);
	}
	#endregion

	#region J11, J8: the boss fight and its end
	[Fact]
	public void ABossLevelBuildsItsBossWhichABallHitDamages()
	{
		InOwnProcess.Run(nameof(BossBuiltAndHit));
	}

	static SBBossController UntilTheBossAttacks()
	{
		UntilLiveBall();
		Assert.Single(Level.GameAreaController.BossControllers);
		SBBossController boss = Level.GameAreaController.BossControllers[0];
		for (int i = 0; i < 60 && !boss.PlayerAttackingAllowed(); i++) {
			InOwnProcess.Frames(30);
		}
		Assert.True(boss.PlayerAttackingAllowed());
		return boss;
	}

	// The final system's first level is the galaxy boss's first part: the boss is built from the level model
	// and plays its intro; once the ball has cleared the blocks in its way, a hit costs the boss one of its
	// three phases.
	static void BossBuiltAndHit()
	{
		InOwnProcess.ContinueFrom(L.FinalSystem, SBLocationChallengeType.None, 0, 1f, 0, 0f);
		SBBossController boss = UntilTheBossAttacks();
		Assert.Equal(SBEnemyBossType.AlphaGalaxyBossPart1, boss.BossModel.BossType);
		Assert.Equal(0, boss.AttackingPhaseNumber);

		for (int i = 0; i < 200 && boss.AttackingPhaseNumber == 0; i++) {
			InOwnProcess.Command("hit\nframes 10");
		}
		Assert.Equal(2f / 3f, boss.PercentageHealthRemaining(), 3);
		Assert.Equal(1, boss.AttackingPhaseNumber);
		Assert.True(boss.IsAlive);

		// At the last phase its blocks alone show; the phase before stays down.
		for (int i = 0; i < 300 && boss.AttackingPhaseNumber < 2; i++) {
			InOwnProcess.Command("hit\nframes 10");
		}
		for (int i = 0; i < 100 && boss.isSwitchingBetweenPhases; i++) {
			InOwnProcess.Frames(30);
		}
		var clusters = (List<GameObject>)typeof(SBBossController).GetField("allBossPhaseMainClusters", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(boss);
		Assert.False(clusters[1].activeSelf);
		Assert.True(clusters[2].activeSelf);
	}

	[Fact]
	public void ABossLocationEndsWithTheBossDeathAndTheResultsWithItsOre()
	{
		InOwnProcess.Run(nameof(BossLocationComplete));
	}

	// The third system's last level is the second boss's fight. The developer menu's Skip deals the boss a
	// phase's damage: three, and it dies. Its death sequence gives the ore of its blocks, then the results
	// show, the location is completed, and Main Menu leads to a menu whose labels open their screens.
	static void BossLocationComplete()
	{
		InOwnProcess.ContinueFrom(L.ThirdSystemCasual, SBLocationChallengeType.None, 14, 1f, 0, 0f);
		SBBossController boss = UntilTheBossAttacks();
		for (int hit = 0; hit < 3; hit++) {
			SBDebugController.SharedInstance.ConsoleDebugStringWasEntered("s");
			InOwnProcess.Frames(30);
			for (int i = 0; i < 60 && boss.IsAlive && !boss.PlayerAttackingAllowed(); i++) {
				InOwnProcess.Frames(30);
			}
		}
		Assert.False(boss.IsAlive);
		InOwnProcess.Frames(1200);
		Assert.True(Screen.Shows("Location Complete!"));
		Assert.True(Save.HasGalaxyLocationBeenCompleted(L.ThirdSystemCasual));
		Assert.False(Save.WasPreviouslyInMiddleOfGame());
		Assert.True(Save.PlayerAvailableOre() > 0);
		Assert.True(Screen.Shows("Iridium Ore Collected: " + Save.PlayerAvailableOre()));
		Screen.Tap("Main Menu");
		InOwnProcess.Frames(1200);
		Screen.Tap("Options");
		InOwnProcess.Frames(120);
		Assert.True(Screen.Shows("Music & Audio>"));
	}

	[Fact]
	public void TheGalaxyBosssEndLeadsThroughTheCreditsToTheMainMenu()
	{
		InOwnProcess.Run(nameof(GalaxyBossThenCredits));
	}

	// The final system's last level is the galaxy boss's last part, played hit after hit to its end: the
	// results offer Continue, which plays the credits on the way back to the main menu.
	static void GalaxyBossThenCredits()
	{
		InOwnProcess.ContinueFrom(L.FinalSystem, SBLocationChallengeType.None, 2, 1f, 0, 0f);
		Assert.Equal(SBEnemyBossType.AlphaGalaxyBossPart3, UntilTheBossAttacks().BossModel.BossType);
		for (int i = 0; i < 1000 && !Screen.Shows("Continue"); i++) {
			InOwnProcess.Command("hit\nframes 10");
		}
		Assert.True(Screen.Shows("Galaxy Complete!"));
		Assert.True(Save.HasGalaxyLocationBeenCompleted(L.FinalSystem));
		Screen.Tap("Continue");
		for (int i = 0; i < 60 && !Screen.Shows("Keep an eye out for\nfuture updates!"); i++) {
			InOwnProcess.Frames(30);
		}
		Assert.True(Screen.Shows("Keep an eye out for\nfuture updates!"));
		InOwnProcess.Frames(2400);
		Screen.Tap("Options");
		InOwnProcess.Frames(120);
		Assert.True(Screen.Shows("Music & Audio>"));
	}
	#endregion

	#region J14: challenges
	[Fact]
	public void ALevelChallengePlaysWithItsExtraBallAndSavesItsOwnCompletionBit()
	{
		InOwnProcess.Run(nameof(LevelChallengeComplete));
	}

	// The second system's level challenge (Double Sphere) at its last level: two balls in play; its end
	// shows "Challenge Complete!" and marks the challenge, not the location.
	static void LevelChallengeComplete()
	{
		InOwnProcess.ContinueFrom(L.SecondSystemCasual, SBLocationChallengeType.LevelChallenge, 14, 1f, 0, 0f);
		UntilLiveBall();
		InOwnProcess.Frames(120);
		Assert.Equal(15, Level.TotalNumberOfLevelsInSet);
		Assert.Equal(SBLocationChallengeType.LevelChallenge, Level.ChallengeModel.ChallengeType);
		Assert.Equal(2, Level.GameAreaController.BallControllers.Count(ball => ball != null && ball.IsAlive));

		SBDebugController.SharedInstance.ConsoleDebugStringWasEntered("s");
		InOwnProcess.Frames(900);
		Assert.True(Screen.Shows("Challenge Complete!"));
		Assert.True(Save.HasGalaxyLocationBeenCompleted(L.SecondSystemCasual, SBLocationChallengeType.LevelChallenge));
		Assert.False(Save.HasGalaxyLocationBeenCompleted(L.SecondSystemCasual));
	}
	#endregion

	#region J20: the save across restarts
	[Fact]
	public void TheAutosaveWritesWhatTheGameFlagsAndTheNextStartReadsItBack()
	{
		string data = Directory.CreateTempSubdirectory().FullName;
		InOwnProcess.Run(nameof(EarnBuyAndCompleteThenQuit), data);
		InOwnProcess.Run(nameof(StartAgainWithThatSave), data);
	}

	// What a level's ore, an upgrade bought and a location completed save, without an immediate save:
	// the file changes only when SBGameController.Update runs the autosave.
	static void EarnBuyAndCompleteThenQuit()
	{
		InOwnProcess.Start(SBGameStartupState.NavigationDirect, 60);
		string file = Path.Combine(Application.persistentDataPath, "v2_PlayerInfo.txt");
		string before = File.Exists(file) ? File.ReadAllText(file) : "";
		Save.PlayerEarnedOre(300);
		Save.AddPurchasedUpgradeItem(SBUpgradeItemType.CannonUnlock, SBUpgradeItemModel.OreCostOfUpgradeItemType(SBUpgradeItemType.CannonUnlock));
		Save.MarkGalaxyLocationAsCompleted(L.IntroSystemV2, SBLocationChallengeType.None);
		Assert.Equal(before, File.Exists(file) ? File.ReadAllText(file) : "");
		InOwnProcess.Frames(1);
		Assert.NotEqual(before, File.ReadAllText(file));
	}

	static void StartAgainWithThatSave()
	{
		InOwnProcess.Start(SBGameStartupState.NavigationDirect, 120);
		Assert.Equal(225, Save.PlayerAvailableOre());
		Assert.True(Save.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.CannonUnlock));
		Assert.False(Save.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.VelocitySphereUnlock));
		Assert.True(Save.PlayerHasCompletedIntroSystem());
		Assert.False(Save.HasGalaxyLocationBeenCompleted(L.SecondSystemCasual));
		Assert.True(Screen.Shows("Galaxy Map"));
	}

	[Fact]
	public void OreEarnedInALevelSurvivesAQuitThroughTheMidGameSave()
	{
		string data = Directory.CreateTempSubdirectory().FullName;
		InOwnProcess.Run(nameof(EarnOreInALevelThenQuit), data);
		InOwnProcess.Run(nameof(StartAgainWithTheOre), data);
	}

	// In play the general save is held back (saved conservatively); the level's ore reaches the file
	// through the mid-game save, which the next start reads with the level reached.
	static void EarnOreInALevelThenQuit()
	{
		InOwnProcess.ContinueFrom(L.SecondSystemCasual, SBLocationChallengeType.None, 2, 1f, 0, 0f);
		UntilLiveBall();
		SBDebugController.SharedInstance.ConsoleDebugStringWasEntered("x");
		InOwnProcess.Frames(600);
		Assert.True(Save.PlayerAvailableOre() > 0);
		File.WriteAllText(Path.Combine(Application.persistentDataPath, "ore.txt"), Save.PlayerAvailableOre().ToString());
	}

	static void StartAgainWithTheOre()
	{
		InOwnProcess.Start(SBGameStartupState.NavigationDirect, 120);
		Assert.Equal(int.Parse(File.ReadAllText(Path.Combine(Application.persistentDataPath, "ore.txt"))), Save.PlayerAvailableOre());
		Assert.Equal(3, Save.PreviousMidGameplayStartupState().StartLevel);
		Assert.True(Screen.Shows("Continue"));
	}
	#endregion

	#region J28: music
	[Fact]
	public void TheTitleTrackPlaysInTheMenuAndTheLocationsTrackInPlay()
	{
		InOwnProcess.Run(nameof(MusicFromMenuToPlay));
	}

	static void MusicFromMenuToPlay()
	{
		InOwnProcess.Start(SBGameStartupState.NavigationDirect, 120);
		SBMusicController music = SBMusicController.SharedInstance;
		Assert.True(music.TrackIsPlaying(SBMusicController.SBMusicAssetType.TitleTrack));
		Screen.Tap("New Game");
		InOwnProcess.Frames(60);
		Assert.False(music.TrackIsPlaying(SBMusicController.SBMusicAssetType.TitleTrack));
		UntilLiveBall();
		Assert.True(music.TrackIsPlaying(SBMusicController.SBMusicAssetType.InGameMusic1));
	}
	#endregion
}
