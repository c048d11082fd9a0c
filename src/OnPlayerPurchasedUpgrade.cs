/// <summary>
/// Callback signature that carries the SBUpgradeItemType of the purchased upgrade.
/// </summary>
public delegate void OnPlayerPurchasedUpgrade(SBUpgradeItemType upgradeType);
