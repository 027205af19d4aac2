/*
 * Ends a multiplayer match once at most one team is still alive and the local team is not among
 * them. After the match starts and a five-second grace period, a coroutine rebuilds the set of
 * surviving team IDs every frame. It takes these from troops and from players not yet flagged as
 * started, then broadcasts the result, notifies Network_ExitBattle and stops.
 */
using System.Collections;
using System.Collections.Generic;
using Mivador;
using Mivador.Unit;
using UnityEngine;

namespace Mivador
{
    public class NetworkGameWinLost : MonoBehaviour
    {
        private void Awake()
        {
            if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers)
            {
                StartCoroutine(CoCheck());
            }
            else
            {
                // Outside multiplayer the component removes itself, so no check ever runs.
                Destroy(this);
            }
        }

        protected IEnumerator CoCheck()
        {
            while (!CurrentBaseT<GameServiceMgr>.current.bGameStart)
            {
                yield return null;
            }
            yield return new WaitForSeconds(5f);

            var localGroupID = Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID;
            var localTeamGroupID = TroopTeamMgr.GetTeamByGroupID(localGroupID);
            while (true)
            {
                m_cache.Clear();

                foreach (var troop in Singleton<TroopMgr>.shared.AllTroops)
                {
                    if (null == troop)
                        continue;
                    if (troop.CanOperate)
                        continue;

                    if (troop.HasPossessUnit || troop.Units.Count > 0 || null != troop._inTent)
                    {
                        m_cache.Add(TroopTeamMgr.GetTeamByGroupID(troop.GroupID));
                    }
                }


                var nIndex = 0;
                foreach (var p in Photon.Pun.PhotonNetwork.PlayerList)
                {
                    bool isGameStart = false;
                    if (p.CustomProperties.TryGetValue("Player_GameStart", out var v))
                    {
                        isGameStart = (bool)v;
                    }
                    // Players whose "Player_GameStart" property is missing or false also keep
                    // their team in the set. Their group comes from "Player_GroupID", or from
                    // their position in PlayerList when that property is absent.
                    if (!isGameStart)
                    {
                        var groupID = nIndex;
                        if (p.CustomProperties.TryGetValue("Player_GroupID", out var g))
                        {
                            groupID = ((int)g);
                        }

                        m_cache.Add(TroopTeamMgr.GetTeamByGroupID(groupID));
                    }

                    nIndex++;
                }

                if (m_cache.Count <= 1)
                {
                    var hasSelf = m_cache.Contains(localTeamGroupID);
                    // Example with local team 1: a set of {2}, or an empty set, ends the match,
                    // while {1} keeps polling unless IsTestScene is true.
                    if (!hasSelf || (hasSelf && Singleton<SWSNetworkManager>.shared.IsTestScene))
                    {
                        Share<MessageCenter>.shared.SendMessage("WM.GAME.MULTIPLAYER.RESULT", m_cache, null);

                        var exitBattle = GetComponent<Network_ExitBattle>();
                        if (null != exitBattle)
                        {
                            exitBattle.OnGameEnd();
                        }

                        // Disabling the component does not stop the coroutine; the yield break
                        // below does.
                        enabled = false;

                        yield break;
                    }
                }

                yield return null;
            }
        }

        protected void OnDestroy()
        {

        }

        private readonly HashSet<int> m_cache = new HashSet<int>();
    }
}
