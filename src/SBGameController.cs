/*
 * Starts the game, owns the running game instances and passes engine callbacks and input to them.
 * Awake loads saved data, sets up the cameras, world lights and input delegates, and creates the
 * first game instance. Start then branches on startupState into intro, gameplay, navigation or
 * galaxy map. Each Update, FixedUpdate and LateUpdate is passed to every instance in list order,
 * while keyboard and position input goes only to the focused instance. Touch bounds set by
 * gameplay are stored here and read through static accessors, which need sharedInstance to exist.
 * SBGameInstanceContext creates and tracks the paddle controllers of one running instance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Vectrosity;

public sealed class SBGameController : MonoBehaviour, SFPositionInputDelegate, SFKeyboardInputDelegate
{
	/// <summary>
	/// Set in Awake; the static touch-bound accessors read through it, so they only work after
	/// Awake has run.
	/// </summary>
	private static SBGameController sharedInstance;
	/// <summary>
	/// The focused instance, which gets input and pause handling; it is always also an entry in
	/// gameInstances.
	/// </summary>
	private SBGameInstanceController currentGameInstance;

	/// <summary>
	/// Every instance is ticked each frame; the first entry is MainGameInstance.
	/// </summary>
	private List<SBGameInstanceController> gameInstances = new List<SBGameInstanceController>();

	/// <summary>
	/// Chooses the startup path in Start, the field of view state in Awake, and whether the
	/// Beautify shader is set up.
	/// </summary>
	public SBGameStartupState startupState;

	/// <summary>
	/// These three lights are moved under a runtime WorldLights object in SetupWorldLighting, so
	/// all three must be assigned in the inspector.
	/// </summary>
	[SerializeField] private Light WorldGameAreaLight;
	[SerializeField] private Light WorldPaddleForwardLight;
	[SerializeField] private Light WorldPaddleRearLight;

	public GameObject gameAreaPrefab;
	public GameObject ballPrefab;
	public GameObject gameplayCluster;

	SFRectSides touchBoundsForInputMissile;
	SFRectSides touchBoundsForInputCannon;
	SFRectSides touchBoundsForInputPause;
	SFRectSides touchBoundsForInputPaddle;
	bool paddleTouchInputEnabled = true;
	bool missileTouchBoundsCanIncludeCannon = false;

	public static SBGameController SharedInstance { get { return sharedInstance; } }
	public SBGameInstanceController MainGameInstance { get { return gameInstances.Count > 0 ? gameInstances[0] : null; } }
	public List<SBGameInstanceController> AllGameInstances { get { return gameInstances; } }

	/// <summary>
	/// The order matters: saved data is loaded first, the cameras exist before the game instance
	/// that takes them, and the instance exists before Start uses MainGameInstance.
	/// </summary>
	void Awake()
	{
		SFDebug.Assert(sharedInstance == null, "duplicated SBGameController");
		sharedInstance = this;

		SBDataSaveController.SharedInstance.LoadData();

		SetupEngineState();

		SFInputController.SharedInstance.PositionInputDelegate = this;
		SFInputController.SharedInstance.KeyboardInputDelegate = this;

		KeyCode[] keyCodes = new KeyCode[] { KeyCode.A, KeyCode.Space, KeyCode.W, KeyCode.E, KeyCode.C };
		SFInputController.SharedInstance.AddKeyCodesToKeyboardDelegate(keyCodes);

		if (SFDebug.Enabled)
		{
			KeyCode[] intInputCodes = new KeyCode[10];
			for (int i = 0; i < 10; i++)
			{
				// Unity's Alpha0 to Alpha9 key codes are consecutive, so i = 3 gives Alpha3.
				KeyCode keyCode = (KeyCode)((int)KeyCode.Alpha0 + i);
				intInputCodes[i] = keyCode;
			}
			SFInputController.SharedInstance.AddKeyCodesToKeyboardDelegate(intInputCodes);

			KeyCode[] debugControllerKeyCodes = SBDebugController.KeyCodesToObserve();
			SFInputController.SharedInstance.AddKeyCodesToKeyboardDelegate(debugControllerKeyCodes);
		}

		// setup dependencies before starting main logic flow

		SBMainGameState currentGameState = startupState == SBGameStartupState.GameplayDirect ? SBMainGameState.Gameplay : SBMainGameState.MainNavigation;

		// Both cameras are found by tag, and the controller component is added if the scene
		// doesn't already have one.
		GameObject mainCamGO = GameObject.FindWithTag(SBUnityTags.MainCamera);
		SFDebug.Assert(mainCamGO != null, "No " + SBUnityTags.MainCamera + " tagged object in scene?");
		SBMainCameraController mainCameraController = mainCamGO.GetComponent<SBMainCameraController>();
		if (mainCameraController == null)
		{
			mainCameraController = mainCamGO.AddComponent<SBMainCameraController>();
		}
		// Field of view depends on whether startup goes straight into gameplay; see
		// FieldOfViewForCurrentDevice.
		mainCameraController.SetFieldOfView(FieldOfViewForCurrentDevice(currentGameState));

		GameObject uiCamGO = GameObject.FindWithTag(SBUnityTags.UICameraTag);
		SFDebug.Assert(uiCamGO != null, "No " + SBUnityTags.UICameraTag + " tagged object in scene?");
		SF3DUICameraController uiCameraController = uiCamGO.GetComponent<SF3DUICameraController>();
		if (uiCameraController == null)
		{
			uiCameraController = uiCamGO.AddComponent<SF3DUICameraController>();
		}
		uiCameraController.SetFieldOfView(FieldOfViewForCurrentDevice(currentGameState, forUICam: true));
		mainCameraController.UICameraController = uiCameraController;

		// The UI camera and the main camera each respond to input on their own 3D UI layer.
		SFInputController.SharedInstance.AddResponderCamera(uiCameraController.GetComponent<Camera>(), SBUnityLayers.UserInterface3D);
		SFInputController.SharedInstance.AddResponderCamera(mainCameraController.GetComponent<Camera>(), SBUnityLayers.UserInterface3DMainCam);

		SetupWorldLighting(mainCameraController);

		currentGameInstance = new SBGameInstanceController(mainCameraController);
		gameInstances.Add(currentGameInstance);
		currentGameInstance.SetMainCameraController(mainCameraController);

		SetupApplicationServices();

		// startup logic for SBGameController

		bool enableDistortionShader = SBSettingsController.GraphicsLevelSetting() == SBSettingsController.GraphicsLevelSettingType.Distortion ||
			SBSettingsController.GraphicsLevelSetting() == SBSettingsController.GraphicsLevelSettingType.DistortionPlusBeautify;
		// The vertex grid follows the distortion graphics levels, while Beautify follows the
		// performance settings and is skipped for the None startup state.
		bool enableBeautifyPost = SBPerformanceSettings.EnableEnhancedGraphicalEffects();
		if (enableDistortionShader)
		{
			mainCameraController.EnableVertexGrid();
		}
		if (enableBeautifyPost && startupState != SBGameStartupState.None)
		{
			mainCameraController.SetupBeautifyShader();
		}
	}

	void SetupApplicationServices()
	{
		SBAnalyticsManager.BeginAnalyticsTracking();
		SBInAppPurchasesManager.SharedInstance.SetupConfiguration();
	}

	public void SetGameDebugModeEnabled(bool enableDebugMode)
	{
		SFEngineController.SetOnScreenDebugLogsEnabled(enableDebugMode);

		if (SBDebugController.SharedInstance != null)
		{
			SBDebugController.SharedInstance.debugConsoleAccessible = enableDebugMode;
		}
		else
		{
			Debug.LogWarning("SBDebugController null");
		}
	}

	/// <summary>
	/// Runs after every Awake, so the shared camera and MainGameInstance are ready for the object
	/// cache and startup branches.
	/// </summary>
	void Start()
	{
		SBPerformanceSettings.SetupGeneralPerformanceSettings();

		// Debug mode is on for debug builds and for any build that is not a device build, such as
		// the editor.
		if (Debug.isDebugBuild || (SFEngineController.IsDeviceBuild() == false))
		{
			SetGameDebugModeEnabled(true);
		}
		else
		{
			SetGameDebugModeEnabled(false);
		}

		if (startupState == SBGameStartupState.LevelBuilder)
		{
			SFDebug.LogError("SB_LEVELBUILDER_ENABLED is NOT enabled, must be to startup for levelBuilder");
		}

		SBObjectCache.SharedInstance.SetupAppLaunchPooledObjects(MainGameInstance.CameraController.CameraComponent);

		// None plays the intro, LevelBuilder and GameplayDirect skip to gameplay, and
		// NavigationDirect and GalaxyMapDirect open navigation.
		if (startupState == SBGameStartupState.None) {
			StartUpIntro();
		}
		else if (startupState == SBGameStartupState.LevelBuilder || startupState == SBGameStartupState.GameplayDirect)
		{
			StartUpGameplay();
			MainGameInstance.StartupDidSkipDirectlyToGamelay();
		}
		else if (startupState == SBGameStartupState.NavigationDirect)
		{
			StartUpNavigation();
			MainGameInstance.NavigationController.TransitionToNavigationDidComplete();
			MainGameInstance.NavigationController.StartupDidSkipDirectlyToNavigation();
		}
		else if (startupState == SBGameStartupState.GalaxyMapDirect)
		{
			StartUpNavigation();
			// The camera jumps to the current view's position so that the galaxy map transition
			// starts from it.
			MainGameInstance.CameraController.transform.position = MainGameInstance.NavigationController.CameraPositionForCurrentViewController();
			MainGameInstance.NavigationController.BeginGalaxyMapTransition();
		}

		SFiOSPluginInterface.GameWillLaunch();
	}

	/// <summary>
	/// Calls Awake again to rebuild shared state. This appends a further game instance and reruns
	/// all setup.
	/// </summary>
	void LossOfObjectReferencesOccurred()
	{
		Awake();
		Debug.LogWarning("Restarted SBGameController");
	}

	void Update()
	{
		// A null static means Awake's state has been lost, and it is rebuilt before the instances
		// are ticked.
		if (sharedInstance == null)
		{
			LossOfObjectReferencesOccurred();
		}

		for (int i = 0; i < gameInstances.Count; i++)
		{
			gameInstances[i].Update();
		}

		SBDataSaveController.SharedInstance.Update();

		if (SFDebug.Enabled)
		{
			RunDebugTestLogic();
		}
	}

	public void FixedUpdate()
	{
		for (int i = 0; i < gameInstances.Count; i++)
		{
			gameInstances[i].FixedUpdate();
		}
	}

	void LateUpdate()
	{
		for (int i = 0; i < gameInstances.Count; i++)
		{
			gameInstances[i].LateUpdate();
		}
	}

	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus == true)
		{
			PerformOnApplicationShouldPause();
		}
	}

	/// <summary>
	/// In gameplay, this pauses unless time is already paused. If the instance is still moving into
	/// gameplay, it instead flags the pause to happen on the first transition.
	/// </summary>
	public void PerformOnApplicationShouldPause()
	{
		if (currentGameInstance != null && currentGameInstance.GameState == SBMainGameState.Gameplay)
		{
			if (!SFTimeController.SharedInstance.Paused)
			{
				currentGameInstance.GameplayController.ShouldPauseGameplay();
			}
		}
		else
		{
			bool shouldAutoPauseWhenTransitionedIn = currentGameInstance != null && currentGameInstance.transitionToGameState == SBMainGameState.Gameplay;
			if (currentGameInstance != null && shouldAutoPauseWhenTransitionedIn)
			{
				currentGameInstance.GameplayController.SetToPauseOnFirstTransition();
			}
		}
	}

	/// <summary>
	/// When focus returns, the music flag is refreshed. A ReplayKit broadcast that is paused brings
	/// up recording options: in gameplay directly, and in navigation by pushing the record view,
	/// unless the stack is empty or that view is already current.
	/// </summary>
	void OnApplicationFocus(bool focusStatus)
	{
		if (focusStatus == true)
		{
			bool deviceMusicIsPlaying = SFiOSPluginInterface.DeviceiPodMusicIsCurrentlyPlaying();
			SBMusicController.SharedInstance.SetUserDeviceIsPlayingMusic(deviceMusicIsPlaying);

			if (currentGameInstance != null && Vellelix.iOS.ReplayKitManager.SharedInstance.BroadcastingIsActiveButPaused())
			{
				if (currentGameInstance.GameState == SBMainGameState.Gameplay)
				{
					currentGameInstance.GameplayController.ShouldShowRecordingOptionsView();
				}
				else if (currentGameInstance.GameState == SBMainGameState.MainNavigation &&
					currentGameInstance.NavigationController.NumberOfViewControllersInStack() > 0 &&
					!currentGameInstance.NavigationController.CurrentViewControllerIsType<SBNavigationReplayKitVideoRecordViewController>())
				{
					currentGameInstance.NavigationController.PushViewController<SBNavigationReplayKitVideoRecordViewController>(true /* animated */, null);
				}
			}
		}

		if (focusStatus == false)
		{
			PerformOnApplicationWillExitForeground();
		}
	}

	/// <summary>
	/// Saves to local storage and then sends any pending cloud saves, so progress is stored before
	/// the app leaves the foreground.
	/// </summary>
	public void PerformOnApplicationWillExitForeground()
	{
		SBDataSaveController.SharedInstance.SaveDataImmediately();
		SBDataSaveController.SharedInstance.SendAnyPendingCloudSaves();
	}

	private void StartUpIntro()
	{
		currentGameInstance.BeginIntro();
	}

	private void StartUpGameplay()
	{
		// Both stay null unless startup is for the level builder, so BeginGameplay picks its own
		// level set.
		SBLevelSetGameplayStateModel levelSetGameplayState = null;
		SBLevelSetModel levelSetModel = null;

		if (startupState == SBGameStartupState.LevelBuilder)
		{
			levelSetModel = SBLevelBuilderInfoProxy.LevelBuilderLevelSet();
			levelSetGameplayState = new SBLevelSetGameplayStateModel(levelSetModel);
		}

		currentGameInstance.BeginGameplay(levelSetGameplayState, null /* levelGameplayState */ );
	}

	private void StartUpNavigation()
	{
		currentGameInstance.BeginNavigation();
	}

	/// <summary>
	/// The component is added to this controller's GameObject and lasts as long as it does, unless
	/// the caller destroys it.
	/// </summary>
	public T AddTemporaryMonoBehavior<T>() where T: UnityEngine.MonoBehaviour {
		return this.gameObject.AddComponent<T>();
	}

	/// <summary>
	/// Gives focus to the instance at this index and takes it from all others. An index at or above
	/// the count is only logged.
	/// </summary>
	public void SwitchFocusToGameInstance(int gameInstIndex)
	{
		if (gameInstIndex < gameInstances.Count)
		{
			SBGameInstanceController newInst = gameInstances[gameInstIndex];
			foreach (SBGameInstanceController gameInst in gameInstances)
			{
				gameInst.SetHasGameControllerFocus((gameInst == newInst));
			}

			currentGameInstance = newInst;
		}
		else
		{
			SFDebug.Log("Can't switch to " + gameInstIndex + ", gameInstances.Count is " + gameInstances.Count);
		}
	}

	void SetupWorldLighting(SBMainCameraController cameraController)
	{
		GameObject lightRoot = new GameObject("WorldLights");
		lightRoot.transform.parent = transform;
		lightRoot.transform.localRotation = Quaternion.identity;
		WorldGameAreaLight.transform.parent = lightRoot.transform;
		WorldPaddleForwardLight.transform.parent = lightRoot.transform;
		WorldPaddleRearLight.transform.parent = lightRoot.transform;

		SBGameWorldLightingController worldLightingContorller = lightRoot.AddComponent<SBGameWorldLightingController>();
		worldLightingContorller.SetWorldLights(WorldGameAreaLight, WorldPaddleForwardLight, WorldPaddleRearLight);

		cameraController.WorldLightingContorller = worldLightingContorller;
	}

	// SFPositionInputDelegate
	public void PositionInputBegan(SFInputPositionArray inputPosArray)
	{

	}

	public void PositionInputMoved(SFInputPositionArray inputPosArray)
	{

	}

	public void PositionInputEnded(SFInputPositionArray inputPosArray)
	{

	}

	/// <summary>
	/// Only the "active" callbacks for position input and keyboard input are passed on, and only to
	/// the focused instance; the began, moved and ended callbacks do nothing here.
	/// </summary>
	public void PositionInputActive(SFInputPositionArray inputPosArray)
	{
		if (currentGameInstance != null)
		{
			currentGameInstance.PositionInputActive(inputPosArray);
		}
	}

	// SFKeyboardInputDelegate
	public void KeyboardInputBegan(KeyCode keyCode)
	{

	}

	public void KeyboardInputActive(KeyCode keyCode)
	{
		if (currentGameInstance != null)
		{
			currentGameInstance.KeyboardInputActive(keyCode);
		}
	}

	public void KeyboardInputEnded(KeyCode keyCode)
	{
		if (currentGameInstance != null)
		{
			currentGameInstance.KeyboardInputEnded(keyCode);
		}

		if (SFDebug.Enabled)
		{
			// Digit keys set the time scale only when there is a single instance: 0 freezes time
			// and n gives 1/n, so 4 gives 0.25. With more instances, RunDebugTestLogic reads the
			// digits to switch focus.
			if (gameInstances.Count == 1 && keyCode >= KeyCode.Alpha0 && keyCode <= KeyCode.Alpha9)
			{
					int numPressed = keyCode - KeyCode.Alpha0;
					if (numPressed == 0)
					{
						SFEngineController.SharedInstance.TimeScalar = 0.0f;
					}
					else
					{
						SFEngineController.SharedInstance.TimeScalar = 1.0f / numPressed;
					}
			}
			else if (keyCode == KeyCode.Equals)
			{
				// Equals doubles the current scale and Minus halves it, so 0.25 becomes 0.5 or
				// 0.125.
				SFEngineController.SharedInstance.TimeScalar *= 2.0f;
			}
			else if (keyCode == KeyCode.Minus)
			{
				SFEngineController.SharedInstance.TimeScalar /= 2.0f;
			}
			else if (keyCode.ToString().Length == 1)
			{
				SBDebugController.SharedInstance.ConsoleDebugStringWasEntered(keyCode.ToString().ToLower());
			}
			else if (keyCode == KeyCode.Space)
			{
				// these are handled by UI prefabs to paddle controller logic
			}
			else
			{
				Debug.LogWarning("Unknown responder key: " + keyCode.ToString());
			}
		}
	}

	void SetupEngineState()
	{
		// Sets Vectrosity's static flags for the whole app, so that lines, points and quads are
		// drawn with mesh rendering.
		VectorLine.useMeshLines = true;
		VectorLine.useMeshPoints = true;
		VectorLine.useMeshQuads = true;
	}

	public static bool ShowPreReleaseNotes()
	{
		return false;
	}

	public static string BuildVersion(bool fullVersion = false)
	{
		return Application.version;
	}

	/// <summary>
	/// Apple TV and 3:2 screens use 60 for the gameplay main camera, and 63 and 69 in all other
	/// cases. 4:3 always uses 75, and every other ratio uses 60.
	/// </summary>
	public static float FieldOfViewForCurrentDevice(SBMainGameState gameState, bool forUICam = false)
	{
		SFAspectRatioType deviceRatio = SFEngineController.AspectRatioTypeForCurrentScreen();
		if (SFEngineController.DeviceIsAppleTV())
		{
			if (gameState == SBMainGameState.Gameplay && forUICam == false)
			{
				return 60.0f;
			}

			return 63.0f;
		}
		else if (deviceRatio == SFAspectRatioType.Ratio3x2)
		{
			if (gameState == SBMainGameState.Gameplay && forUICam == false)
			{
				return 60.0f;
			}

			return 69.0f;
		}
		else if (deviceRatio == SFAspectRatioType.Ratio4x3)
		{
			return 75.0f;
		}

		return 60.0f;
	}

	/// <summary>
	/// Called from gameplay to replace every stored touch region and flag at once; the static
	/// accessors below return what was stored last.
	/// </summary>
	public void SetTouchInputBounds(SFRectSides missileBounds,
		SFRectSides cannonBounds,
		SFRectSides pauseBounds,
		SFRectSides paddleBounds,
		bool paddleTouchInputEnabledIn,
		bool missileTouchBoundsCanIncludeCannonIn)
	{
		touchBoundsForInputMissile = missileBounds;
		touchBoundsForInputCannon = cannonBounds;
		touchBoundsForInputPause = pauseBounds;
		touchBoundsForInputPaddle = paddleBounds;
		paddleTouchInputEnabled = paddleTouchInputEnabledIn;
		missileTouchBoundsCanIncludeCannon = missileTouchBoundsCanIncludeCannonIn;
	}

	public bool PaddleTouchInputIsEnabled()
	{
		return paddleTouchInputEnabled == true;
	}

	public bool MissileTouchBoundsCanIncludeCannon()
	{
		return missileTouchBoundsCanIncludeCannon == true;
	}

	public static SFRectSides TouchBoundsForInputCannon()
	{
		return SBGameController.sharedInstance.touchBoundsForInputCannon;
	}

	public static SFRectSides TouchBoundsForInputMissile()
	{
		return SBGameController.sharedInstance.touchBoundsForInputMissile;
	}

	/// <summary>
	/// The 4:3 layout uses a different last value, but only right is read. The result puts right
	/// and 1 - right as its first two sides, mirroring that edge, with 1.0 and 0.5 as the others.
	/// </summary>
	public static SFRectSides TouchBoundsForUpperHalfMiddle()
	{
		SFRectSides gameWorlSize;
		if (SFEngineController.AspectRatioTypeForCurrentScreen() == SFAspectRatioType.Ratio4x3)
		{
			gameWorlSize = new SFRectSides(0.0f, 0.25f, 1.0f, 0.81f);
		}
		else
		{
			gameWorlSize = new SFRectSides(0.0f, 0.25f, 1.0f, 0.75f);
		}

		return new SFRectSides(gameWorlSize.right, 1.0f - gameWorlSize.right, 1.0f, 0.5f);
	}

	/// <summary>
	/// Stretches the weapon's touch region by scaling its right side by 2 on 4:3 screens and by 2.5
	/// on others, so a right of 0.2 becomes 0.4 or 0.5.
	/// </summary>
	public static SFRectSides TouchBoundsForWeaponSwapSwiping(bool forMissile)
	{
		float multiplier = SFEngineController.AspectRatioTypeForCurrentScreen() == SFAspectRatioType.Ratio4x3 ? 2.0f : 2.5f;

		if (forMissile)
		{
			SFRectSides boundsMissile = TouchBoundsForInputMissile();
			boundsMissile.right *= multiplier;
			return boundsMissile;
		}
		else
		{
			SFRectSides boundsCannon = TouchBoundsForInputCannon();
			boundsCannon.right *= multiplier;
			return boundsCannon;
		}
	}

	public static SFRectSides TouchBoundsForInputPause()
	{
		return SBGameController.sharedInstance.touchBoundsForInputPause;
	}

	public static SFRectSides TouchBoundsForInputPaddlePosition()
	{
		return SBGameController.sharedInstance.touchBoundsForInputPaddle;
	}

	/// <summary>
	/// Speed-up taps during transitions share the paddle's touch region.
	/// </summary>
	public static SFRectSides TouchBoundsForInputTransitionSpeedUp()
	{
		return SBGameController.sharedInstance.touchBoundsForInputPaddle;
	}

	/// <summary>
	/// With several instances, keys 1 to 4 switch focus to instances 0 to 3. It then shows each
	/// active multiplayer connection time, plus the average gap from the first one in milliseconds.
	/// </summary>
	void RunDebugTestLogic()
	{
		if (gameInstances.Count > 1)
		{
			int nPressed = 0;
			if (Input.GetKeyUp(KeyCode.Alpha1))
			{
				nPressed = 1;
			}
			else if (Input.GetKeyUp(KeyCode.Alpha2))
			{
				nPressed = 2;
			}
			else if (Input.GetKeyUp(KeyCode.Alpha3))
			{
				nPressed = 3;
			}
			else if (Input.GetKeyUp(KeyCode.Alpha4))
			{
				nPressed = 4;
			}

			if (nPressed != 0)
			{
				SFDebug.LogOnScreen("tapped " + nPressed);
				SwitchFocusToGameInstance(nPressed - 1);
			}

			string times = " ";
			int availCount = 0;
			float timeDiffSum = 0;
			float lastTime = 0;

			foreach (SBGameInstanceController gameInst in gameInstances)
			{
				if (gameInst.MultiplayerController.IsActive)
				{
					availCount++;
					float timeNum = gameInst.MultiplayerController.ConnectionTimeValue();

					// The first active value becomes the reference. For times 10.00, 10.02 and
					// 10.05, the gaps add up to 0.07, and 0.07 * 1000 / 3 shows as 23ms.
					if (lastTime == 0)
					{
						lastTime = timeNum;
					}
					else
					{
						timeDiffSum += Mathf.Abs(lastTime - timeNum);
					}
					times += "<" + (int)timeNum + ">";
				}
			}

			if (availCount > 0)
			{
				times += " (" + (int)(timeDiffSum * 1000.0f / availCount) + "ms)";
				SFDebug.LogOnScreenSingleLine(times);
			}
		}
	}

	/// <summary>
	/// These two methods appear in the component's context menu in the Unity editor.
	/// </summary>
	[ContextMenu("Delete Saved Data")]
	void DeleteSavedData()
	{
		SBDataSaveController.SharedInstance.DeleteAllDataFromSavedFile();
	}

	[ContextMenu("Print Gameplay State")]
	void PrintGameplayState()
	{
		Debug.Log("Location: " + SBDataModelController.SharedInstance.CurrentGalaxyLocationType + " level index: " + MainGameInstance.GameplayController.CurrentContext.LevelIndex);
	}
}

// represents the context under which a running instance of Space Blaster is in
public class SBGameInstanceContext
{
	/// <summary>
	/// Holds one game instance's player model and the paddles created for it.
	/// </summary>
	public SBGameInstanceContext(SBPlayerModel playerModel)
	{
		PlayerModel = playerModel;
	}

	public SBPlayerModel PlayerModel { get; private set; }

	private SBPaddleController _playerPaddleController;
	/// <summary>
	/// Reading this property creates the player paddle on first use, so it is never null after the
	/// read.
	/// </summary>
	public SBPaddleController PlayerPaddleController
	{
		get
		{
			CreatePlayerPaddleController(); // must be safe to call multiple times
			return _playerPaddleController;
		}
	}

	/// <summary>
	/// Holds every paddle made through CreateNewPaddleWithOwnerId, including the player paddle.
	/// </summary>
	private List<SBPaddleController> allPaddleControllers = new List<SBPaddleController>();

	/// <summary>
	/// Only the first call creates a paddle; later calls do nothing, so the player paddle is
	/// created at most once.
	/// </summary>
	public void CreatePlayerPaddleController()
	{
		if (_playerPaddleController == null)
		{
			_playerPaddleController = CreateNewPaddleWithOwnerId(PlayerModel, 1);
			_playerPaddleController.IsPlayerPaddle = true;
		}
	}

	/// <summary>
	/// Paddles come from the shared object cache. Owner id 1 marks the local player; any other id
	/// gets the multiplayer ship material and multiplayer behaviour.
	/// </summary>
	public SBPaddleController CreateNewPaddleWithOwnerId(SBPlayerModel playerInfo, int ownerId)
	{
		var newPaddle = SBObjectCache.SharedInstance.NewPaddleController();
		newPaddle.MultiplayerId = ownerId;

		if (ownerId != 1)
		{
			newPaddle.SpaceShipController.GetComponent<Renderer>().material = SBObjectCache.SharedInstance.MultiplayerMaterialForShip();
			newPaddle.BecomeMultiplayerPaddle();
		}

		allPaddleControllers.Add(newPaddle);
		return newPaddle;
	}

	public void SetAllPaddlesToState(SBPaddleState paddleState)
	{
		foreach (var paddle in AllPaddleControllers())
		{
			paddle.SetToPaddleState(paddleState);
		}
	}

	/// <summary>
	/// Reading PlayerPaddleController first creates the player paddle if needed, so the returned
	/// list always includes it.
	/// </summary>
	public List<SBPaddleController> AllPaddleControllers()
	{
		if (PlayerPaddleController == null)
		{
			SFDebug.Assert(false, "oh wtf");
		}
		return allPaddleControllers;
	}

	/// <summary>
	/// Shows or hides all paddles by setting their GameObjects active or inactive.
	/// </summary>
	public void SetContentVisibility(bool showContent)
	{
		foreach (var paddle in AllPaddleControllers())
		{
			paddle.gameObject.SetActive(showContent);
		}
	}
}
