/*
 * Builds and animates the boss's mesh body: a glow shell cube, a metallic under-cube, an eye with
 * an optional second eye renderer, and a ring of tetrahedron "tentacles" cloned from one authored
 * tetrahedron. SetupWithModel must run before Start, because Start and tentacle creation read the
 * boss model's colours, type and galaxy flag. After setup, Update applies either live colour
 * editing or hit flashing, then moves the tentacles in and out with a sine idle motion. The
 * morph-in, anger, blink and flash methods write to the same shared glow material and colour path,
 * so their effects overwrite one another.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Remembers a tentacle's rest position and pushes it outward along the line from the local origin
/// through that rest position. A rest position at the origin normalizes to zero, so that tentacle
/// never moves.
/// </summary>
internal class SBBossMeshTetraTentacleInfo
{
	public SBBossMeshTetraTentacleInfo(MeshFilter tetrahderonMesh)
	{
		this.tetrahedronMeshFilter = tetrahderonMesh;
		this.basePosition = tetrahderonMesh.transform.localPosition;
		this.extensionVector = this.basePosition.normalized;
	}

	public void SetExtension(float extensionValue)
	{
		this.tetrahedronMeshFilter.transform.localPosition = this.basePosition + extensionValue * this.extensionVector;
	}

	public MeshFilter tetrahedronMeshFilter;

	public Vector3 basePosition;

	private Vector3 extensionVector;
}

public class SBBossMeshVisualController : SFUnityAnimatableMonoBehavior
{
	public void SetupWithModel(SBEnemyBossModel bossModelIn)
	{
		this.bossModel = bossModelIn;
	}

	private void Start()
	{
		// The material is instanced before the tentacles are built so they can all be given this
		// one shared copy. Flash, anger and colour changes then reach the shell and every tentacle
		// together.
		this.sharedGlowMaterial = UnityEngine.Object.Instantiate<Material>(this.glowShellCube.GetComponent<Renderer>().material);
		this.glowShellCube.GetComponent<Renderer>().material = this.sharedGlowMaterial;
		this.CreateTetraTentacles();
		// Morph is set to 1 while the eye copy is made so that it duplicates the full-size
		// transform. It is set back to 0 afterwards for the intro.
		this.SetMorphAnimateIn(1f);
		if (this.eyeNoZWriteShader != null)
		{
			this.subEyeRenderer = SFUnityTransformUtilities.InstantiateAndFullyCopyTransform<Renderer>(this.EyeRenderer);
			this.subEyeRenderer.material.color = new Color(0f, 0f, 0f, 0.375f);
			this.subEyeRenderer.transform.parent = this.EyeRenderer.transform;
			this.subEyeRenderer.material.shader = this.eyeNoZWriteShader;
		}
		this.EyeRenderer.gameObject.SetActive(false);
		this.SetMorphAnimateIn(0f);
		if (this.bossModel != null)
		{
			this.meshColor = this.bossModel.BossMeshColor;
			this.SetVisualColor(this.meshColor);
			SFUnityMaterialUtilities.SetReflectionColorOfMaterial(this.bossModel.BossSecondaryColor, this.metallicUnderCube.GetComponent<MeshRenderer>().material);
			this.EyeRenderer.material.SetTexture("_AlphaCutoutTex", SBObjectCache.SharedInstance.BossSymbolTextureForBossType(this.bossModel.BossType));
			if (this.subEyeRenderer != null)
			{
				this.subEyeRenderer.material.SetTexture("_AlphaCutoutTex", SBObjectCache.SharedInstance.BossSymbolTextureForBossType(this.bossModel.BossType));
			}
		}
		else
		{
			Debug.LogWarning("Boss Model is null in mesh controller!");
		}
		this.SetAngerPercentage(0f);
	}

	private void CreateTetraTentacles()
	{
		if (this.firstTetrahedron == null)
		{
			Debug.LogWarning("firstTetrahedron null, can't");
			base.enabled = false;
		}
		else
		{
			// The mesh colours are forced into a 12-entry array, with vertices 0, 3 and 7 fully
			// transparent. The mesh is shared, so this affects every clone made from it.
			this.baseTetraScale = this.firstTetrahedron.transform.localScale;
			Mesh mesh = this.firstTetrahedron.mesh;
			Color[] colors = mesh.colors;
			if (colors == null || (colors != null && colors.Length != 12))
			{
				colors = new Color[12];
				for (int i = 0; i < colors.Length; i++)
				{
					colors[i] = Color.white;
				}
			}
			Color transparent = new Color(0f, 0f, 0f, 0f);
			colors[0] = transparent;
			colors[3] = transparent;
			colors[7] = transparent;
			mesh.colors = colors;
			List<GameObject> tempSetHolders = new List<GameObject>();
			GameObject tetraHolder = this.firstTetrahedron.transform.parent.gameObject;
			List<GameObject> tetsToMirror = new List<GameObject>();
			tetsToMirror.Add(tetraHolder);
			this.tetrahedronInfos.Add(new SBBossMeshTetraTentacleInfo(tetraHolder.GetComponentInChildren<MeshFilter>()));
			// Three copies of the holder are rotated 90°, 180° and 270° about z, which with the
			// original gives a ring of 4.
			for (int j = 1; j < 4; j++)
			{
				GameObject newTetHolder = UnityEngine.Object.Instantiate<GameObject>(tetraHolder);
				newTetHolder.transform.parent = tetraHolder.transform.parent;
				SFUnityTransformUtilities.CopyFullTransformToTargetFromSource(newTetHolder, tetraHolder, Space.Self);
				newTetHolder.transform.Rotate(0f, 0f, j * 90);
				tetsToMirror.Add(newTetHolder);
				this.tetrahedronInfos.Add(new SBBossMeshTetraTentacleInfo(newTetHolder.GetComponentInChildren<MeshFilter>()));
			}
			// Non-galaxy bosses get one mirrored set turned 180° about y, for 8 tentacles in
			// total. Galaxy bosses get sets at 180°, 135° and -135°, for 16. Each set is built
			// under a temporary holder, rotated as a group, and then reparented to the original
			// parent. Reparenting keeps each clone's world pose, so the temporary holders can be
			// destroyed afterwards.
			int numberOfMirroredSets = (!this.bossModel.IsAGalaxyBoss) ? 1 : 3;
			for (int k = 0; k < numberOfMirroredSets; k++)
			{
				GameObject mirroredSetHolder = new GameObject("Temp Second tet set");
				mirroredSetHolder.transform.parent = base.transform;
				SFUnityTransformUtilities.LocalizeTransformToZero(mirroredSetHolder);
				tempSetHolders.Add(mirroredSetHolder);
				List<GameObject> mirroredTets = new List<GameObject>();
				foreach (GameObject tetToMirror in tetsToMirror)
				{
					GameObject clone = UnityEngine.Object.Instantiate<GameObject>(tetraHolder);
					clone.transform.parent = mirroredSetHolder.transform;
					SFUnityTransformUtilities.CopyFullTransformToTargetFromSource(clone, tetToMirror, Space.Self);
					mirroredTets.Add(clone);
					this.tetrahedronInfos.Add(new SBBossMeshTetraTentacleInfo(clone.GetComponentInChildren<MeshFilter>()));
				}
				if (k == 0)
				{
					mirroredSetHolder.transform.Rotate(0f, 180f, 0f);
				}
				else if (k == 1)
				{
					mirroredSetHolder.transform.Rotate(0f, 135f, 0f);
				}
				else if (k == 2)
				{
					mirroredSetHolder.transform.Rotate(0f, -135f, 0f);
				}
				foreach (GameObject mirroredTet in mirroredTets)
				{
					mirroredTet.transform.parent = tetraHolder.transform.parent;
				}
			}
			foreach (SBBossMeshTetraTentacleInfo sbbossMeshTetraTentacleInfo in this.tetrahedronInfos)
			{
				sbbossMeshTetraTentacleInfo.tetrahedronMeshFilter.GetComponent<Renderer>().material = this.sharedGlowMaterial;
			}
			for (int l = 0; l < tempSetHolders.Count; l++)
			{
				UnityEngine.Object.Destroy(tempSetHolders[l]);
			}
		}
	}

	private void SetVisualColor(Color c)
	{
		SFUnityMaterialUtilities.SetReflectionColorOfMaterial(c, this.sharedGlowMaterial);
		SFUnityMaterialUtilities.SetReflectionColorOfMaterial(c, this.EyeRenderer.material);
		if (this.subEyeRenderer != null)
		{
			SFUnityMaterialUtilities.SetReflectionColorOfMaterial(c, this.subEyeRenderer.material);
		}
	}

	public override void Update()
	{
		base.Update();
		if (this.updateMeshColorRealtime)
		{
			this.SetVisualColor(this.meshColor);
		}
		else
		{
			this.UpdateImpactFlashing();
		}
		this.UpdateIdleAnimation(this.tetraIdleSpeedScalar);
	}

	public void FlashForDuration(float duration)
	{
		this.lastFlashDuration = duration;
		this.lastFlashTimestamp = SFTime.gameplayTime;
	}

	/// <summary>
	/// Anger suppresses flashing. A timestamp of 0 means no flash has been requested yet. The pass
	/// after the duration ends still runs once, because the previous value was positive. That gives
	/// a negative percentage, which the clamped lerps treat as 0, restoring the base colour and
	/// boost before flashing stops. With a 0.2 s flash, 0.1 s in gives 0.5.
	/// </summary>
	private void UpdateImpactFlashing()
	{
		if (this.lastAngerPercentage > 0f)
		{
			return;
		}
		if (this.lastFlashTimestamp <= 0f)
		{
			return;
		}
		float timeSinceFlash = SFTime.gameplayTime - this.lastFlashTimestamp;
		if (timeSinceFlash <= this.lastFlashDuration || this.previousFlashPercentageVal > 0f)
		{
			float flashPercentage = 1f - timeSinceFlash / this.lastFlashDuration;
			this.SetFlashPercentage(flashPercentage);
			this.previousFlashPercentageVal = flashPercentage;
		}
	}

	public void SetFlashPercentage(float percentage)
	{
		this.sharedGlowMaterial.SetFloat("_BoostScalar", Mathf.Lerp(this.bossModel.BossMeshColorBoostValueMin, this.bossModel.BossMeshColorBoostValueMax, percentage));
		// Even a full flash lerps only 85% of the way to white.
		this.SetVisualColor(Color.Lerp(this.meshColor, Color.white, percentage * 0.85f));
	}

	public void BossWillExplode()
	{
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Closes the eye from 1 to 0, and its end delegate then queues the reopening from 0 to 1, each
	/// taking blinkDuration.
	/// </summary>
	public void AnimateBlink()
	{
		this.animatedValueSet.AddAnimatedValue(new SFAnimatedValueDelegated(1f, 0f, this.blinkDuration, SBEaseType.EaseInOutQuad, new DidUpdateToValueDelegate(this.SetEyeVisible)).AddEndDelegate(new DidUpdateToEndValueDelegate(this.AnimateBlinkToOpen)));
	}

	private void AnimateBlinkToOpen()
	{
		this.animatedValueSet.AddAnimatedValue(new SFAnimatedValueDelegated(0f, 1f, this.blinkDuration, SBEaseType.EaseInOutQuad, new DidUpdateToValueDelegate(this.SetEyeVisible)));
	}

	public void SetEyeVisible(float percentage)
	{
		// The eye is hidden at 0. Vertical compress runs from 0.01 to 0.51.
		this.EyeRenderer.gameObject.SetActive(percentage > 0f);
		this.EyeRenderer.material.SetFloat("_AlphaVerticalCompress", 0.01f + percentage / 2f);
		if (this.subEyeRenderer != null)
		{
			this.subEyeRenderer.material.SetFloat("_AlphaVerticalCompress", 0.01f + percentage / 2f);
		}
	}

	public void SetupForMorphingIn()
	{
		this.SetMorphAnimateIn(0f);
		this.EyeRenderer.gameObject.SetActive(false);
	}

	public void SetInitialRevealPercentage(float percentage)
	{
	}

	public void SetMorphAnimateIn(float percentage)
	{
		this.glowShellCube.ApplyEdgeExtension(percentage, false);
		this.metallicUnderCube.ApplyEdgeExtension(-percentage, false);
		// At 0 the body is 25% of full size in x and y and 35% in z. At 1 it is full size.
		base.transform.localScale = new Vector3(0.25f * this.fullSizeScale.x, 0.25f * this.fullSizeScale.y, 0.35f * this.fullSizeScale.z) + new Vector3(0.75f * this.fullSizeScale.x, 0.75f * this.fullSizeScale.y, 0.65f * this.fullSizeScale.z) * percentage;
		float tetraScalePercentage = SFMath.PercentageClampedForEndSectionOfPercentage(percentage, 0.3333f);
		foreach (SBBossMeshTetraTentacleInfo sbbossMeshTetraTentacleInfo in this.tetrahedronInfos)
		{
			sbbossMeshTetraTentacleInfo.tetrahedronMeshFilter.transform.localScale = this.baseTetraScale * tetraScalePercentage;
		}
		// This offset pulls the tentacles in by up to 0.1 while they are still scaled down. At
		// full tentacle scale it is 0.
		this.tentraIdleBaseValueOffset = (1f - tetraScalePercentage) * -0.1f;
		this.tetraIdleSpeedScalar = SFMath.PercentageClampedForEndSectionOfPercentage(percentage, 0.75f);
	}

	private void UpdateIdleAnimation(float timeScalar)
	{
		// Accumulated phase advances 8 radians per second at a scalar of 1. Each tentacle is
		// offset a further 0.28 rad by index. Extension is offset + base + amp + sin × amp, so it
		// swings between offset + base and offset + base + 2 × amp. With the defaults that is 0.03
		// to 0.11.
		this.previousIdleTimeValue += SFTime.gameplayDeltaTime * timeScalar * 8f;
		float tentaclePhaseStep = 0.28f;
		int tentacleIndex = 0;
		foreach (SBBossMeshTetraTentacleInfo sbbossMeshTetraTentacleInfo in this.tetrahedronInfos)
		{
			sbbossMeshTetraTentacleInfo.SetExtension(this.tentraIdleBaseValueOffset + this.tetraIdleBaseValue + this.tetraIdleAmplitudeScalar + Mathf.Sin(this.previousIdleTimeValue + (tentacleIndex + 1) * tentaclePhaseStep) * this.tetraIdleAmplitudeScalar);
			tentacleIndex++;
		}
		float bumpMapOffset = this.materialOffsetSpeed * this.previousIdleTimeValue * 0.01f;
		// Only the fractional part is kept, so the bump-map offset stays between 0 and 1 as the
		// phase keeps growing.
		bumpMapOffset -= (int)bumpMapOffset;
		this.metallicUnderCube.GetComponent<Renderer>().material.SetTextureOffset("_BumpMap", new Vector2(bumpMapOffset, bumpMapOffset));
	}

	/// <summary>
	/// From no anger to full anger, the idle amplitude goes from 0.04 to 0.1, the idle speed from 1
	/// to 4, and the eye opening from 1 to 0.67. Color.clear as the anger colour means no colour
	/// shift. Storing the percentage makes any non-zero anger block impact flashing.
	/// </summary>
	public void SetAngerPercentage(float percentage)
	{
		this.tetraIdleAmplitudeScalar = SFMath.LerpUnbound(0.04f, 0.1f, percentage);
		this.tetraIdleSpeedScalar = SFMath.LerpUnbound(1f, 4f, percentage);
		this.SetEyeVisible(SFMath.LerpUnbound(1f, 0.67f, percentage));
		this.sharedGlowMaterial.SetFloat("_BoostScalar", Mathf.Lerp(this.bossModel.BossMeshColorBoostValueMin, this.bossModel.BossMeshColorBoostValueMax, percentage));
		if (this.bossModel.BossMeshAngerColor != Color.clear)
		{
			this.SetVisualColor(Color.Lerp(this.meshColor, this.bossModel.BossMeshAngerColor, percentage));
		}
		this.lastAngerPercentage = percentage;
	}

	public void SetupLayersForPreIntro()
	{
		this.SetAllMeshesToLayer(SBUnityLayers.WaterRefractingOnly);
	}

	public void SetupLayersForIntroStart()
	{
		// Stronger devices, or the distortion-plus-beautify setting, put every mesh on the
		// reflectable layer. Otherwise only the glow shell reflects and everything else goes to
		// layer 0.
		if (SBPerformanceSettings.PerformanceTierIsEqualOrGreaterThan(SBDevicePerformanceTier.iPhone6_GenOrEquiv, SBDataModelController.SharedInstance.CurrentSystemLocationIsFinalGalaxyBoss()) || SBSettingsController.GraphicsLevelSetting() == SBSettingsController.GraphicsLevelSettingType.DistortionPlusBeautify)
		{
			this.SetAllMeshesToLayer(SBUnityLayers.GeneralReflectable);
		}
		else
		{
			for (int i = 0; i < this.tetrahedronInfos.Count; i++)
			{
				this.tetrahedronInfos[i].tetrahedronMeshFilter.gameObject.layer = 0;
			}
			this.glowShellCube.gameObject.layer = (int)SBUnityLayers.GeneralReflectable;
			this.metallicUnderCube.gameObject.layer = 0;
			this.EyeRenderer.gameObject.layer = 0;
			if (this.subEyeRenderer != null)
			{
				this.subEyeRenderer.gameObject.layer = 0;
			}
		}
	}

	public void SetAllMeshesToLayer(SBUnityLayers layer)
	{
		int layerNumber = (int)layer;
		for (int i = 0; i < this.tetrahedronInfos.Count; i++)
		{
			this.tetrahedronInfos[i].tetrahedronMeshFilter.gameObject.layer = layerNumber;
		}
		this.glowShellCube.gameObject.layer = layerNumber;
		this.metallicUnderCube.gameObject.layer = layerNumber;
		this.EyeRenderer.gameObject.layer = layerNumber;
		if (this.subEyeRenderer != null)
		{
			this.subEyeRenderer.gameObject.layer = layerNumber;
		}
	}

	public SFMeshCubeModifier glowShellCube;

	public SFMeshCubeModifier metallicUnderCube;

	public Renderer EyeRenderer;

	private Renderer subEyeRenderer;

	public MeshFilter firstTetrahedron;

	private Vector3 baseTetraScale;

	public Vector3 fullSizeScale = Vector3.one;

	private Material sharedGlowMaterial;

	private List<SBBossMeshTetraTentacleInfo> tetrahedronInfos = new List<SBBossMeshTetraTentacleInfo>();

	public Shader eyeNoZWriteShader;

	public bool updateMeshColorRealtime;

	public Color meshColor = Color.white;

	private SBEnemyBossModel bossModel;

	public float tetraIdleBaseValue = 0.03f;

	public float tetraIdleAmplitudeScalar = 0.04f;

	public float tetraIdleSpeedScalar = 1f;

	public float materialOffsetSpeed = 1f;

	private float tentraIdleBaseValueOffset;

	private float lastFlashTimestamp;

	private float lastFlashDuration;

	private float previousFlashPercentageVal;

	public float blinkDuration = 0.1f;

	private float previousIdleTimeValue;

	private float lastAngerPercentage;
}
