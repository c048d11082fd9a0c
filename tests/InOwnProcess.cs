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
			Assert.True(process.ExitCode == 0, scenario + " failed:\n" + errors.Result + "\n" + string.Join("\n", output.Split('\n')[^Math.Min(60, output.Split('\n').Length)..]));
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
		UnityEngine.Application.persistentDataPath = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
		StartScene.Build(state);
		Frames(frames);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++) {
			UnityEngine.StandInPlayer.Frame(1f / 60f);
		}
	}
}

// The screen, read as the `scene` command prints it.
static class Screen
{
	public static string[] Lines()
	{
		var listing = new StringWriter();
		StartScene.Print(listing);
		return listing.ToString().Split('\n');
	}

	public static bool Shows(string label)
	{
		return Array.Exists(Lines(), line => line.Contains("\"" + label + "\""));
	}

	public static void Tap(string label)
	{
		string line = Array.FindLast(Lines(), l => l.Contains("\"" + label + "\"") && l.Contains(" tap "));
		Assert.True(line != null, "No tappable \"" + label + "\"");
		string[] point = line.Substring(line.LastIndexOf(" tap ") + 5).Split(' ');
		UnityEngine.StandInPlayer.Tap(float.Parse(point[0]), float.Parse(point[1]));
	}
}
