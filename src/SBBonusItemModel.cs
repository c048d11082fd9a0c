/*
 * Turns a bonus type into a display name, the kind of object that receives it, a duration and a
 * colour, all fixed once in the constructor through Setup. UsesBonusBar then reads only the
 * duration.
 */
using UnityEngine;

public class SBBonusItemModel : SBModelObject
{
	public SBBonusItemModel (SBBonusType bonusType)
	{
		BonusType = bonusType;
		
		switch (bonusType)
		{
		case SBBonusType.WidePaddle:
			Setup("Wide Ship", SBGameplayObjectType.Paddle, 12f, new Color(0.2f, 0.6f, 1.0f, 1f));
			break;
		case SBBonusType.BallBarrier:
			Setup("Sphere Barrier", SBGameplayObjectType.None, 12f, new Color(0.3f, 1.0f, 0.9f, 1f));
			break;
		case SBBonusType.DestructoBall:
			// Destructo, Unstoppable and Explosion spheres last 8 seconds, the shortest of the
			// listed durations.
			Setup("Destructo Sphere", SBGameplayObjectType.Ball, 8f, new Color(1.0f, 0.25f, 0.1f, 1f));
			break;
		case SBBonusType.UnstoppableBall:
			Setup("Unstoppable Sphere", SBGameplayObjectType.Ball, 8f, new Color(1.0f, 0.55f, 0.0f, 1f));
			break;
		case SBBonusType.TimeWarpBall:
			Setup("Time Warp Sphere", SBGameplayObjectType.Ball, 10f, new Color(0.6f, 0.3f, 1.0f, 1f));
			break;
		case SBBonusType.GiantBall:
			Setup("Giant Sphere", SBGameplayObjectType.Ball, 10f, new Color(0.3f, 1.0f, 0.3f, 1f));
			break;
		case SBBonusType.ElectroBall:
			Setup("Electro Sphere", SBGameplayObjectType.Ball, 10f, new Color(0.5f, 0.8f, 1.0f, 1f));
			break;
		case SBBonusType.AttractorBall:
			Setup("Attractor Sphere", SBGameplayObjectType.Ball, 10f, new Color(1.0f, 0.3f, 0.8f, 1f));
			break;
		case SBBonusType.ExplosionBall:
			Setup("Explosion Sphere", SBGameplayObjectType.Ball, 8f, new Color(1.0f, 0.85f, 0.2f, 1f));
			break;
		case SBBonusType.SuperCannon:
			Setup("Super Cannon", SBGameplayObjectType.Paddle, 10f, new Color(1.0f, 0.4f, 0.4f, 1f));
			break;
		case SBBonusType.SuperMissile:
			Setup("Super Missile", SBGameplayObjectType.Paddle, 10f, new Color(1.0f, 0.6f, 0.2f, 1f));
			break;
		case SBBonusType.VelocitySphereWeapon:
			Setup("Velocity Sphere", SBGameplayObjectType.Ball, 10f, new Color(0.2f, 0.9f, 1.0f, 1f));
			break;
		// Any type not listed, including None, gets an empty name, no receiver, zero duration and
		// white, so UsesBonusBar returns false for it.
		default:
			Setup(string.Empty, SBGameplayObjectType.None, 0f, Color.white);
			break;
		}
	}

	/// <summary>
	/// The properties have private setters, so Setup is the only place they are written.
	/// </summary>
	private void Setup(string name, SBGameplayObjectType gameplayObjectType, float duration, Color primaryColor)
	{
		Name = name;
		GameplayObjectType = gameplayObjectType;
		Duration = duration;
		PrimaryColor = primaryColor;
	}
	
	public SBBonusType BonusType { get; private set; }
	public string Name { get; private set; }
	// who receives it: a ball, the paddle, or (None) the game area itself
	public SBGameplayObjectType GameplayObjectType { get; private set; }
	// seconds, before the bonus time upgrades
	public float Duration { get; private set; }
	public Color PrimaryColor { get; private set; }

	/// <summary>
	/// True for every listed type, since each has 8 to 12 seconds; for example, WidePaddle's 12 is
	/// greater than 0. Only the default case gives 0.
	/// </summary>
	public bool UsesBonusBar()
	{
		return Duration > 0f;
	}
}
