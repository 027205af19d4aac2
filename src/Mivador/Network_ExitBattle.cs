/*
 * Handles leaving a networked battle and reacting to room changes. Awake registers it with the
 * message center and, in multiplayer, starts a loop in which the master client publishes its ping
 * as a room property every five seconds. Every exit path, whether the main-menu message, the exit
 * call or a Photon disconnect, ends in OnDisconnected, which resets game state once and loads the
 * main menu scene. When this client becomes master it takes over the other groups' troops it
 * controls and replays buffered player-left notices.
 */
using Cinemachine;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using ExitGames.Client.Photon;
using System.Collections.Generic;
using Photon.Pun;
using Unity.VisualScripting;
using Photon.Realtime;

namespace Mivador
{
    public class Network_ExitBattle : MonoBehaviourPunCallbacks
    {
        [SerializeField] private Button BtnExitGame;
        /// <summary>
        /// Nicknames of departed players, kept until this client becomes master and replays them.
        /// </summary>
        private HashSet<string> m_hashPlayerLeftRoom = new HashSet<string>();
        /// <summary>
        /// User IDs already announced, so each departure shows its popup at most once.
        /// </summary>
        private HashSet<string> m_hashPlayerIDLeftRoom = new HashSet<string>();
        public string MainMenuName = "Lobby";
        /// <summary>
        /// Set once a return to the main menu is requested; it stops CoBecomeMaster from restarting
        /// troops while leaving.
        /// </summary>
        private bool m_bShouldReturnToMainMenu = false;
        private bool m_OnExitNetworkBattle;
        protected bool m_OnDisconnected;

        protected void Awake()
        {
            // Save mode and main menu scene name are switched only in multiplayer and only when an
            // exit button is assigned.
            if (SWSNetworkManager.shared.IsMultiPlayers && null != BtnExitGame)
            {
                GameSaveMgr.shared.CurrentGameMode = GameSaveMgr.GameMode.Multiplayer;
                GameData.shared.MainMenuSceneName = MainMenuName;
            }
            Share<MessageCenter>.shared.Register(this, true);
            if (SWSNetworkManager.shared.IsMultiPlayers)
                StartCoroutine(CoUpdateRoomLatency());
        }

        private IEnumerator CoUpdateRoomLatency()
        {
            while (true)
            {
                // A realtime wait keeps the loop running while the time scale is changed or zero.
                // Only the master writes "Ping"; Network_UI_InRoom_Latency averages it with the
                // local ping.
                yield return new WaitForSecondsRealtime(5.0f);
                if (PhotonNetwork.IsMasterClient)
                {
                    if (PhotonNetwork.CurrentRoom != null)
                    {
                        try
                        {
                            ExitGames.Client.Photon.Hashtable roomProp = new ExitGames.Client.Photon.Hashtable()
                            {
                                { "Ping", PhotonNetwork.GetPing() }
                            };
                            PhotonNetwork.CurrentRoom.SetCustomProperties(roomProp);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        protected void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }

        [OnMessage("WM.SCENE.SWITCH.MAINMENU")]
        public void LoadMenuScene(object w = null, object l = null)
        {
            // The flag is set even when there is no map info, in which case nothing else happens.
            m_bShouldReturnToMainMenu = true;
            
            if (null != SWSNetworkManager.shared.CurMapInfo)
            {
                AudioMgr.CriStopBgm();
                OnExitNetworkBattle();
                return;
            }
        }

        public void OnGameEnd()
        {
            BtnExitGame.gameObject.SetActive(false);
        }

        /// <summary>
        /// Runs once: leaves the room and disconnects if connected, then calls OnDisconnected
        /// directly so cleanup happens even when offline; a later Photon disconnect callback then
        /// returns early.
        /// </summary>
        public void OnExitNetworkBattle()
        {
            if (m_OnExitNetworkBattle)
                return;
            m_OnExitNetworkBattle = true;
            if (PhotonNetwork.IsConnected)
            {
                PhotonNetwork.LeaveRoom();
                SWSNetworkManager.shared.WipeAllLocalPlayerCustomProperties();
                PhotonNetwork.Disconnect();
            }
            OnDisconnected(DisconnectCause.None);
        }

        public override void OnDisconnected(DisconnectCause cause)
        {
            // Cleanup runs once, since both OnExitNetworkBattle and Photon can call this method.
            if (m_OnDisconnected)
                return;
            m_OnDisconnected = true;
            if (null != PlatformSpecificController.current)
            {
                PlatformSpecificController.current.ExitCameraState(PlatformSpecificController.CameraControllerState.Possess);
            }
            if (null != Mivador.Unit.TroopMgr.shared)
            {
                Mivador.Unit.TroopUnitMgr.shared.HashSpecialHero.Clear();
            }
            GameUtility.Clear();
            SWSNetworkManager.shared.WipeAllLocalPlayerCustomProperties();
            MivadorTimeScaleMgr.shared.TimeScaleMultiplier = 1.0f;
            Mivador.Unit.MapGridMgr.shared.Clear();
            GameSaveMgr.shared.CurrentGameSaveSlot?.Clear();
            GameSaveMgr.shared.CurrentGameSaveSlot = null;
            LORVIRA.UI.Notification.ClearAll();
            // The scene switcher is used when present; otherwise the scene is loaded directly.
            if (null != UI_SceneSwitcher.current)
                UI_SceneSwitcher.current.LoadSceneByName(MainMenuName);
            else
                SceneManager.LoadScene(MainMenuName);
        }

        public override void OnMasterClientSwitched(Player newMasterClient)
        {
            if (newMasterClient.IsLocal)
            {
                StartCoroutine(CoBecomeMaster());
            }
        }

        /// <summary>
        /// Removes the leaving player's group (when 0 or above) from NetworkPlayerSet and stores
        /// their nickname for replay. The popup is shown once per user ID and skipped for
        /// observers.
        /// </summary>
        public override void OnPlayerLeftRoom(Player otherPlayer)
        {
            if (null != TroopTeamMgr.current)
            {
                var groupid = SWSNetworkManager.shared.GetPlayerGroupIDFromCustomProperties(otherPlayer);
                if (groupid >= 0)
                {
                    TroopTeamMgr.current.NetworkPlayerSet.Remove(groupid);
                }
            }
            var playerName = otherPlayer.NickName;
            Debug.LogErrorFormat("the instance id is {0}", this.gameObject.GetInstanceID());
            if (!string.IsNullOrEmpty(playerName))
            {
                m_hashPlayerLeftRoom.Add(playerName);
            }
            if (otherPlayer != null && !string.IsNullOrEmpty(otherPlayer.UserId))
            {
                if (!m_hashPlayerIDLeftRoom.Contains(otherPlayer.UserId))
                {
                    try
                    {
                        m_hashPlayerIDLeftRoom.Add(otherPlayer.UserId);
                        if (!SWSNetworkManager.shared.IsObserver(otherPlayer))
                        {
                            LORVIRA.UI.Notification.ShowMessage(string.Format(SWSNetworkManager.shared.Localized("MP.Player.LeftGame.PopupMsg"), otherPlayer.NickName), 10.0f);
                        }
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Waits one frame, then checks again that this client is master and is not leaving. For
        /// each troop it is in charge of that belongs to another group and has an agent, it enables
        /// and warps the agent to the first unit's position, then restarts every living unit.
        /// Groups inside the map's player range also get a MOVEATTACK order at their normalized
        /// position. An exception stops the loop, but the messages below are still sent.
        /// </summary>
        private IEnumerator CoBecomeMaster()
        {
            yield return null;
            if (false == PhotonNetwork.IsMasterClient)
                yield break;
            if (m_bShouldReturnToMainMenu)
                yield break;
            try
            {
                //暂时启用单位
                foreach (var item in Mivador.Unit.TroopMgr.shared.AllTroops)
                {
                    if (item.InChargeOfThisView && item.GroupID != SWSNetworkManager.shared.LocalPlayerGroupID)
                    {
                        if (null != item.Agent)
                        {
                            Vector3 pos = item.transform.position;
                            if (item.Units.Count > 0 && null != item.Units[0])
                            {
                                pos = item.Units[0].transform.position;
                            }
                            item.Agent.enabled = true;
                            item.Agent.Warp(pos);
                            item.BattleEnable = true;
                            foreach (var t in item.Units)
                            {
                                if (null == t || null == t.Agent || !t.IsUnitAlive)
                                    continue;
                                pos = t.transform.position;
                                t.Agent.enabled = true;
                                t.Agent.Warp(pos);
                                t.BattleMgr.ForceStartBattle();
                            }
                            if (item.GroupID >= 0 && item.GroupID < SWSNetworkManager.shared.CurMapInfo.MaxPlayerCount)
                            {
                                item.ExecuteCommand(Mivador.Unit.TroopCommandEnum.MOVEATTACK, GameUtility.NormalizePositionV3(item.transform.position));
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            // Announces the new master, replays each buffered nickname as "WM.PLAYER.LEFT.ROOM",
            // then clears the buffer so no name is sent twice.
            Share<MessageCenter>.shared.SendMessage("WM.I.AM.NEW.MASTER");
            foreach (var item in m_hashPlayerLeftRoom)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    Share<MessageCenter>.shared.SendMessage("WM.PLAYER.LEFT.ROOM", item);
                }
            }
            m_hashPlayerLeftRoom.Clear();
        }
    }
}
