/*
 * Launches the game through GameSession under a named start state, waits by frame counts, reads
 * the labels or the scene listing, taps by label, and checks that the log returned by Quit holds
 * no Exception. The frame counts are waits long enough for intros, menus and transitions to finish
 * before the next check.
 */
using System.IO;
using System.Linq;
using Xunit;

// Each start state of the program, as the player starts it, with typed commands.
[Collection("Game")]
public class StartTests
{
	[Fact]
	public void TheIntroPlaysAndTheMainMenuAppearsWhereOptionsOpensAndBackReturns()
	{
		using (var game = new GameSession("None")) {
			// At 600 frames the intro is still showing; 1300 frames in all reach the main menu.
			game.Frames(600);
			Assert.Contains("Vellelix", game.Labels());
			game.Frames(700);
			Assert.Contains("New Game", game.Labels());
			game.Tap("Options");
			game.Frames(120);
			Assert.Contains("Music & Audio>", game.Labels());
			game.Tap("< Back");
			game.Frames(120);
			Assert.Contains("New Game", game.Labels());
			Assert.DoesNotContain("Exception", game.Quit());
		}
	}

	[Fact]
	public void NavigationDirectOpensTheMainMenu()
	{
		using (var game = new GameSession("NavigationDirect")) {
			game.Frames(120);
			Assert.Contains("New Game", game.Labels());
			Assert.DoesNotContain("Exception", game.Quit());
		}
	}

	[Fact]
	public void GameplayDirectBeginsALevelSetWithThePaddleAndTheFirstLevelsBlocksInTheGameAreaAndItsMusic()
	{
		using (var game = new GameSession("GameplayDirect")) {
			game.Frames(900);
			var scene = game.Scene();
			Assert.Contains(scene, line => line.StartsWith("GameAreaPrefab(Clone)/gameObjectsParent/PaddleControllerPrefab(Clone) "));
			Assert.True(scene.Count(line => line.StartsWith("GameAreaPrefab(Clone)/gameObjectsParent/GameObjectCluster(Clone)/BlockPrefab(Clone) ")) > 0);
			string log = game.Quit();
			Assert.DoesNotContain("Exception", log);
			Assert.DoesNotContain("Attempt to advance playhead", log);   // the music's segments follow one another by their length
		}
	}

	[Fact]
	public void GalaxyMapDirectOpensTheMapWhereAPointOpensItsLocationAndBackLeadsToAMainMenuThatAnswers()
	{
		using (var game = new GameSession("GalaxyMapDirect")) {
			game.Frames(600);
			game.Scene();
			game.Tap("Continue");
			game.Frames(300);
			// The first tappable indicator cube stands for the intro location's point. Its
			// trailing " tap x y" is cut from the fourth character of " tap ", which gives " x y",
			// and is sent as "tap x y".
			string introPoint = game.Scene().First(line => line.Contains("IndicatorCubePrefab(Clone)(Clone) ") && line.Contains(" tap "));
			game.Send("tap" + introPoint.Substring(introPoint.LastIndexOf(" tap ") + 4));
			game.Frames(300);
			var labels = game.Labels();
			Assert.Contains("Intro System", labels);
			Assert.Contains("Warp", labels);
			game.Tap("< Back");
			game.Frames(300);
			// The scene is listed again before each tap, so the label is looked up in the screen
			// now shown.
			game.Scene();
			game.Tap("< Back");
			game.Frames(900);
			game.Scene();
			game.Tap("Options");
			game.Frames(120);
			Assert.Contains("Music & Audio>", game.Labels());
			Assert.DoesNotContain("Exception", game.Quit());
		}
	}

	[Fact]
	public void LeavingTheProgramSavesTheGame()
	{
		using (var game = new GameSession("NavigationDirect")) {
			game.Frames(120);
			game.Scene();
			// While the program runs the player info file is not yet written, so the file read
			// after Quit was written on leaving.
			Assert.False(File.Exists(Path.Combine(game.DataPath, "v2_PlayerInfo.txt")));
			Assert.DoesNotContain("Exception", game.Quit());
			// Pointing persistentDataPath at the session's data path lets a new loader read the
			// file the quit wrote.
			UnityEngine.Application.persistentDataPath = game.DataPath;
			var saved = new SBDataTextFileSaveAndLoader().LoadDataFromFileName("v2_PlayerInfo");
			Assert.Equal(UnityEngine.Application.version, saved.LoadPlayerInfoValue<string>("LastSavedAppVersion"));
		}
	}
}
