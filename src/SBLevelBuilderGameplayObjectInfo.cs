/*
 * Base component for level-builder objects. It supplies a named menu of no-argument actions, such
 * as creating a parent cluster or adding and removing movement dynamics, that a tool can list and
 * invoke by name. The menu is built lazily, once, by the virtual
 * SelectedGameObjectMethodsDictionary so subclasses can extend it. Entries with null values and
 * keys containing "*" act as separators.
 */
using UnityEngine;
using System.Collections.Generic;

public class SBLevelBuilderGameplayObjectInfo : MonoBehaviour 
{
	/// <summary>
	/// Any key containing this marker is read as a break, so real entry names must not contain it.
	/// </summary>
	public const string kBreakMarkStringMethodName = "*";
	
	/// <summary>
	/// Built on the first call to SelectedGameObjectFunctions or CallMethodForFunctionName, then
	/// reused.
	/// </summary>
	private Dictionary<string,SFUnityNoParameterMethod> selectedGameObjectMethods;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public virtual string NameForSelectedGameObject()
	{
		return "Game Object";
	}
	
	protected virtual Dictionary<string,SFUnityNoParameterMethod> SelectedGameObjectMethodsDictionary()
	{
		Dictionary<string,SFUnityNoParameterMethod> returnDict = new Dictionary<string,SFUnityNoParameterMethod>();
		
		returnDict.Add("Create Parent Cluster", new SFUnityNoParameterMethod(AddParentCluster) );
		
		AddBreakToSelectedMethodsDictionary(returnDict);
		
		returnDict.Add("Add Translation Dynamic", new SFUnityNoParameterMethod(AddDynamicTranslation) );
		returnDict.Add("Add Path Dynamic", new SFUnityNoParameterMethod(AddDynamicPath) );
		returnDict.Add("Add Rotation Dynamic", new SFUnityNoParameterMethod(AddDynamicRotation) );
		returnDict.Add("Add Elliptical Dynamic", new SFUnityNoParameterMethod(AddDynamicElliptical) );
		returnDict.Add("Remove Current Dynamic" , new SFUnityNoParameterMethod(RemoveCurrentDynamic) );
		
		return returnDict;
	}
	
	protected void AddBreakToSelectedMethodsDictionary(Dictionary<string,SFUnityNoParameterMethod> methodDict) 
	{
		// Random.Range with ints excludes its maximum, so the suffix is 0 to int.MaxValue-1;
		// distinct suffixes let several breaks coexist as keys.
		string uniqueKey = kBreakMarkStringMethodName + Random.Range(0, int.MaxValue);
		if(!methodDict.ContainsKey(uniqueKey))
		{
			methodDict.Add(uniqueKey, null);
		}
		else
		{
			Debug.Log("You just hit the 1 in 2 billion lottery! In which you win a lack of a break marker.");
		}
	}
	
	public static bool MethodNameInSelectedObjectsIsBreak(string methodName)
	{
		// Substring test, not a prefix test.
		return methodName.Contains(kBreakMarkStringMethodName);
	}
	
	public string[] SelectedGameObjectFunctions()
	{
		
		if(selectedGameObjectMethods == null)
		{
			selectedGameObjectMethods = SelectedGameObjectMethodsDictionary();
		}
		
		// The returned names include break keys.
		return new List<string>(selectedGameObjectMethods.Keys).ToArray();
	}
	
	public void CallMethodForFunctionName(string functionName)
	{
		if(selectedGameObjectMethods == null)
		{
			selectedGameObjectMethods = SelectedGameObjectMethodsDictionary();
		}
		
		// An unknown name throws KeyNotFoundException; a break key's null value throws on Invoke.
		selectedGameObjectMethods[functionName].Invoke();
	}
	
	[ContextMenu("+^ Create Parent Cluster")]
	public void AddParentCluster()
	{
		CreateParentCluster();
	}
	
	/// <summary>
	/// The cluster takes this object's parent and local position before this object is reparented
	/// under it, so this object ends at the cluster's origin. The cluster then becomes the
	/// builder's selection.
	/// </summary>
	public GameObject CreateParentCluster()
	{
		GameObject cluster = new GameObject(SBTypes.GameObjectClusterBaseName);
		cluster.transform.parent = this.transform.parent;
		cluster.transform.localPosition = this.transform.localPosition;
		
		cluster.AddComponent<SBLevelBuilderClusterInfoBehavior>();
		
		this.transform.parent = cluster.transform;
		
		SBLevelBuilderInfoProxy.GameObjectForLevelBuilderToSelect = cluster;
		return cluster;
	}
	
	[ContextMenu("+ Add Translation Dynamic")]
	public void AddDynamicTranslation() 
	{
		this.gameObject.AddComponent<SBGameObjectMovementTranslationController>();
	}
	
	[ContextMenu("+ Add Path Dynamic")]
	public void AddDynamicPath() 
	{
		this.gameObject.AddComponent<SBGameObjectMovementPathController>();
	}
	
	[ContextMenu("+ Add Rotation Dynamic")]
	public void AddDynamicRotation() 
	{
		Quaternion storeCurrentRotation = transform.localRotation;
		SBGameObjectMovementRotationController newRotationDynamic = this.gameObject.AddComponent<SBGameObjectMovementRotationController>();
		
		// need to save our current rotation because we're going to overwrite whatever it is, so replace it with the origin StartLocalRotation
		newRotationDynamic.StartLocalRotation = storeCurrentRotation.eulerAngles;
	}
	
	[ContextMenu("+ Add Elliptical Dynamic")]
	public void AddDynamicElliptical() 
	{
		this.gameObject.AddComponent<SBGameObjectMovementEllipticalController>();
	}
	
	[ContextMenu("- Remove Current Dynamic")]
	public void RemoveCurrentDynamic() 
	{
		SBGameObjectMovementController currentDynamic = gameObject.GetComponent<SBGameObjectMovementController>();
		if(currentDynamic != null)
		{
			// The offset is read before the dynamic is removed, then subtracted so the object
			// keeps its base position. Edit mode needs DestroyImmediate because Destroy is not
			// allowed outside play mode.
			Vector3 offsetFromDynamicToSave = currentDynamic.CurrentOffset();
			if(Application.isPlaying)
			{
				Destroy(currentDynamic);
			}
			else
			{
				DestroyImmediate(currentDynamic);
			}
			transform.localPosition -= offsetFromDynamicToSave;
		}
		else
		{
			SFDebug.LogWarning("Can't, no dynamic is attached");
		}
	}
}
