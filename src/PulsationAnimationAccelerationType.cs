/// <summary>
/// Two ways a pulsation animation can accelerate: easing in or easing out.
/// </summary>
public enum PulsationAnimationAccelerationType
{
	EASE_IN,
	EASE_OUT
}
