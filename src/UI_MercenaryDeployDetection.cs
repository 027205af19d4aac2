/*
 * Enables or disables a group of deploy UI objects, buttons and texts depending on whether the
 * current save slot already holds the maximum hero count and, in multiplayer, on whether every
 * Photon player has flagged its map as ready. Awake registers with MessageCenter so the
 * tavern-refresh and map-reload messages reach the handlers, and OnDestroy removes the
 * registration. Start reads the hero cap before the first refresh and then starts a coroutine that
 * polls readiness every frame. Each client publishes its own ready flag as the "Player_MapReady"
 * custom property, and the polling loop reads that property back for every player.
 */
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;
using System.Collections.Generic;
using System.Collections;
using ExitGames.Client.Photon;
using Photon.Realtime;
using Hashtable = ExitGames.Client.Photon.Hashtable;
using Mivador;

public class UI_MercenaryDeployDetection : MonoBehaviour
{
    public List<GameObject> ActiveObjectList = new List<GameObject>();
    public List<Button> ButtonObjectList = new List<Button>();
    public List<Text> TextObjectList = new List<Text>();

    public Button BtnSelectTroops;

    public Color NormalTextColor;
    public Color DisableTextColor;

    /// <summary>
    /// Read once in Start; a refresh message arriving before Start compares against 0, so any hero
    /// count counts as full and everything is enabled.
    /// </summary>
    private int max_hero;

    private bool m_MapReady = false;

    private void Awake ()
    {
        Share<MessageCenter>.shared.Register(this);
    }

    private void Start ()
    {
        // Must come before OnRefreshTavernList, which compares the slot's hero count against this
        // cap.
        max_hero = CurrentBaseT<MercenaryLevelMgr>.current.MaxHeroCount; 
        OnRefreshTavernList();

        StartCoroutine(CoUpdateSelectTroopsButton());
    }

    private void OnDestroy ()
    {
        Share<MessageCenter>.shared.UnRegister(this);
    }

    IEnumerator CoUpdateSelectTroopsButton()
    {
        // Single-player needs no readiness check, so the coroutine ends at once and the button
        // keeps the state set by the inspector and refresh calls.
        if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            yield break;

        while(true)
        {
            // Starts true and flips on the first player whose ready property is false or missing,
            // since the default passed is false; PlayerList includes the local player.
            bool isAllRemoteMapReady = true;
            foreach (var p in PhotonNetwork.PlayerList)
            {
                if(Singleton<SWSNetworkManager>.shared.GetPlayerBoolProperties(p, "Player_MapReady", false) == false)
                {
                    isAllRemoteMapReady = false;
                    break;
                }
            }

            // Without a map editor instance the readiness result is ignored: the select-troops
            // button stays usable and only the hero count decides the other controls.
            if(TestTiledMapEdit.current == null)
            {
                BtnSelectTroops.interactable = true;
                OnRefreshTavernList();
            }
            else
            {
                BtnSelectTroops.interactable = isAllRemoteMapReady;
                if(isAllRemoteMapReady)
                {
                    OnRefreshTavernList();
                }
                else
                {
                    SetStatus(false);
                }
            }

            // Waits one frame, so the check repeats every frame for as long as the object lives.
            yield return null;
        }
    }

    /// <summary>
    /// Drives all three lists together: true activates the objects, makes the buttons interactable
    /// and applies NormalTextColor; false does the reverse and applies DisableTextColor.
    /// </summary>
    private void SetStatus(bool target_status)
    {
        if(ActiveObjectList.Count > 0)
        {
            for(int i=0;i< ActiveObjectList.Count;i++)
            {
                ActiveObjectList[i].SetActive(target_status);
            }
        }

        if(ButtonObjectList.Count > 0)
        {
            for(int i=0;i<ButtonObjectList.Count;i++)
            {
                ButtonObjectList[i].interactable = target_status;
            }
        }

        if(TextObjectList.Count > 0)
        {
            for(int i=0;i<TextObjectList.Count;i++)
            {
                TextObjectList[i].color = target_status ? NormalTextColor : DisableTextColor;
            }
        }
    }

    [OnMessage("WM_UI_REFRESH_TAVERN_LIST")]
    void OnRefreshTavernList(object w = null, object l = null)
    {
        // Example with a cap of 4: three heroes disables the controls, while four or more enables
        // them.
        if (Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListHeroes.Count < max_hero)
        {
            SetStatus(false);
        }
        else
        {
            SetStatus(true);
        }
    }

    [OnMessage("WM_MAP_EDITOR_RELOAD")]
    void OnMsgMapReady(object w, object l)
    {
        if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
        {
            m_MapReady = true;
            return;
        }
            

        // Publishing the flag lets every client's polling coroutine count this player as ready.
        Hashtable properties = new Hashtable()
        {
            { "Player_MapReady", true }
        };

        PhotonNetwork.LocalPlayer.SetCustomProperties(properties);
    }
}
