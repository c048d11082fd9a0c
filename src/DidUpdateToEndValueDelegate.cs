/// <summary>
/// Callback signature with no parameters and no result, so the call itself is the notification.
/// </summary>
public delegate void DidUpdateToEndValueDelegate();
