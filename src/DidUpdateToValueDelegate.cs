/// <summary>
/// Callback signature that delivers one float, the updated value, and returns nothing.
/// </summary>
public delegate void DidUpdateToValueDelegate(float newValue);
