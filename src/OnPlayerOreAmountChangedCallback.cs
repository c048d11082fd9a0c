/// <summary>
/// Callback signature that carries the player's new ore total as an int.
/// </summary>
public delegate void OnPlayerOreAmountChangedCallback(int newOreAmount);
