/*
 * Holds the settings for one cannon shot: its speed, how it fades, and whether it was redirected
 * from a ball. Instances come only from the static factories. The ball-based constructor takes the
 * ball's speed scaled by 1.5 and its damage unchanged, and marks the shot as coming from a ball so
 * that IsFromBall reports true.
 */
using UnityEngine;

public class SBCannonFireModel : SBWeaponFireModel
{
	/// <summary>
	/// Protected so that subclasses such as the sphere shot can pass their own weapon type; shots
	/// built this way keep isFromBall false.
	/// </summary>
	protected SBCannonFireModel(SBWeaponType weaponTypeIn) : base(weaponTypeIn)
	{

	}

	private SBCannonFireModel() : this(SBWeaponType.Cannon)
	{
	}

	private SBCannonFireModel(SBBallModel ballModel) : this(SBWeaponType.Cannon)
	{
		this.CreatedFromBallBlockRedirect = true;
		// A ball moving at 10 yields a shot moving at 15.
		this.Speed = ballModel.Speed * 1.5f;
		this.Damage = ballModel.Damage / 1f;
		this.isFromBall = true;
	}

	public float Speed { get; set; }

	public float FadeAwayTime { get; protected set; }

	public bool ShouldStopOnFadeout { get; protected set; }

	public bool CreatedFromBallBlockRedirect { get; private set; }

	private bool isFromBall = false;
	public override bool IsFromBall 
	{
		get 
		{
			return this.isFromBall;
		}
	}

	public static SBCannonFireModel PlayerModel(float damage, float speed, int visualUpgradeLevel)
	{
		return new SBCannonFireModel() { Damage = damage, Speed = speed, VisualUpgradeLevel = visualUpgradeLevel };
	}

	public static SBCannonFireModel DefaultModel()
	{
		return new SBCannonFireModel()
		{
			Speed = 17f,
			Damage = 0.1f
		};
	}

	public static SBCannonFireModel ModelFromBallModel(SBBallModel ballModel)
	{
		return new SBCannonFireModel(ballModel);
	}
}
