/*
 * Each frame turns this object toward the object named _MainCamera, which is looked up lazily; if
 * it is missing, the component logs a warning and disables itself.
 */
using UnityEngine;

public class MiscForceFaceCamera : MonoBehaviour {

  GameObject mainCamGameObj;

	void Start () {
	}
	
	void Update () {
    if (mainCamGameObj == null) {
      mainCamGameObj = GameObject.Find("_MainCamera");
      if (mainCamGameObj == null) {
        enabled = false;
        Debug.LogWarning("Couldn't find _MainCamera");
        return;
      }
    }

    transform.LookAt(mainCamGameObj.transform);
	}
}
