/*
 * Runs an in-game developer console and a set of debug switches for the game: typed or
 * button-picked command strings change gameplay objects, rendering, quality, water, particle and
 * post-effect settings at runtime. Start registers the component as the console observer, resets
 * the cheat flags and applies demo or screenshot setup. Update pauses game time through a variable
 * time scalar while the console is open. OnGUI draws the input field, the paged shortcut buttons
 * and the output label, and hands submitted text to ConsoleDebugStringWasEntered, whose true or
 * false result decides whether the console closes. Other gameplay code reads the public flags and
 * scalars through SharedInstance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BeautifyEffect;
using Holoville.HOTween;
using UnityEngine;
using System.Globalization;

public sealed class SBDebugController : MonoBehaviour, SFKeyboardConsoleDebugStringDelegate
{
    /// <summary>
    /// Set once in Awake; the assert there flags a second instance before this reference is
    /// overwritten.
    /// </summary>
    private static SBDebugController sharedInstance;

    /// <summary>
    /// Inspector settings; Start reads the screenshot, demo and quick-time fields, and
    /// DisableAllDebugOptions resets the cheat flags below to false each time Start runs.
    /// </summary>
    public SBGalaxyLocationType gameplayStartLocation = SBGalaxyLocationType.IntroSystemV2;
    public bool clearSavedDataOnStart;
    public bool setupForGameplayDemo;
    public bool setupForScreenshotCapture;
    public bool forceAppleTVUserInterface;
    public bool enableChallengeMode;
    public bool populatePreCachePools;

    public bool enableTimeTracking;
    public SBSkyboxType skyboxTypeOverride;

    public bool printStartLocationLevelDetails;
    public int gameplayStartLevelValue;

    public bool gameStartMarkIntroCompleted = false; // Debug cheat

    // Shortcuts that are saved across execution instances (so I don't have to change options everytime I'm testing things)
    public float debugQuickTimeStartDuration;
    public bool debugDisableBalls;
    public bool debugSuperChargedWeapons;
    public bool debugInfiniteWeaponEnergy;
    public bool debugInfiniteHealth;
    public bool superQuickLevelTransitions = false;
    public bool haltLevelTransitions;
    public bool allowTapForFastLevelTransitionsInEditor = true;
    public bool invincibleBlocks;
    /// <summary>
    /// Set by the "d" command and cleared by the first "s" command that follows it.
    /// </summary>
    public bool instantDeathBalls; // pass-thru balls
    public bool forceEnableCannon;
    public bool preventDebugConsoleUI = false;

    public Vector3 debugMiscVector1 = Vector3.zero;
    public Vector3 debugMiscVector2 = Vector3.zero;
    public Vector3 debugMiscVector3 = Vector3.zero;
    public float[] miscDebugScalars;
    public String[] miscDebugScalarNames;
    public EaseType miscEaseType;
    public EaseType miscEaseType2;
    public SBEaseType miscSBEaseType;
    public SBEaseType miscSBEaseType2;
    public SBBonusType bonusTypeOverride;
    public Color miscColor1;
    public int oreToAdd = 100;
    public bool use4Dot3Physics;
    public GameObject swapGameObjA;
    public GameObject swapGameObjB;

    public string gameObjectNameToFind;
    private string startingGameObjectNameToFind;

    public GameObject MiscTestGameObject;

    public SBLevelPathTransitionType levelPathTransitionOverride;
    public Vector3 levelPathGeneralScalar = Vector3.one;
    public Vector3 levelPathEffectsPositionScalar = Vector3.one;
    public Vector3 levelPathEffectsVelocityScalar = Vector3.one;
    public float levelPathVisualEffectSpeedScalar = 1f;
    public bool levelPathVisualEffectGenerationMode;
    public int levelPathVisualEffectSection;

    public bool enableMusicDebuggerOnStart;

    public GameObject[] gameObjectsToDisableOnAwake;

    public String gameObjectNameToAutoSelectOnPlay;

    public bool replayKitAutoEnableBroadcasting;

    /// <summary>
    /// Reset to -1, its initial value, by DisableAllDebugOptions.
    /// </summary>
    public int neutronCoresUnlockedOverride = -1;

    /// <summary>
    /// Non-null only while the console is visible and accessible; Update creates it at time scale 0
    /// and invalidates it when the console goes away, so at most one pauser exists at a time.
    /// </summary>
    private SFVariableTimeScalar debugConsoleTimePauser;

    private string onGUIConsoleInputString = string.Empty;
    private string onGUIConsoleOutputString = string.Empty;

    /// <summary>
    /// Both this and onGUIConsoleShouldBeVisible must be true before OnGUI draws the console or
    /// Update pauses time.
    /// </summary>
    public bool debugConsoleAccessible { get; set; }

    /// <summary>
    /// Zero-based index into onGUIShortcutCommands; the "Page N" commands set it to N minus one.
    /// </summary>
    private int activePageNumber;

    private bool onGUIConsoleShouldBeVisible;
    /// <summary>
    /// A value of 0 means no layer mask has been captured yet; the first "wrl" or "wrr" command
    /// stores the water's current mask here so a later toggle can restore it.
    /// </summary>
    private LayerMask prevWaterReflectLayers = (LayerMask) 0;
    private LayerMask prevWaterRefractLayers = (LayerMask) 0;

    /// <summary>
    /// One list of button labels per console page, indexed by activePageNumber. Each page begins
    /// with the three page switch labels, so any page can reach the others, and a pressed button
    /// submits its label text exactly as if it had been typed.
    /// </summary>
    private readonly List<List<string>> onGUIShortcutCommands = new List<List<string>>(new List<String>[]{
		                                										new List<String>(new String[]{
		                                											"Page 1",
		                                											"Page 2",
		                                											"Page 3",
		                                												"s",
		                                												"r",
		                                												"v",
		                                												"g",
		                                												"gx",
		                                												"br",
		                                											"md",
		                                											"mf",
		                                											"f",
		                                											"wrl",
		                                											"wrr",
		                                											"wrrb",
		                                											"sky",
		                                											"sky alt",
		                                											"xui",
		                                											"h20res",
		                                												"p0",
		                                												"p orbs",
		                                												"p field",
		                                												"p ship",
		                                											"px",
		                                											"l",
		                                											"qp",
		                                											"qat",
		                                											"qaa",
		                                											"pysx s",
		                                											"pysx t",
		                                												"wrr2",
		                                												"wrr0",
		                                												"wrl2",
		                                												"wrl0",
		                                											"xbatch",
		                                											"xfr",
		                                											"d music",
		                                											"k",
		                                											"b",
		                                											"gc",
		                                												"p off"
		                                										}),
		                                										new List<String>(new String[]{
		                                											"Page 1",
		                                											"Page 2",
		                                											"Page 3",
		                                											"ma d beaut",
		                                											"ui d beaut",
		                                											"ma m beaut",
		                                											"ui m beaut",
		                                											"ma beaut off",
		                                											"ui beaut off",
		                                											"ma beaBloom high",
		                                											"ui beaBloom high",
		                                											"ma beaBloom low",
		                                											"ui beaBloom low",
		                                											"ma bloom off",
		                                											"ui beaBloom off",
		                                											"ui ana",
		                                											"ui no ana",
		                                											"res960x640",
		                                											"res1334x750",
		                                											"res1920x1080",
		                                											"res1024x768",
		                                											"res2048x1536",
		                                											"res2732x2048",
		                                											"res 2x",
		                                											"res 1/2x",
		                                											"aa0",
		                                											"aa4",
		                                											"aa8",
		                                											"q0",
		                                											"q1",
		                                											"q2",
		                                											"q3",
		                                											"q4",
		                                											"q5",
		                                												"vertex vib",
		                                												"vertex basic",
		                                												"vertex aa1",
		                                												"vertex aa4",
		                                											"sfvertex switch",
		                                											"sfvertex to ui",
		                                											"proflare switch",
		                                											"ui cam solid",
		                                											"ui cam capture",
		                                											"guess 1",
		                                											"guess 2",
		                                											"guess 3",
		                                											"guess 4",
		                                											"guess 5",
		                                											"guess 6",
		                                											"guess 7",
		                                											"guess 8"
		                                										}),
		                                										new List<String>(new String[]{
		                                											"Page 1",
		                                											"Page 2",
		                                											"Page 3"
		                                										})
		                                									});

    /// <summary>
    /// Per-command on/off memory for FlipAndGetMiscShotcutValues, stored as 1 for on and 0 for off,
    /// keyed by the full command string.
    /// </summary>
    private readonly Dictionary<string, int> onGUIShortcutMiscValues = new Dictionary<string, int>();

    public static SBDebugController SharedInstance
    {
        get
        {
            return sharedInstance;
        }
    }

    private void Awake()
    {
        // The assert only reports the duplicate; the new instance still replaces the stored one on
        // the next line.
        SFDebug.Assert(sharedInstance == null, "duplicated SBDebugController");
        sharedInstance = this;

        // Null entries in the array are skipped, so empty inspector slots cause no error.
        if (gameObjectsToDisableOnAwake != null && gameObjectsToDisableOnAwake.Length > 0)
        {
            for (int i = 0; i < gameObjectsToDisableOnAwake.Length; i++)
            {
                if (gameObjectsToDisableOnAwake[i] != null)
                {
                    gameObjectsToDisableOnAwake[i].gameObject.SetActive(false);
                }
            }
        }
    }

    private void Start()
    {
        // Backslash is passed as the key for this observer together with a screen-edge rectangle;
        // input on them reaches this component through the console delegate interface.
        SFInputController.SharedInstance.SetDebugConsoleObserver(
        this, KeyCode.Backslash, new SFRectSides(0.8f, 1f, 1f, 0.8f));

        PrepConsoleDebugShortcuts();
        // Clears the cheat flags in case they were left on in the inspector, so a run starts from
        // normal gameplay rules.
        DisableAllDebugOptions();

        if (debugQuickTimeStartDuration > 0f)
        {
            // Runs at ten times speed; StopQuickTimeAfter sets the scalar back to 1 once the delay
            // has passed.
            SFEngineController.SharedInstance.TimeScalar = 10;
            StartCoroutine(StopQuickTimeAfter(debugQuickTimeStartDuration));
        }

        // Kept so HandleOnPlayModeChanged can put the search name back if it was edited during
        // play.
        startingGameObjectNameToFind = gameObjectNameToFind;

        if (setupForScreenshotCapture)
        {
            // Screenshot capture implies demo setup, so the block below also runs.
            setupForGameplayDemo = true;
            StartCoroutine(co_BeginAutoScreenshotCapture());
        }

        if (setupForGameplayDemo)
        {
            SBGameController.SharedInstance.SetGameDebugModeEnabled(false);

            SFEngineController.SharedInstance.logTextLowerLeft.gameObject.SetActive(false); // ((debug)) <-- be careful whenever it gets renabled
            SFEngineController.SharedInstance.logTextUpperLeft.gameObject.SetActive(false);
            SFEngineController.SharedInstance.logTextFPS.gameObject.SetActive(false);

            // Called a second time here; the call earlier in Start already cleared these flags, so
            // this repeat keeps demo setup self-contained.
            DisableAllDebugOptions();
            SBMusicController.SharedInstance.ForceDisable();

            // A target of -1 leaves frame pacing to the platform default, and vSyncCount 1 syncs
            // each frame to the display refresh.
            Application.targetFrameRate = -1;
            QualitySettings.vSyncCount = 1;
        }
    }

    /// <summary>
    /// Yields once per frame for as long as the coroutine runs and takes no other action.
    /// </summary>
    private IEnumerator co_BeginAutoScreenshotCapture()
    {
        while (true)
        {
            yield return null;
        }
    }

    public void TakeScreenShot(int resolutionMultiplier, string subfolderName = null)
    {
        // DateTime.Now.ToString() is culture-formatted, so the slashes and colons it can contain
        // are replaced to keep the value usable as part of a file name.
        String shortDateCode = DateTime.Now.ToString();
        shortDateCode = shortDateCode.Replace("/", "-");
        shortDateCode = shortDateCode.Replace(":", ".");

        String mainFolder = "/Users/developer/Desktop/";
        // A null subfolder writes straight into the base folder; a non-null one is appended with a
        // trailing slash, and the folder itself is not created here.
        if (subfolderName != null)
        {
            mainFolder = mainFolder + subfolderName + "/";
        }

        // The multiplier is passed as the supersize factor, so 2 saves an image at twice the
        // screen resolution.
        Application.CaptureScreenshot(
    mainFolder + "UnityScreenShot" + shortDateCode + ".png",
    resolutionMultiplier);
    }

    [ContextMenu("Reset Debug Options")]
    private void DisableAllDebugOptions()
    {
        debugDisableBalls = false;
        instantDeathBalls = false;
        debugSuperChargedWeapons = false;
        debugInfiniteWeaponEnergy = false;
        debugInfiniteHealth = false;
        superQuickLevelTransitions = false;
        haltLevelTransitions = false;
        invincibleBlocks = false;
        forceEnableCannon = false;
        bonusTypeOverride = SBBonusType.None;

        neutronCoresUnlockedOverride = -1;
    }

    /// <summary>
    /// Runs as a coroutine started from Start; it restores the normal time scalar after the delay.
    /// </summary>
    private IEnumerator StopQuickTimeAfter(float delay)
    {
        yield return SFTimeController.WaitForSeconds(delay, true);
        SFEngineController.SharedInstance.TimeScalar = 1;
    }

    private void Update()
    {
        // Every keyboard shortcut and the console pause are ignored unless debug mode is on.
        if (SFDebug.Enabled)
        {
            // Pressing T flips object A and then sets B to the opposite of A's new state, so after
            // one press exactly one of the two is active even if both began in the same state.
            if (Input.GetKeyUp(KeyCode.T) && swapGameObjA != null && swapGameObjB != null)
            {
                swapGameObjA.SetActive(!swapGameObjA.activeSelf);
                swapGameObjB.SetActive(!swapGameObjA.activeSelf);
            }

            // Pausing follows the same two conditions that OnGUI uses to draw the console, so time
            // stops only while the console is on screen.
            if (onGUIConsoleShouldBeVisible && debugConsoleAccessible)
            {
                if (debugConsoleTimePauser == null)
                {
                    // The scalar is created once and set to 0, freezing game time; the null check
                    // prevents a new pauser being stacked every frame.
                    debugConsoleTimePauser = SFTimeController.SharedInstance.NewVariableTimeScalar(this);
                    debugConsoleTimePauser.TimeScalarValue = 0;
                }
            }
            else
            {
                if (debugConsoleTimePauser != null)
                {
                    // Invalidate is called before dropping the reference so the pause does not
                    // linger after the console closes.
                    debugConsoleTimePauser.Invalidate();
                    debugConsoleTimePauser = null;
                }
            }

            // Pressing U only logs a warning when no active object with that name is found;
            // nothing is logged when the search succeeds.
            if (Input.GetKeyDown(KeyCode.U) && gameObjectNameToFind != null)
            {
                if (GameObject.Find(gameObjectNameToFind) == null)
                {
                    Debug.LogWarning("Game object found found for: " + gameObjectNameToFind);
                }
            }
        }
    }

    [ContextMenu("Test New Block Look")]
    private void TestNewBlockLook()
    {
        // The test object is required because it is cloned once per changed block below.
        if (MiscTestGameObject == null)
        {
            Debug.LogWarning("Can't, misc game obj null");
            return;
        }

        var tutInfo = GameObject.Find("Tutorial Info");
        if (tutInfo != null)
        {
            tutInfo.SetActive(false);
        }

        List<SBBlockController> blocks = SBGameController.SharedInstance.MainGameInstance.GameplayController.CurrentContext.GameAreaController.BlockControllers;
        // Rounds half the block count up: with 7 blocks this gives 3 + 1 = 4, so the first four
        // blocks in list order are swapped and the last three are left as they are.
        int changeCountAt = blocks.Count / 2 + (blocks.Count % 2 == 0 ? 0 : 1);
        for (int i = 0; i < blocks.Count; i++)
        {
            if (i < changeCountAt)
            {
                SBBlockController theBlock = blocks[i];
                // Hides the block's own mesh, then places a clone of the test object as a child of
                // the block at its origin so it takes the block's place.
                theBlock.BlockGameObject.SetActive(false);
                GameObject inst = Instantiate(MiscTestGameObject);
                inst.AddChildGameObjectToParentAtZero(theBlock.gameObject);
            }
        }
    }

    private void OnGUI()
    {
        // Unity calls OnGUI several times per frame, once per GUI event; drawing happens only
        // while the console is both requested and accessible.
        if (onGUIConsoleShouldBeVisible && debugConsoleAccessible)
        {
            float spacing = 10;

            // Screen.width is an int, so this divides as integers before conversion: on a 1334
            // pixel wide screen each button is 111 pixels square.
            float buttonSize = Screen.width / 12;
            float buttonHeight = buttonSize;
            float fieldHeight = buttonHeight / 2f;
            // The text field takes the full width minus room for the two square buttons and four
            // gaps: at 1334 wide, 1334 - (222 + 40) = 1072 pixels.
            float fieldWidth = Screen.width - ((buttonSize * 2) + (spacing * 4));

            GUI.SetNextControlName("console");
            // The control name lets the focus call further down put keyboard focus back into this
            // field.
            onGUIConsoleInputString = GUI.TextField(new Rect(spacing, spacing, fieldWidth, fieldHeight), onGUIConsoleInputString);

            bool miscShortcutWasPressed = false;

            float miscOffsetBlock = buttonSize;

            float miscPadding = Screen.width / 100;

            // Only the buttons of the active page are drawn.
            List<String> activeShortCutOptions = onGUIShortcutCommands[activePageNumber];

            float totalWidth = (miscPadding + miscOffsetBlock) * activeShortCutOptions.Count + miscPadding;

            if (totalWidth > Screen.width)
            {
                totalWidth = Screen.width;
            }

            for (int i = 0; i < activeShortCutOptions.Count; i++)
            {
                // Buttons are laid out twelve per row: index 14 lands in column 2 of row 1, one
                // button height below the first row.
                int m = i % 12;
                int n = i / 12;

                // Rows start below the text field plus one button height, leaving the band under
                // the field for the output label.
                Rect rect = new Rect(m * miscOffsetBlock, fieldHeight + buttonHeight + (miscOffsetBlock * n), miscOffsetBlock, buttonHeight);
                string cmdText = i >= 0 ? activeShortCutOptions[i] : "Page " + (-i);

                if (GUI.Button(rect, cmdText))
                {
                    // The pressed label becomes the input string and is submitted in this same
                    // pass, so a shortcut behaves like typing its text and pressing Return.
                    onGUIConsoleInputString = cmdText;
                    miscShortcutWasPressed = true;
                }
            }

            // Plain Enter runs the command but never closes the console, because it is left out of
            // shouldSubmit below.
            bool hitEnter = GUI.Button(new Rect(fieldWidth + (spacing * 2), spacing, buttonSize, buttonHeight), "Enter");
            bool hitEnterThenClose = GUI.Button(new Rect(fieldWidth + (spacing * 2) + buttonSize + spacing, spacing, buttonSize, buttonHeight), "Enter \n& Close");
            // The Return check reads the current GUI event, so pressing Return in the text field
            // submits during the key event pass.
            bool receivedEnterFromEvent = Event.current.keyCode == KeyCode.Return;

            // Return, Enter and Close, and shortcut buttons may close the console; whether they do
            // depends on the handler's result.
            bool shouldSubmit = receivedEnterFromEvent || hitEnterThenClose || miscShortcutWasPressed;

            bool consoleStringHandled = false;

            if (hitEnter || hitEnterThenClose || receivedEnterFromEvent || miscShortcutWasPressed)
            {
                // Empty input counts as handled, so Return or Enter and Close with an empty field
                // simply closes the console.
                if (onGUIConsoleInputString != null && onGUIConsoleInputString.Length > 0)
                {
                    consoleStringHandled = ConsoleDebugStringWasEntered(onGUIConsoleInputString);
                }
                else
                {
                    consoleStringHandled = true;
                }
                // The input is cleared after any submit, whether or not the command was
                // recognised.
                onGUIConsoleInputString = string.Empty;
            }

            // The console closes only when a closing action was used and the command returned
            // true; commands that return false, such as page switches, keep the console open for
            // more input.
            if (shouldSubmit && consoleStringHandled)
            {
                HideConsoleUI();
            }
            else
            {
                // rehighlight the console input field, because unity
                GUI.FocusControl("console");
            }

            // Shows whatever the last command wrote into the output string, such as the garbage
            // collection timing from "gc".
            GUI.Label(new Rect(spacing, spacing + fieldHeight + 5, Screen.width - (spacing * 2), fieldHeight + (spacing * 2)), onGUIConsoleOutputString);
        }
    }

    /// <summary>
    /// The waiting message is set even when debug mode is off, but the console is only marked
    /// visible when it is on.
    /// </summary>
    public void ShowConsoleUI()
    {
        onGUIConsoleOutputString = "Waiting for Input...";
        if (SFDebug.Enabled)
        {
            onGUIConsoleShouldBeVisible = true;
        }
    }

    public void HideConsoleUI()
    {
        onGUIConsoleShouldBeVisible = false;
    }

    public void TextWasExternallyEnteredIntoConsole(string consoleText)
    {
    }

    /// <summary>
    /// Keys the input system is expected to watch on this controller's behalf: five letter
    /// commands, D and G, and the minus and equals keys.
    /// </summary>
    public static KeyCode[] KeyCodesToObserve()
    {
        return new[]
        {
            KeyCode.B,
            KeyCode.V,
            KeyCode.K,
            KeyCode.S,
            KeyCode.X,

            KeyCode.D,
            KeyCode.G,

            KeyCode.Minus,
            KeyCode.Equals
        };
    }

    private void PrepConsoleDebugShortcuts()
    {
    }

    /// <summary>
    /// Returns true when the console may close after the command, false to keep it open; unknown
    /// strings, most toggles and page changes return false. Commands that need a live gameplay
    /// context are tried first, then the global commands, then the resolution and rendering group,
    /// and finally the page switch check runs for anything that did not return early.
    /// </summary>
    public bool ConsoleDebugStringWasEntered(string debugString)
    {
        // Without a main game instance nothing is handled and the console stays open.
        if (SBGameController.SharedInstance.MainGameInstance == null)
        {
            return false;
        }

        SBGameplayController gameplayController = SBGameController.SharedInstance.MainGameInstance.GameplayController;

        // A missing gameplay controller or context only skips the context commands; the global
        // commands further down still run.
        SBGameplayContext context = gameplayController != null
            ? gameplayController.CurrentContext
            : null;

        if (context != null)
        {

            if (debugString == "b")
            {
                context.GameAreaController.CreateNewBall();
                return true;
            }
            if (debugString == "r")
            {
                context.GameAreaController.FieldWaveController.SwitchUpdates();
                return true;
            }
            else if (debugString == "g")
            {
                // The first block that has glow particles decides the direction: its inverted
                // active state is applied to all later blocks so they end up matching even if they
                // started mixed.
                bool set = false;
                bool enable = true;
                foreach (SBBlockController blockController in context.GameAreaController.BlockControllers)
                {
                    if (blockController != null && blockController.GlowParticles != null)
                    {
                        if (!set)
                        {
                            set = true;
                            enable = (!blockController.GlowParticles.gameObject.activeSelf);
                        }

                        blockController.GlowParticles.gameObject.SetActive(enable);
                        // The billboard glow is set opposite to the particle glow, so each block
                        // shows one of the two glow styles.
                        blockController.SetBillboardGlowParticlesEnabled(!enable);

                        if (blockController.GlowParticles.gameObject.activeSelf)
                        {
                            // Simulating one second before Play makes newly enabled particles
                            // appear already populated instead of starting empty.
                            blockController.GlowParticles.Simulate(1);
                            blockController.GlowParticles.Play();
                        }
                    }
                }
            }
            else if (debugString == "gx")
            {
                bool set = false;
                bool enable = true;
                foreach (SBBlockController blockController in context.GameAreaController.BlockControllers)
                {
                    if (blockController != null && blockController.BillboardForGlowParticles != null)
                    {
                        if (!set)
                        {
                            set = true;
                            enable = (!blockController.BillboardForGlowParticles.gameObject.activeSelf);
                        }

                        // Glow particles are switched off for every block visited, so this command
                        // only ever shows or hides the billboard glow.
                        blockController.SetBillboardGlowParticlesEnabled(enable);

                        if (blockController.GlowParticles != null)
                        {
                            blockController.GlowParticles.gameObject.SetActive(false);
                        }
                    }
                }
            }
            else if (debugString == "br")
            {
                bool set = false;
                bool enable = true;
                foreach (SBBlockController blockController in context.GameAreaController.BlockControllers)
                {
                    if (blockController != null)
                    {
                        if (!set)
                        {
                            set = true;
                            // The first non-null block's mesh renderer state picks the direction,
                            // and all blocks are set to that same value.
                            enable = (!blockController.BlockGameObject.GetComponent<MeshRenderer>().enabled);
                        }

                        blockController.BlockGameObject.GetComponent<MeshRenderer>().enabled = enable;
                    }
                }
            }
            else if (debugString == "f")
            {
                ParticleSystem fogPS = context.GameAreaController.CameraController.CameraController.SpaceFogController.FogParticleSystem();
                fogPS.gameObject.SetActive(!fogPS.gameObject.activeSelf);
            }
            else if (debugString == "mf")
            {
                GameObject dist = context.GameAreaController.CameraController.CameraController.backgroundVisualsController.activeDistantVisualsController.gameObject;
                dist.SetActive(!dist.activeSelf);
            }
            else if (debugString == "md")
            {
                GameObject dist = context.GameAreaController.CameraController.CameraController.backgroundVisualsController.activeDistantVisualsController.transformForNonForcedDistantObjects.gameObject;
                dist.SetActive(!dist.activeSelf);
            }
            else if (debugString.Length == 2 && debugString.ToCharArray()[0] == 'p' && debugString.ToCharArray()[1] >= '0' && debugString.ToCharArray()[1] <= '9')
            {
                int depthVal = debugString.ToCharArray()[1] - '0';
                RecursivelySwitchAllEmitters(context.GameAreaController, depthVal);
            }
            else if (debugString == "p orbs")
            {
                // The first press of any of these three commands passes false, switching the
                // emitters off; each later press flips the stored state.
                SetAllParticleEmittersToStateRecursively(
                context.GameAreaController.UIController.gameObject,
                FlipAndGetMiscShotcutValues(debugString)
            );
            }
            else if (debugString == "p field")
            {
                SetAllParticleEmittersToStateRecursively(
                context.GameAreaController.FieldWaveController.gameObject,
                FlipAndGetMiscShotcutValues(debugString)
            );
            }
            else if (debugString == "p ship")
            {
                SetAllParticleEmittersToStateRecursively(
                context.GameAreaController.PlayerPaddleController.gameObject,
                FlipAndGetMiscShotcutValues(debugString)
            );
            }
            else if (debugString == "px")
            {
                // These material commands do nothing when no test materials are assigned, and only
                // the first material is used.
                if (testMaterials != null && testMaterials.Length > 0)
                {
                    SetAllParticleEmittersToMaterialRecursively(context.GameAreaController.gameObject, testMaterials[0]);
                }
            }
            else if (debugString == "px blk")
            {
                if (testMaterials != null && testMaterials.Length > 0)
                {
                    foreach (SBBlockController blockController in context.GameAreaController.BlockControllers)
                    {
                        if (blockController.GlowParticles != null)
                        {
                            blockController.GlowParticles.GetComponent<Renderer>().sharedMaterial = testMaterials[0];
                        }
                    }
                }
            }
            else if (debugString == "px field")
            {
                if (testMaterials != null && testMaterials.Length > 0)
                {
                    SetAllParticleEmittersToMaterialRecursively(context.GameAreaController.FieldWaveController.gameObject, testMaterials[0]);
                }
            }
            else if (debugString == "l")
            {
                GameObject lightsGameObj = context.GameAreaController.CameraController.CameraController.WorldLightingContorller.gameObject;
                // The world lighting object and the UI directional light are set to the same new
                // state so both lights change together.
                bool active = !lightsGameObj.activeSelf;
                lightsGameObj.SetActive(active);
                context.GameAreaController.CameraController.CameraController.UICameraController.uiDirectionalLight.gameObject.SetActive(active);
            }
            else if (debugString == "qp")
            {
                // Toggles between zero pixel lights and four; any value above zero is treated as
                // on and becomes zero.
                QualitySettings.pixelLightCount = QualitySettings.pixelLightCount > 0 ? 0 : 4;
            }
            else if (debugString == "qat")
            {
                QualitySettings.anisotropicFiltering = QualitySettings.anisotropicFiltering == AnisotropicFiltering.ForceEnable ? AnisotropicFiltering.Disable : AnisotropicFiltering.ForceEnable;
            }
            else if (debugString == "xbatch")
            {
                // Flips a block-wide setting, then gives each block's renderer and glow billboard
                // its own copy of its current material.
                SBBlockController.FlipEnableVertexColoring();

                foreach (SBBlockController blockController in context.GameAreaController.BlockControllers)
                {
                    blockController.BlockGameObject.GetComponent<Renderer>().material = Instantiate(blockController.BlockGameObject.GetComponent<Renderer>().material);
                    blockController.BillboardForGlowParticles.material = Instantiate(blockController.BillboardForGlowParticles.material);
                }
            }
            else if (debugString == "xfr")
            {
                context.GameAreaController.FieldWaveController.ReflectionsEffectController.enabled = !context.GameAreaController.FieldWaveController.ReflectionsEffectController.enabled;
                Debug.Log("Reflection updates enabled: " + context.GameAreaController.FieldWaveController.ReflectionsEffectController.enabled);
            }
            else if (debugString == "qaa")
            {

                Debug.Log("Previous value is: " + QualitySettings.antiAliasing);
                // Toggles between no antialiasing and 2 samples, logging the previous value first;
                // any setting above zero becomes 0.
                QualitySettings.antiAliasing = QualitySettings.antiAliasing > 0 ? 0 : 2;
            }

            else if (debugString == "pysx s")
            {
                // Toggles the physics solver between 1 iteration and 6; any count above 1 becomes
                // 1.
                Physics.defaultSolverIterations = Physics.defaultSolverIterations > 1 ? 1 : 6;
            }
            else if (debugString == "pysx t")
            {
                // Toggles between a fixed time scalar of 1 and 2.
                SFEngineController.SharedInstance.FixedTimeScalar = SFEngineController.SharedInstance.FixedTimeScalar > 1 ? 1 : 2;
            }
            else if (debugString == "sky")
            {
                // Switching to a solid color clears to transparent black, and the skybox material
                // is saved before it is removed so the next toggle back to Skybox can restore it.
                Camera.main.backgroundColor = Color.clear;
                Camera.main.clearFlags = (Camera.main.clearFlags == CameraClearFlags.Skybox ? CameraClearFlags.SolidColor : CameraClearFlags.Skybox);
                if (Camera.main.clearFlags != CameraClearFlags.Skybox)
                {
                    previousSkyboxMat = RenderSettings.skybox;
                    RenderSettings.skybox = null;
                }
                else
                {
                    RenderSettings.skybox = previousSkyboxMat;
                }
            }
            else if (debugString == "sky alt")
            {
                // Works like "sky" but also spawns a single-draw-call skybox renderer as a child
                // of the main camera, 500 units behind it at a scale of 1000.
                Camera.main.backgroundColor = Color.clear;
                Camera.main.clearFlags = (Camera.main.clearFlags == CameraClearFlags.Skybox ? CameraClearFlags.SolidColor : CameraClearFlags.Skybox);
                if (Camera.main.clearFlags != CameraClearFlags.Skybox)
                {
                    previousSkyboxMat = RenderSettings.skybox;
                    RenderSettings.skybox = null;

                    MeshRenderer rend = Instantiate(SBObjectCache.SharedInstance.SingleDrawCallSkyboxRenderer);
                    rend.enabled = true;
                    rend.transform.parent = Camera.main.transform;
                    rend.transform.localPosition = new Vector3(0, 0, -500);
                    rend.transform.localRotation = Quaternion.identity;
                    rend.transform.localScale = Vector3.one * 1000;
                }
                else
                {
                    RenderSettings.skybox = previousSkyboxMat;
                    // Toggling back removes the spawned skybox by searching for its clone name, so
                    // this relies on the instantiated object keeping that name.
                    GameObject gameObjectToDestroy = GameObject.Find("SkyboxSingleDrawCallCustom(Clone)");
                    if (gameObjectToDestroy != null)
                    {
                        GameObject.Destroy(gameObjectToDestroy);
                    }
                }
            }
            else if (debugString == "xui")
            {
                Camera cam = context.GameAreaController.CameraController.CameraController.UICameraController.GetComponent<Camera>();
                cam.enabled = !cam.enabled;
            }
            else if (debugString == "h20res")
            {
                Water water = context.GameAreaController.FieldWaveController.GetComponent<Water>();
                // Any texture size other than 256 becomes 256, and 256 becomes 64. Returning false
                // keeps the console open for repeated switching.
                water.m_TextureSize = (water.m_TextureSize != 256) ? 256 : 64;
                return false;
            }
            else if (debugString == "wrl")
            {
                Water water = context.GameAreaController.FieldWaveController.GetComponent<Water>();

                // Captures the reflection mask only once while the cached value is still 0, so
                // later toggles restore the mask the water had originally.
                if (prevWaterReflectLayers == 0)
                {
                    prevWaterReflectLayers = water.m_ReflectLayers;
                }

                // A mask of 0 means reflections are currently off, so the saved mask is put back;
                // otherwise reflections are turned off.
                if (water.m_ReflectLayers == 0)
                {
                    water.m_ReflectLayers = prevWaterReflectLayers;
                }
                else
                {
                    water.m_ReflectLayers = 0;
                }

                // Skipping 0 means reflections update every frame after the toggle; "wrl2" style
                // commands can change this later.
                water.m_reflectUpdateSkips = 0; // update all the time
            }
            else if (debugString == "wrr" || debugString == "wrrb")
            {
                Water water = context.GameAreaController.FieldWaveController.GetComponent<Water>();

                if (prevWaterRefractLayers == 0)
                {
                    prevWaterRefractLayers = water.m_RefractLayers;
                }

                if (water.m_RefractLayers == 0)
                {
                    water.m_RefractLayers = prevWaterRefractLayers;
                }
                else
                {
                    water.m_RefractLayers = 0;
                }

                water.m_refractUpdateSkips = 0; // update all the time

                // "wrrb" runs the normal toggle first and then forces the refraction mask to only
                // the blocks layer.
                if (debugString == "wrrb")
                {
                    water.m_RefractLayers = SBTypes.LayerMaskForLayer(SBUnityLayers.Blocks);
                }
            }
            else if (debugString.Length > 3 && debugString.Contains("wrl"))
            {
                int skips = int.Parse(debugString.Replace("wrl", string.Empty));
                Water water = context.GameAreaController.FieldWaveController.GetComponent<Water>();
                water.m_reflectUpdateSkips = skips;
            }
            else if (debugString.Length > 3 && debugString.Contains("wrr"))
            {
                int skips = int.Parse(debugString.Replace("wrr", string.Empty));
                Water water = context.GameAreaController.FieldWaveController.GetComponent<Water>();
                water.m_refractUpdateSkips = skips;
            }
            else if (debugString == "d")
            {
                // Turns on pass-through balls and spawns one ball at x = -3.5 heading backwards;
                // the next "s" clears the flag again.
                instantDeathBalls = true;
                context.GameAreaController.CreateNewBall(Vector3.back, new Vector3(-3.5f, 0f, 0f));
                return true;
            }
            else if (debugString == "k")
            {
                context.GameAreaController.EndNonBlockGameplayObjects(true, true);

                return true;
            }
            else if (debugString == "s")
            {
                // The first "s" after "d" only clears the flag; a later "s" ends the level, unless
                // time tracking is on.
                if (instantDeathBalls == true)
                {
                    instantDeathBalls = false;
                    return true;
                }
                else
                {

                    if (enableTimeTracking == false)
                    {
                        context.MarkLevelToEnd();
                    }

                    return true;
                }
            }
            else if (debugString == "x")
            {
                foreach (SBBlockController blockController in context.GameAreaController.BlockControllers)
                {
                    if (blockController.IsAlive)
                    {
                        // 999 damage is applied only to blocks that are still alive, so destroyed
                        // blocks are not hit again.
                        blockController.HitWithDamage(999f, SBDamageType.None);
                    }
                }
            }
            else if (debugString == "v")
            {
                // The batched glow system and the per-block billboards are set to opposite states,
                // so glow is drawn through exactly one of the two paths.
                bool enable = !context.GameAreaController.batchedRendererForBlockGlowBillboards.superBatchParticleSystem.gameObject.activeSelf;
                context.GameAreaController.batchedRendererForBlockGlowBillboards.superBatchParticleSystem.gameObject.SetActive(enable);

                foreach (SBBlockController blockController in context.GameAreaController.BlockControllers)
                {
                    blockController.BillboardForGlowParticles.enabled = !enable;
                }
                Debug.Log("Switched enableBatchRendering to: " + enable + " on frame: " + Time.frameCount);
                return true;
            }
            else if (debugString == "play")
            {

            }
            else if (debugString == "p off")
            {
                // Hides the offscreen rendering object if it exists, then turns off every particle
                // system under the game area at all depths.
                GameObject offscreenRenderings = GameObject.Find("Offscreen Renderings");
                if (offscreenRenderings != null)
                {
                    offscreenRenderings.SetActive(false);
                }
                SetAllParticleEmittersToStateRecursively(context.GameAreaController.gameObject, false);
                return false;
            }
            else if (debugString.Length == 2 && debugString[0] == 'q')
            {
            }
        }

        // These commands work without a gameplay context, but they still need the main game
        // instance checked at the top.
        if (debugString == "dm1")
        {
            // Each "dm1" raises the game area light intensity by 25% and each "dm2" divides it by
            // 1.25, so one of each returns to the starting value.
            SBGameController.SharedInstance.MainGameInstance.CameraController.WorldLightingContorller.WorldGameAreaLight.intensity *= 1.25f;
            return true;
        }
        else if (debugString == "dm2")
        {
            SBGameController.SharedInstance.MainGameInstance.CameraController.WorldLightingContorller.WorldGameAreaLight.intensity /= 1.25f;
            return true;
        }
        else if (debugString == "d music")
        {
            SBMusicController.SharedInstance.SwitchMusicDebugView();
        }
        else if (debugString == "gc")
        {
            // Times a forced garbage collection and shows the result in the console label;
            // returning false keeps the console open so the figure can be read.
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            System.GC.Collect();
            stopwatch.Stop();
            onGUIConsoleOutputString = "gc collect time: " + stopwatch.Elapsed.TotalMilliseconds + " ms";
            return false;
        }
        else if (debugString == "ma d beaut" || debugString == "ui d beaut")
        {
            // The "ma " prefix picks the main camera controller's object and "ui " picks the UI
            // camera's object.
            bool isMainCam = debugString.Contains("ma ");
            Beautify script = BeautifyScriptForMainCam(isMainCam);
            script.quality = BEAUTIFY_QUALITY.BestQuality;
        }
        else if (debugString == "ma m beaut" || debugString == "ui m beaut")
        {
            bool isMainCam = debugString.Contains("ma ");
            Beautify script = BeautifyScriptForMainCam(isMainCam);
            script.quality = BEAUTIFY_QUALITY.BestPerformance;
        }
        else if (debugString == "ma beaut off" || debugString == "ui beaut off")
        {
            bool isMainCam = debugString.Contains("ma ");
            Beautify script = BeautifyScriptForMainCam(isMainCam);
            // The helper enables the effect before returning it, so this command briefly enables
            // and then disables it; it still works when the component had to be added first.
            script.enabled = false;
        }
        else if (debugString == "ma beaBloom high" || debugString == "ui beaBloom high" ||
                 debugString == "ma beaBloom low" || debugString == "ui beaBloom low")
        {
            bool isMainCam = debugString.Contains("ma ");
            // The " high" suffix selects the stronger preset: "ma beaBloom high" gets intensity 10
            // and threshold 0.97, while either "low" command gets intensity 1 and threshold 0.75.
            bool high = debugString.Contains(" high");
            Beautify script = BeautifyScriptForMainCam(isMainCam);
            script.bloom = true;
            // The UI high preset uses its own values, with lower intensity and daltonize than the
            // main camera high preset.
            if (debugString == "ui beaBloom high")
            {
                script.daltonize = 0.005f;
                script.bloomIntensity = 5.12f;
                script.bloomThreshold = 0.97f;
            }
            else
            {
                script.daltonize = 0.011f;
                script.bloomIntensity = high ? 10 : 1;
                script.bloomThreshold = high ? 0.97f : 0.75f;
            }
        }
        else if (debugString == "ma bloom off" || debugString == "ui beaBloom off")
        {
            bool isMainCam = debugString.Contains("ma ");
            Beautify script = BeautifyScriptForMainCam(isMainCam);
            script.bloom = false;
        }
        else if (debugString == "ui ana")
        {
            Beautify script = BeautifyScriptForMainCam(false);
            script.anamorphicFlares = true;
            script.anamorphicFlaresIntensity = 1.29f;
            script.anamorphicFlaresThreshold = 0.89f;
        }
        else if (debugString == "ui no ana")
        {
            Beautify script = BeautifyScriptForMainCam(false);
            script.anamorphicFlares = false;
        }
        else if (debugString == "aa0")
        {
            QualitySettings.antiAliasing = 0;
            Debug.Log("Setting to aa: " + QualitySettings.antiAliasing);
        }
        else if (debugString == "aa4")
        {
            QualitySettings.antiAliasing = 4;
            Debug.Log("Setting to aa: " + QualitySettings.antiAliasing);
        }
        else if (debugString == "aa8")
        {
            QualitySettings.antiAliasing = 8;
            Debug.Log("Setting to aa: " + QualitySettings.antiAliasing);
        }

        // This is a separate chain from the one above, so a string reaching here has already been
        // checked against the commands above.
        if (debugString == "res 2x")
        {
            // Doubles or halves both screen and vertex grid resolution from the current screen
            // size, using integer division when halving: 1334 by 750 becomes 667 by 375.
            SBNavigationDeveloperViewController.ForceScreenAndVertexResolutionTo(Screen.width * 2, Screen.height * 2);
            Debug.Log("res doubled");
        }
        else if (debugString == "res 1/2x")
        {
            SBNavigationDeveloperViewController.ForceScreenAndVertexResolutionTo(Screen.width / 2, Screen.height / 2);
            Debug.Log("res halved");
        }
        //res1080x659
        else if (debugString.Contains("res") && debugString.Contains("x"))
        {
            string[] theTwoparts = debugString.Replace("res", string.Empty).Split(new[] { "x" }, StringSplitOptions.None);
            if (theTwoparts.Length == 2)
            {
                int width = int.Parse(theTwoparts[0]);
                int height = int.Parse(theTwoparts[1]);
                if (width > 0 && height > 0)
                {
                    SBNavigationDeveloperViewController.ForceScreenAndVertexResolutionTo(width, height);
                    Debug.Log("Resoultion set to: " + width + " x " + height);
                }
                else
                {
                    Debug.LogWarning("Can't, width: " + width + " height: " + height);
                }
            }
            else
            {
                Debug.LogWarning("Can't, theTwoparts Length: " + theTwoparts.Length);
            }
        }

        else if (debugString == "q0" || debugString == "q1" || debugString == "q2" || debugString == "q3" || debugString == "q4" || debugString == "q5")
        {
            // Reads the second character as the quality level, so "q3" gives level 3; the second
            // argument asks Unity to also apply expensive setting changes.
            int newQL = int.Parse(debugString.ToCharArray()[1].ToString());
            QualitySettings.SetQualityLevel(newQL, true);
            Debug.Log("Received: " + debugString + " level: " + newQL);
            return false;
        }
        else if (debugString.Contains("proflare switch"))
        {
            var flareCamSetup = GameObject.Find("_ProFlareCamSetup");
            if (flareCamSetup != null)
            {
                flareCamSetup.SetActive(!flareCamSetup.activeSelf);
            }
        }
        else if (debugString.Contains("ui cam solid"))
        {
            SBGameController.SharedInstance.MainGameInstance.CameraController.UICameraController.GetComponent<Camera>().clearFlags = CameraClearFlags.SolidColor;
        }
        else if (debugString.Contains("ui cam capture"))
        {
            GameObject gameObj = GameObject.Find("VertexGridCamera(Clone)");
            // The vertex grid camera is found by its clone name; when it is missing the command
            // does nothing.
            SFScreenVertexGridController vertexGridCamController = gameObj != null ? gameObj.GetComponent<SFScreenVertexGridController>() : null;
            if (vertexGridCamController != null)
            {
                // Before switching the vertex grid, its camera gets depth 9 and 4-sample texture
                // antialiasing, and it is then set up against the UI camera.
                vertexGridCamController.GetComponent<Camera>().depth = 9;
                vertexGridCamController.SetMainTexAntialias(4);
                SBGameController.SharedInstance.MainGameInstance.CameraController.SwitchVertexGrid();
                vertexGridCamController.SetupForCamera(SBGameController.SharedInstance.MainGameInstance.CameraController.UICameraController.GetComponent<Camera>());
            }
        }
        else if (debugString.Contains("guess 1"))
        {
            // Each "guess" command sets one post-effect value on the UI camera's effect so its
            // visual result can be compared in isolation.
            Beautify script = BeautifyScriptForMainCam(false);
            script.dither = 0.2f;
        }
        else if (debugString.Contains("guess 2"))
        {
            Beautify script = BeautifyScriptForMainCam(false);
            script.ditherDepth = 0.5f;
        }
        else if (debugString.Contains("guess 3"))
        {
            Beautify script = BeautifyScriptForMainCam(false);
            script.bloomAntiflicker = true;
        }
        else if (debugString.Contains("guess 4"))
        {
            Beautify script = BeautifyScriptForMainCam(false);
            script.sharpen = 0;
        }
        else if (debugString.Contains("guess 5"))
        {
            Beautify script = BeautifyScriptForMainCam(false);
            script.sharpenMinDepth = 0;
            script.sharpenMaxDepth = 0.01f;
        }
        else if (debugString.Contains("guess 6"))
        {
            Beautify script = BeautifyScriptForMainCam(false);
            script.sharpenMinDepth = 0.9f;
            script.sharpenMaxDepth = 1.1f;
        }
        else if (debugString.Contains("guess 7"))
        {
            Beautify script = BeautifyScriptForMainCam(false);
            script.contrast = 1f;
        }
        else if (debugString.Contains("guess 8"))
        {
            Beautify script = BeautifyScriptForMainCam(false);
            // The only guess command that toggles instead of setting a fixed value.
            script.bloomDebug = !script.bloomDebug;
        }
        else if (debugString.Contains("sfvertex switch"))
        {
            // "sfvertex switch" and "sfvertex to ui" also contain "vertex ", so these checks must
            // stay above the generic vertex branch or it would catch them as unknown commands.
            SBGameController.SharedInstance.MainGameInstance.CameraController.SwitchVertexGrid();
        }
        else if (debugString.Contains("sfvertex to ui"))
        {
            GameObject gameObj = GameObject.Find("VertexGridCamera(Clone)");
            SFScreenVertexGridController vertexGridCamController = gameObj != null ? gameObj.GetComponent<SFScreenVertexGridController>() : null;
            if (vertexGridCamController != null)
            {
                // Moves the grid under the UI camera and turns off the grid's own camera, so the
                // grid is rendered by the UI camera from 950 units in front.
                vertexGridCamController.renderGrid.transform.parent = SBGameController.SharedInstance.MainGameInstance.CameraController.UICameraController.transform;
                gameObj.GetComponent<Camera>().enabled = false;
                vertexGridCamController.renderGrid.gameObject.layer = 17;
                vertexGridCamController.renderGrid.transform.localPosition = new Vector3(0, 0, 950f);
                vertexGridCamController.renderGrid.transform.localRotation = Quaternion.Euler(-90, 0, 0);
                vertexGridCamController.renderGrid.transform.localScale = Vector3.one * 121.9f;
            }
        }
        else if (debugString.Contains("vertex "))
        {
            // Exact vertex commands are checked only after the grid camera is found; a warning
            // distinguishes an unknown command from a missing camera.
            GameObject gameObj = GameObject.Find("VertexGridCamera(Clone)");
            if (gameObj != null && gameObj.GetComponent<SFScreenVertexGridController>() != null)
            {
                if (debugString == "vertex vib")
                {
                    gameObj.GetComponent<SFScreenVertexGridController>().SetToVibranceShader();
                }
                else if (debugString == "vertex basic")
                {
                    gameObj.GetComponent<SFScreenVertexGridController>().SetToBasicShader();
                }
                else if (debugString == "vertex aa1")
                {
                    gameObj.GetComponent<SFScreenVertexGridController>().SetMainTexAntialias(1);
                }
                else if (debugString == "vertex aa4")
                {
                    gameObj.GetComponent<SFScreenVertexGridController>().SetMainTexAntialias(4);
                }
                else
                {
                    Debug.LogWarning("Unknown db command: " + debugString);
                }
            }
            else
            {
                Debug.LogWarning("vertexCamGameObj not found, for command: " + debugString);
            }
        }

        // handle page changers for all cases
        if (debugString.Contains("Page ") && debugString.Length == 6)
        {
            activePageNumber = int.Parse(debugString.Replace("Page ", string.Empty)) - 1;
        }

        // Reaching here means the console stays open, which is what page switches and most toggle
        // commands rely on.
        return false;
    }

    /// <summary>
    /// Returns the effect for the main camera controller object when the argument is true,
    /// otherwise for the UI camera. The component is added if missing and always enabled on return.
    /// </summary>
    private Beautify BeautifyScriptForMainCam(bool mainCam)
    {
        GameObject modCamObj = mainCam ? SBGameController.SharedInstance.MainGameInstance.CameraController.gameObject : SBGameController.SharedInstance.MainGameInstance.CameraController.UICameraController.gameObject;
        Beautify theScript = modCamObj.GetComponent<Beautify>();
        if (theScript == null)
        {
            theScript = modCamObj.AddComponent<Beautify>();
        }
        theScript.enabled = true;
        return theScript;
    }

    /// <summary>
    /// The first call for a key stores 0 and returns false; after that each call flips the stored
    /// value. For "p orbs": false, then true, then false, and so on.
    /// </summary>
    private bool FlipAndGetMiscShotcutValues(string stringKey)
    {
        if (onGUIShortcutMiscValues.ContainsKey(stringKey))
        {
            int oldVal = onGUIShortcutMiscValues[stringKey];
            bool oldBool = oldVal == 1;
            bool newBool = !oldBool;
            // The entry is removed and re-added instead of assigned in place, with the same effect
            // on the stored value.
            onGUIShortcutMiscValues.Remove(stringKey);
            onGUIShortcutMiscValues.Add(stringKey, newBool ? 1 : 0);
            return newBool;
        }
        else
        {
            onGUIShortcutMiscValues.Add(stringKey, 0);
        }
        return false;
    }

    /// <summary>
    /// One pending state per depth digit 0 to 9, matching the single digit that "p0" to "p9" can
    /// carry. All start false, so the first use of any depth switches emitters off.
    /// </summary>
    private readonly bool[] nextRecursivelySwitchAllEmittersChoices = new bool[10];

    private void RecursivelySwitchAllEmitters(SBGameAreaController gameAreaController, int depthVal)
    {
        // Applies the stored state first and flips it afterwards, so repeated use of the same
        // depth alternates off, on, off.
        RecursivelySetAllEmitters(gameAreaController, nextRecursivelySwitchAllEmittersChoices[depthVal], depthVal);
        nextRecursivelySwitchAllEmittersChoices[depthVal] = !nextRecursivelySwitchAllEmittersChoices[depthVal];
    }

    private void RecursivelySetAllEmitters(SBGameAreaController gameAreaController, bool toEnable, int targetDepth)
    {
        // Counting starts at 1 for direct children of the game area, so depth 1 means those
        // children; a target of 0 matches every level.
        SetAllParticleEmittersToStateRecursively(gameAreaController.gameObject, toEnable, 1, targetDepth);
    }

    public Material[] testMaterials;
    private Material previousSkyboxMat;
    private int modeChanges;

    private void SetAllParticleEmittersToStateRecursively(GameObject parentGameObj, bool toEnable)
    {
        // Depth and target 0 match at every level, so every particle system below the parent is
        // changed.
        SetAllParticleEmittersToStateRecursively(parentGameObj, toEnable, 0, 0);
    }

    private void SetAllParticleEmittersToStateRecursively(GameObject parentGameObj, bool toEnable, int depth, int targetDepth)
    {
        // Only children are visited, never the parent itself, and the recursion continues below
        // each child even when that child's particle system is not at the target depth.
        foreach (Transform child in parentGameObj.transform)
        {
            ParticleSystem particleSystem = child.GetComponent<ParticleSystem>();
            if (depth == targetDepth || targetDepth == 0)
            {
                if (particleSystem != null)
                {
                    // The object is activated or deactivated together with its emission, so
                    // switching back on also reactivates objects this call turned off.
                    particleSystem.gameObject.SetActive(toEnable);
                    particleSystem.SetEmissionEnabledSF(toEnable);

                    if (toEnable)
                    {
                        // Enabling simulates one second before playing, so the effect shows
                        // already running; disabling clears live particles so none remain visible.
                        particleSystem.Simulate(1, false, false);
                        particleSystem.Play();
                    }
                    else
                    {
                        particleSystem.Clear();
                    }
                }
            }
            SetAllParticleEmittersToStateRecursively(child.gameObject, toEnable, depth + 1, targetDepth);
        }
    }

    private void SetAllParticleEmittersToMaterialRecursively(GameObject parentGameObj, Material mat)
    {
        foreach (Transform child in parentGameObj.transform)
        {
            ParticleSystem particleSystem = child.GetComponent<ParticleSystem>();
            if (particleSystem != null)
            {
                // Assigning the shared material changes the material asset that every renderer
                // using it shares, not a per-object copy.
                particleSystem.GetComponent<Renderer>().sharedMaterial = mat;
            }
            SetAllParticleEmittersToMaterialRecursively(child.gameObject, mat);
        }
    }

    [ContextMenu("Cheat Add Ore")]
    private void CheatAddOre()
    {
        // Adds the inspector's ore amount to saved player progress through the save controller.
        SBDataSaveController.SharedInstance.PlayerEarnedOre(oreToAdd);
        Debug.Log("Added ore amount: " + oreToAdd);
    }

    [ContextMenu("Reset Level Path Modifiers")]
    private void ResetLevelPathRelatedVars()
    {
        // Puts the level path scalars back to their neutral starting values of one.
        levelPathGeneralScalar = Vector3.one;
        levelPathEffectsPositionScalar = Vector3.one;
        levelPathEffectsVelocityScalar = Vector3.one;
        levelPathVisualEffectSpeedScalar = 1f;
    }

    [ContextMenu("Print Level Path Modifiers")]
    private void PrintOutLevelPathRelatedVars()
    {
        // Prints the current level path modifiers as lines of C# code that can be pasted into
        // source.
        string toPrint = "levelPathBezierScalar = SFMath.Vector3ValuesMultipliedByVector3(levelPathBezierScalar, " + SFDebug.StringForVector3(levelPathGeneralScalar) + ");\n";
        toPrint += "visualEffectPositionScalar = SFMath.Vector3ValuesMultipliedByVector3(visualEffectPositionScalar, " + SFDebug.StringForVector3(levelPathEffectsPositionScalar) + ");\n";
        toPrint += "visualVelocityMultiplier = SFMath.Vector3ValuesMultipliedByVector3(visualVelocityMultiplier, " + SFDebug.StringForVector3(levelPathEffectsVelocityScalar) + ");\n";
        // The invariant culture keeps a dot as the decimal separator whatever the machine's
        // locale, and a trailing "f" makes the value a float literal.
        toPrint += "visualSpeedMultiplier *= " + levelPathVisualEffectSpeedScalar.ToString(CultureInfo.InvariantCulture) + "f;";

        Debug.Log(toPrint);
    }

    /// <summary>
    /// Returns 1 for any index and does not read the instance's scalar arrays.
    /// </summary>
    public static float MiscDebugScalar(int index)
    {
        return 1f;
    }

    /// <summary>
    /// Also returns 1 for any index, name or source object.
    /// </summary>
    public static float MiscDebugScalar(int index, String name, object fromObj = null)
    {
        return 1f;
    }

    private float _MiscDebugScalar(int index, String name)
    {
        // With no arrays yet, both are created with index + 1 slots set to 1 and named "Value i",
        // except the slot asked for, which takes the given name.
        if (miscDebugScalars == null || miscDebugScalars.Length == 0)
        {
            miscDebugScalars = new float[index + 1];
            miscDebugScalarNames = new string[index + 1];
            for (int i = 0; i < miscDebugScalars.Length; i++)
            {
                miscDebugScalars[i] = 1f;
                miscDebugScalarNames[i] = i == index ? name : "Value " + i;
            }
            SFDebug.Log("DebugVals :: MiscDebugScalar created to index: " + miscDebugScalars.Length);
        }
        else if (index + 1 > SharedInstance.miscDebugScalars.Length)
        {
            // Grows both arrays to index + 1 while keeping existing values: with length 2 and
            // index 3 the arrays grow to 4, slots 2 and 3 start at 1, and slot 3 takes the given
            // name.
            float[] tempMiscDebugScalars = new float[index + 1];
            String[] tempMiscDebugScalarNames = new string[index + 1];
            for (int i = 0; i < tempMiscDebugScalars.Length; i++)
            {
                if (i < miscDebugScalars.Length)
                {
                    tempMiscDebugScalars[i] = miscDebugScalars[i];
                    tempMiscDebugScalarNames[i] = i == index ? name : miscDebugScalarNames[i];
                }
                else
                {
                    tempMiscDebugScalars[i] = 1;
                    tempMiscDebugScalarNames[i] = i == index ? name : "Value " + i;
                }
            }
            miscDebugScalars = tempMiscDebugScalars;
            miscDebugScalarNames = tempMiscDebugScalarNames;
            SFDebug.Log("DebugVals :: MiscDebugScalar increased to index: " + miscDebugScalars.Length);
        }
        else
        {
            // When the index already fits, only the name is updated and the stored value is
            // returned unchanged.
            miscDebugScalarNames[index] = name;
        }

        return miscDebugScalars[index];
    }

    private void HandleOnPlayModeChanged()
    {
        // Nothing happens on the first two calls; from the third call on, each call checks the
        // scalars and restores the search name.
        modeChanges++;
        if (modeChanges >= 3)
        {
            int valuesThatBecameNonDefault = 0;
            for (int i = 0; i < miscDebugScalars.Length; i++)
            {
                // A scalar counts as changed when it differs from 1, the value new slots are
                // given.
                if (miscDebugScalars[i] != 1f)
                {
                    valuesThatBecameNonDefault++;
                }
            }

            if (valuesThatBecameNonDefault > 0)
            {
                PrintAllMiscDebugValues();
            }

            // Puts back the object name captured in Start if it was edited in the meantime.
            if (startingGameObjectNameToFind != gameObjectNameToFind)
            {
                gameObjectNameToFind = startingGameObjectNameToFind;
            }
        }
    }

    [ContextMenu("Print Misc Values")]
    private void PrintAllMiscDebugValues()
    {
        // Logs each scalar as "index: value" on its own line, and logs nothing when the array is
        // null or empty.
        if (miscDebugScalars != null && miscDebugScalars.Length > 0)
        {
            string toDebug = "Misc Debug Scalars: \n";
            for (int i = 0; i < miscDebugScalars.Length; i++)
            {
                toDebug += i + ": " + miscDebugScalars[i] + "\n";
            }
            SFDebug.Log(toDebug);
        }
    }

    [ContextMenu("Invincibility for Ship and Blocks")]
    private void InvincibilityForShipAndBlocks()
    {
        // Turns on both invincibility flags together; DisableAllDebugOptions clears both of them
        // again.
        debugInfiniteHealth = true;
        invincibleBlocks = true;
    }
}
