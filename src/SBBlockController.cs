/*
 * Runs one block in gameplay. It builds the block's materials, bevelled mesh, collider, emitters
 * and spring physics from a block model, and it tracks hitpoints, which are shown as a color. On a
 * collision it applies damage, plays impact audio or, for redirect blocks, duplicates weapon fire,
 * and when hitpoints run out it hands the block to the gameplay context to explode. Setup goes
 * through ReInitializeForBlockModel, which resets the block, copies the model's values and then
 * runs the type, bonus and scale steps in that order. Glow is drawn by a particle system, by
 * billboard quads colored per vertex, or by quads in a shared batched renderer, depending on
 * static flags. Each frame Update damps the block toward rest and refreshes its color, damage
 * flash and emitter speeds.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// Implements ISBObjectPoolable. WillReuseObject only reactivates the game object. OnEnable then
/// re-anchors the block if its anchor was asleep, and ReInitializeForBlockModel rebuilds the block
/// for a new model.
/// </summary>
public class SBBlockController : SBGameplayObjectController, ISBObjectPoolable {
    /// <summary>
    /// Offsets the frame on which a sleeping block checks for movement, so blocks with different
    /// ids spread their checks over different frames. PrintIdNumber also logs it.
    /// </summary>
    public int BlockIdNum { get; set;}
    
    public GameObject BlockGameObject;
    public SBBlockImpactController BlockImpactController;
    
    public SFMeshCubeModifier CubeMeshModifier;
	public ParticleSystem GlowParticles;
	public Renderer BillboardForGlowParticles;
    /// <summary>
    /// Billboard renderers for the glow, built once in SetupForBillboardGlowParticles with
    /// BillboardForGlowParticles at index 0. The list stays null until then, and several methods
    /// use that null to tell whether billboards exist.
    /// </summary>
    private List<Renderer> allGlowParticlesBillboards;
    /// <summary>
    /// Parallel to allGlowParticlesBillboards. Entry i is the quad index the batched renderer
    /// returned for billboard i, used later to recolor that quad.
    /// </summary>
    private int[] glowParticlesBatchedIndexes;
    /// <summary>
    /// Varies billboard orientation. Billboard i uses glowSeedValue + i*3: that value mod 4 picks
    /// one of four 90-degree rolls, and in the non-batched path a value mod 8 of 4 or more adds a
    /// 180-degree turn.
    /// </summary>
    public int glowSeedValue { get; set; }
		
	
	
	public ParticleSystem PrefabForGlowParticles;
    
    /// <summary>
    /// Second rigidbody that the block hangs from through AnchorSpringJoint. It is deactivated once
    /// block and anchor have rested long enough, and reactivated on collision or when the block
    /// drifts.
    /// </summary>
    public Rigidbody BlockAnchor;
    public SpringJoint AnchorSpringJoint;
    public GameObject RealTimeReflectionCube;
  
    /// <summary>
    /// Set by BeginFreeDriftMode. While it is true, Update no longer pulls the block and anchor
    /// back toward their local origin.
    /// </summary>
    private bool isInFreeDriftMode;
        
    /// <summary>
    /// Captured from the renderer in SetupForBlockType, and only when vertex coloring is off.
    /// ResetToNormal touches the material only while this is non-null.
    /// </summary>
    private Material BlockMaterialWithoutBonus;
    [SerializeField]
    private Material BlockMaterialWithBonus;
    
    /// <summary>
    /// Current health. ColorForDamageLevel maps 0..10 onto the color gradient, and
    /// SetupForBlockType clamps damageable types into the range 1..MaxHitPoints.
    /// </summary>
    public float Hitpoints { get; set; }
	/// <summary>
	/// When above zero, UpdateMaterialEffects colors the block from this value instead of
	/// Hitpoints. The respawn animation drives it and then returns it to 0.
	/// </summary>
	public float HitpointsColorOverride {get;set;}
    
    /// <summary>
    /// Falls back to Normal while no model is set; BonusType below falls back to None in the same
    /// way.
    /// </summary>
    public SBBlockType BlockType {
        get {
            return BlockModel != null ?
                BlockModel.BlockType : SBBlockType.Normal;
        }
    }
    
    public SBBonusType BonusType {
        get {
            return BlockModel != null ?
                BlockModel.BonusType : SBBonusType.None;
        }
    }
    
    public SBBlockModel BlockModel { get; private set; }
    
    public Vector3 BlockScale { get; private set; }
    
    public SBBlockBonusCubeController BonusCubeController { get; private set; }
    
    private List<ParticleSystem> SpecialityEmitters;
    
    private List<SBIridiumOreObject> iridiumOreObjects;
    
    [SerializeField]
    private Material BlockMaterialForRealTimeReflectionNormal;
    [SerializeField]
    private Material BlockMaterialForNormalNonTransparent;
    [SerializeField]
    private Material BlockMaterialForRedirectBlock;
    [SerializeField]
    private Material BlockMaterialForUnbreakableBlock;
    [SerializeField]
    private ParticleSystem HealthBlockEmitterPrefab;
    [SerializeField]
    private ParticleSystem RedirectBlockEmitterPrefab;
    [SerializeField]
    private ParticleSystem DetonationBlockEmitterPrefab;
    [SerializeField]
    private ParticleSystem BlockDistortionEmitterPrefab;
    
    public SBBlockExplosionController ExplosionPrefab;
    
    /// <summary>
    /// One integer read through three typed views, chosen by BlockType: the redirect layout, the
    /// boss-owned subtype, or the detonation strength.
    /// </summary>
    public int BlockTypeSubType { get; set; }
	
	public SBBlockRedirectType BlockTypeRedirectType { get {
			return (SBBlockRedirectType) BlockTypeSubType;
		} set {
			BlockTypeSubType = (int) value;
		}}
	
		public SBBossOwnedBlockSubType BlockTypeBossOwnedSubType {
			get { return (SBBossOwnedBlockSubType) BlockTypeSubType; }
			set { BlockTypeSubType = (int) value; }
		}
	
		public float BlockTypeDetonationStrengthPercentage {
			// Subtype 0 gives the default of 0.5; any other subtype gives subtype/10. For example,
			// subtype 3 gives 0.3 and subtype 10 gives 1.0.
			get { return BlockTypeSubType == 0? 0.5f: BlockTypeSubType / 10f; }
		}
	
    public bool enableLogging;
    
	/// <summary>
	/// Gameplay time of the last damage attempt or forced flash. It drives the white flash in
	/// UpdateMaterialEffects and the decay of the redirect emitters.
	/// </summary>
	private float lastImpactTimestamp;
    /// <summary>
    /// Length of the current white flash. Only DamageFlashForDuration changes it.
    /// </summary>
    private float lastFlashDuration;
    /// <summary>
    /// Hitpoints the block had before the killing hit. The dying block is colored from this value
    /// instead of from 0.
    /// </summary>
    private float hitpointsPriorToDeathBlow;
	
    
	
    
	
	/// <summary>
	/// Flips the static flag for every block at once. Blocks already set up keep the materials and
	/// meshes chosen under the old value until they are set up again.
	/// </summary>
	public static void FlipEnableVertexColoring() {
		_enableVertexColoring = !_enableVertexColoring;
	}
	
	public float BlockSizeVolume {
		get {
			return BlockScale.x * BlockScale.y * BlockScale.z;
		}
	}
	
	/// <summary>
	/// Square root of the volume, used to divide incoming damage: a 2x2x2 block (volume 8) takes
	/// damage divided by about 2.83.
	/// </summary>
	public float BlockSizeVolumeSqrt {
		get {
			return Mathf.Sqrt(BlockScale.x * BlockScale.y * BlockScale.z);
		}
	}
	
	public float WeaponEnergyBlockUnits {
		get {
			return 1f;
		}
	}
	
	/// <summary>
	/// Scales the alpha of the glow. It stays at 1 except for detonation blocks, where
	/// SetupForBlockType raises it to between 1.5 and 3 according to strength.
	/// </summary>
	private float glowParticleColorMultiplier = 1f;
	
	/// <summary>
	/// Four-entry color array, one entry per quad vertex, assigned to every billboard mesh of this
	/// block.
	/// </summary>
	private Color[] billboardVertexColor;
    
    private static bool _enableVertexColoring = true;
	
    private List<Mesh> allGlowParticlesBillboardMeshes;
    /// <summary>
    /// Created from the first billboard material seen and shared by every block's billboards. Its
    /// _MainTex is the render texture passed by the first caller only.
    /// </summary>
    private static Material _sharedParticleGlowMaterial;
    
    /// <summary>
    /// Vertex colors of this block's own mesh instance, sized to its vertex count. Every entry
    /// holds the same color, so entry 0 stands for the block's color.
    /// </summary>
    private Color[] blockVertexColors;
    
    public Shader mainBlockVertexColorShader;
    /// <summary>
    /// These three static materials are each created by the first block that needs them and then
    /// assigned to every block of that kind, so a change to one affects them all.
    /// </summary>
    private static Material _sharedMainBlockMaterial;
    private static Material _sharedUnbreakableBlockMaterial;
    private static Material _sharedRedirectBlockMaterial;
    private Mesh blockCubeMesh;

    /// <summary>
    /// Counts consecutive frames on which block and anchor were near rest. Ten in a row put the
    /// anchor to sleep.
    /// </summary>
    private int sequentialBlockAndAnchorAtRestCount;
    /// <summary>
    /// Set on every collision. The rest counting waits until a full second has passed since this
    /// time.
    /// </summary>
    private float lastCollisionEventTime;
    
    /// <summary>
    /// Static switch between drawing glow billboards through the shared batched quad renderer and
    /// turning each billboard toward the camera every frame.
    /// </summary>
    public static bool kEnableQuadBatchRendering = true;
    
    public AudioSource DamageAudioSource;
    public AudioSource DamageChimeAudioSource;
	
	public AudioClip ImpactCannonAudioClip;
	public AudioClip UnbreakableImpactCannonAudioClip;
	
	public AudioClip ImpactBallAudioClip;
    public AudioClip UnbreakableImpactBallAudioClip;
    
    public AudioClip RedirectImpactAudioClip;
    
    
    public float ImpactCannonAudioBasePitch = 1f;
    public float ImpactCannonAudioBaseVolume = 0.5f;
	
	public float ImpactBallAudioBasePitch = 1f;
    public float ImpactBallAudioBaseVolume = 1f;
    /// <summary>
    /// Fraction of random deviation passed with the base pitch, used for non-unbreakable,
    /// non-redirect impacts.
    /// </summary>
    public float impactPitchVariance = 0.33f;
	
    /// <summary>
    /// Identity means no respawn rotation has been chosen yet; RespawnStartRotation replaces it
    /// with a random rotation.
    /// </summary>
    private Quaternion _respawnStartRotation = Quaternion.identity;
    
    /// <summary>
    /// Factor applied per fixed physics step to pull local positions back toward zero. It is raised
    /// to the number of steps a frame spans.
    /// </summary>
    private float CorrectionDampening = 0.99f;

	/// <summary>
	/// Last color applied by SetColorOfBlock, so an unchanged color is skipped. Color.clear marks
	/// it stale after the materials change.
	/// </summary>
	private Color lastSetColor;

    /// <summary>
    /// Copies hitpoints, subtype and scale from the model and keeps a reference to it. The setup
    /// steps that follow read BlockType and BonusType through this model.
    /// </summary>
    public void InitWithModel(SBBlockModel modelObj) {
		// A redirect block with subtype 0 would get no emitters and no redirection, so the model
		// itself is changed to subtype 1.
		if (modelObj.BlockType == SBBlockType.Redirect &&
			modelObj.BlockSubType == 0) {
			modelObj.BlockSubType = 1;
		}
		
		DamageAudioSource.enabled = true;
		DamageChimeAudioSource.enabled = true;
		
        Hitpoints = modelObj.Hitpoints;
		
		BlockTypeSubType = modelObj.BlockSubType;
		
        BlockScale = modelObj.Scale;
        
        BlockModel = modelObj;
        
        SpringJoint mainSpringJoint = BlockGameObject.GetComponent<SpringJoint>();
        // Keeps the joint's connected anchor as set instead of letting Unity recompute it.
        mainSpringJoint.autoConfigureConnectedAnchor = false;
    }

    /// <summary>
    /// A pooled block disabled while its anchor slept is re-anchored here, and both bodies are
    /// snapped to the origin with zero velocity.
    /// </summary>
    void OnEnable() {
        if (!BlockAnchor.gameObject.activeSelf) {
            ReenablePhysicsAnchoring();
            ResetAnchorPhysics();
        }
    }
    
    void Start () {
        // Creates an empty model so setup can still run, and logs a warning.
        if (BlockModel == null) {
            SFDebug.LogWarning("Block Start() with no BlockModel");
            BlockModel = new SBBlockModel();
        }

        ReInitializeForBlockModel(BlockModel);
    }
    
    /// <summary>
    /// Undoes earlier per-type setup before a new model is applied. It restores the base material,
    /// resets mass and spring to their base values, destroys the speciality emitters and marks the
    /// block alive.
    /// </summary>
    private void ResetToNormal() {
        if (BlockMaterialWithoutBonus != null) {
            if (_enableVertexColoring) {
                if (_sharedMainBlockMaterial == null) {
    				Debug.LogWarning("_sharedMainBlockMaterial is null on ResetToNormal()...", gameObject);
				}
				
				BlockGameObject.GetComponent<Renderer>().material = _sharedMainBlockMaterial;
			} else {
                BlockGameObject.GetComponent<Renderer>().material = BlockMaterialWithoutBonus;
            }
        }
		SetupBlockPhysics(1f, 1f);
		if (SpecialityEmitters != null) {
			foreach(ParticleSystem emitter in SpecialityEmitters) {
				Destroy(emitter.gameObject);
			}
		}
		
		SpecialityEmitters = null;
		
		IsDead = false;
    }
    
    /// <summary>
    /// The order matters. ResetToNormal clears the previous type's emitters and physics.
    /// InitWithModel must come before the setup steps because they read the type through
    /// BlockModel. Bonus setup runs after type setup, so the bonus material wins.
    /// </summary>
    public void ReInitializeForBlockModel(SBBlockModel newBlockModel) {
		ResetToNormal();
        InitWithModel(newBlockModel);
		
		SetupForBlockType(BlockType);
		SetupForBonusType(BonusType);
		SetupForScale(BlockModel.Scale);
		SetupRandomizedLook();
		
        // Materials were just replaced, so the color cache is cleared; otherwise a color equal to
        // the cached one would never reach the new material.
        MaterialWasUpdated();
		
		BlockAnchor.transform.parent = transform;
		
        SpringJoint mainSpringJoint = BlockGameObject.GetComponent<SpringJoint>();
        if (mainSpringJoint != null) {
            // These multiply the spring set by SetupBlockPhysics. A normal block gets 82.6*6 =
            // 495.6, while unbreakable and redirect blocks get 82.6*5*4 = 1652.
            if (BlockCannotBeDamaged()) {
                mainSpringJoint.spring *= 4f;
            } else {
                mainSpringJoint.spring *= 6f;
            }
        } else {
            Debug.LogWarning("No spring joint found on block...", gameObject);
        }
        
        
        // The color is applied last so that it lands on the material chosen by the type and bonus
        // steps.
        UpdateBlockColorToHitpoints(Hitpoints);
        
    }
    
	/// <summary>
	/// Bonus blocks get bevel argument 1.05 with 0.025. Normal, health, detonation and boss-owned
	/// blocks get 1.065 with 0.1. Unbreakable, redirect and unknown types get 1.0 with 0.1.
	/// </summary>
	private void SetupForScale(Vector3 scale) {
		BlockScale = scale;
		
		float bevelExtension = 1.065f;
			
		if (BonusType != SBBonusType.None) {
			CubeMeshModifier.ApplyBevelExtensionAndScale(1.05f, scale, 0.025f);
		} else if (BlockType == SBBlockType.Normal ||
			BlockType == SBBlockType.Health ||
			BlockType == SBBlockType.Detonation ||
			BlockType == SBBlockType.BossOwned) {
			CubeMeshModifier.ApplyBevelExtensionAndScale(bevelExtension, scale, 0.1f, true);
		} else if (BlockType == SBBlockType.Unbreakable ||
			BlockType == SBBlockType.Redirect) {
			CubeMeshModifier.ApplyBevelExtensionAndScale(1.0f, scale, 0.1f, true);
		} else {
			Debug.LogWarning("Unknown Block type in SetupForScale: " + BlockType);
			CubeMeshModifier.ApplyBevelExtensionAndScale(1.0f, scale, 0.1f, true);
		}
		
		if (GlowParticles != null) {
			

			// The particle glow is active only while no active billboard glow exists, so the two
			// never draw together.
			GlowParticles.gameObject.SetActive(BillboardForGlowParticles.gameObject == null || (BillboardForGlowParticles.gameObject != null && !BillboardForGlowParticles.gameObject.activeSelf));
			GlowParticles.transform.localScale = scale;
			
			// Emission is scaled by the mean edge length, so bigger blocks emit more glow
			// particles.
			GlowParticles.MultiplyEmissionRateSF(BlockSize());
            if (BlockType == SBBlockType.Detonation) {
                GlowParticles.playbackSpeed = 3.0f;
            }
		}
		
        if (RealTimeReflectionCube != null) {
            // The reflection cube is kept at 99% of the block's size.
            RealTimeReflectionCube.transform.localScale = scale * 0.99f;
        }
        
        BoxCollider blockGameObjectCollider = BlockGameObject.GetComponent<BoxCollider>();
        // The collider is sized directly to the model scale, to match the mesh scaled above.
        blockGameObjectCollider.size = scale;
    }
	
	/// <summary>
	/// Replaces the glow particle system with billboard quads textured by renderTex. It does the
	/// work only once per block, because a non-empty billboard list skips it.
	/// </summary>
	public void SetupForBillboardGlowParticles(RenderTexture renderTex) {
		
		if (BillboardForGlowParticles != null) {
			if (BlockUsesGlowParticles())  {
				if (allGlowParticlesBillboards == null || allGlowParticlesBillboards.Count == 0) {
					// The glow particle object is removed, so only the billboards draw glow from
					// now on.
					Destroy (GlowParticles.gameObject);
					
					// With vertex coloring, every block shares one billboard material and each
					// block varies its glow through mesh colors. Otherwise each billboard keeps
					// its own material and texture.
					if (_enableVertexColoring) {
						if (_sharedParticleGlowMaterial == null) {
							_sharedParticleGlowMaterial = Instantiate(BillboardForGlowParticles.material);
							
							SFUnityMaterialUtilities.SetTintColorAlphaOfMaterial(1f, _sharedParticleGlowMaterial);
							
							_sharedParticleGlowMaterial.SetTexture("_MainTex", renderTex);
						}
						
						BillboardForGlowParticles.material = _sharedParticleGlowMaterial;
					} else {
						BillboardForGlowParticles.material.SetTexture("_MainTex", renderTex);
					}
					
					BillboardForGlowParticles.gameObject.SetActive(true);
				
					allGlowParticlesBillboards = new List<Renderer>();
					
					float additionalScale = 1.1f;
					
					BillboardForGlowParticles.transform.localScale = Vector3.one * additionalScale;
					
					// A roughly cubic block gets a single billboard scaled to its edge length,
					// times 1.1.
					if (BlockModel.Scale.x.ValuesAreCloseToEqual(BlockModel.Scale.y) &&
						BlockModel.Scale.x.ValuesAreCloseToEqual(BlockModel.Scale.z)) {
	                    BillboardForGlowParticles.transform.localScale = BlockModel.Scale.x * Vector3.one * additionalScale;
					} else {
						int scaleXRoundToInt = Mathf.RoundToInt(BlockModel.Scale.x);
						int scaleYRoundToInt = Mathf.RoundToInt(BlockModel.Scale.y);
						int scaleZRoundToInt = Mathf.RoundToInt(BlockModel.Scale.z);
						
						// If any axis rounds to 0 (under 0.5), no grid is built and a single
						// billboard sized to the smallest axis is used.
						if (scaleXRoundToInt * scaleYRoundToInt * scaleZRoundToInt == 0) {
							BillboardForGlowParticles.transform.localScale = Mathf.Min(BlockModel.Scale.x, BlockModel.Scale.y, BlockModel.Scale.z) * 
								Vector3.one * additionalScale;
						} else {
							// Builds a grid with one billboard per rounded unit of each axis,
							// spaced 0.6 apart and centered. For example, scale (3,1,1) gives
							// three billboards at x = -0.6, 0 and 0.6.
							float centerOffsetMultiplier = 0.6f;
							
							for (int x = 0; x < scaleXRoundToInt; x++) {
								for (int y = 0; y < scaleYRoundToInt; y++) {
									for (int z = 0; z < scaleZRoundToInt; z++) {
										Renderer currentBillboard;
										// The first cell reuses the existing billboard; the other
										// cells get clones of it.
										if (x == 0 && y == 0 && z == 0) {
											currentBillboard = BillboardForGlowParticles;
										} else {
											currentBillboard = SFUnityTransformUtilities.InstantiateAndFullyCopyTransform<Renderer>(BillboardForGlowParticles);
										}
										
										currentBillboard.transform.localPosition = new Vector3(x * centerOffsetMultiplier - centerOffsetMultiplier * (scaleXRoundToInt - 1) * 0.5f,
																y * centerOffsetMultiplier - centerOffsetMultiplier * (scaleYRoundToInt - 1) * 0.5f,
																z * centerOffsetMultiplier - centerOffsetMultiplier * (scaleZRoundToInt - 1) * 0.5f);
										allGlowParticlesBillboards.Add(currentBillboard);
									}
								}
							}
						}
					}
					

					// Keeps BillboardForGlowParticles in the list at index 0 in the
					// single-billboard branches, where the loop above did not add it.
					if (!allGlowParticlesBillboards.Contains(BillboardForGlowParticles)) {
						allGlowParticlesBillboards.Insert(0, BillboardForGlowParticles);
					}
					
					// Reading MeshFilter.mesh gives each billboard its own mesh instance, so
					// vertex colors set on it stay with this block.
					if (_enableVertexColoring) {
						allGlowParticlesBillboardMeshes = new List<Mesh>();
						billboardVertexColor = new Color[4];
						
						for (int i = 0; i < allGlowParticlesBillboards.Count; i++) {
							allGlowParticlesBillboardMeshes.Add(allGlowParticlesBillboards[i].GetComponent<MeshFilter>().mesh);
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Registers each billboard as a quad in the shared batched renderer and turns off the
	/// billboard's own renderer, so it is drawn only through the batch. It needs
	/// SetupForBillboardGlowParticles to have run first; otherwise it returns early.
	/// </summary>
	public void SetupGlowBatchedQuadRendering(SFBatchedQuadOverlayRenderer batchedRenderer) {
        if (this.allGlowParticlesBillboards == null) {
            if (BlockUsesGlowParticles()) {
                Debug.LogWarning ("this.allGlowParticlesBillboards null!", this);
            }
            return;
        }
        
        if (this.allGlowParticlesBillboards.Count == 0) {
            Debug.LogWarning ("this.allGlowParticlesBillboards count is zero", this);
        }
		
		// The index array is reallocated only when the billboard count differs, so a repeated call
		// reuses it.
		if (glowParticlesBatchedIndexes == null || glowParticlesBatchedIndexes.Length != allGlowParticlesBillboards.Count) {
			glowParticlesBatchedIndexes = new int[this.allGlowParticlesBillboards.Count];
		}
		
		for (int i = 0; i < this.allGlowParticlesBillboards.Count; i++) {
            int currentGlowIndex = glowSeedValue + i * 3;
			// The roll is 90 degrees times (glowSeedValue + i*3) mod 4. With seed 5, billboard 0
			// gets 90 degrees and billboard 1 gets 0.
			int batchQuadIndex = batchedRenderer.AddRenderQuadToBatch(this.allGlowParticlesBillboards[i], 
																	this.allGlowParticlesBillboards[i].transform.localScale.y,
																	90 * (currentGlowIndex % 4), 0f);
			glowParticlesBatchedIndexes[i] = batchQuadIndex;
			this.allGlowParticlesBillboards[i].enabled = false;
		}
        
        // Colors the newly added quads at once instead of waiting for the next color change.
        UpdateBlockGlowColorToDefault();
        
    } 
    
    public void SetBillboardGlowParticlesEnabled(bool billboardParticlesEnabled) {
        if (allGlowParticlesBillboards != null) {
            for (int i = 0; i < allGlowParticlesBillboards.Count; i++) {
                Renderer currentRenderer = allGlowParticlesBillboards[i];
                
                currentRenderer.gameObject.SetActive(billboardParticlesEnabled);
            }
        }   
    }
    
    /// <summary>
    /// Used only when batching is off. Each billboard faces the camera, with an up vector chosen
    /// from four by its seed index, and every second group of four indexes is turned around 180
    /// degrees.
    /// </summary>
    public void UpdateBillboardGlowParticleDirection() {
		if (!kEnableQuadBatchRendering &&
			allGlowParticlesBillboards != null &&
			BillboardForGlowParticles != null &&
			BillboardForGlowParticles.gameObject.activeSelf) {
			for (int i = 0; i < allGlowParticlesBillboards.Count; i++) {
				int currentGlowIndex = glowSeedValue + i * 3;
				
				allGlowParticlesBillboards[i].transform.LookAt(GameplayContext.mainCameraController.transform, GameplayContext.GameAreaCamPerpendicularVectorForIndex(currentGlowIndex % 4));
				
				if ((currentGlowIndex % 8) >= 4) {
					allGlowParticlesBillboards[i].transform.Rotate(0f, 180f, 0f);
				}
			}
		}
    }
    
    /// <summary>
    /// Destroys the ore objects and their holder objects, then nulls the list so the next
    /// AddOreChunks call creates fresh chunks. It does nothing when the list is null or empty.
    /// </summary>
    public void RemoveAllOreChunks() {
        if (iridiumOreObjects != null && iridiumOreObjects.Count > 0) {
            for (int i = 0; i < iridiumOreObjects.Count; i++) {
                if (iridiumOreObjects[i] != null) {
                    Destroy(iridiumOreObjects[i].gameObject);
                }
            }
            // Holders are matched by the name AddOreChunks gives them, and only among the direct
            // children of BlockGameObject.
            for (int c = BlockGameObject.transform.childCount - 1; c >= 0; c--) {
                Transform child = BlockGameObject.transform.GetChild(c);
                if (child.name == "Iridium Holder") {
                    Destroy(child.gameObject);
                }
            }
            
            iridiumOreObjects = null;
        }
    }
    
    /// <summary>
    /// With a list already present, a matching count only re-registers the existing chunks with the
    /// batched renderer, and a different count logs an error; in both cases no chunk is added.
    /// </summary>
    public void AddOreChunks(int oreChunks) {
        if (oreChunks <= 0) {
            if (iridiumOreObjects != null && iridiumOreObjects.Count > 0) {
                Debug.LogError("Safety check failed, AddOreChunks(0) called on block that has non zero ore chunks! Count: " + iridiumOreObjects.Count, gameObject);
            }
            return;
        }
        
        if (iridiumOreObjects == null) {
            iridiumOreObjects = new List<SBIridiumOreObject>(oreChunks);
        } else {
            if (iridiumOreObjects != null) {
                if (iridiumOreObjects.Count != oreChunks) {
                    Debug.LogError("Safety check failed, oreChunks doesn't match what block already has: " + oreChunks + " vs: this.iridumOreChunks.Count: " + iridiumOreObjects.Count, gameObject);
                } else {
                    for (int i = 0; i < iridiumOreObjects.Count; i++) {
                        if (iridiumOreObjects[i] != null) {
                            if (kEnableQuadBatchRendering) {
                                iridiumOreObjects[i].SetupGlowForBatchedRenderer(GameplayContext.GameAreaController.batchedRendererForOreGlowBillboards);
                            }
                        }
                    }
                }
            }
            
            return;
        }
        
        // Rolls 0-1 choose a z face, 2-3 an x face and 4-5 a y face. With one chunk only 0-4 can
        // come up, so a single chunk is never put on the local -y face.
        int quadRoll = (oreChunks == 1? 5: 6); 
        
        // Positions are worked out for a unit cube, so a chosen face lies at ±0.5 on its axis.
        Vector3 blockScale = Vector3.one;
        
        for (int i = 0; i < oreChunks; i++) {
            int randomQuadRoll = SFMath.RandomPositiveInt() % quadRoll;
        
            Vector3 localPos = Vector3.one;
            
            if (randomQuadRoll == 0 || randomQuadRoll == 1) {
                localPos.z = (blockScale.z / 2.0f) * (randomQuadRoll == 0? -1: 1);
                // On side faces the height is taken from the upper half, and both in-face
                // coordinates are shrunk by 0.7, so x or z stays within ±0.35.
                localPos.y = SFMath.RandomWithinRange(0f, blockScale.y / 2f) * 0.7f;
                localPos.x = SFMath.RandomNegToPos(blockScale.x / 2f) * 0.7f;
            } else if (randomQuadRoll == 2 || randomQuadRoll == 3) {
                localPos.x = (blockScale.x / 2.0f) * (randomQuadRoll == 2? -1: 1);
                localPos.y = SFMath.RandomWithinRange(0f, blockScale.y / 2f) * 0.7f;
                localPos.z = SFMath.RandomNegToPos(blockScale.z / 2f) * 0.7f;
            } else if (randomQuadRoll == 4 || randomQuadRoll == 5) {
                localPos.y = (blockScale.x / 2.0f) * (randomQuadRoll == 5? -1: 1);
                localPos.x = SFMath.RandomNegToPos(blockScale.x / 2f) * 0.7f;
                localPos.z = SFMath.RandomNegToPos(blockScale.z / 2f) * 0.7f;
            }
            
            SBIridiumOreObject ironOreObject = SBObjectCache.SharedInstance.NewIridiumOreObjectWithGlow();
            
            // Each chunk sits under its own holder at the face point and gets a random rotation
            // inside it; RemoveAllOreChunks finds these holders by name.
            GameObject emptyIronHolder = new GameObject("Iridium Holder");
            
            emptyIronHolder.transform.parent = BlockGameObject.transform;
            emptyIronHolder.transform.localPosition = localPos;
            emptyIronHolder.transform.localRotation = Quaternion.identity;
                
            ironOreObject.transform.parent = emptyIronHolder.transform;
            ironOreObject.transform.localPosition = Vector3.zero;
            ironOreObject.transform.localRotation = UnityEngine.Random.rotation;
            
            if (kEnableQuadBatchRendering) {
                ironOreObject.SetupGlowForBatchedRenderer(GameplayContext.GameAreaController.batchedRendererForOreGlowBillboards);
            }
            
            iridiumOreObjects.Add(ironOreObject);
        }
    }
    
    /// <summary>
    /// Used only on the per-block material path: each block gets random main and bump texture
    /// offsets so that neighbouring blocks don't look the same.
    /// </summary>
    private void SetupRandomizedLook() {
		if (_enableVertexColoring) {
			return;
		}
        
        BlockGameObject.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(UnityEngine.Random.value, UnityEngine.Random.value));
        BlockGameObject.GetComponent<Renderer>().material.SetTextureOffset("_BumpMap", new Vector2(UnityEngine.Random.value, UnityEngine.Random.value));
    }
    
    
    /// <summary>
    /// Mean of the three edge lengths. For example, a 1x2x3 block gives 2.
    /// </summary>
    public float BlockSize() {
        return (BlockScale.x + BlockScale.y + BlockScale.z) / 3f;
    }
    
    private void ScaleIndexesOfUVArrayBy(int[] indexes, Vector2[] uvArray, Vector2 scale) {
        foreach (int index in indexes) {
            uvArray[index].x *= scale.x;
            uvArray[index].y *= scale.y;
        }
    }
	
	/// <summary>
	/// Divides both components by the smaller one when that is above 1. For example, (4, 2) becomes
	/// (2, 1), while (0.5, 3) stays unchanged.
	/// </summary>
	private Vector2 NormalizedUVScale(float uvScale1, float uvScale2) {
		Vector2 newVector = new Vector2(uvScale1, uvScale2);
		float minScalar = Mathf.Min(newVector.x, newVector.y);
		if (minScalar > 1f) {
			newVector = newVector / minScalar;
		}
		
		return newVector;
	}
    
    private void SetupForBlockType(SBBlockType blockType) {
		// Runs only while no base material is stored. With vertex coloring the shared material is
		// assigned, and otherwise the renderer's own material is kept as the base.
		if (BlockMaterialWithoutBonus == null) {
			if (_enableVertexColoring) {
				BlockGameObject.GetComponent<Renderer>().material = _sharedMainBlockMaterial;
			} else {
	            BlockMaterialWithoutBonus = BlockGameObject.GetComponent<Renderer>().material;
			}
        }
		
		if (SBPerformanceSettings.EnableRealTimeReflectionMeshForGameplayObject(SBGameplayObjectType.Block)) {
			RealTimeReflectionCube.SetActive(true);
		} else {
			Destroy(RealTimeReflectionCube);
		}
        
        if (blockType == SBBlockType.Normal ||
			blockType == SBBlockType.Detonation ||
			blockType == SBBlockType.BossOwned ||
			blockType == SBBlockType.Health) {
			
			// Detonation and health blocks always take the opaque material. Normal and boss-owned
			// blocks take it only when real-time reflections are off.
			if (blockType == SBBlockType.Detonation ||
				blockType == SBBlockType.Health ||
				((blockType == SBBlockType.Normal || blockType == SBBlockType.BossOwned) &&
				!SBPerformanceSettings.EnableRealTimeReflectionsForGameplayObject(SBGameplayObjectType.Block))) {
			if (_enableVertexColoring) {
				if (_sharedMainBlockMaterial == null) {
					

					// Created once from the opaque template with the vertex-color shader and a
					// white base and reflection color; each block's color then comes from its
					// vertex colors.
					_sharedMainBlockMaterial = Instantiate<Material>(BlockMaterialForNormalNonTransparent);
					
					_sharedMainBlockMaterial.shader = mainBlockVertexColorShader;
					_sharedMainBlockMaterial.color = Color.white;
				
					SFUnityMaterialUtilities.SetReflectionColorOfMaterial(Color.white, _sharedMainBlockMaterial);
				}
				
				// Keeps this block's own mesh instance and a color buffer sized to its vertex
				// count, for SetColorOfBlock.
				blockCubeMesh = BlockGameObject.GetComponent<MeshFilter>().mesh;
				blockVertexColors = new Color[blockCubeMesh.vertexCount];
				
				BlockGameObject.GetComponent<Renderer>().material = _sharedMainBlockMaterial;
			} else {
				BlockGameObject.GetComponent<Renderer>().material = Instantiate<Material>(BlockMaterialForNormalNonTransparent);
			}
			}
			
			if (blockType == SBBlockType.Normal ||
				blockType == SBBlockType.BossOwned) {
				if (SBPerformanceSettings.EnableRealTimeReflectionsForGameplayObject(SBGameplayObjectType.Block)) {
					RealTimeReflectionCube.SetActive(true);
					// With reflections on, the block gets its own reflection material and a
					// capture component that renders only the RealTimeReflection layer into a
					// 16-pixel cubemap on a clear background.
					BlockGameObject.GetComponent<Renderer>().material = Instantiate<Material>(BlockMaterialForRealTimeReflectionNormal);
					
					SFRealTimeReflectionController realtimeController = BlockGameObject.AddComponent<SFRealTimeReflectionController>();
					realtimeController.camClearFlags = CameraClearFlags.SolidColor;
					realtimeController.customCullingMask = (1 << (int)SBUnityLayers.RealTimeReflection);
					realtimeController.camBgColor = Color.clear;
					realtimeController.cubemapSize = 16;
				}
			}
            // Damageable types end up within 1..MaxHitPoints: a model with 0 hitpoints starts at
            // 1, and anything above 10 is cut to 10.
            if (Hitpoints == 0) {
                Hitpoints = 1;
            }
            
            float maxHitPoints = MaxHitPoints;
            if (this.Hitpoints >= maxHitPoints) {
                Hitpoints = maxHitPoints;
            }
            
            if (blockType == SBBlockType.Detonation) {
                ParticleSystem flashEmitter = AddNewSpecialityEmitterFromPrefab(DetonationBlockEmitterPrefab, true, true);
                
                // Default strength 0.5 gives detoNorm 1. As a second example, subtype 2 gives 0.2,
                // so detoNorm is 0.4, the emission multiplier is 0.75 and the glow multiplier is
                // 2.1.
                float detoNorm = Mathf.Clamp01(BlockTypeDetonationStrengthPercentage * 2f);
                flashEmitter.MultiplyEmissionRateSF(Mathf.Lerp(0.25f, 1.5f, detoNorm));
                
                // This adds the second detonation emitter. Update relies on the flash emitter
                // being at index 0 and the distortion emitter at index 1.
                ParticleSystem distortionEmitter = AddNewSpecialityEmitterFromPrefab(BlockDistortionEmitterPrefab, true, false);
                
                distortionEmitter.startColor = distortionEmitter.startColor.ColorWithAlpha(
	                distortionEmitter.startColor.a * Mathf.Lerp(0.65f, 1f, detoNorm)
                );
                
                glowParticleColorMultiplier = Mathf.Lerp(1.5f, 3f, detoNorm);
            } else if (blockType == SBBlockType.Health) {
                AddNewSpecialityEmitterFromPrefab(HealthBlockEmitterPrefab, true, true);
            }
            
            UpdateBlockColorToHitpoints(Hitpoints);
        }  else if (blockType == SBBlockType.Redirect) {
			// NoRedirect would give no directions, so it is promoted to Front.
			if (BlockTypeRedirectType == SBBlockRedirectType.NoRedirect) {
				BlockTypeRedirectType = SBBlockRedirectType.Front;
			}
			
            if (_sharedRedirectBlockMaterial == null) {
                _sharedRedirectBlockMaterial = Instantiate<Material>(BlockMaterialForRedirectBlock);
            }
            
            BlockGameObject.GetComponent<Renderer>().material = _sharedRedirectBlockMaterial;
			
    		// Sets mass 15 and spring 413 here; ReInitializeForBlockModel later multiplies the
    		// spring by 4.
    		SetupBlockPhysics(3.0f, 5.0f);
			
			CreateEmittersForRedirectBlock(BlockTypeRedirectType);
			
			// Redirect and unbreakable blocks show no glow, so both glow components are removed.
			if (GlowParticles != null) {
				Destroy(GlowParticles);
			}
			
			if (BillboardForGlowParticles != null) {
				Destroy(BillboardForGlowParticles);
			}
			
			if (RealTimeReflectionCube != null) {
				RealTimeReflectionCube.GetComponent<Renderer>().material.color = Color.blue;
			}
            
        } else if (blockType == SBBlockType.Unbreakable) {
            
            if (_sharedUnbreakableBlockMaterial == null) {
                _sharedUnbreakableBlockMaterial = Instantiate<Material>(BlockMaterialForUnbreakableBlock);
            }
            BlockGameObject.GetComponent<Renderer>().material = _sharedUnbreakableBlockMaterial;
            
    		SetupBlockPhysics(3.0f, 5.0f);
            
			if (GlowParticles != null) {
				Destroy(GlowParticles);
			}
			
			if (BillboardForGlowParticles != null) {
				Destroy(BillboardForGlowParticles);
			}
			if (RealTimeReflectionCube != null) {
				RealTimeReflectionCube.GetComponent<Renderer>().material.color = Color.gray;
			}
        } else {
			SFDebug.Assert(false, "unknown block type " + blockType);
		}
    }
	
    
    /// <summary>
    /// The base mass is 5 and the base spring is 82.6, each multiplied by its scalar. For example,
    /// (3, 5) gives mass 15 and spring 413. A block without a spring joint only gets a warning
    /// about the spring.
    /// </summary>
    private void SetupBlockPhysics(float massScalar, float springScalar) {
        BlockGameObject.GetComponent<Rigidbody>().mass = 5.0f * massScalar;
        SpringJoint mainSpringJoint = BlockGameObject.GetComponent<SpringJoint>();
        if (mainSpringJoint != null) {
            mainSpringJoint.spring = 82.6f * springScalar;
        } else {
            SFDebug.LogWarning("No spring found on block");
        }
    }
    
    /// <summary>
    /// Runs after the type setup, so a found bonus texture replaces the type material with the
    /// bonus material; a missing texture leaves the type material in place.
    /// </summary>
    private void SetupForBonusType(SBBonusType bonusType) {
        if (bonusType != SBBonusType.None) {
            
            Texture bonusTexture = SBObjectCache.SharedInstance.TextureForBonusType(BonusType);
            
            if (bonusTexture != null) {
                BlockGameObject.GetComponent<Renderer>().material = this.BlockMaterialWithBonus;
                BlockGameObject.GetComponent<Renderer>().material.SetTexture("_BonusTex", bonusTexture);
            }
        }
    }
    
    /// <summary>
    /// Takes a bonus cube from the pool. When inBlock is true it is parented inside the block at
    /// its center; otherwise it only copies the block's world pose.
    /// </summary>
    public SBBlockBonusCubeController CreateBonusCubeController(bool inBlock) {
        BonusCubeController = SBObjectCache.SharedInstance.BonusCubePool.NewObjectInstance();
        BonusCubeController.BonusModel = SBDataModelController.SharedInstance.BonusItemModelForType(BonusType);
        
        if (inBlock) {
            BonusCubeController.SetupForWithinBlock();
            BonusCubeController.transform.parent = BlockGameObject.transform;
            BonusCubeController.transform.localPosition = Vector3.zero;
            BonusCubeController.transform.localRotation = Quaternion.identity;
        } else {
            BonusCubeController.transform.position = transform.position;
            BonusCubeController.transform.rotation = transform.rotation;
        }
        
        return BonusCubeController;
    }

	/// <summary>
	/// Every emitter added here goes into SpecialityEmitters, which ResetToNormal destroys and
	/// SetVisibilityEnabled plays or stops. Its start size is multiplied by a value lerped from 1
	/// to 2 by where BlockSize falls between 1 and 3.
	/// </summary>
	private ParticleSystem AddNewSpecialityEmitterFromPrefab(ParticleSystem particleSysPrefab, bool matchEmissionToBlockSize = true, 
		bool matchStartSizeToBlockSize = true) {
		
		if (SpecialityEmitters == null) {
			SpecialityEmitters = new List<ParticleSystem>();
		}
		
		ParticleSystem newEmitter = Instantiate(particleSysPrefab, transform.position, transform.rotation);
		
		newEmitter.transform.parent = BlockGameObject.transform;
		newEmitter.transform.localScale = BlockScale;
		
		if (matchEmissionToBlockSize) {
			newEmitter.MultiplyEmissionRateSF(BlockSize());
		}
		
		if (matchStartSizeToBlockSize) {
			newEmitter.startSize *= Mathf.Lerp(1f, 2f, SFMath.PercentageOfValueBetweenValues(BlockSize(), 1f, 3f, true));
		}
		
		SpecialityEmitters.Add(newEmitter);
		
		return newEmitter;
	}
	
	/// <summary>
	/// Replaces SpecialityEmitters with two emitters per redirect direction. ThreeSide, for
	/// example, gives six.
	/// </summary>
	private void CreateEmittersForRedirectBlock(SBBlockRedirectType redirectType) {
		
		SBAxisDirectionType[] axisDirectionTypes = AxisDirectionTypesForRedirectType(redirectType);
		int numberOfEmitters = axisDirectionTypes.Length;
		
		SpecialityEmitters = new List<ParticleSystem>();
		for (int i = 0; i < numberOfEmitters; i++) {
			ParticleSystem emitter = Instantiate(RedirectBlockEmitterPrefab);
			
			emitter.transform.parent = BlockGameObject.transform;
			
			emitter.transform.localRotation = Quaternion.identity;
			Vector3 axisDirectionVector = SBTypes.VectorForAxisDirection(axisDirectionTypes[i]);
			Quaternion lookRotation = Quaternion.FromToRotation(Vector3.forward, axisDirectionVector);
			emitter.transform.localRotation = lookRotation;
			// The axis vector multiplied component-wise by half the block scale places the emitter
			// at the center of that face.
			emitter.transform.localPosition = SFMath.Vector3ValuesMultipliedByVector3(axisDirectionVector, BlockScale / 2f);
			emitter.gameObject.layer = 0;
			
			SpecialityEmitters.Add(emitter);
			
			// The paired copy is 40% of the size, with a 2-second lifetime, an emission rate of 30
			// and layer 29.
			ParticleSystem secondEmitter = SFUnityTransformUtilities.InstantiateAndFullyCopyTransform<ParticleSystem>(emitter);
			
			secondEmitter.transform.localScale = emitter.transform.localScale * 0.4f;
			secondEmitter.startLifetime = 2f;
			secondEmitter.SetEmissionRateSF(30f);
			
			secondEmitter.gameObject.layer = 29;
			
			SpecialityEmitters.Add(secondEmitter);
		}
	}
	
	/// <summary>
	/// Maps each layout to the block-local directions used for both emitters and duplicated fire.
	/// Any other value, such as NoRedirect, gives an empty array, so there are no emitters and no
	/// duplicates.
	/// </summary>
	public static SBAxisDirectionType[] AxisDirectionTypesForRedirectType(SBBlockRedirectType redirectType) {
		if (redirectType == SBBlockRedirectType.Front) {
			return new SBAxisDirectionType[]{SBAxisDirectionType.Forwards};
		} else if (redirectType == SBBlockRedirectType.FrontAdjacent) {
			return new SBAxisDirectionType[]{SBAxisDirectionType.Forwards, SBAxisDirectionType.Right};
		} else if (redirectType == SBBlockRedirectType.FrontBack) {
			return new SBAxisDirectionType[]{SBAxisDirectionType.Forwards, SBAxisDirectionType.Backwards};
		} else if (redirectType == SBBlockRedirectType.ThreeSide) {
			return new SBAxisDirectionType[]{SBAxisDirectionType.Forwards, SBAxisDirectionType.Left, SBAxisDirectionType.Right};
		} else if (redirectType == SBBlockRedirectType.FourSide) {
			return new SBAxisDirectionType[]{SBAxisDirectionType.Forwards, SBAxisDirectionType.Backwards, SBAxisDirectionType.Left, SBAxisDirectionType.Right};
		}
		
		Debug.LogWarning("0 emitters for redirect type " + redirectType);
		
		return new SBAxisDirectionType[]{};
	}
	
	
	/// <summary>
	/// Mathf.Lerp clamps its input, so the effect decays over one second after an impact. Right
	/// after a hit the values are playback 5.5 and start speed 2; at 0.5 s they are 3.25 and 1;
	/// from 1 s on they are 1 and 0.
	/// </summary>
	private void UpdateRedirectBlock() {
		float timeSinceLastImpact = SFTime.gameplayTime - lastImpactTimestamp;
		
		float currentPlaybackSpeed = Mathf.Lerp(5.5f, 1f, timeSinceLastImpact);
		float currentSpeedMultiplier = Mathf.Lerp(2f, 0f, timeSinceLastImpact);
		
		if (SpecialityEmitters != null) {
			foreach (ParticleSystem emitter in SpecialityEmitters) {
				emitter.playbackSpeed = currentPlaybackSpeed;
				emitter.startSpeed = currentSpeedMultiplier;
			}
		}
	}
	
	void Update () {
        if (enableLogging && Time.frameCount % 20 == 0) {
            Debug.Log("Block: Update", gameObject);
        }
        
        // Without a model or block object nothing can update, so the component switches itself
        // off.
        if (BlockModel == null || BlockGameObject == null) {
            Debug.Log("No blockModel, disabling");
            enabled = false;
            return;
        }
        
        if (IsAlive) {
            UpdatePhysicsRelatedLogic();
            UpdateMaterialEffects();
            UpdateBillboardGlowParticleDirection();
			if (BlockType == SBBlockType.Redirect) {
				UpdateRedirectBlock();
			}
            
			if (BlockType == SBBlockType.Detonation) {
				
				// The detonation setup adds exactly two emitters: the flash at index 0 and the
				// distortion at index 1. Both play faster as hitpoints fall, lerping from 0.333 up
				// to 1.5, and the flash is further scaled from 0.5 to 1 by detonation strength.
				if (SpecialityEmitters != null && SpecialityEmitters.Count == 2) {
					float playbackSpeedMultiplier = Mathf.Lerp(1.5f, 0.333f, SFMath.PercentageOfValueBetweenValues(Hitpoints, 0.1f, 3f, true));
					SpecialityEmitters[0].playbackSpeed = playbackSpeedMultiplier * 
						Mathf.Lerp(0.5f, 1f, SFMath.PercentageOfValueBetweenValues(BlockTypeDetonationStrengthPercentage, 0.1f, 0.5f, true));
					SpecialityEmitters[1].playbackSpeed = playbackSpeedMultiplier;
				}
			}
        } else {
            if (enableLogging && Time.frameCount % 20 == 0) {
                Debug.Log("Block, not alive!", gameObject);
            }
        }
    }
    
    /// <summary>
    /// While the anchor is awake, 10 consecutive near-rest frames, counted only once a second has
    /// passed since the last collision, put it to sleep. While it sleeps, a displaced block wakes
    /// it again.
    /// </summary>
    private void UpdatePhysicsRelatedLogic() {
        if (BlockAnchor.gameObject.activeSelf) {
			if (SFTime.gameplayTime - lastCollisionEventTime > 1f) {
            if (AnchorAndBlockGameObjectAreVeryCloseToRest()) {
                sequentialBlockAndAnchorAtRestCount++;
                
                if (sequentialBlockAndAnchorAtRestCount >= 10) {
                    BlockAnchor.gameObject.SetActive(false);
                    sequentialBlockAndAnchorAtRestCount = 0;
                }
            } else {
                sequentialBlockAndAnchorAtRestCount = 0;
            }
			}
            
            if (BlockGameObject != null && !isInFreeDriftMode) {
                // Counts how many fixed physics steps this frame spans, truncated to an int and
                // kept within 1..10. For example, a 0.05 s frame with 0.02 s fixed steps gives 2,
                // so positions are multiplied by 0.99^2 = 0.9801.
                int virtualPhysicsFramesPassed = (int) Mathf.Clamp(SFTime.gameplayDeltaTime / Time.fixedDeltaTime, 1, 10);
                
                
                float physicsFrameDampingReduction = SFMath.Pow(CorrectionDampening, virtualPhysicsFramesPassed);
               
                BlockGameObject.transform.localPosition *= physicsFrameDampingReduction;
                BlockAnchor.transform.localPosition *= physicsFrameDampingReduction;
				
            }
        } else {
            // Checks only every 15th frame, offset per block by BlockIdNum, and uses a looser
            // radius (1.5 times) before re-anchoring.
            if ((Time.frameCount + BlockIdNum) % 15 == 0 && 
				!AnchorAndBlockGameObjectAreVeryCloseToRest(1.5f)) {
                ReenablePhysicsAnchoring();
            }
        }
        
        
    }
    
    private bool AnchorAndBlockGameObjectAreVeryCloseToRest(float distScalar = 1f) {
        float blockSqrMag = Vector3.SqrMagnitude(BlockGameObject.transform.localPosition);
        float anchorSqrMag = Vector3.SqrMagnitude(BlockAnchor.transform.localPosition);
        
        // A squared distance of 0.0025 means a rest radius of 0.05 units; distScalar 1.5 widens it
        // to 0.075.
        float standardRestDistanceSqrMag = 0.5f * 0.5f * 0.01f;
        
        return blockSqrMag < standardRestDistanceSqrMag * distScalar * distScalar && 
                anchorSqrMag < standardRestDistanceSqrMag * distScalar * distScalar;
    }
    
    private void ReenablePhysicsAnchoring() {
        if (BlockAnchor != null) {
            BlockAnchor.gameObject.SetActive(true);
        }
        
        if (AnchorSpringJoint != null) {
            AnchorSpringJoint.connectedBody = BlockAnchor;
        }
    }
    
    /// <summary>
    /// Snaps both bodies to their local origin and clears every velocity; OnEnable calls it right
    /// after re-anchoring.
    /// </summary>
    private void ResetAnchorPhysics() {
        BlockGameObject.transform.localPosition = Vector3.zero;
        BlockAnchor.transform.localPosition = Vector3.zero;
        
        BlockAnchor.velocity = Vector3.zero;
        BlockAnchor.angularVelocity = Vector3.zero;
        
        BlockGameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
        BlockGameObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
    }
    
    /// <summary>
    /// Damageable types get a color from hitpoints, or from the override when one is set. On top of
    /// that comes a white flash that fades linearly: halfway through the flash, white times 0.8 is
    /// added.
    /// </summary>
    private void UpdateMaterialEffects() {
        if (BlockType == SBBlockType.Normal ||
			BlockType == SBBlockType.Detonation ||
			BlockType == SBBlockType.BossOwned ||
			BlockType == SBBlockType.Health) {
			Color currentColor = ColorForDamageLevel(Hitpoints);
			
			if (HitpointsColorOverride > 0f) {
				currentColor = ColorForDamageLevel(HitpointsColorOverride);
			}
			
			float timeSinceOrImpact = SFTime.gameplayTime - lastImpactTimestamp;
			if (timeSinceOrImpact <= lastFlashDuration) {
				float flashScalar = (1 - timeSinceOrImpact / lastFlashDuration);
				currentColor += Color.white * (flashScalar * 1.6f);
			}
			SetColorOfBlock(currentColor);
		}
        
        if (BonusType != SBBonusType.None) {
            // Bonus highlight strength swings between 0.27 and 1.0 as a sine of gameplay time,
            // repeating about every 2.28 seconds.
            BlockGameObject.GetComponent<Renderer>().material.SetFloat("_HighlightStrength", 0.27f + 0.73f * (Mathf.Sin(SFTime.gameplayTime * 2.75f) + 1f) / 2f);
        }
    }
    
    /// <summary>
    /// Particle glow is toggled only when realtime glow particles are allowed, and billboards only
    /// when they are not, matching whichever glow path the settings choose.
    /// </summary>
    public void SetVisibilityEnabled(bool enableVisibility) {
        BlockGameObject.GetComponent<MeshRenderer>().enabled = enableVisibility;
		
        if (GlowParticles != null && SBPerformanceSettings.AllowRealtimeBlockGlowParticles()) {
            GlowParticles.gameObject.SetActive(enableVisibility);
        }
		
        if (allGlowParticlesBillboards != null && !SBPerformanceSettings.AllowRealtimeBlockGlowParticles()) {
            for (int i = 0; i < allGlowParticlesBillboards.Count; i++) {
                allGlowParticlesBillboards[i].gameObject.SetActive(enableVisibility);
            }
        }
		
		if (SpecialityEmitters != null) {
			foreach (ParticleSystem emitter in SpecialityEmitters) {
				if (enableVisibility) {
					emitter.Play();
				} else {
					emitter.Stop();
				}
			}
		}
    }
    
    #region GameplayObjectController

    public override SBGameplayObjectType GameplayObjectType {get{return SBGameplayObjectType.Block;}}
    
    /// <summary>
    /// Adds the block body's spring displacement to the base position, so the result follows the
    /// block as it swings.
    /// </summary>
    public override Vector3 GameAreaPosition() {
        return base.GameAreaPosition() + BlockGameObject.transform.localPosition;
    }
    

    
    public override Rigidbody GameplayRigidbody() {
        return BlockGameObject.GetComponent<Rigidbody>();
    }
    
    public void ResetRigidbodyForces() {
        this.GameplayRigidbody().velocity = Vector3.zero;
        this.BlockGameObject.transform.localPosition = Vector3.zero;
    }
    
    /// <summary>
    /// Any collision wakes the anchor and restarts the rest timer. Block-on-block contacts stop
    /// there. For a redirect block, redirection runs before damage.
    /// </summary>
    public void HitWithColliderInfoOnState(Collision collisionInfo, bool onEnter) {
		
        GameObject otherObject = collisionInfo.gameObject;

        if (!BlockAnchor.gameObject.activeSelf) {
            ReenablePhysicsAnchoring();
        }
        
        lastCollisionEventTime = SFTime.gameplayTime;
        
        SBGameplayObjectController otherGameplayObjController = otherObject.GetComponent<SBGameplayObjectController>();
		
		if (otherGameplayObjController == null) {
			SFDebug.LogWarning("Block hit object with null gameplayObjectController, " + otherObject);
			return;
		}
		
		if (otherGameplayObjController.GameplayObjectType == SBGameplayObjectType.Block) {
			return;
		}
		
		
		if (BlockType == SBBlockType.Redirect) {
			RedirectEnergyFromImpactWithGameplayObjectController(otherGameplayObjController, onEnter);
		}
		
		RespondToImpactWithGameplayObjectController(otherGameplayObjController, onEnter);
    }
    
    private void RespondToImpactWithGameplayObjectController(SBGameplayObjectController gameplayObjectController, bool onEnter) {
        
        
        // Damage is 0 when the other object reports that it doesn't affect this block type. The
        // debug supercharge multiplies any positive damage by 100.
        float dmgFromImpactWithOtherObj = gameplayObjectController.DamageAffectsBlockType(BlockType) ? gameplayObjectController.DamageEffectAmount() : 0f;
        
        if (SBDebugController.SharedInstance.debugSuperChargedWeapons && dmgFromImpactWithOtherObj > 0f) {
            dmgFromImpactWithOtherObj *= 100;
        }
        
		SBGameplayObjectType colliderGameplayObjectType = gameplayObjectController.GameplayObjectType;
		
        // Projectiles count when contact begins, and balls count only on the call where onEnter is
        // false; other combinations deal no damage here.
        if ((onEnter && (colliderGameplayObjectType == SBGameplayObjectType.CannonFire || 
			colliderGameplayObjectType == SBGameplayObjectType.MissileFire ||
			colliderGameplayObjectType == SBGameplayObjectType.LineShotFire)) ||
            (!onEnter && colliderGameplayObjectType == SBGameplayObjectType.Ball)) {
			
			// Destruction is predicted before hitpoints change, so the projectile is told whether
			// this hit kills the block and a killing hit plays no impact audio.
			bool blockWillBeDestroyed = DamageWillDestroyBlock(dmgFromImpactWithOtherObj);
            
			// Redirect blocks don't damage the projectile, and an unbreakable block lets a missile
			// squeeze past when that option is on.
			if (BlockType != SBBlockType.Redirect && !GameplayObjectShouldTryToSqueezePastBlock(gameplayObjectController)) {
            	gameplayObjectController.DamageAffectedGameplayObject(this, blockWillBeDestroyed);
			}
			
			if (!blockWillBeDestroyed) {
            	PlayImpactAudio(colliderGameplayObjectType);
			}
            
            ReduceHitpointsBy(dmgFromImpactWithOtherObj);
		} else if (colliderGameplayObjectType == SBGameplayObjectType.DetonationShotFire ||
			colliderGameplayObjectType == SBGameplayObjectType.LineShotFire) {
			Debug.LogWarning("May need implementation here in SBBlockController.RespondToImpactWithGameplayObjectController()", gameObject);
        }
        
    }
    
    /// <summary>
    /// A weapon shot is redirected once it has flown for more than 0.05 s, and only if it has not
    /// been duplicated yet. A ball, matched by its exact type, is copied into a temporary cannon
    /// shot that serves as the template and is destroyed right after.
    /// </summary>
    private void RedirectEnergyFromImpactWithGameplayObjectController(SBGameplayObjectController gameplayObjectController, bool onEnter) {
        if (gameplayObjectController.GetType().IsSubclassOf (typeof (SBWeaponShotController))) {
        	SBWeaponShotController weaponShot = (SBWeaponShotController) gameplayObjectController;
			if (!weaponShot.HasBeenDuplicated && weaponShot.TimeSinceLaunch() > 0.05f) {
				WasImpactedByRedirectableEnergy(weaponShot);
			}
		} else if (gameplayObjectController.GetType() == typeof(SBBallController) && onEnter) {
			
			SBBallController ball = (SBBallController) gameplayObjectController;
			SBCannonShotController currentCannonModelSim = SBObjectCache.SharedInstance.NewCannonShotControllerForModel(
				SBCannonFireModel.ModelFromBallModel(ball.BallModel)
			);
			
			currentCannonModelSim.GameplayContext = GameplayContext;
			
			currentCannonModelSim.MultiplayerId = ball.MultiplayerId;
			
			WasImpactedByRedirectableEnergy(currentCannonModelSim);
			
			Destroy(currentCannonModelSim.gameObject);
		}
    }
    #endregion
    
    #region Health (Hitpoints)
    /// <summary>
    /// Only blocks needed for level completion take this damage, and they report true even when the
    /// modifiers reduce it to 0.
    /// </summary>
    public override bool HitWithDamage(float dmg, SBDamageType damageType) {
        if (MustBeDestroyedForLevelComplete()) {
            ReduceHitpointsBy(dmg);
            return true;
        }
        
        return false;
    }
    
    /// <summary>
    /// Only electro damage is reported as relevant, and only for blocks that must be destroyed.
    /// </summary>
    public bool ReactsToDamageType(SBDamageType damageType) {
        if (damageType == SBDamageType.Electro) {
            return MustBeDestroyedForLevelComplete();
        }
        
        return false;
    }
    
    private bool DamageWillDestroyBlock(float dmg) {
		return DamageAfterAllModifiers(dmg) >= Hitpoints;
	}
	
	/// <summary>
	/// Indestructible blocks get 0. Other blocks divide damage by the number of active paddles
	/// above one and then by BlockSizeVolumeSqrt. For example, 4 damage with 2 paddles on a 2x2x2
	/// block gives 4/2/2.83 ≈ 0.71.
	/// </summary>
	private float DamageAfterAllModifiers(float dmg) {
        
		if (SBDebugController.SharedInstance.invincibleBlocks) {
            dmg = 0f;
        }
        if (BlockCannotBeDamaged()) {
            dmg = 0f;
        } else {
			if (GameplayContext != null && GameplayContext.TotalActivePaddleControllers() > 1) {
				dmg /= GameplayContext.TotalActivePaddleControllers();
			}
			
            dmg /= BlockSizeVolumeSqrt;
        }
        
        return dmg;
	}
    
    /// <summary>
    /// Returns true only when this call kills the block. The impact time is updated even for zero
    /// damage, which restarts the redirect emitter burst, but a flash starts only for positive
    /// damage.
    /// </summary>
    private bool ReduceHitpointsBy(float dmg) {
        if (IsDead) {
            return false;
        }
        
        dmg = DamageAfterAllModifiers(dmg);
        
        lastImpactTimestamp = SFTime.gameplayTime;
        if (dmg > 0f) {
            DamageFlashForDuration(0.5f);
        }
        
        float priorHitpoints = Hitpoints;
        Hitpoints -= dmg;
        
        if (Hitpoints <= 0) {
            KillWithPriorHitpoints(priorHitpoints);
            return true;
        }
        return false;
    }
    
    public void ForceDamageFlashForDuration(float duration) {
        lastImpactTimestamp = SFTime.gameplayTime;
        DamageFlashForDuration(duration);
    }
    
    public void ForceExplode() {
        HitpointsDepletedByImpact();
    }
    
    /// <summary>
    /// Keeps the longer duration while a flash is still running; once the current flash has ended,
    /// the new duration replaces it.
    /// </summary>
    private void DamageFlashForDuration(float duration) {
        float timeSinceLastImpact = SFTime.gameplayTime - lastImpactTimestamp;
        if (timeSinceLastImpact >= lastFlashDuration ||
            duration > lastFlashDuration) {
            lastFlashDuration = duration;
        }
    }
    
    /// <summary>
    /// Hitpoints go to 0, but the prior value is kept so the dying block is colored as it was
    /// before the hit.
    /// </summary>
    private void KillWithPriorHitpoints(float prevHitPoints) {
        Hitpoints = 0;
        hitpointsPriorToDeathBlow = prevHitPoints;
        HitpointsDepletedByImpact();
    }
    #endregion
    
    #region SBBlockController sound
    
    /// <summary>
    /// Cannon and ball hits on non-redirect blocks play a pitch-varied clip, plus the chime unless
    /// the block is unbreakable. Missiles make sound only on redirect blocks.
    /// </summary>
    private void PlayImpactAudio(SBGameplayObjectType gameplayObjType) {
		bool isUnbreakableBlock = BlockType == SBBlockType.Unbreakable;
		
        if (gameplayObjType == SBGameplayObjectType.CannonFire) {
			if (BlockType == SBBlockType.Redirect) {
				PlayRandomAudioFromClips(1.0f, 0.1f, RedirectImpactAudioClip);
			} else {
				PlayRandomAudioFromClips(SFMath.RandomFromValueWithPercentageDeviation(ImpactCannonAudioBasePitch, impactPitchVariance), ImpactCannonAudioBaseVolume, 
										 isUnbreakableBlock? UnbreakableImpactCannonAudioClip: ImpactCannonAudioClip);
			}
            
			if (!isUnbreakableBlock) {
				DamageChimeAudioSource.volume = BlockType == SBBlockType.Redirect? 1f: 0.5f;
				DamageChimeAudioSource.Play();
			}
		} else if (gameplayObjType == SBGameplayObjectType.Ball) {
			if (BlockType == SBBlockType.Redirect) {
				PlayRandomAudioFromClips(1.0f, 0.1f, RedirectImpactAudioClip);
			} else {
				// Unbreakable blocks hit by a ball use a pitch near 2.25 with 0.2 deviation at
				// volume 0.7; other blocks use the inspector base values.
				float basePitch = isUnbreakableBlock? SFMath.RandomFromValueWithPercentageDeviation(2.25f, 0.2f): SFMath.RandomFromValueWithPercentageDeviation(ImpactBallAudioBasePitch, impactPitchVariance);
				float baseVolume = isUnbreakableBlock? 0.7f: ImpactBallAudioBaseVolume;
				
				PlayRandomAudioFromClips(basePitch, baseVolume, 
										 isUnbreakableBlock? UnbreakableImpactBallAudioClip: ImpactBallAudioClip);
			}
			if (!isUnbreakableBlock) {
				DamageChimeAudioSource.volume = BlockType == SBBlockType.Redirect? 1f: 0.6f;
				DamageChimeAudioSource.Play();
			}
		} else if (gameplayObjType == SBGameplayObjectType.MissileFire){
			if (BlockType == SBBlockType.Redirect) {
				PlayRandomAudioFromClips(1.0f, 0.1f, RedirectImpactAudioClip);
			}
		}
    }
    
    /// <summary>
    /// Picks one of the given clips at random and plays it through DamageAudioSource with the given
    /// pitch and volume, replacing any clip already playing there.
    /// </summary>
    private void PlayRandomAudioFromClips(float pitch, float baseBolume, params AudioClip[] audioClips) {
        if (audioClips != null && 
		DamageAudioSource != null &&
		audioClips.Length > 0) {
            AudioClip audClip = audioClips[SFMath.RandomIndexForArrayOfLength(audioClips.Length)];
            DamageAudioSource.clip = audClip;
            
			DamageAudioSource.volume = baseBolume;
			DamageAudioSource.pitch = pitch;
			
			
			DamageAudioSource.Play();
        } else {
            SFDebug.Log("Can't play audio, " + audioClips + " " + DamageAudioSource + " " + audioClips.Length);
        }
        
    }
	
	#endregion
	
	
	#region SBBlockController glow?
	
	
	/// <summary>
	/// Fires one duplicate per direction of this block's layout. Marking the shot as duplicated
	/// stops other redirect blocks from duplicating it again.
	/// </summary>
	private void WasImpactedByRedirectableEnergy(SBWeaponShotController weaponShot) {
		if (GameplayContext == null) {
			SFDebug.LogWarning("Can't duplicate, no context");
            return;
		}
		SBAxisDirectionType[] axisDirectionTypes = AxisDirectionTypesForRedirectType(BlockTypeRedirectType);
		
		for (int i = 0; i < axisDirectionTypes.Length; i++) {
			RedirectWeaponFireAlongDirection(weaponShot, SBTypes.TransformDirectForAxisDirection(base.transform, axisDirectionTypes[i]), 
											SBTypes.ValueForAxisDirectionOfVector(axisDirectionTypes[i], BlockScale));
		}
		
		weaponShot.HasBeenDuplicated = true;
	}
	
	private void RedirectWeaponFireAlongDirection(SBWeaponShotController weaponShot, Vector3 direction, float scalar) {
        Vector3 localDirection = GameplayContext.GameAreaController.gameObjectsParent.transform.InverseTransformDirection(direction);
        
        // Spawns the duplicate outside the block face: 0.5 plus half the block's extent along that
        // axis from the center. For example, an extent of 2 gives 1.5 units. The result is
        // converted into the game-objects parent's local space.
        Vector3 localPosPostRedirect = GameplayContext.GameAreaController.gameObjectsParent.transform.InverseTransformPoint(
            BlockGameObject.transform.position + (direction * (0.5f + (Mathf.Abs(scalar) / 2f)))
        );
        
        GameplayContext.GameAreaController.WeaponFireController.DuplicateWeaponFire(weaponShot, localPosPostRedirect, localDirection);
	}
    
    #endregion
    
    #region multiplayer
    
    /// <summary>
    /// A positive value replaces the local hitpoints as they are, and zero or less kills the block.
    /// </summary>
    public void MultiplayerReceivedLowerHitpoints(float hitpoints) {
        if (hitpoints > 0) {
            Hitpoints = hitpoints;
        } else {
            KillWithPriorHitpoints(Hitpoints);
        }
    }
    
    #endregion
    
    #region block color logic
    
    private void UpdateBlockColorToHitpoints(float hitpoints) {
        // Zero is skipped, so a dead block keeps its last color.
        if (hitpoints == 0) {
            SFDebug.LogWarning("hitpoints are < zero, can't update color");
            return;
        }
        SetColorOfBlock(ColorForDamageLevel(hitpoints));
    }
	
	private float MaxHitPoints {
		get {
			return 10f;
		}
	}
    
    /// <summary>
    /// Unbreakable blocks always use a fixed gray. Other blocks sample the shared gradient at
    /// hitpoints/10, so 2.5 samples at 0.25, and negative values are raised to 0.
    /// </summary>
    private Color ColorForDamageLevel(float dmgLvl) {
		if (BlockType == SBBlockType.Unbreakable) {
			return new Color(0.2980392f, 0.2980392f, 0.2980392f);
		}
		
        if (dmgLvl < 0) {
            dmgLvl = 0;
        }
        if (SBObjectCache.SharedInstance != null) {
            return SBObjectCache.SharedInstance.BlockColorsGradient.Evaluate(dmgLvl / 10.0f);
        }
        
        return Color.white;
    }
	
	private void MaterialWasUpdated() {
		lastSetColor = Color.clear;
	}
    
    /// <summary>
    /// Skipped for unbreakable and redirect blocks and for repeats of the cached color. The color's
    /// alpha is dropped from the block itself but still scales the glow, and the reflection color
    /// is the diffuse color halfway to black.
    /// </summary>
    private void SetColorOfBlock(Color colorValIn) {
		if (BlockType == SBBlockType.Unbreakable ||
			BlockType == SBBlockType.Redirect) {
			return;
		}
		
		if (colorValIn == lastSetColor) {
			return;
		}
		
		lastSetColor = colorValIn;
		
        Color diffuseColor = colorValIn;
        diffuseColor.a = 1f;
		
		float colorValInAlpha = colorValIn.a;
        
        Color reflectionColor = Color.Lerp(diffuseColor, Color.black, 0.5f);
		
        // Bonus blocks use the bonus material, so they are colored through the material even when
        // vertex coloring is on.
        if (_enableVertexColoring && BonusType == SBBonusType.None) {
			if (blockCubeMesh != null && 
				blockVertexColors != null) {
                for (int i = 0; i < blockVertexColors.Length; i++) {
                    blockVertexColors[i] = diffuseColor;
                }
				
				blockCubeMesh.colors = blockVertexColors;
			} else {
				Debug.LogWarning("blockCubeMesh or blockVertexColors is null, blockCubeMesh:" + blockCubeMesh + " blockVertexColors: " + blockVertexColors, gameObject);
			}
        } else {
            BlockGameObject.GetComponent<Renderer>().material.color = diffuseColor;
            SFUnityMaterialUtilities.SetReflectionColorOfMaterial(reflectionColor, BlockGameObject.GetComponent<Renderer>().material);
        }
        
        UpdateBlockGlowColor(diffuseColor, colorValInAlpha);
        
        SetColorOfIridiumGlows(colorValIn, 0.5f);
		
        
        if (RealTimeReflectionCube != null) {
            RealTimeReflectionCube.GetComponent<Renderer>().material.color = diffuseColor;
        }
    }
    
    private void UpdateBlockGlowColorToDefault() {
        UpdateBlockGlowColor(ColorForDamageLevel(Hitpoints), 1f);
    }
    
    /// <summary>
    /// Glow strength lerps from 0.2 to 0.1 as hitpoints move from 0.25 to 1.25, and is scaled by
    /// the detonation multiplier. The particle alpha is that strength times 1.45, and the billboard
    /// alpha is 2.5 times that.
    /// </summary>
    private void UpdateBlockGlowColor(Color blockColor, float colorValInAlpha) {
        if (GlowParticles != null || BillboardForGlowParticles != null) {
            float currentValForGlow = 
			Mathf.Lerp(0.2f, 0.1f, SFMath.PercentageOfValueBetweenValues(Hitpoints, 0.25f, 1.25f, true)) * glowParticleColorMultiplier;
			
            Color whiteGlowColor = Color.Lerp(blockColor, Color.white, 0.18f);
            if (GlowParticles != null) {
                SetColorOfGlowParticles(GlowParticles, new Color(whiteGlowColor.r, whiteGlowColor.g, whiteGlowColor.b, currentValForGlow * 2.9f * 0.5f * colorValInAlpha));
            }
            if (BillboardForGlowParticles != null) {
                Color colorForGlowRender = new Color(whiteGlowColor.r, whiteGlowColor.g, whiteGlowColor.b, 
				        currentValForGlow * 2.9f * 0.5f * colorValInAlpha * 2.5f);
					
                if (_enableVertexColoring) {
                    SetVertexColoringOfAllGlowBillboards(colorForGlowRender);
                } else {
                    SetColorOfGlowParticlesRenderer(BillboardForGlowParticles, colorForGlowRender);
                }
            }
        }
    }
    
    public static void SetColorOfGlowParticles(ParticleSystem glowParticlesIn, Color glowParticlesNewColor) {
        SFUnityMaterialUtilities.SetTintColorOfMaterial(glowParticlesNewColor, glowParticlesIn.GetComponent<Renderer>().material);
    }
    private static void SetColorOfGlowParticlesRenderer(Renderer glowParticlesRenderer, Color glowParticlesNewColor) {
        SFUnityMaterialUtilities.SetTintColorOfMaterial(glowParticlesNewColor, glowParticlesRenderer.material);
    }
    
    /// <summary>
    /// Recolors both the batched quads, through their stored indexes, and the per-billboard mesh
    /// colors, whichever of them exist.
    /// </summary>
    private void SetVertexColoringOfAllGlowBillboards(Color glowParticlesNewColor) {
        if (kEnableQuadBatchRendering && glowParticlesBatchedIndexes != null) {
            for (int i = 0; i < glowParticlesBatchedIndexes.Length; i++) {
                if (GameplayContext.GameAreaController.batchedRendererForBlockGlowBillboards != null) {
                    GameplayContext.GameAreaController.batchedRendererForBlockGlowBillboards.SetQuadIndexToColor(glowParticlesBatchedIndexes[i], glowParticlesNewColor);
                }
            }
        }
		if (_enableVertexColoring && this.allGlowParticlesBillboardMeshes != null) {
			for (int i = 0; i < 4; i++) {
				billboardVertexColor[i] = glowParticlesNewColor;
			}
			for (int j = 0; j < this.allGlowParticlesBillboardMeshes.Count; j++) {
				this.allGlowParticlesBillboardMeshes[j].colors = billboardVertexColor;
			}
		} else if (!kEnableQuadBatchRendering) {
			SFDebug.LogWarning("Vertex coloring not enabled, _enableVertexColoring: " + _enableVertexColoring + " allGlowBillboards: " + this.allGlowParticlesBillboardMeshes, this.gameObject);
		}
    }
    
    private float MiscDebugScalar(int index, string description) {
        return 1f;
    }
    
    /// <summary>
    /// Ore glows take the block color moved 35% toward white, with an alpha set by the caller: 0.5
    /// normally and 0.75 on death.
    /// </summary>
    private void SetColorOfIridiumGlows(Color colorValIn, float alpha) {
        if (iridiumOreObjects != null) {
            Color chunkColor = Color.Lerp(colorValIn, Color.white, 0.35f);
            
            chunkColor.a = alpha;
            
            foreach (SBIridiumOreObject ironChunk in iridiumOreObjects) {
                ironChunk.SetGlowColor(chunkColor);
            }
        }
    }
    
    /// <summary>
    /// On the vertex-color path every vertex holds the same color, so the first entry gives the
    /// block's color.
    /// </summary>
    public Color ColorOfBlock() {
        if (_enableVertexColoring && IsColorable() && blockVertexColors != null && BonusType == SBBonusType.None) {
            return blockVertexColors[0];
        } else {
            return BlockGameObject.GetComponent<Renderer>().material.color;
        }
    }
    #endregion
    
    #region SBObjectDataModelInstanceProtocol
    /// <summary>
    /// Clones the model and writes in the current position, rotation and scale; hitpoints come from
    /// the model, not from Hitpoints.
    /// </summary>
    public override SBGameplayObjectModel DataModelRepresentation() {
        SBBlockModel newModel = BlockModel.Clone();
        if (GameplayContext != null) {
            newModel.RelativePosition = GameplayContext.GameAreaController.RelativePositionForFieldPosition(transform.localPosition);
        } else {
            SFDebug.LogWarning("DataModelRepresentation() of Block won't have position, no gameplay context");
        }
        
        newModel.Rotation = transform.localRotation;
        newModel.Scale = BlockScale;

        return newModel;
    }
    #endregion
    
    #region Visual identity
    /// <summary>
    /// Compares scale, type and subtype, and optionally the model hitpoints, all taken from the
    /// models rather than from the current state.
    /// </summary>
    public bool IsVisuallyIdenticalToBlock(SBBlockController otherBlock, bool includingHitPoints = true) {
        return SFMath.ValuesAreCloseToEqual(BlockModel.Scale, otherBlock.BlockModel.Scale) &&
                BlockModel.BlockType == otherBlock.BlockModel.BlockType &&
				BlockModel.BlockSubType == otherBlock.BlockModel.BlockSubType &&
                (!includingHitPoints || SFMath.ValuesAreCloseToEqual(BlockModel.Hitpoints, otherBlock.BlockModel.Hitpoints));
    }
    #endregion
    
    #region physics
    public void SetRendererAndPhysicsEnabled(bool toEnable) {
        BlockGameObject.GetComponent<Renderer>().enabled = toEnable;
        BlockGameObject.GetComponent<Collider>().enabled = toEnable;
    }
    
    public void DisableAllDynamics() {
        SBGameObjectMovementController[] movementControllers = GetComponents<SBGameObjectMovementController>();
        
        for (int i = 0; i < movementControllers.Length; i++) {
            movementControllers[i].enabled = false;
        }       
    }
    
    public void BeginFreeDriftMode() {
        isInFreeDriftMode = true;
    }
    
    #endregion
    
    #region accessors
    public List<SBIridiumOreObject> IridiumOreObjects() {
        return iridiumOreObjects;
    }
    
    /// <summary>
    /// Boss-owned blocks count only with the Damagable subtype; unbreakable and redirect blocks
    /// never count.
    /// </summary>
    public bool MustBeDestroyedForLevelComplete() {
        return BlockType == SBBlockType.Normal ||
			BlockType == SBBlockType.Detonation ||
			BlockType == SBBlockType.Health ||
			(BlockType == SBBlockType.BossOwned && BlockTypeBossOwnedSubType == SBBossOwnedBlockSubType.Damagable);
    }
	
	/// <summary>
	/// Only missiles against unbreakable blocks, and only while the weapon-shot option is on.
	/// </summary>
	public bool GameplayObjectShouldTryToSqueezePastBlock(SBGameplayObjectController gameplayObject) {
		if (!SBWeaponShotController.EnableLargeProjectileUnbreakableSqueezing()) {
			return false;
		}
		
		return BlockType == SBBlockType.Unbreakable && gameplayObject.GameplayObjectType == SBGameplayObjectType.MissileFire;
	}
    
    public bool IsColorable() {
        return BlockType == SBBlockType.Normal ||
			BlockType == SBBlockType.Detonation ||
			BlockType == SBBlockType.BossOwned;
    }
    
    /// <summary>
    /// Boss-owned blocks are indestructible unless their subtype is Damagable, and unbreakable and
    /// redirect blocks always are.
    /// </summary>
    public bool BlockCannotBeDamaged() {
		if (BlockType == SBBlockType.BossOwned && BlockTypeBossOwnedSubType != SBBossOwnedBlockSubType.Damagable) {
			return true;
		}
        return BlockType == SBBlockType.Unbreakable ||
			BlockType == SBBlockType.Redirect;
    }
    
    public bool BlockUsesGlowParticles() {
        return BlockType == SBBlockType.Normal ||
			BlockType == SBBlockType.Detonation ||
			BlockType == SBBlockType.Health ||
			BlockType == SBBlockType.BossOwned;
    }
    
    public bool BlockCanBeDamaged() {
        return !BlockCannotBeDamaged();
    }
    #endregion
    
    #region instantiation
    /// <summary>
    /// Runs once per life because of the IsDead guard. A detonation block is colored as if it had 1
    /// hitpoint; other blocks use the value before the killing hit. The cached explosion is set up
    /// from the block before the context is told that it died.
    /// </summary>
    private void HitpointsDepletedByImpact() {
        if (!IsDead) {
            IsDead = true;
			if (BlockType == SBBlockType.Detonation) {
				UpdateBlockColorToHitpoints(1);
			} else {
            	UpdateBlockColorToHitpoints(hitpointsPriorToDeathBlow);
			}
            SetColorOfIridiumGlows(ColorOfBlock(), 0.75f);
			
			
            if (GameplayContext != null) {
                SBBlockExplosionController newBlockExplosion = GameplayContext.GameAreaController.CachedBlockExplosionController();
            
                newBlockExplosion.SetupFromBlock(this);
			
                GameplayContext.BlockHitpointsDepleted(this);
            }
        }
    }
    
    public void SetupAsDestroyed() {
        gameObject.SetActive(false);
    }
	
	/// <summary>
	/// Hitpoints return to the model value only when the block is not alive.
	/// </summary>
	public void RestoreToFullHitpoints() {
		if (!IsAlive) {
			IsAlive = true;
			
            Hitpoints = BlockModel.Hitpoints;
		}
	}
    
    /// <summary>
    /// Picks a random rotation the first time it is read and keeps it until the value goes back to
    /// identity.
    /// </summary>
    public Quaternion RespawnStartRotation {
        get {
            if (_respawnStartRotation == Quaternion.identity) {
                _respawnStartRotation = UnityEngine.Random.rotation;
            }
            return _respawnStartRotation;
        }
    }
    
    public float RespawnStartHitpoints { get; set;}
    
    /// <summary>
    /// Rotation and scale move from the start pose to rest. For example, at 0.5 the scale is 0.505.
    /// </summary>
    public void SetRespawnAnimationToPercentage(float percentage) {
        BlockGameObject.transform.localRotation = Quaternion.Lerp(RespawnStartRotation, Quaternion.identity, percentage);
        
        BlockGameObject.transform.localScale = Vector3.Lerp(Vector3.one * 0.01f, Vector3.one, percentage);
    }
    
    /// <summary>
    /// Animates the displayed health from RespawnStartHitpoints up to Hitpoints. At exactly 1 the
    /// override is cleared so the real hitpoints take over.
    /// </summary>
    public void SetRespawnHitpointsAnimationToPercentage(float percentage) {
		HitpointsColorOverride = Mathf.Lerp(RespawnStartHitpoints, Hitpoints, percentage);
		if (percentage == 1f) {
			HitpointsColorOverride = 0f;
		}
    }
    
    public void WillReuseObject () {
        gameObject.SetActive(true);
    }
    #endregion
    
    #region misc
    /// <summary>
    /// Logs a C#-style if/else snippet built from the debug start location, the level value and
    /// this block's id, with the literal token BONUSTYPE in it.
    /// </summary>
    [ContextMenu("Print Id Num")]
    public void PrintIdNumber() {
		string toLog = "else if (locationType == SBGalaxyLocationType." + SBDebugController.SharedInstance.gameplayStartLocation + ") {" + "\n\t" +
						"else if (levelNumber == " + SBDebugController.SharedInstance.gameplayStartLevelValue + " && blockNumber == " + BlockIdNum + ") {" + "\n\t\t" + "return SBBonusType.BONUSTYPE;" + "\n" + "\t" + "}" + "\n" + "}";
        Debug.Log(toLog);
    }
	#endregion
}
