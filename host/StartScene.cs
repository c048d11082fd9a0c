// The start scene's root objects, as the scene held them, and the `scene` listing.
// There is no scene or prefab data: each reference the scene would have filled in gets a blank
// placeholder of its declared type (a prefab holding that component, a blank Material...).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class StartScene
{
	public static Camera MainCamera { get; private set; }
	public static Camera UICamera { get; private set; }

	// Arrays that the code indexes by an enum get that enum's length; those it reads at fixed
	// indexes get that length.
	static readonly Dictionary<string, object> arrayLengths = new Dictionary<string, object> {
		{ "SBMusicController.musicTrackAssets", typeof(SBMusicController.SBMusicAssetType) },
		{ "SBObjectCache.GalaxyLocationVisualAssets", typeof(SBSkyboxType) },
		{ "SBObjectCache.GalaxyImageTexturesByType", typeof(SBGalaxyType) },
		{ "SBObjectCache.BonusTexturesByType", typeof(SBBonusType) },
		{ "SBObjectCache.ShipTexturesByDamageState", typeof(SBShipDamageState) },
		{ "SBObjectCache.BossSymbolTextureByBossType", typeof(SBEnemyBossType) },
		{ "SBObjectCache.MenuUIIcons", typeof(SBMenuUIIconType) },
		{ "SBObjectCache.BonusEffectControllers", typeof(SBBonusType) },
		{ "SBMusicTrackAsset.trackClips", 8 },
		{ "SBPaddleController.WindZones", 2 },
		{ "SBControlHUDController.WeaponIconPrefabs", 6 },   // one a weapon, at SBWeaponType - 1
		{ "SFParticleSystemSet.ParticleSystems", 1 },
		{ "SBObjectCache.IridiumOreChunks", 1 },
		{ "SF3DUIInputHighlightableResponder.highlightMeshes", 1 },   // the icon's mesh, the child the main menu's options icon animates
	};
	// What the objects referenced so held beyond the blank parts that every placeholder gets.
	static readonly Dictionary<string, Type[]> parts = new Dictionary<string, Type[]> {
		{ "SBGameController.ballPrefab", new[] { typeof(SBBallController) } },
		{ "SFScreenVertexGridController", new[] { typeof(Camera) } },
		{ "SBMainCameraController", new[] { typeof(Camera) } },
		{ "SF3DUICameraController", new[] { typeof(Camera) } },
		{ "SBWarpGalaxyMapTransitionController", new[] { typeof(Camera) } },
		{ "SBPaddleController.leftAnchor", new[] { typeof(SpringJoint) } },
		{ "SBPaddleController.rightAnchor", new[] { typeof(SpringJoint) } },
		{ "SBPaddleImpactController", new[] { typeof(Rigidbody) } },
		{ "SBBallController", new[] { typeof(Rigidbody) } },
		{ "SBBlockCollectableItemController", new[] { typeof(Rigidbody) } },
		{ "SBBlockBonusCubeController", new[] { typeof(Rigidbody) } },
		{ "SBBlockHealthCollectableController", new[] { typeof(Rigidbody) } },
		{ "SBWeaponEnergyCollectableController", new[] { typeof(Rigidbody) } },
		{ "SBBossController", new[] { typeof(Rigidbody) } },
		{ "SBBlockController.BlockGameObject", new[] { typeof(Rigidbody), typeof(SpringJoint) } },
		{ "SBWeaponShotController", new[] { typeof(Rigidbody), typeof(SphereCollider) } },
		{ "SBFieldMeshModifierController", new[] { typeof(Water) } },
		{ "SBSpaceDebrisEffectController", new[] { typeof(ParticleSystem) } },
		{ "SBSpaceFogController", new[] { typeof(ParticleSystem) } },
		{ "SBFieldCollaspeEffectController", new[] { typeof(ParticleSystem) } },
		{ "SFRealTimeParticleSystemController", new[] { typeof(ParticleSystem) } },
		{ "SFParticleSystemSet", new[] { typeof(ParticleSystem) } },   // the upgrade effect plays the set's own system
	};
	// Prefabs that were on a layer of their own: the galaxy map's points answer taps through the main camera.
	static readonly Dictionary<string, SBUnityLayers> layers = new Dictionary<string, SBUnityLayers> {
		{ "SBGalaxyMapGalaxyImageController.IndicatorCubePrefab", SBUnityLayers.UserInterface3DMainCam },
		{ "SBGalaxyMapGalaxyImageController.IndicatorCubePrefabMainMenu", SBUnityLayers.UserInterface3DMainCam },
		{ "SBGalaxyMapGalaxyImageController.IndicatorCubePrefabGalaxyEndPoint", SBUnityLayers.UserInterface3DMainCam },
		{ "SBGalaxyMapGalaxyImageController.NextGalaxyIndicatorCubePrefab", SBUnityLayers.UserInterface3DMainCam },
		{ "SBGalaxyMapGalaxyImageController.ShipIndicatorPrefab", SBUnityLayers.UserInterface3DMainCam },
		{ "SBObjectCache.GlassPaneButton", SBUnityLayers.UserInterface3D },   // the upgrade buttons, tapped through the UI camera
		{ "SBObjectCache.UISliderPrefab", SBUnityLayers.UserInterface3D },
		{ "SBBlockController.BlockImpactController", SBUnityLayers.Blocks },   // the collider a ball or shot hits
	};
	// Prefabs that held a sphere collider of Unity's default size in place of the blank box: the galaxy
	// map's points, which stand closer together than a unit and whose sphere the map code offsets.
	static readonly HashSet<string> sphereColliders = new HashSet<string> {
		"SBGalaxyMapGalaxyImageController.IndicatorCubePrefab",
		"SBGalaxyMapGalaxyImageController.IndicatorCubePrefabMainMenu",
		"SBGalaxyMapGalaxyImageController.IndicatorCubePrefabGalaxyEndPoint",
		"SBGalaxyMapGalaxyImageController.NextGalaxyIndicatorCubePrefab",
		"SBGalaxyMapGalaxyImageController.ShipIndicatorPrefab",
	};
	// Where parts sat in their prefab (local position), where the code measures between them.
	static readonly Dictionary<string, Vector3> positions = new Dictionary<string, Vector3> {
		{ "SF3DUISlider.leftBarEnd", new Vector3(-0.5f, 0f, 0f) },   // the ends of the slider's bar, a unit wide as the slider's collider
		{ "SF3DUISlider.rightBarEnd", new Vector3(0.5f, 0f, 0f) },
	};
	// Meshes that the code reads at fixed vertex or triangle indexes: blank, of the art's size.
	static readonly Dictionary<string, int> meshSizes = new Dictionary<string, int> {
		{ "SBBrokenSpaceLogoController", 8808 },
		{ "SFMeshCubeModifier", 132 },
		{ "SBObjectCache.IridiumOreChunks", 24 },   // an ore chunk, which the cache centres on its vertices
		{ "SBAngleArrowIconController", 24 },   // the check mark shifts vertices up to 23
		{ "SBBlockController", 132 },   // the block's cube (BlockGameObject), that its CubeMeshModifier shapes
	};
	// Clips whose length the code times the music by: silence of this many seconds.
	static readonly Dictionary<string, int> clipSeconds = new Dictionary<string, int> {
		{ "SBMusicTrackAsset.trackClips", 60 },
	};
	// Values the scene set on the objects referenced so (on the field of the value's type).
	static readonly Dictionary<string, object> values = new Dictionary<string, object> {
		{ "SBGameAreaController.boundLeftController", SBBoundColliderType.LeftMain },
		{ "SBGameAreaController.boundRightController", SBBoundColliderType.RightMain },
		{ "SBGameAreaController.boundTopController", SBBoundColliderType.TopMain },
		{ "SBGameAreaController.boundBottomController", SBBoundColliderType.BottomNearBound },
		{ "SBMainBottomBoundColliderController.MidBottomBound", SBBoundColliderType.BottomMidBound },
		{ "SBMainBottomBoundColliderController.FarBottomBound", SBBoundColliderType.BottomFarBound },
	};
	// References the scene and prefabs left empty: the code sets them when they are null, or they are optional.
	static readonly HashSet<string> setAtRunTime = new HashSet<string> {
		"SBBossController.placeholderReferenceBlock",
		"SBSpaceFogController.tempLatchGameObj",
	};
	// Prefabs that the code finds by a name of their own.
	static readonly Dictionary<string, string> prefabNames = new Dictionary<string, string> {
		{ "SBGameController.gameplayCluster", SBTypes.GameObjectClusterBaseName },
	};
	// Parts that sat under a parent of their own, which the code clones (field: the parent's name).
	static readonly Dictionary<string, string> parents = new Dictionary<string, string> {
		{ "SBBossMeshVisualController.firstTetrahedron", "Tentacle" },
		{ "SBControlHUDController.tiltRecenterButtonGlassQuad", "tiltRecenterButtonHolder" },   // the HUD hides this holder
		{ "SBBrokenSpaceLogoController.ballFlare", "ballFlareHolder" },   // the logo moves each flare's holder
		{ "SBBrokenSpaceLogoController.middleFlare", "middleFlareHolder" },
		{ "SBBrokenSpaceLogoController.rightFlare", "rightFlareHolder" },
	};
	// Components that sat on the object of another of the owner's fields (field: that field's name).
	static readonly Dictionary<string, string> onObjectOf = new Dictionary<string, string> {
		{ "SBBlockController.BlockImpactController", "BlockGameObject" },   // on the cube whose collider the game sizes and turns off
	};
	static readonly Dictionary<Type, Object> prefabs = new Dictionary<Type, Object>();

	public static void Build(SBGameStartupState state)
	{
		prefabs.Clear();
		var roots = new List<GameObject>();
		roots.Add(NewSceneObject("_HAL_MasterControl", typeof(SFEngineController), typeof(SBDebugController), typeof(SBObjectCache), typeof(SBMusicController)));
		GameObject mainCamera = NewSceneObject("_MainCamera", typeof(Camera), typeof(AudioSource), typeof(SBMainCameraController));
		mainCamera.tag = SBUnityTags.MainCamera;
		MainCamera = mainCamera.GetComponent<Camera>();
		roots.Add(mainCamera);
		GameObject uiCamera = NewSceneObject("_UICamera", typeof(Camera), typeof(SF3DUICameraController));
		uiCamera.tag = SBUnityTags.UICameraTag;
		UICamera = uiCamera.GetComponent<Camera>();
		roots.Add(uiCamera);
		GameObject game = NewSceneObject("_GameController", typeof(SBGameController));
		game.GetComponent<SBGameController>().startupState = state;
		roots.Add(game);
		if (state == SBGameStartupState.None) {
			roots.Add(NewSceneObject("_IntroController", typeof(SBIntroController)));
		}
		foreach (GameObject root in roots) {
			root.SetActive(true);
		}
	}

	static GameObject NewSceneObject(string name, params Type[] components)
	{
		var gameObject = new GameObject(name);
		gameObject.SetActive(false);
		foreach (Type type in components) {
			Fill(gameObject.AddComponent(type));
		}
		return gameObject;
	}

	#region Placeholders
	static void Fill(object target)
	{
		GameObject owner = target is Component ? ((Component)target).gameObject : null;
		var assigned = new HashSet<Object> { target as Object };
		for (Type type = target.GetType(); type != null && !IsEngineType(type); type = type.BaseType) {
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (!(field.IsPublic || field.IsDefined(typeof(SerializeField), false)) || field.IsNotSerialized || field.IsInitOnly) {
					continue;
				}
				Type fieldType = field.FieldType;
				object value = field.GetValue(target);
				string key = type.Name + "." + field.Name;
				if (typeof(Object).IsAssignableFrom(fieldType)) {
					if ((Object)value == null && !setAtRunTime.Contains(key)) {
						Object blank = Blank(fieldType, key, owner, assigned);
						assigned.Add(blank);
						field.SetValue(target, blank);
					}
				} else if (fieldType.IsArray) {
					Type element = fieldType.GetElementType();
					bool ofObjects = typeof(Object).IsAssignableFrom(element);
					var array = (Array)value;
					object length;
					arrayLengths.TryGetValue(key, out length);
					if (array == null || (array.Length == 0 && ofObjects)) {
						array = Array.CreateInstance(element, length is Type ? Enum.GetValues((Type)length).Length : length is int ? (int)length : 0);
						field.SetValue(target, array);
					}
					if (ofObjects) {
						for (int i = 0; i < array.Length; i++) {
							if ((Object)array.GetValue(i) == null) {
								array.SetValue(Blank(element, key, owner, assigned, length is Type), i);
								TagWithIndex(array.GetValue(i), length as Type, i);
							}
						}
					}
				} else if (value == null && IsEngineType(fieldType) && fieldType.IsClass && fieldType.GetConstructor(Type.EmptyTypes) != null) {
					field.SetValue(target, Activator.CreateInstance(fieldType));
				} else if (value == null && fieldType == typeof(string)) {
					field.SetValue(target, "");
				} else if (value == null && fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof(List<>)) {
					field.SetValue(target, Activator.CreateInstance(fieldType));
				}
			}
		}
	}

	/// An element of an array indexed by an enum says which it is, where it has a field of that enum.
	static void TagWithIndex(object element, Type indexEnum, int index)
	{
		if (indexEnum != null) {
			SetFieldOfType(element, Enum.GetValues(indexEnum).GetValue(index));
		}
	}

	static void SetFieldOfType(object target, object value)
	{
		FieldInfo field = target.GetType().GetFields().FirstOrDefault(f => f.FieldType == value.GetType());
		if (field != null) {
			field.SetValue(target, value);
		}
	}

	/// The engine's own types, which the scene doesn't fill; the UI package's (the scroll view) it does.
	static bool IsEngineType(Type type)
	{
		return type.Namespace != null && type.Namespace.StartsWith("UnityEngine") && type.Namespace != "UnityEngine.UI";
	}

	/// A blank of the declared type. A prefab (a field named so, the cluster, or one of the object cache's) is an
	/// asset of its own, one per type of the game's (one per element in an array indexed by an enum);
	/// any other object is a part of its owner's hierarchy, as in the scene or the prefab: a component
	/// of the game's above the owner (a reference back up) or on one of its children that no other field
	/// of the owner names, else a new child named after the field. Materials, textures, clips... are new each time.
	static Object Blank(Type type, string key, GameObject owner, HashSet<Object> assigned, bool ownPrefab = false)
	{
		string name = key.Substring(key.IndexOf('.') + 1);
		if (typeof(ScriptableObject).IsAssignableFrom(type)) {
			Object asset;
			if (!prefabs.TryGetValue(type, out asset)) {
				prefabs[type] = asset = ScriptableObject.CreateInstance(Concrete(type));
				Fill(asset);
			}
			return asset;
		}
		if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) {
			int seconds;
			if (clipSeconds.TryGetValue(key, out seconds)) {
				return AudioClip.Create("Blank AudioClip", seconds * 44100, 2, 44100, false);
			}
			var blank = (Object)Activator.CreateInstance(Concrete(type), true);
			blank.name = "Blank " + type.Name;
			return blank;
		}
		bool separate = owner == null || name.IndexOf("Prefab", StringComparison.OrdinalIgnoreCase) >= 0 || owner.GetComponent<SBObjectCache>() != null || prefabNames.ContainsKey(key);
		bool gameType = type != typeof(GameObject) && !IsEngineType(type);
		if (gameType && !ownPrefab) {
			Object existing;
			if (separate ? prefabs.TryGetValue(type, out existing) : (existing = owner.GetComponentsInParent<Component>(true).Concat(owner.transform.Cast<Transform>().SelectMany(child => child.GetComponents<Component>())).FirstOrDefault(c => type.IsInstanceOfType(c) && !assigned.Contains(c))) != null) {
				return existing;
			}
		}
		string prefabName, parentName, sibling;
		GameObject gameObject;
		if (onObjectOf.TryGetValue(key, out sibling)) {
			gameObject = owner.transform.Find(sibling).gameObject;
		} else {
			gameObject = separate ? StandInPlayer.NewPrefab(prefabNames.TryGetValue(key, out prefabName) ? prefabName : name) :
				NewChild(name, parents.TryGetValue(key, out parentName) ? NewChild(parentName, owner) : owner);
			AddBlankParts(gameObject, key, type);
		}
		SBUnityLayers layer;
		if (layers.TryGetValue(key, out layer)) {
			gameObject.layer = (int)layer;
		}
		Vector3 position;
		if (positions.TryGetValue(key, out position)) {
			gameObject.transform.localPosition = position;
		}
		if (type == typeof(GameObject)) {
			return gameObject;
		}
		Component component = gameObject.GetComponent(type) ?? gameObject.AddComponent(Concrete(type));
		if (gameType) {
			if (separate && !ownPrefab) {
				prefabs[type] = component;
			}
			object value;
			if (values.TryGetValue(key, out value)) {
				SetFieldOfType(component, value);
			}
			Fill(component);
		}
		return component;
	}

	static GameObject NewChild(string name, GameObject owner)
	{
		GameObject child = owner.transform.root.gameObject.m_IsAsset ? StandInPlayer.NewPrefab(name) : new GameObject(name);
		child.transform.SetParent(owner.transform, false);
		return child;
	}

	/// The blank parts that the game's objects held: a mesh, its renderer, an audio source, a box
	/// collider (a sphere where the table says), and what the table adds.
	static void AddBlankParts(GameObject gameObject, string key, Type type)
	{
		var mesh = new Mesh();
		int vertexCount;
		if (meshSizes.TryGetValue(key, out vertexCount) || meshSizes.TryGetValue(type.Name, out vertexCount) || meshSizes.TryGetValue(key.Substring(0, key.IndexOf('.')), out vertexCount)) {
			mesh.vertices = new Vector3[vertexCount];
			mesh.normals = new Vector3[vertexCount];
			mesh.uv = new Vector2[vertexCount];
			mesh.triangles = new int[vertexCount * 3];
		}
		if (!typeof(SFDynamicWaveMeshModifier).IsAssignableFrom(type)) {   // it makes its own mesh
			gameObject.AddComponent<MeshFilter>().sharedMesh = mesh;
		}
		gameObject.AddComponent<MeshRenderer>();
		gameObject.AddComponent<AudioSource>();
		if (sphereColliders.Contains(key)) {
			gameObject.AddComponent<SphereCollider>();
		} else {
			gameObject.AddComponent<BoxCollider>();
		}
		AddParts(gameObject, key, type);
	}

	static void AddParts(GameObject gameObject, string key, Type type)
	{
		Type[] more;
		for (string name = key; type != null; name = type.Name, type = type.BaseType) {
			if (parts.TryGetValue(name, out more)) {
				foreach (Type part in more) {
					if (gameObject.GetComponent(part) == null) {
						Fill(gameObject.AddComponent(part));
						AddParts(gameObject, part.Name, part);
					}
				}
			}
		}
	}

	static Type Concrete(Type type)
	{
		return !type.IsAbstract ? type : type.Assembly.GetTypes().First(t => !t.IsAbstract && type.IsAssignableFrom(t));
	}
	#endregion

	#region Listing
	/// Prints the active objects: path, position, the text of 3D text labels, and the screen
	/// point of each tappable label (the stand-in for looking at the screen).
	public static void Print(TextWriter output)
	{
		int count = 0;
		foreach (GameObject gameObject in StandInPlayer.GameObjects) {
			if (!gameObject.activeInHierarchy || IsInsideLabel(gameObject.transform.parent)) {
				continue;
			}
			Vector3 position = gameObject.transform.position;
			string line = PathOf(gameObject.transform) + " " + position;
			var label = gameObject.GetComponent<SF3DTextGameObject>();
			if (label != null) {
				line += " \"" + label.Text + "\"";
			}
			var responder = gameObject.GetComponent<SF3DUIInputResponder>();
			var collider = gameObject.GetComponent<Collider>();
			Camera camera = gameObject.layer == (int)SBUnityLayers.UserInterface3DMainCam ? MainCamera : UICamera;
			if (responder != null && responder.enabled && collider != null && collider.enabled && camera != null) {
				Vector3 point = camera.WorldToScreenPoint(collider.bounds.center);
				line += string.Format(" tap {0:0} {1:0}", point.x, point.y);
			}
			output.WriteLine(line);
			count++;
		}
		output.WriteLine("-- " + count + " active objects");
	}

	static bool IsInsideLabel(Transform transform)
	{
		for (; transform != null; transform = transform.parent) {
			if (transform.GetComponent<SF3DTextGameObject>() != null) {
				return true;
			}
		}
		return false;
	}

	static string PathOf(Transform transform)
	{
		return transform.parent == null ? transform.name : PathOf(transform.parent) + "/" + transform.name;
	}
	#endregion
}
