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
		SBDataSaveController save = GameTestSetup.FreshSave();
		if (state.Contains("intro completed")) {
			save.MarkGalaxyLocationAsCompleted(SBGalaxyLocationType.IntroSystemV2, SBLocationChallengeType.None);
		}
		if (state.Contains("mid-game")) {
			SBGalaxyLocationType location = save.PlayerHasCompletedIntroSystem() ? SBGalaxyLocationType.SecondSystemCasual : SBGalaxyLocationType.IntroSystemV2;
			save.SavePreviousMidGameplayState(location, SBLocationChallengeType.None, 3, 1f, 0, 60f);
		}
		save.SaveDataImmediately();
		return Application.persistentDataPath;
	}

	[Theory]
	[InlineData("new", "New Game|Options", "\"Options\"")]
	[InlineData("intro completed", "Galaxy Map|Upgrades|Options|Get\nPremium", "\"Options\"")]
	[InlineData("mid-game", "Continue|New Game|Options|Get\nPremium", "\"Options\"")]
	[InlineData("intro completed, mid-game", "Continue|Galaxy Map|Upgrades|Get\nPremium", "/OptionsIcon(Clone) ")]
	public void TheMainMenuShowsTheButtonsTheSaveCallsForAndOpensOptions(string save, string buttons, string options)
	{
		using (var game = new GameSession("NavigationDirect", SaveWith(save))) {
			game.Frames(120);
			Assert.Equal(buttons.Split('|').OrderBy(b => b), MenuScreen.TappableLabels(game.Scene()).OrderBy(b => b));
			MenuScreen.Tap(game, options);
			game.Frames(120);
			Assert.Contains("Music & Audio>", MenuScreen.Labels(game.Scene()));
			Assert.DoesNotContain("Exception", game.Quit());
		}
	}

}

// The options screens, as the player reaches them.
public class MenuTests
{
	[Fact]
	public void EachOptionsScreenOpensAndGoesBackAndAChangedSettingIsKeptAfterARestart()
	{
		string data = Directory.CreateTempSubdirectory().FullName;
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
				Assert.Contains(screen.Value, MenuScreen.Labels(game.Scene()));
				game.Tap("< Back");
				game.Frames(120);
				Assert.Contains(screen.Key, MenuScreen.Labels(game.Scene()));
			}
			game.Tap("Input & Control>");
			game.Frames(120);
			game.Scene();
			game.Tap("Tilt Modes");
			game.Frames(120);
			Assert.Contains("Tilt Input Mode", MenuScreen.Labels(game.Scene()));
			game.Tap("< Back");
			game.Frames(120);
			game.Scene();
			game.Tap("< Back");
			game.Frames(120);
			game.Scene();
			game.Tap("Graphics Settings>");
			game.Frames(120);
			Assert.Contains("High", MenuScreen.Labels(game.Scene()));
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
			List<string> labels = MenuScreen.Labels(game.Scene());
			Assert.Contains("Very High", labels);
			Assert.DoesNotContain("High", labels);
			Assert.DoesNotContain("Exception", game.Quit());
		}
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
			Assert.Contains(scene, line => line.StartsWith("GameAreaPrefab(Clone)/gameObjectsParent/PaddleControllerPrefab(Clone) "));
			Assert.Contains(scene, line => line.StartsWith("GameAreaPrefab(Clone)/gameObjectsParent/ballPrefab(Clone) "));
			Assert.Contains(scene, line => line.StartsWith("GameAreaPrefab(Clone)/gameObjectsParent/GameObjectCluster(Clone)/BlockPrefab(Clone) "));
			game.Tap("Done");
			game.Frames(600);
			scene = game.Scene();
			Assert.DoesNotContain(scene, line => line.StartsWith("GameAreaPrefab(Clone)"));
			Assert.Contains("Test Out", MenuScreen.TappableLabels(scene));
			Assert.DoesNotContain("Exception", game.Quit());
		}
	}
}

// The screen as the `scene` listing shows it, with labels of more than one line read whole.
static class MenuScreen
{
	static readonly Regex label = new Regex("\"([^\"]*)\"( tap (-?\\d+) (-?\\d+))?");

	public static List<string> Labels(IEnumerable<string> scene)
	{
		return label.Matches(string.Join("\n", scene)).Select(m => m.Groups[1].Value).ToList();
	}

	public static List<string> TappableLabels(IEnumerable<string> scene)
	{
		return label.Matches(string.Join("\n", scene)).Where(m => m.Groups[2].Success).Select(m => m.Groups[1].Value).ToList();
	}

	/// Taps the last tappable line of the last scene that holds this text (a "label" or a path).
	public static void Tap(GameSession game, string text)
	{
		string line = game.LastScene.LastOrDefault(l => l.Contains(text) && l.Contains(" tap "));
		Assert.True(line != null, "Nothing tappable with " + text);
		game.Send(line.Substring(line.LastIndexOf(" tap ") + 1));
	}

	// In a scenario of its own process.
	public static string Listing()
	{
		var listing = new StringWriter();
		StartScene.Print(listing);
		return listing.ToString();
	}

	public static bool Shows(string text)
	{
		return Labels(new[] { Listing() }).Contains(text);
	}

	public static void Tap(string text)
	{
		Match tappable = label.Matches(Listing()).LastOrDefault(m => m.Groups[1].Value == text && m.Groups[2].Success);
		Assert.True(tappable != null, "No tappable \"" + text + "\" in: " + string.Join(" | ", Labels(new[] { Listing() })));
		StandInPlayer.Tap(float.Parse(tappable.Groups[3].Value), float.Parse(tappable.Groups[4].Value));
	}

	/// Taps the responder that holds this label (a glass pane button), where the UI camera shows it.
	public static void TapButtonOf(string text)
	{
		SF3DTextGameObject textObject = UnityEngine.Object.FindObjectsOfType<SF3DTextGameObject>().Last(t => t.Text == text && t.gameObject.activeInHierarchy);
		SF3DUIInputResponder button = textObject.transform.parent.GetComponentInParent<SF3DUIInputResponder>();
		Vector3 point = StartScene.UICamera.WorldToScreenPoint(button.transform.TransformPoint(button.GetComponent<BoxCollider>().center));
		StandInPlayer.Tap(point.x, point.y);
	}
}
