/// <summary>
/// 3D text animation kinds: None (0), then in and out variants of scale-rotate, vertical and
/// horizontal flips, letter tilts and random slides, up to 12.
/// </summary>
public enum SF3DTextAnimationType
{
	None,
	ScaleRandomRotateIn,
	ScaleRandomRotateOut,
	ScaleVerticalFlipIn,
	ScaleVerticalFlipOut,
	ScaleHorizontalFlipIn,
	ScaleHorizontalFlipOut,
	TiltLettersLeftToRight,
	TiltLettersRightToLeft,
	RandomSlideInFromRight,
	RandomSlideInFromLeft,
	RandomSlideOutToLeft,
	RandomSlideOutToRight
}
