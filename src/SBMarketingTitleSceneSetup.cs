/*
 * Stages a title shot. On Start it raises quality settings after a few frames, builds and hides a
 * curved 3D title, and sets up cameras, lights, the paddle and a logo for a wide still image
 * and/or an end-of-trailer sequence. Update holds a row of blocks at fixed hitpoints and, in
 * trailer mode, spins them. There, the first input starts a one-time logo animation: the sphere
 * pops in, the letters rotate and grow into place one after another, and a URL line with a shadow
 * flips in last.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class SBMarketingTitleSceneSetup : MonoBehaviour {

	public List<SBBlockController> blocks;
	public float[] blockHp;
	public SBPaddleController paddle;

	public bool setupForWideImage = true;
	public bool setupForEndOfTrailerAnimation = true;
	public float titleLogoScale = 2.25f;

	public Camera uiCam;
	public Camera mainCam;

	public ProFlare lensFlareStarFlare;
	public ProFlare nonLensFlareStarFlare;


	SF3DTextGameObject titleTextLabel;

	public SBBrokenSpaceLogoController titleLogo;

	public GameObject spotLightSet;

	SFPositionRotation[] letterStartPosRots;
	SFPositionRotation[] letterSidewaysPosRots;

	Color letterMainColor;
	Color letterReflectionColor;

	public SBEaseType titleAnimationLetterEase;

	public float titleAnimationLetterDelay = 0.2f;
	public float titleAnimationLetterDuration = 1f;
	public float titleAnimationPerLetterDurationIncrase = 0.1f;


	public float titleAnimationSubtitleDelay = 3;
	public float titleAnimationSubtitleDurationValue = 2;


	public float titleAnimationBlockRotationSpeed = 40;

	bool haveStartedTextAnimation;
	public float perLetterDelay = 0.1f;
	public float letterDuration = 1.0f;
	public float ballDelay = 1;
	public float ballDurationIn = 1;
	public float ballDurationBack = 0.5f;
	public float urlDelay = 0.5f;

	IEnumerator co_DelayedQualitySettingsSet() {
		yield return null;
		yield return null;
		yield return null;
		yield return null;
		QualitySettings.pixelLightCount = 8;
		QualitySettings.antiAliasing = 8;
	}

	void Start() {
		StartCoroutine(co_DelayedQualitySettingsSet());

		SF3DTextController.SharedInstance.resolutionScalar = 100;

		var textObj = SF3DTextController.SharedInstance.New3DTextWithString("Broken Space", SBUITextType.NormalMidBright, SBTextAlignment.Center,1.95f * 0.8f, 0.875f * 1.2f);
		titleTextLabel = textObj;
		if (titleTextLabel == null) {
			Debug.Log("eh?");
		}
		textObj.ApplyConcavity(15.42f, 0.0f, 48.2f);
		textObj.enabled = false;
		textObj.CloneAndSeparateMaterial();

		lensFlareStarFlare.gameObject.SetActive(false);
		nonLensFlareStarFlare.gameObject.SetActive(false);

		textObj.gameObject.SetActive(false);

		titleLogo.transform.localScale = Vector3.one * titleLogoScale;

		if (setupForWideImage) {

			lensFlareStarFlare.gameObject.SetActive(true);

			float ambLight = 0.09019608f;
			RenderSettings.ambientLight = new Color(ambLight,ambLight,ambLight,1);
			
			textObj.transform.localPosition = new Vector3(-0.17f,0.0f,0.0f);
			
			uiCam.fieldOfView = 93;
			
			// Detaching keeps the world position but frees this object from its former parent
			// before it is pushed 3 units along the main camera's forward axis.
			transform.parent = null;
			transform.position += mainCam.transform.forward * 3;
			
			paddle.SetToPaddleState(SBPaddleState.GameAreaActive);
			
			paddle.PlasmaTrailController.StopPlasmaBurn();
			
			paddle.ShieldsEmitterController.ShieldForwardLight.intensity = 2.08f;

			mainCam.GetComponent<SBMainCameraController>().WorldLightingContorller.transform.localRotation = Quaternion.Euler(310.1953f, 0, 0);
			Debug.LogWarning("Check lighting importance on paddle wing tips!");
			
			mainCam.GetComponent<SBMainCameraController>().WorldLightingContorller.WorldGameAreaLight.renderMode = LightRenderMode.ForcePixel;
			mainCam.GetComponent<SBMainCameraController>().WorldLightingContorller.WorldPaddleForwardLight.renderMode = LightRenderMode.ForcePixel;
			mainCam.GetComponent<SBMainCameraController>().WorldLightingContorller.WorldPaddleRearLight.renderMode = LightRenderMode.ForcePixel;
			
			if (!setupForEndOfTrailerAnimation) {
				uiCam.GetComponent<BeautifyEffect.Beautify>().sharpen = 0;
			}
		}
		
		// Both blocks can run. When both flags are set this one runs second, so its field of view
		// of 74 replaces the 93 set above.
		if (setupForEndOfTrailerAnimation) {
			paddle.gameObject.SetActive(false);

			uiCam.fieldOfView = 74;


			mainCam.transform.localPosition = new Vector3(-1.72f, -2.21f, -8.47f);

			titleLogo.transform.localPosition = new Vector3(0.0f,2.04f,0);

			lensFlareStarFlare.transform.localPosition = new Vector3(-353,193,500);

			// Leaves the logo letters and sphere collapsed; co_TitleLogoAnimation, started from
			// Update on first input, grows them back.
			PrepTitleLogoAnimation();
		}
	}

	/// <summary>
	/// Records each letter's resting pose and a sideways pose, then leaves the letter sideways and
	/// painted black. Each letter gets its own material copy, so later colour changes touch only
	/// that letter. The main and reflection colours kept are those of the last letter processed.
	/// This must run before DoTextAnimation, whose coroutines read these arrays.
	/// </summary>
	void SetupTextAnimationStuff(SF3DTextGameObject textGameObj) {
		letterStartPosRots = new SFPositionRotation[textGameObj.LetterGameObjectsCount()];
		letterSidewaysPosRots = new SFPositionRotation[textGameObj.LetterGameObjectsCount()];
	
		for (int i = 0; i < letterStartPosRots.Length; i++) {
			SF3DTextLetterGameObject letter = textGameObj.LetterGameObjects[i];

			letterStartPosRots[i].Position = letter.transform.localPosition;
			letterStartPosRots[i].Rotation = letter.transform.localRotation;

			letter.GetComponent<Renderer>().material = Instantiate(letter.GetComponent<Renderer>().material);
			letterMainColor = letter.GetComponent<Renderer>().material.color;
			letterReflectionColor = SFUnityMaterialUtilities.ReflectionColorOfMaterial(letter.GetComponent<Renderer>().material);
			
			textGameObj.LetterGameObjects[i].transform.LookAt(uiCam.transform);
			// LookAt followed by a 90 degree y turn leaves the letter edge-on to the UI camera,
			// the start pose for the reveal.
			textGameObj.LetterGameObjects[i].transform.Rotate(0,90,0);
			
			letterSidewaysPosRots[i].Position = letter.transform.localPosition;
			letterSidewaysPosRots[i].Rotation = letter.transform.localRotation;

			textGameObj.LetterGameObjects[i].GetComponent<Renderer>().material.color = Color.black;
			SFUnityMaterialUtilities.SetReflectionColorOfMaterial(Color.black, textGameObj.LetterGameObjects[i].GetComponent<Renderer>().material);

		}

	}


	IEnumerator DoTextAnimation(SF3DTextGameObject textGameObj) {

		yield return SFTimeController.WaitForSeconds(1);
		for (int i = 0; i < letterStartPosRots.Length; i++) {
			 
			// Letter i starts i * 0.2 s after the initial 1 s wait and runs for 1 + i * 0.1 s.
			// With the defaults, letter 3 starts at 0.6 s and lasts 1.3 s.
			StartCoroutine(AnimateInLetter(textGameObj.LetterGameObjects[i] ,i , i * titleAnimationLetterDelay, titleAnimationLetterDuration + (i * titleAnimationPerLetterDurationIncrase)));
		}
	}

	IEnumerator AnimateInLetter(SF3DTextLetterGameObject letter, int i, float delay, float fullDuration) {
		yield return SFTimeController.WaitForSeconds(delay);

		var durationLeft = fullDuration;
		// On the last pass durationLeft is below zero, so the raw percentage passes 1. The Lerp
		// calls clamp their factor, leaving the letter at its resting pose and full colour.
		while (durationLeft >= 0) { 
			durationLeft -= SFTime.gameplayDeltaTime;
			var percentage = 1 - (durationLeft / fullDuration);
			percentage = SFAnimatedValue.EasedPercentageForValueAndType(percentage, titleAnimationLetterEase);
			letter.transform.localRotation = Quaternion.Lerp(letterSidewaysPosRots[i].Rotation, letterStartPosRots[i].Rotation,  percentage );
			letter.GetComponent<Renderer>().material.color = Color.Lerp(Color.black, letterMainColor, percentage);

			SFUnityMaterialUtilities.SetReflectionColorOfMaterial(Color.Lerp(Color.black, letterReflectionColor,  percentage), letter.GetComponent<Renderer>().material);
			
			yield return SFTimeController.WaitForEndOfFrame();
			
		}
	}

	IEnumerator ShowSubtitleText() {
		yield return SFTimeController.WaitForSeconds(titleAnimationSubtitleDelay);

		SF3DTextGameObject subtitleLabel = SF3DTextController.SharedInstance.New3DTextWithString("Coming Soon", SBUITextType.NormalMidBright, SBTextAlignment.Center, 0.672f, 0.875f * 1.2f,0, 0.5f);
		subtitleLabel.SetMaterialColors(SFColorUtilities.GreyWithAlpha(0.95f, 1), Color.white);
		subtitleLabel.Animate(SF3DTextAnimationType.ScaleHorizontalFlipIn, titleAnimationSubtitleDurationValue);
		subtitleLabel.transform.localPosition = new Vector3(0, -2, 0);

		yield return SFTimeController.WaitForSeconds(0.5f);

		SF3DTextGameObject subtitleLabel2 = SF3DTextController.SharedInstance.New3DTextWithString("PromoTitle.example", SBUITextType.NormalMidBright, SBTextAlignment.Center, 0.48f, 0.875f * 1.2f,0, 0.5f);
		subtitleLabel2.transform.localPosition = new Vector3(0, -4, 0);
		subtitleLabel2.Animate(SF3DTextAnimationType.ScaleHorizontalFlipIn, titleAnimationSubtitleDurationValue);
	}

	void Update() {

		// Rebuilds hitpoints whenever the array is missing or its length no longer matches the
		// block list. Entries 1 and 4 get 1 and the rest get 1.5, and each block's glow emission
		// is scaled by 1.65 during the rebuild.
		if (blockHp == null || (blockHp != null && (blockHp.Length != blocks.Count))) {
			blockHp = new float[blocks.Count];
			for (int i = 0; i < blocks.Count; i++) {
				blockHp[i] = 1.5f;
				if (i == 1 || i == 4) {
					blockHp[i] = 1;
				}
				SFUnityExtensionsClass.MultiplyEmissionRateSF(blocks[i].GlowParticles,1.65f);
			}
		}

		for (int i = 0; i < blocks.Count; i++) {
			// Reassigned every frame, so the array's values win over any other change to a block's
			// hitpoints.
			blocks[i].Hitpoints = blockHp[i];

			if (setupForEndOfTrailerAnimation) {
				// Degrees per second around local y, scaled by gameplay delta time: 40 with the
				// default.
				blocks[i].transform.Rotate(0,titleAnimationBlockRotationSpeed * SFTime.gameplayDeltaTime, 0);
			}
		}


		if (setupForEndOfTrailerAnimation) {
			// The flag lets this fire only once, on the first frame any input position is
			// reported.
			if (SFInputController.SharedInstance.CurrentInputPositionArray().Count > 0 && !haveStartedTextAnimation) {
				haveStartedTextAnimation = true;
				StartCoroutine(co_TitleLogoAnimation());
			}
		}
	}


	void PrepTitleLogoAnimation() {
		for (int i = 0; i < titleLogo.AllLetterGameObjects.Count; i++) {
			titleLogo.AllLetterGameObjects[i].transform.localRotation = Quaternion.Euler(0,90,0);
			titleLogo.AllLetterGameObjects[i].transform.localScale = new Vector3(0,0,0);
		}

		// The sphere is collapsed through its parent, the same transform co_AnimateSphereOfLogo
		// scales back up.
		titleLogo.sphere.transform.parent.localScale = Vector3.zero;
	}



	/// <summary>
	/// Timeline from first input: the sphere coroutine starts at once, and letters begin 0.5 s
	/// later, one every perLetterDelay. The URL coroutine starts after the last wait. With 12
	/// letters and the defaults, it starts at 0.5 + 12 * 0.1 = 1.7 s and the text appears after
	/// urlDelay, at 2.2 s.
	/// </summary>
	IEnumerator co_TitleLogoAnimation() {

		StartCoroutine(co_AnimateSphereOfLogo());
		yield return SFTimeController.WaitForSeconds(0.5f);

		for (int i = 0; i < titleLogo.AllLetterGameObjects.Count; i++) {
			var letterTransform = titleLogo.AllLetterGameObjects[i].transform;
			AnimateInLetterTransform(letterTransform);

			yield return SFTimeController.WaitForSeconds(perLetterDelay);
		}

		StartCoroutine(co_AnimateInURL());
	}

	IEnumerator co_AnimateSphereOfLogo() {
		yield return SFTimeController.WaitForSeconds(ballDelay);

		var ballTransform = titleLogo.sphere.transform.parent;
		// Overshoots to 1.2 over ballDurationIn; the second tween then settles the sphere back to
		// 1, giving a pop.
		DOTween.To (() => ballTransform.localScale, x => ballTransform.localScale = x, Vector3.one * 1.2f, ballDurationIn);
		yield return SFTimeController.WaitForSeconds(ballDurationIn);
		DOTween.To (() => ballTransform.localScale, x => ballTransform.localScale = x, Vector3.one , ballDurationBack);


	}

	void AnimateInLetterTransform(Transform letterTransform) {
		// The two tweens undo PrepTitleLogoAnimation, turning the 90 degree y rotation back to
		// zero and growing scale from zero to one.
		DOTween.To (() => letterTransform.localEulerAngles, x => letterTransform.localEulerAngles = x, Vector3.zero, letterDuration).SetEase (Ease.OutCubic);
		DOTween.To (() => letterTransform.localScale, x => letterTransform.localScale = x, Vector3.one, letterDuration).SetEase(Ease.OutCubic);
	}

	IEnumerator co_AnimateInURL() {

		yield return SFTimeController.WaitForSeconds(urlDelay);

		SF3DTextGameObject subtitleLabel2 = SF3DTextController.SharedInstance.New3DTextWithString("www.PromoTitle.example", SBUITextType.NormalMidBright, SBTextAlignment.Center, 0.5664f, 0.875f * 1.2f,0, 0.5f);
		subtitleLabel2.ApplyConcavity(-9.85f,0 ,-81.6f);
		// With no parent, the local position set next is a world position.
		subtitleLabel2.transform.parent = null;
		subtitleLabel2.transform.localPosition = new Vector3(0, -3.11f, 0);


		SF3DTextGameObject subtitleLabel2Shadow = subtitleLabel2.CreateNewShadowBackgroundTextGameObject();
		// The shadow sits 0.092 further along z than the label and animates with the same
		// duration, so both flip in together.
		subtitleLabel2Shadow.transform.localPosition = subtitleLabel2.transform.localPosition + new Vector3(0, 0, 0.092f);

		subtitleLabel2.Animate(SF3DTextAnimationType.ScaleHorizontalFlipIn, titleAnimationSubtitleDurationValue);
		subtitleLabel2Shadow.Animate(SF3DTextAnimationType.ScaleHorizontalFlipIn, titleAnimationSubtitleDurationValue);


	}

} 
