/*
 * Bootstraps the main scene and owns the loading screen and camera layering. Awake registers the
 * singleton, sends load analytics, caches UI and camera references, removes splash objects, sets
 * the device login key outside developer mode and registers shared services. Start sets the first
 * bar state and starts networking. Progress added through addLoading eventually fills the bar,
 * which marks the game started and fades the loading screen; the fade's finish callback enters the
 * base state, checks for a level-up and resumes the tutorial if one is running. The gl* methods
 * edit the list of locked graphics layers that IsThisLayerLocked checks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Rivality.Shared.Enums;
using Rivality.Shared.Handlers;
using Rivality.Shared.Handlers.Implementations;
using Rivality.Shared.Handlers.Modifiers;
using Rivality.Shared.Services;

using BestHTTP;
using WelveRix.Network;

using GameAnalyticsSDK;

public class Init : MonoBehaviour {
    public static Init Instance;

    /// <summary>
    /// Becomes true only when the loading bar fills. OnApplicationPause and
    /// LocalNotificationManager check it, so restarts and notifications wait until loading has
    /// finished.
    /// </summary>
    public static bool IsGameStarted { get; set; }
    public static bool IsGameRestarting;
    public static bool IsPurchasing;
    public static tk2dSpriteAnimation AnimationLibrary;
    public static bool ShowDebugInfo;

    public Camera mainCamera;
    public Camera uiCamera;
    public AzureHost AzureHost = AzureHost.ServiceFabricDevelop;
    public string loginUnique = string.Empty;
    [HideInInspector]
    public Visibility BackgroundBig;
    [HideInInspector]
    public Transform UiObjectsRoot;
    [HideInInspector]
    public bool ShouldShowSplash = false;
    public bool LoggingEnabled = true;
    public bool UseDevWorld = true;
    public static string UserLanguage = "en";

    public List<GraphicsLayer> CurrentGraphicsLayers = new List<GraphicsLayer>();

    /// <summary>
    /// The full width of a tiled bar, recorded by SetLoading before it collapses the bar to zero;
    /// addLoading grows the bar in fractions of this width.
    /// </summary>
    private int _loadingWidth;
    private int _cullingMask;
    private Transform _loading;
    private UISprite _loadingBar;
    private UITweener _loadingTween;

    void Awake() {
        if (Instance == null) {
            Instance = this;
        } else {
            Debugger.Warning("Instance already declared, that's not right. Fix it or suffer the consequences...");
        }

        AnalyticsManager.SendProgressionEvent(GAProgressionStatus.Complete, "LoadingStatus", "LoadedMainScene");
        AnalyticsManager.SendProgressionEvent(GAProgressionStatus.Complete, "LoadingStatus", "LoadedMainScene_" + Util.GetHighEndDeviceString());
        
        // Keeps the screen awake through loading. Finished hands control back to the system
        // setting, except during the tutorial.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        IsGameStarted = false;
        IsPurchasing = false;

        // These children are looked up by name under the UI camera. If "BackgroundBig", "Loading"
        // or "Loading/Meter/Bar" is missing, the lookup yields null and GetComponent throws.
        UiObjectsRoot = uiCamera.transform;
        BackgroundBig = UiObjectsRoot.FindChild("BackgroundBig").GetComponent<Visibility>();
        _cullingMask = mainCamera.cullingMask;

        _loading = UiObjectsRoot.FindChild("Loading");
        _loadingBar = _loading.FindChild("Meter/Bar").GetComponent<UISprite>();
        _loadingTween = _loading.GetComponent<UITweener>();

        GameObject splash = GameObject.Find("/UISplash");
        if (splash != null)
            GameObject.Destroy(splash);

        // Delete splash
        splash = GameObject.Find("/Splash");
        if (splash != null)
            GameObject.Destroy(splash);

        // Creating sprite libraries explicit, because adding it into the atlas broke the RenderMesh system
        AnimationLibrary = Resources.Load<tk2dSpriteAnimation>("SpriteAnimation");

        //Setting Login unique
        if (!BuildSettings.DeveloperMode) {
            BuildSettings.LoginUnique = Util.GetDeviceUnique();
        }

        InitializeServiceLocator();
    }

    private void Start() {
        // On a Filled bar this shows half progress; on a Tiled bar it records the full width and
        // empties the bar instead.
        SetLoading(0.5f);

        HTTPManager.ConnectTimeout = System.TimeSpan.FromSeconds(5);

        NetworkHandler.Instance.Initialize();

    }

    private void InitializeServiceLocator() {
        ServiceLocator<ISharedLogger>.Service = new MockedSharedLogger();
        ServiceLocator<IModifierHandler>.Service = new ModifierHandler();
        ServiceLocator<IGameBalanceHandler>.Service = new GameBalanceHandler();
    }

    public void FadeLoadScreen() {
        _loadingTween.PlayForward();
        _loadingTween.AddOnFinished(new EventDelegate.Callback(Finished));
    }

    private void Finished() {
        
        Screen.sleepTimeout = SleepTimeout.SystemSetting;

        AnalyticsManager.SendProgressionEvent(GAProgressionStatus.Complete, "LoadingStatus", "GameStarted");
        AnalyticsManager.SendProgressionEvent(GAProgressionStatus.Complete, "LoadingStatus", "GameStarted" + Util.GetHighEndDeviceString());

        GameStateManager.SetGameState(GameState.Base);

        _loadingTween.RemoveOnFinished(new EventDelegate(new EventDelegate.Callback(Finished)));
        _loading.gameObject.SetActive(false);
        Destroy(_loading.gameObject);
        _loading = null;

        CheckIfLeveledUp();

        Troops.Instance.ReloadTroopMovements();

        // During the tutorial the screen goes back to never sleeping, undoing the system setting
        // restored above.
        if (Assets.Tutorial.Scripts.TutorialManager.Instance.InTutorial) {
            Assets.Tutorial.Scripts.TutorialManager.Instance.PlaySequence(-1);

            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        } else {
            GameStateManager.SetGameState(GameState.Base);
        }
    }

    /// <summary>
    /// Compares the level saved by OnApplicationQuit with the current level. Any difference, up or
    /// down, shows the level-up UI after a 2-second Invoke; without a saved key nothing happens.
    /// </summary>
    private void CheckIfLeveledUp() {
        if (PlayerPrefsManager.HasKey("Level")) {
            if (PlayerPrefsManager.GetInt("Level") != UserObject.MyUser.Level()) {
                Invoke("LevelUp", 2f);
            }
        }
    }

    private void LevelUp() {
        UiUser.Instance.LevelUp();
    }

    public void DisableLoadScreen() {
        _loading.gameObject.SetActive(false);

        Destroy(_loading.gameObject);

        _loading = null;
    }

    private void SetLoading(float f) {
        if (_loading == null)
            return;

        if (_loadingBar.type == UISprite.Type.Filled) {
            _loadingBar.fillAmount = f;
        }
        else if (_loadingBar.type == UISprite.Type.Tiled) {
            _loadingWidth = _loadingBar.width;
            _loadingBar.width = 0;
        }
    }

    /// <summary>
    /// f is a fraction of the full bar. On a tiled bar with a recorded width of 400, f = 0.25 adds
    /// 100 pixels. Any other bar animates fillAmount through SmoothFillLoading, the only path that
    /// can mark the game started.
    /// </summary>
    public void addLoading(float f) {
        if (_loading == null) {
            return;
        }

        if (_loadingBar.type == UISprite.Type.Tiled) {
            if (_loadingWidth == 0) {
                StartCoroutine(SmoothFillLoading(f));
            } else {
                _loadingBar.width += Mathf.RoundToInt(f * _loadingWidth);
            }
        } else {
            StartCoroutine(SmoothFillLoading(f));
        }
    }

    /// <summary>
    /// The step is added to the current fill and capped at 1, and the fill then moves at the step
    /// size per second. Example: fill 0.5 and step 0.25 give a target of 0.75 reached in about one
    /// second. The loop stops early if the loading screen has been destroyed.
    /// </summary>
    private IEnumerator SmoothFillLoading(float to) {
        float rate = to;
        to = _loadingBar.fillAmount + to;

        if (to >= 1f)
            to = 1;

        while (_loadingBar.fillAmount < to) {
            if (_loading == null)
                yield break;

            _loadingBar.fillAmount = Mathf.MoveTowards(_loadingBar.fillAmount, to, rate * Time.deltaTime);
            yield return new WaitForEndOfFrame();
        }

        if (_loadingBar.fillAmount >= 1f) {
            IsGameStarted = true;
            IsGameRestarting = false;
            FadeLoadScreen();
        }
    }

    /// <summary>
    /// The UI camera clears to a solid color and the main camera is switched off, so only the UI
    /// renders; Ui is appended to the lock list.
    /// </summary>
    public void glToUI() {
        uiCamera.clearFlags = CameraClearFlags.SolidColor;
        CurrentGraphicsLayers.Add(GraphicsLayer.Ui);

        mainCamera.enabled = false;
    }

    public void glToGame() {
        CurrentGraphicsLayers.Add(GraphicsLayer.Game);

        mainCamera.enabled = true;
        Scrolling.Instance.CanScroll = false;
        uiCamera.clearFlags = CameraClearFlags.Depth;
    }

    /// <summary>
    /// The list ends empty, so IsThisLayerLocked returns false for every layer afterwards.
    /// </summary>
    public void glRelease() {
        CurrentGraphicsLayers.Clear();

        uiCamera.clearFlags = CameraClearFlags.Depth;
        Scrolling.Instance.CanScroll = true;

        CurrentGraphicsLayers.Add(GraphicsLayer.All);
        CurrentGraphicsLayers.Clear();

        mainCamera.enabled = true;
    }

    public void glLock() {
        CurrentGraphicsLayers.Add(GraphicsLayer.LockAll);
    }

    /// <summary>
    /// glUIToggle and glUnlockAll replace the list with one entry, while glToUI, glToGame and
    /// glLock append, so entries build up until a clearing method runs.
    /// </summary>
    public void glUIToggle() {
        CurrentGraphicsLayers.Clear();
        CurrentGraphicsLayers.Add(GraphicsLayer.Ui);
    }

    public void glUnlockAll() {
        CurrentGraphicsLayers.Clear();
        CurrentGraphicsLayers.Add(GraphicsLayer.All);
    }

    public void cullingMaskReset() {
        mainCamera.cullingMask = _cullingMask;
    }

    /// <summary>
    /// On resume after loading, the game restarts unless a restart, a purchase or the tutorial is
    /// in progress. On pause outside the editor, and not during a purchase, networking is told the
    /// app is quitting.
    /// </summary>
    private void OnApplicationPause(bool pause) {
        if (pause == false && IsGameStarted == true && !IsGameRestarting && !IsPurchasing && !Assets.Tutorial.Scripts.TutorialManager.Instance.InTutorial) {
            AnalyticsManager.SendProgressionEvent(GAProgressionStatus.Complete, "Restart", "ReturnFromPause");
            AnalyticsManager.SendProgressionEvent(GAProgressionStatus.Complete, "Restart", "ReturnFromPause_" + Util.GetHighEndDeviceString());

            RivalityGame.Instance.Restart();
        }
        if (pause == true && !Application.isEditor && !IsPurchasing)
            NetworkHandler.Instance.OnApplicationQuit();
    }

    /// <summary>
    /// Matching is by exact value, so an All or LockAll entry does not make other layers report as
    /// locked.
    /// </summary>
    public bool IsThisLayerLocked(GraphicsLayer gfxLayer) {
        foreach (var currentGraphicsLayer in CurrentGraphicsLayers) {
            if (currentGraphicsLayer == gfxLayer)
                return true;
        }
        return false;
    }
    /// <summary>
    /// Saves the level for the next launch's CheckIfLeveledUp; nothing is saved when there is no
    /// user or the level is 0.
    /// </summary>
    private void OnApplicationQuit() {
        if (UserObject.MyUser != null && UserObject.MyUser.Level() != 0) {
            PlayerPrefsManager.SetInt("Level", UserObject.MyUser.Level());
            PlayerPrefsManager.Save();
        }
    }

    /// <summary>
    /// Opens the store page by package name on Android; the app then quits on every platform.
    /// </summary>
    public void OpenAppStore() {
        if (Application.platform == RuntimePlatform.Android)
            Application.OpenURL("market://details?id=" + Rivality.Shared.GameSettings.ClientPackageName);

        Application.Quit();
    }
}
