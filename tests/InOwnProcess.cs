using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Xunit;

// A scenario that calls the game's own code as the program joins it (the start scene, its frame
// loop, the developer console), in a process of its own: the game's singletons are static, so each
// scenario starts as the program does.
static class InOwnProcess
{
	/// dataPath: the save folder, for scenarios that follow one another as restarts of the program (else a new one).
	public static void Run(string scenario, string dataPath = null)
	{
		var start = new ProcessStartInfo("dotnet", "\"" + typeof(InOwnProcess).Assembly.Location + "\" " + scenario) {
			RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false,
		};
		start.Environment["GAME_DATA_PATH"] = dataPath ?? Directory.CreateTempSubdirectory().FullName;
		using (Process process = Process.Start(start)) {
			var errors = process.StandardError.ReadToEndAsync();
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			if (process.ExitCode != 0) {
				string[] lines = output.Split('\n');
				Assert.Fail(scenario + " failed:\n" + errors.Result + "\n" + string.Join("\n", lines[^Math.Min(60, lines.Length)..]));
			}
			Assert.DoesNotContain("Exception", output);
		}
	}

	public static int Main(string[] args)
	{
		foreach (Type type in typeof(InOwnProcess).Assembly.GetTypes()) {
			MethodInfo method = type.GetMethod(args[0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				try {
					method.Invoke(null, null);
					return 0;
				}
				catch (TargetInvocationException e) {
					Console.Error.WriteLine(e.InnerException);
					return 1;
				}
			}
		}
		Console.Error.WriteLine("No scenario " + args[0]);
		return 2;
	}

	/// The start scene in this process, run for a number of frames.
	public static void Start(SBGameStartupState state, int frames)
	{
		StartScene.Build(state);
		Frames(frames);
	}

	/// The main menu over a mid-game save, with the upgrades bought with ore, then Continue tapped.
	public static void ContinueFrom(SBGalaxyLocationType location, SBLocationChallengeType challenge, int level, float health, int oreMultiplier, float duration, params SBUpgradeItemType[] upgrades)
	{
		Start(SBGameStartupState.NavigationDirect, 0);
		SBDataSaveController save = SBDataSaveController.SharedInstance;
		foreach (SBUpgradeItemType upgrade in upgrades) {
			save.PlayerEarnedOre(SBUpgradeItemModel.OreCostOfUpgradeItemType(upgrade));
			save.AddPurchasedUpgradeItem(upgrade, SBUpgradeItemModel.OreCostOfUpgradeItemType(upgrade));
		}
		save.SavePreviousMidGameplayState(location, challenge, level, health, oreMultiplier, duration);
		Frames(120);
		Screen.Tap("Continue");
	}

	/// Typed commands, one a line, as the program applies them (touch, hit, miss...).
	public static void Command(string commands)
	{
		Program.Run(new StringReader(commands), Console.Out);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++) {
			UnityEngine.StandInPlayer.Frame(1f / 60f);
		}
	}
}
