/*
 * Builds and runs the particle effects along the edges of the playing field. SetupForFieldSize
 * places one emitter per edge through CreateEdgeEffect and AddEdgeEffectSection, and skips the
 * front edge on quickplay levels. Each emitter carries a reflection child under the reflection
 * effects controller, and edges that do not respond to external forces also get a pair of
 * reflector quads. The emitter and reflector lists built there are what the color and stop methods
 * walk over. The charging callbacks register weapon-charge indicators, and each call of
 * UpdateWeaponIndicatorEffects advances them, refreshes the offscreen edge reflector renderer, and
 * drops entries once both weapon and reflection are gone.
 */
using UnityEngine;
using System.Collections.Generic;

internal class SBFieldEdgeEffectController
{
	/// <summary>
	/// The per-edge lists hold only the emitters created for that edge, so the stop methods for one
	/// edge leave every other edge running.
	/// </summary>
	readonly private List<ParticleSystem> leftEdgeEmitters = new List<ParticleSystem>();
	readonly private List<ParticleSystem> rightEdgeEmitters = new List<ParticleSystem>();
	readonly private List<ParticleSystem> backEdgeEmitters = new List<ParticleSystem>();
	readonly private List<ParticleSystem> frontEdgeEmitters = new List<ParticleSystem>();
	/// <summary>
	/// Every emitter and every reflection from AddEdgeEffectSection lands in these two lists,
	/// including reflections later deactivated in favour of a quad.
	/// </summary>
	readonly private List<ParticleSystem> allEdgeEmitters = new List<ParticleSystem>();
	readonly private List<ParticleSystem> allEdgeReflectors = new List<ParticleSystem>();

	/// <summary>
	/// Quads built by AddQuadEdgeReflector, the originals on layer 29 and their copies on layer 28.
	/// </summary>
	readonly private List<MeshRenderer> allEdgeReflectorQuads = new List<MeshRenderer>();

	readonly private List<GameObject> markers = new List<GameObject>();

	readonly private ParticleSystem EdgeEmissionEffectPrefab;
	readonly private ParticleSystem EdgeReflectionEffectPrefab;
	readonly private ParticleSystem EdgeEmissionEffecWithExternalForcestPrefab;
	readonly private ParticleSystem EdgeReflectionEffectWithExternalForcesPrefab;
	readonly private SBFieldReflectionEffectsController reflectionEffectController;

	readonly private SBOffscreenRenderersController offscreenRenderersController;
	readonly private bool isQuickplayLevel;

	/// <summary>
	/// Taken from the first quad's material and assigned to every later quad, so all edge reflector
	/// quads share one material instance.
	/// </summary>
	private Material sharedMaterialForEdgeReflectors = null;
	
	/// <summary>
	/// Stays null until the first charging callback creates it, which is why every reader checks
	/// for null.
	/// </summary>
	List<SBWeaponReflectionIndicatorInfo> weaponIndicators;
	/// <summary>
	/// Counts offscreen reflector refreshes; on devices below the iPhone5S tier refreshing stops
	/// after 150 calls.
	/// </summary>
	int edgeReflectorRenderCount;

	/// <summary>
	/// Only stores prefabs and collaborators; nothing is instantiated until SetupForFieldSize runs.
	/// </summary>
	public SBFieldEdgeEffectController(ParticleSystem edgeEmissionEffectPrefab, 
	                                   ParticleSystem edgeReflectionEffectPrefab, 
	                                   ParticleSystem edgeEmissionEffectWEFPrefab, 
	                                   ParticleSystem edgeReflectionEffectWEFPrefab,
	                                   bool isBossLevelIn,
	                                   bool isQuickplayLevelIn,
	                                   SBFieldReflectionEffectsController reflectionEffectControllerIn,
	                                   SBOffscreenRenderersController offscreenRenderersControllerIn)
	{
		EdgeEmissionEffectPrefab = edgeEmissionEffectPrefab;
		EdgeReflectionEffectPrefab = edgeReflectionEffectPrefab;
		EdgeEmissionEffecWithExternalForcestPrefab = edgeEmissionEffectWEFPrefab;
		EdgeReflectionEffectWithExternalForcesPrefab = edgeReflectionEffectWEFPrefab;

		reflectionEffectController = reflectionEffectControllerIn;
		isQuickplayLevel = isQuickplayLevelIn;
		offscreenRenderersController = offscreenRenderersControllerIn;
	}

	// Standard Field edge effect creation
	public void SetupForFieldSize(float width, float depth, int vertexWidth, int vertexHeight)
	{
		// The wall inset pulls each edge inward: with width 10 the left edge sits at x = -5 +
		// 0.08744 = -4.91256.
		float areaWallThickness = 0.08744f;
		float heightFromGround = 0.06f;

		// Side edges run along Z at 95% of the depth; back and front edges run along X at 93% of
		// the width.
		CreateEdgeEffect(new Vector3(-width / 2 + areaWallThickness, heightFromGround, 0), SBAxisType.ZAxis, depth * 0.95f, leftEdgeEmitters, false);
		CreateEdgeEffect(new Vector3(width / 2 - areaWallThickness, heightFromGround, 0), SBAxisType.ZAxis, depth * 0.95f, rightEdgeEmitters, false);
		CreateEdgeEffect(new Vector3(0, heightFromGround, depth / 2 - areaWallThickness), SBAxisType.XAxis, width * 0.93f, backEdgeEmitters, false);
		// On quickplay levels frontEdgeEmitters stays empty, so EndEmissionForFrontEdge then does
		// nothing.
		if(!isQuickplayLevel)
		{
			// Only the front edge uses the external-force prefabs, so it gets no reflector quad
			// and keeps its particle reflection active.
			CreateEdgeEffect(new Vector3(0, heightFromGround, -depth / 2 + areaWallThickness), SBAxisType.XAxis, width * 0.93f, frontEdgeEmitters, true);
		}
	}

	public void SetEdgeEffectColor(Color c)
	{
		foreach(ParticleSystem eEmitter in allEdgeEmitters)
		{
			eEmitter.startColor = c;
		}
		Color col = c;
		// Keeps the alpha of the first reflector so reflections take the new hue but keep their
		// own transparency. Needs at least one reflector, so SetupForFieldSize must have run
		// first.
		col.a = allEdgeReflectors[0].startColor.a;
		foreach(ParticleSystem eReflector in allEdgeReflectors)
		{
			eReflector.startColor = col;
		}
		// The same reflection color goes to the offscreen renderer so the reflector quads match
		// the particle reflections.
		offscreenRenderersController.SetEdgeReflectorColor(col);
	}

	public void EndEmissionForFrontEdge()
	{
		foreach(ParticleSystem eEmitter in frontEdgeEmitters)
		{
			eEmitter.Stop();
		}
	}

	public void EndEmissionForRearBounds()
	{
		foreach(ParticleSystem eEmitter in backEdgeEmitters)
		{
			eEmitter.Stop();
		}
	}

	public void EndEmissionForAllBounds()
	{
		foreach(ParticleSystem eEmitter in allEdgeEmitters)
		{
			eEmitter.Stop();
		}
		// Reflector quads are not touched here; only particle systems are stopped.
		foreach(ParticleSystem eReflector in allEdgeReflectors)
		{
			eReflector.Stop();
		}
	}

	void CreateEdgeEffect(Vector3 pos, SBAxisType axisType, float length, List<ParticleSystem> particleSystemArray, bool respondToExternalForces)
    {
	    // With one section the loop below creates a single emitter spanning the whole edge length.
	    int sections = 1;
		
		// Get the ends depending on the chosen axis
		Vector3 startPos, endPos;
		// The two ends lie length / 2 either side of pos along the chosen axis.
		if (axisType == SBAxisType.ZAxis)
		{
			startPos = new Vector3(pos.x, pos.y, pos.z - length / 2);
			endPos = new Vector3(pos.x, pos.y, pos.z + length / 2);
		}
		else if (axisType == SBAxisType.XAxis)
		{
			startPos = new Vector3(pos.x - length / 2, pos.y, pos.z);
			endPos = new Vector3(pos.x + length / 2, pos.y, pos.z);
		}
		else
		{
			// Any other axis logs and returns before anything is created or added to the lists.
			Debug.LogError("Axis type " + axisType + " not supported");
			return;
		}
		
		float partLength = length / sections;
	    // X-axis edges emit at 65% of the prefab rate, and the force-responsive front edge doubles
	    // that, to 1.3.
	    float emissionPercentage = (axisType == SBAxisType.XAxis) ? 0.65f : 1;
	    if (respondToExternalForces)
	    {
	        emissionPercentage *= 2;
	    }
		// Now create the segments
		for (int i = 0; i < sections; i++)
		{
			// The lerp value is the centre of section i; with one section it is 0.5, so the
			// emitter sits exactly at pos.
			float lerp = (1.0f / sections) * i + (0.5f / sections);
			Vector3 edgePartPos = Vector3.Lerp(startPos, endPos, lerp);
			// X-axis edges are turned 90 degrees about Y so the emitter's local Z, later scaled by
			// the length, runs along the X edge.
			particleSystemArray.Add(AddEdgeEffectSection(edgePartPos, axisType == SBAxisType.ZAxis ? Quaternion.identity : Quaternion.Euler(0, 90, 0), partLength, emissionPercentage / sections, respondToExternalForces));
		}

		// only seems to render properly un-reflected (currently)
		if(!respondToExternalForces)
		{
			// The last reflector is the one AddEdgeEffectSection just added for this edge; it is
			// hidden so the quad reflector replaces it, but it stays in allEdgeReflectors.
			if (allEdgeReflectors.Count > 0)
			{
				allEdgeReflectors[allEdgeReflectors.Count - 1].gameObject.SetActive(false);
			}
			AddQuadEdgeReflector(pos, axisType, length);
		}
	}
	
	void AddQuadEdgeReflector(Vector3 pos, SBAxisType axisType, float length)
	{
		// The quad comes from the shared object cache and is placed under the reflection effects
		// controller at its local origin.
		MeshRenderer reflectorQuad = SBObjectCache.SharedInstance.NewOffscreenQuadForOnScreenRendering();
		reflectorQuad.gameObject.layer = 29;
		SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(reflectorQuad.gameObject, reflectionEffectController.gameObject);
		
		// Only the first call tints the material white and hands it to the offscreen renderer for
		// setup; later calls reuse that material.
		if(sharedMaterialForEdgeReflectors == null)
		{
			SFUnityMaterialUtilities.SetTintColorOfMaterial(Color.white, reflectorQuad.material);
			sharedMaterialForEdgeReflectors = reflectorQuad.material;
			offscreenRenderersController.SetupMeshRendererQuadMaterialForEdgeReflector(sharedMaterialForEdgeReflectors);
		}
		reflectorQuad.material = sharedMaterialForEdgeReflectors;
		
		allEdgeReflectorQuads.Add(reflectorQuad);
		
		if(axisType == SBAxisType.ZAxis)
		{
			// Side edges are tilted 2.5 degrees about Y, positive for the left edge (pos.x < 0)
			// and negative for the right.
			reflectorQuad.transform.localRotation = Quaternion.Euler(90, pos.x < 0 ? 2.5f : -2.5f, 0);
		}
		else
		{
			reflectorQuad.transform.localRotation = Quaternion.Euler(90, 90, 0);
		}
		
		// Side quads are 0.35 wide and the back quad 1 wide; the local Y scale carries the edge
		// length.
		reflectorQuad.transform.localScale = new Vector3(axisType == SBAxisType.ZAxis ? 0.35f : 1f, length, 1);
		reflectorQuad.transform.localPosition = pos;
		
		// The copy is moved 0.1 back along its own local Z, since Translate defaults to self
		// space, and is put on layer 28.
		MeshRenderer reflectorQuadDupe = SFUnityTransformUtilities.InstantiateAndFullyCopyTransform(reflectorQuad);
		reflectorQuadDupe.transform.Translate(0f, 0f, -0.1f);
		reflectorQuadDupe.gameObject.layer = 28;
		
		allEdgeReflectorQuads.Add(reflectorQuad);
		allEdgeReflectorQuads.Add(reflectorQuadDupe);
	}

	ParticleSystem AddEdgeEffectSection(Vector3 pos, Quaternion rot, float length, float emissionPercentage, bool respondToExternalForces)
	{
	    // Force-responsive edges use the external-force emitter and reflection prefabs; all other
	    // edges use the standard ones.
	    var emitterPrefab = respondToExternalForces
	        ? EdgeEmissionEffecWithExternalForcestPrefab
	        : EdgeEmissionEffectPrefab;
        var refectionPrefab = respondToExternalForces
			? EdgeReflectionEffectWithExternalForcesPrefab
			: EdgeReflectionEffectPrefab;
		
		// Create emitter & reflection
        ParticleSystem emitter = GameObject.Instantiate(emitterPrefab);
        ParticleSystem reflection = GameObject.Instantiate(refectionPrefab);
		emitter.Play();
		reflection.Play();
		// Both start playing at once; playOnAwake is turned off for force-responsive effects, so
		// reactivating them does not restart emission.
		emitter.playOnAwake = !respondToExternalForces;
		reflection.playOnAwake = !respondToExternalForces;
		
		// Scales the emission of both systems by the fraction CreateEdgeEffect computed, for
		// example 0.65 for the back edge.
		emitter.MultiplyEmissionRateSF(emissionPercentage);
		reflection.MultiplyEmissionRateSF(emissionPercentage);
		if (respondToExternalForces)
		{
			// Force-responsive particles live 1.5 times longer than the prefab value.
			emitter.startLifetime *= 1.5f;
		}
		// Attach them, set pos, rot and scale
        reflection.transform.parent = emitter.transform.parent = reflectionEffectController.transform;
        emitter.transform.localScale = reflection.transform.localScale = new Vector3(1f, 1f, length);
        emitter.transform.localPosition = reflection.transform.localPosition = pos;
		emitter.transform.localRotation = reflection.transform.localRotation = rot;
		// Now attach the reflection to the emitter so when they are culled they both cull
		reflection.transform.parent = emitter.transform;
		
		// Add to arrays, for straight emissions and reflections
		allEdgeEmitters.Add(emitter);
		allEdgeReflectors.Add(reflection);
		
		// Only the emitter is returned; the reflection is reachable through allEdgeReflectors or
		// as the emitter's child.
		return emitter;
	}

	#region WaveModifierDelegate methods
	public void WaveModifierDidUpdateVertices(Vector3[] vertices, int vertexWidth, int vertexHeight)
	{
	}
	#endregion WaveModifierDelegate methods
	
	#region PaddleController Weapon Support

	public void PaddleWillBeginChargingWeapon(SBPaddleController paddleController, SBMissileShotController chargableWeapon)
	{
		if(weaponIndicators == null)
		{
			weaponIndicators = new List<SBWeaponReflectionIndicatorInfo>();
		}
		// Player weapons register without a reflection; UpdateWeaponIndicatorEffects creates it
		// once the weapon is charged to launch.
		weaponIndicators.Add(new SBWeaponReflectionIndicatorInfo(chargableWeapon, false));
	}

	public SBFieldItemReflectionController BossWillBeginChargingWeapon(SBBossController bossController, SBMissileShotController chargableWeapon)
	{
		if(weaponIndicators == null)
		{
			weaponIndicators = new List<SBWeaponReflectionIndicatorInfo>();
		}
		// Boss indicators get their reflection at once, and the caller receives it.
		var info = new SBWeaponReflectionIndicatorInfo(chargableWeapon, true);
		weaponIndicators.Add(info);
		return info.CreateIndicatorReflectionInEdgeEffectController(reflectionEffectController);
	}

	public void EndAllReflections()
	{
		if(weaponIndicators != null)
		{
			for(int i = 0; i < weaponIndicators.Count; i++)
			{
				var w = weaponIndicators[i];
				var r = w.indicatorReflection;
				if(r != null)
				{
					// Each live reflection is ended without launch and hidden, but its entry stays
					// in the list for UpdateWeaponIndicatorEffects to process.
					r.WillEnd(false);
					r.gameObject.SetActive(false);
				}
			}
		}
	}

	public void UpdateWeaponIndicatorEffects()
	{
		// On the iPhone5S tier or higher the offscreen reflector renderer refreshes on every call;
		// below it, only the first 150 calls refresh it.
		if(SBPerformanceSettings.PerformanceTierIsEqualOrGreaterThan(SBDevicePerformanceTier.iPhone5S_GenOrEquiv, false) || edgeReflectorRenderCount < 150)
		{
			offscreenRenderersController.UpdateEdgeReflectorRenderer();
			edgeReflectorRenderCount++;
		}

		if(weaponIndicators != null)
		{
			for(int i = 0; i < weaponIndicators.Count; i++)
			{
				var w = weaponIndicators[i];
				if(w.chargableWeapon != null)
				{
					// Branch order matters: a finished weapon ends its reflection first, a
					// launched one ends it as launched, and only a still-charging weapon shows or
					// moves it.
					if(w.chargableWeapon.IsFinished && w.indicatorReflection != null)
					{
						w.indicatorReflection.WillEnd(false);
					}
					else if(w.chargableWeapon.HasLaunched())
					{
						if(w.indicatorReflection != null)
						{
							// WillEnd(true) is repeated each call until the reflection reports it
							// should be destroyed; a destroyed Unity object then compares equal to
							// null on later calls.
							w.indicatorReflection.WillEnd(true);
							
							if(w.indicatorReflection.ShouldBeDestroyed())
							{
								GameObject.Destroy(w.indicatorReflection.gameObject);
							}
						}
					}
					else if(w.IndicatorShouldBeShown())
					{
						// The reflection is created the first time the weapon qualifies, which for
						// player weapons means reaching launch charge.
						if(w.indicatorReflection == null)
						{
							w.CreateIndicatorReflectionInEdgeEffectController(reflectionEffectController);
						}

						// Player indicators follow the weapon's x position in the game area; boss
						// indicators stay at the local origin.
						if(!w.isBossFire)
						{
							var pos = w.chargableWeapon.GameAreaPosition();
							w.indicatorReflection.transform.localPosition = new Vector3(pos.x, 0f, 0f);
						}
					}
				}
				
				// If we have no chargable weapon, the level must of ended, so _NO_ indicators added from here on as they won't clean up        
				if(w.chargableWeapon == null && w.indicatorReflection != null)
				{
					w.indicatorReflection.WillEnd(false);
				}
			}
			// An entry is dropped only when both weapon and reflection are null, so a reflection
			// still ending keeps its entry.
			weaponIndicators.RemoveAll(x => x.ShouldBeRemoved());	
		}
	}
	
	#endregion

	/// <summary>
	/// The class has no component base, so this draws only when an owner forwards its gizmo
	/// callback.
	/// </summary>
	public void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.cyan;
		if(markers != null)
		{
			foreach(GameObject gObj in markers)
			{
				Gizmos.DrawSphere(gObj.transform.position, 0.1f);
			}
		}
	}

	/// <summary>
	/// Pairs a charging weapon with its on-field reflection; isBossFire decides the reflection
	/// setup and when it is shown.
	/// </summary>
	class SBWeaponReflectionIndicatorInfo
	{
		public SBMissileShotController chargableWeapon;
		public SBFieldItemReflectionController indicatorReflection;
		public bool isBossFire { get; private set; }

		public SBWeaponReflectionIndicatorInfo(SBMissileShotController chargableWeaponIn, bool isBossFireIn)
		{
			chargableWeapon = chargableWeaponIn;
			isBossFire = isBossFireIn;
		}

		public bool ShouldBeRemoved()
		{
			return chargableWeapon == null && indicatorReflection == null;
		}

		public SBFieldItemReflectionController CreateIndicatorReflectionInEdgeEffectController(SBFieldReflectionEffectsController reflectionController)
		{
			// A new missile reflection is placed at the reflection controller's local origin and
			// replaces any reference held in indicatorReflection.
			var refl = GameObject.Instantiate(reflectionController.MissileReflectionEffectPrefab);
			refl.transform.parent = reflectionController.transform;
			refl.transform.localRotation = Quaternion.identity;
			refl.transform.localPosition = Vector3.zero;

			if(isBossFire)
			{
				refl.SetupForBossFire();
			}
			indicatorReflection = refl;
			return refl;
		}
		
		/// <summary>
		/// Boss indicators always show; player indicators show only once the weapon is charged
		/// enough to launch.
		/// </summary>
		public bool IndicatorShouldBeShown()
		{
			if(isBossFire)
			{
				return true;
			}
			else
			{
				return chargableWeapon.IsAtChargeToLaunch();
			}
		}
	}
}
