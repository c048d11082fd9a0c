/// <summary>
/// Paddle weapon state kinds for multiplayer events: None (0), FiringCannon (1) and ChargingMissile
/// (2).
/// </summary>
public enum SBMultiplayerEventPaddleWeaponStateType
{
	None,
	FiringCannon,
	ChargingMissile
}
