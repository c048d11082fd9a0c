/*
 * Builds one dictionary of named values per gameplay event and hands it to SendEvent, which only
 * writes it to the Unity log as "Analytics event <name>: key=value, ...". The two level-set events
 * share their first three keys through LocationValues. The finished event adds its totals after
 * those keys. BeginAnalyticsTracking only logs a line and prepares nothing the other methods use,
 * so events can be sent whether or not it was called.
 */
using UnityEngine;
using System.Collections.Generic;

public static class SBAnalyticsManager
{
	public static void BeginAnalyticsTracking() {
		Debug.Log("Analytics tracking begun, events are logged locally");
	}

#region EVENTS

	public static void SendLevelCompleted(SBStatLevelPlayDetailsEvent levelPlayStats, bool shipDestroyed) {
		Dictionary<string, object> values = new Dictionary<string, object>();
		values.Add("levelSet", levelPlayStats.levelSet);
		values.Add("levelIndex", levelPlayStats.levelIndex);
		values.Add("healthPercentageAtStart", levelPlayStats.healthPercentageAtStart);
		values.Add("shipDestroyed", shipDestroyed);
		values.Add("ballMisses", levelPlayStats.ballMisses);
		values.Add("chargedShotsFired", levelPlayStats.chargedShotsFired);
		values.Add("rapidShotsFired", levelPlayStats.rapidShotsFired);
		values.Add("duration", levelPlayStats.duration);
		values.Add("oreCollected", levelPlayStats.oreCollected);
		SendEvent("LevelCompleted", values);
	}

	public static void SendLevelSetLocationBegan(SBStatLevelSetLocationBeginEvent beginStats) {
		SendEvent("LevelSetLocationBegan", LocationValues(beginStats));
	}

	public static void SendLevelSetLocationFinished(SBStatLevelSetLocationEndEvent endStats) {
		// Starts from the three location keys; Dictionary.Add throws on a key already present, so
		// the keys added below must not reuse levelSet, challengeType or repeatedPlay.
		Dictionary<string, object> values = LocationValues(endStats);
		values.Add("ballMisses", endStats.ballMisses);
		values.Add("retries", endStats.retries);
		values.Add("isPremium", endStats.isPremium);
		values.Add("adsWatched", endStats.adsWatched);
		values.Add("loadAdFailures", endStats.LoadAdFailuresValues());
		values.Add("totalOreCollected", endStats.TotalOreCollected());
		values.Add("totalDuration", endStats.TotalDuration());
		values.Add("preferredChargedWeapon", endStats.PreferredChargedWeapon());
		values.Add("preferredRapidWeapon", endStats.PreferredRapidWeapon());
		values.Add("isGalaxyBossLevel", endStats.IsGalaxyBossLevel);
		values.Add("tiltModeUse", endStats.PercentageOfTiltModeUse());
		SendEvent("LevelSetLocationFinished", values);
	}

	public static void SendOreUpgradeMade(SBUpgradeItemType upgradeType) {
		Dictionary<string, object> values = new Dictionary<string, object>();
		values.Add("upgrade", upgradeType);
		SendEvent("OreUpgradeMade", values);
	}

#endregion

	private static Dictionary<string, object> LocationValues(SBStatLevelSetLocationDetailsEvent locationStats) {
		Dictionary<string, object> values = new Dictionary<string, object>();
		values.Add("levelSet", locationStats.levelSet);
		values.Add("challengeType", locationStats.challengeType);
		values.Add("repeatedPlay", locationStats.repeatedPlay);
		return values;
	}

	// no analytics service is reachable, events are only logged
	private static void SendEvent(string eventName, Dictionary<string, object> values) {
		List<string> pairs = new List<string>();
		foreach (KeyValuePair<string, object> pair in values) {
			// Values become text by string concatenation, so a null value prints as an empty
			// string and an enum value prints its member name.
			pairs.Add(pair.Key + "=" + pair.Value);
		}
		Debug.Log("Analytics event " + eventName + ": " + string.Join(", ", pairs.ToArray()));
	}
}
