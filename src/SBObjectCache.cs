/*
 * Acts as the scene's single shared registry of prefab references, materials and textures, and
 * hands out new instances, pooled instances or shared assets on request. Awake publishes the
 * instance through SharedInstance, builds the flare lists and every object pool, then changes
 * prefabs for mobile builds. The pools park idle objects under an inactive holding transform,
 * while the flare lists park disabled flares under a separate active child. Enum-keyed lookups
 * cast the type value to an array index and either fall back to element zero or return null when
 * the slot is missing. Heavier warm-up work runs either at app launch through
 * SetupAppLaunchPooledObjects or one step per index during the warp transition, whose step count
 * WrapTransitionLoadUnits must match.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public sealed class SBObjectCache : MonoBehaviour {
    /// <summary>
    /// Set in Awake; the duplicate assertion there runs before this reference is overwritten by a
    /// second instance.
    /// </summary>
    private static SBObjectCache sharedInstance;
    public Gradient BlockColorsGradient;
    public Transform CacheByRenderMenuPrefab;
    public Transform CacheByRenderGameplayPrefab;
    [SerializeField]
    SBMainCameraController MainCameraPrefab;
    [SerializeField]
    SF3DUICameraController UICameraPrefab;
    [SerializeField]
    SBControlHUDController ControlHUDPrefab;
    [SerializeField]
    SBGameAreaController GameAreaPrefab;
    [SerializeField]
    SBBlockController BlockPrefab;
    [SerializeField]
    SBBlockBonusCubeController BonusCubePrefab;
    [SerializeField]
    SFParticleSystemSet BaseBonusCubeEmitterSetPrefab;
    [SerializeField]
    SBBlockHealthCollectableController HealthCollectablePrefab;
    [SerializeField]
    SBWeaponEnergyCollectableController WeaponEnergyCollectablePrefab;
    [SerializeField]
    SBPaddleController PaddleControllerPrefab;
    [SerializeField]
    SBCannonShotController PlayerCannonShotPrefab;
    [SerializeField]
    SBCannonShotController PlayerCannonShotFromBallPrefab;
    [SerializeField]
    SBDetonationShotController DetonationShotPrefab;
    [SerializeField]
    SBLineChargeShotController LineChargeShotPrefab;
    /// <summary>
    /// One field per missile variant; NewMissileControllerForModel chooses among them by
    /// SBMissileFireType.
    /// </summary>
    [SerializeField]
    SBMissileShotController PlayerMissilePrefab, EnemyMissilePrefab, EnemyMortarPrefab, EnemyBallFireMissilePrefab, EnemyLaserChargeMissilePrefab;
    [SerializeField]
    ProFlare BallFlarePrefab;
    /// <summary>
    /// NewIridiumOreChunk clones only the first element of this array.
    /// </summary>
    [SerializeField]
    GameObject[] IridiumOreChunks;
    [SerializeField]
    ParticleSystem IridiumOreGlowEmitter;
    [SerializeField]
    SBIridiumOreObject IridiumOreObjectWithGlow;
    [SerializeField]
    SBNeutrinoCoreController NeutrinoCoreControllerPrefab;
    [SerializeField]
    SBGravityPointAnomalyController BlackHolePrefab;
    [SerializeField]
    SBBossController BossBaseControllerPrefab;
    [SerializeField]
    SBFieldCollaspeEffectController FieldCollaspeEmitter, FieldFinalCollaspeEmitter;
    [SerializeField]
    SBDetonationExplosionEffectController DetonationExplosionEffectPrefab;
    [SerializeField]
    SFOffscreenRendererController OffscreenObjectRenderer;
    [SerializeField]
    SFBatchedQuadOverlayRenderer BatchedQuadOverlayRenderer;
    [SerializeField]
    MeshRenderer OffscreenQuadForOnScreenRendering;
    [SerializeField]
    ParticleSystem OffscreenBlockGlowParticlePrefab;
    [SerializeField]
    ParticleSystem OffscreenGameAreaEdgeReflectorParticlePrefab;
    /// <summary>
    /// Indexed by casting SBShipDamageState to int, through TextureFromArrayAtIndex.
    /// </summary>
    [SerializeField]
    Texture[] ShipTexturesByDamageState;
    /// <summary>
    /// Indexed by casting SBBonusType to int, with element 0 as the fallback for values past the
    /// end.
    /// </summary>
    [SerializeField]
    Texture[] BonusTexturesByType;
    /// <summary>
    /// Searched in order by each entry's BonusType rather than indexed, so array order only matters
    /// when two entries share a type; the first one wins.
    /// </summary>
    [SerializeField]
    SBBonusVisualEffectController[] BonusEffectControllers;
    [SerializeField]
    Material ElectroEffectMaterial;
    [SerializeField]
    Material ElectroEffectMaterialReflection;
    /// <summary>
    /// Indexed by casting SBEnemyBossType to int; element 0 doubles as the fallback symbol.
    /// </summary>
    [SerializeField]
    Texture[] BossSymbolTextureByBossType;
    [SerializeField]
    Material SkyboxBlenderMaterial, SkyboxIntroMaterial, SkyboxGalaxyMapMaterial, HueSaturationBrightnessBlitMaterial;
    [SerializeField]
    Shader HueSaturationBrightnessSkyboxShader;
    public MeshRenderer SingleDrawCallSkyboxRenderer;
    /// <summary>
    /// Indexed by casting SBSkyboxType to int; element 4 also supplies the meteor and meteor flare
    /// prefabs used by the flare list and the meteor pool.
    /// </summary>
    [SerializeField]
    SBGalaxyLocationVisualAssetModel[] GalaxyLocationVisualAssets;
    [SerializeField]
    Texture[] GalaxyImageTexturesByType;
    /// <summary>
    /// Shader property names for the six cube faces; a blended skybox sets each name from the
    /// source skybox and the same name with a 2 suffix from the target skybox.
    /// </summary>
    public string[] SkyboxShaderTextureSideNames = new string[] { "_FrontTex", "_BackTex", "_LeftTex", "_RightTex", "_UpTex", "_DownTex" };
    public SBSpaceDebrisEffectController SpaceDebris;
    [SerializeField]
    SFDetonator BallMissExplosion;
    [SerializeField]
    SBWarpSkyboxTransitionController WarpTransitionController;
    [SerializeField]
    SBWarpGalaxyMapTransitionController GalaxyMapTransitionControllerPrefab;
    [SerializeField]
    SBGalaxyMapGalaxyImageController GalaxyImageControllerPrefab;
    [SerializeField]
    SBMiniGalaxyController MiniParticleGalaxy;
    [SerializeField]
    ParticleSystem DistantStarRefractionPrefab;
    [SerializeField]
    SBArrowUIController ArrowStraightController;

    [SerializeField]
    GameObject TextBlackFadedBackground;
    [SerializeField]
    Material TextMaterialNormal, TextMaterialNormalBright, TextMaterialTappable, TextMaterialHighlightSelected;
    /// <summary>
    /// Not serialized; UIMaterialForTextType builds it once from a copy of TextMaterialNormalBright
    /// with a dimmer grey colour.
    /// </summary>
    Material TextMaterialNormalMidBright;
    [SerializeField]
    Shader TextZWriteAlwaysShader;
    [SerializeField]
    SBBrokenSpaceLogoController BrokenSpaceLogoPrefab;
    [SerializeField]
    SBNavigationMenuPromptHowToUseControls tvOSHowToUseControls;
    [SerializeField]
    SBSiriRemoteModelController tvOSRemoteModelController;
    [SerializeField]
    Material MultiplayerBallMaterial, MultiplayerShipMaterial;
    [SerializeField]
    SF3DGlassPaneButton GlassPaneButton;
    [SerializeField]
    SF3DUISlider UISliderPrefab;
    [SerializeField]
    SFMenuInputFocusController InputFocusView;
    [SerializeField]
    SF3DGlassPaneButton UpgradeLevelIndicator;
    [SerializeField]
    SFParticleSystemSet ShipUpgradeEmitterEffect;
    [SerializeField]
    SBNumericIconLabel IridiumIconLabel;
    [SerializeField]
    GameObject IridiumIcon;
    [SerializeField]
    SF3DUIInputHighlightableResponder OptionsIcon, GameCenterIcon;
    [SerializeField]
    SBNeutronCoreIconController NeutronCoreIcon, PulsarNeutronCoreIcon;
    [SerializeField]
    SBAngleArrowIconController AngleArrowIcon;
    [SerializeField]
    GameObject PadlockIcon;
    [SerializeField]
    Material UpgradesIconMaterial;
    [SerializeField]
    SBWeaponIconController MenuUIShipIcon, MenuUICannonIcon, MenuUIMissileIcon, VideoCameraIcon, LiveRecordingIcon, MicrophoneIcon;
    [SerializeField]
    SBWeaponIconController[] MenuUIIcons;

    /// <summary>
    /// Makes UIMaterialForTextHighlightSelected replace the serialized material with a copy only on
    /// its first call.
    /// </summary>
    bool haveCopiedTextMaterialHighlightSelected = false;

    /// <summary>
    /// Shared by every arrow made by NewUIArrow, so changing this material changes all those arrows
    /// at once.
    /// </summary>
    Material copiedArrowMaterial;
    /// <summary>
    /// Makes NewTextureWithHueBrightnessContrast copy the blit material only once.
    /// </summary>
    bool hueSatBrightnessMaterialHasBeenCopied = false;

    /// <summary>
    /// The single title logo instance that NewBrokenSpaceLogo returns on every call.
    /// </summary>
    SBBrokenSpaceLogoController pooledTitleLogo;
    /// <summary>
    /// Created lazily by PooledHoldingTransform as an inactive child; anything parented under it is
    /// inactive in the hierarchy.
    /// </summary>
    Transform pooledHoldingTransform;
    //the one hierarchy object for all this stuff (other than those held by LRU caches) should be fast
    Transform activeGameObjectPooledHoldingTransform;

    /// <summary>
    /// Used as stacks of disabled flares: taking removes the last element, recycling appends, and
    /// an empty list makes the caller path clone a new flare instead.
    /// </summary>
    List<ProFlare> nearbyMeteorFlaresCache;
    List<ProFlare> ballFlaresCache;

    /// <summary>
    /// Null until an instance's Awake has run.
    /// </summary>
    public static SBObjectCache SharedInstance {
        get {
            return sharedInstance;
        }
    }
    /// <summary>
    /// Changed only by GalaxyLocationVisualAssetForSkyboxType, and only when its setAsCurrent
    /// argument is true.
    /// </summary>
    public SBSkyboxType CurrentSkyboxType {
        get;
        private set;
    }

    /// <summary>
    /// Publishes SharedInstance, then builds the holding transforms, flare lists and pools, and
    /// only then applies the mobile-only prefab changes.
    /// </summary>
    void Awake() {

        SFDebug.Assert(SBObjectCache.SharedInstance == null, "duplicate SBObjectCache sharedInstance");
        sharedInstance = this;

        SetupObjectPools();
        SetupPlatformDependentRequirements();
    }

    /// <summary>
    /// Runs its body only for mobile builds. It edits the referenced prefabs themselves, so objects
    /// instantiated from them afterwards start with the heat-wave effect off; the DetonatorHeatwave
    /// lookup is null-checked because that component may be absent.
    /// </summary>
    void SetupPlatformDependentRequirements() {
        //no heat waves on Mobile builds as shaders are slow!
        if (SFEngineController.IsBuildingForMobile()) {
            Debug.LogWarning("Disabling Detonation Heat Wave for Mobile");
            BallMissExplosion.DetonatorEffect.autoCreateHeatwave = false;

            DetonatorHeatwave hw = PaddleControllerPrefab.SpaceShipDestructorPrefab.CoreExplosionDetonation.DetonatorEffect.GetComponent<DetonatorHeatwave>();
            if(hw != null) {
                hw.enabled = false;
            }
            PaddleControllerPrefab.SpaceShipDestructorPrefab.CoreExplosionDetonation.DetonatorEffect.autoCreateHeatwave = false;
        }
    }

    /// <summary>
    /// Shared helper for many factory methods: the prefab is cloned only when the assertion reports
    /// success, otherwise default(T), which is null for these Unity object types, is returned. The
    /// name only feeds the assertion message.
    /// </summary>
    T InstantiatePrefab<T>(T unityPrefabObject, string prefabName) where T : UnityEngine.Object{
        if(SFDebug.Assert(unityPrefabObject != null, "prefab is null: "+  prefabName)) {
            return UnityEngine.Object.Instantiate(unityPrefabObject);
        }
        return default(T);
    }

    /// <summary>
    /// Unlike InstantiatePrefab, this and the similar factories below assert first and then call
    /// Instantiate whatever the assertion reported.
    /// </summary>
    public SBMainCameraController NewMainCamera() {
        SFDebug.Assert(MainCameraPrefab != null, "Main Camera Prefab Null");
        return UnityEngine.Object.Instantiate(MainCameraPrefab);
    }

    public SF3DUICameraController NewUserInterfaceCamera() {
        SFDebug.Assert(UICameraPrefab != null, "Main Camera Prefab Null");
        return UnityEngine.Object.Instantiate(UICameraPrefab);
    }

    public SBControlHUDController NewControlHUD() {
        SFDebug.Assert(ControlHUDPrefab != null, "SBControlHUDController Prefab Null");
        return UnityEngine.Object.Instantiate(ControlHUDPrefab);
    }

    public SBPaddleController NewPaddleController() {
        SFDebug.Assert(PaddleControllerPrefab != null, "PaddleControllerPrefab Prefab Null");
        return UnityEngine.Object.Instantiate(PaddleControllerPrefab);
    }

    public SBBlockHealthCollectableController NewHealthCollectable() {
        SFDebug.Assert(HealthCollectablePrefab != null, "HealthCollectablePrefab Prefab Null");
        return UnityEngine.Object.Instantiate(HealthCollectablePrefab);
    }

    /// <summary>
    /// Chooses the ball-redirect prefab when the model's CreatedFromBallBlockRedirect is set,
    /// otherwise the normal player prefab, then hands the model to the new shot through
    /// SetCannonShotModel.
    /// </summary>
    public SBCannonShotController NewCannonShotControllerForModel(SBCannonFireModel cannonFireModel) {
        SFDebug.Assert(PlayerCannonShotPrefab != null, "PlayerCannonShotPrefab Prefab Null");
        SBCannonShotController cannonShot;
        if(cannonFireModel.CreatedFromBallBlockRedirect) {
            cannonShot = GameObject.Instantiate(PlayerCannonShotFromBallPrefab);
        } else {
            cannonShot = GameObject.Instantiate(PlayerCannonShotPrefab);
        }
        cannonShot.SetCannonShotModel(cannonFireModel);
        return cannonShot;
    }

    /// <summary>
    /// Dispatches on MissileType to one of five prefab factories; any other type reaches the
    /// assertion and yields null, so callers must handle a null controller.
    /// </summary>
    public SBMissileShotController NewMissileControllerForModel(SBMissileFireModel missileFireModel) {
        if(missileFireModel.MissileType == SBMissileFireType.EnemyNormal) {
            return NewEnemyMissileController();
        } else if(missileFireModel.MissileType == SBMissileFireType.EnemyMortar) {
            return NewEnemyMortarController();
        } else if(missileFireModel.MissileType == SBMissileFireType.EnemyLaser) { 
            return NewEnemyLaserChargeMissilePrefab();
        } else if(missileFireModel.MissileType == SBMissileFireType.PlayerNormal) {
            return NewPlayerMissileController();
        } else if(missileFireModel.MissileType == SBMissileFireType.EnemyBallLaunch) {
            return NewEnemyBallFireMissileController();
        }
        SFDebug.Assert("unknown missileFireModel type, "+missileFireModel.MissileType);
        return null;
    }

    SBMissileShotController NewEnemyBallFireMissileController() {
        SFDebug.Assert(EnemyBallFireMissilePrefab != null, "EnemyBallFireMissilePrefab Prefab Null");
        return UnityEngine.Object.Instantiate(EnemyBallFireMissilePrefab);
    }

    SBMissileShotController NewPlayerMissileController() {
        SFDebug.Assert(PlayerMissilePrefab != null, "PlayerMissilePrefab Prefab Null");
        return UnityEngine.Object.Instantiate(PlayerMissilePrefab);
    }

    SBMissileShotController NewEnemyMissileController() {
        SFDebug.Assert(EnemyMissilePrefab != null, "EnemyMissilePrefab Prefab Null");
        return UnityEngine.Object.Instantiate(EnemyMissilePrefab);
    }

    SBMissileShotController NewEnemyMortarController() {
        SFDebug.Assert(EnemyMortarPrefab != null, "EnemyMortarPrefab Prefab Null");
        return UnityEngine.Object.Instantiate(EnemyMortarPrefab);
    }

    SBMissileShotController NewEnemyLaserChargeMissilePrefab() {
        SFDebug.Assert(EnemyLaserChargeMissilePrefab != null, "EnemyLaserChargeMissilePrefab Prefab Null");
        return UnityEngine.Object.Instantiate(EnemyLaserChargeMissilePrefab);
    }

    public SBDetonationShotController NewDetonationShotController() {
        return InstantiatePrefab(DetonationShotPrefab, "Detonation Shot Prefab");
    }

    public SBLineChargeShotController NewLineChargeShotController() {
        return InstantiatePrefab(LineChargeShotPrefab, "Line Charge Shot Prefab");
    }

    public SBGravityPointAnomalyController NewBlackHoleController() {
        SFDebug.Assert(BlackHolePrefab != null, "BlackHolePrefab Prefab Null");
        return UnityEngine.Object.Instantiate(BlackHolePrefab);
    }

    public SBBossController NewBossControllerForModel(SBEnemyBossModel bossModel) {
        SFDebug.Assert(BossBaseControllerPrefab != null, "BossBaseControllerPrefab Prefab Null");
        return UnityEngine.Object.Instantiate(BossBaseControllerPrefab);
    }

    /// <summary>
    /// Falls back to element 0 when the enum value is past the end or its slot is empty. With three
    /// textures, a bossType casting to 5 returns element 0; with bossType 1 and slot 1 empty,
    /// element 0 is returned as well.
    /// </summary>
    public Texture BossSymbolTextureForBossType(SBEnemyBossType bossType) {
        if(BossSymbolTextureByBossType == null || BossSymbolTextureByBossType.Length == 0) {
            SFDebug.Assert("BossSymbolTextureByBossType is null");
            return null;
        }
        int bossIndex = (int)bossType;
        if(bossIndex < BossSymbolTextureByBossType.Length && BossSymbolTextureByBossType[bossIndex] != null) {
            return BossSymbolTextureByBossType[bossIndex];
        }
        return BossSymbolTextureByBossType[0];
    }

    /// <summary>
    /// Always clones the first chunk and passes the clone, not the prefab, to CenterizeMesh before
    /// returning it.
    /// </summary>
    public GameObject NewIridiumOreChunk() {
        SFDebug.Assert(IridiumOreChunks != null && IridiumOreChunks.Length > 0, "no iridium ore chunks");
        GameObject oreChunk = UnityEngine.Object.Instantiate(IridiumOreChunks[0]);
        SFUnityMeshUtilities.CenterizeMesh(oreChunk);
        return oreChunk;
    }

    public ParticleSystem NewIridiumOreGlowEmitter() {
        return InstantiatePrefab(IridiumOreGlowEmitter, "IridiumOreGlowEmitter");
    }

    public SBIridiumOreObject NewIridiumOreObjectWithGlow() {
        return InstantiatePrefab(IridiumOreObjectWithGlow, "IridiumOreObjectWithGlow");
    }

    public SBNeutrinoCoreController NewNeutrinoCoreController() {
        SFDebug.Assert(NeutrinoCoreControllerPrefab != null, "NeutrinoCoreControllerPrefab Prefab Null");
        return UnityEngine.Object.Instantiate(NeutrinoCoreControllerPrefab);
    }

    /// <summary>
    /// Takes an instance from FieldCollaspeEffectObjectPool instead of instantiating. The 2D
    /// dimensions map to X and Z with a Y scale of zero, so (4, 2) gives a localScale of (4, 0, 2).
    /// Vector3.zero means no effect point: the wind zones are left untouched, so a reused instance
    /// keeps the positions it already had, and an effect point exactly at the world origin is
    /// handled the same way. Color.clear is treated as unset and becomes white.
    /// </summary>
    public SBFieldCollaspeEffectController NewFieldCollaspeEmitter(Vector2 dimensions, SBFieldCollaspeEffectType collaspeEffectType, Color color, Vector3 effectPointPosition) {
        SFDebug.Assert(FieldCollaspeEmitter != null, "FieldCollaspeEmitter Prefab Null");
        SBFieldCollaspeEffectController controller = FieldCollaspeEffectObjectPool.NewObjectInstance();
        controller.SetupForCollaspeEffectType(collaspeEffectType);
        controller.transform.localScale = new Vector3(dimensions.x, 0.0f, dimensions.y);
        if(effectPointPosition != Vector3.zero) {
            controller.WindZoneIn.transform.position = effectPointPosition;
            controller.WindZoneOutStrong.transform.position = effectPointPosition;
        }

        if(color == Color.clear) {
            SFDebug.LogWarning("Clear color on newFieldcollsaspeEmitter");
            color = Color.white;
        }
        controller.GetComponent<ParticleSystem>().startColor = color;

        return controller;
    }

    /// <summary>
    /// Unlike NewFieldCollaspeEmitter, this clones a new instance on each call and sets no scale or
    /// wind zone positions; the same clear-to-white colour substitution applies.
    /// </summary>
    public SBFieldCollaspeEffectController NewFieldFinalCollaspeEmitter(Color color) {
        SFDebug.Assert(FieldFinalCollaspeEmitter != null, "FieldFinalCollaspeEmitter Prefab Null");
        SBFieldCollaspeEffectController controller = UnityEngine.Object.Instantiate(FieldFinalCollaspeEmitter);

        if (color == Color.clear) {
            SFDebug.LogWarning("Clear color on newFieldcollsaspeEmitter");
            color = Color.white;
        }
        controller.GetComponent<ParticleSystem>().startColor = color;

        return controller;

    }

    /// <summary>
    /// Clones the prefab and passes the radius straight to SetDetonationRadius before returning it.
    /// </summary>
    public SBDetonationExplosionEffectController NewDetonationExplosion(float visualRadius) {
        SFDebug.Assert(DetonationExplosionEffectPrefab != null, "DetonationExplosionEffectPrefab Prefab Null");
        SBDetonationExplosionEffectController controller = UnityEngine.Object.Instantiate(DetonationExplosionEffectPrefab);
        controller.SetDetonationRadius(visualRadius);
        return controller;
    }

    public SFOffscreenRendererController NewOffscreenRendererController() {
        return InstantiatePrefab(OffscreenObjectRenderer, "OffscreenRenderer");
    }

    public SFBatchedQuadOverlayRenderer NewBatchedQuadOverlayRenderer() {
        return InstantiatePrefab(BatchedQuadOverlayRenderer, "BatchedQuadOverlayRenderer");
    }

    public MeshRenderer NewOffscreenQuadForOnScreenRendering() {
        return InstantiatePrefab(OffscreenQuadForOnScreenRendering, "Offscreen Quad for On Screen");
    }

    public ParticleSystem NewOffscreenBlockGlowParticles() {
        return InstantiatePrefab(OffscreenBlockGlowParticlePrefab, "Offscreen Block Glow Particles");
    }

    public ParticleSystem NewOffscreenGameAreaEdgeReflectorParticles() {
        return InstantiatePrefab(OffscreenGameAreaEdgeReflectorParticlePrefab, "Offscreen Edge Reflector");
    }

    /// <summary>
    /// Values past the end fall back to element 0, but an in-range empty slot is returned as null,
    /// unlike the boss symbol lookup.
    /// </summary>
    public Texture TextureForBonusType(SBBonusType bonusType) {
        if(BonusTexturesByType == null || BonusTexturesByType.Length == 0) {
            SFDebug.Assert("BonusTexturesByType is null");
            return null;
        }
        int bonusIndex = (int)bonusType;
        if(bonusIndex < BonusTexturesByType.Length) {
            return BonusTexturesByType[bonusIndex];
        }
        return BonusTexturesByType[0];
    }

    /// <summary>
    /// Returns a clone of the first entry whose BonusType matches, or null when no entry matches.
    /// </summary>
    public SBBonusVisualEffectController NewBonusVisualEffectController(SBBonusType bonusType) {
        if(BonusEffectControllers == null) {
            SFDebug.Assert("BonusEffectControllers is null");
            return null;
        }
        for(int i=0; i < BonusEffectControllers.Length; i++) {
            if(BonusEffectControllers[i].BonusType == bonusType) {
                return UnityEngine.Object.Instantiate(BonusEffectControllers[i]);
            }
        }
        return null;
    }

    public SFParticleSystemSet NewBonusCubeEmitter() {
        SFDebug.Assert(BaseBonusCubeEmitterSetPrefab != null, "this.BaseBonusCubeEmitterSetPrefab null");
        return UnityEngine.Object.Instantiate(BaseBonusCubeEmitterSetPrefab);
    }

    /// <summary>
    /// Returns the serialized material itself, so any change to it is seen by every user.
    /// </summary>
    public Material MaterialForElectroEffect() {
        return ElectroEffectMaterial;
    }

    public Material MaterialForElectroEffectReflection() {
        return ElectroEffectMaterialReflection;
    }

    public SBSkyboxType SkyboxTypeForMainMenu() {
        return SBSkyboxType.MSS17;
    }

    /// <summary>
    /// Resolves the fixed main menu skybox type through the same visual asset table as
    /// SkyboxMaterialForType.
    /// </summary>
    public Material SkyboxMaterialForMainMenu() {
        return SkyboxMaterialForType(SkyboxTypeForMainMenu());
    }

    public Material SkyboxMaterialForIntro() {
        SFDebug.Assert(SkyboxIntroMaterial != null, "SkyboxIntroMaterial null");
        return SkyboxIntroMaterial;
    }

    public Material SkyboxMaterialForGalaxyMap() {
        SFDebug.Assert(SkyboxGalaxyMapMaterial != null, "SkyboxGalaxyMapMaterial null");
        return SkyboxGalaxyMapMaterial;
    }

    /// <summary>
    /// Returns an independent copy, so each caller can set blend textures without affecting other
    /// skyboxes.
    /// </summary>
    public Material NewBlendableSkybox() {
        SFDebug.Assert(SkyboxBlenderMaterial != null, "SkyboxBlenderMaterial prefab null");
        Material material = UnityEngine.Object.Instantiate(SkyboxBlenderMaterial);
        return material;
    }

    /// <summary>
    /// For each name in SkyboxShaderTextureSideNames the copy receives the from texture under that
    /// name and the to texture under the name plus 2, e.g. _FrontTex from fromSkybox and _FrontTex2
    /// from toSkybox's _FrontTex. Both arguments must be non-null, as GetTexture is called on each.
    /// </summary>
    public Material NewSkyboxBlendableBetweenSkyboxes(Material fromSkybox, Material toSkybox) {
        SFDebug.Assert(SkyboxBlenderMaterial != null, "SkyboxBlenderMaterial prefab null");
        Material material = UnityEngine.Object.Instantiate(SkyboxBlenderMaterial);

        foreach(string sideName in SkyboxShaderTextureSideNames) {
            SetPropertyForBlendedMaterial(sideName, material, fromSkybox, toSkybox);
        }

        return material;
    }

    private void SetPropertyForBlendedMaterial(string propertyName, Material blendedSkybox, Material skyboxFrom, Material skyboxTo) {
        blendedSkybox.SetTexture(propertyName, skyboxFrom.GetTexture(propertyName));
        blendedSkybox.SetTexture(propertyName + "2", skyboxTo.GetTexture(propertyName));
    }

    /// <summary>
    /// CurrentSkyboxType is recorded before the lookup, so it changes even when no asset exists for
    /// the type and null is returned.
    /// </summary>
    public SBGalaxyLocationVisualAssetModel GalaxyLocationVisualAssetForSkyboxType(SBSkyboxType skyboxType, bool setAsCurrent = true) {
        if(setAsCurrent) {
            this.CurrentSkyboxType = skyboxType;
        }

        int index = (int)skyboxType;
        if(GalaxyLocationVisualAssets != null && index < GalaxyLocationVisualAssets.Length) {
            return GalaxyLocationVisualAssets[index];
        }

        SFDebug.Assert(false, "No SBGalaxyLocationVisualAssetModel for skybox type: " + skyboxType);

        return null;
    }

    /// <summary>
    /// Reads the same table as GalaxyLocationVisualAssetForSkyboxType but returns only the material
    /// and never touches CurrentSkyboxType; a missing entry or material yields null after the
    /// assertion.
    /// </summary>
    public Material SkyboxMaterialForType(SBSkyboxType skyboxType) {
        int index = (int)skyboxType;
        Material material = null;
        if(GalaxyLocationVisualAssets != null && index < GalaxyLocationVisualAssets.Length) {
            material = GalaxyLocationVisualAssets[index].SkyboxMaterial;
        }

        SFDebug.Assert(material != null, "No skybox material founds for " + skyboxType);

        return material;
    }

    /// <summary>
    /// A null array or a galaxy type past the end yields null after the assertion.
    /// </summary>
    public Texture GalaxyImageTextureForGalaxyType(SBGalaxyType galaxyType) {
        int index = (int)galaxyType;
        Texture texture = null;
        if(GalaxyImageTexturesByType != null && index < GalaxyImageTexturesByType.Length) {
            texture = GalaxyImageTexturesByType[index];
        }

        SFDebug.Assert(texture != null, "No galaxy texture found for " + galaxyType);

        return texture;
    }

    public Texture ShipTextureForDamageState(SBShipDamageState dmgState) {
        return TextureFromArrayAtIndex(ShipTexturesByDamageState, (int)dmgState);
    }

    /// <summary>
    /// Shared bounds-checked lookup: a null array, an index past the end or an empty slot all give
    /// null after the assertion.
    /// </summary>
    Texture TextureFromArrayAtIndex(Texture[] texArr, int index) {
        Texture tex = null;
        if(texArr != null && index < texArr.Length) {
            tex = texArr[index];
        }
        SFDebug.Assert(tex != null, "No texture found for index " + index + " of array  texArr");

        return tex;
    }

    /// <summary>
    /// Draws from BallMissExplosionPool rather than cloning, moves it to pos and returns its
    /// GameObject instead of the detonator component.
    /// </summary>
    public GameObject NewBallMissExplosionAtPosition(Vector3 pos) {
        SFDebug.Assert(BallMissExplosion != null, "BallMissExplosion prefab null");
        SFDetonator controller = BallMissExplosionPool.NewObjectInstance();
        controller.transform.position = pos;
        return controller.gameObject;
    }

    public SBSpaceDebrisEffectController NewSpaceDebris() {
        SFDebug.Assert(SpaceDebris != null, "SpaceDebris prefab null");
        SBSpaceDebrisEffectController controller = GameObject.Instantiate(SpaceDebris);
        return controller;
    }

    public SBMiniGalaxyController NewMiniGalaxyController() {
        SFDebug.Assert(MiniParticleGalaxy != null, "MiniParticleGalaxy prefab null");
        SBMiniGalaxyController controller = GameObject.Instantiate(MiniParticleGalaxy);
        return controller;
    }

    public ParticleSystem NewDistantStarRefractionPrefab() {
        SFDebug.Assert(DistantStarRefractionPrefab != null, "DistantStarRefractionPrefab prefab null");
        return GameObject.Instantiate(DistantStarRefractionPrefab);
    }

    public SBWarpSkyboxTransitionController NewWarpTransitionController() {
        SFDebug.Assert(WarpTransitionController != null, "WarpTransitionController prefab null");
        SBWarpSkyboxTransitionController controller = GameObject.Instantiate(WarpTransitionController);
        return controller;
    }

    public SBWarpGalaxyMapTransitionController NewGalaxyMapTransitionController() {
        SFDebug.Assert(GalaxyMapTransitionControllerPrefab != null, "GalaxyMapTransitionControllerPrefab prefab null");
        SBWarpGalaxyMapTransitionController controller = GameObject.Instantiate(GalaxyMapTransitionControllerPrefab);
        return controller;
    }

    public SBGalaxyMapGalaxyImageController NewGalaxyImageController() {
        SFDebug.Assert(GalaxyImageControllerPrefab != null, "GalaxyImageControllerPrefab prefab null");
        SBGalaxyMapGalaxyImageController controller = GameObject.Instantiate(GalaxyImageControllerPrefab);
        return controller;
    }

    /// <summary>
    /// Builds the map from an empty GameObject plus an added component rather than from a prefab.
    /// </summary>
    public SBGalaxyMapController NewGalaxyMapController() {
        GameObject gameObject = new GameObject("Galaxy Map");
        SBGalaxyMapController controller = gameObject.AddComponent<SBGalaxyMapController>();
        return controller;
    }

    public GameObject HUDWeaponIconForType(SBWeaponType weaponType) {
        return NewMenuUIShipIcon().gameObject;
    }

    /// <summary>
    /// Converts the upgrade set type to a menu icon type through SBUpgradeItemSetModel, then uses
    /// the indexed icon lookup.
    /// </summary>
    public SBWeaponIconController NewIconForUpgradeItemType(SBUpgradeItemSetType upgradeSetType) {
        return NewMenuUIIconForType(SBUpgradeItemSetModel.MenuUIIconTypeForUpgradeSetType(upgradeSetType));
    }

    /// <summary>
    /// Icon types index MenuUIIcons directly; a null array or an index at or past its length logs
    /// an error and returns null.
    /// </summary>
    public SBWeaponIconController NewMenuUIIconForType(SBMenuUIIconType iconType) {
        int index = (int)iconType;
        if(MenuUIIcons != null && MenuUIIcons.Length > index) {
            return InstantiatePrefab(MenuUIIcons[index], "this.MenuUIIcons["+index+"]");
            }

        Debug.LogError("MenuUIIcons array invalid, " + MenuUIIcons);
        return null;
    }

    public SF3DGlassPaneButton NewGlassPaneButton() {
        SFDebug.Assert(GlassPaneButton != null, "GlassPaneButton prefab null");
        SF3DGlassPaneButton button = GameObject.Instantiate(GlassPaneButton);
        return button;
    }

    public SFMenuInputFocusController NewInputFocusView() {
        return InstantiatePrefab(InputFocusView, "InputFocusView");
    }

    public SF3DUISlider New3DUISlider() {
        return InstantiatePrefab(UISliderPrefab, "UISliderPrefab");
    }

    public SF3DGlassPaneButton NewUpgradeLevelIndicator() {
        SFDebug.Assert(UpgradeLevelIndicator != null, "UpgradeLevelIndicator prefab null");
        SF3DGlassPaneButton button = GameObject.Instantiate(UpgradeLevelIndicator);
        return button;
    }

    public SFParticleSystemSet NewShipUpgradeEmitterEffect() {
        SFDebug.Assert(ShipUpgradeEmitterEffect != null, "ShipUpgradeEmitterEffect prefab null");
        return GameObject.Instantiate(ShipUpgradeEmitterEffect);
    }

    public SBNumericIconLabel NewIridiumIconLabel() {
        SFDebug.Assert(IridiumIconLabel != null, "IridiumIconLabel prefab null");
        return GameObject.Instantiate(IridiumIconLabel);
    }

    public GameObject NewIridiumIcon() {
        SFDebug.Assert(IridiumIcon != null, "IridiumIcon prefab null");
        return GameObject.Instantiate(IridiumIcon);
    }

    public SF3DUIInputHighlightableResponder NewOptionsIcon() {
        SFDebug.Assert(OptionsIcon != null, "OptionsIcon prefab null");
        return GameObject.Instantiate(OptionsIcon);
    }

    public SF3DUIInputHighlightableResponder NewGameCenterIcon() {
        return InstantiatePrefab(GameCenterIcon, "GameCenterIcon");
    }

    public SBNeutronCoreIconController NewNeutronCoreIcon() {
        return InstantiatePrefab(NeutronCoreIcon, "NeutronCoreIcon");
    }

    public SBNeutronCoreIconController NewPulsarNeutronCoreIcon() {
        return InstantiatePrefab(PulsarNeutronCoreIcon, "PulsarNeutronCoreIcon");
    }

    public SBAngleArrowIconController NewAngleArrowIcon() {
        return InstantiatePrefab(AngleArrowIcon, "AngleArrowIcon");
    }

    public GameObject NewPadlockIcon() {
        return InstantiatePrefab(PadlockIcon, "PadlockIcon");
    }

    public Material MaterialForUpgradesIcons() {
        return UpgradesIconMaterial;
    }


    public SBWeaponIconController NewMenuUIShipIcon() {
        return InstantiatePrefab(MenuUIShipIcon, "MenuUIShipIcon prefab null");
    }

    public SBWeaponIconController NewMenuUICannonIcon() {
        return InstantiatePrefab(MenuUICannonIcon, "MenuUICannonIcon prefab null");
    }

    public SBWeaponIconController NewMenuUIMissileIcon() {
        return InstantiatePrefab(MenuUIMissileIcon, "MenuUIMissileIcon prefab null");
    }

    public SBWeaponIconController NewVideoCameraIcon() {
        return InstantiatePrefab(VideoCameraIcon, "VideoCameraIcon prefab null");
    }

    public SBWeaponIconController NewLiveRecordingIcon() {
        return InstantiatePrefab(LiveRecordingIcon, "LiveRecording prefab null");
    }

    public SBWeaponIconController NewMicrophoneIcon() {
        return InstantiatePrefab(MicrophoneIcon, "MicrophoneIcon prefab null");
    }

    /// <summary>
    /// The Normal, Tappable and NormalBright types return the shared materials themselves, so
    /// editing the result changes every text using them. NormalMidBright is built once from
    /// TextMaterialNormalBright with colour (0.4, 0.4, 0.4, 1) and then reused. Any other type
    /// returns null.
    /// </summary>
    public Material UIMaterialForTextType(SBUITextType textType, bool alwaysRenderOnTop = false) {
        SFDebug.Assert(TextMaterialNormal != null && TextMaterialTappable != null && TextMaterialNormalBright != null, "null text material!");
        Material material = null;
        if(textType == SBUITextType.Normal) {
            material = TextMaterialNormal;
        } else if(textType == SBUITextType.Tappable) {
            material = TextMaterialTappable;
        } else if(textType == SBUITextType.NormalBright) {
            material = TextMaterialNormalBright;
        } else if(textType == SBUITextType.NormalMidBright) {
            if(TextMaterialNormalMidBright == null) {
                TextMaterialNormalMidBright = UnityEngine.Object.Instantiate(TextMaterialNormalBright);
                TextMaterialNormalMidBright.color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
            }
            material = TextMaterialNormalMidBright;
        } else {
            SFDebug.Assert(false, "unknown text type");
            return null;
        }
        // With this flag a new copy is made on every call before the shader is swapped, so the
        // shared material keeps its shader and each caller gets a distinct material.
        if(alwaysRenderOnTop) {
            if(TextZWriteAlwaysShader != null) {
                material = UnityEngine.Object.Instantiate(material);
                material.shader = TextZWriteAlwaysShader;
            } else {
                SFDebug.Assert(false, "can't load z always write text shaders!");
            }
        }
        return material;
    }

    /// <summary>
    /// The first call replaces the serialized reference with a runtime copy; later calls return
    /// that same copy, so edits to it are shared by all callers.
    /// </summary>
    public Material UIMaterialForTextHighlightSelected() {
        if(!haveCopiedTextMaterialHighlightSelected) {
            TextMaterialHighlightSelected = UnityEngine.Object.Instantiate( TextMaterialHighlightSelected);
            haveCopiedTextMaterialHighlightSelected = true;
        }
        return TextMaterialHighlightSelected;
    }

    public GameObject NewTextFadedBlackBackground() {
        if (this.TextBlackFadedBackground != null) {
            return UnityEngine.Object.Instantiate(this.TextBlackFadedBackground);
        }
        SFDebug.Assert("No TextBlackFadedBackground in SBObjectCache");
        return null;
    }

    /// <summary>
    /// Each call clones the arrow, but only the first call copies a material; every arrow's
    /// renderer is then pointed at copiedArrowMaterial, so all arrows share it.
    /// </summary>
    public SBArrowUIController NewUIArrow() {
        SFDebug.Assert(ArrowStraightController != null, "ArrowStraightController prefab null");
        SBArrowUIController controller = GameObject.Instantiate(ArrowStraightController);
        if (copiedArrowMaterial == null) {
            //only first should copy, all others should be just pooled :) :) :):):)
            copiedArrowMaterial = UnityEngine.Object.Instantiate(controller.GetComponent<Renderer>().material);
        }
        controller.GetComponent<Renderer>().material = copiedArrowMaterial;
        return controller;
    }

    public SBNavigationMenuPromptHowToUseControls NewtvOSHowToUseControlsController() {

        return InstantiatePrefab(tvOSHowToUseControls, "this.tvOSHowToUseControls");
    }

    public SBSiriRemoteModelController NewtvOSSiriRemoteModelController() {
        return InstantiatePrefab(tvOSRemoteModelController, "this.tvOSRemoteModelController");
    }

    /// <summary>
    /// Returns the serialized material itself, not a copy.
    /// </summary>
    public Material MultiplayerMaterialForBall() {
        return MultiplayerBallMaterial;
    }

    public Material MultiplayerMaterialForShip() {
        return MultiplayerShipMaterial;
    }

    /// <summary>
    /// Preallocates six flares from the meteor flare prefab of GalaxyLocationVisualAssets element
    /// 4. Each sits under the active holding transform, disabled and at zero scale, until handed
    /// out. It needs activeGameObjectPooledHoldingTransform to exist already, which
    /// SetupObjectPools arranges by creating it first.
    /// </summary>
    void SetupNearbyMeteorFlares() {
        int count = 6;
        nearbyMeteorFlaresCache = new List<ProFlare>(count);
        for(int i=0; i < count; i++) {
            ProFlare newFlare = UnityEngine.Object.Instantiate(GalaxyLocationVisualAssets[4].distantVisualsPrefab.meteorFlarePrefab);
            newFlare.transform.AddChildGameObjectToParentAtZero(activeGameObjectPooledHoldingTransform);
            newFlare.GlobalScale = 0.0f;
            newFlare.enabled = false;
            nearbyMeteorFlaresCache.Add(newFlare);
        }
    }

    /// <summary>
    /// Builds the template that the meteor pool clones from. Parenting it under the inactive
    /// holding transform keeps the template itself out of play; the flare is attached only when
    /// withFlare is true.
    /// </summary>
    SBMeteorVisualController NewMeteorPesudoPrefab(bool withFlare) {
        SBMeteorVisualController meteor = GameObject.Instantiate(GalaxyLocationVisualAssets[4].distantVisualsPrefab.nearbyMeteorPrefab);
        if(withFlare) {
            meteor.FlareEffect = GameObject.Instantiate(GalaxyLocationVisualAssets[4].distantVisualsPrefab.meteorFlarePrefab);
            SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(meteor.FlareEffect.gameObject, meteor.gameObject);
        }
        meteor.name = "MeteorPesudoPrefab";
        meteor.transform.parent = PooledHoldingTransform();
        return meteor;
    }

    /// <summary>
    /// Takes the last cached flare, or clones a new one when the list is empty, then enables it at
    /// GlobalScale 75. It is not reparented here, so the caller places it.
    /// </summary>
    public ProFlare CachedNearbyMeteorFlare() {
        ProFlare flare;
        if(nearbyMeteorFlaresCache.Count > 0) {
            flare = nearbyMeteorFlaresCache[nearbyMeteorFlaresCache.Count - 1];
            nearbyMeteorFlaresCache.RemoveAt(nearbyMeteorFlaresCache.Count - 1);
        } else {
            flare = UnityEngine.Object.Instantiate(GalaxyLocationVisualAssets[4].distantVisualsPrefab.meteorFlarePrefab);
        }
        flare.GlobalScale = 75.0f;
        flare.enabled = true;
        return flare;
    }

    /// <summary>
    /// Returns a flare for reuse: reparents it under the active holding transform, hides it with
    /// zero scale, disables it and appends it. No duplicate check is made, so each flare is
    /// recycled once per hand-out.
    /// </summary>
    public void RecycleNearbyMeteorFlareEffect(ProFlare flareEffect) {
        flareEffect.transform.parent = activeGameObjectPooledHoldingTransform;
        flareEffect.GlobalScale = 0.0f;
        flareEffect.enabled = false;
        nearbyMeteorFlaresCache.Add(flareEffect);
    }

    /// <summary>
    /// Same scheme as SetupNearbyMeteorFlares with three preallocated ball flares cloned from
    /// BallFlarePrefab.
    /// </summary>
    public void SetupBallFlares() {
        int count = 3;
        ballFlaresCache = new List<ProFlare>(count);
        for(int i=0; i < count; i++) {
            ProFlare newFlare = UnityEngine.Object.Instantiate(BallFlarePrefab);
            newFlare.transform.AddChildGameObjectToParentAtZero(activeGameObjectPooledHoldingTransform);
            newFlare.GlobalScale = 0.0f;
            newFlare.enabled = false;
            ballFlaresCache.Add(newFlare);
        }
    }

    /// <summary>
    /// Unlike CachedNearbyMeteorFlare, the flare comes back enabled but at scale 0, so it stays
    /// invisible until the caller sets GlobalScale.
    /// </summary>
    public ProFlare CachedBallFlare() {
        ProFlare flare;
        if(ballFlaresCache.Count > 0) {
            flare = ballFlaresCache[ballFlaresCache.Count - 1];
            ballFlaresCache.RemoveAt(ballFlaresCache.Count - 1);
        } else {
            flare = UnityEngine.Object.Instantiate(BallFlarePrefab);
        }
        flare.GlobalScale = 0.0f;
        flare.enabled = true;
        return flare;
    }

    /// <summary>
    /// Mirror of RecycleNearbyMeteorFlareEffect for the ball flare list.
    /// </summary>
    public void RecycleBallEffect(ProFlare flareEffect) {
        flareEffect.transform.parent = activeGameObjectPooledHoldingTransform;
        flareEffect.GlobalScale = 0.0f;
        flareEffect.enabled = false;
        ballFlaresCache.Add(flareEffect);

    }

    // Move all the logic that happens at app launch up front and out of the menu
    public void SetupAppLaunchPooledObjects(Camera cam) {
        // Each step is bracketed by BeginProfilerTiming and EndProfilerTiming with its own label,
        // so timings are reported step by step.
        SFTimeController.SharedInstance.BeginProfilerTiming();
        // Uses pooledHoldingTransform directly, which Awake has already created through
        // SetupObjectPools.
        PoolTitleLogo();
        SFTimeController.SharedInstance.EndProfilerTiming("Creating Broken Space Title Logo");

        SFTimeController.SharedInstance.BeginProfilerTiming();
        SF3DTextController.SharedInstance.CacheLetterMeshes(cam);
        SFTimeController.SharedInstance.EndProfilerTiming("Caching Letter Meshes");

        SFTimeController.SharedInstance.BeginProfilerTiming();
        SFAnimatedValueDelegated.PrePopulateCache();
        SFTimeController.SharedInstance.EndProfilerTiming("SFAnimatedValueDelegated PrePopulateCache");

        SFTimeController.SharedInstance.BeginProfilerTiming();
        // The return value is discarded; the call only runs the easing path once ahead of time.
        SFAnimatedValue.EasedPercentageForValueAndType(0f, SBEaseType.EaseInOutSine); //near zero first call
        SFTimeController.SharedInstance.EndProfilerTiming("SFAnimatedValue.EasedPercentageForValueAndType");

        SFTimeController.SharedInstance.BeginProfilerTiming();
        // Needs GalaxyLocationVisualAssets to be assigned; each asset decides itself whether an
        // adjustment is needed.
        for(int i=0; i < GalaxyLocationVisualAssets.Length; i++) {
            GalaxyLocationVisualAssets[i].PerformHueSatAdjustmentOnLowResSkyboxIfNeeded();
        }
        SFTimeController.SharedInstance.EndProfilerTiming("Creating Hue Adjusted Low Res Skyboxes");

        // These two text caches are also filled by load steps 3 and 4 of
        // WarpTransitionControllerReachedLoadPoint.
        SFTimeController.SharedInstance.RunAndProfileAction(SF3DTextController.SharedInstance.PopulateLetterGameObjectCache, "SF3DTextController letter caching");
        SFTimeController.SharedInstance.RunAndProfileAction(SF3DTextController.SharedInstance.PopulateTextGameObjectsCache, "SF3DTextController text game object caching");
    }

    /// <summary>
    /// Creates the logo only on the first call; later calls do nothing.
    /// </summary>
    void PoolTitleLogo() {
        if(pooledTitleLogo == null) {
            pooledTitleLogo = SFUnityTransformUtilities.InstantiatePrefabIntroTransform(BrokenSpaceLogoPrefab, pooledHoldingTransform);
        }
    }

    /// <summary>
    /// Always returns the one pooled logo after WillReuseObject, so only one logo can be in use at
    /// a time and a second caller receives the same object.
    /// </summary>
    public SBBrokenSpaceLogoController NewBrokenSpaceLogo() {
        PoolTitleLogo();
        pooledTitleLogo.WillReuseObject();
        return pooledTitleLogo;
    }

    /// <summary>
    /// Parking the logo under the inactive holding transform hides it until NewBrokenSpaceLogo
    /// hands it out again.
    /// </summary>
    public void DoneWithBrokenSpaceLogo(SBBrokenSpaceLogoController logoController) {
        logoController.transform.parent = pooledHoldingTransform;
    }

    /// <summary>
    /// The blit material is copied on the first call so the serialized material is not altered.
    /// Each call allocates a new RenderTexture of the input's width and height with no depth
    /// buffer, writes all four parameters and blits the input through the material; the caller owns
    /// the returned texture.
    /// </summary>
    public Texture NewTextureWithHueBrightnessContrast(Texture inputTexture, float hue, float brightness, float contrast, float saturation) {
        if(!hueSatBrightnessMaterialHasBeenCopied) {
            HueSaturationBrightnessBlitMaterial = UnityEngine.Object.Instantiate(HueSaturationBrightnessBlitMaterial);
            hueSatBrightnessMaterialHasBeenCopied = true;
        }
        RenderTexture rt = new RenderTexture(inputTexture.width, inputTexture.height, 0);
        HueSaturationBrightnessBlitMaterial.SetFloat("_Hue", hue);
        HueSaturationBrightnessBlitMaterial.SetFloat("_Brightness", brightness);
        HueSaturationBrightnessBlitMaterial.SetFloat("_Contrast", contrast);
        HueSaturationBrightnessBlitMaterial.SetFloat("_Saturation", saturation);
        Graphics.Blit(inputTexture, rt, HueSaturationBrightnessBlitMaterial);


        return rt;
    }

    /// <summary>
    /// Changes the given material in place: its shader is replaced and the same four parameters
    /// set, so every user of that material sees the change.
    /// </summary>
    public void SetupMaterialWithHSBCSkyboxShader(Material skyboxMat, float hue, float brightness, float contrast, float saturation) {
        skyboxMat.shader = HueSaturationBrightnessSkyboxShader;
        skyboxMat.SetFloat("_Hue", hue);
        skyboxMat.SetFloat("_Brightness", brightness);
        skyboxMat.SetFloat("_Contrast", contrast);
        skyboxMat.SetFloat("_Saturation", saturation);
    }

    /// <summary>
    /// These pools are assigned only in SetupObjectPools during Awake.
    /// </summary>
    public SBPoolableObjectPool<SBBlockController> BlockObjectPool { get; private set; }
    public SBObjectPool<ParticleSystem> BlockGlowParticlesPool { get; private set; }
    public SBPoolableObjectPool<SBBlockExplosionController> BlockExplosionObjectPool { get; private set; }
    public SBPoolableObjectPool<SBGameAreaController> GameAreaObjectPool { get; private set; }
    public SBObjectPool<SBFieldCollaspeEffectController> FieldCollaspeEffectObjectPool { get; private set; }
    public SBObjectPool<SBMeteorVisualController> NearyByMeteorVisualObjectPool { get; private set; }
    public SBObjectPool<SBWeaponEnergyCollectableController> WeaponEnergyCollectableObjectPool { get; private set; }
    public SBObjectPool<SBBlockBonusCubeController> BonusCubePool { get; private set; }
    public SBObjectPool<SFDetonator> BallMissExplosionPool { get; private set; }

    /// <summary>
    /// The active holding transform is created first because both flare setups parent flares under
    /// it. All pools share the inactive holding transform, which the first PooledHoldingTransform
    /// call here creates.
    /// </summary>
    void SetupObjectPools() {
        activeGameObjectPooledHoldingTransform = new GameObject("Active Object Pool").transform.AddChildGameObjectToParentAtZero(transform);

        SetupNearbyMeteorFlares();
        SetupBallFlares();

        BlockObjectPool = new SBPoolableObjectPool<SBBlockController>(BlockPrefab, PooledHoldingTransform());
        // Block glow particles and block explosions come from prefabs referenced by the block
        // prefab rather than by fields here.
        BlockGlowParticlesPool = new SBObjectPool<ParticleSystem>(BlockPrefab.PrefabForGlowParticles, PooledHoldingTransform(), null, null);
        BlockExplosionObjectPool = new SBPoolableObjectPool<SBBlockExplosionController>(BlockPrefab.ExplosionPrefab, PooledHoldingTransform());

        FieldCollaspeEffectObjectPool = new SBObjectPool<SBFieldCollaspeEffectController>(FieldCollaspeEmitter, PooledHoldingTransform(), null, null);

        BallMissExplosionPool = new SBObjectPool<SFDetonator>(BallMissExplosion, PooledHoldingTransform(), null, null);

        WeaponEnergyCollectableObjectPool = new SBObjectPool<SBWeaponEnergyCollectableController>(WeaponEnergyCollectablePrefab, PooledHoldingTransform(), null, null);

        // This pool's template is a meteor built at runtime without a flare, not an asset.
        NearyByMeteorVisualObjectPool = new SBObjectPool<SBMeteorVisualController>(NewMeteorPesudoPrefab(false), PooledHoldingTransform(), null, null);
        
        BonusCubePool = new SBObjectPool<SBBlockBonusCubeController>(BonusCubePrefab, PooledHoldingTransform(), null, null);
        GameAreaObjectPool = new SBPoolableObjectPool<SBGameAreaController>(GameAreaPrefab, PooledHoldingTransform());
    }

    /// <summary>
    /// Must equal the number of branches in WarpTransitionControllerReachedLoadPoint, which is
    /// nine, covering indices 0 to 8.
    /// </summary>
    public int WrapTransitionLoadUnits() {
        return 9;
    }

    /// <summary>
    /// Each comparison tests j and then increments it, so the k-th branch runs when i equals k. For
    /// i = 2: 0 is not 2, 1 is not 2, then 2 matches and the animated value cache is filled.
    /// Inserting or reordering branches shifts every later index, and values outside 0 to 8 only
    /// log a warning.
    /// </summary>
    public void WarpTransitionControllerReachedLoadPoint(int i) {
        int j = 0; //increment the index each time, cause this is annoying

        if(j++ == i) {
            BlockExplosionObjectPool.PreCache(100);
        }else if(j++ == i) {
            FieldCollaspeEffectObjectPool.PreCache(1);
        } else if(j++ == i) {
            SFAnimatedValueDelegated.PrePopulateCache();
        } else if(j++ == i) {
            SF3DTextController.SharedInstance.PopulateTextGameObjectsCache();
        } else if(j++ == i) {
            SF3DTextController.SharedInstance.PopulateLetterGameObjectCache();
        } else if(j++ == i) {
            WeaponEnergyCollectableObjectPool.PreCache(30);
        } else if(j++ == i) {
            // Step 6 does two jobs: precaching the meteor pool and setting up the data model
            // caches.
            NearyByMeteorVisualObjectPool.PreCache(40);
            SBDataModelController.SharedInstance.SetupDataModelCaches();
        } else if(j++ == i) {
            BonusCubePool.PreCache(30);
        } else if(j++ == i) {
            BallMissExplosionPool.PreCache(30);
        } else {
            Debug.LogWarning("WarpTransitionControllerReachedLoadPoint - Nothing to loading for index: " + i);
        }
    }


    /// <summary>
    /// Lazily creates an inactive child at this object's local origin; pooled objects parented
    /// under it are inactive in the hierarchy whatever their own active flag. Later calls return
    /// the same transform.
    /// </summary>
    public Transform PooledHoldingTransform() {
        if(pooledHoldingTransform == null ) {
            pooledHoldingTransform = new GameObject("Object Pool").transform;
            pooledHoldingTransform.parent = this.transform;
            pooledHoldingTransform.localPosition = Vector3.zero;
            pooledHoldingTransform.localRotation = Quaternion.identity;
            pooledHoldingTransform.gameObject.SetActive(false);
        }
        return pooledHoldingTransform;
    }
}
