/*
 * Holds one level play's setting (level set, index and starting health) plus counters filled in
 * during the play. Reset zeroes the counters and duration but keeps the setting.
 */
using UnityEngine;

public class SBStatLevelPlayDetailsEvent {

	public SBGalaxyLocationType levelSet;
	public int levelIndex;
	public float healthPercentageAtStart;

	public int ballMisses;
	public int chargedShotsFired;
	public int rapidShotsFired;
	public float duration;
	public int oreCollected;

	public SBStatLevelPlayDetailsEvent( SBGalaxyLocationType levelSetIn, int levelIndexIn, float healthPercentageAtStartIn )
	{
		levelSet = levelSetIn;
		levelIndex = levelIndexIn;
		healthPercentageAtStart = healthPercentageAtStartIn;
	}

	public void Reset()
	{
		ballMisses = 0;
		chargedShotsFired = 0;
		rapidShotsFired = 0;
		duration = 0f;
		oreCollected = 0;
	}
}
