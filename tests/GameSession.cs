using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

// The program as a player starts it (host/, in a process of its own), fed typed commands.
sealed class GameSession : IDisposable
{
	readonly Process process;
	readonly BlockingCollection<string> lines = new BlockingCollection<string>();
	public readonly List<string> Log = new List<string>();
	public readonly string DataPath;
	public List<string> LastScene { get; private set; }

	public GameSession(string state, string dataPath = null)
	{
		DataPath = dataPath ?? Directory.CreateTempSubdirectory().FullName;
		var start = new ProcessStartInfo("dotnet", "\"" + typeof(SBGameController).Assembly.Location + "\" " + state) {
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false,
		};
		start.Environment["GAME_DATA_PATH"] = DataPath;
		process = Process.Start(start);
		process.OutputDataReceived += (sender, e) => { if (e.Data != null) lines.Add(e.Data); else lines.CompleteAdding(); };
		process.ErrorDataReceived += (sender, e) => { if (e.Data != null) lines.Add(e.Data); };
		process.BeginOutputReadLine();
		process.BeginErrorReadLine();
	}

	public void Send(string command)
	{
		process.StandardInput.WriteLine(command);
	}

	public void Frames(int count)
	{
		Send("frames " + count);
	}

	/// The active objects, read as the `scene` command prints them.
	public List<string> Scene()
	{
		Send("scene");
		var scene = new List<string>();
		foreach (string line in lines.GetConsumingEnumerable()) {
			Log.Add(line);
			if (line.StartsWith("-- ") && line.EndsWith(" active objects")) {
				return LastScene = scene;
			}
			scene.Add(line);
		}
		throw new Exception("The program ended:\n" + string.Join("\n", Log.TakeLast(40)));
	}

	/// The labels on screen, by their text.
	public List<string> Labels()
	{
		return Screen.Labels(Scene());
	}

	/// Taps the tappable label with this text where the last scene shows it.
	public void Tap(string label)
	{
		Screen.Tap(this, "\"" + label + "\"");
	}

	/// Quits and returns everything the program printed.
	public string Quit()
	{
		Send("quit");
		process.StandardInput.Close();
		foreach (string line in lines.GetConsumingEnumerable()) {
			Log.Add(line);
		}
		process.WaitForExit();
		return string.Join("\n", Log);
	}

	public void Dispose()
	{
		if (!process.HasExited) {
			process.Kill();
		}
	}
}
