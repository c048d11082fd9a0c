/*
 * Base class for per-level tutorial logic: a static factory picks a concrete subclass from the
 * tutorial model, and gameplay events arrive through public virtual hooks, most of which do
 * nothing here. Tutorial steps run as numbered phase coroutines hosted on a MonoBehaviour that is
 * added to the tutorial controller's GameObject; LevelWillBegin starts phase 0 and
 * PresentNextTutorial advances. Subclasses use protected helpers to show text, arrows, continue
 * and skip buttons, and gradient highlight quads. Quad fading, arrow tracking and ball-miss
 * prevention only take effect when their Update helpers are called every frame.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public abstract partial class SBGameAreaSpecificTutorialLogicController
{
	/// <summary>
	/// Filled through AddTutorialComponent and ticked in insertion order by
	/// UpdateTutorialComponents.
	/// </summary>
	public List<SBGameAreaTutorialComponent> subTutorialComponents = new List<SBGameAreaTutorialComponent>();

	private SBGameAreaTutorialController tutorialController;

	protected SBGameAreaSpecificTutorialMonoBehaviour specificTutorialMonoBehaviour;

	protected SBGameAreaController gameAreaController;

	/// <summary>
	/// Keeps the exact enumerator of the running phase, because StopCoroutine(IEnumerator) needs
	/// that same instance to stop it.
	/// </summary>
	private IEnumerator currentTutorialPhaseCoroutine;

	/// <summary>
	/// Set by LevelWillEndWithoutLevelTransition; only subclasses read it.
	/// </summary>
	protected bool levelEndedWithoutLevelTransition;

	/// <summary>
	/// Created lazily by the first added quad, so it stays null until then; the fading helpers
	/// check for that.
	/// </summary>
	private List<SBGradientQuadHighlightInfo> addedGradientQuadInfos;

	private SBTutorialAnimatedArrowController gameplayObjFollowArrow;

	private SBGameplayObjectController gameplayObjToFollow;

	/// <summary>
	/// Frame number of the latest BallMissPreventionSlowedBallToZero call. It starts at 0, which is
	/// why UpdateBallMissPreventionLogic ignores the first frames.
	/// </summary>
	private int frameCountForBallSlowedToZero;

	private bool haveStartedBallNearMissLogic;

	/// <summary>
	/// Text that was on screen when the miss warning replaced it; it is shown again once the
	/// near-miss window ends.
	/// </summary>
	private string textPriorToBallMissPrevent;

	private bool didPresentBallMissText;

	protected SBSiriRemoteModelController siriRemoteController;

	/// <summary>
	/// Enumerators registered for the current phase only, so that stopping the phase also stops
	/// them.
	/// </summary>
	private List<IEnumerator> currentTutorialPhaseSecondaryCoroutines = new List<IEnumerator>();

	/// <summary>
	/// Starts at -1 so that a PresentNextTutorial call before any phase starts phase 0.
	/// </summary>
	protected int currentTutorialPhaseNumber = -1;

	protected bool haveReceivedLevelBegin
	{
		get;
		private set;
	}

	/// <summary>
	/// Each instance adds its own MonoBehaviour to the tutorial controller's GameObject, and every
	/// coroutine of this class runs on it.
	/// </summary>
	public SBGameAreaSpecificTutorialLogicController(SBGameAreaTutorialController tutController, SBGameAreaController gameAreaControllerIn)
	{
		this.tutorialController = tutController;
		this.gameAreaController = gameAreaControllerIn;
		this.specificTutorialMonoBehaviour = tutController.gameObject.AddComponent<SBGameAreaSpecificTutorialMonoBehaviour>();
	}

	/// <summary>
	/// Checks the types in order and returns the first match. It returns null for completed
	/// tutorials, for Invalid, for unmatched types (which also assert) and for IntroSet when ball
	/// misses are not prevented. The three paddle V2 types map to one class with part numbers 1, 2
	/// and 0.
	/// </summary>
	public static SBGameAreaSpecificTutorialLogicController NewTutorialLogicController(SBLevelTutorialInfoModel tutorialModelIn, SBGameAreaTutorialController tutController, SBGameAreaController gameAreaControllerIn)
	{
		if (tutorialModelIn.hasBeenCompleted)
		{
			return null;
		}
		if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.PaddleIntroV2_Pt1)
		{
			return new SBGameAreaPaddleTutorialControllerV2(tutController, gameAreaControllerIn, 1, false);
		}
		if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.PaddleIntroV2_Pt2)
		{
			return new SBGameAreaPaddleTutorialControllerV2(tutController, gameAreaControllerIn, 2, true);
		}
		if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.MissileIntroV3)
		{
			return new SBGameAreaMissileTutorialControllerV3(tutController, gameAreaControllerIn);
		}
		if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.PauseOptionsIntro)
		{
			return new SBGameAreaPauseOptionsTutorialController(tutController, gameAreaControllerIn);
		}
		if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.TiltModeRecenter)
		{
			return new SBGameAreaRecenterTiltTutorialController(tutController, gameAreaControllerIn);
		}
		if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.OreMultiplierBonus)
		{
			return new SBOreBonusLeadUpTutorialController(tutController, gameAreaControllerIn);
		}
		if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.HealthIntroV3)
		{
			return new SBGameAreaHealthTutorialControllerV3(tutController, gameAreaControllerIn);
		}
		if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.WeaponEnergyMeteorIntro)
		{
			return new SBGameAreaWeaponEnergyMeteorTutorialController(tutController, gameAreaControllerIn);
		}
		if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.PaddleIntroV2)
		{
			return new SBGameAreaPaddleTutorialControllerV2(tutController, gameAreaControllerIn, 0, false);
		}
		if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.HealthIntroV2)
		{
			return new SBGameAreaHealthTutorialControllerV2(tutController, gameAreaControllerIn);
		}
		if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.BonusIntroV2)
		{
			return new SBGameAreaBonusTutorialControllerV2(tutController, gameAreaControllerIn);
		}
		if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.MissileIntroV2)
		{
			return new SBGameAreaMissileTutorialControllerV2(tutController, gameAreaControllerIn);
		}
		if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.PaddleIntro)
		{
			return new SBGameAreaPaddleTutorialController(tutController, gameAreaControllerIn);
		}
		if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.PauseIntro)
		{
			return new SBGameAreaPauseTutorialController(tutController, gameAreaControllerIn);
		}
		if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.HealthIntro)
		{
			return new SBGameAreaHealthTutorialController(tutController, gameAreaControllerIn);
		}
		if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.CannonIntro)
		{
			return new SBGameAreaCannonTutorialController(tutController, gameAreaControllerIn);
		}
		if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.MissileIntro)
		{
			return new SBGameAreaMissileTutorialController(tutController, gameAreaControllerIn);
		}
		if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.OreIntro)
		{
			return new SBGameAreaOreTutorialController(tutController, gameAreaControllerIn);
		}
		if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.BigBlockInfo)
		{
			// Information-only tutorial types share one class and differ only in the single text
			// they show.
			return new SBGameAreaGeneralInformationTutorialLogicController(tutController, gameAreaControllerIn, new string[] { "Larger blocks will take\nmore hits to destroy." });
		}
		if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.ColorIntro)
		{
			return new SBGameAreaGeneralInformationTutorialLogicController(tutController, gameAreaControllerIn, new string[] { "Color indicates how much\ndamage a block can take." });
		}
		if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.PostCannonIntro)
		{
			return new SBGameAreaGeneralInformationTutorialLogicController(tutController, gameAreaControllerIn, new string[] { "Use the cannon for\ndoing widespread damage." });
		}
		if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.PostMissileIntro)
		{
			return new SBGameAreaGeneralInformationTutorialLogicController(tutController, gameAreaControllerIn, new string[] { "Use missiles for blocks\nthat move up and down." });
		}
		if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.IntroSet)
		{
			// IntroSet gets a controller only when ball misses should be prevented; otherwise no
			// tutorial logic runs for it.
			if (tutorialModelIn.ballMissesShouldBePrevented)
			{
				return new SBGameAreaBallMissPreventionTutorialController(tutController, gameAreaControllerIn);
			}
			return null;
		}
		else
		{
			if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.UnbreakableBlockIntro)
			{
				return new SBGameAreaUnbreakableBlockFocusTutorialController(tutController, gameAreaControllerIn);
			}
			if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.BonusBlockIntro)
			{
				return new SBGameAreaBonusBlockFocusTutorialController(tutController, gameAreaControllerIn);
			}
			if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.FirstBossTutorial)
			{
				return new SBGameAreaFirstBossFocusTutorialController(tutController, gameAreaControllerIn);
			}
			if (tutorialModelIn.TutorialType == SBLevelTutorialInfoType.WeaponSwitching)
			{
				return new SBGameAreaWeaponSwitchingTutorialController(tutController, gameAreaControllerIn);
			}
			// Invalid returns null silently; any other unmatched type raises an assert first.
			if (tutorialModelIn.TutorialType != SBLevelTutorialInfoType.Invalid)
			{
				SFDebug.Assert("Unknown tutorial type in NewTutorialLogicController, " + tutorialModelIn.TutorialType);
			}
			return null;
		}
	}

	public void PresentNextTutorial()
	{
		// With the initial phase number -1 this starts phase 0; after phase 2 it starts phase 3.
		this.PresentTutorial(this.currentTutorialPhaseNumber + 1);
	}

	/// <summary>
	/// Does not stop the previous phase coroutine. The secondary list is cleared first, so
	/// afterwards it only refers to this phase's secondaries, and earlier ones can no longer be
	/// stopped through StopCurrentTutorialPhaseCoroutine.
	/// </summary>
	protected void PresentTutorial(int phaseNum)
	{
		this.currentTutorialPhaseSecondaryCoroutines.Clear();
		this.currentTutorialPhaseNumber = phaseNum;
		this.currentTutorialPhaseCoroutine = this._PresentTutorial(phaseNum);
		this.StartCoroutine(this.currentTutorialPhaseCoroutine);
	}

	/// <summary>
	/// Only records the enumerator; the caller still has to start it. Recording it lets
	/// StopCurrentTutorialPhaseCoroutine stop it along with the phase.
	/// </summary>
	protected void AddCurrentTutorialPhaseSecondaryCoroutine(IEnumerator secondaryCoroutine)
	{
		this.currentTutorialPhaseSecondaryCoroutines.Add(secondaryCoroutine);
	}

	/// <summary>
	/// The default phase waits for the end of one frame and finishes. Subclasses override this and
	/// branch on phaseNum.
	/// </summary>
	protected virtual IEnumerator _PresentTutorial(int phaseNum)
	{
		yield return SFTimeController.WaitForEndOfFrame();
	}

	public virtual void Update()
	{
		return;
	}

	public virtual void LateUpdate()
	{
		return;
	}

	/// <summary>
	/// Uses a foreach over a List, so adding a component from inside a component's Update throws
	/// InvalidOperationException.
	/// </summary>
	public void UpdateTutorialComponents()
	{
		if (this.subTutorialComponents != null)
		{
			foreach (SBGameAreaTutorialComponent current in this.subTutorialComponents)
			{
				current.Update();
			}
			return;
		}
	}

	protected T AddTutorialComponent<T>(T newTutorialComp) where T : SBGameAreaTutorialComponent
	{
		this.subTutorialComponents.Add(newTutorialComp);
		return newTutorialComp;
	}

	/// <summary>
	/// Always restarts at phase 0, whatever phase number was set before.
	/// </summary>
	public void LevelWillBegin()
	{
		this.haveReceivedLevelBegin = true;
		this.PresentTutorial(0);
	}

	public void LevelWillEndWithoutLevelTransition()
	{
		this.levelEndedWithoutLevelTransition = true;
	}

	/// <summary>
	/// When LevelEndShouldBeHalted returns true, nothing is torn down and the subclass keeps its
	/// text, buttons and arrows. Otherwise the phase is stopped, which logs a warning if no phase
	/// was ever started.
	/// </summary>
	public virtual void LevelWillEnd()
	{
		if (!this.LevelEndShouldBeHalted())
		{
			this.StopCurrentTutorialPhaseCoroutine();
			this.tutorialController.HideCurrentTutorialText();
			this.tutorialController.HideSkipButton();
			this.HideAllArrows();
		}
	}

	public virtual void PlayerPaddleDidMoveToPosition(float xPos)
	{
		return;
	}

	public virtual void PlayerDidFireCannonShot()
	{
		return;
	}

	public virtual void PlayerDidBeginChargingMissile()
	{
		return;
	}

	public virtual void PlayerDidCancelChargingMissile()
	{
		return;
	}

	public virtual void PlayerDidLaunchMissile()
	{
		return;
	}

	public virtual void PlayerMissileFullyCharged()
	{
		return;
	}

	public virtual void PlayerMissileIsReadyToCharge()
	{
		return;
	}

	public virtual void BallHitPaddle(SBBallController ballController, SBPaddleController paddleController)
	{
		return;
	}

	public virtual void BlockWasDestroyed(SBBlockController blockController)
	{
		return;
	}

	public virtual void PlayerMissedBall(SBBallController ballController)
	{
		return;
	}

	public virtual void OreWasCreated(GameObject oreGameObj)
	{
		return;
	}

	public virtual void OreWillGoToMainCollector(GameObject oreGameObj)
	{
		return;
	}

	public virtual void OreDidGoToMainCollector(GameObject oreGameObj)
	{
		return;
	}

	public virtual void PaddleCollectedCollectable(SBPaddleController paddleController, SBBlockCollectableItemController collectableItem)
	{
		return;
	}

	public virtual void WeaponEnergyMeteorWillImpactGameArea(SBMeteorVisualController newMeteor, float timeToImpact)
	{
		return;
	}

	public virtual void WeaponEnergyCollectableCreated(SBWeaponEnergyCollectableController weaponEnergyCollectableIn)
	{
		return;
	}

	public virtual void DidPressContinueButton()
	{
		return;
	}

	public virtual void DidTapTutorialText()
	{
		return;
	}

	public virtual bool LevelEndShouldBeHalted()
	{
		return false;
	}

	public virtual bool CanShowBonusNames()
	{
		return true;
	}

	public virtual bool AllowAccelerometerInput()
	{
		return true;
	}

	public virtual bool AllowMovementDuringContinueButton()
	{
		return false;
	}

	public virtual float ContinueButtonUpwardsShift()
	{
		return 0f;
	}

	public virtual bool AllowWeaponChargingAndFiring()
	{
		return true;
	}

	public virtual void PlayerSwitchedBetweenWeapons(SBWeaponType previousWeaponType, SBWeaponType newWeaponType)
	{
		return;
	}

	public virtual void BossLaunchedBall(SBBossController bossController, SBBallController ballController)
	{
		return;
	}

	/// <summary>
	/// Both points are given in camera-local space and converted into the tutorial controller's
	/// local space before the arrow is aimed. The arrow's z rotation is read before aiming and
	/// written back afterwards, so aiming changes only its x and y angles. Nothing happens, apart
	/// from a warning, when the tutorial or camera controller is missing.
	/// </summary>
	protected void SetArrowToPositionsWithinCamera(SBArrowUIController arrowController, Vector3 camPointAtPosition, Vector3 fromOffsetFromPoint)
	{
		float z = arrowController.transform.localEulerAngles.z;
		if (this.tutorialController == null)
		{
			SFDebug.LogWarning("Can't SetArrowToPositionsWithinCamera, tutorialController is null", null);
			return;
		}
		if (this.gameAreaController.CameraController == null || this.gameAreaController.CameraController.CameraController == null)
		{
			SFDebug.LogWarning("Can't SetArrowToPositionsWithinCamera, camera controller is null", null);
			return;
		}
		Vector3 pointAtPosition = SFUnityTransformUtilities.LocalPositionInTransformEqualToLocalPositionInOtherTransform(this.tutorialController.transform, camPointAtPosition, this.gameAreaController.CameraController.CameraController.transform);
		Vector3 fromPosition = SFUnityTransformUtilities.LocalPositionInTransformEqualToLocalPositionInOtherTransform(this.tutorialController.transform, camPointAtPosition + fromOffsetFromPoint, this.gameAreaController.CameraController.CameraController.transform);
		arrowController.PointAtPositionFromPosition(0.11f, pointAtPosition, fromPosition, Vector3.zero);
		arrowController.transform.localRotation = Quaternion.Euler(arrowController.transform.localEulerAngles.x, arrowController.transform.localEulerAngles.y, z);
	}

	/// <summary>
	/// Every corner color is Color.clear, so both the full and the transparent colors are clear and
	/// the quad stays invisible unless the caller replaces fullColors on the returned info.
	/// </summary>
	protected SBGameAreaSpecificTutorialLogicController.SBGradientQuadHighlightInfo AddTouchPointGradientQuad()
	{
		return this.AddGradientQuadWithInfo(Vector2.zero, Vector2.one * 1f, new Color[]
		{
			Color.clear,
			Color.clear,
			Color.clear,
			Color.clear
		}, false, true);
	}

	/// <summary>
	/// Uses one color for all four corners and a square size, as the same percentage on both axes.
	/// </summary>
	protected SBGameAreaSpecificTutorialLogicController.SBGradientQuadHighlightInfo AddTouchPointGradientQuad(Vector2 screenPercentagePosition, float screenPercentageSize, Color color)
	{
		return this.AddGradientQuadWithInfo(screenPercentagePosition, Vector2.one * screenPercentageSize, new Color[]
		{
			color,
			color,
			color,
			color
		}, false, true);
	}

	protected SBGameAreaSpecificTutorialLogicController.SBGradientQuadHighlightInfo AddGradientQuad()
	{
		return this.AddGradientQuadWithInfo(Vector2.zero, Vector2.one, new Color[]
		{
			Color.clear,
			Color.clear,
			Color.clear,
			Color.clear
		}, false, false);
	}

	protected SBGameAreaSpecificTutorialLogicController.SBGradientQuadHighlightInfo AddGradientQuad(Vector2 screenPercentagePosition, Vector2 screenPercentageSize, Color[] gradColors, bool cornerTex = false)
	{
		return this.AddGradientQuadWithInfo(screenPercentagePosition, screenPercentageSize, gradColors, cornerTex, false);
	}

	/// <summary>
	/// Can return null when any link of the camera controller chain is missing, so callers must
	/// check the result. When both texture flags are set, a warning is logged and the corner
	/// texture wins because it is checked first. The info's transparent colors are sized from
	/// gradColors, while currentColors always has four entries.
	/// </summary>
	private SBGameAreaSpecificTutorialLogicController.SBGradientQuadHighlightInfo AddGradientQuadWithInfo(Vector2 screenPercentagePosition, Vector2 screenPercentageSize, Color[] gradColors, bool cornerTex, bool touchInputTex)
	{
		if (cornerTex && touchInputTex)
		{
			Debug.LogWarning("Can't have both!!!!!!!!!!");
		}
		if (this.gameAreaController != null && this.gameAreaController.CameraController != null && this.gameAreaController.CameraController.CameraController != null)
		{
			SFVertexGradientColorController quad;
			if (cornerTex)
			{
				quad = this.gameAreaController.CameraController.CameraController.AddGradientTouchCornerAreaSubQuad(screenPercentagePosition, screenPercentageSize);
			}
			else if (touchInputTex)
			{
				quad = this.gameAreaController.CameraController.CameraController.AddGradientTouchPointSubQuad(screenPercentagePosition, screenPercentageSize);
			}
			else
			{
				quad = this.gameAreaController.CameraController.CameraController.AddGradientSubQuad(screenPercentagePosition, screenPercentageSize);
			}
			if (this.addedGradientQuadInfos == null)
			{
				this.addedGradientQuadInfos = new List<SBGameAreaSpecificTutorialLogicController.SBGradientQuadHighlightInfo>();
			}
			SBGameAreaSpecificTutorialLogicController.SBGradientQuadHighlightInfo quadInfo = new SBGameAreaSpecificTutorialLogicController.SBGradientQuadHighlightInfo(quad, gradColors);
			this.addedGradientQuadInfos.Add(quadInfo);
			return quadInfo;
		}
		Debug.LogWarning("Couldn't AddGradientQuad, null somewhere in this.gameAreaController.CameraController.CameraController");
		return null;
	}

	/// <summary>
	/// Fading quads reach progress 1 a third of a second after FadeAwayAllGradientQuads (progress =
	/// elapsed × 3; 0.2 s gives 0.6). They are then flagged and their GameObject is destroyed.
	/// Removal waits for RemoveAll after the loop, because removing inside the foreach would throw.
	/// Infos whose quad is already null are skipped and stay in the list.
	/// </summary>
	protected void UpdateGradientQuadFading()
	{
		if (this.addedGradientQuadInfos != null)
		{
			foreach (SBGameAreaSpecificTutorialLogicController.SBGradientQuadHighlightInfo current in this.addedGradientQuadInfos)
			{
				if (!(current.gradientQuad != null))
				{
					continue;
				}
				if (current.shouldFadeAway)
				{
					float fadeProgress = (SFTime.gameplayTime - current.startTime) * 3f;
					current.gradientQuad.SetGradientColorsLerped(current.fullColors, current.transparentColors, fadeProgress, current.currentColors);
					if (fadeProgress >= 1f)
					{
						current.shouldBeRemoved = true;
						UnityEngine.Object.Destroy(current.gradientQuad.gameObject);
					}

				}
				else
				{
					// Pulsing quads map the pulse value through bounds 0 and 1 - minAlpha before
					// lerping from fullColors toward transparentColors. For example, a minAlpha of
					// 0.25 gives bounds of 0 and 0.75.
					float alpha = current.AnimationValueForTime(SFTime.gameplayTime);
					float t = SFMath.ValueAtPercentageBetweenValues(alpha, 0f, 1f - current.minAlpha);
					current.gradientQuad.SetGradientColorsLerped(current.fullColors, current.transparentColors, t, current.currentColors);
				}
			}
			this.addedGradientQuadInfos.RemoveAll((SBGradientQuadHighlightInfo gradQuad) => gradQuad.shouldBeRemoved);
		}
	}

	/// <summary>
	/// Restarts each quad's timer and takes its currently shown colors as the fade's start colors,
	/// so the fade runs from what is on screen instead of jumping back to full colors.
	/// </summary>
	protected void FadeAwayAllGradientQuads()
	{
		if (this.addedGradientQuadInfos != null)
		{
			foreach (SBGameAreaSpecificTutorialLogicController.SBGradientQuadHighlightInfo current in this.addedGradientQuadInfos)
			{
				if (current.gradientQuad != null)
				{
					current.shouldFadeAway = true;
					current.startTime = SFTime.gameplayTime;
					current.fullColors = current.gradientQuad.GradientColors;
				}
			}
		}
	}

	/// <summary>
	/// The arrow's position is overwritten every frame by UpdateGameplayObjectTracking, so the
	/// positions passed here only matter until then.
	/// </summary>
	protected void BeginArrowTrackingForGameplayObject(SBGameplayObjectController gameplayObjToFollowIn)
	{
		this.gameplayObjToFollow = gameplayObjToFollowIn;
		this.gameplayObjFollowArrow = this.AddNewArrow(0.25f, new Vector3(0f, 1f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, -1f), 1f);
	}

	/// <summary>
	/// Follows the first ball. When there is no ball, the assert fails and the previous target
	/// stays, but the arrow is still created.
	/// </summary>
	protected void BeginArrowBallTracking()
	{
		if (SFDebug.Assert(this.gameAreaController.BallControllers.Count > 0, "this.gameAreaController.BallControllers.Count == 0"))
		{
			this.gameplayObjToFollow = this.gameAreaController.BallControllers[0];
		}
		this.gameplayObjFollowArrow = this.AddNewArrow(0.25f, new Vector3(0f, 1f, 0f), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, -1f), 1f);
	}

	/// <summary>
	/// An arrow whose ArrowController is gone is dropped. A live arrow is placed one unit above its
	/// target in game-area space, or parked at z -100 when there is no target.
	/// </summary>
	protected void UpdateGameplayObjectTracking()
	{
		if (this.gameplayObjFollowArrow != null)
		{
			if (this.gameplayObjFollowArrow.ArrowController == null)
			{
				this.gameplayObjFollowArrow = null;
			}
			else if (this.gameplayObjToFollow != null)
			{
				this.gameplayObjFollowArrow.ArrowController.transform.localPosition = this.gameplayObjToFollow.GameAreaPosition() + new Vector3(0f, 1f, 0f);
			}
			else
			{
				this.gameplayObjFollowArrow.ArrowController.transform.localPosition = new Vector3(0f, 0f, -100f);
			}
		}
	}

	/// <summary>
	/// Hides the arrow but keeps the reference. Because the target is cleared, the arrow is parked
	/// at z -100 on later updates until its ArrowController becomes null.
	/// </summary>
	protected void EndGameplayObjectTracking()
	{
		if (this.gameplayObjFollowArrow != null)
		{
			this.HideArrow(this.gameplayObjFollowArrow);
		}
		this.gameplayObjToFollow = null;
	}

	/// <summary>
	/// Skips the first 10 frames because frameCountForBallSlowedToZero starts at 0, and without
	/// this the four-frame window would seem active on frames 0 to 3. The window lasts 4 frames
	/// after each slowdown: a slowdown at frame 100 keeps it open for frames 100 to 103, and it
	/// closes at 104. Repeated slowdowns keep extending it.
	/// </summary>
	protected void UpdateBallMissPreventionLogic()
	{
		if (Time.frameCount < 10)
		{
			return;
		}
		// The near-miss start runs once per window because of haveStartedBallNearMissLogic; the
		// message is shown only when one is defined and no tutorial text blocks it.
		if (this.BallMissesShouldBePrevented() && !this.haveStartedBallNearMissLogic && Time.frameCount - this.frameCountForBallSlowedToZero < 4)
		{
			this.haveStartedBallNearMissLogic = true;
			if (this.PresentMessageUponNearBallMiss() && (!this.OnlyPresentBallMissMessageIfNoCurrentTutorialText() || !this.TextIsCurrentlyBeingPresented()))
			{
				this.BeginArrowBallTracking();
				this.textPriorToBallMissPrevent = this.TextCurrentlyBeingPresented();
				this.PresentTutorialText(this.BallMissWasPreventedTutorialString(), 0.9f, null);
				this.didPresentBallMissText = true;
			}

		}
		// The end condition excludes the start condition, so a window never starts and ends in the
		// same call.
		if (this.haveStartedBallNearMissLogic && Time.frameCount - this.frameCountForBallSlowedToZero >= 4)
		{
			this.haveStartedBallNearMissLogic = false;
			this.EndGameplayObjectTracking();
			if (this.didPresentBallMissText)
			{
				this.didPresentBallMissText = false;
				// Null means no text was on screen before the warning, so the text is hidden
				// instead of restored.
				if (this.textPriorToBallMissPrevent != null)
				{
					this.PresentTutorialText(this.textPriorToBallMissPrevent, 1f, null);
				}
				else
				{
					this.HideCurrentTutorialText();
				}
			}
		}
		// Runs on every call, not just inside the window, so any tracking arrow keeps following
		// its target.
		this.UpdateGameplayObjectTracking();
	}

	/// <summary>
	/// Only records the frame; UpdateBallMissPreventionLogic opens and closes the window from this
	/// value.
	/// </summary>
	public virtual void BallMissPreventionSlowedBallToZero(SBBallController ball)
	{
		this.frameCountForBallSlowedToZero = Time.frameCount;
	}

	protected virtual string BallMissWasPreventedTutorialString()
	{
		return "Don't let the sphere\nget past your ship!";
	}

	/// <summary>
	/// A subclass that returns null from BallMissWasPreventedTutorialString turns the near-miss
	/// message off.
	/// </summary>
	protected virtual bool PresentMessageUponNearBallMiss()
	{
		return this.BallMissWasPreventedTutorialString() != null;
	}

	public virtual bool BallMissesShouldBePrevented()
	{
		return false;
	}

	public virtual bool OnlyPresentBallMissMessageIfNoCurrentTutorialText()
	{
		return false;
	}

	public virtual bool ShouldForceShowTouchInputBar()
	{
		return false;
	}

	/// <summary>
	/// Coroutines run on the added MonoBehaviour, so, as usual in Unity, they stop if that
	/// component is destroyed or its GameObject is deactivated.
	/// </summary>
	protected Coroutine StartCoroutine(IEnumerator coroutine)
	{
		return this.specificTutorialMonoBehaviour.StartCoroutine(coroutine);
	}

	protected void StopAllCoroutines()
	{
		this.specificTutorialMonoBehaviour.StopAllCoroutines();
	}

	protected void StopCoroutines(Coroutine courtine)
	{
		this.specificTutorialMonoBehaviour.StopCoroutine(courtine);
	}

	/// <summary>
	/// Stops the phase by its stored enumerator, then every registered secondary of that phase. It
	/// only logs a warning if no phase has been started.
	/// </summary>
	protected void StopCurrentTutorialPhaseCoroutine()
	{
		if (this.currentTutorialPhaseCoroutine != null)
		{
			this.specificTutorialMonoBehaviour.StopCoroutine(this.currentTutorialPhaseCoroutine);
			if (this.currentTutorialPhaseSecondaryCoroutines != null)
			{
				this.currentTutorialPhaseSecondaryCoroutines.ForEach(delegate(IEnumerator x)
				{
					this.specificTutorialMonoBehaviour.StopCoroutine(x);
				});
			}
		}
		else
		{
			SFDebug.LogWarning("No current tutorial phase coroutine to stop", null);
		}
	}

	protected Coroutine WaitForRealSeconds(float time)
	{
		return this.specificTutorialMonoBehaviour.WaitForRealSeconds(time);
	}

	protected SBTutorialAnimatedArrowController AddNewArrow()
	{
		return this.tutorialController.AddNewArrow();
	}

	protected SBTutorialAnimatedArrowController AddNewArrow(float sizeScale, Vector3 localFromPosition, Vector3 localPointToPosition, Vector3 localUpVector, float spinMultiplier = 1f)
	{
		return this.tutorialController.AddNewArrow(sizeScale, localFromPosition, localPointToPosition, localUpVector, spinMultiplier);
	}

	protected virtual void HideAllArrows()
	{
		this.tutorialController.HideAllArrows();
	}

	protected virtual void HideArrow(SBTutorialAnimatedArrowController arrow)
	{
		this.tutorialController.HideArrow(arrow);
	}

	public SBPresentTutorialTextInfo PresentTutorialText(string tutorialString, float sizeScalar = 1f, GameObject focusTextGameObject = null)
	{
		return this.tutorialController.PresentTutorialText(tutorialString, sizeScalar, focusTextGameObject);
	}

	public bool TextIsCurrentlyBeingPresented()
	{
		return this.TextCurrentlyBeingPresented() != null;
	}

	protected void HideCurrentTutorialText()
	{
		this.tutorialController.HideCurrentTutorialText();
	}

	protected void ShowContinueButton()
	{
		this.ShowContinueButton(0f);
	}

	protected void ShowSkipButton(DidSelectUIText callback)
	{
		this.tutorialController.ShowSkipButton(callback);
	}

	protected void HideSkipButton()
	{
		this.tutorialController.HideSkipButton();
	}

	protected void ShowContinueButton(float delay)
	{
		this.ShowContinueButton(delay, 1f, null, null);
	}

	/// <summary>
	/// In motion leap builds no button is shown. Instead DidPressContinueButton fires automatically
	/// after 4 - delay real seconds (a delay of 1 gives 3 s), and the scale, focus object and title
	/// are ignored.
	/// </summary>
	protected void ShowContinueButton(float delay, float scale, GameObject focusTextGameObject, string alternateTitle = null)
	{
		if (SFEngineController.IsMotionLeapBuild())
		{
			SFTimeController.SharedInstance.AddTimerEventCallback(new SFUnityNoParameterMethod(this.ForcePressedContinue), this.gameAreaController, 4f - delay, SFTimeType.Real);
		}
		else
		{
			this.tutorialController.ShowContinueButton(delay, scale, focusTextGameObject, alternateTitle);
		}
	}

	private void ForcePressedContinue()
	{
		this.DidPressContinueButton();
	}

	private IEnumerator DelayedForcePressedContinue(float intendedDelaytoShowContinue)
	{
		yield return SFTimeController.WaitForSeconds(4f - intendedDelaytoShowContinue, true);
		this.DidPressContinueButton();
	}

	protected void HideContinueButton()
	{
		this.tutorialController.HideContinueButton();
	}

	protected float TimeSinceLastTutorialTextDisplayed()
	{
		return this.tutorialController.TimeSinceLastTutorialTextDisplayed();
	}

	protected SFAnimatedValue AddAnimatedValue(SFAnimatedValue animatedValue)
	{
		return this.tutorialController.AddAnimatedValueForTutorial(animatedValue);
	}

	protected Transform TutorialTransform()
	{
		return this.tutorialController.transform;
	}

	protected string TextCurrentlyBeingPresented()
	{
		return this.tutorialController.TextCurrentlyBeingPresented();
	}

	protected void MarkTutorialAsCompleted()
	{
		this.tutorialController.MarkTutorialAsCompleted();
	}

	/// <summary>
	/// The remote and its holder get separate destroy timers of 20 s and 21 s, because the holder
	/// is reparented under the tutorial transform and no longer sits below the remote. The model
	/// then scales up from 0 and turns from 66° around y back to zero. With a scalar of 2, the
	/// scale takes 0.9 s after a 0.1 s delay.
	/// </summary>
	protected void SetupSiriRemoteVisual(float animateInDurationScalar = 1f)
	{
		this.siriRemoteController = SBObjectCache.SharedInstance.NewtvOSSiriRemoteModelController();
		UnityEngine.Object.Destroy(this.siriRemoteController.gameObject, 20f);
		UnityEngine.Object.Destroy(this.siriRemoteController.remoteHolderTransform.gameObject, 21f);
		SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(this.siriRemoteController.transform, this.gameAreaController.CameraController.CameraController.transform);
		this.siriRemoteController.transform.parent = this.gameAreaController.CameraController.CameraController.transform;
		this.siriRemoteController.remoteHolderTransform.transform.parent = this.TutorialTransform();
		this.siriRemoteController.remoteHolderTransform.transform.localPosition = new Vector3(0f, 0.833f, -2.9f);
		this.siriRemoteController.remoteHolderTransform.transform.localScale = Vector3.one * 0.184500843f;
		this.siriRemoteController.remoteHolderTransform.transform.localRotation = Quaternion.Euler(-114.407997f, 0f, -90f);
		SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(this.siriRemoteController.remoteModelRenderer.transform, this.siriRemoteController.remoteHolderTransform.transform);
		this.siriRemoteController.remoteModelRenderer.transform.localScale = Vector3.zero;
		this.siriRemoteController.remoteModelRenderer.transform.DOScale(1f, 0.45f * animateInDurationScalar).SetDelay(0.05f * animateInDurationScalar).SetEase(Ease.InOutSine);
		this.siriRemoteController.remoteModelRenderer.transform.localRotation = Quaternion.Euler(0f, 66f, 0f);
		this.siriRemoteController.remoteModelRenderer.transform.DOLocalRotate(Vector3.zero, 0.65f * animateInDurationScalar, RotateMode.Fast).SetDelay(0.2f * animateInDurationScalar).SetEase(Ease.InOutSine);
	}

	/// <summary>
	/// Plays the show animation in reverse and does nothing if no remote was set up. The rotation
	/// delay is 0.15 s shorter than the scale delay. The renderer is destroyed separately from the
	/// remote 2 s after the delay, because it sits under the holder and not under the remote.
	/// </summary>
	protected void HideSiriRemoteVisual(float delay)
	{
		if (this.siriRemoteController != null && this.siriRemoteController.remoteModelRenderer != null)
		{
			this.siriRemoteController.remoteModelRenderer.transform.DOScale(0f, 0.4f).SetDelay(delay).SetEase(Ease.InOutSine);
			this.siriRemoteController.remoteModelRenderer.transform.DOLocalRotate(new Vector3(0f, 66f, 0f), 0.55f, RotateMode.Fast).SetDelay(delay - 0.15f).SetEase(Ease.InOutSine);
			if (this.siriRemoteController != null)
			{
				UnityEngine.Object.Destroy(this.siriRemoteController.gameObject, delay + 2f);
			}
			if (this.siriRemoteController.remoteModelRenderer != null)
			{
				UnityEngine.Object.Destroy(this.siriRemoteController.remoteModelRenderer.gameObject, delay + 2f);
			}
		}
	}
}
