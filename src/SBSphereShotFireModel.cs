/*
 * A cannon shot variant of the SphereShot weapon type that fades after a set time. The player
 * version also stops when it fades out.
 */
using UnityEngine;

public class SBSphereShotFireModel : SBCannonFireModel
{
	private SBSphereShotFireModel() : base(SBWeaponType.SphereShot)
	{
	}

	/// <summary>
	/// Hides the cannon's DefaultModel, so a call made through SBCannonFireModel still builds a
	/// plain cannon shot.
	/// </summary>
	public new static SBSphereShotFireModel DefaultModel()
	{
		return new SBSphereShotFireModel()
		{
			Speed = 17f,
			FadeAwayTime = 0.3f,
			Damage = 0.1f
		};
	}

	public static SBSphereShotFireModel PlayerModel(float damage, float speed)
	{
		return new SBSphereShotFireModel()
		{
			Damage = damage,
			FadeAwayTime = 0.25f,
			ShouldStopOnFadeout = true,
			Speed = speed
		};
	}
}
