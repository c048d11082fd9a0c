/*
 * Drives the game's menus through GameSession, a started game over a save folder, tapping labels
 * or object paths and reading back the scene's lines. MainMenuTests writes a save in this process
 * with GameTestSetup and checks the buttons the main menu shows for it; MenuTests walks every
 * options screen, changes settings, starts a second session on the same folder to see them kept,
 * and tries the controls in Test Out. Scene lines begin with an object's path and carry its
 * position as a parenthesised triple, which Position reads back.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The main menu, as the player finds it after starting from a save.
[Collection("Game")]
public class MainMenuTests
{
	// A save as the game writes it, in a folder of its own for the program to start from.
	static string SaveWith(string state)
	{
		// FreshSave builds the scene over an empty save in a new temporary folder, which
		// persistentDataPath then names and this method returns.
		SBDataSaveController save = GameTestSetup.FreshSave();
		// The state is matched by substring, so "intro completed, mid-game" applies both.
		if (state.Contains("intro completed")) {
			save.MarkGalaxyLocationAsCompleted(SBGalaxyLocationType.IntroSystemV2, SBLocationChallengeType.None);
		}
		if (state.Contains("mid-game")) {
			// The mid-game location follows the intro's completion: the second system once it is
			// done, else the intro itself.
			SBGalaxyLocationType location = save.PlayerHasCompletedIntroSystem() ? SBGalaxyLocationType.SecondSystemCasual : SBGalaxyLocationType.IntroSystemV2;
			save.SavePreviousMidGameplayState(location, SBLocationChallengeType.None, 3, 1f, 0, 60f);
		}
		// The save is written now so its files are in the folder before the program starts from
		// it.
		save.SaveDataImmediately();
		return Application.persistentDataPath;
	}

	/// <summary>
	/// Buttons are split on '|', "Get\nPremium" being one label with a line break; the options
	/// target is a quoted label, or the options icon's object path when the menu shows no Options
	/// button.
	/// </summary>
	[Theory]
	[InlineData("new", "New Game|Options", "\"Options\"")]
	[InlineData("intro completed", "Galaxy Map|Upgrades|Options|Get\nPremium", "\"Options\"")]
	[InlineData("mid-game", "Continue|New Game|Options|Get\nPremium", "\"Options\"")]
	[InlineData("intro completed, mid-game", "Continue|Galaxy Map|Upgrades|Get\nPremium", "/OptionsIcon(Clone) ")]
	public void TheMainMenuShowsTheButtonsTheSaveCallsForAndOpensOptions(string save, string buttons, string options)
	{
		using (var game = new GameSession("NavigationDirect", SaveWith(save))) {
			game.Frames(120);
			// Both lists are sorted, so on-screen order does not matter, but an extra or missing
			// tappable label fails.
			Assert.Equal(buttons.Split('|').OrderBy(b => b), Screen.TappableLabels(game.Scene()).OrderBy(b => b));
			Screen.Tap(game, options);
			game.Frames(120);
			Assert.Contains("Music & Audio>", Screen.Labels(game.Scene()));
			Assert.DoesNotContain("Exception", game.Quit());
		}
	}

}

// The options screens, as the player reaches them.
public class MenuTests
{
	[Fact]
	public void EachOptionsScreenOpensAndGoesBackAndChangedSettingsAreKeptAfterARestart()
	{
		// Both sessions share this folder, so the second reads the settings the first wrote.
		string data = Directory.CreateTempSubdirectory().FullName;
		// Each options entry maps to a label found only on the screen it opens; after Back the
		// entry's own label must show again.
		var screens = new Dictionary<string, string> {
			{ "Music & Audio>", "Music Volume" },
			{ "Input & Control>", "Button Layout" },
			{ "Graphics Settings>", "Graphics Level" },
			{ "Contact & Support>", "Email Support" },
			{ "Credits>", "Lead Developer & Programmer" },
		};
		using (var game = new GameSession("NavigationDirect", data)) {
			game.Frames(120);
			game.Scene();
			game.Tap("Options");
			game.Frames(120);
			foreach (var screen in screens) {
				game.Scene();
				game.Tap(screen.Key);
				game.Frames(120);
				Assert.Contains(screen.Value, Screen.Labels(game.Scene()));
				game.Tap("< Back");
				game.Frames(120);
				Assert.Contains(screen.Key, Screen.Labels(game.Scene()));
			}
			game.Tap("Input & Control>");
			game.Frames(120);
			game.Scene();
			game.Tap("Tilt Modes");
			game.Frames(120);
			Assert.Contains("Tilt Input Mode", Screen.Labels(game.Scene()));
			game.Tap("< Back");
			game.Frames(120);
			game.Scene();
			Screen.Tap(game, "SF3DUIMultiSelector - Bottom Wide/");   // an arrow of Touch Input Mode, the row below Button Layout
			game.Frames(120);
			Assert.Contains("Lower Right Corner", Screen.Labels(game.Scene()));
			game.Tap("< Back");
			game.Frames(120);
			game.Scene();
			game.Tap("Music & Audio>");
			game.Frames(120);
			game.Scene();
			Screen.Tap(game, "/UISliderPrefab(Clone) ");   // the sound volume's bar, at its middle
			game.Frames(120);
			game.Tap("< Back");
			game.Frames(120);
			game.Scene();
			game.Tap("Graphics Settings>");
			game.Frames(120);
			Assert.Contains("High", Screen.Labels(game.Scene()));
			// The selector's forward arrow: the second session expects Very High where High was,
			// kept across the restart.
			game.Tap(">");
			game.Frames(120);
			Assert.DoesNotContain("Exception", game.Quit());
		}
		using (var game = new GameSession("NavigationDirect", data)) {
			game.Frames(120);
			game.Scene();
			game.Tap("Options");
			game.Frames(120);
			game.Scene();
			game.Tap("Graphics Settings>");
			game.Frames(120);
			List<string> labels = Screen.Labels(game.Scene());
			Assert.Contains("Very High", labels);
			// Labels are compared whole, so "Very High" does not match "High".
			Assert.DoesNotContain("High", labels);
			game.Tap("< Back");
			game.Frames(120);
			game.Scene();
			game.Tap("Music & Audio>");
			game.Frames(120);
			List<string> scene = game.Scene();
			Assert.Equal(Position(scene.Last(line => line.Contains("/UISliderPrefab(Clone) "))), Position(scene.Last(line => line.Contains("/UISliderPrefab(Clone)/nubGameObject "))));   // the nub at the middle of its bar
			Assert.DoesNotContain("Exception", game.Quit());
		}
	}

	/// <summary>
	/// The first "(x, y, z)" triple of a scene line as text, so positions compare as printed; a
	/// line without one gives an empty string.
	/// </summary>
	static string Position(string line)
	{
		return Regex.Match(line, @"\(-?[\d.]+, -?[\d.]+, -?[\d.]+\)").Value;
	}

	// Quick play from the options: the controls are tried in a game area under the menu until Done.
	[Fact]
	public void TestOutInInputAndControlPlaysUnderTheMenuUntilDone()
	{
		using (var game = new GameSession("NavigationDirect")) {
			game.Frames(120);
			game.Scene();
			game.Tap("Options");
			game.Frames(120);
			game.Scene();
			game.Tap("Input & Control>");
			game.Frames(120);
			game.Scene();
			game.Tap("Test Out");
			game.Frames(600);
			List<string> scene = game.Scene();
			// Paddle, ball and a block all sit under the game area's object parent while Test Out
			// runs.
			Assert.Contains(scene, line => line.StartsWith("GameAreaPrefab(Clone)/gameObjectsParent/PaddleControllerPrefab(Clone) "));
			Assert.Contains(scene, line => line.StartsWith("GameAreaPrefab(Clone)/gameObjectsParent/ballPrefab(Clone) "));
			Assert.Contains(scene, line => line.StartsWith("GameAreaPrefab(Clone)/gameObjectsParent/GameObjectCluster(Clone)/BlockPrefab(Clone) "));
			game.Tap("Done");
			game.Frames(600);
			scene = game.Scene();
			// After Done no line begins with the game area, so it has been removed, and the
			// options screen is back with Test Out tappable.
			Assert.DoesNotContain(scene, line => line.StartsWith("GameAreaPrefab(Clone)"));
			Assert.Contains("Test Out", Screen.TappableLabels(scene));
			Assert.DoesNotContain("Exception", game.Quit());
		}
	}
}
