using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The screen as the `scene` listing shows it, with labels of more than one line read whole: from a
// session's listing, or in a scenario's own process.
static class Screen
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

	public static string Listing()
	{
		var listing = new StringWriter();
		StartScene.Print(listing);
		return listing.ToString();
	}

	public static string[] Lines()
	{
		return Listing().Split('\n');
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
