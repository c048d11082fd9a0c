/*
 * Tracks one timed bonus applied to a list of gameplay objects. The constructor sets the duration,
 * and BeginBonusLogic adds the bonus type to each live object. Update counts the time down each
 * gameplay frame and drives the optional bonus bar. EndBonusLogic removes the type and retires the
 * bar and cube. Subclasses hook in through the three virtual logic methods, and RenewBonusTime
 * resets the clock while the bonus is still running.
 */
using System.Collections.Generic;

using UnityEngine;

public class SBBonusLogicItem {

	public List<SBBonusLogicApplyable> GameplayObjects; // ball or paddle active..?
	public SBBonusItemModel BonusModel;
	public SBStatBarMeterController BonusBar;
	public float DurationLeft;
	/// <summary>
	/// Full scaled duration, kept so renewals and the bar percentage can be measured against it.
	/// </summary>
	float InitialDuration;

	public SBBonusLogicItem(SBBonusItemModel bonusModel, float durationScalar) {
		GameplayObjects = new List<SBBonusLogicApplyable>();
		BonusModel = bonusModel;
		// For example, a 10 second model with a 1.5 scalar runs for 15 seconds.
		InitialDuration = DurationLeft = bonusModel.Duration * durationScalar;
	}

	public SBBonusType BonusType {
		get {
			return BonusModel.BonusType;
		}
	}
	public SBBlockBonusCubeController BonusCubeController { get; set; }
	public bool BonusFinished { get; private set; }

	public void Update() {
		DurationLeft -= SFTime.gameplayDeltaTime;
		// A null or dead target ends the bonus early, even with time left.
		if (DurationLeft <= 0 || AnyGameplayObjectsAreDead()) {
			BonusShouldEnd();
		}
		else {
			UpdateBonusLogic();
			if (BonusBar != null) {
				float percent = DurationLeft / InitialDuration;
				// The second argument flags the last quarter: with 15 seconds in total, 3 seconds
				// left gives 0.2, so it is true.
				BonusBar.SetBarPercentageAnimated(percent, percent <= 0.25f, true);
			}
		}
	}

	public void RenewBonusTime() {
		if (BonusFinished == false) {
			DurationLeft = InitialDuration;
			if (BonusBar != null) {
				BonusBar.SetBarPercentageAnimated(1f, false, false);
				BonusBar.EmitFlashBurst();
			}
			else {
				SFDebug.LogWarning("Bonus bar null?");
			}
		}
		else {
			SFDebug.LogWarning("Can't renew, bonus already finished...");
		}
	}
	
	public void BonusShouldEnd() {
		EndBonusLogic();
		// SBBonusesLogicController removes items that report BonusFinished on its next Update.
		BonusFinished = true;
	}

	public void AddGameplayObject(SBBonusLogicApplyable bonusApplyableObject) {
		GameplayObjects.Add(bonusApplyableObject);
	}

	public bool AnyGameplayObjectsAreDead() {
		for (int i = 0; i < GameplayObjects.Count; i++) {
			SBBonusLogicApplyable bonusLogicApplyable = GameplayObjects[i];
			if (bonusLogicApplyable == null || bonusLogicApplyable.IsDead) {
				return true;
			}
		}
		return false;
	}

	public virtual void BeginBonusLogic() {
		foreach (SBBonusLogicApplyable bonusLogicApplyableObj in GameplayObjects) {
			if (bonusLogicApplyableObj != null && bonusLogicApplyableObj.IsDead == false) {
				bonusLogicApplyableObj.AddBonusType(BonusType);
			}
			else {
				SFDebug.LogWarning("Can't begin bonus for type " + BonusType + " gameplay obj is null: " + bonusLogicApplyableObj + ", see?");
			}
		}
	}

	public virtual void UpdateBonusLogic() {
	}

	public virtual void EndBonusLogic() {
		foreach (SBBonusLogicApplyable bonusLogicApplyableObj in GameplayObjects) {
			if (bonusLogicApplyableObj != null && bonusLogicApplyableObj.IsDead == false) {
				bonusLogicApplyableObj.RemoveBonusType(BonusType);
			}
		}
		if (BonusBar != null) {
			BonusBar.CeaseAndDestroy();
		}
		if (BonusCubeController != null) {
			BonusCubeController.transform.parent = null; // don't get destroyed on level end
			BonusCubeController.ShouldFadeAway();
		}
	}
}
