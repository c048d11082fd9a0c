/*
 * Describes one optional challenge for a galaxy location: a display title and description, plus
 * gameplay modifiers such as extra balls, per-ball speed scalars and per-level time limits. One
 * constructor takes a level challenge subtype and another takes a boss subtype. Each stores its
 * subtype and the required core count, then fills only the modifiers its branch sets, and anything
 * left unset falls back to a neutral value in the lookup methods. ChallengeType works out the
 * category from whichever subtype is set, and TitleColorForChallengeType maps that category to a
 * fixed title color.
 */
using System;
using UnityEngine;

public class SBGalaxyLocationChallengeModel : SBModelObject
{
		public string ChallengeTitle;

		public string ChallengeDescription;

		public bool LocationIntroTextShouldShowChallengeDescription;

		public int ExtraBalls;

		/// <summary>
		/// Defaults to 1, and no constructor here changes it.
		/// </summary>
		public float BossDamageScalar = 1f;

		/// <summary>
		/// Indexed by ball index; when the array is null, every ball uses a scalar of 1, and so
		/// does any ball past the end of the array.
		/// </summary>
		private float[] ballSpeedScalars;

		/// <summary>
		/// Indexed by level number; null means TimeLimitForLevel returns 0.
		/// </summary>
		private float[] timeLimitsByLevel;

		/// <summary>
		/// Sets only the title and description, so both subtypes keep their default enum values and
		/// NeutronCoresRequired stays 0.
		/// </summary>
		public SBGalaxyLocationChallengeModel ()
		{
				this.ChallengeTitle = "Complete Galaxy Location";
				this.ChallengeDescription = "Seal all ruptures.";
		}

		public SBGalaxyLocationChallengeModel (SBLocationLevelChallengeSubType levelChallengeTypeIn, int neutronCoresRequiredIn)
		{
				this.levelChallengeType = levelChallengeTypeIn;
				this.NeutronCoresRequired = neutronCoresRequiredIn;
				// Each level branch sets only some modifiers; for example, FasterSphere leaves
				// ExtraBalls at 0 and sets a single speed scalar that applies only to ball index
				// 0.
				if (levelChallengeTypeIn == SBLocationLevelChallengeSubType.DoubleSphere) {
						this.ChallengeTitle = "Double Sphere Challenge";
						this.ChallengeDescription = "Complete Location\nwith a second sphere";
						this.ExtraBalls = 1;
				} else if (levelChallengeTypeIn == SBLocationLevelChallengeSubType.TripleSphere) {
						this.ChallengeTitle = "Triple Sphere Challenge";
						this.ChallengeDescription = "Complete Location\nwith a third sphere";
						this.ExtraBalls = 1;
						// Holds one entry, so only ball index 0 is scaled and any further ball
						// keeps 1.
						this.ballSpeedScalars = new float[] {
								0.9f
						};
				} else if (levelChallengeTypeIn == SBLocationLevelChallengeSubType.FasterSphere) {
						this.ChallengeTitle = "Fast Sphere Challenge";
						this.ChallengeDescription = "Complete Location\nwith a faster sphere";
						this.ballSpeedScalars = new float[] {
								1.2f
						};
				} else if (levelChallengeTypeIn == SBLocationLevelChallengeSubType.FastSphereTimeChallenge) {
						this.ChallengeTitle = "Fast Sphere Time Challenge";
						this.ChallengeDescription = "Complete each level in\ntime with a faster sphere";
						this.ballSpeedScalars = new float[] {
								1.1f
						};
						// Fifteen entries for level indexes 0 to 14; TimeLimitForLevel truncates
						// each one and adds 0.71.
						this.timeLimitsByLevel = new float[] {
								19.24765f,
								29.17761f,
								26.06898f,
								35.64958f,
								16.05392f,
								28.45979f,
								21.0722f,
								43.90503f,
								31.42477f,
								41.5275f,
								28.90347f,
								33.19305f,
								59.7533f,
								53.0448f,
								77f
						};
				} else if (levelChallengeTypeIn == SBLocationLevelChallengeSubType.DoubleSphereTimeChallenge) {
						this.ChallengeTitle = "Double Sphere Time Challenge";
						this.ChallengeDescription = "Complete each level in\ntime with a second sphere";
						this.ExtraBalls = 1;
						this.timeLimitsByLevel = new float[] {
								15.71685f,
								9.466705f,
								14.24739f,
								16.64413f,
								14.58075f,
								22.93066f,
								21.7135f,
								17.36662f,
								17.86839f,
								17.10747f,
								25.69437f,
								55.27835f,
								12.18808f,
								26.45667f,
								20.61765f
						};
				} else if (levelChallengeTypeIn == SBLocationLevelChallengeSubType.TripleSphereHalfDamage) {
						this.ChallengeTitle = "Triple Sphere Time Challenge";
						this.ChallengeDescription = "Complete each level in\ntime with a third sphere";
						this.ExtraBalls = 1;
						this.ballSpeedScalars = new float[] {
								0.9f
						};
						this.timeLimitsByLevel = new float[] {
								17.22454f,
								47.37946f,
								25.29794f,
								51.37244f,
								80.78754f,
								82.81451f,
								73.09509f,
								50.38818f,
								78.19824f,
								98.1031f,
								58.12915f,
								56.6366f,
								51.5022f,
								97.6615f,
								99.1088f
						};
				}
		}

		public SBGalaxyLocationChallengeModel (SBLocationBossChallengeSubType bossChallengeTypeIn, int neutronCoresRequiredIn)
		{
				// Boss branches set only the subtype, cores and text, with no ExtraBalls, speed
				// scalars or time limits, so those lookups return their neutral values.
				this.bossChallengeType = bossChallengeTypeIn;
				this.NeutronCoresRequired = neutronCoresRequiredIn;
				if (bossChallengeTypeIn == SBLocationBossChallengeSubType.DoubleHealthBoss) {
						this.ChallengeTitle = "Double Health Boss Challenge";
						this.ChallengeDescription = "Defeat boss with\ndouble health";
				} else if (bossChallengeTypeIn == SBLocationBossChallengeSubType.FastBoss) {
						this.ChallengeTitle = "Fast Boss Challenge";
						this.ChallengeDescription = "Defeat boss at\na fast pace";
				} else if (bossChallengeTypeIn == SBLocationBossChallengeSubType.DoubleSphereBoss) {
						this.ChallengeTitle = "Double Sphere Boss Challenge";
						this.ChallengeDescription = "Defeat boss with\na second sphere";
				}
		}

		public SBLocationLevelChallengeSubType levelChallengeType {
				get;
				private set;
		}

		public SBLocationBossChallengeSubType bossChallengeType {
				get;
				private set;
		}

		public int NeutronCoresRequired {
				get;
				private set;
		}

		/// <summary>
		/// The level subtype is checked before the boss subtype, so a level challenge wins if both
		/// are set; None comes back only when neither subtype differs from None.
		/// </summary>
		public SBLocationChallengeType ChallengeType {
				get {
						if (this.levelChallengeType != SBLocationLevelChallengeSubType.None) {
								return SBLocationChallengeType.LevelChallenge;
						}
						if (this.bossChallengeType != SBLocationBossChallengeSubType.None) {
								return SBLocationChallengeType.BossChallenge;
						}
						return SBLocationChallengeType.None;
				}
		}

		/// <summary>
		/// Example for FasterSphere: index 0 returns 1.2 and index 1 returns 1, because the array
		/// holds one entry.
		/// </summary>
		public float BallSpeedScalarForBallAtIndex (int index)
		{
				if (this.ballSpeedScalars == null) {
						return 1f;
				}
				if (index >= this.ballSpeedScalars.Length) {
						return 1f;
				}
				return this.ballSpeedScalars [index];
		}

		/// <summary>
		/// Returns 0 when no limits exist. Example: level 0 of the fast sphere time challenge reads
		/// 19.24765, truncates it to 19 and returns 19.71. A levelNum at or past the array length
		/// logs an error and reuses the last entry.
		/// </summary>
		public float TimeLimitForLevel (int levelNum)
		{
				if (this.timeLimitsByLevel == null || this.timeLimitsByLevel.Length == 0) {
						return 0f;
				}
				float unroundedTimeLimit = 0f;
				if (levelNum < this.timeLimitsByLevel.Length) {
						unroundedTimeLimit = this.timeLimitsByLevel [levelNum];
				} else {
						Debug.LogError ("No time specified for leveNum: " + levelNum);
						unroundedTimeLimit = this.timeLimitsByLevel [this.timeLimitsByLevel.Length - 1];
				}
				return (int)unroundedTimeLimit + 0.71f;
		}

		/// <summary>
		/// Returns one fixed color for level challenges, another for boss challenges, and a third
		/// for any other value, including None.
		/// </summary>
		public static Color TitleColorForChallengeType (SBLocationChallengeType challengeType)
		{
				if (challengeType == SBLocationChallengeType.LevelChallenge) {
						return new Color (1f, 0.745638967f, 0.514705896f, 1f);
				}
				if (challengeType == SBLocationChallengeType.BossChallenge) {
						return new Color (1f, 0.514705896f, 0.514705896f, 1f);
				}
				return new Color (0.5716025f, 0.514705896f, 1f, 1f);
		}
}
