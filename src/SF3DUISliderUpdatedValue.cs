/// <summary>
/// Callback for a slider change, given the new float value and the slider itself.
/// </summary>
public delegate void SF3DUISliderUpdatedValue(float newValue, SF3DUISlider uiSlider);
