/*
 * Rotation styles for 3D text animation, valued from None (0) through Random (5).
 */
using System;

public enum SF3DTextAnimateRotationType
{
	None,
	VerticalFlipIn,
	VerticalFlipOut,
	HorizontalFlipIn,
	HorizontalFlipOut,
	Random
}
