/*
 * Main menu hub. It spawns the BGM audio prefab when needed and fits the camera size on
 * "SetResolution" messages. It reopens a saved panel path, goes back a view on Escape, and loads
 * scenes from its buttons. It also unlocks a sandbox button when "sandbox" is typed.
 */
using System.Collections;
using System.Collections.Generic;
using Mivador;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using AudioMgr = Mivador.AudioMgr;

public class UI_MainMenuController : MonoBehaviour
{
    [Space(10)]
    public UI_MainMenuTreeView _CurrentView;
    public UI_LoadingProgressBarController ProgressBar;
    
    [SerializeField] private CriAtom criAtomPrefab;
    [SerializeField] private string bgmCueName;
    [SerializeField] private Selectable sandbox;

    [Space(10)]
    public string CriCueName_OnBack = "UI_Com_Cancel";

    public string CriCueSheet_OnBack = "UI_Com";

    [SerializeField]
    private int uiFrameRate = 30;

    /// <summary>
    /// Buffer of typed characters for the sandbox code; it is cleared on Start and on Escape.
    /// </summary>
    private readonly List<char> keys = new List<char>();
    
    /// <summary>
    /// Static mirror of the current view, so it can be read without an instance.
    /// </summary>
    public static UI_MainMenuTreeView CurView { get; private set; }

    public string SceneStartButton;
    public string SceneSandbox;

    void Awake()
    {
        // The CriAtom prefab is spawned only when the BGM cue AudioMgr reports differs from this
        // menu's cue.
        if (!AudioMgr.BgmCueName.Equals(bgmCueName))
        {
            Instantiate(criAtomPrefab);
        }

        // This registration is paired with the UnRegister in OnDestroy.
        Share<MessageCenter>.shared.Register("SetResolution", OnResolutionChange);
    }

    private void OnDestroy()
    {
        Share<MessageCenter>.shared.UnRegister("SetResolution", OnResolutionChange);
    }

    private IEnumerator Start()
    {
        Application.targetFrameRate = uiFrameRate;
        var crossEnv = CrossSceneEnvironmentVariables.Current;
        if(crossEnv != null)
        {
            if(crossEnv.ListMainMenuPanelStat != null && _CurrentView != null)
            {
                // Copies the saved panel path, then empties it, so the path is replayed once. Each
                // index then opens a child view in order.
                var statOverride = new List<int>(crossEnv.ListMainMenuPanelStat);

                crossEnv.ListMainMenuPanelStat = new List<int>();

                foreach (var index in statOverride)
                {
                    _CurrentView.OpenChildView(index);
                }
            }

            crossEnv.BgmCueName = bgmCueName;
        }

        keys.Clear();

        // BGM starts one frame after Start begins.
        yield return null;
        Mivador.AudioMgr.CriPlayBgm(bgmCueName);

        
    }

    private void Update()
    {
        // Escape goes back one view with a cancel sound, and also resets the typed code.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (_CurrentView != null)
            {
                _CurrentView.BackToPreviousView();
                Mivador.AudioMgr.CriPlayUISound(CriCueSheet_OnBack, CriCueName_OnBack);
            }
            keys.Clear();
        }
        else
        {
            // On every frame without Escape, the typed characters are collected.
            EnableSandbox();
        }
    }

    IEnumerator CoFitScreenResolution()
    {
        yield return new WaitForEndOfFrame();
        var canvasScaler = GetComponent<CanvasScaler>();
        if (canvasScaler)
        {
            // Example: 2560x1080 gives 2.37, above 1.7, so a 1920x1080 reference gives ypp =
            // 1920/2.37 ≈ 810, and size 8.1 at 100 pixels per unit. Screens narrower than 1.7 keep
            // the reference height.
            float reso = (float)Screen.width / (float)Screen.height;
            float ypp = canvasScaler.referenceResolution.y;
            if (reso > 1.7f)
            {
                ypp = canvasScaler.referenceResolution.x / reso;  //1.778
            }
            Camera.main.orthographicSize = ypp / canvasScaler.referencePixelsPerUnit;
        }
    }

    void OnResolutionChange(object w = null, object l = null)
    {
        StartCoroutine(CoFitScreenResolution());
    }

    public void OnClickExit()
    {
        // Volume is zeroed before quitting.
        AudioListener.volume = 0;
        Application.Quit();
    }

    public void OnClickStart()
    {
        var asyncTask = SceneManager.LoadSceneAsync(SceneStartButton);
        ProgressBar?.StartLoadingProgress(asyncTask);
    }

    public void OnClickSandBox(string sceneName)
    {
        var manager = FindObjectOfType<UI_SceneSwitcher>();
        if (manager)
        {
            manager.LoadSceneByName(sceneName);
	        // BGM is stopped only when a UI_SceneSwitcher was found.
	        Mivador.AudioMgr.CriStopBgm();
        }
    }

    public void SetCurView(UI_MainMenuTreeView view)
    {
        // Keeps the static and instance current-view references in step.
        CurView = view;
        _CurrentView = view;
    }

    private void EnableSandbox()
    {
        // The code is listened for only while the sandbox selectable is active in the hierarchy.
        if(!sandbox || !sandbox.gameObject.activeInHierarchy)
        {
            return;
        }
        
        if (!string.IsNullOrEmpty(Input.inputString))
            keys.AddRange(Input.inputString.ToCharArray());

        // The buffer is never trimmed, so it matches only when every character since the last
        // clear spells exactly "sandbox"; "xsandbox" does not match.
        var keyPressed = new string(keys.ToArray());

        if (keyPressed.Equals("sandbox"))
        {
            sandbox.interactable = true;
        }
    }
}
