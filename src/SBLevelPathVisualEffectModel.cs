/*
 * Describes timed visual effects along a level path. The abstract base holds the effect type, a
 * position, and creation and termination times. The moving subclass adds a target time, velocity
 * and size, and treats the base position as its target. The meteor subclass fixes the type to
 * NearbyMeteor and adds a flare flag.
 */
using UnityEngine; 

public abstract class SBLevelPathVisualEffectModel : SBModelObject
{
	public SBLevelPathVisualEffectType effectType;
	public Vector3 effectPosition;
	public float creationTime;
	public float terminationTime;
	
	public SBLevelPathVisualEffectModel(SBLevelPathVisualEffectType effectTypeIn, Vector3 effectPositionIn, float creationTimeIn, float terminationTimeIn)
	{
		effectType = effectTypeIn;
		effectPosition = effectPositionIn;
		creationTime = creationTimeIn;
		terminationTime = terminationTimeIn;
	}
}

public class SBLevelPathMovingVisualEffectModel : SBLevelPathVisualEffectModel
{
	public float targetTime; // the time that the object should reach the target position
	public Vector3 velocityVector; // hybrid that uses both position and time
	public float sizeScalar;

	/// <summary>
	/// The target position is stored in the base's effectPosition.
	/// </summary>
	public SBLevelPathMovingVisualEffectModel(SBLevelPathVisualEffectType effectTypeIn, Vector3 targetPositionIn, float targetTimeIn, Vector3 velocityVectorIn, float sizeScalarIn, float creationTimeIn, float terminationTimeIn) : base(effectTypeIn, targetPositionIn, creationTimeIn, terminationTimeIn)
	{
		targetTime = targetTimeIn;
		velocityVector = velocityVectorIn;
		sizeScalar = sizeScalarIn;
	}
	
	/// <summary>
	/// Alias for effectPosition, so reading or writing either one changes the same value.
	/// </summary>
	public Vector3 targetPosition
	{
		get { return effectPosition; }
		set { effectPosition = value; }
	}
}

public class SBLevelPathNearbyMeteorVisualModel : SBLevelPathMovingVisualEffectModel
{
	public bool includeFlare;

	public SBLevelPathNearbyMeteorVisualModel(Vector3 targetPositionIn, float targetTimeIn, Vector3 velocityVectorIn, float sizeScalarIn, float creationTimeIn, float terminationTimeIn, bool includeFlareIn=false) : base(SBLevelPathVisualEffectType.NearbyMeteor, targetPositionIn, targetTimeIn, velocityVectorIn, sizeScalarIn, creationTimeIn, terminationTimeIn)
	{
		// False unless the caller asks for a flare.
		includeFlare = includeFlareIn;
	}
}
