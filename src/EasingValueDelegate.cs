/// <summary>
/// Easing function shape: it takes start and end floats plus a third float value and returns the
/// eased float.
/// </summary>
public delegate float EasingValueDelegate(float start, float end, float value);
