/*
 * Base settings shared by every weapon shot: damage, visual upgrade level and a weapon type fixed
 * at construction.
 */
using UnityEngine;

public class SBWeaponFireModel : SBModelObject 
{
	public SBWeaponFireModel(SBWeaponType weaponTypeIn)
	{
		this.WeaponType = weaponTypeIn;
	}

	public float Damage { get; set; }
	public int VisualUpgradeLevel { get; set; }

	public SBWeaponType WeaponType { get; private set; }
	public virtual bool IsFromBall 
	{
		get { return false; }
	}
}
