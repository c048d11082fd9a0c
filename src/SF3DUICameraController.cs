/*
 * Manages UI pieces attached to a camera: a four-corner background gradient animated between
 * presets, a directional light scaled from its initial intensity, a reusable "Skip" text button,
 * and a live broadcasting indicator made of 3D text and three icons. AnimateToBackgroundGradient
 * records the current and target colors and creates an animated value. Update advances that value
 * each frame until GradientTransitionDidFinish applies the final colors.
 * ShowLiveBroadcastingIndicator builds the indicator on its first call and is meant to be called
 * every frame, because icon scale and position move by menu delta time; Update also pulses the
 * indicator's collected highlight renderers.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Vellelix.iOS;
using UnityEngine;

public class SF3DUICameraController : MonoBehaviour
{
	/// <summary>
	/// Records only the transforms reparented through AddChild, so UnparentAllChildren detaches
	/// exactly those and leaves other children of the camera alone.
	/// </summary>
	private List<Transform> addedChildTransforms = new List<Transform>();

	public SFVertexGradientColorController GradientBackground;

	public SFShareableUnityScrollView shareableScrollView;

	private Camera _camera;

	public Light uiDirectionalLight;

	/// <summary>
	/// Set in Awake so SetDirectionLightToIntensityPercentage scales from the original intensity
	/// instead of compounding on the current one.
	/// </summary>
	private float uiDirectionalLightStartIntensity;

	private Color[] startGradientColors;

	/// <summary>
	/// Reused every frame as the output buffer for the interpolated corner colors.
	/// </summary>
	private Color[] lerpGradientColors;

	private Color[] endGradientColors;

	/// <summary>
	/// True only when the target is Clear, so the gradient object is deactivated once it has fully
	/// faded out.
	/// </summary>
	private bool disableGradientOnAnimationFinished;

	/// <summary>
	/// Non-null only while a transition runs; Update advances it and GradientTransitionDidFinish
	/// sets it back to null.
	/// </summary>
	private SFAnimatedValue gradientAnimatedValue;

	private SF3DTextGameObject camUISkipButton;

	private SFUnityNoParameterMethod camUISkipButtonCallback;

	private bool liveIndicatorIsActive;

	private SF3DTextGameObject liveIndicatorText;

	private SBWeaponIconController liveRecordingIcon;

	private SBWeaponIconController microphoneIcon;

	private SBWeaponIconController camIcon;

	/// <summary>
	/// List order sets each renderer's pulse phase in UpdateLiveIndicatorEffect, where index i lags
	/// by 0.2.
	/// </summary>
	private List<MeshRenderer> liveIndicatorHighlightRenderers;

	public string onTheFlyText;

	public Camera Camera
	{
		get
		{
			if (_camera == null)
			{
				_camera = GetComponent<Camera>();
			}
			return _camera;
		}
	}

	/// <summary>
	/// Until this runs the stored start intensity is 0, and any percentage would then give the
	/// light an intensity of 0.
	/// </summary>
	private void Awake()
	{
		uiDirectionalLightStartIntensity = uiDirectionalLight.intensity;
	}

	private void Start()
	{
		SFAspectRatioType aspectRatioType = SFEngineController.AspectRatioTypeForCurrentScreen();
		if (aspectRatioType == SFAspectRatioType.Ratio4x3)
		{
			GradientBackground.transform.localScale = new Vector3(225f, 175f, 1f);
		}
		else if (aspectRatioType == SFAspectRatioType.Ratio3x2)
		{
			GradientBackground.transform.localScale = new Vector3(225f, 150f, 1f);
		}
		else if (aspectRatioType == SFAspectRatioType.Ratio16x9 && SFEngineController.AspectRatioPercentageFrom16x9TowardsiPhoneX() > 0.01f)
		{
			GradientBackground.transform.localScale = new Vector3(Mathf.LerpUnclamped(225f, 275f, SFEngineController.AspectRatioPercentageFrom16x9TowardsiPhoneX()), 150f, 1f);
		}
	}

	private void Update()
	{
		if (gradientAnimatedValue != null)
		{
			gradientAnimatedValue.Update();
		}
		UpdateLiveIndicatorEffect();
	}

	/// <summary>
	/// Within one menu second after a pause-state change, the requested value is replaced by the
	/// main-navigation FOV for the device. For example, a change at 10 s overrides a call at 10.4 s
	/// but not one at 11.2 s. Changes recorded at or before menu time 1 never trigger the override.
	/// </summary>
	public void SetFieldOfView(float newFov)
	{
		if (SFTimeController.SharedInstance.lastPauseChangedMenuTime > 1f && SFTime.menuTime - SFTimeController.SharedInstance.lastPauseChangedMenuTime < 1f)
		{
			newFov = SBGameController.FieldOfViewForCurrentDevice(SBMainGameState.MainNavigation, true);
		}
		Camera.fieldOfView = newFov;
	}

	public void AddChild(Transform childTransform)
	{
		// Assigning Transform.parent keeps the child's world position. Adding the same transform
		// twice lists it twice.
		childTransform.parent = base.transform;
		addedChildTransforms.Add(childTransform);
	}

	public Transform[] AllAddedChildren()
	{
		return addedChildTransforms.ToArray();
	}

	/// <summary>
	/// Children are moved to the scene root, and the list is cleared so later calls do not touch
	/// them again.
	/// </summary>
	public void UnparentAllChildren()
	{
		foreach (Transform addedChildTransform in addedChildTransforms)
		{
			addedChildTransform.parent = null;
		}
		addedChildTransforms.Clear();
	}

	public void SetDirectionLightToIntensityPercentage(float percentage)
	{
		// Exactly 0 disables the light; any other value re-enables it. Values outside 0..1 pass
		// straight through, so a start intensity of 2 with 1.5 gives 3.
		if (percentage == 0f)
		{
			uiDirectionalLight.enabled = false;
		}
		else if (!uiDirectionalLight.enabled)
		{
			uiDirectionalLight.enabled = true;
		}
		uiDirectionalLight.intensity = uiDirectionalLightStartIntensity * percentage;
	}

	public void AnimateToBackgroundGradient(SFBackgroundGradientType gradientType, float duration)
	{
		// Gives the gradient a fully transparent set of colors the first time it is animated.
		if (startGradientColors == null)
		{
			startGradientColors = new Color[4]
			{
				Color.clear,
				Color.clear,
				Color.clear,
				Color.clear
			};
			GradientBackground.SetGradientColors(startGradientColors);
		}
		if (lerpGradientColors == null)
		{
			lerpGradientColors = new Color[4]
			{
				Color.clear,
				Color.clear,
				Color.clear,
				Color.clear
			};
		}
		// Reads the colors currently shown, so a new transition starts from where the previous one
		// had reached. They are captured before the previous animated value is completed below.
		startGradientColors = GradientBackground.GetGradientColors();
		GradientBackground.gameObject.SetActive(true);
		if (gradientAnimatedValue != null)
		{
			gradientAnimatedValue.Complete(false);
		}
		// A Clear target leaves the gradient's z position unchanged. ForegroundPromptDark moves it
		// to z 5, and every other type moves it to z 100.
		disableGradientOnAnimationFinished = (gradientType == SFBackgroundGradientType.Clear);
		if (gradientType != SFBackgroundGradientType.Clear)
		{
			if (gradientType == SFBackgroundGradientType.ForegroundPromptDark)
			{
				GradientBackground.transform.localPosition = new Vector3(GradientBackground.transform.localPosition.x, GradientBackground.transform.localPosition.y, 5f);
			}
			else
			{
				GradientBackground.transform.localPosition = new Vector3(GradientBackground.transform.localPosition.x, GradientBackground.transform.localPosition.y, 100f);
			}
		}
		// Halves the preset alphas: Paused's strongest corner gets 1 × 0.5 = 0.5, and FlatDarkHalf
		// gets 0.25. LevelSetCompletePrompt and ForegroundPromptDark use fixed alphas that are not
		// scaled.
		float alphaScalar = 0.5f;
		if (gradientType == SFBackgroundGradientType.Clear)
		{
			endGradientColors = new Color[4]
			{
				Color.clear,
				Color.clear,
				Color.clear,
				Color.clear
			};
		}
		else if (gradientType == SFBackgroundGradientType.Paused)
		{
			endGradientColors = new Color[4]
			{
				new Color(0f, 0f, 0f, 0.18f * alphaScalar),
				new Color(0f, 0f, 0f, 0.5f * alphaScalar),
				new Color(0f, 0f, 0f, 0.18f * alphaScalar),
				new Color(0f, 0f, 0f, 1f * alphaScalar)
			};
		}
		else if (gradientType == SFBackgroundGradientType.GalaxyMapPointView)
		{
			endGradientColors = new Color[4]
			{
				new Color(0f, 0f, 0f, 0f),
				new Color(0f, 0f, 0f, 0.9f * alphaScalar),
				new Color(0f, 0f, 0f, 0.9f * alphaScalar),
				new Color(0f, 0f, 0f, 0f)
			};
		}
		else if (gradientType == SFBackgroundGradientType.GalaxyMapTutorial)
		{
			endGradientColors = new Color[4]
			{
				new Color(0f, 0f, 0f, 0.17f * alphaScalar),
				new Color(0f, 0f, 0f, 0.64f * alphaScalar),
				new Color(0f, 0f, 0f, 0.17f * alphaScalar),
				new Color(0f, 0f, 0f, 0.64f * alphaScalar)
			};
		}
		else if (gradientType == SFBackgroundGradientType.FlatDark67Percent)
		{
			endGradientColors = ColorArrayFlatBlackWithAlpha(0.67f * alphaScalar);
		}
		else if (gradientType == SFBackgroundGradientType.FlatDarkHalf)
		{
			endGradientColors = ColorArrayFlatBlackWithAlpha(0.5f * alphaScalar);
		}
		else if (gradientType == SFBackgroundGradientType.FlatDarkQuater)
		{
			endGradientColors = ColorArrayFlatBlackWithAlpha(0.24f * alphaScalar);
		}
		else if (gradientType == SFBackgroundGradientType.LevelSetCompletePrompt)
		{
			endGradientColors = new Color[4]
			{
				new Color(0f, 0f, 0f, 0.4392157f),
				new Color(0f, 0f, 0f, 0.29803923f),
				new Color(0f, 0f, 0f, 0.4392157f),
				new Color(0f, 0f, 0f, 0.29803923f)
			};
		}
		else if (gradientType == SFBackgroundGradientType.ForegroundPromptDark)
		{
			endGradientColors = new Color[4]
			{
				new Color(0f, 0f, 0f, 0.38431373f),
				new Color(0f, 0f, 0f, 0.38431373f),
				new Color(0f, 0f, 0f, 0.38431373f),
				new Color(0f, 0f, 0f, 0.38431373f)
			};
		}
		else
		{
			// An unknown type fades to transparent but leaves the gradient active, because the
			// disable flag is set only for Clear.
			SFDebug.LogWarning("Unknown gradientType, " + gradientType);
			endGradientColors = new Color[4]
			{
				Color.clear,
				Color.clear,
				Color.clear,
				Color.clear
			};
		}
		// Drives the percentage linearly from 0 to 1 over duration in real time. Each step calls
		// SetGradientTransitionToPercentage, and the end delegate applies the final state.
		gradientAnimatedValue = new SFAnimatedValueDelegated(0f, 1f, duration, SBEaseType.Linear, SFTimeType.Real, SetGradientTransitionToPercentage).AddEndDelegate(GradientTransitionDidFinish);
	}

	/// <summary>
	/// Builds four identical black corners with the given alpha.
	/// </summary>
	private Color[] ColorArrayFlatBlackWithAlpha(float alphaPercentage)
	{
		Color[] array = new Color[4];
		for (int i = 0; i < 4; i++)
		{
			array[i] = new Color(0f, 0f, 0f, alphaPercentage);
		}
		return array;
	}

	private Color[] ColorArrayClear()
	{
		return new Color[4]
		{
			Color.clear,
			Color.clear,
			Color.clear,
			Color.clear
		};
	}

	/// <summary>
	/// Interpolates each corner separately; a start alpha of 0, an end alpha of 0.25 and a
	/// percentage of 0.4 give 0.1. The loop reads four entries from each array.
	/// </summary>
	private void SetGradientTransitionToPercentage(float percentage)
	{
		for (int i = 0; i < 4; i++)
		{
			lerpGradientColors[i] = Color.Lerp(startGradientColors[i], endGradientColors[i], percentage);
		}
		GradientBackground.SetGradientColors(lerpGradientColors);
	}

	private void GradientTransitionDidFinish()
	{
		// Writes the exact target colors, so the final state does not depend on the last
		// percentage reached.
		GradientBackground.SetGradientColors(endGradientColors);
		if (disableGradientOnAnimationFinished)
		{
			GradientBackground.gameObject.SetActive(false);
		}
		gradientAnimatedValue = null;
	}

	/// <summary>
	/// The button is created once and reused; later calls only replace the callback and may replay
	/// the intro. The button is lowered when the live indicator button is showing. On Apple TV its
	/// renderers are hidden, but its tappable area is still added. With animated false, a newly
	/// created button stays visible with no intro.
	/// </summary>
	public void AddSkipButton(SFUnityNoParameterMethod callBackMethod, bool animated = true, float animationDelay = 0.3f)
	{
		if (camUISkipButton == null)
		{
			float skipButtonYOffset = ReplayKitManager.SharedInstance.IsShowingLiveIndicatorButton() ? (-0.075f) : 0f;
			camUISkipButton = SF3DTextController.SharedInstance.New3DTextWithString("Skip", SBUITextType.Tappable, SBTextAlignment.Center, 0.4f);
			// Taps are routed through TappedSkipButton, so the callback can be swapped later
			// without registering the area again.
			camUISkipButton.AddSelectableAreaWithCallback(TappedSkipButton, 2f);
			camUISkipButton.transform.transform.parent = base.transform;
			camUISkipButton.transform.localPosition = SFNavigationController.LocalPositionForRelativePosition(new Vector3(0.43f, 0.43f + skipButtonYOffset));
			camUISkipButton.transform.localRotation = Quaternion.identity;
			camUISkipButton.transform.Translate(0f, 0f, 10f);
			if (SFEngineController.DeviceIsAppleTV())
			{
				camUISkipButton.DisableAllRenderers();
			}
		}
		camUISkipButtonCallback = callBackMethod;
		if (animated)
		{
			camUISkipButton.gameObject.SetActive(false);
			StartCoroutine(co_AnimateInSkipButtonAfterDelay(animationDelay));
		}
	}

	private void TappedSkipButton(SF3DTextGameObject textGameObj)
	{
		if (camUISkipButtonCallback != null)
		{
			camUISkipButtonCallback();
		}
	}

	/// <summary>
	/// Has no effect before AddSkipButton has created the button.
	/// </summary>
	public void SetSkipButtonCallBack(SFUnityNoParameterMethod callBackMethod)
	{
		if (camUISkipButton != null)
		{
			camUISkipButtonCallback = callBackMethod;
		}
	}

	/// <summary>
	/// Plays a 0.3 s scale-out and then deactivates the button, keeping it for reuse.
	/// </summary>
	public void AnimateOutSkipButton()
	{
		if (camUISkipButton != null)
		{
			camUISkipButton.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, 0.3f, camUISkipButton.SetTextGameObjectActiveToFalse);
		}
	}

	private IEnumerator co_AnimateInSkipButtonAfterDelay(float delay)
	{
		yield return SFTimeController.WaitForSeconds(delay, true);
		if (camUISkipButton != null)
		{
			camUISkipButton.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.3f);
		}
	}

	/// <summary>
	/// The first call builds the text, three icons and a holder, all hidden. Each later call
	/// updates icon scales and positions by one frame's step.
	/// </summary>
	public void ShowLiveBroadcastingIndicator(Transform parentTransform, bool microphoneActive, bool webCamActive)
	{
		Vector3 iconScale = new Vector3(0.09f, 0.09f, 0.09f);
		float microphoneIconX = 3.194f;
		float camIconX = 2.809f;
		if (liveIndicatorText == null)
		{
			float tabletYOffset = SFEngineController.DeviceIsTablet() ? 0.913f : 0f;
			liveIndicatorHighlightRenderers = new List<MeshRenderer>();
			Color color = new Color(0.8308824f, 0.5437392f, 0.5437392f, 1f);
			Transform holderTransform = new GameObject("Live Indicator Holder").transform;
			holderTransform.AddChildGameObjectToParentAtZero(base.transform);
			liveIndicatorText = SF3DTextController.SharedInstance.New3DTextWithString("LIVE ( )", SBUITextType.Normal, SBTextAlignment.Center, 0.2625f, 1.1f, 17, 0.375f, false);
			// Letters at indices 4 and 5 are shrunk to 0.7, and their initial transform is
			// re-recorded after the change.
			liveIndicatorText.LetterGameObjects[4].transform.localScale = new Vector3(0.7f, 0.7f, 0.375f);
			liveIndicatorText.LetterGameObjects[4].ResetInitialPositionRotation();
			liveIndicatorText.LetterGameObjects[5].transform.localScale = new Vector3(0.7f, 0.7f, 0.375f);
			liveIndicatorText.LetterGameObjects[5].ResetInitialPositionRotation();
			liveIndicatorText.transform.AddChildGameObjectToParentAtZero(holderTransform);
			liveIndicatorText.transform.localPosition = new Vector3(4.197f, 2.537f + tabletYOffset, 5f);
			liveIndicatorText.transform.localScale = Vector3.one * 0.7923501f;
			liveIndicatorText.SetMaterialMainColor(color);
			liveIndicatorText.SetSelectedHighlightPercentage(1f);
			liveIndicatorText.AddSelectableAreaWithCallback(delegate
			{
				ReplayKitManager.SharedInstance.UserPressedLiveButton();
			}, 0.175f);
			liveIndicatorText.buttonTapPositionShiftIfNotOverridden = new Vector3(1.94f, 1.09f, 2.13f);
			// Every letter's highlight renderer is tinted red and collected in letter order.
			for (int i = 0; i < liveIndicatorText.LetterGameObjectsCount(); i++)
			{
				liveIndicatorText.SetHighlightLetterAtIndexToColor(i, Color.red);
				liveIndicatorHighlightRenderers.Add(liveIndicatorText.SelectedHighlightLetters[i].meshRenderer);
			}
			// Index 0 is the recording icon, 1 the microphone and 2 the camera. The camera icon's
			// tint is mixed halfway toward red.
			for (int j = 0; j < 3; j++)
			{
				SBWeaponIconController iconController = null;
				float iconX = 0f;
				if (j == 0)
				{
					iconController = (liveRecordingIcon = SBObjectCache.SharedInstance.NewLiveRecordingIcon());
					iconX = 4.697f;
				}
				else if (j == 1)
				{
					iconController = (microphoneIcon = SBObjectCache.SharedInstance.NewMicrophoneIcon());
					iconX = microphoneIconX;
				}
				else if (j == 2)
				{
					iconController = (camIcon = SBObjectCache.SharedInstance.NewVideoCameraIcon());
					iconX = camIconX;
					color = Color.Lerp(color, Color.red, 0.5f);
				}
				iconController.transform.AddChildGameObjectToParentAtZero(holderTransform);
				iconController.transform.localPosition = new Vector3(iconX, 2.564f + tabletYOffset, 5f);
				iconController.transform.localScale = iconScale;
				MeshRenderer[] highlightMeshRenderers = iconController.highlightMeshRenderers;
				foreach (MeshRenderer meshRenderer in highlightMeshRenderers)
				{
					SFUnityMaterialUtilities.SetReflectionColorOfMaterial(Color.red, meshRenderer.material);
				}
				highlightMeshRenderers = iconController.meshRenderers;
				foreach (MeshRenderer meshRenderer2 in highlightMeshRenderers)
				{
					meshRenderer2.material.color = color;
				}
				iconController.transform.localRotation = Quaternion.identity;
				if (j == 0)
				{
					// The final order is camera, microphone, letters except the last, recording
					// icon, last letter. This staggers the pulse wave across the indicator.
					liveIndicatorHighlightRenderers.Insert(liveIndicatorHighlightRenderers.Count - 1, iconController.highlightMeshRenderers[0]);
				}
				else
				{
					liveIndicatorHighlightRenderers.Insert(0, iconController.highlightMeshRenderers[0]);
				}
			}
			// Everything is built at zero under the camera and then moved to the caller's parent,
			// hidden so the intro below starts from nothing.
			holderTransform.parent = parentTransform;
			microphoneIcon.transform.localScale = Vector3.zero;
			microphoneIcon.gameObject.SetActive(false);
			camIcon.transform.localScale = Vector3.zero;
			camIcon.gameObject.SetActive(false);
			liveRecordingIcon.gameObject.SetActive(false);
			liveIndicatorText.gameObject.SetActive(false);
		}
		// The intro plays only on the change from hidden to shown, not on every per-frame call.
		if (!liveIndicatorIsActive)
		{
			liveIndicatorText.Animate(SF3DTextAnimationType.ScaleRandomRotateIn, 0.75f);
			liveRecordingIcon.transform.localScale = Vector3.zero;
			liveRecordingIcon.gameObject.SetActive(true);
			liveRecordingIcon.transform.DOScale(iconScale, 0.75f).SetUpdate(UpdateType.Normal, isIndependentUpdate: true);
			liveIndicatorIsActive = true;
		}
		// Icons grow or shrink by 5 × 0.09 per menu second, so a full change takes 0.2 s. The
		// scale is clamped to 0..0.09, and an icon is deactivated at 0.
		float microphoneScaleStep = (microphoneActive ? 5f : (-5f)) * SFTime.menuDeltaTime * iconScale.x;
		float microphoneScale = Mathf.Clamp(microphoneIcon.transform.localScale.x + microphoneScaleStep, 0f, iconScale.x);
		microphoneIcon.transform.localScale = Vector3.one * microphoneScale;
		microphoneIcon.gameObject.SetActive(microphoneScale > 0f);
		float camScaleStep = (webCamActive ? 5f : (-5f)) * SFTime.menuDeltaTime * iconScale.x;
		float camScale = Mathf.Clamp(camIcon.transform.localScale.x + camScaleStep, 0f, iconScale.x);
		camIcon.transform.localScale = Vector3.one * camScale;
		camIcon.gameObject.SetActive(camScale > 0f);
		// When the microphone is off, the camera icon eases into the microphone's slot so no gap
		// is left.
		float camIconTargetX = microphoneActive ? camIconX : microphoneIconX;
		camIcon.transform.localPosition = new Vector3(Mathf.Lerp(camIcon.transform.localPosition.x, camIconTargetX, SFTimeController.FrameRateIndependentLerpValue(0.2f, SFTimeType.Menu)), camIcon.transform.localPosition.y, camIcon.transform.localPosition.z);
	}

	/// <summary>
	/// Does nothing unless the indicator is shown. Icons that are already hidden are not animated,
	/// and the recording icon shrinks to zero but stays active.
	/// </summary>
	public void HideLiveBroadcastingIndicator()
	{
		if (liveIndicatorIsActive)
		{
			liveIndicatorText.Animate(SF3DTextAnimationType.ScaleRandomRotateOut, 0.5f, liveIndicatorText.SetTextGameObjectActiveToFalse);
			liveRecordingIcon.transform.DOScale(Vector3.zero, 0.5f).SetUpdate(UpdateType.Normal, isIndependentUpdate: true);
			if (camIcon.gameObject.activeSelf)
			{
				camIcon.transform.DOScale(Vector3.zero, 0.5f).SetUpdate(UpdateType.Normal, isIndependentUpdate: true).OnComplete(delegate
				{
					camIcon.gameObject.SetActive(false);
				});
			}
			if (microphoneIcon.gameObject.activeSelf)
			{
				microphoneIcon.transform.DOScale(Vector3.zero, 0.5f).SetUpdate(UpdateType.Normal, isIndependentUpdate: true).OnComplete(delegate
				{
					microphoneIcon.gameObject.SetActive(false);
				});
			}
			liveIndicatorIsActive = false;
		}
	}

	/// <summary>
	/// PingPong over 1.5, minus 0.5 and clamped, keeps each highlight dark for a third of each
	/// cycle of about 1.71 s and ramps it up over the rest. At a ping-pong value of 1.0 the pulse
	/// is 0.5, giving scales of 1.175 by 1.1. Null entries are skipped.
	/// </summary>
	private void UpdateLiveIndicatorEffect()
	{
		if (liveIndicatorHighlightRenderers != null)
		{
			for (int i = 0; i < liveIndicatorHighlightRenderers.Count; i++)
			{
				if (liveIndicatorHighlightRenderers[i] != null)
				{
					float pulsePercentage = Mathf.Clamp01(Mathf.PingPong(SFTime.menuTime * 1.75f - (float)i * 0.2f, 1.5f) - 0.5f);
					SFUnityMaterialUtilities.SetReflectionColorOfMaterial(new Color(1f, 0f, 0f, pulsePercentage), liveIndicatorHighlightRenderers[i].material);
					liveIndicatorHighlightRenderers[i].transform.localScale = new Vector3(Mathf.Lerp(1.05f, 1.3f, pulsePercentage), Mathf.Lerp(1.05f, 1.15f, pulsePercentage), liveIndicatorHighlightRenderers[i].transform.localScale.z);
				}
			}
		}
	}

	[ContextMenu("Create on the Fly Text")]
	public void CreateNewOnTheFlyText()
	{
	}

	[ContextMenu("Print Letter Usage Stats")]
	public void PrintLetterUsageStats()
	{
		SF3DTextController.SharedInstance.PrintLetterUsageStats();
	}
}
