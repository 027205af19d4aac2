/*
 * Root of the main menu view tree. Awake registers it as the controller's view if none is set,
 * shows the server game version, clears the current map info and loads custom skins. Start resets
 * network state to single player and loads the "UI" scene when both invite values are valid. Any
 * key or touch opens the first child view.
 */
using Mivador;
using Photon.Pun;

public class UI_MainMenuTreeRoot : UI_MainMenuTreeView
{
    public UnityEngine.UI.Text Version;

    [UnityEngine.SerializeField]
    private UnityEngine.Video.VideoPlayer background;

    public string CriCueName_OnClick = "UI_Button_StartBattle";

    public string CriCueSheet_OnClick = "UI_Com";

    /// <summary>
    /// Hides the base Awake; the base Awake runs first, before _Controller is read.
    /// </summary>
    protected new void Awake()
    {
        base.Awake();

        if(_Controller != null && _Controller._CurrentView == null)
        {
            _Controller.SetCurView(this);
        }

        // Each step has its own try with an empty catch, so one failing step does not skip the
        // later ones, and any exception is discarded.
        try
        {
            if (null != Version)
            {
                Singleton<SWSNetworkManager>.shared.LoadServerInfo();
                Version.text = Singleton<SWSNetworkManager>.shared.ServerInfo.GameVersion;
            }
        }
        catch
        {
        }

        try
        {
            Singleton<SWSNetworkManager>.shared.CurMapInfo = null;
        }
        catch { }

        try
        {
            Singleton<Mivador.Unit.CustomSkinMgr>.shared.LoadCustomSkin();
        }
        catch { }
    }

    private void Start()
    {
        // Network colour data is cleared and Photon disconnected, so the menu starts with no
        // online session.
        Mivador.Unit.TroopColorMgr.NetworkListColorData = null;
        Mivador.Unit.TroopColorMgr.NetworkListComputerColorData = null;
        if (PhotonNetwork.IsConnected)
            PhotonNetwork.Disconnect();
        Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID = 0;
        Singleton<SWSNetworkManager>.shared.PlayMode = SWSNetworkManager.NetworkPlayMode.SinglePlayer;
        // With a valid invite server and room ID, the menu leaves straight for the "UI" scene.
        if (Singleton<SWSNetworkManager>.shared.IsInviteServerValid && Singleton<SWSNetworkManager>.shared.IsInviteRoomIDValid)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("UI");
        }
    }

    protected new void Update()
    {
        // Checked on every frame while the root is active; any key press or touch opens child 0
        // and plays the click sound.
        if (UnityEngine.Input.anyKeyDown || UnityEngine.Input.touchCount > 0)
        {
            OpenChildView(0);
            Mivador.AudioMgr.CriPlayUISound(CriCueSheet_OnClick, CriCueName_OnClick);
        }
    }
}
