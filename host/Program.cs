// The start: plays the Unity player's part. It builds the start scene's root objects
// (StartScene) and runs the stand-in's frame loop, fed with typed commands, one a line:
//   frames N | tap X Y | touch X Y | release | key NAME | hit | miss | scene | quit      (end of input quits too)
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		SBGameStartupState state = SBGameStartupState.None;
		if (args.Length > 0 && !Enum.TryParse(args[0], out state)) {
			Console.Error.WriteLine("Unknown start state " + args[0] + "; one of: " + string.Join(", ", Enum.GetNames(typeof(SBGameStartupState))));
			return 2;
		}
		StartScene.Build(state);
		Run(Console.In, Console.Out);
		StandInPlayer.SetFocus(false);   // the player leaves the app
		return 0;
	}

	static bool touching;

	/// Applies the typed commands between frames until quit or the end of input.
	public static void Run(TextReader input, TextWriter output)
	{
		string line;
		while (!StandInPlayer.Quitting && (line = input.ReadLine()) != null) {
			string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) {
				continue;
			}
			switch (words[0]) {
			case "frames":
				int count = words.Length > 1 ? int.Parse(words[1], CultureInfo.InvariantCulture) : 1;
				for (int i = 0; i < count && !StandInPlayer.Quitting; i++) {
					StandInPlayer.Frame(1f / 60f);
				}
				break;
			case "tap":
				StandInPlayer.Tap(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
				touching = false;
				break;
			case "touch":
				StandInPlayer.Touch(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
				touching = true;
				break;
			case "release":
				if (!touching) {
					output.WriteLine("No touch is held: nothing to release");
					break;
				}
				StandInPlayer.Release();
				touching = false;
				break;
			case "hit":
				Hit(output);
				break;
			case "miss":
				Miss(output);
				break;
			case "key":
				StandInPlayer.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
				break;
			case "scene":
				StartScene.Print(output);
				break;
			case "quit":
				return;
			default:
				output.WriteLine("Unknown command: " + line + " (frames N, tap X Y, touch X Y, release, key NAME, hit, miss, scene, quit)");
				break;
			}
		}
	}

	#region The physics' part
	/// The level in play, once its gameplay has begun, or null.
	static SBGameplayContext LevelInPlay()
	{
		SBGameInstanceController game = SBGameController.SharedInstance != null ? SBGameController.SharedInstance.MainGameInstance : null;
		SBGameplayContext level = game != null ? game.GameplayController.CurrentContext : null;
		return level != null && level.LevelGameplayHasBegun ? level : null;
	}

	/// The first live ball of the level in play (its Start has given it its model and its collider is on), or null.
	public static SBBallController LiveBall()
	{
		SBGameplayContext level = LevelInPlay();
		return level == null ? null : level.GameAreaController.BallControllers.Find(b => b != null && b.IsAlive && b.BallModel != null && b.GetComponent<Collider>().enabled);
	}

	/// The live ball to act with, else a line saying what is missing.
	static SBBallController LiveBallOrSay(TextWriter output)
	{
		SBBallController ball = LiveBall();
		if (ball == null) {
			output.WriteLine(LevelInPlay() == null ? "No level in play: nothing to hit or miss" : "No live ball in play: nothing to hit or miss");
		}
		return ball;
	}

	/// The ball meets the first block that can be hit and must be destroyed to end the level, else the boss in play.
	static void Hit(TextWriter output)
	{
		SBBallController ball = LiveBallOrSay(output);
		if (ball == null) {
			return;
		}
		SBGameAreaController area = LevelInPlay().GameAreaController;
		SBBlockController block = area.BlockControllers.FirstOrDefault(b => b != null && b.IsAlive && b.MustBeDestroyedForLevelComplete() && CanBeHit(b.BlockImpactController));
		SBBossController boss = area.BossControllers.FirstOrDefault(b => b != null && b.IsAlive && CanBeHit(b));
		if (block != null) {
			StandInPlayer.Collide(block.BlockImpactController.GetComponent<Collider>(), ball.GetComponent<Collider>());
		} else if (boss != null) {
			StandInPlayer.Collide(boss.GetComponent<Collider>(), ball.GetComponent<Collider>());
		} else {
			output.WriteLine("No block or boss left to hit");
		}
	}

	static bool CanBeHit(Component target)
	{
		Collider collider = target.GetComponent<Collider>();
		return target.gameObject.activeInHierarchy && collider != null && collider.enabled;
	}

	/// The ball reaches the bottom bound behind the paddle.
	static void Miss(TextWriter output)
	{
		SBBallController ball = LiveBallOrSay(output);
		if (ball != null) {
			StandInPlayer.EnterTrigger(LevelInPlay().GameAreaController.boundBottomController.MidBottomBound.GetComponent<Collider>(), ball.GetComponent<Collider>());
		}
	}
	#endregion
}
