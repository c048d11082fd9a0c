using System;
using System.Collections.Generic;
using UnityEngine;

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
		this.sharedGlowMaterial = UnityEngine.Object.Instantiate<Material>(this.glowShellCube.GetComponent<Renderer>().material);
		this.glowShellCube.GetComponent<Renderer>().material = this.sharedGlowMaterial;
		this.CreateTetraTentacles();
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
			Color color = new Color(0f, 0f, 0f, 0f);
			colors[0] = color;
			colors[3] = color;
			colors[7] = color;
			mesh.colors = colors;
			List<GameObject> list = new List<GameObject>();
			GameObject gameObject = this.firstTetrahedron.transform.parent.gameObject;
			List<GameObject> list2 = new List<GameObject>();
			list2.Add(gameObject);
			this.tetrahedronInfos.Add(new SBBossMeshTetraTentacleInfo(gameObject.GetComponentInChildren<MeshFilter>()));
			for (int j = 1; j < 4; j++)
			{
				GameObject gameObject2 = UnityEngine.Object.Instantiate<GameObject>(gameObject);
				gameObject2.transform.parent = gameObject.transform.parent;
				SFUnityTransformUtilities.CopyFullTransformToTargetFromSource(gameObject2, gameObject, Space.Self);
				gameObject2.transform.Rotate(0f, 0f, (float)(j * 90));
				list2.Add(gameObject2);
				this.tetrahedronInfos.Add(new SBBossMeshTetraTentacleInfo(gameObject2.GetComponentInChildren<MeshFilter>()));
			}
			int num = (!this.bossModel.IsAGalaxyBoss) ? 1 : 3;
			for (int k = 0; k < num; k++)
			{
				GameObject gameObject3 = new GameObject("Temp Second tet set");
				gameObject3.transform.parent = base.transform;
				SFUnityTransformUtilities.LocalizeTransformToZero(gameObject3);
				list.Add(gameObject3);
				List<GameObject> list3 = new List<GameObject>();
				foreach (GameObject gameObject4 in list2)
				{
					GameObject gameObject5 = UnityEngine.Object.Instantiate<GameObject>(gameObject);
					gameObject5.transform.parent = gameObject3.transform;
					SFUnityTransformUtilities.CopyFullTransformToTargetFromSource(gameObject5, gameObject4, Space.Self);
					list3.Add(gameObject5);
					this.tetrahedronInfos.Add(new SBBossMeshTetraTentacleInfo(gameObject5.GetComponentInChildren<MeshFilter>()));
				}
				if (k == 0)
				{
					gameObject3.transform.Rotate(0f, 180f, 0f);
				}
				else if (k == 1)
				{
					gameObject3.transform.Rotate(0f, 135f, 0f);
				}
				else if (k == 2)
				{
					gameObject3.transform.Rotate(0f, -135f, 0f);
				}
				foreach (GameObject gameObject6 in list3)
				{
					gameObject6.transform.parent = gameObject.transform.parent;
				}
			}
			foreach (SBBossMeshTetraTentacleInfo sbbossMeshTetraTentacleInfo in this.tetrahedronInfos)
			{
				sbbossMeshTetraTentacleInfo.tetrahedronMeshFilter.GetComponent<Renderer>().material = this.sharedGlowMaterial;
			}
			for (int l = 0; l < list.Count; l++)
			{
				UnityEngine.Object.Destroy(list[l]);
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
		float num = SFTime.gameplayTime - this.lastFlashTimestamp;
		if (num <= this.lastFlashDuration || this.previousFlashPercentageVal > 0f)
		{
			float num2 = 1f - num / this.lastFlashDuration;
			this.SetFlashPercentage(num2);
			this.previousFlashPercentageVal = num2;
		}
	}

	public void SetFlashPercentage(float percentage)
	{
		this.sharedGlowMaterial.SetFloat("_BoostScalar", Mathf.Lerp(this.bossModel.BossMeshColorBoostValueMin, this.bossModel.BossMeshColorBoostValueMax, percentage));
		this.SetVisualColor(Color.Lerp(this.meshColor, Color.white, percentage * 0.85f));
	}

	public void BossWillExplode()
	{
		base.gameObject.SetActive(false);
	}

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
		base.transform.localScale = new Vector3(0.25f * this.fullSizeScale.x, 0.25f * this.fullSizeScale.y, 0.35f * this.fullSizeScale.z) + new Vector3(0.75f * this.fullSizeScale.x, 0.75f * this.fullSizeScale.y, 0.65f * this.fullSizeScale.z) * percentage;
		float num = SFMath.PercentageClampedForEndSectionOfPercentage(percentage, 0.3333f);
		foreach (SBBossMeshTetraTentacleInfo sbbossMeshTetraTentacleInfo in this.tetrahedronInfos)
		{
			sbbossMeshTetraTentacleInfo.tetrahedronMeshFilter.transform.localScale = this.baseTetraScale * num;
		}
		this.tentraIdleBaseValueOffset = (1f - num) * -0.1f;
		this.tetraIdleSpeedScalar = SFMath.PercentageClampedForEndSectionOfPercentage(percentage, 0.75f);
	}

	private void UpdateIdleAnimation(float timeScalar)
	{
		this.previousIdleTimeValue += SFTime.gameplayDeltaTime * timeScalar * 8f;
		float num = this.previousIdleTimeValue;
		float num2 = 0.28f;
		int num3 = 0;
		foreach (SBBossMeshTetraTentacleInfo sbbossMeshTetraTentacleInfo in this.tetrahedronInfos)
		{
			sbbossMeshTetraTentacleInfo.SetExtension(this.tentraIdleBaseValueOffset + this.tetraIdleBaseValue + this.tetraIdleAmplitudeScalar + Mathf.Sin(num + (float)(num3 + 1) * num2) * this.tetraIdleAmplitudeScalar);
			num3++;
		}
		float num4 = this.materialOffsetSpeed * num * 0.01f;
		num4 -= (float)((int)num4);
		this.metallicUnderCube.GetComponent<Renderer>().material.SetTextureOffset("_BumpMap", new Vector2(num4, num4));
	}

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
			this.glowShellCube.gameObject.layer = 19;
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
		int layer2 = (int)layer;
		for (int i = 0; i < this.tetrahedronInfos.Count; i++)
		{
			this.tetrahedronInfos[i].tetrahedronMeshFilter.gameObject.layer = layer2;
		}
		this.glowShellCube.gameObject.layer = layer2;
		this.metallicUnderCube.gameObject.layer = layer2;
		this.EyeRenderer.gameObject.layer = layer2;
		if (this.subEyeRenderer != null)
		{
			this.subEyeRenderer.gameObject.layer = layer2;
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
