/*
 * Holds the tuning for one boss phase: the health percentage at which it starts, its movement
 * period and distance, its dynamics time scale, and its main ball count and speed. The boss model
 * creates these in phase order and then overwrites PhaseHealthPercentageStart.
 */
using UnityEngine; 

public class SBEnemyBossPhaseModel : SBModelObject
{
	public float PhaseHealthPercentageStart;
	public float MovementPeriod;
	public float MovementDistanceScalar;
	public SBBallModel BallFireModel;
	public SBMissileFireModel MissileFireModel;
	
	public float DynamicsTimeScalar = 1f;
	
	public int NumberOfMainBalls = 1;
	public float MainBallSpeedScalar = 1f;

	/// <summary>
	/// Fallback for a missing phase: the start percentage stays 0 and both fire models stay null.
	/// </summary>
	public SBEnemyBossPhaseModel() // generic one
	{
		MovementPeriod = 2f;
		MovementDistanceScalar = 1f;
		
		Debug.LogWarning("Had to generate generic boss phase model");
	}

	public SBEnemyBossPhaseModel(float healthPercentagePhaseStart, float period, float distScalar, float dynamicsTimeScalar, 
	                             int numberOfMainBalls = 1, float mainBallSpeedScalar = 1.0f)
	{
		PhaseHealthPercentageStart = healthPercentagePhaseStart;
		MovementPeriod = period;
		MovementDistanceScalar = distScalar;
		DynamicsTimeScalar = dynamicsTimeScalar;

		NumberOfMainBalls = numberOfMainBalls;
		MainBallSpeedScalar = mainBallSpeedScalar;
	}   
}
