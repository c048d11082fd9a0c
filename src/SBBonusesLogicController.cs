/*
 * Owns every active timed bonus for one game area and the floating bonus-name text shown on
 * pickup. When a paddle hits a bonus cube, the model's target type routes it to the ball nearest
 * the paddle, the paddle, or the game area itself. It then either renews the existing bonus for
 * that target or creates a new SBBonusLogicItem. Update ticks each item and removes finished ones,
 * expires name texts, and fades a highlight quad behind the first listed name. Name entries move
 * through animating-in, shown and animating-out states, with animation callbacks advancing them,
 * and when the level ends every bonus is ended at once.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


public class SBBonusesLogicController {

	/// <summary>
	/// Active bonuses; items are only removed in Update, after they report BonusFinished.
	/// </summary>
	List<SBBonusLogicItem> BonusItems;
	SBGameAreaController gameAreaController;
	List<SBBonusNamePresentationInfo> bonusNamePresentionInfos = new List<SBBonusNamePresentationInfo>();

	/// <summary>
	/// Set once the level ends; shortens the exit animation of names that were cut off while
	/// animating in.
	/// </summary>
	bool haveEnded;

	public MeshRenderer enhancedEffectsQuad { get; set; }

	public SBBonusesLogicController(SBGameAreaController gameAreaControllerIn) {
		BonusItems = new List<SBBonusLogicItem>();
		gameAreaController = gameAreaControllerIn;
	}

	public void Update() {
		// Iterating backwards lets RemoveAt run without skipping the next item.
		for (int i = BonusItems.Count - 1; i >= 0; i--) {
			SBBonusLogicItem bonusItem = BonusItems[i];
			bonusItem.Update();
			if (bonusItem.BonusFinished) {
				BonusItems.RemoveAt(i);
			}
		}

		UpdateBonusNamePresentations();

		if (enhancedEffectsQuad != null) {
			
			float quadFadeDirection = bonusNamePresentionInfos.Count > 0 ? SFTime.gameplayDeltaTime * 2f : -SFTime.gameplayDeltaTime / 2f; // increase faster, decrease slower
			float enhancedEffectsQuadAlphaNext = enhancedEffectsQuad.material.TintColorAlphaOfMaterial() + quadFadeDirection;
			// While rising, alpha is capped at 86/255 (about 0.34), reached in about 0.17 s at 2
			// per second. While falling the cap is 1, so the clamp only stops it at zero, which
			// takes about 0.67 s from 0.34 at 0.5 per second.
			float enhancedEffectsQuadAlphaMax = quadFadeDirection > 0 ? 86f/255f : 1f;
			SFUnityMaterialUtilities.SetTintColorAlphaOfMaterial(Mathf.Clamp(enhancedEffectsQuadAlphaNext, 0f, enhancedEffectsQuadAlphaMax), enhancedEffectsQuad.material);
			// The quad is moved onto the first listed name text and given a fixed scale.
			if (bonusNamePresentionInfos.Count > 0 && bonusNamePresentionInfos[0].PresentationText != null) {
				enhancedEffectsQuad.transform.position = bonusNamePresentionInfos[0].PresentationText.transform.position;
				enhancedEffectsQuad.transform.rotation = bonusNamePresentionInfos[0].PresentationText.transform.rotation;
				enhancedEffectsQuad.transform.localScale = new Vector3(19.5891f, 3.524431f, 1f);
			}
		}

	}

	public int NumberOfActiveBonuses {
		get {
			return BonusItems.Count;
		}
	}
	
	/// <summary>
	/// Shows the name text first, then picks the target. Returns false for a renewal, a null model,
	/// or a ball bonus with no balls in play; in that last case the cube is just deactivated.
	/// </summary>
	public bool BonusCubeDidCollideWithPaddle(SBBlockBonusCubeController bonusCubeController, SBPaddleController paddleController) { // returns true if bonusApplied
		if (SFDebug.Assert(bonusCubeController.BonusModel != null, "null BOnus model") == false) {
			return false;
		}
		SBBonusItemModel bonusModel = bonusCubeController.BonusModel;
		
		SBBonusType bonusType = bonusModel.BonusType;

		SBGameplayObjectType bonusGameplayObjectType = bonusCubeController.BonusModel.GameplayObjectType;

		AddPresentationTextForBonus(bonusModel);

		bool bonusApplied = false;
		if (bonusGameplayObjectType == SBGameplayObjectType.Ball) {
			if (gameAreaController.BallControllers.Count > 0) {

				SBBallController occupyingBallController = gameAreaController.BallControllerClosestToGameplayObject(paddleController);
				// Only the ball nearest the paddle is checked, so a bonus held by another ball
				// starts a new item on this one.
				if (occupyingBallController.ContainsBonusType(bonusType)) { // apply to nearest ball or renew it
					RenewBonus(bonusType, occupyingBallController);
				}
				else {
					AddNewBonus(bonusCubeController, occupyingBallController);
					bonusApplied = true;
				}
			}
			else {
				SFDebug.Log("Got ball bonus, but no balls... for " + bonusType);
				bonusCubeController.gameObject.SetActive(false);
			}
		}
		else if (bonusGameplayObjectType == SBGameplayObjectType.Paddle) {
			if (paddleController.ContainsBonusType(bonusType)) { // apply to nearest paddle or renew it
				RenewBonus(bonusType, paddleController);
			}
			else {
				AddNewBonus(bonusCubeController, paddleController);
				bonusApplied = true;
			}
		}
		else { // other (gameAreaController) 
			// Bonuses with no ball or paddle target live on the game area controller itself.
			if (gameAreaController.ContainsBonusType(bonusType)) {
				RenewBonus(bonusType, gameAreaController);
			}
			else {
				AddNewBonus(bonusCubeController, null); // only gameAreaController is null here:)
				bonusApplied = true;
			}
		}
		return bonusApplied;
	}

	/// <summary>
	/// Builds and starts a new bonus item. A target whose type does not match the model is logged
	/// and left out, so the item runs with no targets until its time runs out.
	/// </summary>
	private void AddNewBonus(SBBlockBonusCubeController bonusCubeController, SBGameplayObjectController gameplayObject) {
		SBBonusItemModel bonusModel = bonusCubeController.BonusModel;

		SBStatBarMeterController bonusBar = null;
		
		float bonusDurationScalar = 1f;
		// Tiers are checked from highest down, so the best unlocked time upgrade sets the scalar.
		if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.BonusTimeIncrease3)) {
			bonusDurationScalar = SBUpgradeItemModel.ValueAssociatedWithUpgrade(SBUpgradeItemType.BonusTimeIncrease3);
		}
		else if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.BonusTimeIncrease2)) {
			bonusDurationScalar = SBUpgradeItemModel.ValueAssociatedWithUpgrade(SBUpgradeItemType.BonusTimeIncrease2);
		}
		else if (SBDataSaveController.SharedInstance.PlayerHasUnlockedUpgradeItem(SBUpgradeItemType.BonusTimeIncrease1)) {
			bonusDurationScalar = SBUpgradeItemModel.ValueAssociatedWithUpgrade(SBUpgradeItemType.BonusTimeIncrease1);
		}

		if (bonusModel.UsesBonusBar()) {
			bonusBar = gameAreaController.UIController.AddNewBonusBarWithBonusCube(bonusCubeController);
			// The bar length scales with the same multiplier as the duration, for example 2.5
			// becomes 3.75 with a 1.5 scalar.
			bonusBar.FullLength = 2.5f * bonusDurationScalar;
		}
		else {
			// Without a bar, the cube starts fading now rather than when the bonus ends.
			bonusCubeController.ShouldFadeAway();
		}
		
		SBBonusType bonusType = bonusModel.BonusType;
		SBBonusLogicItem bonusLogicItem = new SBBonusLogicItem(bonusModel, bonusDurationScalar);
		bonusLogicItem.BonusCubeController = bonusCubeController;

		if (gameplayObject == null) {
			if (SFDebug.Assert(bonusModel.GameplayObjectType == SBGameplayObjectType.None, "bonus gameplay obj null, but type isn't None")) {
				bonusLogicItem.AddGameplayObject(gameAreaController); // use game as gameplay reciever  muhaha
			}
		}
		else if (bonusModel.GameplayObjectType == gameplayObject.GameplayObjectType) {
			bonusLogicItem.AddGameplayObject(gameplayObject);
		}
		else {
			SFDebug.LogWarning("Unexpected gameplay object for bonus type, " + gameplayObject + " with type " + bonusType);
		}
		
		bonusLogicItem.BonusBar = bonusBar;
		BonusItems.Add(bonusLogicItem);

		bonusLogicItem.BeginBonusLogic();
	}

	/// <summary>
	/// Finds the item of this type that holds this exact target and restarts its clock; if none
	/// matches, it only logs.
	/// </summary>
	private void RenewBonus(SBBonusType bonusType, SBBonusLogicApplyable gameplayObject) {
		foreach (SBBonusLogicItem gameAreaBonusItem in BonusItems) {
			if (gameAreaBonusItem.BonusType == bonusType && gameAreaBonusItem.GameplayObjects != null) {
				foreach (SBBonusLogicApplyable bonusApplyableGameplayObj in gameAreaBonusItem.GameplayObjects) {
					// Casting to object compares references, bypassing any overloaded equality
					// operator on the target types.
					if ((object)bonusApplyableGameplayObj == (object)gameplayObject) {
						gameAreaBonusItem.RenewBonusTime();
						return;
					}
				}
			}
		}
		// shouldnt get here
		Debug.LogWarning("gameplayObject " + gameplayObject + " has bonustype + " + bonusType + " but no bonusItem appears to exist for it");
	}

	/// <summary>
	/// Any names still shown are sent out first, so only the newest name stays on screen for its
	/// 2.5 gameplay seconds.
	/// </summary>
	private void AddPresentationTextForBonus(SBBonusItemModel bonusModel) {
		if (gameAreaController.CanShowBonusNames() == false) { return; }

		RemoveAllBonusNames();

		SBBonusNamePresentationInfo bonusInfo = new SBBonusNamePresentationInfo();
		SF3DTextGameObject textGameObj = SF3DTextController.SharedInstance.New3DTextWithString(bonusModel.Name, SBUITextType.Normal, SBTextAlignment.Center, 0.56f, 1f, 20, 1f, true);
		textGameObj.SetMaterialMainColor(new Color(0.9852941f, 0.9140452f, 0.760705f, 1f)); // off-white text
		gameAreaController.CameraController.ControlHUD.AddBonusNameText(textGameObj);
		
		textGameObj.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.5f, BonusNameAnimateInDidFinish, false, SFTimeType.Menu, false); // menutime = don't slow with slow mo on item pickup 

		bonusInfo.PresentationText = textGameObj;
		bonusInfo.IsAnimatingIn = true;
		bonusInfo.EndTime = SFTime.gameplayTime + 2.5f;
		bonusNamePresentionInfos.Add(bonusInfo);
	}

	public void ShowAllActiveBonusNames() { // when game paused
		if (BonusItems.Count > 0) {
			AddPresentationTextForBonus(BonusItems[0].BonusModel); // only need to present 1 or will just cover up each other
		}
	}

	/// <summary>
	/// Names still animating in are only flagged, so they leave once their entrance callback fires;
	/// names already leaving are skipped.
	/// </summary>
	public void RemoveAllBonusNames() {		
		
		foreach (SBBonusNamePresentationInfo bonusNameInfo in bonusNamePresentionInfos) {			
			if (bonusNameInfo.IsAnimatingIn) {
				bonusNameInfo.ShouldAnimateOutRightAfterAnimateIn = true;
			}
			else {
				if (bonusNameInfo.IsAnimatingOut) {
					continue;
				}
				AnimateOutBonusNameInfo(bonusNameInfo);
			}
		}
	}
	
	/// <summary>
	/// Expired names start their exit, then every leaving entry is dropped from the list; the text
	/// object itself is destroyed later by BonusNameAnimateOutDidFinish.
	/// </summary>
	void UpdateBonusNamePresentations() {
		for (int i = 0; i < bonusNamePresentionInfos.Count; i++) {
			SBBonusNamePresentationInfo bonusNameInfo = bonusNamePresentionInfos[i];
			if (SFTime.gameplayTime >= bonusNameInfo.EndTime) {
				AnimateOutBonusNameInfo(bonusNameInfo);
			}
		}

		bonusNamePresentionInfos.RemoveAll(x => x.IsAnimatingOut);
	}

	void AnimateOutBonusNameInfo(SBBonusNamePresentationInfo bonusNameTextInfo) {
		if (bonusNameTextInfo.PresentationText != null && bonusNameTextInfo.IsAnimatingOut == false) {
			bonusNameTextInfo.IsAnimatingOut = true;
			// For example, after the level ends, a name cut off during its entrance leaves in 0.3
			// s instead of 0.5 s.
			float animTime = (haveEnded && bonusNameTextInfo.ShouldAnimateOutRightAfterAnimateIn) ? 0.3f : 0.5f;
			bonusNameTextInfo.PresentationText.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, animTime, BonusNameAnimateOutDidFinish, true, SFTimeType.Menu, false);
		}
	}

	void BonusNameAnimateInDidFinish(SF3DTextGameObject textGameObj) {

		SBBonusNamePresentationInfo bonusNameTextInfo = bonusNamePresentionInfos.Find(x => x.PresentationText == textGameObj);
		if (bonusNameTextInfo != null) {

			if (bonusNameTextInfo.IsAnimatingIn && bonusNameTextInfo.ShouldAnimateOutRightAfterAnimateIn) {
				AnimateOutBonusNameInfo(bonusNameTextInfo);
			}

			// Cleared after the check above, so a pending exit can still be detected.
			bonusNameTextInfo.IsAnimatingIn = false;
		}
		else {
			SFDebug.LogWarning("wtf? No bonusNameInfo found");
		}
	}

	void BonusNameAnimateOutDidFinish(SF3DTextGameObject textGameObj) {
		if (textGameObj != null) {
			UnityEngine.Object.Destroy(textGameObj.gameObject);
		}
	}

	public void LevelWillEnd() {
		LevelDidEnd();
	}

	public void LevelDidEnd() {
		haveEnded = true;
		EndAllBonusesImmediately(); // for example, needed for reflectionController
	}
	
	/// <summary>
	/// Ends each bonus in place without removing it from the list; they report BonusFinished, which
	/// Update acts on.
	/// </summary>
	public void EndAllBonusesImmediately() {
		RemoveAllBonusNames();
		for (int i = 0; i < BonusItems.Count; ++i) {
			SBBonusLogicItem bonusItem = BonusItems[i];
			bonusItem.BonusShouldEnd();
		}
	}

	/// <summary>
	/// Per-name state; the last flag defers an exit until the entrance animation finishes.
	/// </summary>
	class SBBonusNamePresentationInfo {
		public SF3DTextGameObject PresentationText;
		public float EndTime;
		public bool IsAnimatingIn;
		public bool IsAnimatingOut;
		public bool ShouldAnimateOutRightAfterAnimateIn;
	}
}
