/*
 * Turns a tutorial section and a level index into a tutorial type plus a set of flags that switch
 * gameplay features off, such as starting balls, the cannon and missile buttons, ore collection,
 * health, ball misses and initial block visibility. Each section has its own table of level
 * indices. Range checks such as "index < k" disable a feature on every level before the one that
 * introduces it. Equality checks pick the tutorial type for a single level. A second constructor
 * sets a tutorial type directly and adjusts only the starting-balls flag.
 */
using UnityEngine;

public class SBLevelTutorialInfoModel
{
	/// <summary>
	/// Shared by the V2 and V3 sections, so ore collection stays disabled through level index 6 in
	/// both.
	/// </summary>
	public const int kOreTutorialLevelIndexForV2andV3 = 7;

	public SBLevelTutorialInfoType TutorialType;
	public bool hasBeenCompleted = false;
	public bool startingBallsDisabled = false;
	public bool cannonButtonDisabled = false;
	public bool cannonButtonShouldBeHidden = false;
	public bool missileButtonDisabled = false;
	public bool oreCollectionDisabled = false;
	public bool healthIsDisabled = false;
	public bool blocksShouldInitiallyBeHidden = false;
	public bool ballMissesShouldBePrevented = false;

	/// <summary>
	/// All flags start false. Only the branch that matches the section type changes them, so a
	/// section type not listed here keeps every flag false and leaves TutorialType at its enum
	/// default.
	/// </summary>
	public SBLevelTutorialInfoModel(SBLevelTutorialSectionInfoType tutorialSectionType, int levelNumIndex)
	{
		if (tutorialSectionType == SBLevelTutorialSectionInfoType.FirstIntroV3)
		{
			int kPaddleOnlyIndex_V3 = 0;
			int kPaddleHealthIndex_V3 = 1;
			int kCannonIndex_V3 = 2;
			int kEndSectionIndex_V3 = 3;
			int kOreIndex_V3 = kOreTutorialLevelIndexForV2andV3;

			this.cannonButtonDisabled = false;
			// For V3 the cannon button is always enabled. The missile button unlocks at index 2,
			// so indices 0 and 1 disable it.
			this.missileButtonDisabled = (levelNumIndex < kCannonIndex_V3);
			this.oreCollectionDisabled = (levelNumIndex < kOreIndex_V3);
			this.healthIsDisabled = false;
			// Misses are prevented on indices 0 and 1, even though health stays enabled throughout
			// V3.
			this.ballMissesShouldBePrevented = (levelNumIndex <= kPaddleHealthIndex_V3);
			
			if (levelNumIndex == kPaddleOnlyIndex_V3)
			{
				this.TutorialType = SBLevelTutorialInfoType.PaddleIntroV2_Pt1;
				this.startingBallsDisabled = true;
			}
			else if (levelNumIndex == kPaddleHealthIndex_V3)
			{
				this.TutorialType = SBLevelTutorialInfoType.PaddleIntroV2_Pt2;
				this.startingBallsDisabled = true;
			}
			else if (levelNumIndex == kCannonIndex_V3)
			{
				this.TutorialType = SBLevelTutorialInfoType.MissileIntroV3;
				this.startingBallsDisabled = true;
			}
			else if (levelNumIndex == kEndSectionIndex_V3 && !SFEngineController.DeviceIsAppleTV())
			{
				this.TutorialType = SBLevelTutorialInfoType.PauseOptionsIntro;
				this.startingBallsDisabled = true;
			}
		}
		else if (tutorialSectionType == SBLevelTutorialSectionInfoType.FirstIntroV2)
		{
			int kPaddleOnlyIndex_V2 = 0;
			int kPaddleHealthIndex_V2 = 1;
			int kCannonIndex_V2 = 4;
			int kBonusIndex_V2 = 5;
			int kOreIndex_V2 = kOreTutorialLevelIndexForV2andV3;

			// In V2 the cannon button is disabled on every level. Misses are prevented only while
			// health is disabled, which is index 0 alone.
			this.cannonButtonDisabled = true;
			this.missileButtonDisabled = (levelNumIndex < kCannonIndex_V2);
			this.oreCollectionDisabled = (levelNumIndex < kOreIndex_V2);
			this.healthIsDisabled = (levelNumIndex < kPaddleHealthIndex_V2);
			this.ballMissesShouldBePrevented = this.healthIsDisabled;
			
			if (levelNumIndex == kPaddleOnlyIndex_V2)
			{
				this.TutorialType = SBLevelTutorialInfoType.PaddleIntroV2;
				this.startingBallsDisabled = true;
			}
			else if (levelNumIndex == kPaddleHealthIndex_V2)
			{
				this.TutorialType = SBLevelTutorialInfoType.HealthIntroV2;
				this.startingBallsDisabled = true;
			}
			else if (levelNumIndex == kBonusIndex_V2)
			{
				this.TutorialType = SBLevelTutorialInfoType.BonusIntroV2;
			}
			else if (levelNumIndex == kCannonIndex_V2)
			{
				this.TutorialType = SBLevelTutorialInfoType.MissileIntroV2;
				this.startingBallsDisabled = true;
			}
			else 
			{
				this.TutorialType = SBLevelTutorialInfoType.IntroSet;
			}
		}
		else if (tutorialSectionType == SBLevelTutorialSectionInfoType.FirstIntro)
		{
			int kPaddleOnlyIndex_V1 = 0;
			int kPaddleHealthIndex_V1 = 1;
			int kCannonIndex_V1 = 2;
			int kPostCannonIndex_V1 = 3;
			int kPauseIndex_V1 = 4;
			int kColorIndex_V1 = 5;
			int kMissileIndex_V1 = 6;
			int kPostMissileIndex_V1 = 7;
			int kBigBlockIndex_V1 = 8;
			int kOreIndex_V1 = 10;
			
			// Each feature unlocks at the index of its intro level. For example, index 6 gives
			// cannon enabled (6 < 2 is false), missile enabled (6 < 6 is false) and ore still
			// disabled (6 < 10).
			this.cannonButtonDisabled = (levelNumIndex < kCannonIndex_V1);
			this.missileButtonDisabled = (levelNumIndex < kMissileIndex_V1);
			this.oreCollectionDisabled = (levelNumIndex < kOreIndex_V1);
			this.healthIsDisabled = (levelNumIndex < kPaddleHealthIndex_V1);
			this.ballMissesShouldBePrevented = this.healthIsDisabled;
			
			if (levelNumIndex == kPaddleOnlyIndex_V1)
			{
				this.TutorialType = SBLevelTutorialInfoType.PaddleIntro;
				this.startingBallsDisabled = true;
				this.blocksShouldInitiallyBeHidden = true;
			}
			else if (levelNumIndex == kPauseIndex_V1)
			{
				this.TutorialType = SBLevelTutorialInfoType.PauseIntro;
				this.startingBallsDisabled = true;
			}
			else if (levelNumIndex == kPaddleHealthIndex_V1)
			{
				this.TutorialType = SBLevelTutorialInfoType.HealthIntro;
				this.startingBallsDisabled = true;
			}
			else if (levelNumIndex == kCannonIndex_V1)
			{
				this.TutorialType = SBLevelTutorialInfoType.CannonIntro;
				this.startingBallsDisabled = true;
			}
			else if (levelNumIndex == kPostCannonIndex_V1)
			{
				this.TutorialType = SBLevelTutorialInfoType.PostCannonIntro;
				this.startingBallsDisabled = true;
			}
			else if (levelNumIndex == kColorIndex_V1)
			{
				this.TutorialType = SBLevelTutorialInfoType.ColorIntro;
				this.startingBallsDisabled = true;
			}
			else if (levelNumIndex == kOreIndex_V1)
			{
				this.TutorialType = SBLevelTutorialInfoType.OreIntro;
				this.startingBallsDisabled = true;
			}
			else if (levelNumIndex == kMissileIndex_V1)
			{
				this.TutorialType = SBLevelTutorialInfoType.MissileIntro;
				this.cannonButtonShouldBeHidden = true;
				this.startingBallsDisabled = true;
			}
			else if (levelNumIndex == kPostMissileIndex_V1)
			{
				this.TutorialType = SBLevelTutorialInfoType.PostMissileIntro;
				this.startingBallsDisabled = true;
			}
			else if (levelNumIndex == kBigBlockIndex_V1)
			{
				this.TutorialType = SBLevelTutorialInfoType.BigBlockInfo;
				this.startingBallsDisabled = true;
			}
			else 
			{
				this.TutorialType = SBLevelTutorialInfoType.IntroSet;
			}
		}
		else if (tutorialSectionType == SBLevelTutorialSectionInfoType.SecondIntro)
		{
			int kUnbreakableIndex_V2 = 0;
			int kBonusIndex_V2 = 3;
			int kFirstBossIndex_V2 = 15;
			
			if (levelNumIndex == kUnbreakableIndex_V2)
			{
				this.TutorialType = SBLevelTutorialInfoType.UnbreakableBlockIntro;
				this.startingBallsDisabled = true;
			}
			else if (levelNumIndex == kBonusIndex_V2)
			{
				this.TutorialType = SBLevelTutorialInfoType.BonusBlockIntro;
				this.startingBallsDisabled = true;
			}
			else if (levelNumIndex == kFirstBossIndex_V2)
			{
				// The boss tutorial, unlike the other two here, leaves starting balls enabled.
				this.TutorialType = SBLevelTutorialInfoType.FirstBossTutorial;
			}
			else 
			{
				this.TutorialType = SBLevelTutorialInfoType.None;
			}
		}
	}

	/// <summary>
	/// Used for tutorials tied to an event rather than to a level index. Apart from the type, only
	/// the starting-balls flag is touched, and only for the two types checked below.
	/// </summary>
	public SBLevelTutorialInfoModel(SBLevelTutorialInfoType tutorialInfoType)
	{
		this.TutorialType = tutorialInfoType;

		// Do some custom stuff per tut info type
		if (tutorialInfoType == SBLevelTutorialInfoType.WeaponSwitching)
		{
			this.startingBallsDisabled = true;
		}
		else if (tutorialInfoType == SBLevelTutorialInfoType.OreMultiplierBonus)
		{
			this.startingBallsDisabled = false;
		}
	}
}
