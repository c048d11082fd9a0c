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

	[Fact]
	public void TheIntroTutorialAdvancesToTheLaunchCountdownAndSkipLaunchesTheSphereAtOnce()
	{
		using (var game = new GameSession("NavigationDirect")) {
			game.Frames(120);
			game.Scene();
			game.Tap("New Game");
			game.Frames(1000);
			Assert.Contains(game.Scene(), line => line.Contains("\"Swipe along the bottom"));
			Assert.DoesNotContain(game.LastScene, line => line.StartsWith("GameAreaPrefab(Clone)/gameObjectsParent/ballPrefab(Clone) "));
			game.Frames(300);
			Assert.Contains(game.Scene(), line => line.Contains("\"Get Ready. Launching"));
			game.Frames(300);
			Assert.Contains(game.Scene(), line => line.StartsWith("GameAreaPrefab(Clone)/gameObjectsParent/ballPrefab(Clone) "));
			Assert.DoesNotContain("Exception", game.Quit());
		}
		using (var game = new GameSession("NavigationDirect")) {
			game.Frames(120);
			game.Scene();
			game.Tap("New Game");
			game.Frames(1000);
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
		using (var game = new GameSession("NavigationDirect")) {
			game.Frames(120);
			game.Scene();
			game.Tap("New Game");
			game.Frames(1000);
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

	// One frame of a touch held on the screen (fractions of it), among the touches the input
	// controller hands the game that frame.
	static void TouchFrame(TouchPhase phase, float x, float y)
	{
		var held = SFInputController.SharedInstance.PositionInputDelegate as HeldTouch;
		if (held == null) {
			SFInputController.SharedInstance.PositionInputDelegate = held = new HeldTouch(SFInputController.SharedInstance.PositionInputDelegate);
		}
		held.Touch = new SFTouch(phase, new Vector2(x * UnityEngine.Screen.width, y * UnityEngine.Screen.height), 1);
		InOwnProcess.Frames(1);
		held.Touch = null;
	}

	sealed class HeldTouch : SFPositionInputDelegate
	{
		readonly SFPositionInputDelegate game;
		public SFTouch Touch;

		public HeldTouch(SFPositionInputDelegate game)
		{
			this.game = game;
		}

		public void PositionInputActive(SFInputPositionArray touches)
		{
			if (Touch != null) {
				touches.AddPosition(Touch);
			}
			game.PositionInputActive(touches);
		}

		public void PositionInputBegan(SFInputPositionArray touches) { game.PositionInputBegan(touches); }
		public void PositionInputMoved(SFInputPositionArray touches) { game.PositionInputMoved(touches); }
		public void PositionInputEnded(SFInputPositionArray touches) { game.PositionInputEnded(touches); }
	}

	static float[] Slide(float from, float to, int frames)
	{
		return Enumerable.Range(0, frames + 1).Select(i => Mathf.Lerp(from, to, (float)i / frames)).ToArray();
	}

	// A ball bouncing off a block: the collisions the physics would deliver to both.
	static void BallHits(SBBallController ball, SBBlockController block)
	{
		Collision toBlock = InOwnProcess.CollisionWith(ball.GetComponent<Collider>());
		Collision toBall = InOwnProcess.CollisionWith(block.BlockImpactController.GetComponent<Collider>());
		block.BlockImpactController.SendMessage("OnCollisionEnter", toBlock);
		ball.SendMessage("OnCollisionEnter", toBall);
		block.BlockImpactController.SendMessage("OnCollisionExit", toBlock);
		ball.SendMessage("OnCollisionExit", toBall);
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
		float[] toRight = Slide(0.6f, 0.95f, 30).Concat(Enumerable.Repeat(0.95f, 30)).ToArray();
		float[] toLeft = Slide(0.95f, 0.05f, 30).Concat(Enumerable.Repeat(0.05f, 30)).ToArray();
		TouchFrame(TouchPhase.Began, 0.6f, 0.1f);
		foreach (float x in toRight) {
			TouchFrame(TouchPhase.Moved, x, 0.1f);
		}
		Assert.True(paddle.localPosition.x > 1f, "held right, the paddle is at " + paddle.localPosition.x);
		foreach (float x in toLeft) {
			TouchFrame(TouchPhase.Moved, x, 0.1f);
		}
		Assert.True(paddle.localPosition.x < -1f, "held left, the paddle is at " + paddle.localPosition.x);
		TouchFrame(TouchPhase.Ended, 0.05f, 0.1f);

		StandInPlayer.PressKey(KeyCode.A);
		InOwnProcess.Frames(2);
		Assert.Equal(1, level.LevelPlayStats.rapidShotsFired);
		Assert.NotEmpty(Object.FindObjectsOfType<SBCannonShotController>());

		SBBallController ball = area.BallControllers[0];
		int blocks = area.DestroyableBlocksLeft();
		for (int hit = 0; hit < 2; hit++) {
			SBBlockController block = area.BlockControllers.First(b => b.IsAlive);
			BallHits(ball, block);
			Assert.False(block.IsAlive);
			InOwnProcess.Frames(1);
		}
		Assert.Equal(blocks - 2, area.DestroyableBlocksLeft());
		Assert.True(area.WeaponFireController.IsChargingAnyChargableWeaponForPlayer(SBDefines.PlayerId));
		StandInPlayer.PressKey(KeyCode.Space);
		InOwnProcess.Frames(2);
		Assert.Equal(1, level.LevelPlayStats.chargedShotsFired);
		Assert.NotEmpty(Object.FindObjectsOfType<SBMissileShotController>());

		while (area.BlockControllers.Any(b => b.IsAlive)) {
			BallHits(ball, area.BlockControllers.First(b => b.IsAlive));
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
