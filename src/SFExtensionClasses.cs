/*
 * Static helpers for Unity objects: centering a mesh's vertices, parenting and copying transforms,
 * converting points and directions between spaces, ordering components by distance, counting
 * hierarchy depth, and reading or writing named shader properties on materials. The helpers share
 * no state and work only on the objects passed in. The material helpers ignore a null material or
 * return a default for it, while the mesh and transform helpers use their arguments directly.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class SFUnityMeshUtilities
{

	/// <summary>
	/// Shifts every vertex so the midpoint of the mesh's x and y extents lands on the local origin,
	/// and leaves z as it is. An empty vertex array fails at the first index.
	/// </summary>
	public static void CenterizeMesh (GameObject gameObj)
	{
		//Get vertices from the mesh;	
		//Calculate center;
		Vector3[] vertices = gameObj.GetComponent<MeshFilter> ().mesh.vertices;
		//Get min max X;
		//Get min max Y;
		Vector3 minX = vertices [0];
		Vector3 maxX = vertices [0];
		Vector3 minY = vertices [0];
		Vector3 maxY = vertices [0];
		for (int i = 0; i < vertices.Length; i++) {
			Vector3 currentVertex = vertices [i];
			if (currentVertex.x > maxX.x) {
				maxX = currentVertex;
			}
			if (currentVertex.x < minX.x) {
				minX = currentVertex;
			}
			if (currentVertex.y > maxY.y) {
				maxY = currentVertex;
			}
			if (currentVertex.y < minY.y) {
				minY = currentVertex;
			}
		}
		// This is the negated midpoint: x spanning 2 to 6 and y spanning -1 to 3 give an offset of
		// (-4, -1, 0).
		Vector3 centerPosition = new Vector3 ((minX.x + maxX.x), (maxY.y + minY.y), 0) * -(.5f);
		//applyPosition to mesh;
		for (int i = 0; i < vertices.Length; i++) {
			Vector3 currentVert = vertices [i];
			vertices [i] = currentVert + centerPosition;
		}
		// Mesh.vertices returns a copy, so the moved array must be assigned back for the mesh to
		// change.
		gameObj.GetComponent<MeshFilter> ().mesh.vertices = vertices;
	}

}

public static class SFUnityTransformUtilities
{
	public static GameObject AddChildGameObjectToParentAtZero (this GameObject child, GameObject parent)
	{
		return AddChildGameObjectToParentAtZero (child.transform, parent.transform).gameObject;
	}

	/// <summary>
	/// Assigning parent keeps the child's world pose, so local position and rotation are zeroed
	/// afterward to snap it onto the parent's origin; local scale is kept.
	/// </summary>
	public static Transform AddChildGameObjectToParentAtZero (this Transform child, Transform parent)
	{
		child.parent = parent;
		LocalizeTransformToZero (child);
		return child;
	}

	public static List<Transform> ChildTransformsOfTransform (Transform parentTransform)
	{
		List<Transform> returnList = new List<Transform> ();
		// Enumerating a Transform yields only its direct children, and the list is a snapshot, so
		// reparenting them later does not disturb it.
		foreach (Transform tn in parentTransform) {
			returnList.Add (tn);
		}
		return returnList;
	}

	public static void CopyPositionRotationToTargetFromSource (this GameObject targetGameObject, GameObject sourceGameObject, Space space = Space.World)
	{
		if (space == Space.World) {
			targetGameObject.transform.position = sourceGameObject.transform.position;
			targetGameObject.transform.rotation = sourceGameObject.transform.rotation;
		} else if (space == Space.Self) {
			targetGameObject.transform.localPosition = sourceGameObject.transform.localPosition;
			targetGameObject.transform.localRotation = sourceGameObject.transform.localRotation;
		} else {
			//Ugh, there's another space?
			SFDebug.LogError ("There's a third Space?");
		}
	}

	public static void CopyFullTransformToTargetFromSource (GameObject targetGameObject, GameObject sourceGameObject, Space space)
	{		
		CopyPositionRotationToTargetFromSource (targetGameObject, sourceGameObject, space);
		// Scale is copied as localScale in either space, since Transform has no settable world
		// scale.
		targetGameObject.transform.localScale = sourceGameObject.transform.localScale;
	}

	public static void CopyFullTransformHierarchyToTargetFromSource (GameObject targetGameObject, GameObject sourceGameObject)
	{
		// The parent is set first so that the local copy below puts the target exactly where the
		// source is.
		targetGameObject.transform.parent = sourceGameObject.transform.parent;
		CopyFullTransformToTargetFromSource (targetGameObject, sourceGameObject, Space.Self);
	}

	public static T InstantiateAndFullyCopyTransform<T> (T objToCopy) where T : Component
	{
		T copy = GameObject.Instantiate (objToCopy);
		// Assigning a parent keeps the world pose, so local position, rotation and scale are
		// applied again after reparenting.
		copy.transform.parent = objToCopy.transform.parent;
		copy.transform.localPosition = objToCopy.transform.localPosition;
		copy.transform.localRotation = objToCopy.transform.localRotation;
		copy.transform.localScale = objToCopy.transform.localScale;
		return copy;
	}

	public static T InstantiatePrefabIntroTransform<T> (T prefab, Transform intoTransform) where T : Component
	{
		return InstantiatePrefabIntroTransform<T> (prefab, intoTransform, Vector3.zero, Quaternion.identity);
	}

	/// <summary>
	/// Local position and rotation are set after parenting, so they are measured in intoTransform's
	/// space.
	/// </summary>
	public static T InstantiatePrefabIntroTransform<T> (T prefab, Transform intoTransform, Vector3 localPos, Quaternion localRot) where T : Component
	{
		T instance = GameObject.Instantiate (prefab);
		instance.transform.parent = intoTransform.transform;
		instance.transform.localPosition = localPos;
		instance.transform.localRotation = localRot;
		return instance;
	}

	public static void LocalizeTransformToZero (Transform transform)
	{
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
	}

	public static void LocalizeTransformToZero (GameObject gameObj)
	{
		LocalizeTransformToZero (gameObj.transform);
	}

	/// <summary>
	/// The point conversions apply position, rotation and scale, while the direction conversions
	/// below apply rotation only.
	/// </summary>
	public static Vector3 WorldPositionForLocalPositionInTransform (this Vector3 localPosition, Transform transform)
	{
		return transform.TransformPoint (localPosition);
	}

	public static Vector3 LocalPositionInTransformForWorldPosition (this Transform transform, Vector3 worldPosition)
	{
		return transform.InverseTransformPoint (worldPosition);
	}

	public static Vector3 LocalDirectionInTransformForWorldDirection (Transform transform, Vector3 worldDirection)
	{
		return transform.InverseTransformDirection (worldDirection);
	}

	public static Vector3 WorldDirectionForLocalDirectionInTransform (Vector3 localDirection, Transform transform)
	{
		return transform.TransformDirection (localDirection);
	}

	/// <summary>
	/// Goes through world space: a point in otherTransform's local space is expressed in
	/// targetTransform's local space.
	/// </summary>
	public static Vector3 LocalPositionInTransformEqualToLocalPositionInOtherTransform (Transform targetTransform, Vector3 otherTransformLocalPosition, Transform otherTransform)
	{
		return LocalPositionInTransformForWorldPosition (targetTransform, WorldPositionForLocalPositionInTransform (otherTransformLocalPosition, otherTransform));
	}

	/// <summary>
	/// Sorts in place and returns the same array. Adjacent pairs are compared by squared distance,
	/// which gives the same order as distance without a square root, and after any swap the scan
	/// restarts from index 0. Pairs that contain a null are skipped, so nulls stay where they are.
	/// Far-to-close order is made by reversing the finished result.
	/// </summary>
	public static Component[] SortArrayByDistanceToWorldPosition (Component[] arr, Vector3 worldPos, bool closeToFar = true)
	{
		for (int i = 0; i < arr.Length - 1; i++) {
			if (arr [i] != null && arr [i + 1] != null) {
				if ((arr [i].transform.position - worldPos).sqrMagnitude > (arr [i + 1].transform.position - worldPos).sqrMagnitude) {
					var temp = arr [i];
					arr [i] = arr [i + 1];
					arr [i + 1] = temp;
					i = -1;
				}
			}
		}
		if (!closeToFar) {
			System.Array.Reverse (arr);
		}
		return arr;
	}

	/// <summary>
	/// Counts one for the first step up, plus one for each ancestor passed before reaching
	/// anyParent or the top. For subTransform under A under B under R, anyParent B gives 2,
	/// anyParent null gives 4, and a transform with no parent gives 1. If anyParent is never met, a
	/// warning is logged and the count to the top is returned.
	/// </summary>
	public static int HierarchyDepthToTransformRelativeToAParent (Transform subTransform, Transform anyParent = null)
	{
		int hierarchyCount = 1;
		Transform hierarchyTransform = subTransform.parent;
		while (hierarchyTransform != null && hierarchyTransform != anyParent) {
			hierarchyCount++;
			hierarchyTransform = hierarchyTransform.parent;
		}
		if (hierarchyTransform == null && anyParent != null) {
			Debug.LogWarning ("Never found parent transform: " + anyParent.name + " in hierarchy of sub transform: " + subTransform.name, subTransform);
		}
		return hierarchyCount;
	}
}

public static class SFUnityMaterialUtilities
{
	const string _tintColorString = "_TintColor";
	const string _topEmissivenessString = "_TopStrength";

	/// <summary>
	/// Keeps the tint's RGB and replaces only its alpha.
	/// </summary>
	public static void SetTintColorAlphaOfMaterial (float alpha, Material material)
	{
		if (material != null) {
			Color matColor = material.GetColor (_tintColorString);
			matColor.a = alpha;
			material.SetColor (_tintColorString, matColor);
		}
	}

	/// <summary>
	/// Returns 0 for a null material; the color getters below return Color.clear instead.
	/// </summary>
	public static float TintColorAlphaOfMaterial (this Material material)
	{
		if (material == null) {
			return (0);
		} else {
			return material.GetColor (_tintColorString).a;
		}
	}

	//    Specular Color
	public static void SetSpecColorOfMaterial (Color color, Material material)
	{
		if (material != null) {
			material.SetColor ("_SpecColor", color);
		}
	}
	public static Color SpecColorOfMaterial (Material material)
	{
		if (material != null) {
			return material.GetColor ("_SpecColor");
		} else {
			return Color.clear;
		}
	}

	//tint color
	public static void SetTintColorOfMaterial (Color color, Material material)
	{
		if (material != null) {
			material.SetColor (_tintColorString, color);
		}
	}
	public static Color TintColorOfMaterial (Material material)
	{
		if (material != null) {
			return material.GetColor (_tintColorString);
		} else {
			return Color.clear;
		}
	}

	//main color
	public static Color MainColorOfMaterial (Material material)
	{
		if (material != null) {
			return material.color;
		} else {
			return Color.clear;
		}
	}

	public static void SetMainColorOfMaterial (Color color, Material material)
	{
		if (material != null) {
			material.color = color;
		}
	}

	//    Reflection Color
	public static Color ReflectionColorOfMaterial (Material material)
	{
		if (material != null) {
			return material.GetColor ("_ReflectColor");
		} else {
			return Color.clear;
		}
	}

	public static void SetReflectionColorOfMaterial (Color color, Material material)
	{
		if (material != null) {
			material.SetColor ("_ReflectColor", color);
		}
	}
		

	public static void SetTopEmissivenessOfMaterial (float emissiveness, Material material)
	{
		if (material != null) {
			material.SetFloat (_topEmissivenessString, emissiveness);
		}
	}
}
