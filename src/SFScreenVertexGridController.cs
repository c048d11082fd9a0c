/*
 * Redirects a captured camera into a screen-sized render texture and displays it on a grid mesh
 * whose per-vertex normals tilt with distance from the centre. An optional distortion camera is
 * parented to the captured camera and renders into a small texture. That texture is bound as
 * "_DistortionTex" on the grid material and, once available, on the Beautify material.
 * SetupForCamera must run first: it sets capturedCamera, which SetToScreenSize writes to. Update
 * rebuilds the texture and mesh when the screen size changes, unless ForceToScreenSize has
 * switched that off. DisableRendering releases the textures and hands the camera back.
 */
using UnityEngine;

public class SFScreenVertexGridController : MonoBehaviour {
	public MeshRenderer renderGrid;
	public Camera distortionEffectsCamera;

	private RenderTexture mainRenderTex;
	private RenderTexture distortionRenderTex;
	private Camera capturedCamera;
	private bool haveCreatedMesh = false;

	// our vertex shaders
	public Shader vibranceBeautifyVertexGridShader;
	public Shader vibranceBeautifyVertexGridOverlayShader;
	// our fragment shader
	public Shader basicVertexGridShader;

	public bool isUsingOverlayShader {
		get;
		private set;
	}

	public BeautifyEffect.Beautify activeBeautifyEffect {
		get;
		set;
	}

	/// <summary>
	/// Zero or below keeps the render texture's default antialiasing.
	/// </summary>
	private int antiAliasingValue;
	private bool haveSetBeautifyDistortionTex = false;
	private bool updateResolutionDynamically = true;

	void Update() {
		// The comparison uses the texture's size, so a size set by ForceToScreenSize would be
		// rebuilt here if dynamic updating stayed on.
		if (updateResolutionDynamically && mainRenderTex != null && capturedCamera != null) {
			if (Screen.width != mainRenderTex.width || Screen.height != mainRenderTex.height) {
				Debug.Log ("Updating Vertex Grid Screen Render Tex from " +
					"(" + mainRenderTex.width + "x" + mainRenderTex.height + ")" + " to " +
					"(" + Screen.width + "x" + Screen.height + ")");

				SetToScreenSize(Screen.width, Screen.height);
			}
		}

		// The texture is pushed only once, and SetupForCamera clears the flag whenever it replaces
		// distortionRenderTex so the new one is pushed again.
		if (!haveSetBeautifyDistortionTex && activeBeautifyEffect != null && activeBeautifyEffect.CurrentMaterial() != null) {
			activeBeautifyEffect.CurrentMaterial().SetTexture("_DistortionTex", distortionRenderTex);
			haveSetBeautifyDistortionTex = true;
		}
	}

	public void ForceToScreenSize(int width, int height) {
		// when calling ForceToScreenSize, make sure that resolution doesn't update dynamically because
		// that would generate a lot of issues... Call SetupForCamera again to reset to dynamic resolution

		updateResolutionDynamically = false;

		SetToScreenSize (width, height);
	}

	private void SetToScreenSize(int width, int height) {
		// The old texture and mesh are destroyed before replacement so each rebuild does not leak
		// them.
		Object.Destroy(mainRenderTex);
		Object.Destroy(renderGrid.GetComponent<MeshFilter>().mesh);

		// The resolution scalar of 2 matches the one SetupForCamera uses.
		renderGrid.GetComponent<MeshFilter>().mesh = CreateGridMesh(2, (float)width/(float)height);
		mainRenderTex = new RenderTexture(width, height, 16);
		if (antiAliasingValue > 0) {
			mainRenderTex.antiAliasing = antiAliasingValue;
		}
		capturedCamera.targetTexture = mainRenderTex;
		renderGrid.material.mainTexture = mainRenderTex;
	}

	public void SetToVibranceOverlayShader() {
		renderGrid.material.shader = vibranceBeautifyVertexGridOverlayShader;
		isUsingOverlayShader = true;
	}

	public void SetToVibranceShader() {
		renderGrid.material.shader = vibranceBeautifyVertexGridShader;
		isUsingOverlayShader = false;
	}

	public void SetToBasicShader() {
		renderGrid.material.shader = basicVertexGridShader;
		isUsingOverlayShader = false;
	}

	public void SetMainTexAntialias(int antialiasing) {
		antiAliasingValue = antialiasing;

		// this should set it the texture immediately, but if it doesn't, you should call 
		// ForceToScreenSize again after this to update
		if (mainRenderTex != null) {
			SetToScreenSize(mainRenderTex.width, mainRenderTex.height);
		}
		Debug.LogWarning("Careful with this if used in production... Probably doesn't destroy mainRenderTex correctly...");
	}


	/// <summary>
	/// A repeat call keeps the first mesh but replaces the main texture, and it also replaces the
	/// distortion texture when a distortion camera is assigned.
	/// </summary>
	public void SetupForCamera(Camera cameraToCapture) {
		int resolutionScalar = 2;

		if (!haveCreatedMesh) {
			haveCreatedMesh = true;
			renderGrid.GetComponent<MeshFilter>().mesh = CreateGridMesh (resolutionScalar, (float)Screen.width / (float)Screen.height);
		}

		// Set the renderTexture
		capturedCamera = cameraToCapture;
		if (mainRenderTex != null) {
			Destroy(mainRenderTex);
		}
		mainRenderTex = new RenderTexture(Screen.width, Screen.height, 16);
		if (antiAliasingValue > 0) {
			mainRenderTex.antiAliasing = antiAliasingValue;
		}
		cameraToCapture.targetTexture = mainRenderTex;

		// When vibrance rendering is off, the material keeps whatever shader it already had.
		bool useVibranceShaders = SBPerformanceSettings.EnableVibranceRendering();
		if (useVibranceShaders) {
			bool useOverlayRendering = SBPerformanceSettings.EnableOverlayOptimizedRendering();

			if (useOverlayRendering == true) {
				SetToVibranceOverlayShader();
			} else {
				SetToVibranceShader();
			}
		}
		renderGrid.material.mainTexture = mainRenderTex;

		if (distortionEffectsCamera != null) {
			// add the camera into this
			SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(distortionEffectsCamera.gameObject, cameraToCapture.gameObject);

			// For a 1920x1080 screen the aspect is 1.777…, so the unit width is (int)(9*1.777…) =
			// 16 and the texture is 16*2*2 by 9*2*2, which is 64x36.
			float screenAspectRatio = (float)Screen.width / (float)Screen.height;						
			int distortionTexUnitHeight = 9;
			int distortionTexUnitWidth = (int)(distortionTexUnitHeight * screenAspectRatio);
			if (distortionRenderTex != null) {
				Destroy(distortionRenderTex);
				haveSetBeautifyDistortionTex = false;
			}
			distortionRenderTex = new RenderTexture(distortionTexUnitWidth * resolutionScalar * 2, distortionTexUnitHeight * resolutionScalar * 2, 16);
			distortionEffectsCamera.targetTexture = distortionRenderTex;
			renderGrid.material.SetTexture("_DistortionTex", distortionRenderTex);
		}

		// The object is activated only after everything is wired, and DisableRendering deactivates
		// it again.
		gameObject.SetActive(true);
	}

	public void DisableRendering() {
		if (distortionRenderTex != null) {
			Destroy(distortionRenderTex);
		}
		if (mainRenderTex != null) {
			Destroy(mainRenderTex);
		}
		if (distortionEffectsCamera != null) {
			// The distortion camera is reparented back under this object so it is not left
			// attached to the released camera.
			SFUnityTransformUtilities.AddChildGameObjectToParentAtZero(distortionEffectsCamera.gameObject, this.gameObject);
		}

		if (capturedCamera != null) {
			capturedCamera.targetTexture = null;
			capturedCamera = null;
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Create a grid in the XZ plane with ~resolutionScalar quads per unit of area
	/// </summary>
	Mesh CreateGridMesh(int resolutionScalar, float aspectRatio) {
		// Grid is 9 units tall and 9*aspect units wide; at 16:9 it is 16x9 units with 32x18 quads,
		// 33*19 = 627 vertices and 32*18*6 = 3456 triangle indices.
		Mesh mesh;
		float gridUnitHeight = 9f;
		float gridUnitWidth = gridUnitHeight * aspectRatio;
		int screenGridWidth = (int)(gridUnitWidth * resolutionScalar);
		int screenGridHeight = (int)(gridUnitHeight * resolutionScalar);
		Vector2 correctionFactor = Vector2.zero;

		mesh = new Mesh ();
		mesh.name = screenGridWidth + "x" + screenGridHeight + "_GridMesh";

		int xPointsCount = (screenGridWidth + 1);
		int yPointsCount = (screenGridHeight + 1);

		int triangleCount = screenGridWidth * screenGridHeight * 6;
		int vertCount = xPointsCount * yPointsCount;

		Vector3[] vertices = new Vector3[vertCount];
		Vector3[] normals = new Vector3[vertCount];
		Vector2[] uv = new Vector2[vertCount];
		int[] triangles = new int[triangleCount];

		int vert = 0;
		float xUV = 1f / screenGridWidth;
		float yUV = 1f / screenGridHeight; 

		float xSpacing = gridUnitWidth / screenGridWidth;
		float ySpacing = gridUnitHeight / screenGridHeight;

		for (float y = 0; y < yPointsCount; y++) {
			for (float x = 0; x < xPointsCount; x++) {
				// Offsets centre the grid on the origin, for example x from -8 to 8 and z from
				// -4.5 to 4.5 at 16:9.
				vertices[vert] = new Vector3 (x * xSpacing - (gridUnitWidth/2.0f) - correctionFactor.x, 0f, y * ySpacing - (gridUnitHeight/2.0f) - correctionFactor.y);

				// The distance is divided by half the grid diagonal, so the value is 0 at the
				// centre and 1 at the corners.
				float distPercent = 2.0f * vertices[vert].magnitude / new Vector3(gridUnitWidth, 0, gridUnitHeight).magnitude;

				// Code for extending out quads based off the position on the screen, with some kind of slerp to make it
				// so that the distortion can happen in any direction effectively...
				Vector3 en = (-vertices[vert] - new Vector3(0f, -7.78f, 0f)).normalized; 
				// The square root makes normals leave straight up quickly near the centre and
				// approach the en direction at the corners.
				normals[vert] = Vector3.Lerp(Vector3.up, en, Mathf.Pow(distPercent, 0.5f)).normalized*1f;

				uv[vert++] = new Vector2 (x * xUV, y * yUV);
			}
		}

		vert = 0;
		for (int y = 0; y < screenGridHeight; y++) {
			for (int x = 0; x < screenGridWidth; x++) {
				// (y * xPointsCount) === offset into next x array
				// basically equivalent to y*(gridWIdth+1)
				triangles [vert] = y * xPointsCount + x;
				triangles [vert + 1] = (y + 1) * xPointsCount + x;
				triangles [vert + 2] = y * xPointsCount + x + 1;

				triangles [vert + 3] = (y + 1) * xPointsCount + x;
				triangles [vert + 4] = (y + 1) * xPointsCount + x + 1;
				triangles [vert + 5] = y * xPointsCount + x + 1;

				vert += 6;
			}
		}

		mesh.vertices = vertices;
		mesh.uv = uv;
		mesh.triangles = triangles;
		mesh.RecalculateNormals ();
		// The hand-built normals overwrite the recalculated ones; bounds are recalculated after
		// the vertices are final.
		mesh.normals = normals;
		mesh.RecalculateBounds ();

		return mesh;
	}
}
