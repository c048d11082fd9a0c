/*
 * Renders the object's surroundings into a cubemap render texture every LateUpdate and binds it to
 * the renderer's "_Cube" material slot. A hidden, disabled helper camera and the texture are
 * created lazily on the first update and torn down in OnDisable, so the next update rebuilds them.
 * In one-face mode a shared counter rotates through the six faces, one per frame.
 */
using UnityEngine;

public class SFRealTimeReflectionController : MonoBehaviour {
	public bool oneFacePerFrame = false;
	private Camera cam;
	private RenderTexture rtex;
	public int cubemapSize = 16;
	public LayerMask customCullingMask;
	public CameraClearFlags camClearFlags = CameraClearFlags.Skybox;
	public Color camBgColor = Color.clear;

	public bool logReflectionUpdates = false;
	int numRelectionUpdates = 0;

	void Start() {
		if (logReflectionUpdates) {
			Debug.Log ("Staring RealTimeReflections for " + gameObject.name);
		}

		// Start always renders all faces, so the cubemap is complete before any one-face-per-frame
		// updates run.
		UpdateCubemap(63); // all six 0b00111111
	}

	bool ReflectionUpdatesAreUnnecessary() {
		return false;
	}

	[ContextMenu("Update Camera Properties")]
	void UpdateCameraProperties() {
		// Reapplies the inspector values once the camera exists; camera creation copies the same
		// three values.
		if (cam != null) {
			cam.clearFlags = camClearFlags;
			cam.cullingMask = customCullingMask;
			cam.backgroundColor = camBgColor;
		}
	}

	void LateUpdate () {
		if (ReflectionUpdatesAreUnnecessary()) {
			return;
		}
		if (oneFacePerFrame) {
			// The counter is already 1 after Start, so the first LateUpdate renders face 1 (mask
			// 0b10); a count of 7 gives face 1 again.
			int faceToRender = numRelectionUpdates % 6;
			int faceMask = 1 << faceToRender;
			UpdateCubemap (faceMask); // one face per frame
		} else {
			UpdateCubemap(63); // all six 0b00111111
		}
	}

	void UpdateCubemap (int faceMask) {
		numRelectionUpdates += 1;
		if (logReflectionUpdates) {
			Debug.Log ("Reflection Update: " + numRelectionUpdates);
		}

		// The camera stays disabled so it renders only through RenderToCubemap, never as a regular
		// scene camera.
		if (!cam) {
			if (logReflectionUpdates) {
				Debug.Log ("Created Cam for " + gameObject.name);
			}

			GameObject go = new GameObject ("CubemapCamera", typeof(Camera));
			go.hideFlags = HideFlags.HideAndDontSave;
			go.transform.position = transform.position;
			go.transform.rotation = Quaternion.identity;
			cam = go.GetComponent<Camera>();
			cam.farClipPlane = 100; 		// near and far clip are the same for all faces
			cam.nearClipPlane = 0.1f; 		// near and far clip are the same for all faces
			cam.cullingMask = customCullingMask;
			cam.clearFlags = camClearFlags;
			cam.backgroundColor = camBgColor;
			cam.enabled = false;
		}
		if (!rtex) {
			if (logReflectionUpdates) {
				Debug.Log ("Created RT for " + gameObject.name);
			}

			// cubemapSize is read only here, so changing it takes effect only after OnDisable
			// clears rtex.
			rtex = new RenderTexture(cubemapSize, cubemapSize, 16);
			rtex.dimension = UnityEngine.Rendering.TextureDimension.Cube;
			rtex.hideFlags = HideFlags.HideAndDontSave;
			// This requires a Renderer on the same object; each texture rebuild rebinds the new
			// cubemap to the material.
			GetComponent<Renderer> ().material.SetTexture ("_Cube", rtex);
		}

		cam.transform.position = transform.position; // match self world position
		cam.RenderToCubemap (rtex, faceMask);
	}



	void OnDisable() {
		if (cam) Destroy(cam.gameObject);
		// Both references are nulled so the next UpdateCubemap recreates them.
		Destroy(rtex);
		cam = null;
		rtex = null;
	}
}
