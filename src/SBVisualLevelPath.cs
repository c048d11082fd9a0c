using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

[AddComponentMenu("SuperBall3D/SBVisualLevelPath")]
public class SBVisualLevelPath : MonoBehaviour {
	
	public string pathName = string.Empty;
	public bool useGameObjectPathName = true;
	
	public Color pathColor = Color.cyan;
	
	///Public variable that avails the nodes (in local-space coordinates) for the path.
	public List<Vector3> nodes = new List<Vector3>{Vector3.zero,Vector3.zero};
	
	///Public variable that avails the up vectors (in local-space coordinates) for the path.
	public List<Vector3> upVectors = new List<Vector3>{Vector3.up,Vector3.up};
	
	/// The node count.
	public int nodeCount;
	
	///If false, the path has changed at all, and will reset the names.
	public bool initialized = false;
	
	///The name for the initial settings of the iTweenPath.
	public string initialName = string.Empty;
	
	///Determines if the node handles are shown in the Scene view.
	public bool pathVisible = true;
	
	//Modifys the path from its middle by calculating the opposite direction from second node to generate the first.
	public bool modifyFromMiddle = true;
	
	/// The velocity scalar, so that can make faster or slower path traversal
	public float velocityScalar = 1.0f;
	public Transform beginTransform;
	public Transform endTransform;
	public bool showNodeHandles;
	public bool showUpVecHandles;
 	
	///Data that is passed on to the tweening function when using EditorFlyPath.
	public string pathAsString;
	
	public static Dictionary<string, SBVisualLevelPath> paths = new Dictionary<string, SBVisualLevelPath>();

	void OnEnable () {
		if(!paths.ContainsKey(pathName.ToLower())){
		paths.Add(pathName.ToLower(), this);
		}
	}

	void OnDisable () {
		SBVisualLevelPath registered;
		if(paths.TryGetValue(pathName.ToLower(), out registered) && registered == this){
			paths.Remove(pathName.ToLower());
		}
	}

	void OnDrawGizmosSelected () {
		if(pathVisible && nodes.Count > 0){
			Vector3[] tempPath = nodes.ToArray();
				
			iTween.DrawPath(tempPath, pathColor);
			if (nodes.Count == upVectors.Count) {
				for (int ind = 0; ind < nodes.Count; ind++) {
					Gizmos.color = Color.yellow;
					Vector3 upVecStart = nodes[ind] + (upVectors[ind]*4.0f);
					Gizmos.DrawLine(nodes[ind], upVecStart);
					Gizmos.DrawSphere(upVecStart, 0.5f);
				}
			}
			else {
				Debug.LogWarning("nodes and up vec count dif");
			}
		}
	}
	
	/// <summary>
	/// Gets a visual path by name.
	/// </summary>
	/// <returns>
	/// Local node structure of an iTweenPath with the name passed in as an argument.
	/// </returns>
	/// <param name='requestedName'>
	/// Requested name.
	/// </param>
	public static SBVisualLevelPath GetVisualPath(string requestedName){
		requestedName = requestedName.ToLower();		
		if(paths.ContainsKey(requestedName)){
			return paths[requestedName];
		}else{
			Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
			return null;
		}
	}

	public static Vector3[] GetPath (string requestedName) {
		requestedName = requestedName.ToLower();		
		if(paths.ContainsKey(requestedName)){
			return paths[requestedName].nodes.ToArray();
		}else{
			Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
			return null;
		}
	}
	
	public static Vector3[] GetUpVectors (string requestedName) {
		requestedName = requestedName.ToLower();		
		if(paths.ContainsKey(requestedName)){
			return paths[requestedName].upVectors.ToArray();
		}else{
			Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
			return null;
		}
	}
	
	public static Vector3[] GetPathReversed(string requestedName){
		requestedName=requestedName.ToLower();
		
		if(paths.ContainsKey(requestedName)){
			List<Vector3> pathNodes = paths[requestedName].nodes.GetRange(0,paths[requestedName].nodes.Count);
			pathNodes.Reverse();
			return pathNodes.ToArray();
		}else{
			Debug.Log("No path with that name ("+requestedName+") exists! Are you sure you wrote it correctly?");
			return null;
		}
	}
	
	public float CurvedLength() {
		return iTween.PathLength(nodes.ToArray());
	}
	
	
	public static List<SBLevelPathTransitionModel> AllActiveTransitionPathModels()
	{
		List<SBLevelPathTransitionModel> rtnList = new List<SBLevelPathTransitionModel>();

		List<string> keyList = new List<string>();
		foreach (string key in paths.Keys)
		{
			keyList.Add(key);
		}
		keyList.Sort();
		foreach (string key in keyList)
		{
			rtnList.Add(TransitionModelForVisualPath(paths[key]));
		}

		return rtnList;
	}
	
	public static SBLevelPathTransitionModel TransitionModelForVisualPath(SBVisualLevelPath visualPath)
	{
		SBLevelPathTransitionModel model = new SBLevelPathTransitionModel();
		model.Path = visualPath.nodes.ToArray();
		model.UpVectors = visualPath.upVectors.ToArray();
		model.Duration = DurationForPath(iTween.PathLength(model.Path), visualPath.velocityScalar);
		return model;
	}

	public static float DurationForPath(float length, float velocityScalar)
	{
		return length*0.015f*velocityScalar;
	}

	public static string TransitionModelCodeForVisualPath(SBVisualLevelPath visualPath)
	{
		SBLevelPathTransitionModel model = TransitionModelForVisualPath(visualPath);
		string code = "SBLevelPathTransitionModel levelPath = new SBLevelPathTransitionModel();\n";
		code += "levelPath.Path = new Vector3[] { ";
		int ind;
		for (ind = 0; ind < model.Path.Length; ind++)
		{
			code += "new Vector3(" + model.Path[ind].x.ToString(CultureInfo.InvariantCulture) + "f, " + model.Path[ind].y.ToString(CultureInfo.InvariantCulture) + "f, " + model.Path[ind].z.ToString(CultureInfo.InvariantCulture) + "f)";
			if (ind != model.Path.Length-1) { code += ", "; }
		}
		code += " };\n";
		code += "levelPath.UpVectors = new Vector3[] { ";
		for (ind = 0; ind < model.UpVectors.Length; ind++)
		{
			code += "new Vector3(" + model.UpVectors[ind].x.ToString(CultureInfo.InvariantCulture) + "f, " + model.UpVectors[ind].y.ToString(CultureInfo.InvariantCulture) + "f, " + model.UpVectors[ind].z.ToString(CultureInfo.InvariantCulture) + "f)";
			if (ind != model.UpVectors.Length-1) { code += ", "; }
		}
		code += " };\n";
		code += "levelPath.Duration = " + model.Duration.ToString(CultureInfo.InvariantCulture) + "f;\n";

		return code;
	}
}
