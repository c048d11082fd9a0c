/// <summary>
/// Callback signature that receives the selected SF3DTextGameObject and returns nothing.
/// </summary>
public delegate void DidSelectUIText(SF3DTextGameObject textObject);
