/*
 * Abstract key-value store for player data: single values and lists are saved and loaded by name,
 * and virtual no-op hooks cover per-frame updates, save flagging, wiping, printing and immediate
 * saving.
 */
using System.Collections.Generic;

public abstract class SBDataFileSaveAndLoader {

	//reserved key names
	public const string kTimeStampKey = "TimeStampKey";

	public virtual void Update() { }
	public abstract void SavePlayerInfoValue<T>(string paramName, T value);
	public abstract void SavePlayerInfoList<T>(string paramName, List<T> value);
	public abstract List<T> LoadPlayerInfoList<T>(string paramName);
	public abstract T LoadPlayerInfoValue<T>(string paramName);
	/// <summary>
	/// Checks PlayerInfoDataExists first, so a missing key yields defaultValue instead of whatever
	/// LoadPlayerInfoValue returns for an absent key.
	/// </summary>
	public T LoadPlayerInfoValueSafely<T>(string paramName, T defaultValue) {

		if (PlayerInfoDataExists(paramName)) {
			return LoadPlayerInfoValue<T>(paramName);
		}
		return defaultValue;

	}
	public abstract bool PlayerInfoDataExists(string paramName);

	public virtual void PreventNeedsToBeSavedFlagging() { }
	public virtual void EnableNeedsToBeSavedFlagging() { }

	public virtual void DeleteAllDataFromSavedFile() {
	}

	public virtual void PrintSavedData() {
	}

	public virtual void SaveDataImmediately() {
		
	}

}
