/// <summary>
/// Boss-owned block roles; the ten weapon slot members run from value 2 to 11, and
/// BossPlaceholderReference is 12.
/// </summary>
public enum SBBossOwnedBlockSubType
{
	Damagable,
	Nondamagable,
	WeaponSlotType0,
	WeaponSlotType1,
	WeaponSlotType2,
	WeaponSlotType3,
	WeaponSlotType4,
	WeaponSlotType5,
	WeaponSlotType6,
	WeaponSlotType7,
	WeaponSlotType8,
	WeaponSlotType9,
	BossPlaceholderReference
}
