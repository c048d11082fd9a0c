/*
 * Device check. A top-left button shows the camera's requested and actual rendering path on screen
 * and in the log, while a block spins at 180 degrees per second.
 */
using UnityEngine;
using Holoville.HOTween;

public class MiscDeviceTestScript : MonoBehaviour
{
	public Bloom bloomFilter;
	public GameObject block;
	string debugString = "waiting...";
	
	void Awake()
	{
	}
	
	void Start()
	{
	}
	
	void OnGUI()
	{
		if (GUI.Button(new Rect(0, 0, 200, 40), "Print Rendering Path"))
		{
			debugString = "Rendering path is: " + GetComponent<Camera>().renderingPath + ", actual: " + GetComponent<Camera>().actualRenderingPath;
			Debug.Log(debugString);
		}
		
		// The label sits 50 pixels above the bottom edge and shows "waiting..." until the button
		// is pressed.
		GUI.Label(new Rect(50, Screen.height - 50, Screen.width, 50), debugString);
	}
	
	void Update()
	{
		block.transform.Rotate(0, 180f * Time.deltaTime, 0);
	}
}
