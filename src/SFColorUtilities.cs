/*
 * Builds Unity colors from 0–255 or 0–1 channel values, with shorthands for alpha and grey.
 */
using UnityEngine;

public class SFColorUtilities
{
	public static Color NullColor = Color.clear;

	public static Color ColorWithAlpha (Color c, float a)
	{
		// An alpha above 1 is read on the 0–255 scale, so 128 becomes about 0.502.
		if (a > 1) {
			a /= 255f;
		}
		c.a = a;
		return c;
	}

	public static Color ColorWith255Values (int r, int b, int g, int a = 255)
	{
		return new Color (r / 255f, b / 255f, g / 255f, a / 255f);
	}

	public static Color GreyWithAlpha (float greyness, float a = 1)
	{
		if (greyness > 1) {
			greyness /= 255f;
		}
		return new Color (greyness, greyness, greyness, a);
	}
}
