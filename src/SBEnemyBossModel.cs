/*
 * Builds the fixed tuning for one boss fight, chosen by boss type and challenge mode. It sets
 * health, health bar length, colours, depth, intro and block build-up settings, and an ordered
 * list of phases. Callers get an instance only through BossModelForType, because the constructor
 * is private and does all the setup. After the per-type branch, the constructor makes health and
 * bar length equal the phase count and rewrites every phase's start percentage evenly, so the
 * percentages passed to each phase constructor are replaced. The per-phase lookups then index that
 * list and fall back to defaults when the phase number is past its end.
 */
using UnityEngine; 
using System; 
using System.Collections.Generic;

public class SBEnemyBossModel : SBModelObject
{
	public SBEnemyBossType BossType;
	public bool IsChallengeMode = false;

	/// <summary>
	/// Only the three alpha galaxy bosses switch this to QuickSetup.
	/// </summary>
	public SBBossIntroAnimationType IntroAnimationType = SBBossIntroAnimationType.FullNormalSequence;
	/// <summary>
	/// Stays at the enum's default value unless the third boss or an alpha galaxy boss sets
	/// SortedBackToFront.
	/// </summary>
	public SBBossBlockBuildUpAnimationType BuildUpAnimationType;


	public Color ParticleVisualsColor = Color.white;
	public Color BossMeshColor = Color.white;
	public Color BossSecondaryColor = new Color(255.0f/255.0f, 0.5586206f, 0.0f/255.0f, 1.0f);
	public Color BossMeshAngerColor = Color.clear;
	/// <summary>
	/// The alpha galaxy bosses replace both boost values after the per-type branch.
	/// </summary>
	public float BossMeshColorBoostValueMin = 5.96f;
	public float BossMeshColorBoostValueMax = 13.0f; 

	public float HealthBarLength = 6.0f;

	/// <summary>
	/// Phases in play order; the list index is the phase number every lookup below uses. Only the
	/// constructor adds to it, so its count is fixed once construction ends.
	/// </summary>
	List<SBEnemyBossPhaseModel> Phases = new List<SBEnemyBossPhaseModel>();
	/// <summary>
	/// No alpha galaxy branch sets this, so for those bosses it stays 0 until the final check sets
	/// it to the phase count.
	/// </summary>
	public float HealthHitpoints { get; set; }

	public bool IsAGalaxyBoss = false;

	public float DepthOffset = -2.0f; // so that it is always behind where other bricks will be, e.g. for Anger

	public float BallDamageScalar = 1.0f;
	public float BlockBuildUpTime = 2.0f;

	/// <summary>
	/// Phase constructor arguments are, in order: start health percentage, movement period,
	/// movement distance scalar, dynamics time scalar, main ball count and main ball speed scalar.
	/// The start percentages given here are overwritten at the end.
	/// </summary>
	private SBEnemyBossModel (SBEnemyBossType bossType, bool challengeMode)
	{
		BossType = bossType;
		IsChallengeMode = challengeMode;

		if (bossType == SBEnemyBossType.IntroBoss || bossType == SBEnemyBossType.BaseBossEnemy)
		{
			// TOTAL HEALTH
			HealthHitpoints = 3.0f;
			HealthBarLength = 3.0f;

			// Challenge mode adds each phase twice, giving six phases; the final check then raises
			// health and bar length from 3 to 6.
			if (!challengeMode)
			{
				// Phase 1
				Phases.Add(new SBEnemyBossPhaseModel(1.0f, 2.0f, 0.7f, 1.0f, 1));

				// Phase 2
				Phases.Add(new SBEnemyBossPhaseModel(0.6466667f, 1.9f, 1.1f, 1.3f, 1));

				// Phase 3 (last)
				Phases.Add(new SBEnemyBossPhaseModel(0.3133333f, 1.85f, 1.5f, 1.6f, 1)); 
			}
			else
			{
				// Phase 1
				Phases.Add(new SBEnemyBossPhaseModel(1.0f, 2.0f, 0.7f, 1.0f, 1));
				Phases.Add(new SBEnemyBossPhaseModel(1.0f, 2.0f, 0.7f, 1.0f, 1));

				// Phase 2
				Phases.Add(new SBEnemyBossPhaseModel(0.6466667f, 1.9f, 1.1f, 1.3f, 1));
				Phases.Add(new SBEnemyBossPhaseModel(0.6466667f, 1.9f, 1.1f, 1.3f, 1));

				// Phase 3 (last)
				Phases.Add(new SBEnemyBossPhaseModel(0.3133333f, 1.85f, 1.5f, 1.6f, 1)); 
				Phases.Add(new SBEnemyBossPhaseModel(0.3133333f, 1.85f, 1.5f, 1.6f, 1)); 
			}

			// ATTACKS
			BallDamageScalar = 1.0f;

			// COLORS
			ParticleVisualsColor = new Color(0.0f, 0.4310345f, 0.7352941f, 1.0f);
			ParticleVisualsColor = BossMeshColor = new Color(0.0f, 0.4310345f, 0.7352941f, 1.0f);
			
			// BLOCK BUILD UP
			BlockBuildUpTime = 2.0f;
		}
		else if (bossType == SBEnemyBossType.SecondBoss)
		{
			// TOTAL HEALTH
			HealthHitpoints = 3.0f;
			HealthBarLength = 3.0f;
			
			if (!challengeMode)
			{
				// Phase 1
				Phases.Add(new SBEnemyBossPhaseModel(1.0f, 2.0f, 0.7f, 1.0f, 1));
				
				// Phase 2
				Phases.Add(new SBEnemyBossPhaseModel(0.6466667f, 1.9f, 1.1f, 1.3f, 1, 1.05f));
				
				// Phase 3 (last)
				Phases.Add(new SBEnemyBossPhaseModel(0.3133333f, 1.85f, 1.5f, 1.6f, 1, 1.10f)); 
			}
			else
			{
				// Phase 1
				Phases.Add(new SBEnemyBossPhaseModel(1.0f, 1.85f, 1.0f, 1.0f, 1, 1.2f));
				
				// Phase 2
				Phases.Add(new SBEnemyBossPhaseModel(0.6466667f, 1.75f, 1.3f, 1.3f, 1, 1.225f));
				
				// Phase 3 (last)
				Phases.Add(new SBEnemyBossPhaseModel(0.3133333f, 1.6f, 1.6f, 1.6f, 1, 1.25f)); 

				// Only the challenge version of the second boss halves ball damage.
				BallDamageScalar = 0.5f;
			}
			
			// PARTICLES and COLORS
			ParticleVisualsColor = new Color(255f/255.0f, 197.0f/255.0f, 43.0f/255.0f, 255f/255.0f);
			BossMeshColor = new Color(255.0f/255.0f, 0.5586206f, 0.0f/255.0f, 1.0f);

			// DEPTH
			DepthOffset = -0.5f;
			
			// BLOCK BUILD UP
			BlockBuildUpTime = 4.0f;
		}
		else if (bossType == SBEnemyBossType.ThirdBoss)
		{
			// TOTAL HEALTH
			HealthHitpoints = 4.0f;
			HealthBarLength = 4.0f;

			// BLOCK BUILD UP/BUILD UP
			BuildUpAnimationType = SBBossBlockBuildUpAnimationType.SortedBackToFront;
			BlockBuildUpTime = 6.0f;

			if (!challengeMode)
			{
				// Phase 1
				Phases.Add(new SBEnemyBossPhaseModel(1.0f, 2.0f, 0.7f, 1.0f, 1, 0.95f));
				
				// Phase 2
				Phases.Add(new SBEnemyBossPhaseModel(0.6466667f, 1.9f, 1.1f, 1.3f, 1, 0.9725f));
				
				// Phase 3
				Phases.Add(new SBEnemyBossPhaseModel(0.3133333f, 1.85f, 1.5f, 1.6f, 1, 1.0f));
				
				// Phase 4 (last)
				Phases.Add(new SBEnemyBossPhaseModel(0.3133333f, 1.85f, 1.5f, 1.6f, 1, 1.025f)); 
			}
			else
			{
				// In challenge mode the third boss has two main balls in each of its four phases.
				int numberOfMainBalls = 2;

				// Phase 1
				Phases.Add(new SBEnemyBossPhaseModel(1.0f, 2.0f, 0.7f, 1.0f, numberOfMainBalls, 0.9f));
				
				// Phase 2
				Phases.Add(new SBEnemyBossPhaseModel(0.6466667f, 1.9f, 1.1f, 1.3f, numberOfMainBalls, 0.9f));
				
				// Phase 3
				Phases.Add(new SBEnemyBossPhaseModel(0.3133333f, 1.85f, 1.5f, 1.6f, numberOfMainBalls, 0.91f));
				
				// Phase 4 (last)
				Phases.Add(new SBEnemyBossPhaseModel(0.3133333f, 1.85f, 1.5f, 1.6f, numberOfMainBalls, 0.915f)); 
			}

			BallDamageScalar = 1.0f;
			
			// PARTICLES and COLORS
			ParticleVisualsColor = new Color(0.2744423f, 0.9705882f, 0.0f, 1.0f);
			BossMeshColor = new Color(0.2744423f, 0.9705882f, 0.0f, 1.0f);
			
			// DEPTH
			DepthOffset = -.5f;
		}
		else if (bossType == SBEnemyBossType.AlphaGalaxyBossPart1)
		{
			IntroAnimationType = SBBossIntroAnimationType.QuickSetup;
			// Galaxy bosses set no health here; health and bar length come from the phase count in
			// the final check, which is 3, 4 and 5 for parts 1, 2 and 3.
			IsAGalaxyBoss = true;

			// BLOCK BUILD UP/BUILD UP
			BuildUpAnimationType = SBBossBlockBuildUpAnimationType.SortedBackToFront;
			BlockBuildUpTime = 5.0f;

			// Phase 1
			Phases.Add(new SBEnemyBossPhaseModel(1.0f, 2.0f, 0.7f, 1.0f, 1, 0.9f));
			
			// Phase 2
			Phases.Add(new SBEnemyBossPhaseModel(0.6466667f, 1.9f, 1.1f, 1.3f, 1, 0.9f));

			// Phase 3 (last)
			Phases.Add(new SBEnemyBossPhaseModel(0.3133333f, 1.85f, 1.5f, 1.6f, 1, 0.925f)); 
			
			// PARTICLES and COLORS
			ParticleVisualsColor = new Color(255f/255.0f, 197.0f/255.0f, 43.0f/255.0f, 255f/255.0f);
			BossMeshColor = new Color(255.0f/255.0f, 0.5586206f, 0.0f/255.0f, 1.0f);
			
			// DEPTH
			DepthOffset = -.5f;
		}
		else if (bossType == SBEnemyBossType.AlphaGalaxyBossPart2)
		{
			IntroAnimationType = SBBossIntroAnimationType.QuickSetup;
			IsAGalaxyBoss = true;

			// BLOCK BUILD UP/BUILD UP
			BuildUpAnimationType = SBBossBlockBuildUpAnimationType.SortedBackToFront;
			BlockBuildUpTime = 5.0f;

			// Phase 1
			Phases.Add(new SBEnemyBossPhaseModel(1.0f, 2.0f, 0.7f, 1.0f, 1, 0.9f));
			
			// Phase 2
			Phases.Add(new SBEnemyBossPhaseModel(0.6466667f, 1.9f, 1.1f, 1.3f, 1, 0.9f));
			
			// Phase 3
			Phases.Add(new SBEnemyBossPhaseModel(0.3133333f, 1.85f, 1.35f, 1.6f, 1, 0.925f)); 

			// Phase 4 (last)
			Phases.Add(new SBEnemyBossPhaseModel(0.3133333f, 1.85f, 1.6f, 1.8f, 1, 0.935f));

			// PARTICLES and COLORS
			ParticleVisualsColor = new Color(255f/255.0f, 197.0f/255.0f, 43.0f/255.0f, 255f/255.0f);
			BossMeshColor = new Color(255.0f/255.0f, 0.5586206f, 0.0f/255.0f, 1.0f);
			
			// DEPTH
			DepthOffset = -1.140f;
		}
		else if (bossType == SBEnemyBossType.AlphaGalaxyBossPart3)
		{
			IntroAnimationType = SBBossIntroAnimationType.QuickSetup;
			IsAGalaxyBoss = true;

			// BLOCK BUILD UP/BUILD UP
			BuildUpAnimationType = SBBossBlockBuildUpAnimationType.SortedBackToFront;
			// All five phases are created with a start percentage of 1.0, and the final loop
			// spreads them as 1.0, 0.8, 0.6, 0.4 and 0.2.
			BlockBuildUpTime = 5.0f;

			// Phase 1
			Phases.Add(new SBEnemyBossPhaseModel(1.0f, 2.0f, 0.7f, 1.0f, 1, 0.9f));
			
			// Phase 2
			Phases.Add(new SBEnemyBossPhaseModel(1.0f, 1.9f, 1.1f, 1.3f, 1, 0.9f));
			
			// Phase 3
			Phases.Add(new SBEnemyBossPhaseModel(1.0f, 1.85f, 1.2f, 1.45f, 1, 0.925f)); 

			// Phase 4
			Phases.Add(new SBEnemyBossPhaseModel(1.0f, 1.8f, 1.35f, 1.6f, 1, 0.9f));
			
			// Phase 5 (last)
			Phases.Add(new SBEnemyBossPhaseModel(1.0f, 1.75f, 1.6f, 1.9f, 1, 1.0f)); 

			// PARTICLES and COLORS
			ParticleVisualsColor = new Color(255f/255.0f, 197.0f/255.0f, 43.0f/255.0f, 255f/255.0f);
			BossMeshColor = new Color(255.0f/255.0f, 0.5586206f, 0.0f/255.0f, 1.0f);
			
			// DEPTH
			DepthOffset = -1.14f;
		}
		else
		{
			// Any unlisted type falls back to a three-phase setup; its health of 10 and bar length
			// of 4 are both corrected to 3 below.
			Debug.LogWarning("Unknown boss type: " + bossType);

			// TOTAL HEALTH
			HealthHitpoints = 10.0f;
			HealthBarLength = 4.0f;

			// Phase 1
			Phases.Add(new SBEnemyBossPhaseModel(1.0f, 2.0f, 0.7f, 1.0f, 1));
			
			// Phase 2
			Phases.Add(new SBEnemyBossPhaseModel(0.9990f, 1.9f, 1.1f, 1.3f, 1));
			
			// Phase 3 (last)
			Phases.Add(new SBEnemyBossPhaseModel(0.50f, 1.85f, 1.5f, 1.6f, 1)); 
			
			// ATTACKS
			BallDamageScalar = 1.0f;

			// COLORS
			ParticleVisualsColor = new Color(255f/255.0f, 197.0f/255.0f, 43.0f/255.0f, 255f/255.0f);
			BossMeshColor = new Color(255.0f/255.0f, 0.5586206f, 0.0f/255.0f, 1.0f);
		}

		// Runs after the branch, so it overrides the mesh colour each alpha galaxy branch set and
		// replaces the default boost range.
		if (bossType == SBEnemyBossType.AlphaGalaxyBossPart1 || bossType == SBEnemyBossType.AlphaGalaxyBossPart2 ||
			bossType == SBEnemyBossType.AlphaGalaxyBossPart3)
		{
			BossMeshColor = new Color(255.0f/255.0f, 32.0f/255.0f, 0.0f/255.0f, 1.0f);
			BossMeshColorBoostValueMin = 14.63f;
			BossMeshColorBoostValueMax = 4f;
		}

		// Health, bar length and phase count must all match; if any differs, health and bar length
		// both take the phase count. Example: the third boss has 4, 4 and 4 and is left alone,
		// while the challenge intro boss has 3, 3 and 6, so both become 6.
		if (HealthHitpoints != HealthBarLength || HealthHitpoints != Phases.Count)
		{
			Debug.LogWarning("Had to correct boss health / bar length");
			HealthHitpoints = HealthBarLength = Phases.Count;
		}

		for (int i=0; i<Phases.Count; i++)
		{
			// Phase i starts at 1 - i/count of health: with three phases that is 1.0, 0.667 and
			// 0.333, which replaces the 0.6466667 and 0.3133333 passed in.
			Phases[i].PhaseHealthPercentageStart = 1.0f - ((float)i * (1.0f/(float)(Phases.Count)));
		}
	}

	public int NumberOfAttackingPhases
	{
		get { return Phases.Count; }
	}

	/// <summary>
	/// This is the only way to create a boss model; each call builds a fresh instance with its own
	/// phase list and ball cache.
	/// </summary>
	public static SBEnemyBossModel BossModelForType(SBEnemyBossType bossType, bool challengeMode)
	{
		return new SBEnemyBossModel(bossType, challengeMode);
	}
	
	// will return -1 for last phase... from attacking enemy's last phase should probably check if this is -1 and not switch phases ever.
	public float HealthPercentageToStartPhaseAfter(int currentPhaseNumber)
	{
		// Returns the start percentage of the following phase. Example with three phases: phase 0
		// gives 0.667, phase 1 gives 0.333 and phase 2 gives -1. Passing -1 gives 1.0, and
		// anything lower fails in the list indexer.
		int nextPhaseNumber = currentPhaseNumber + 1;
		if (nextPhaseNumber < Phases.Count)
		{
			return Phases[nextPhaseNumber].PhaseHealthPercentageStart;
		}

		return -1.0f;
	}

	/// <summary>
	/// The phase number is not used here or in the two methods below: every phase gets the same
	/// default model for the fire type, with 0.5 and the given speed scalar, built anew on each
	/// call.
	/// </summary>
	public SBMissileFireModel MissileFireModelForPhase(int phaseNumber, float speedScalar = 1)
	{
		return SBMissileFireModel.DefaultModelForType(SBMissileFireType.EnemyNormal, 0.5f, speedScalar);
	}

	public SBMissileFireModel MortarFireModelForPhase(int phaseNumber, float speedScalar = 1)
	{
		return SBMissileFireModel.DefaultModelForType(SBMissileFireType.EnemyMortar, 0.5f, speedScalar);
	}

	public SBMissileFireModel MissileBallLaunchModelForPhase(int phaseNumber, float speedScalar = 1)
	{
		return SBMissileFireModel.DefaultModelForType(SBMissileFireType.EnemyBallLaunch, 0.5f, speedScalar);
	}

	/// <summary>
	/// Also ignores the phase number and returns a new default enemy ball model for the given speed
	/// scalar.
	/// </summary>
	public SBBallModel BallFireModelForPhase(int phaseNumber, float speedScalar = 1)
	{
		return SBBallModel.DefaultEnemyModel(speedScalar);
	}
	
	public float DynamicsTimeScalarForPhaseNumber(int phaseNumber)
	{
		// A phase number past the end falls back to 1.0; a negative number fails in the list
		// indexer.
		return phaseNumber < Phases.Count ? Phases[phaseNumber].DynamicsTimeScalar : 1.0f;
	}

	/// <summary>
	/// Cache of main ball models, created on first use with one slot per phase. The phase list does
	/// not change after construction, so the size stays valid.
	/// </summary>
	SBBallModel[] ballMainModelsPerPhase;
	public SBBallModel BallMainModelForPhase(int phaseNumber)
	{
		if (ballMainModelsPerPhase == null)
		{
			ballMainModelsPerPhase = new SBBallModel[Phases.Count];
		}

		// An out-of-range phase gets a fresh default model at speed 1.0, and that model is not
		// cached.
		if (phaseNumber >= ballMainModelsPerPhase.Length)
		{
			Debug.LogWarning("PhaseNumber out of bounds: " + phaseNumber + " phases: " + ballMainModelsPerPhase.Length);
			return SBBallModel.DefaultModel(1.0f);
		}
		
		// Each slot is filled once from that phase's MainBallSpeedScalar. Later calls return the
		// same instance, so every caller for that phase shares it.
		if (ballMainModelsPerPhase[phaseNumber] == null)
		{
			ballMainModelsPerPhase[phaseNumber] = SBBallModel.DefaultModel(BossPhaseInfoForPhase(phaseNumber).MainBallSpeedScalar);
		}
		
		return ballMainModelsPerPhase[phaseNumber];
	}
	
	public SBEnemyBossPhaseModel BossPhaseInfoForPhase(int phaseNumber)
	{
		// Past the end, each call returns a new generic phase, which logs a warning and has
		// default movement values.
		return phaseNumber < Phases.Count ? Phases[phaseNumber] : new SBEnemyBossPhaseModel();
	}
	
	public float MissileChargeTimeForPhase(int phaseNumber)
	{
		// Builds the missile model up to twice; the 0.5 fallback is used only if the model is
		// null.
		if (MissileFireModelForPhase(phaseNumber) != null)
		{
			return MissileFireModelForPhase(phaseNumber).ReadyChargeDuration;
		}
		
		return 0.5f;
	}
}
