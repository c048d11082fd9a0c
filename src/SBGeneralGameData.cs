/*
 * Plain data holders for saved game state. SBGeneralGameDataSaveState carries long-lived progress:
 * prompts shown, completed locations, upgrades, achievements, ore totals, premium status,
 * enum-keyed settings, statistics and miscellaneous values, and the last saved app version and
 * time. SBMidGameplayDataSaveState captures a level set that was in progress. Each class pairs its
 * values with string key constants that name the stored entries; nothing here reads or writes
 * those keys itself.
 */
using System.Collections.Generic;

public class SBGeneralGameDataSaveState
{
	public List<int> presentedOneTimePrompts = new List<int>(); 

	/// <summary>
	/// Stored as uint values, unlike the int lists around it.
	/// </summary>
	public List<uint> completedGalaxyLocationValues = new List<uint>(); 

	public List<int> upgradesPurchased = new List<int>();

	public List<int> unlockedAchievements = new List<int>();

	public const string kUnlockPremium = "UnlockPremium";
	/// <summary>
	/// An integer constant declared next to kUnlockPremium; nothing in this class compares against
	/// it.
	/// </summary>
	public const int kUnlockPremiumIntValue = 42;
	
	public const string kAvilableOreKey = "AvailableOre";
	public const string kTotalEarnedOreKey = "TotalEarnedOre";
	public const string kTotalSpentOreKey = "TotalSpentOre";
	
	public const string kPresentedOneTimePrompts = "PresentedOneTimePrompts";
	
	public const string kCompletedGalaxyLocationsKey = "GalaxyLocationsCompleted";
	
	public const string kUpgradesPurchasedKey = "UpgradesPurchased";

	public const string kUnlockedAchievementsKey = "AchievementsUnlocked";

	public const string kSettingsFloatDataKey = "SettingsFloatData";
	public const string kSettingsIntDataKey = "SettingsIntData";
	
	public const string kStatisticsIntDataKey = "StatisticsIntDataKey";
	
	public const string kMiscellaneousIntDataKey = "MiscellaneousIntDataKey";
    
	public const string kLastSavedAppVersionKey = "LastSavedAppVersion";
	
    /// <summary>
    /// A second key name for the saved app version, declared alongside kLastSavedAppVersionKey
    /// rather than replacing it.
    /// </summary>
    public const string kLastSavedAppVersionKeyV2 = "LastSavedAppVersionV2";
	
	public bool HasUnlockedPremium {get;set;}
	
	public int NumberOfRetriesAvailable{get;set;}
	
	/// <summary>
	/// The three ore counters are independent fields, and nothing in this class keeps availableOre
	/// equal to earned minus spent.
	/// </summary>
	public int availableOre;
	public int totalEarnedOre;
	public int totalSpentOre;
	
	/// <summary>
	/// Unlike the lists above, these enum-keyed stores have no initializer in this class, so they
	/// must be assigned before use.
	/// </summary>
	public SBEnumKeyValueData< SBSettingsFloatKeys, float > settingsFloatValueData;
	public SBEnumKeyValueData< SBSettingsIntKeys, int > settingsIntValueData;
	
	public SBEnumKeyValueData< SBSaveDataStatisticsEnumKeys, int > statisticsIntData;
	
	public SBEnumKeyValueData< SBSaveDataMiscellaneousEnumKeys, int > miscellaneousIntData ;
	
	public string lastSavedAppVersionString;
	
	public int lastSavedTimeStamp;
}

/// <summary>
/// Records where an interrupted level set stood: its location, challenge type and startup state,
/// plus the ore earned and a save timestamp.
/// </summary>
public class SBMidGameplayDataSaveState
{
	public SBGalaxyLocationType previousMideGameLocationType;
	public SBLocationChallengeType previousMidGameChallengeType;
	public SBLevelSetGameplayStartupState previousMidGameStartupState;

	/// <summary>
	/// These key names carry no prefix, unlike the general save keys above.
	/// </summary>
	public const string kPreviousMidGameLocationKey = "Location";
	public const string kPreviousMidGameChallengeKey = "Challenge";
	public const string kPreviousMidGameLevelIndexKey = "LevelIndex";
	public const string kPreviousMidGameOreMultiplierKey = "OreMultiplier";
	public const string kPreviousMidGameHealthPercentageKey = "HealthPercentage";
	public const string kPreviousMidGameLevelSetDurationKey = "LevelSetDuration";
	
	public int totalEarnedOre;
	public int lastSavedTimeStamp;
}
