/*
 * Keeps the player's saved progress for the game, held in two separate stores. The first is a
 * general store for premium status, upgrades, ore, completed locations, prompts, achievements,
 * settings and statistics. The second is a mid-game store for the level set a player can resume.
 * LoadData builds both in-memory state objects from their text-file handlers, and the accessors
 * and mutators then change that state and write matching keys back through the handlers. Handlers
 * report saves through SaveWillOccurFromFileSaver and SaveDidOccurFromFileSaver, which queue the
 * saved strings for iCloud until SendAnyPendingCloudSaves pushes them. Update polls for incoming
 * iCloud data and merges it into the current state: lists are unioned, ore totals take the larger
 * value, and the newer timestamp wins for settings and the resumable level.
 */
using System;
using UnityEngine;
using System.Collections.Generic;	

/// <summary>
/// Receives the player's available ore, as computed by PlayerAvailableOre, whenever ore is earned
/// or spent.
/// </summary>
public delegate void OnPlayerOreAmountChangedCallback (int playerAmountOfOre);
/// <summary>
/// Receives the upgrade just purchased, or SBUpgradeItemType.None when the test unlock methods add
/// several upgrades at once.
/// </summary>
public delegate void OnPlayerPurchasedUpgrade (SBUpgradeItemType upgradeTypeIfAny);
	
/// <summary>
/// Sealed singleton that owns both save stores; every caller reaches it through SharedInstance.
/// </summary>
public sealed class SBDataSaveController
{
#region Singleton Instance

	/// <summary>
	/// Built once when the type is initialised, so every SharedInstance read returns the same
	/// object and its shared state.
	/// </summary>
	private static readonly SBDataSaveController sharedInstance = new SBDataSaveController();
	
	public static SBDataSaveController SharedInstance {
		get {
			return sharedInstance;
		}
	}
#endregion
	
#region CARRYING SAVED INFO
	
	/// <summary>
	/// In-memory general progress. It is null until LoadAllDataFromSavedFile runs, and most public
	/// members dereference it without a check.
	/// </summary>
	private SBGeneralGameDataSaveState currentGeneralGameState;
	/// <summary>
	/// Text-file handler for the general store. SaveWillOccurFromFileSaver and
	/// SaveDidOccurFromFileSaver compare against it by reference to tell the two stores apart.
	/// </summary>
	private SBDataFileSaveAndLoader currentGeneralDataHandler;
	/// <summary>
	/// In-memory resumable-level state, kept apart from the general state so that it can be saved
	/// and cleared independently.
	/// </summary>
	private SBMidGameplayDataSaveState currentMidGameState;
	private SBDataFileSaveAndLoader currentMidGameDataHandler;
	/// <summary>
	/// When true, statistics and ore writes are bracketed by PreventNeedsToBeSavedFlagging so they
	/// do not mark the general file as needing a save by themselves.
	/// </summary>
	private bool inSaveConservativelyMode = false;
	/// <summary>
	/// True after a resumable level was restored from a stored Location greater than zero. Cleared
	/// whenever the mid-game state is written or cleared.
	/// </summary>
	private bool previousMidGameStateIsFromSaveLoad = false;
	/// <summary>
	/// Serialized general data from the last save, waiting for SendAnyPendingCloudSaves. Null means
	/// nothing is queued.
	/// </summary>
	private string pendingGeneralDataiCloudSave = null;
	/// <summary>
	/// Serialized mid-game data from the last save, waiting for SendAnyPendingCloudSaves. Null
	/// means nothing is queued.
	/// </summary>
	private string pendingMidGameDataiCloudSave = null;
	/// <summary>
	/// Time.frameCount of the last incoming iCloud merge. It stays zero until the first merge,
	/// which LoadFromExternalDataOccuredThisFrame relies on.
	/// </summary>
	private int lastLoadFromExternalDataFrameCount;
	/// <summary>
	/// Snapshot taken by StoreTemporaryCopyOfCurrentMidGameplayStateIfExists. The
	/// PreviousMidGameplay accessors fall back to it while the live state holds no real location.
	/// </summary>
	public SBMidGameplayDataSaveState storedTemporaryMidgameplaySaveState;
	
#endregion
#region LOADING SAVED INFO
	
	/// <summary>
	/// Prefix shared by both save file names; see FileNameForPlayerInfo and
	/// FileNameForPlayerMidGameInfo.
	/// </summary>
	private const string key_BetaFileNamePrefix = "v2_";
	private const string key_PlayerInfoFileName = "PlayerInfo";
	private const string key_PlayerInfoMidGameFileName = "MidGame";
	
	/// <summary>
	/// Set by LoadMainGeneralData when the last saved version string contains the checked
	/// substring. It is consumed only during a general-data merge, which then forces premium on and
	/// writes the UnlockPremium key.
	/// </summary>
	private bool needToUnlockPremiumDueTo1dot0 = false;
	
	/// <summary>
	/// Must be called every frame by an owner, since this class is not a MonoBehaviour. It lets
	/// both handlers run their own update, then polls for iCloud data.
	/// </summary>
	public void Update() {
		
		if (this.currentGeneralDataHandler != null) {
			currentGeneralDataHandler.Update();
		}
		if (this.currentMidGameDataHandler != null) {
			this.currentMidGameDataHandler.Update();
		}
		// Polls only on frames whose count is divisible by 30, plus the first frames (frameCount 0
		// to 2), so new cloud data is picked up right at startup. For example, frames 0, 1, 2, 30
		// and 60 poll, but frame 31 does not.
		if (Time.frameCount % 30 == 0 || Time.frameCount < 3) {
			if(SFiOSPluginInterface.iCloudHasNewGameData()) {
				LoadCurrentiCloudData();
				// Marked as received only after both merges have run, so the same cloud payload is
				// not merged again on the next polling frame.
				SFiOSPluginInterface.MarkiCloudDataReceived();
				this.lastLoadFromExternalDataFrameCount = Time.frameCount;
			}
		}
	}
	
	/// <summary>
	/// Merges the general data first and the mid-game data second. Each merge returns early on a
	/// null or one-character payload.
	/// </summary>
	private void LoadCurrentiCloudData() {
		iCloudReceivedGeneralData(SFiOSPluginInterface.MostRecentiCloudGeneralGameData());
		iCloudReceivedMidGameData(SFiOSPluginInterface.MostRecentiCloudMidGameplayData());
	}
	
	
	/// <summary>
	/// Forces the general handler to save, then the mid-game handler. A handler that is still null,
	/// because nothing has been loaded yet, is skipped.
	/// </summary>
	public void SaveDataImmediately() {
		if (currentGeneralDataHandler != null) {
			currentGeneralDataHandler.SaveDataImmediately();
		}
		SaveMidGameProgressImmediately();
	}
	
	public void SaveMidGameProgressImmediately() {
		if (this.currentMidGameDataHandler != null) {
			this.currentMidGameDataHandler.SaveDataImmediately();
		}
	}
	
	public void SetSaveConservatively(bool shouldSaveConservatively) {
		this.inSaveConservativelyMode = shouldSaveConservatively;
	}
	
	/// <summary>
	/// Rebuilds both stores from their files. The general data is read fully before the mid-game
	/// data, and both load calls run before the version keys are rewritten. Any exception is
	/// logged, and the state may then be left partly loaded.
	/// </summary>
	private void LoadAllDataFromSavedFile() {
		
		try {
			this.currentGeneralDataHandler = new SBDataTextFileSaveAndLoader().LoadDataFromFileName(FileNameForPlayerInfo());
			this.currentGeneralGameState = new SBGeneralGameDataSaveState();
			
			this.currentMidGameDataHandler = new SBDataTextFileSaveAndLoader().LoadDataFromFileName(FileNameForPlayerMidGameInfo());
			this.currentMidGameState = new SBMidGameplayDataSaveState();
			
			// Reads LastSavedAppVersion from the file before it is overwritten with the current
			// build, so the premium check inside LoadMainGeneralData still sees the previous
			// version.
			LoadMainGeneralData(this.currentGeneralGameState, this.currentGeneralDataHandler);
			
			LoadPreviousMidGameStateInfo(this.currentMidGameState, this.currentMidGameDataHandler);
			
			// Rewriting the version keys is bracketed by PreventNeedsToBeSavedFlagging and
			// EnableNeedsToBeSavedFlagging, so the version write alone does not flag the general
			// file for saving.
			this.currentGeneralDataHandler.PreventNeedsToBeSavedFlagging();
			string buildVersion = SBGameController.BuildVersion(false);
			Debug.Log("-- Data load, this app version: " + buildVersion + " last app version: " + this.currentGeneralDataHandler.LoadPlayerInfoValueSafely<string>("LastSavedAppVersion", "None"));
			this.currentGeneralDataHandler.SavePlayerInfoValue<string>("LastSavedAppVersion", buildVersion);
			this.currentGeneralDataHandler.SavePlayerInfoValue<string>("LastSavedAppVersionV2", buildVersion);
			this.currentGeneralDataHandler.EnableNeedsToBeSavedFlagging();
			
			// Adds RapidFireFirepowerUpgrade to the in-memory purchased list whenever it is
			// missing. LoadOreAmounts has already computed totalSpentOre before this point, and
			// the list reaches the file at the next SavePurchasedUpgrades.
			if (!currentGeneralGameState.upgradesPurchased.Contains((int)SBUpgradeItemType.RapidFireFirepowerUpgrade)) {
				currentGeneralGameState.upgradesPurchased.Add((int)SBUpgradeItemType.RapidFireFirepowerUpgrade);
			}
		}
		catch (Exception ex) {
			Debug.LogError("Got error on save: " + ex);
		}
	}
#endregion

#region SAVE INFO
	
	/// <summary>
	/// Called with the handler about to save. It writes the current timestamp into that handler's
	/// data and mirrors it into the matching state. The merges compare these timestamps to decide
	/// which side is newer, and an unknown handler is only logged.
	/// </summary>
	public void SaveWillOccurFromFileSaver(SBDataFileSaveAndLoader fileSaver) {
		
		int timeStamp = this.CurrentTimestamp();
		fileSaver.SavePlayerInfoValue<int>("TimeStampKey", timeStamp);
		if (fileSaver == this.currentGeneralDataHandler) {
			this.currentGeneralGameState.lastSavedTimeStamp = timeStamp;
		}
		else if (fileSaver == this.currentMidGameDataHandler) {
			this.currentMidGameState.lastSavedTimeStamp = timeStamp;
		}
		else {
			Debug.LogError("fileSaver is neither general nor mid game data: " + fileSaver);
		}
	}
	
	/// <summary>
	/// Returns whole seconds elapsed since the fixed reference moment built in the first line,
	/// truncated to int. For example, an elapsed span of 90.7 seconds returns 90.
	/// </summary>
	public int CurrentTimestamp() {
		System.DateTime firstTimestamp = new System.DateTime(2016,1,1);
	    System.DateTime t = System.DateTime.Now;
		System.TimeSpan span = t - firstTimestamp;
	    int returnValue = (int)span.TotalSeconds;
		return returnValue;
	}
	
	/// <summary>
	/// Queues the serialized string produced by a handler's save, picking the slot by reference
	/// comparison. A later save before SendAnyPendingCloudSaves replaces the queued string, so only
	/// the latest one is sent.
	/// </summary>
	public void SaveDidOccurFromFileSaver(SBDataFileSaveAndLoader fileSaver, string dataString) {
		if (fileSaver == this.currentGeneralDataHandler) {
			this.pendingGeneralDataiCloudSave = dataString;
		}
		else if (fileSaver == this.currentMidGameDataHandler) {
			this.pendingMidGameDataiCloudSave = dataString;
		}
		else {
			Debug.LogError("fileSaver is neither general nor mid game data: " + fileSaver);
		}
	}
	
	/// <summary>
	/// Returns without any plugin call when nothing is queued. Otherwise it sends each queued
	/// string, clears both slots, and asks the plugin to commit.
	/// </summary>
	public void SendAnyPendingCloudSaves() {
		if (this.pendingGeneralDataiCloudSave == null && this.pendingMidGameDataiCloudSave == null) {
			return;
		}
		if (this.pendingGeneralDataiCloudSave != null) {
			SFiOSPluginInterface.SaveGeneralGameDataToiCloud(this.pendingGeneralDataiCloudSave);
		}
		if (this.pendingMidGameDataiCloudSave != null) {
			SFiOSPluginInterface.SaveMidGameplayDataToiCloud(this.pendingMidGameDataiCloudSave);
		}
		// Both slots are cleared even if only one was set, so each queued string is sent at most
		// once.
		this.pendingGeneralDataiCloudSave = null;
		this.pendingMidGameDataiCloudSave = null;
		SFiOSPluginInterface.SaveiCloudDataIfNeeded();
	}
	
	/// <summary>
	/// Parses an incoming general payload into a fresh state object, using the same loader as the
	/// file path, and then merges that object into the current state. Null, empty or one-character
	/// payloads are ignored.
	/// </summary>
	public void iCloudReceivedGeneralData(string generalGameData) {
		if (generalGameData == null || generalGameData.Length <= 1) {
			return;
		}
		SBDataFileSaveAndLoader dataHandler = new SBDataTextFileSaveAndLoader().LoadDataFromDataString(generalGameData);
		SBGeneralGameDataSaveState externalGameState = new SBGeneralGameDataSaveState();
		// LoadMainGeneralData can set needToUnlockPremiumDueTo1dot0 from the external payload's
		// version too. That flag is read by the merge that follows.
		LoadMainGeneralData(externalGameState, dataHandler);
		MergeExternalGeneralDataIntoCurrentGeneralData(externalGameState);
	}
	
	/// <summary>
	/// Same as iCloudReceivedGeneralData, but for the resumable-level payload. The parsed state
	/// replaces the current one only when it is newer and holds a level.
	/// </summary>
	public void iCloudReceivedMidGameData(string midGameData) {
		if (midGameData == null || midGameData.Length <= 1) {
			return;
		}
		SBDataFileSaveAndLoader dataHandler = new SBDataTextFileSaveAndLoader().LoadDataFromDataString(midGameData);
		SBMidGameplayDataSaveState midGameState = new SBMidGameplayDataSaveState();
		LoadPreviousMidGameStateInfo(midGameState, dataHandler);
		MergeExternalMidGameDataIntoCurrentMidGamelData(midGameState);
	}
	
	/// <summary>
	/// True only on the frame right after the recorded merge frame, because Update stores the frame
	/// count during the merge. For example, a merge on frame 60 makes this true on frame 61 only.
	/// The greater-than-zero test keeps the default zero from matching frame 1.
	/// </summary>
	public bool LoadFromExternalDataOccuredThisFrame() {
		return this.lastLoadFromExternalDataFrameCount > 0 && this.lastLoadFromExternalDataFrameCount + 1 == Time.frameCount;
	}
	
	/// <summary>
	/// Merges cloud data into the live general state. Premium is sticky, and prompts, upgrades and
	/// achievements are unioned. Completed-location bits are ORed, earned ore takes the larger
	/// value, and spent ore is recomputed from the merged upgrades. Settings, statistics and
	/// miscellaneous values follow the newer timestamp. Each part is written back to its key as it
	/// is merged.
	/// </summary>
	private void MergeExternalGeneralDataIntoCurrentGeneralData(SBGeneralGameDataSaveState externalData) {
		// A merge can arrive before LoadData has run, so LoadData is triggered here to give the
		// merge a target.
		if (this.currentGeneralGameState == null) {
			LoadData();
		}
		if (this.currentGeneralGameState == null) {
			Debug.LogError("this.currentGeneralGameState is null, nothign to merge into");
		}
		SBGeneralGameDataSaveState currentGeneralDataState = this.currentGeneralGameState;
		
		// Premium is only ever switched on by a merge, never off, and it is written with the same
		// 42 key value that LoadMainGeneralData checks for.
		if (externalData.HasUnlockedPremium || this.needToUnlockPremiumDueTo1dot0) {
			currentGeneralDataState.HasUnlockedPremium = true;
			this.currentGeneralDataHandler.SavePlayerInfoValue<int>("UnlockPremium", 42);
		}
		
		MergeUniqueValuesIntoTargetArrayFromArray<int>(currentGeneralDataState.presentedOneTimePrompts, externalData.presentedOneTimePrompts);
		this.SavePresentedOneTimePrompts();
		
		MergeCompletedLocationsIntoTargetArrayFromArray(currentGeneralDataState.completedGalaxyLocationValues, externalData.completedGalaxyLocationValues);
		this.SaveCompletedSystems();
		
		MergeUniqueValuesIntoTargetArrayFromArray<int>(currentGeneralDataState.upgradesPurchased, externalData.upgradesPurchased);
		this.SavePurchasedUpgrades();
		
		MergeUniqueValuesIntoTargetArrayFromArray<int>(currentGeneralDataState.unlockedAchievements, externalData.unlockedAchievements);
		this.SaveUnlockedAchievements();
		
		currentGeneralDataState.totalEarnedOre = Mathf.Max(currentGeneralDataState.totalEarnedOre, externalData.totalEarnedOre);
		// Spent ore is derived from the merged upgrade list rather than merged as a number. For
		// example, upgrades costing 100 and 250 give 350, whatever either side had stored.
		currentGeneralDataState.totalSpentOre = this.TotalOreSpentOnUpgrades(currentGeneralDataState);
		this.SaveOreAmounts();
		
		// A strictly newer external timestamp is required, so equal timestamps keep the local
		// values.
		if (externalData.lastSavedTimeStamp > currentGeneralDataState.lastSavedTimeStamp) {
			// Each value block is replaced only when both sides have the same length, so data from
			// a build with a different key count is ignored for that block.
			if (currentGeneralDataState.settingsFloatValueData.Length == externalData.settingsFloatValueData.Length) {
				currentGeneralDataState.settingsFloatValueData = externalData.settingsFloatValueData;
			}
			if (currentGeneralDataState.settingsIntValueData.Length == externalData.settingsIntValueData.Length) {
				currentGeneralDataState.settingsIntValueData = externalData.settingsIntValueData;
			}
			if (currentGeneralDataState.statisticsIntData.Length == externalData.statisticsIntData.Length) {
				currentGeneralDataState.statisticsIntData = externalData.statisticsIntData;
			}
			if (currentGeneralDataState.miscellaneousIntData.Length == externalData.miscellaneousIntData.Length) {
				currentGeneralDataState.miscellaneousIntData = externalData.miscellaneousIntData;
			}
			this.SaveSettingsData();
			this.SaveStatisticsData();
			this.SaveMiscellaneousData();
		}
	}
	
	/// <summary>
	/// Appends each element of fromArray that targetArray lacks, in order, so target entries keep
	/// their positions. Merging [1,2] into [2,3] gives [2,3,1].
	/// </summary>
	private void MergeUniqueValuesIntoTargetArrayFromArray<T>(List<T> targetArray, List<T> fromArray) {
		for (int i = 0; i < fromArray.Count; i++) {
			if (!targetArray.Contains(fromArray[i])) {
				targetArray.Add (fromArray[i]);
			}
		}
	}
	
	/// <summary>
	/// Replaces the resumable level with the cloud one only when the cloud timestamp is strictly
	/// newer and it actually holds a level. The replacement goes through
	/// SavePreviousMidGameplayState, so it is written to the mid-game handler too.
	/// </summary>
	private void MergeExternalMidGameDataIntoCurrentMidGamelData(SBMidGameplayDataSaveState externalData) {
		if (this.currentMidGameState == null) {
			this.LoadData();
		}
		if (this.currentMidGameState == null) {
			Debug.LogError("this.currentMidGameState is null, nothign to merge into");
		}

		if (externalData.lastSavedTimeStamp > this.currentMidGameState.lastSavedTimeStamp && externalData.previousMidGameStartupState != null) {
			SavePreviousMidGameplayState(externalData.previousMideGameLocationType, externalData.previousMidGameChallengeType, externalData.previousMidGameStartupState.StartLevel, externalData.previousMidGameStartupState.StartHealthPercentage, externalData.previousMidGameStartupState.StartOreMultiplierLevel, externalData.previousMidGameStartupState.StartLevelSetDuration);
		}
	}
	
	/// <summary>
	/// Fills gameDataState from a handler, either a file or a cloud string. The order matters:
	/// LoadPurchasedUpgrades must run before LoadOreAmounts, because the spent-ore check there
	/// derives its value from the purchased list.
	/// </summary>
	private void LoadMainGeneralData(SBGeneralGameDataSaveState gameDataState, SBDataFileSaveAndLoader gameDataFileHandler) {
		
		string lastSavedVersion = null;
		
		if (gameDataFileHandler.PlayerInfoDataExists("LastSavedAppVersion")) {
			// The version string is kept on the state and also used locally for the premium check
			// below.
			lastSavedVersion = gameDataState.lastSavedAppVersionString = gameDataFileHandler.LoadPlayerInfoValue<string>("LastSavedAppVersion");
			Debug.Log ("------- Previous version: " + lastSavedVersion);
		}
		
		// Upgrading from 1.0, unlock premium
		if (lastSavedVersion != null && lastSavedVersion.Contains("1.0")) {
			// When this branch is taken, HasUnlockedPremium is not read from the file here, and
			// premium is granted later through the merge path.
			needToUnlockPremiumDueTo1dot0 = true;
		}
		else {
			if (gameDataFileHandler.PlayerInfoDataExists("UnlockPremium")) {
				// Premium counts as unlocked only when the stored int is exactly 42. Any other
				// stored value reads as locked.
				gameDataState.HasUnlockedPremium = gameDataFileHandler.LoadPlayerInfoValue<int>("UnlockPremium") == 42;
			}
			else {
				gameDataState.HasUnlockedPremium = false;
			}
		}
		
		// A missing timestamp loads as 0, so any external data with a real timestamp counts as
		// newer.
		gameDataState.lastSavedTimeStamp = gameDataFileHandler.LoadPlayerInfoValueSafely<int>("TimeStampKey", 0);
		
		LoadPurchasedUpgrades(gameDataState, gameDataFileHandler);
		
		LoadOreAmounts(gameDataState, gameDataFileHandler);
		
		LoadCompletedSystems(gameDataState, gameDataFileHandler);
		
		LoadPresentedOneTimePrompts(gameDataState, gameDataFileHandler);
		
		LoadUnlockedAchievements(gameDataState, gameDataFileHandler);
		
		LoadSettingsAndOtherData(gameDataState, gameDataFileHandler);
	}
	
	/// <summary>
	/// True when a resumable level is loaded or was set since. It throws if called before LoadData
	/// has created the mid-game state.
	/// </summary>
	public bool WasPreviouslyInMiddleOfGame() {
		return this.currentMidGameState.previousMidGameStartupState != null;
	}
	
	/// <summary>
	/// Restores a resumable level only when a Location key exists and is greater than zero.
	/// Otherwise gameDataState keeps a null startup state. Each field that is missing falls back to
	/// its default, for example 1.0 health and 999 duration.
	/// </summary>
	private void LoadPreviousMidGameStateInfo(SBMidGameplayDataSaveState gameDataState, SBDataFileSaveAndLoader gameDataFileHandler) {
		if (gameDataFileHandler.PlayerInfoDataExists("Location")) {
			int midGameLocation = gameDataFileHandler.LoadPlayerInfoValue<int>("Location");
			if (midGameLocation > 0) {
				gameDataState.previousMideGameLocationType = (SBGalaxyLocationType)midGameLocation;
				gameDataState.previousMidGameStartupState = new SBLevelSetGameplayStartupState(gameDataFileHandler.LoadPlayerInfoValueSafely<int>("LevelIndex", 0));
				gameDataState.previousMidGameStartupState.StartHealthPercentage = gameDataFileHandler.LoadPlayerInfoValueSafely<float>("HealthPercentage", 1.0f);
				gameDataState.previousMidGameStartupState.StartOreMultiplierLevel = gameDataFileHandler.LoadPlayerInfoValueSafely<int>("OreMultiplier", 0);
				gameDataState.previousMidGameStartupState.StartLevelSetDuration = gameDataFileHandler.LoadPlayerInfoValueSafely<float>("LevelSetDuration", 999.0f);
				gameDataState.previousMidGameChallengeType = (SBLocationChallengeType)gameDataFileHandler.LoadPlayerInfoValueSafely<int>("Challenge", 0);
				gameDataState.totalEarnedOre = gameDataFileHandler.LoadPlayerInfoValueSafely<int>("TotalEarnedOre", 0);
				gameDataState.lastSavedTimeStamp = gameDataFileHandler.LoadPlayerInfoValueSafely<int>("TimeStampKey", 0);
				this.previousMidGameStateIsFromSaveLoad = true;
			}
		}
	}
	
	/// <summary>
	/// Records the level a player can resume and writes every field to the mid-game handler.
	/// Reaching EndGameCredits clears the record instead. A call that repeats the stored, non-None
	/// values exactly returns early, so nothing is rewritten.
	/// </summary>
	public void SavePreviousMidGameplayState(SBGalaxyLocationType locationType, SBLocationChallengeType challengeType, int levelIndex, float healthPercentage, int oreMultiplier, float levelSetDuration) {
		if (locationType == SBGalaxyLocationType.EndGameCredits) {
			ClearPreviousMidGameplayStateInfo();
			return;
		}
		
		// The first call after a clear creates the startup object. That path always writes,
		// because the equality shortcut below only applies when an object already exists.
		if (currentMidGameState.previousMidGameStartupState == null) {
			currentMidGameState.previousMidGameStartupState = new SBLevelSetGameplayStartupState();
		}
		else if (currentMidGameState.previousMideGameLocationType != SBGalaxyLocationType.None && currentMidGameState.previousMideGameLocationType == locationType && currentMidGameState.previousMidGameChallengeType == challengeType && currentMidGameState.previousMidGameStartupState.StartLevel == levelIndex && currentMidGameState.previousMidGameStartupState.StartOreMultiplierLevel == oreMultiplier && currentMidGameState.previousMidGameStartupState.StartLevelSetDuration == levelSetDuration && currentMidGameState.previousMidGameStartupState.StartHealthPercentage == healthPercentage) {
			return;		
		}		
		
		currentMidGameState.previousMideGameLocationType = locationType;
		currentMidGameState.previousMidGameChallengeType = challengeType;
		currentMidGameState.previousMidGameStartupState.StartLevel = levelIndex;
		currentMidGameState.previousMidGameStartupState.StartHealthPercentage = healthPercentage;
		currentMidGameState.previousMidGameStartupState.StartOreMultiplierLevel = oreMultiplier;
		currentMidGameState.previousMidGameStartupState.StartLevelSetDuration = levelSetDuration;

		currentMidGameDataHandler.SavePlayerInfoValue<int>("Location", (int)locationType);
		currentMidGameDataHandler.SavePlayerInfoValue<int>("Challenge", (int)challengeType);

		currentMidGameDataHandler.SavePlayerInfoValue<int>("LevelIndex", levelIndex);
		currentMidGameDataHandler.SavePlayerInfoValue<float>("HealthPercentage", healthPercentage);
		currentMidGameDataHandler.SavePlayerInfoValue<int>("OreMultiplier", oreMultiplier);
		currentMidGameDataHandler.SavePlayerInfoValue<float>("LevelSetDuration", levelSetDuration);
		
		this.previousMidGameStateIsFromSaveLoad = false;
		
		// On Apple TV the queued iCloud saves are pushed every third level, at indices 2, 5, 8 and
		// so on, rather than on every write.
		if (SFEngineController.DeviceIsAppleTV() && levelIndex % 3 == 2) {
			SendAnyPendingCloudSaves();
		}
	}
	
	/// <summary>
	/// Snapshots the live resumable level into storedTemporaryMidgameplaySaveState, but only when
	/// it names a real location other than None or IntroSystemV2. Otherwise the previous snapshot,
	/// if any, is kept.
	/// </summary>
	public void StoreTemporaryCopyOfCurrentMidGameplayStateIfExists() {
		if (this.currentMidGameState != null && this.currentMidGameState.previousMidGameStartupState != null 
			&& this.currentMidGameState.previousMideGameLocationType != SBGalaxyLocationType.IntroSystemV2 
			&& this.currentMidGameState.previousMideGameLocationType != SBGalaxyLocationType.None) {
			this.storedTemporaryMidgameplaySaveState = new SBMidGameplayDataSaveState();
			this.storedTemporaryMidgameplaySaveState.previousMidGameStartupState = new SBLevelSetGameplayStartupState();
			this.storedTemporaryMidgameplaySaveState.previousMideGameLocationType = this.currentMidGameState.previousMideGameLocationType;
			this.storedTemporaryMidgameplaySaveState.previousMidGameChallengeType = this.currentMidGameState.previousMidGameChallengeType;
			this.storedTemporaryMidgameplaySaveState.previousMidGameStartupState.StartLevel = this.currentMidGameState.previousMidGameStartupState.StartLevel;
			this.storedTemporaryMidgameplaySaveState.previousMidGameStartupState.StartHealthPercentage = this.currentMidGameState.previousMidGameStartupState.StartHealthPercentage;
			this.storedTemporaryMidgameplaySaveState.previousMidGameStartupState.StartOreMultiplierLevel = this.currentMidGameState.previousMidGameStartupState.StartOreMultiplierLevel;
			this.storedTemporaryMidgameplaySaveState.previousMidGameStartupState.StartLevelSetDuration = this.currentMidGameState.previousMidGameStartupState.StartLevelSetDuration;
		}
	}
	
	/// <summary>
	/// Writes the None location with neutral values through SavePreviousMidGameplayState, then
	/// drops the startup object. WasPreviouslyInMiddleOfGame then returns false, and a later load
	/// restores nothing unless the stored Location is greater than zero.
	/// </summary>
	public void ClearPreviousMidGameplayStateInfo() {
		this.SavePreviousMidGameplayState(SBGalaxyLocationType.None, SBLocationChallengeType.None, 0, 1.0f, 0, 0.0f);
		currentMidGameState.previousMidGameStartupState = null;
		this.previousMidGameStateIsFromSaveLoad = false;
	}
	
	/// <summary>
	/// While the live location is None or IntroSystemV2 and a snapshot exists, the snapshot's
	/// location is returned. The two methods below use the same rule, so all three always answer
	/// from the same source.
	/// </summary>
	public SBGalaxyLocationType PreviousMidGameplayGalaxyLocation() {
		if (storedTemporaryMidgameplaySaveState != null && (currentMidGameState.previousMideGameLocationType == SBGalaxyLocationType.None || currentMidGameState.previousMideGameLocationType == SBGalaxyLocationType.IntroSystemV2)) {
			return storedTemporaryMidgameplaySaveState.previousMideGameLocationType;
		}
		return currentMidGameState.previousMideGameLocationType;
	}
	
	public SBLocationChallengeType PreviousMidGameplayChallengeType() {
		if (storedTemporaryMidgameplaySaveState != null && (currentMidGameState.previousMideGameLocationType == SBGalaxyLocationType.None || currentMidGameState.previousMideGameLocationType == SBGalaxyLocationType.IntroSystemV2)) {
			return storedTemporaryMidgameplaySaveState.previousMidGameChallengeType;
		}
		return currentMidGameState.previousMidGameChallengeType;
	}
	
	public SBLevelSetGameplayStartupState PreviousMidGameplayStartupState() {
		if (storedTemporaryMidgameplaySaveState != null && (currentMidGameState.previousMideGameLocationType == SBGalaxyLocationType.None || currentMidGameState.previousMideGameLocationType == SBGalaxyLocationType.IntroSystemV2)) {
			return storedTemporaryMidgameplaySaveState.previousMidGameStartupState;
		}
		return currentMidGameState.previousMidGameStartupState;
	}
	
	/// <summary>
	/// Loads the four enum-keyed value blocks, falling back to the given default arrays when a key
	/// is absent. It then hands the filled state to SBSettingsController together with
	/// SaveSettingsData as its save callback.
	/// </summary>
	private void LoadSettingsAndOtherData(SBGeneralGameDataSaveState gameDataState, SBDataFileSaveAndLoader gameDataFileHandler) {
		
		gameDataState.statisticsIntData = this.LoadEnumKeyValueData<SBSaveDataStatisticsEnumKeys, int>(gameDataState, gameDataFileHandler, "StatisticsIntDataKey", new int[]{0,0,0});
		gameDataState.miscellaneousIntData = this.LoadEnumKeyValueData<SBSaveDataMiscellaneousEnumKeys, int>(gameDataState, gameDataFileHandler, "MiscellaneousIntDataKey", new int[]{0,0});
		gameDataState.settingsFloatValueData = this.LoadEnumKeyValueData<SBSettingsFloatKeys, float>(gameDataState, gameDataFileHandler, "SettingsFloatData", SBSettingsController.DefaultGeneralFloatData());
		gameDataState.settingsIntValueData = this.LoadEnumKeyValueData<SBSettingsIntKeys, int>(gameDataState, gameDataFileHandler, "SettingsIntData", SBSettingsController.DefaultGeneralIntData());
		
		SBSettingsController.SetupSettingsWithData(gameDataState, SaveSettingsData);
	}
	
	/// <summary>
	/// Returns an SBEnumKeyValueData built from the stored list, with the defaults passed
	/// alongside, or from the defaults alone when the key is missing. T is limited to struct types
	/// with the interfaces enums implement.
	/// </summary>
	private SBEnumKeyValueData<T,T2> LoadEnumKeyValueData<T, T2>(SBGeneralGameDataSaveState gameDataState, SBDataFileSaveAndLoader gameDataFileHandler, string savedDataKey, T2[] defaultDataArray) where T:struct, IConvertible, IComparable, IFormattable {
		if (gameDataFileHandler.PlayerInfoDataExists(savedDataKey)) {
			T2[] dataArray = gameDataFileHandler.LoadPlayerInfoList<T2>(savedDataKey).ToArray();
			return new SBEnumKeyValueData<T,T2>(dataArray, defaultDataArray);
		}
		return new SBEnumKeyValueData<T,T2>(defaultDataArray);
	}
	
	/// <summary>
	/// Copies both settings blocks into lists and writes them under their keys.
	/// SBSettingsController calls it back after settings change.
	/// </summary>
	private void SaveSettingsData() {
		List<float> floatList = new List<float>(this.currentGeneralGameState.settingsFloatValueData.DataArray());
		this.currentGeneralDataHandler.SavePlayerInfoList<float>("SettingsFloatData", floatList);
		List<int> intList = new List<int>(this.currentGeneralGameState.settingsIntValueData.DataArray());
		
		this.currentGeneralDataHandler.SavePlayerInfoList<int>("SettingsIntData", intList);
	}
	
	
	/// <summary>
	/// In conservative mode this write does not flag the general file as needing a save. Flagging
	/// is re-enabled afterwards in either mode.
	/// </summary>
	private void SaveStatisticsData() {
		if (this.inSaveConservativelyMode) {
			this.currentGeneralDataHandler.PreventNeedsToBeSavedFlagging();
		}
		
		List<int> statisticsIntList = new List<int>(this.currentGeneralGameState.statisticsIntData.DataArray());
		this.currentGeneralDataHandler.SavePlayerInfoList<int>("StatisticsIntDataKey", statisticsIntList);
		
		this.currentGeneralDataHandler.EnableNeedsToBeSavedFlagging();
	}
	
	private void SaveMiscellaneousData() {
		List<int> miscList = new List<int>(this.currentGeneralGameState.miscellaneousIntData.DataArray());
		this.currentGeneralDataHandler.SavePlayerInfoList<int>("MiscellaneousIntDataKey", miscList);
	}
	
	
	/// <summary>
	/// Looks up a statistic by passing both the enum key and its int value to the data block.
	/// </summary>
	public int StatisticsValueForKey(SBSaveDataStatisticsEnumKeys statisticsKey) {
		return this.currentGeneralGameState.statisticsIntData.ValueForEnumKey(statisticsKey, (int)statisticsKey);
	}
	
	/// <summary>
	/// Writes the statistics to the handler only when the data block reports that the value
	/// actually changed.
	/// </summary>
	public void SetStatisticsKeyToValue(SBSaveDataStatisticsEnumKeys statisticsKey, int val) {
		bool dataWasUpdated = this.currentGeneralGameState.statisticsIntData.SetEnumKeyToValue(statisticsKey, (int)statisticsKey, val);
		if (dataWasUpdated) {
			this.SaveStatisticsData();
		}
	}
	
	
	public int MiscellaneousValueForKey(SBSaveDataMiscellaneousEnumKeys miscKey) {
		return this.currentGeneralGameState.miscellaneousIntData.ValueForEnumKey(miscKey, (int)miscKey);
	}

	/// <summary>
	/// Writes the miscellaneous block to the handler only when the data block reports that the
	/// value actually changed.
	/// </summary>
	public void SetMiscellaneousKeyToValue(SBSaveDataMiscellaneousEnumKeys miscKey, int val) {
		bool dataWasUpdated = this.currentGeneralGameState.miscellaneousIntData.SetEnumKeyToValue(miscKey, (int)miscKey, val);
		if (dataWasUpdated) {
			this.SaveMiscellaneousData();
		}
	}
	
#endregion
		
#region PREMIUM AND RETRIES
	public bool HasUnlockedPremium() {
		return currentGeneralGameState.HasUnlockedPremium;
	}
	
	/// <summary>
	/// Logs and returns when nothing has been loaded yet. The first unlock stores the 42 key value
	/// and forces an immediate save of both stores, while repeat calls do nothing.
	/// </summary>
	public void SetPremiumModeToUnlocked() {
		if (this.currentGeneralGameState == null) {
			Debug.LogError ("SetPremiumModeToUnlocked, this.currentGeneralGameState: null");
			return;
		}
		if (!currentGeneralGameState.HasUnlockedPremium) {
			currentGeneralGameState.HasUnlockedPremium = true;
			currentGeneralDataHandler.SavePlayerInfoValue<int>("UnlockPremium", 42);
			this.SaveDataImmediately();
		}
	}
	
	public int NumberOfRetriesAvailable() {
		return currentGeneralGameState.NumberOfRetriesAvailable;
	}
	
	/// <summary>
	/// Never lets the count go below zero, and saves the general file immediately even when the
	/// count was already zero.
	/// </summary>
	public void DecrementRetriesAvailable( ) {
		if (currentGeneralGameState.NumberOfRetriesAvailable > 0) {
			currentGeneralGameState.NumberOfRetriesAvailable--;
		}
		this.currentGeneralDataHandler.SaveDataImmediately();
	}
	
	/// <summary>
	/// Resets the count to 2 in memory only, and makes no handler write here.
	/// </summary>
	public void RestoreRetriesAvailable() {
		currentGeneralGameState.NumberOfRetriesAvailable = 2;
	}
	
	/// <summary>
	/// A video ad is prepared only for players without premium who have used up all their retries.
	/// </summary>
	public bool ShouldPrepareVideoAd() {
		if (currentGeneralGameState.HasUnlockedPremium || currentGeneralGameState.NumberOfRetriesAvailable > 0) {
			return false;
		}
		return true;		
	}
	
	
	
#endregion
	
#region ONE-TIME PROMPTS
	
	public bool HavePresentedPromptType(SBOneTimePromptType promptType) {
		return currentGeneralGameState.presentedOneTimePrompts.Contains((int)promptType);
	}
	
	/// <summary>
	/// Adding a prompt that is already recorded only logs a warning, so the list holds each prompt
	/// value at most once.
	/// </summary>
	public void MarkPromptTypeAsPresented(SBOneTimePromptType promptType) {
		if (currentGeneralGameState.presentedOneTimePrompts.Contains((int)promptType)) {
			Debug.LogWarning("this.presentedOneTimePrompts already contains " + promptType);
		}
		else {
			currentGeneralGameState.presentedOneTimePrompts.Add((int)promptType);
			SavePresentedOneTimePrompts();
		}
	}
	
	/// <summary>
	/// Checks charged weapons before rapid-fire ones, and either reaching 2 triggers the tutorial.
	/// Because the charged count starts at 1, unlocking a single extra charged weapon is enough.
	/// </summary>
	public bool NeedToPresentWeaponSwitchTutorial() {
		if (HavePresentedPromptType(SBOneTimePromptType.WeaponSwitchTutorial)) {
			return false;
		}
		// You need at least two of the same time to get this
		int unlockedChargedWeaponCount = this.NumberOfChargedWeaponsUnlocked();
		if (unlockedChargedWeaponCount >= 2) {
			return true;
		}
		int unlockedRapidFireWeaponCount = this.NumberOfRapidFireWeaponsUnlocked();
		if (unlockedRapidFireWeaponCount >= 2) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Counts the two rapid-fire unlocks, purchased or temporary, so the result ranges from 0 to 2.
	/// </summary>
	public int NumberOfRapidFireWeaponsUnlocked() {
		int totalNumber = 0;
		if (PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.CannonUnlock)) {
			totalNumber++;
		}
		if (PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.VelocitySphereUnlock)) {
			totalNumber++;
		}
		return totalNumber;
	}
	
	/// <summary>
	/// The result ranges from 1 to 3.
	/// </summary>
	public int NumberOfChargedWeaponsUnlocked() {
		int totalNumber = 1; // Regular one is always unlocked
		if (PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.LineChargeUnlock)) {
			totalNumber++;
		}
		if (PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.DetonationSphereUnlock)) {
			totalNumber++;
		}
		
		return totalNumber;
	}
	
	
	private void SavePresentedOneTimePrompts() {
		currentGeneralDataHandler.SavePlayerInfoList<int>("PresentedOneTimePrompts", currentGeneralGameState.presentedOneTimePrompts);
	}
	
	/// <summary>
	/// A missing key loads as an empty list, so the Contains checks never see null after loading.
	/// </summary>
	private void LoadPresentedOneTimePrompts(SBGeneralGameDataSaveState gameDataState, SBDataFileSaveAndLoader gameDataFileHandler) {
		if (gameDataFileHandler.PlayerInfoDataExists("PresentedOneTimePrompts")) {
			gameDataState.presentedOneTimePrompts = gameDataFileHandler.LoadPlayerInfoList<int>("PresentedOneTimePrompts");
		}
		else {
			gameDataState.presentedOneTimePrompts = new List<int>();
		}
	}
	
#endregion
	
#region ACHIEVEMENTS
	
	public bool HasUnlockedAchievement(SBAchievementType achievementType) {
		return currentGeneralGameState.unlockedAchievements.Contains((int)achievementType);
	}
	
	/// <summary>
	/// Adds and saves only when the achievement is new, so repeat calls write nothing.
	/// </summary>
	public void MarkAchievementAsUnlocked(SBAchievementType achievementType) {
		if (!currentGeneralGameState.unlockedAchievements.Contains((int)achievementType)) {
			currentGeneralGameState.unlockedAchievements.Add((int)achievementType);
			SaveUnlockedAchievements();
		}
	}
	
	private void SaveUnlockedAchievements() {
		currentGeneralDataHandler.SavePlayerInfoList<int>(SBGeneralGameDataSaveState.kUnlockedAchievementsKey, currentGeneralGameState.unlockedAchievements);
	}
	
	private void LoadUnlockedAchievements(SBGeneralGameDataSaveState gameDataState, SBDataFileSaveAndLoader gameDataFileHandler) {
		if (gameDataFileHandler.PlayerInfoDataExists(SBGeneralGameDataSaveState.kUnlockedAchievementsKey)) {
			gameDataState.unlockedAchievements = gameDataFileHandler.LoadPlayerInfoList<int>(SBGeneralGameDataSaveState.kUnlockedAchievementsKey);
		}
		else {
			gameDataState.unlockedAchievements = new List<int>();
		}
	}
	
#endregion
	
	
#region INTERFACE
	
	private bool havePreformedInitialLoad = false;
	
	/// <summary>
	/// Runs the file load at most once per instance, and the flag is set before loading, so a
	/// failed load is not retried here. On Apple TV it merges the current iCloud data straight away
	/// instead of waiting for Update's polling.
	/// </summary>
	public void LoadData() {
		if (this.havePreformedInitialLoad) {
			return;
		}
		this.havePreformedInitialLoad = true;
		LoadAllDataFromSavedFile();
		if (SFEngineController.DeviceIsAppleTV()) {
			LoadCurrentiCloudData();
		}
	}
	
#endregion
	
	
#region TEMP CONTROLS
	
	/// <summary>
	/// Test shortcut that sets premium and the starting progress in memory. The premium flag and
	/// the ore values are not written to the handler here.
	/// </summary>
	public void GoToGeneralTestSetup() {
		currentGeneralGameState.HasUnlockedPremium = true;
		this.MarkGalaxyLocationAsCompleted(SBGalaxyLocationType.IntroSystemV2, SBLocationChallengeType.None);
		this.MarkGalaxyLocationAsCompleted(SBGalaxyLocationType.SecondSystemMidcore, SBLocationChallengeType.None);
		MarkPromptTypeAsPresented(SBOneTimePromptType.GalaxyMapIntro);
		MarkPromptTypeAsPresented(SBOneTimePromptType.FirstSphereMiss);
		MarkPromptTypeAsPresented(SBOneTimePromptType.WeaponEnergyMeteorIntro);
		currentGeneralGameState.upgradesPurchased.Add((int)SBUpgradeItemType.CannonUnlock); 
		currentGeneralGameState.totalEarnedOre = currentGeneralGameState.availableOre = 3110; 
	}
	
	/// <summary>
	/// Marks every main location except the final system as completed. With andComplete it also
	/// completes the boss challenge where the location has a boss, or the level challenge
	/// otherwise, and then the final system. Each mark saves and checks the all-challenges
	/// achievement.
	/// </summary>
	public void UnlockAllLevelsAndChallenges(bool andComplete) {
		SBGalaxyLocationType[] LocationTypesExcludingFinalSystemArray = this.AllMainGameGalaxyLocationTypesExcludingFinalSystem();
		for (int i = 0; i < LocationTypesExcludingFinalSystemArray.Length; i++) {
			this.MarkGalaxyLocationAsCompleted(LocationTypesExcludingFinalSystemArray[i], SBLocationChallengeType.None);
			if (andComplete) {
				if (SBGalaxyMapSystemModel.LocationTypeHasABoss(LocationTypesExcludingFinalSystemArray[i])) {
					MarkGalaxyLocationAsCompleted(LocationTypesExcludingFinalSystemArray[i], SBLocationChallengeType.BossChallenge);
				}
				else {
					MarkGalaxyLocationAsCompleted(LocationTypesExcludingFinalSystemArray[i], SBLocationChallengeType.LevelChallenge);
				}
			}
		}
		if (andComplete) {
			MarkGalaxyLocationAsCompleted(SBGalaxyLocationType.FinalSystem, SBLocationChallengeType.None);
		}
	}
	
	/// <summary>
	/// Appends the four weapon unlocks without the Contains check that AddPurchasedUpgradeItem
	/// uses, and without calling SavePurchasedUpgrades. It then notifies the listener with None.
	/// </summary>
	public void UnlockBaseWeapons() {
		currentGeneralGameState.upgradesPurchased.Add((int)SBUpgradeItemType.CannonUnlock);
		currentGeneralGameState.upgradesPurchased.Add((int)SBUpgradeItemType.VelocitySphereUnlock);
		currentGeneralGameState.upgradesPurchased.Add((int)SBUpgradeItemType.LineChargeUnlock);
		currentGeneralGameState.upgradesPurchased.Add((int)SBUpgradeItemType.DetonationSphereUnlock);
		
		if (upgradePurchasedOccuredDelegate != null) {
			upgradePurchasedOccuredDelegate(SBUpgradeItemType.None);
		}
	}
	
	
	/// <summary>
	/// Calls UnlockBaseWeapons first, so the listener is notified twice, once from each method.
	/// </summary>
	public void UnlockAllWeaponLevels() {
		UnlockBaseWeapons();
		currentGeneralGameState.upgradesPurchased.Add((int)SBUpgradeItemType.CannonUpgradeLevel2);
		currentGeneralGameState.upgradesPurchased.Add((int)SBUpgradeItemType.CannonUpgradeLevel3);
		currentGeneralGameState.upgradesPurchased.Add((int)SBUpgradeItemType.CannonFrequency1_5x);
		currentGeneralGameState.upgradesPurchased.Add((int)SBUpgradeItemType.CannonDamage2_5x);
		currentGeneralGameState.upgradesPurchased.Add((int)SBUpgradeItemType.CannonVelocity1_5x);
		currentGeneralGameState.upgradesPurchased.Add((int)SBUpgradeItemType.VelocitySphereUpgrade);
		currentGeneralGameState.upgradesPurchased.Add((int)SBUpgradeItemType.RapidFireFirepowerUpgrade);
		currentGeneralGameState.upgradesPurchased.Add((int)SBUpgradeItemType.DetonationSphereUpgrade);
		currentGeneralGameState.upgradesPurchased.Add((int)SBUpgradeItemType.SplashRadius1_25x);
		currentGeneralGameState.upgradesPurchased.Add((int)SBUpgradeItemType.ChargingMeteor4x);
		currentGeneralGameState.upgradesPurchased.Add((int)SBUpgradeItemType.LineChargeUpgrade2);
		
		if (upgradePurchasedOccuredDelegate != null) {
			upgradePurchasedOccuredDelegate(SBUpgradeItemType.None);
		}
	}
	
#endregion
	
#region ORE HANDLING
	
	/// <summary>
	/// A single listener slot. Adding a listener replaces the previous one.
	/// </summary>
	private OnPlayerOreAmountChangedCallback oreAmountChangedDelegate;
	
	/// <summary>
	/// Available ore is the larger of the two earned totals minus the spent total. For example,
	/// general earned 500, mid-game earned 520 and spent 300 give 220. The availableOre field is
	/// not used here.
	/// </summary>
	public int PlayerAvailableOre() {
		return Mathf.Max(currentGeneralGameState.totalEarnedOre, currentMidGameState.totalEarnedOre) - currentGeneralGameState.totalSpentOre;
	}
	
	/// <summary>
	/// Adds the amount to the general and mid-game earned totals alike, notifies the listener with
	/// the recomputed balance, and then writes all the ore keys.
	/// </summary>
	public void PlayerEarnedOre(int newOreAmount) {
		
		currentGeneralGameState.availableOre += newOreAmount;
		currentGeneralGameState.totalEarnedOre += newOreAmount;
		this.currentMidGameState.totalEarnedOre += newOreAmount;
		
		if (oreAmountChangedDelegate != null) {
			oreAmountChangedDelegate (PlayerAvailableOre());
		}
		SaveOreAmounts();
	}
	
	/// <summary>
	/// Only reached through AddPurchasedUpgradeItem. The cost is added to totalSpentOre, which
	/// lowers PlayerAvailableOre by the same amount.
	/// </summary>
	private void PlayerSpentOre(int oreAmountSpent) {
		currentGeneralGameState.availableOre -= oreAmountSpent;
		currentGeneralGameState.totalSpentOre += oreAmountSpent;
		if (oreAmountChangedDelegate != null) {
			oreAmountChangedDelegate (PlayerAvailableOre());
		}
		SaveOreAmounts();
	}
	
	
	
	/// <summary>
	/// Overwrites any current listener and only warns when one was already set.
	/// </summary>
	public void AddOreAmountChangedDelegate(OnPlayerOreAmountChangedCallback callback) {
		if (oreAmountChangedDelegate != null) {
			Debug.LogWarning ("this.oreAmountChangedDelegate not already null!");
		}
		oreAmountChangedDelegate = callback;
	}
	
	/// <summary>
	/// Clears the slot even when the given callback is not the current one, after logging a
	/// warning.
	/// </summary>
	public void RemoveOreAmountChangedDelegate(OnPlayerOreAmountChangedCallback callback) {
		if (oreAmountChangedDelegate != callback) {
			Debug.LogWarning ("this.oreAmountChangedDelegate not same as call back to remove! oreAmountChangedDelegate:" + oreAmountChangedDelegate + " callback:" + callback + "");
		}
		oreAmountChangedDelegate = null;
	}
	
	/// <summary>
	/// Writes the earned total to both stores and the available and spent totals to the general
	/// store. In conservative mode these writes do not flag the general file, and flagging is
	/// re-enabled at the end in either mode.
	/// </summary>
	private void SaveOreAmounts() {
		if (this.inSaveConservativelyMode) {
			this.currentGeneralDataHandler.PreventNeedsToBeSavedFlagging();
		}
		
		this.currentGeneralDataHandler.SavePlayerInfoValue<int>("TotalEarnedOre", currentGeneralGameState.totalEarnedOre);
		this.currentMidGameDataHandler.SavePlayerInfoValue<int>("TotalEarnedOre", currentMidGameState.totalEarnedOre);
		currentGeneralDataHandler.SavePlayerInfoValue<int>("AvailableOre", currentGeneralGameState.availableOre);
		currentGeneralDataHandler.SavePlayerInfoValue<int>("TotalSpentOre", currentGeneralGameState.totalSpentOre);
		
		this.currentGeneralDataHandler.EnableNeedsToBeSavedFlagging();
	}
	
	
	
	/// <summary>
	/// Missing keys load as 0. The stored spent total is then replaced by the sum of the costs of
	/// the purchased upgrades, so the two always agree after loading.
	/// </summary>
	private void LoadOreAmounts(SBGeneralGameDataSaveState gameDataState, SBDataFileSaveAndLoader gameDataFileHandler) {
		if (gameDataFileHandler.PlayerInfoDataExists("AvailableOre")) {
			gameDataState.availableOre = gameDataFileHandler.LoadPlayerInfoValue<int>("AvailableOre");
		}
		else {
			gameDataState.availableOre = 0;
		}
		if (gameDataFileHandler.PlayerInfoDataExists("TotalEarnedOre")) {
			gameDataState.totalEarnedOre = gameDataFileHandler.LoadPlayerInfoValue<int>("TotalEarnedOre");
		}
		else {
			gameDataState.totalEarnedOre = 0;
		}
		if (gameDataFileHandler.PlayerInfoDataExists("TotalSpentOre")) {
			gameDataState.totalSpentOre = gameDataFileHandler.LoadPlayerInfoValue<int>("TotalSpentOre");
		}
		else {
			gameDataState.totalSpentOre = 0;
		}
		int totalOreSpentOnUpgradesCalculated = this.TotalOreSpentOnUpgrades(gameDataState);
		if (gameDataState.totalSpentOre != totalOreSpentOnUpgradesCalculated) {
			if (SFDebug.Enabled) {
				Debug.LogWarning ("totalSpentOre mismatch, gameDataState.totalSpentOre: " + gameDataState.totalSpentOre + " this.TotalOreSpentOnUpgrades: " + totalOreSpentOnUpgradesCalculated);
			}
			gameDataState.totalSpentOre = totalOreSpentOnUpgradesCalculated;
		}
	}
#endregion
	
#region PURCHASED UPGRADE HANDLING
	
	/// <summary>
	/// A single listener slot for upgrade purchases, set by AddUpgradePurchaseOccuredDelegate.
	/// </summary>
	private OnPlayerPurchasedUpgrade upgradePurchasedOccuredDelegate;
	
	/// <summary>
	/// A temporary unlock counts the same as a purchase for every check made through this method.
	/// </summary>
	public bool PlayerHasUnlockedUpgradeItem(SBUpgradeItemType upgradeType) {
		return currentGeneralGameState.upgradesPurchased.Contains((int)upgradeType) || upgradesTemporarilyUnlocked.Contains((int)upgradeType);
	}
	
	/// <summary>
	/// Session-only unlocks. The list is never written to a handler, and
	/// ClearTemporarilyUnlockedUpgradeItems empties it.
	/// </summary>
	private List<int> upgradesTemporarilyUnlocked = new List<int>();
	
	/// <summary>
	/// Spends the cost before recording the upgrade, and a repeat purchase is charged again without
	/// adding a duplicate entry. It then notifies, saves the list, and reports the upgrade to
	/// achievements and analytics.
	/// </summary>
	public void AddPurchasedUpgradeItem(SBUpgradeItemType upgradeType, int cost) {
		this.PlayerSpentOre(cost);
		if (!currentGeneralGameState.upgradesPurchased.Contains((int)upgradeType)) {
			currentGeneralGameState.upgradesPurchased.Add((int)upgradeType);
		}
		if (upgradePurchasedOccuredDelegate != null) {
			upgradePurchasedOccuredDelegate(upgradeType);
		}
		this.SavePurchasedUpgrades();
		SBAchievementsManager.SharedInstance.PlayerUnlockedUpgrade(upgradeType);
		SBAnalyticsManager.SendOreUpgradeMade(upgradeType);
	}
	
	public void AddTemporarilyUnlockedUpgradeItem(SBUpgradeItemType upgradeType) {
		if (!upgradesTemporarilyUnlocked.Contains((int)upgradeType)) {
			upgradesTemporarilyUnlocked.Add((int)upgradeType);
		}
		else {
			Debug.LogWarning("upgradesTemporarilyUnlocked already contains " + upgradeType + "!?");
		}
	}
	
	
	public void ClearTemporarilyUnlockedUpgradeItems() {
		if (upgradesTemporarilyUnlocked.Count == 0) {
			Debug.LogWarning ("this.upgradesPurchased already count 0");
		}
		upgradesTemporarilyUnlocked.Clear();
	}
	
	public void AddUpgradePurchaseOccuredDelegate(OnPlayerPurchasedUpgrade callback) {
		if (upgradePurchasedOccuredDelegate != null) {
			Debug.LogWarning ("this.upgradePurchasedOccuredDelegate not already null!");
		}
		upgradePurchasedOccuredDelegate = callback;
	}
	
	private void SavePurchasedUpgrades() {
		currentGeneralDataHandler.SavePlayerInfoList("UpgradesPurchased", currentGeneralGameState.upgradesPurchased);
	}
	
	/// <summary>
	/// A missing key loads as an empty list. The debug cannon flag grants the cannon as a temporary
	/// unlock, so it is never saved or charged.
	/// </summary>
	private void LoadPurchasedUpgrades(SBGeneralGameDataSaveState gameDataState, SBDataFileSaveAndLoader gameDataFileHandler) {
		if (gameDataFileHandler.PlayerInfoDataExists("UpgradesPurchased")) {
			gameDataState.upgradesPurchased = gameDataFileHandler.LoadPlayerInfoList<int>("UpgradesPurchased");
		}
		else {
			gameDataState.upgradesPurchased = new List<int>();
		}
		
		if (SBDebugController.SharedInstance.forceEnableCannon && !gameDataState.upgradesPurchased.Contains((int)SBUpgradeItemType.CannonUnlock)) {
			this.upgradesTemporarilyUnlocked.Add((int)SBUpgradeItemType.CannonUnlock);
		}
	}
	
	/// <summary>
	/// Sums the model's ore cost for each entry, so a duplicate entry is counted twice.
	/// </summary>
	private int TotalOreSpentOnUpgrades(SBGeneralGameDataSaveState gameDataState) {
		int totalSpent = 0;
		for (int i = 0; i < gameDataState.upgradesPurchased.Count; i++) {
			SBUpgradeItemType upgradeItemInList = (SBUpgradeItemType)gameDataState.upgradesPurchased[i];
			int costOfUpgradeItemInList = SBUpgradeItemModel.OreCostOfUpgradeItemType(upgradeItemInList);
			totalSpent += costOfUpgradeItemInList;
		}
		return totalSpent;
	}

#endregion
	
#region LOCATION HANDLING
	
	/// <summary>
	/// Casts each index from 0 up to the enum's value count, and adds one for each of the three
	/// completion kinds set at that location. A location with only its normal run and level
	/// challenge done adds 2.
	/// </summary>
	public int NumberOfLocationsAndChallengesCompleted() {
		int currentTotal = 0;
		int totalLocations = System.Enum.GetValues(typeof(SBGalaxyLocationType)).Length;
		for (int i = 0; i < totalLocations; i++) {
			SBGalaxyLocationType galaxyType = (SBGalaxyLocationType)i;
			if (this.HasGalaxyLocationBeenCompleted(galaxyType, SBLocationChallengeType.None)) {
				currentTotal += 1;
			}
			if (this.HasGalaxyLocationBeenCompleted(galaxyType, SBLocationChallengeType.LevelChallenge)) {
				currentTotal += 1;
			}
			if (this.HasGalaxyLocationBeenCompleted(galaxyType, SBLocationChallengeType.BossChallenge)) {
				currentTotal += 1;
			}
		}

		return currentTotal;
	}
	
	public bool PlayerHasCompletedSystem(SBGalaxyLocationType locationType) {
		return HasGalaxyLocationBeenCompleted(locationType);
	}
	
	public bool PlayerHasCompletedIntroSystem() {
		return PlayerHasCompletedSystem(SBGalaxyLocationType.IntroSystemV2);
	}
	
	/// <summary>
	/// Writes the whole bitmask list under GalaxyLocationsCompleted.
	/// </summary>
	private void SaveCompletedSystems() {
		currentGeneralDataHandler.SavePlayerInfoList("GalaxyLocationsCompleted", currentGeneralGameState.completedGalaxyLocationValues);
	}	
	
	private void LoadCompletedSystems(SBGeneralGameDataSaveState gameDataState, SBDataFileSaveAndLoader gameDataFileHandler) {
		if (gameDataFileHandler.PlayerInfoDataExists("GalaxyLocationsCompleted")) {
			gameDataState.completedGalaxyLocationValues = gameDataFileHandler.LoadPlayerInfoList<uint>("GalaxyLocationsCompleted");
		}
		else {
			gameDataState.completedGalaxyLocationValues = new List<uint>();
		}
	}
	
	/// <summary>
	/// Each location index owns one uint in the list, with one bit per challenge type at the bit
	/// index given by the challenge's enum value. The list is padded with zeros up to the index
	/// first. For example, marking index 3 on an empty list adds four zeros, and a bit index of 2
	/// then sets that entry to 4.
	/// </summary>
	public void MarkGalaxyLocationAsCompleted(SBGalaxyLocationType locationType, SBLocationChallengeType challengeType) {
		int locationIndex = (int)locationType;
		byte challengeBitIndex = (byte)challengeType;
		while (this.currentGeneralGameState.completedGalaxyLocationValues.Count <= locationIndex) {
			this.currentGeneralGameState.completedGalaxyLocationValues.Add(0);
		}
		uint valToSet = this.BitmaskWithOnlyBitAtIndex(challengeBitIndex);
		this.currentGeneralGameState.completedGalaxyLocationValues[locationIndex] |= valToSet;
		
		// Checked after every mark, so the achievement manager can be told more than once.
		if (this.HasCompletedAllChallenges()) {
			SBAchievementsManager.SharedInstance.PlayerCompletedAllChallenges();
		}

		SaveCompletedSystems();
	}
	
	
	/// <summary>
	/// Pads the shorter list with zeros, so both lists end up the same length, and the source list
	/// is modified as well. It then ORs entry by entry, so no completion bit is ever lost. For
	/// example, [1,4] merged with [2] gives [3,4].
	/// </summary>
	private void MergeCompletedLocationsIntoTargetArrayFromArray(List<uint> targetLocationValuesArray, List<uint> fromLocationValuesArray) {
		while (targetLocationValuesArray.Count < fromLocationValuesArray.Count) {
			targetLocationValuesArray.Add(0);
		}
		while (fromLocationValuesArray.Count < targetLocationValuesArray.Count ) {
			fromLocationValuesArray.Add(0);
		}
		for (int i = 0; i < targetLocationValuesArray.Count; i++) {
			targetLocationValuesArray[i] = targetLocationValuesArray[i] | fromLocationValuesArray[i];
		}
		
	}

	/// <summary>
	/// The nine main locations, in order, that the challenge checks and test unlocks walk through.
	/// </summary>
	public SBGalaxyLocationType[] AllMainGameGalaxyLocationTypesExcludingFinalSystem() {
		return new SBGalaxyLocationType[] {SBGalaxyLocationType.IntroSystemV2, SBGalaxyLocationType.SecondSystemCasual, SBGalaxyLocationType.SecondSystemMidcore, SBGalaxyLocationType.ThirdSystemCasual, SBGalaxyLocationType.ThirdSystemMidcore, SBGalaxyLocationType.FourthSystemCasual, SBGalaxyLocationType.FourthSystemMidcore,  SBGalaxyLocationType.FifthSystem, SBGalaxyLocationType.SixthSystem};
	}
	
	/// <summary>
	/// Needs either the level or the boss challenge completed at every one of the nine locations.
	/// The normal completion bit alone does not count.
	/// </summary>
	public bool HasCompletedAllChallenges() {
		SBGalaxyLocationType[] LocationTypesExcludingFinalSystemArray = AllMainGameGalaxyLocationTypesExcludingFinalSystem();
		int numberCompleted = 0;
		for (int i = 0; i < LocationTypesExcludingFinalSystemArray.Length; i++) {
			if (HasGalaxyLocationBeenCompleted(LocationTypesExcludingFinalSystemArray[i], SBLocationChallengeType.LevelChallenge) || HasGalaxyLocationBeenCompleted(LocationTypesExcludingFinalSystemArray[i], SBLocationChallengeType.BossChallenge)) {
				numberCompleted++;
			}
		}
		return numberCompleted == LocationTypesExcludingFinalSystemArray.Length;
	}
	
	/// <summary>
	/// In debug builds with the unlock-all flag, every normal completion reads as true, while
	/// challenges still use the real bits. An index beyond the list reads as not completed.
	/// </summary>
	public bool HasGalaxyLocationBeenCompleted(SBGalaxyLocationType locationType, SBLocationChallengeType challengeType = SBLocationChallengeType.None) {
		if (SFDebug.Enabled && SBDataModelController.SharedInstance.temporarilyUnlockAllLocations && challengeType == SBLocationChallengeType.None) {
			return true;
		}
		
		int locationIndex = (int)locationType;
		byte challengeBitIndex = (byte)challengeType;
		if (locationIndex >= currentGeneralGameState.completedGalaxyLocationValues.Count) {
			return false;
		}
		return ValueAtBitOfBitmask(challengeBitIndex, currentGeneralGameState.completedGalaxyLocationValues[locationIndex]) != 0;
	}
	
	public bool LocationShouldBeAvailableOnMap(SBGalaxyMapSystemModel systemModel) {
		return this.AvailibilityConditionOfGalaxyMapSystem(systemModel) == SBGalaxyMapPointLocationAvailibilityConditionType.Available;
	}
	
	/// <summary>
	/// Checked in order: once the final system is completed everything is available, and MainMenu
	/// and IntroSystemV2 are always available. Otherwise the player needs enough cores and at least
	/// one rearward neighbour that has been completed.
	/// </summary>
	public SBGalaxyMapPointLocationAvailibilityConditionType AvailibilityConditionOfGalaxyMapSystem(SBGalaxyMapSystemModel systemModel) {
		if (HasGalaxyLocationBeenCompleted(SBGalaxyLocationType.FinalSystem)) {
			return SBGalaxyMapPointLocationAvailibilityConditionType.Available;
		}
		if (systemModel.SystemLocationType == SBGalaxyLocationType.MainMenu || systemModel.SystemLocationType == SBGalaxyLocationType.IntroSystemV2) {
			return SBGalaxyMapPointLocationAvailibilityConditionType.Available;
		}
		if (SBDataModelController.SharedInstance.NeutrinoCoresUnlocked() < systemModel.NeutrinoCoresRequired) {
			return SBGalaxyMapPointLocationAvailibilityConditionType.UnavailableDueToLackOfCores;
		}
		bool anyRewardPointHasBeenComplete = false;
		for (int i = 0; i < systemModel.RearwardNeighboringSystems.Count; i++) {
			SBGalaxyLocationType rearwardNeighborType = systemModel.RearwardNeighboringSystems[i].SystemLocationType;
			if (SBDataSaveController.SharedInstance.HasGalaxyLocationBeenCompleted(rearwardNeighborType)) {
				anyRewardPointHasBeenComplete = true;
			}
		}
		if (anyRewardPointHasBeenComplete) {
			return SBGalaxyMapPointLocationAvailibilityConditionType.Available;
		}
		else {
			return SBGalaxyMapPointLocationAvailibilityConditionType.UnavailableDueNoPriorCompleteLocations;
		}
	}
	
	/// <summary>
	/// With one core or fewer, challenges are hidden. Completing either challenge at a location
	/// reports every challenge type there as Completed, and the None type always reports Completed.
	/// </summary>
	public SBChallengeAvailibilityType AvailibilityOfChallengeType(SBGalaxyLocationType locationType, SBLocationChallengeType challengeType) {
		
		if (SBDataModelController.SharedInstance.NeutrinoCoresUnlocked() <= 1) {
			return SBChallengeAvailibilityType.Hidden;
		}
		if (challengeType == SBLocationChallengeType.None 
			|| HasGalaxyLocationBeenCompleted(locationType, SBLocationChallengeType.LevelChallenge)
			|| HasGalaxyLocationBeenCompleted(locationType, SBLocationChallengeType.BossChallenge))
		{
			return SBChallengeAvailibilityType.Completed;
		}
		return SBChallengeAvailibilityType.Available;
	}
	
	/// <summary>
	/// True as soon as one challenge meets its core requirement, is not None, and reports
	/// Available. With one core or fewer, or with no challenges listed, it returns false at once.
	/// </summary>
	public bool AnyChallengesAreAvailableAndUncompletedForSystem(SBGalaxyMapSystemModel systemLocation) {
		
		if (SBDataModelController.SharedInstance.NeutrinoCoresUnlocked() <= 1) {
			return false;
		}
		
		if (systemLocation.AvailableChallenges.Count == 0) {
			return false;
		}
		foreach(SBGalaxyLocationChallengeModel challenge in systemLocation.AvailableChallenges) {
			if (challenge.NeutronCoresRequired <= SBDataModelController.SharedInstance.NeutrinoCoresUnlocked() && challenge.ChallengeType != SBLocationChallengeType.None && SBDataSaveController.SharedInstance.AvailibilityOfChallengeType(systemLocation.SystemLocationType, challenge.ChallengeType) == SBChallengeAvailibilityType.Available) {
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Logs one line per stored location, showing bits 0, 1 and 2 of its mask next to the normal,
	/// level and boss lookups.
	/// </summary>
	public void PrintOutCompletedGalaxyLocationValuesData() {
		string dataPrint = string.Empty;
		for (int i = 0; i < currentGeneralGameState.completedGalaxyLocationValues.Count; i++) {
			uint val = currentGeneralGameState.completedGalaxyLocationValues[i];
			SBGalaxyLocationType locationType = (SBGalaxyLocationType)i;
			dataPrint += "("+ i + ")" + "[" + ValueAtBitOfBitmask(0, val) + " " + ValueAtBitOfBitmask(1, val) + " " + ValueAtBitOfBitmask(2, val) + "]";
			dataPrint += "<Location:" + locationType + "> <Challenges: " 
						+ (HasGalaxyLocationBeenCompleted(locationType, SBLocationChallengeType.None) ? "Normal" : "x") + ", "
						+ (HasGalaxyLocationBeenCompleted(locationType, SBLocationChallengeType.LevelChallenge) ? "Level" : "x") + ", "
						+ (HasGalaxyLocationBeenCompleted(locationType, SBLocationChallengeType.BossChallenge) ? "Boss" : "x") + ">";
			dataPrint += "\n";
		}
		Debug.Log(dataPrint);
		
	}
	/// <summary>
	/// Shifts the wanted bit up into bit 31 and back down, which drops all the other bits. For
	/// example, bit 1 of 6 gives 6 &lt;&lt; 30, keeping only the top bit, and that top bit shifted
	/// right by 31 gives 1.
	/// </summary>
	private uint ValueAtBitOfBitmask(byte bitIndex, uint bitMask) {
		return (bitMask << (31 - bitIndex)) >> 31;
	}
	
	/// <summary>
	/// Valid for bit indices 0 to 30, which keep the int shift positive before the cast. For
	/// example, index 2 gives 4.
	/// </summary>
	private uint BitmaskWithOnlyBitAtIndex(byte bitIndex) {
		return (uint)(1 << bitIndex);
	}

#endregion

#region DATA RESETTING

	/// <summary>
	/// Gives "v2_PlayerInfo".
	/// </summary>
	private string FileNameForPlayerInfo() {
		return key_BetaFileNamePrefix + key_PlayerInfoFileName;
	}
	
	/// <summary>
	/// Gives "v2_MidGamePlayerInfo".
	/// </summary>
	private string FileNameForPlayerMidGameInfo() {
		return key_BetaFileNamePrefix + key_PlayerInfoMidGameFileName + key_PlayerInfoFileName;
	}

	/// <summary>
	/// Wipes both files and the settings data, then calls LoadAllDataFromSavedFile directly,
	/// because the guard in LoadData would skip a second load, and rebuilds both states with
	/// default values.
	/// </summary>
	public void DeleteAllDataFromSavedFile() {
		currentGeneralDataHandler.DeleteAllDataFromSavedFile();
		this.currentMidGameDataHandler.DeleteAllDataFromSavedFile();
		SBSettingsController.ResetSettingsDataForReload();
		
		this.LoadAllDataFromSavedFile();
	}
	
	public void PrintSavedData() {
		currentGeneralDataHandler.PrintSavedData();
		this.currentMidGameDataHandler.PrintSavedData();
	}
#endregion
}
