/*
 * Holds per-location visual settings as a Unity asset: skybox materials with optional hue,
 * brightness, contrast and saturation adjustment, two game-area colors from which most effect
 * colors are derived, and per-level path transition data. The skybox getters return a processed
 * copy when one exists, so the PerformHueSat methods must run before the getters give adjusted
 * materials. Processing builds new material and texture copies and does not change the serialized
 * source materials. Private context-menu commands let an editor user randomize, clear and print
 * the levelSpecifics entries.
 */
using System;
using UnityEngine;

/// <summary>
/// Serializable, so each level's settings appear as an editable array element on the asset.
/// </summary>
[Serializable]
public class SBGalaxyLocationLevelSpecifics
{
		public SBLevelPathTransitionType levelPathTransitionType;

		/// <summary>
		/// One bit per visual-effect path of the level's transition type; bit j set means path j is
		/// on, as PrintPathTransitionDetails shows it.
		/// </summary>
		public int levelPathVisualEffectsBitMask;
}

public class SBGalaxyLocationVisualAssetModel : ScriptableObject
{
		[SerializeField]
		private Material lowResSkyboxMaterial;

		/// <summary>
		/// Filled only by the PerformHueSat methods; while it is null, the getters fall back to the
		/// source materials.
		/// </summary>
		private Material modifiedLowResSkyboxMaterial;

		[SerializeField]
		private Material skyboxMaterial;

		private Material modifiedSkyboxMaterial;

		public Vector3 skyboxRotation;

		public SBBackgroundDistantVisualsController distantVisualsPrefab;

		/// <summary>
		/// The neutral values are 0 for hue and 0.5 for the other three sliders; at those values
		/// RequiresHueSatBrightnessAdjustment is false and no processing happens.
		/// </summary>
		[Range(0f, 1f)]
		public float skyboxHue;

		[Range(0f, 1f)]
		public float skyboxBrightness = 0.5f;

		[Range(0f, 2f)]
		public float skyboxContrast = 0.5f;

		[Range(0f, 2f)]
		public float skyboxSaturation = 0.5f;

		[SerializeField]
		public Color lighterGameAreaColor = Color.white;

		[SerializeField]
		public Color darkerGameAreaColor = Color.white;

		/// <summary>
		/// Color.clear acts as a marker that means the fog is derived from darkerGameAreaColor; see
		/// SpaceFogColor.
		/// </summary>
		[SerializeField]
		private Color spaceFogColor = Color.clear;

		[SerializeField]
		public Color meteorFlareOverrideColor = SFColorUtilities.NullColor;

		[SerializeField]
		public Color distantStarFlareOverrideColor = SFColorUtilities.NullColor;

		[SerializeField]
		public Color ballFlareColor = new Color (1f, 1f, 1f, 0.35f);

		[SerializeField]
		public Color hudUIHighlightColor = Color.clear;

		public SBGalaxyLocationLevelSpecifics[] levelSpecifics;

		/// <summary>
		/// Falls back in this order: the processed low-res copy, the raw low-res material, then
		/// SkyboxMaterial, which itself prefers the processed full-res copy.
		/// </summary>
		public Material LowResSkyboxMaterial {
				get {
						if (this.modifiedLowResSkyboxMaterial != null) {
								return this.modifiedLowResSkyboxMaterial;
						}
						if (this.lowResSkyboxMaterial != null) {
								return this.lowResSkyboxMaterial;
						}
						return this.SkyboxMaterial;
				}
		}

		public Material SkyboxMaterial {
				get {
						if (this.modifiedSkyboxMaterial != null) {
								return this.modifiedSkyboxMaterial;
						}
						return this.skyboxMaterial;
				}
		}

		/// <summary>
		/// Skips when a processed low-res copy already exists, including when full-res processing
		/// ran first and filled this slot.
		/// </summary>
		public void PerformHueSatAdjustmentOnLowResSkyboxIfNeeded ()
		{
				if (this.modifiedLowResSkyboxMaterial == null && this.lowResSkyboxMaterial != null && this.RequiresHueSatBrightnessAdjustment) {
						this.modifiedLowResSkyboxMaterial = this.NewSkyboxWithHueAdjustment (this.lowResSkyboxMaterial);
						UnityEngine.Debug.Log ("Processed low res skybox " + this.modifiedLowResSkyboxMaterial.name);
				}
		}

		/// <summary>
		/// Also points the low-res slot at the full-res result, so from then on
		/// LowResSkyboxMaterial returns the processed full-res material and any earlier low-res
		/// copy is replaced.
		/// </summary>
		public void PerformHueSatAdjustmentOnFullResSkyboxIfNeeded ()
		{
				if (this.FullResSkyboxRequiresProcessing) {
						this.modifiedSkyboxMaterial = this.NewSkyboxWithHueAdjustment (this.skyboxMaterial);
						this.modifiedLowResSkyboxMaterial = this.modifiedSkyboxMaterial;
				}
		}

		public bool FullResSkyboxRequiresProcessing {
				get {
						return this.modifiedSkyboxMaterial == null && this.skyboxMaterial != null && this.RequiresHueSatBrightnessAdjustment;
				}
		}

		private Material NewSkyboxWithHueAdjustment (Material skyboxToConvert)
		{
				// Works on a copy so the source material asset keeps its textures.
				Material workingSkyboxMaterial = UnityEngine.Object.Instantiate<Material> (skyboxToConvert);
				bool useMaterialConversionShader = false;
				if (useMaterialConversionShader) {
						SBObjectCache.SharedInstance.SetupMaterialWithHSBCSkyboxShader (workingSkyboxMaterial, this.skyboxHue, this.skyboxBrightness, this.skyboxContrast, this.skyboxSaturation);
				} else {
						// For each skybox side sampler, reads the texture from the source
						// material, builds an adjusted texture from the four slider values, and
						// assigns it to the copy under the same sampler name.
						string[] skyboxShaderTextureSideNames = SBObjectCache.SharedInstance.SkyboxShaderTextureSideNames;
						for (int i = 0; i < skyboxShaderTextureSideNames.Length; i++) {
								string samplerName = skyboxShaderTextureSideNames [i];
								Texture existingTexture = skyboxToConvert.GetTexture (samplerName);
								Texture modifiedTexture = SBObjectCache.SharedInstance.NewTextureWithHueBrightnessContrast (existingTexture, this.skyboxHue, this.skyboxBrightness, this.skyboxContrast, this.skyboxSaturation);
								workingSkyboxMaterial.SetTexture (samplerName, modifiedTexture);
						}
				}
				return workingSkyboxMaterial;
		}

		public bool RequiresHueSatBrightnessAdjustment {
				get {
						// Uses exact float comparisons, so moving any slider even slightly from
						// neutral triggers processing.
						return this.skyboxHue != 0f || this.skyboxBrightness != 0.5f || this.skyboxContrast != 0.5f || this.skyboxSaturation != 0.5f;
				}
		}

		public Color RippleColor {
				get {
						return this.lighterGameAreaColor;
				}
		}

		public Color EdgeEffectColor {
				get {
						return this.darkerGameAreaColor;
				}
		}

		public Color CollapseEffectColor {
				get {
						return this.lighterGameAreaColor;
				}
		}

		public Color PaddleLightFrontColor {
				get {
						return this.lighterGameAreaColor;
				}
		}

		public Color PaddleLightRearColor {
				get {
						return this.darkerGameAreaColor;
				}
		}

		/// <summary>
		/// Mixes 70% toward white; a black lighterGameAreaColor gives a gray of 0.7.
		/// </summary>
		public Color TextLightingColor {
				get {
						return Color.Lerp (this.lighterGameAreaColor, Color.white, 0.7f);
				}
		}

		public Color TextMaterialMainColor {
				get {
						return this.lighterGameAreaColor;
				}
		}

		public Color TextMaterialReflectionColor {
				get {
						// With the default white game-area color the lighting color is white, so
						// this gives 0.85 + 0.15 × 0.65 = 0.9475 gray.
						return Color.Lerp (new Color (0.85f, 0.85f, 0.85f, 1f), this.TextLightingColor, 0.65f);
				}
		}

		public Color TutorialTextMaterialMainColor {
				get {
						return this.TextMaterialMainColor;
				}
		}

		public Color TutorialTextMaterialReflectionColor {
				get {
						return Color.Lerp (this.lighterGameAreaColor, this.darkerGameAreaColor, 0.2f);
				}
		}

		public Color HUDUIColor {
				get {
						return this.lighterGameAreaColor;
				}
		}

		public Color HUDUIHighlightColor {
				get {
						return this.hudUIHighlightColor;
				}
		}

		public Color ScreenQuadHighlightColor {
				get {
						return Color.Lerp (this.darkerGameAreaColor, Color.white, 0.5f);
				}
		}

		public Color SpaceFogColor {
				get {
						// Example: with clear fog and a darker color of (0.2, 0.1, 0.3), the
						// result keeps that RGB and sets alpha to 0.086.
						if (this.spaceFogColor == Color.clear) {
								return SFColorUtilities.ColorWithAlpha (this.darkerGameAreaColor, 0.086f);
						}
						return this.spaceFogColor;
				}
		}

		/// <summary>
		/// Editor tool. levelSpecifics must already hold one entry per level, and the general
		/// transition list needs at least as many types as there are levels, because level i takes
		/// shuffled type i. Level 0 is skipped and keeps its transition; the visual effects are
		/// then randomized and printed.
		/// </summary>
		[ContextMenu("Randomize Path Transitions")]
		private void RandomizePathTranisitions ()
		{
				if (this.levelSpecifics == null || (this.levelSpecifics != null && this.levelSpecifics.Length == 0)) {
						Debug.LogWarning ("Pre populate levelSpecifics with required number of levels");
						return;
				}
				SBLevelPathTransitionType[] possibleTransitionTypes = SBLevelPathStaticTransitionModel.GeneralLevelTransitionTypes ();
				SFMath.ShuffleArray<SBLevelPathTransitionType> (possibleTransitionTypes);
				for (int i = 1; i < this.levelSpecifics.Length; i++) {
						this.levelSpecifics [i].levelPathTransitionType = possibleTransitionTypes [i];
				}
				this.RandomizePathVisualEffects ();
		}

		[ContextMenu("Clear Path Visual Effects")]
		private void ClearPathVisualEffects ()
		{
				// Resets every level including level 0, while the randomize commands start at
				// level 1.
				for (int i = 0; i < this.levelSpecifics.Length; i++) {
						this.levelSpecifics [i].levelPathVisualEffectsBitMask = 0;
				}
		}

		[ContextMenu("Randomize Path Visual Effects")]
		private void RandomizePathVisualEffects ()
		{
				int i;
				// OR-ing adds one random path bit per level without clearing earlier bits, so
				// repeated runs build up bits until ClearPathVisualEffects resets them.
				// Random.Range with int arguments excludes the maximum, so the index falls from 0
				// to numEffectsPaths - 1.
				for (i = 1; i < this.levelSpecifics.Length; i++) {
						SBLevelPathTransitionType transitionType = this.levelSpecifics [i].levelPathTransitionType;
						int numEffectsPaths = SBLevelPathStaticTransitionModel.NumberOfVisualEffectPathsForType (transitionType);
						this.levelSpecifics [i].levelPathVisualEffectsBitMask |= SFMath.BitMaskFor32BitIndexes (new int[] {
								UnityEngine.Random.Range (0, numEffectsPaths)
						});
				}
				this.PrintPathTransitionDetails ();
		}

		[ContextMenu("Print Path Transitions Details")]
		private void PrintPathTransitionDetails ()
		{
				// Builds one line per level, such as "2: type[ 1  0 ] length: n", with a 1 or 0
				// for each effect path, then logs the whole block once.
				string frequency = string.Empty;
				for (int i = 0; i < this.levelSpecifics.Length; i++) {
						SBLevelPathTransitionType transitionType = this.levelSpecifics [i].levelPathTransitionType;
						string toggleSet = string.Empty;
						int numEffectsPaths = SBLevelPathStaticTransitionModel.NumberOfVisualEffectPathsForType (transitionType);
						for (int j = 0; j < numEffectsPaths; j++) {
								toggleSet += (!SFMath.BitMaskIsTrueAt32BitIndex (this.levelSpecifics [i].levelPathVisualEffectsBitMask, j)) ? " 0 " : " 1 ";
						}
						frequency = string.Concat (new object[] {
								frequency,
								i,
								": ",
								transitionType,
								"[",
								toggleSet,
								"] length: ",
								SBLevelPathStaticTransitionModel.LengthOfTransitionPathForType (transitionType),
								"\n"
						});
				}
				Debug.Log (frequency);
		}
}
