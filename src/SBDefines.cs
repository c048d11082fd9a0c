/*
 * Holds global static settings: two ids, a transition flag and a Y offset.
 */
using UnityEngine;

public class SBDefines
{
	public static int EnemyMultiplayerId = -1;
	public static int PlayerId = 1;
	
	public static bool AllowPaddleMovementDuringLevelTransitions = false;
	
	public static float HiddenButActiveYOffset = -500f;
}
