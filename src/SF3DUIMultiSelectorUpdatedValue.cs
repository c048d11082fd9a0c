/// <summary>
/// Callback for a multi-selector change, given the chosen index, its text and the selector itself.
/// </summary>
public delegate void SF3DUIMultiSelectorUpdatedValue(int selectedIndex, string selectedText, SF3DUIMultiSelector multiSelector);
