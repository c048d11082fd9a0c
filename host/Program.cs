// The start: plays the Unity player's part. It builds the start scene's root objects
// (StartScene) and runs the stand-in's frame loop, fed with typed commands, one a line:
//   frames N | tap X Y | key NAME | scene | quit      (end of input quits too)
using System;
using System.Globalization;
using System.IO;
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
				output.WriteLine("Unknown command: " + line + " (frames N, tap X Y, key NAME, scene, quit)");
				break;
			}
		}
	}
}
