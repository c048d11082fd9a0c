using UnityEngine;

public class SFUnityUtilities
{
	public static Color ColorWithAlpha(Color rgbColor, float newAlpha) {
		return new Color(rgbColor.r, rgbColor.g, rgbColor.b, newAlpha);
	}
}
