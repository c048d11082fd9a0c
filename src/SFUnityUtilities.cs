/*
 * Adds a Color extension that returns the same RGB with a new alpha.
 */
using UnityEngine;

public static class SFUnityUtilities
{
	public static Color ColorWithAlpha(this Color rgbColor, float newAlpha) {
		return new Color(rgbColor.r, rgbColor.g, rgbColor.b, newAlpha);
	}
}
