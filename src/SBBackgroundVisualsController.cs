/*
 * Owns the active distant-visuals controller. It builds the controller from a skybox asset, keeps
 * it inactive until BeginBackgroundVisuals activates it, moves it to this object every frame, and
 * forwards visibility and galaxy-map calls to it.
 */
using UnityEngine;

public partial class SBBackgroundVisualsController : SFUnityMonoBehaviour
{
	public SBAsteroidVisualController AsteroidVisualPrefab;

	/// <summary>
	/// At most one controller exists at a time; loading a new one destroys the previous one.
	/// </summary>
	public SBBackgroundDistantVisualsController activeDistantVisualsController { get; private set; }

	public GameObject ProflareCamPrefab;
	/// <summary>
	/// Created lazily from ProflareCamPrefab on the first successful load and kept for later loads.
	/// </summary>
	public GameObject proFlareCamRig;

	public Shader proFlareTextureFlareShaderRef;

	private GameObject nearbyObjectsHolder;
	private Camera cameraRef;

    // Use this for initialization
    void Start()
	{
		// The camera on this same object, which is handed to each distant controller.
		cameraRef = GetComponent<UnityEngine.Camera>();
	}

	// Update is called once per frame
	void Update()
	{
		if (activeDistantVisualsController != null) {
			// Keeps the distant visuals centred on this object so they follow the camera.
			activeDistantVisualsController.transform.position = transform.position;
		}
	}

	public void WillBeginGameplayWithVisualData(SBGalaxyLocationVisualAssetModel skyboxVisualData)
	{
		LoadBackgroundVisualsForVisualData(skyboxVisualData);
	}

	public void BeginBackgroundVisuals() {
		if (activeDistantVisualsController != null) {
			activeDistantVisualsController.gameObject.SetActive(true);
		}
		else {
			Debug.LogWarning("no activeDistantVisualsController to activate!!!");
		}
	}

	public void BeginBackgroundVisualsForMainMenu()
	{
		// The main-menu visuals are loaded only when no controller exists yet. An existing
		// gameplay controller is left in place, with only a warning logged.
		if (activeDistantVisualsController == null) {
			LoadBackgroundVisualsForVisualData(SBObjectCache.SharedInstance.GalaxyLocationVisualAssetForSkyboxType(SBObjectCache.SharedInstance.SkyboxTypeForMainMenu(), true), true);
			
			BeginBackgroundVisuals();
		}
		else if (activeDistantVisualsController.IsForMainMenu == false) {
			Debug.LogWarning("BeginBackgroundVisualsForMainMenu called when active distant visuals aren't for main menu!");
		}
	}

	void LoadBackgroundVisualsForVisualData(SBGalaxyLocationVisualAssetModel skyboxVisualData, bool forMainMenu = false) {
		if (activeDistantVisualsController != null) {
			Destroy(activeDistantVisualsController.gameObject);
		}

		if (skyboxVisualData != null && skyboxVisualData.distantVisualsPrefab != null) {
			if (proFlareCamRig == null) {
				proFlareCamRig = Instantiate<GameObject>(ProflareCamPrefab);
			}

			activeDistantVisualsController = Instantiate<SBBackgroundDistantVisualsController>(skyboxVisualData.distantVisualsPrefab);
			activeDistantVisualsController.mainCamera = cameraRef;
			activeDistantVisualsController.IsForMainMenu = forMainMenu;
			activeDistantVisualsController.SetupWithSkyboxVisualData(skyboxVisualData);
			SFUnityTransformUtilities.LocalizeTransformToZero(activeDistantVisualsController.transform);
			// Applies full visibility while the instance is still active.
			activeDistantVisualsController.SetBackgroundVisualsToVisibility(1.0f);
			// Left inactive until BeginBackgroundVisuals. The controller's Start, which gathers
			// flares and starts the meteor spawning, therefore runs only after it is activated.
			activeDistantVisualsController.gameObject.SetActive(false);
		}
		else {
			Debug.LogWarning("Hit WarpTransitionReachedSwitchPoint and no skyboxVisualData was set");
		}
	}

	public void SetBackgroundVisualsToVisibility(float visibilityPercentage)
	{
		if (activeDistantVisualsController != null) {
			activeDistantVisualsController.SetBackgroundVisualsToVisibility(visibilityPercentage);
		}
	}

	public void WillBeginTransitioningToGalaxyMap() {
		if (activeDistantVisualsController != null) {
			activeDistantVisualsController.WillBeginTransitioningToGalaxyMap();
		}
	}

	public void WillBeginTransitioningAwayFromGalaxyMap() {
		if (activeDistantVisualsController != null) {
			activeDistantVisualsController.WillBeginTransitioningAwayFromGalaxyMap();
		}
	}
}
