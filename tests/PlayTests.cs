using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The core play jobs: New Game warps into the intro location, a level is played to its end, pause,
// the intro's tutorial prompts, and the keys that reach the game.
public class PlayTests
{
	const string PauseTap = "tap 120 135";   // in SBGameController.TouchBoundsForInputPause, the lower left corner

	[Fact]
	public void NewGameWarpsIntoTheIntroLocationsFirstLevel()
	{
		using (var game = new GameSession("NavigationDirect")) {
			game.Frames(120);
			game.Scene();
			game.Tap("New Game");
			game.Frames(200);
			Assert.Contains(game.Scene(), line => line.StartsWith("WarpTransitionController(Clone) "));
			game.Frames(800);
			var scene = game.Scene();
			Assert.DoesNotContain(scene, line => line.StartsWith("WarpTransitionController(Clone) "));
			Assert.Contains(scene, line => line.StartsWith("GameAreaPrefab(Clone)/gameObjectsParent/PaddleControllerPrefab(Clone) "));
			Assert.Contains(scene, line => line.StartsWith("GameAreaPrefab(Clone)/gameObjectsParent/GameObjectCluster(Clone)/BlockPrefab(Clone) "));
			Assert.Contains(scene, line => line.Contains("\"Swipe along the bottom"));
			Assert.DoesNotContain("Exception", game.Quit());
		}
	}

	// New Game from the main menu, on to the first level's tutorial.
	static GameSession NewGameToItsTutorial()
	{
		var game = new GameSession("NavigationDirect");
		game.Frames(120);
		game.Scene();
		game.Tap("New Game");
		game.Frames(1000);
		return game;
	}

	[Fact]
	public void TypedHitsPlayTheFirstLevelsFromNewGameAndTheThirdsNumberShows()
	{
		using (GameSession game = NewGameToItsTutorial()) {
			game.Scene();
			game.Tap("Skip");
			for (int i = 0; i < 100 && !game.Labels().Contains("Level 3 of 15"); i++) {   // the first two levels show no number
				game.Send("hit");
				game.Frames(20);
			}
			Assert.Contains("Level 3 of 15", Screen.Labels(game.LastScene));
			Assert.DoesNotContain("Exception", game.Quit());
		}
	}

	[Fact]
	public void TheIntroTutorialAdvancesToTheLaunchCountdownAndSkipLaunchesTheSphereAtOnce()
	{
		using (GameSession game = NewGameToItsTutorial()) {
			Assert.Contains(game.Scene(), line => line.Contains("\"Swipe along the bottom"));
			Assert.DoesNotContain(game.LastScene, line => line.StartsWith("GameAreaPrefab(Clone)/gameObjectsParent/ballPrefab(Clone) "));
			game.Frames(300);
			Assert.Contains(game.Scene(), line => line.Contains("\"Get Ready. Launching"));
			game.Frames(300);
			Assert.Contains(game.Scene(), line => line.StartsWith("GameAreaPrefab(Clone)/gameObjectsParent/ballPrefab(Clone) "));
			Assert.DoesNotContain("Exception", game.Quit());
		}
		using (GameSession game = NewGameToItsTutorial()) {
			game.Scene();
			game.Tap("Skip");
			game.Frames(60);
			var scene = game.Scene();
			Assert.DoesNotContain(scene, line => line.Contains("\"Swipe along the bottom") || line.Contains("\"Get Ready."));
			Assert.Contains(scene, line => line.StartsWith("GameAreaPrefab(Clone)/gameObjectsParent/ballPrefab(Clone) "));
			Assert.DoesNotContain("Exception", game.Quit());
		}
	}

	[Fact]
	public void ATapInThePauseCornerPausesContinueResumesAndMainMenuLeaves()
	{
		using (GameSession game = NewGameToItsTutorial()) {
			game.Send(PauseTap);
			game.Frames(60);
			var labels = game.Labels();
			Assert.Contains("Continue", labels);
			Assert.Contains("Main Menu", labels);
			game.Frames(300);
			Assert.Contains(game.Scene(), line => line.Contains("\"Swipe along the bottom"));   // held while paused
			game.Tap("Continue");
			game.Frames(300);
			Assert.DoesNotContain("Continue", game.Labels());
			Assert.Contains(game.LastScene, line => line.Contains("\"Get Ready. Launching"));
			game.Send(PauseTap);
			game.Frames(60);
			game.Scene();
			game.Tap("Main Menu");
			game.Frames(600);
			Assert.Contains("New Game", game.Labels());
			Assert.DoesNotContain(game.LastScene, line => line.StartsWith("GameAreaPrefab(Clone)/gameObjectsParent/PaddleControllerPrefab(Clone) "));
			Assert.DoesNotContain("Exception", game.Quit());
		}
	}

	[Fact]
	public void ALevelIsPlayedToItsEndAndTheNextOneBegins()
	{
		InOwnProcess.Run(nameof(PlayTheNinthIntroLevel));
	}

	[Fact]
	public void TheWeaponKeysSwitchTheRapidFireWeapon()
	{
		InOwnProcess.Run(nameof(SwitchTheRapidFireWeapon));
	}

	[Fact]
	public void TheCannonKeyFiresNothingWhilePausedAndFiresAfterContinue()
	{
		InOwnProcess.Run(nameof(FireWhilePausedAndAfterContinue));
	}

	static SBGameplayController Gameplay {
		get { return SBGameController.SharedInstance.MainGameInstance.GameplayController; }
	}

	// Continue from a save at a level of the intro location, with the upgrades bought with ore. The level
	// is given a known amount of ore, six chunks, as the warp to it begins.
	static SBGameplayContext ContinueAtIntroLevel(int level, params SBUpgradeItemType[] upgrades)
	{
		InOwnProcess.ContinueFrom(SBGalaxyLocationType.IntroSystemV2, SBLocationChallengeType.None, level, 1f, 0, 0f, upgrades);
		InOwnProcess.Frames(2);
		var state = (SBLevelSetGameplayStateModel)typeof(SBGameInstanceController).GetField("LevelSetGameplayTransitionToState", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(SBGameController.SharedInstance.MainGameInstance);
		state.LevelSetModel.LevelModels[level].OreChunks = 6;
		return LevelBegun();
	}

	static SBGameplayContext LevelBegun()
	{
		for (int i = 0; i < 1500 && !(Gameplay.CurrentContext != null && Gameplay.CurrentContext.LevelGameplayHasBegun); i++) {
			InOwnProcess.Frames(1);
		}
		Assert.True(Gameplay.CurrentContext.LevelGameplayHasBegun);
		return Gameplay.CurrentContext;
	}

	// The typed commands that slide a held touch along the bottom of the screen, a step a frame.
	static string Slide(int from, int to, int frames)
	{
		return string.Concat(Enumerable.Range(0, frames + 1).Select(i => "touch " + (int)Mathf.Lerp(from, to, (float)i / frames) + " 108\nframes 1\n"));
	}

	// A held touch in the paddle bar moves the paddle, A fires the cannon, the ball's hits destroy blocks
	// and charge the missile that Space launches; with the last block the ore and the next level are
	// saved and the next level begins.
	static void PlayTheNinthIntroLevel()
	{
		SBGameplayContext level = ContinueAtIntroLevel(8, SBUpgradeItemType.CannonUnlock);
		SBGameAreaController area = level.GameAreaController;
		SBDataSaveController save = SBDataSaveController.SharedInstance;
		int oreBefore = save.PlayerAvailableOre();

		// While the touch is held the paddle follows it.
		Transform paddle = area.PlayerPaddleController.PaddleImpactCollider.transform;
		InOwnProcess.Command(Slide(1150, 1820, 30) + "frames 30");
		Assert.True(paddle.localPosition.x > 1f, "held right, the paddle is at " + paddle.localPosition.x);
		InOwnProcess.Command(Slide(1820, 100, 30) + "frames 30");
		Assert.True(paddle.localPosition.x < -1f, "held left, the paddle is at " + paddle.localPosition.x);
		InOwnProcess.Command("release\nframes 1");

		StandInPlayer.PressKey(KeyCode.A);
		InOwnProcess.Frames(2);
		Assert.Equal(1, level.LevelPlayStats.rapidShotsFired);
		Assert.NotEmpty(Object.FindObjectsOfType<SBCannonShotController>());

		int blocks = area.DestroyableBlocksLeft();
		InOwnProcess.Command("hit\nframes 1\nhit\nframes 1");
		Assert.Equal(blocks - 2, area.DestroyableBlocksLeft());
		Assert.True(area.WeaponFireController.IsChargingAnyChargableWeaponForPlayer(SBDefines.PlayerId));
		StandInPlayer.PressKey(KeyCode.Space);
		InOwnProcess.Frames(2);
		Assert.Equal(1, level.LevelPlayStats.chargedShotsFired);
		Assert.NotEmpty(Object.FindObjectsOfType<SBMissileShotController>());

		for (int hit = 0; hit < 100 && area.DestroyableBlocksLeft() > 0; hit++) {
			InOwnProcess.Command("hit");
		}
		InOwnProcess.Frames(1);
		Assert.Equal(9, LevelBegun().LevelIndex);
		GameTestSetup.ReloadSave();
		Assert.Equal(oreBefore + 6, save.PlayerAvailableOre());
		Assert.Equal(SBGalaxyLocationType.IntroSystemV2, save.PreviousMidGameplayGalaxyLocation());
		Assert.Equal(9, save.PreviousMidGameplayStartupState().StartLevel);
	}

	// W and E switch between the two rapid-fire weapons bought.
	static void SwitchTheRapidFireWeapon()
	{
		ContinueAtIntroLevel(8, SBUpgradeItemType.CannonUnlock, SBUpgradeItemType.VelocitySphereUnlock);
		SBPlayerModel player = SBGameController.SharedInstance.MainGameInstance.GameInstanceContext.PlayerModel;
		Assert.Equal(SBWeaponType.VelocitySphere, player.ActiveRapidFireWeapon);
		StandInPlayer.PressKey(KeyCode.W);
		InOwnProcess.Frames(60);
		Assert.Equal(SBWeaponType.Cannon, player.ActiveRapidFireWeapon);
		StandInPlayer.PressKey(KeyCode.E);
		InOwnProcess.Frames(60);
		Assert.Equal(SBWeaponType.VelocitySphere, player.ActiveRapidFireWeapon);
	}

	// A fires nothing while the game is paused, and fires again after Continue.
	static void FireWhilePausedAndAfterContinue()
	{
		SBGameplayContext level = ContinueAtIntroLevel(8, SBUpgradeItemType.CannonUnlock);
		StandInPlayer.Tap(120, 135);
		InOwnProcess.Frames(60);
		Assert.True(SFTimeController.SharedInstance.Paused);
		StandInPlayer.PressKey(KeyCode.A);
		InOwnProcess.Frames(2);
		Assert.Equal(0, level.LevelPlayStats.rapidShotsFired);
		Screen.Tap("Continue");
		InOwnProcess.Frames(60);
		Assert.False(SFTimeController.SharedInstance.Paused);
		StandInPlayer.PressKey(KeyCode.A);
		InOwnProcess.Frames(2);
		Assert.Equal(1, level.LevelPlayStats.rapidShotsFired);
	}
}
