/*
 * Adds deferred saving to the key-value store: each save call marks the data dirty while flagging
 * is allowed, and the next Update writes once through SaveStoredData, so several saves between
 * Update calls cost one write.
 */
using UnityEngine;
using System.Collections.Generic;



public abstract class SBDataFileSaveDetectorAndLoader : SBDataFileSaveAndLoader {
	/// <summary>
	/// While false, saves leave needsToBeSaved alone, so nothing is written until
	/// SaveDataImmediately or a later save made with flagging on.
	/// </summary>
	private bool allowNeedsToBeSavedFlagging = true;

	public SBDataFileSaveDetectorAndLoader() {
		
	}

	protected bool needsToBeSaved;

	public override void Update() {
		if (needsToBeSaved) {
			SaveStoredData();
			needsToBeSaved = false;
		}
	}

	public override void SavePlayerInfoValue<T>(string paramName, T value) { 
		if (allowNeedsToBeSavedFlagging) {
			needsToBeSaved = true;
		}
	}


	public override void SavePlayerInfoList<T>(string paramName, List<T> value) { 
		if (allowNeedsToBeSavedFlagging) {
			needsToBeSaved = true;
		}
	}


	public override void SaveDataImmediately() {
		SaveStoredData();
		needsToBeSaved = false;
	}

	public override void PreventNeedsToBeSavedFlagging() {
		allowNeedsToBeSavedFlagging = false;
	}

	public override void EnableNeedsToBeSavedFlagging() {
		allowNeedsToBeSavedFlagging = true;
	}

	public abstract void SaveStoredData();

}
