using UnityEngine;

public class SBBallModel : SBModelObject
{
	private const float kStandardBallSpeed = 10f;
	private const float kStandardBallDamage = 1f;

	public SBBallModel ()
	{
	}
	
	public float Speed { get; set; }
	public float Damage { get; set; }
	public float DelayToActivateCollider { get; set; }
	public bool IsEnemyFire { get; set; }
	public bool ShouldBeDestroyedOnBlockImpact { get; set; }
	public bool ShouldBeDestroyedOnBoundsImpact { get; set; }
	public bool ShouldBeDestroyedOnEnemyImpact { get; set; }
	public bool ShouldRespawnOnMiss { get; set; }

	// the player's sphere: it bounces off everything and comes back when missed
	public static SBBallModel DefaultModel(float speedScalar)
	{
		SBBallModel model = new SBBallModel();
		model.Speed = kStandardBallSpeed * speedScalar;
		model.Damage = kStandardBallDamage;
		model.ShouldRespawnOnMiss = true;
		return model;
	}

	// fired by a boss: it ends on the first block, wall or enemy it meets, and is not replaced
	public static SBBallModel DefaultEnemyModel(float speedScalar)
	{
		SBBallModel model = new SBBallModel();
		model.Speed = kStandardBallSpeed * speedScalar;
		model.Damage = kStandardBallDamage;
		model.DelayToActivateCollider = 0.25f;
		model.IsEnemyFire = true;
		model.ShouldBeDestroyedOnBlockImpact = true;
		model.ShouldBeDestroyedOnBoundsImpact = true;
		model.ShouldBeDestroyedOnEnemyImpact = true;
		return model;
	}
}
