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

	// Arrays that the code indexes by an enum get that enum's length.
	static readonly Dictionary<string, Type> arraysByEnum = new Dictionary<string, Type> {
		{ "SBMusicController.musicTrackAssets", typeof(SBMusicController.SBMusicAssetType) },
		{ "SBObjectCache.GalaxyLocationVisualAssets", typeof(SBSkyboxType) },
		{ "SBObjectCache.GalaxyImageTexturesByType", typeof(SBGalaxyType) },
		{ "SBObjectCache.BonusTexturesByType", typeof(SBBonusType) },
		{ "SBObjectCache.ShipTexturesByDamageState", typeof(SBShipDamageState) },
		{ "SBObjectCache.BossSymbolTextureByBossType", typeof(SBEnemyBossType) },
		{ "SBObjectCache.MenuUIIcons", typeof(SBMenuUIIconType) },
	};
	static readonly Dictionary<Type, Object> prefabs = new Dictionary<Type, Object>();

	public static void Build(SBGameStartupState state)
	{
		prefabs.Clear();
		var roots = new List<GameObject>();
		roots.Add(NewSceneObject("_HAL_MasterControl", typeof(SFEngineController), typeof(SBDebugController), typeof(SBObjectCache), typeof(SBMusicController)));
		GameObject mainCamera = NewSceneObject("_MainCamera", typeof(Camera));
		mainCamera.tag = SBUnityTags.MainCamera;
		MainCamera = mainCamera.GetComponent<Camera>();
		roots.Add(mainCamera);
		GameObject uiCamera = NewSceneObject("_UICamera", typeof(Camera));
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
		for (Type type = target.GetType(); type != null && !IsEngineType(type); type = type.BaseType) {
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (!(field.IsPublic || field.IsDefined(typeof(SerializeField), false)) || field.IsNotSerialized || field.IsInitOnly) {
					continue;
				}
				Type fieldType = field.FieldType;
				object value = field.GetValue(target);
				if (typeof(Object).IsAssignableFrom(fieldType)) {
					if ((Object)value == null) {
						field.SetValue(target, Blank(fieldType));
					}
				} else if (fieldType.IsArray) {
					Type element = fieldType.GetElementType();
					var array = (Array)value;
					if (array == null || (array.Length == 0 && typeof(Object).IsAssignableFrom(element))) {
						Type indexEnum;
						int length = arraysByEnum.TryGetValue(type.Name + "." + field.Name, out indexEnum) ? Enum.GetValues(indexEnum).Length : 0;
						array = Array.CreateInstance(element, length);
						field.SetValue(target, array);
					}
					if (typeof(Object).IsAssignableFrom(element)) {
						for (int i = 0; i < array.Length; i++) {
							if ((Object)array.GetValue(i) == null) {
								array.SetValue(Blank(element), i);
							}
						}
					}
				} else if (value == null && fieldType == typeof(string)) {
					field.SetValue(target, "");
				} else if (value == null && fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof(List<>)) {
					field.SetValue(target, Activator.CreateInstance(fieldType));
				}
			}
		}
	}

	static bool IsEngineType(Type type)
	{
		return type.Namespace != null && type.Namespace.StartsWith("UnityEngine");
	}

	/// A blank asset of the declared type: components and ScriptableObjects once per type (filled in
	/// turn), anything else (Material, Texture, AudioClip...) new for each reference.
	static Object Blank(Type type)
	{
		Object blank;
		if (prefabs.TryGetValue(type, out blank)) {
			return blank;
		}
		if (type == typeof(GameObject)) {
			return StandInPlayer.NewPrefab("Blank");
		}
		if (typeof(Component).IsAssignableFrom(type)) {
			GameObject prefab = StandInPlayer.NewPrefab(type.Name);
			Component component = type == typeof(Transform) ? prefab.transform : prefab.GetComponent(type) ?? prefab.AddComponent(Concrete(type));
			prefabs[type] = component;
			Fill(component);
			return component;
		}
		if (typeof(ScriptableObject).IsAssignableFrom(type)) {
			ScriptableObject asset = ScriptableObject.CreateInstance(Concrete(type));
			prefabs[type] = asset;
			Fill(asset);
			return asset;
		}
		blank = (Object)Activator.CreateInstance(Concrete(type), true);
		blank.name = "Blank " + type.Name;
		return blank;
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
			var box = gameObject.GetComponent<BoxCollider>();
			Camera camera = gameObject.layer == (int)SBUnityLayers.UserInterface3DMainCam ? MainCamera : UICamera;
			if (responder != null && responder.enabled && box != null && box.enabled && camera != null) {
				Vector3 point = camera.WorldToScreenPoint(gameObject.transform.TransformPoint(box.center));
				line += string.Format(" tap {0:0} {1:0}", point.x, point.y);
			}
			output.WriteLine(line);
		}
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
