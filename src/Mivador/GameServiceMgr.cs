/*
 * Runs the match lifecycle for a scene. It listens on the message center for reset, start,
 * map-load and result messages, and keeps a set of win/lose condition components that register
 * themselves. After start, each LateUpdate evaluates those conditions into team bitmasks, where
 * bit n stands for team n. A result is set when every win condition of some team holds, or when a
 * team has lost and fewer than two teams with lose conditions are still unbeaten; GameSetResult
 * then broadcasts end and result messages and marks the match finished. In multiplayer with auto
 * start, a coroutine publishes map readiness through Photon and waits for all players before the
 * troop service starts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using Photon.Pun;
using ExitGames.Client.Photon;
using LORVIRA;
using Mivador.Unit;

namespace Mivador
{
    public class GameServiceMgr : CurrentBaseT<GameServiceMgr>
    {
        public GameObject ConditionContainer;
        public Dictionary<string, GameWinLost_CustomCondition> DictCustomCondition;
        /// <summary>
        /// A HashSet, so a duplicate registration is kept once; HandleResult walks it on every
        /// evaluated frame.
        /// </summary>
        protected HashSet<GameWinLost_Base> _data = new HashSet<GameWinLost_Base>();

        /// <summary>
        /// Delay is copied into _delay on each game start, and LateUpdate skips that many frames
        /// before the first evaluation; for example, Delay 1 gives one frame with no check.
        /// </summary>
        public int Delay = 1;
        private int _delay = 1;
        /// <summary>
        /// Grows by Time.deltaTime on every LateUpdate whatever the game state, and the reset
        /// handler does not clear it.
        /// </summary>
        public float Timer { get; private set; }

        /// <summary>
        /// Becomes true on the first registration and goes back to false only when the set empties
        /// before the game has started; evaluation waits for it.
        /// </summary>
        protected bool _init = false;
        protected bool _started = false;
        /// <summary>
        /// Set only by WM.NETWORK.GAME.START; the reset handler clears _started but not this flag.
        /// </summary>
        protected bool _networkStarted = false;
        protected bool _finished = false;

        /// <summary>
        /// Set true at the end of the auto-start coroutine and cleared by the reset message.
        /// </summary>
        [HideInInspector] public bool bGameStart;// map load
        

        public bool GameStartStatus => _started || _networkStarted;

        public bool GameFinishStatus => _finished;

        /// <summary>
        /// When set, the first map-reload message launches the auto-start coroutine; when clear,
        /// that message only sets OnMapLoadHandled.
        /// </summary>
        public bool MultiplayerGameAutoStartAfterMapLoad;

        protected void Awake()
        {
            base.Awake();

            // Registration lets the OnMessage-attributed methods below receive broadcasts;
            // OnDestroy undoes it.
            Share<MessageCenter>.shared.Register(this, true);

            // setup IWorldConstructing
            NetworkSceneAssistCurrent.Create();

            // Construction state is cleared at scene setup, and the reset handler clears it again.
            Share<BuildConstructingMgr>.shared.Clear();

            Singleton<NetworkLocationMgr>.shared.Init();
        }

        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
            base.OnDestroy();
        }

        protected void Start()
        {
            var currentResolution = Screen.currentResolution;
            // Caps the frame rate at the display refresh rate; a reported rate of 0 maps to -1,
            // the platform default.
            Application.targetFrameRate = currentResolution.refreshRate > 0? currentResolution.refreshRate: -1;
        }

        /// <summary>
        /// Guards OnMapLoad, so only the first reload message this instance receives is acted on.
        /// </summary>
        private bool OnMapLoadHandled { get; set; }

        [OnMessageAttribute("WM_MAP_EDITOR_RELOAD")]
        void OnMapLoad(object w, object l)
        {
            if (OnMapLoadHandled)
            {
                return;
            }
            bool isSinglePlayer = Singleton<SWSNetworkManager>.shared.IsSinglePlayer;

            OnMapLoadHandled = true;
            if (MultiplayerGameAutoStartAfterMapLoad)
            {
                Share<MessageCenter>.shared.SendMessage("WM.MAPEDITOR.DUPLICATE", null);
                // Local troop data is marked ready here, and the coroutine marks it again after
                // every player's map is ready.
                Singleton<SWSNetworkManager>.shared.SetPlayerTroopDataReadyStatus(Singleton<SWSNetworkManager>.shared.LocalPlayer, true);

                Singleton<CoroutineUtil>.shared.StartCoroutine(CoMultiplayerAutoStartGame(), EnumLifeTime.LIFETIME_SCENE);
            }
        }

        IEnumerator CoMultiplayerAutoStartGame()
        {
            // Waits one real-time second, unaffected by time scale, before publishing map
            // readiness.
            yield return new WaitForSecondsRealtime(1);

            ExitGames.Client.Photon.Hashtable mapReady = new ExitGames.Client.Photon.Hashtable()
            {
                {"Player_MapReady", true},
            };

            // Publishes Player_MapReady as a Photon custom player property; the loop below then
            // polls once per frame until the network manager reports every player's map ready.
            PhotonNetwork.LocalPlayer.SetCustomProperties(mapReady);

            while(!Singleton<SWSNetworkManager>.shared.IsNetworkAllPlayerMapReady())
            {
                yield return null;
            }
            Singleton<SWSNetworkManager>.shared.SetPlayerTroopDataReadyStatus(Singleton<SWSNetworkManager>.shared.LocalPlayer, true);

            // A second barrier: every player's troop data must be ready before the troop service
            // starts.
            while(!Singleton<SWSNetworkManager>.shared.IsNetworkAllPlayerTroopDataReady())
            {
                yield return null;
            }

            Singleton<TroopUnitMgr>.shared.StartService();

            // Exceptions from handlers of this message are swallowed, so bGameStart is still set
            // afterwards.
            try
            {
                Share<MessageCenter>.shared.SendMessage("WM.NETWORK.SANDBOXONLY.ALLPLAYERS.MAP.READY", null);
            }
            catch
            {
            }

            bGameStart = true;
        }

        public bool ManuallyAllocViewIDExecuted { get; set; }

        /// <summary>
        /// Runs at most once per instance, and only in multiplayer. It collects the
        /// TroopUnitBuilding components under active root objects of the active scene whose
        /// PhotonView is missing or has ViewID 0, sorts them by grid position and asks each to
        /// allocate a view ID. The sort makes the allocation order depend only on grid positions,
        /// not on hierarchy order.
        /// </summary>
        public void ManuallyAllocViewID()
        {
            if (ManuallyAllocViewIDExecuted)
            {
                return;
            }

            if(Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                return;
            }

            ManuallyAllocViewIDExecuted = true;

            List<GameObject> rootGameObjects = new List<GameObject>();
            Scene scene = SceneManager.GetActiveScene();

            scene.GetRootGameObjects(rootGameObjects);

            List<TroopUnitBuilding> buildingAllowAlloc = new List<TroopUnitBuilding>();

            foreach (GameObject go in rootGameObjects)
            {
                // Inactive root objects are skipped entirely, but the true argument below still
                // includes inactive children of active roots.
                if(!go.activeInHierarchy)
                {
                    continue;
                }

                var arrBuildings = go.GetComponentsInChildren<TroopUnitBuilding>(true);

                foreach(var ele in arrBuildings)
                {
                    var photonView = ele.GetComponent<PhotonView>();

                    if(photonView == null || photonView.ViewID == 0)
                    {
                        buildingAllowAlloc.Add(ele);
                    }
                }
            }

            /***************** sort buildings ******************/
            buildingAllowAlloc.Sort((TroopUnitBuilding a, TroopUnitBuilding b) =>
            {
                // Orders ascending by grid x, then z, then y: (x,y,z) = (1,5,0) sorts before
                // (2,0,0), and (1,9,0) before (1,0,2) because z is compared before y.
                var posA = GameUtility.Position2GridIndexV3(a.transform.position);
                var posB = GameUtility.Position2GridIndexV3(b.transform.position);

                if(posA.x != posB.x)
                {
                    if(posA.x < posB.x)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }

                if(posA.z != posB.z)
                {
                    if(posA.z < posB.z)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }

                if(posA.y != posB.y)
                {
                    if(posA.y < posB.y)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }

                return 0;
            });

            foreach(var ele in buildingAllowAlloc)
            {
                ele.ManuallyAllocViewID();
            }
        }

        [OnMessage("WM.WFC.GENERATE_FAILURE")]
        protected void OnMsg(object w, object l)
        {
            // A failed WFC generation clears the map grid.
            Singleton<MapGridMgr>.shared.Clear();
        }

        #region -------------- register/unregister condition object

        /// <summary>
        /// Silently ignores a null condition or a missing current manager, so conditions that start
        /// when no manager exists are not tracked.
        /// </summary>
        static public void Register(GameWinLost_Base condition)
        {
            if (condition == null) { return; }
            if (current == null) { return; }
            current._Register(condition);
        }

        static public void UnRegister(GameWinLost_Base condition)
        {
            if (condition == null) { return; }
            if (current == null) { return; }
            current._UnRegister(condition);
        }

        protected void _Register(GameWinLost_Base condition)
        {
            _init = true;
            _data.Add(condition);
        }

        protected void _UnRegister(GameWinLost_Base condition)
        {
            _data.Remove(condition);

            // Once the game has started, removing the last condition leaves _init true, and
            // evaluation goes on over an empty set, which produces no result.
            if (!_started && _data.Count == 0)
            {
                _init = false;
            }
        }

        #endregion

        [OnMessage("WM.GAME.RESETSCENE")]
        public void OnMsgGameReset(object w, object l)
        {
            // Clearing _started and _finished stops evaluation until the next start message; the
            // registered conditions and _init are left as they are.
            _finished = false;
            bGameStart = false;
            _started = false;
            Debug.Log("---------------Game Reset---------------");

            Share<BuildConstructingMgr>.shared.Clear();
        }

        [OnMessage("WM.GAME.START")]
        public void OnMsgGameStart(object w, object l)
        {
            _started = true;

            _delay = Delay;
            Debug.Log("---------------Game Start---------------");
        }

        [OnMessage("WM.NETWORK.GAME.START")]
        public void OnMsgNetworkGameStart(object w, object l)
        {
            _networkStarted = true;
        }

        [OnMessage("WM.GAME.RESULT")]
        public void OnMsgGameResult(object w, object l)
        {
            // calculate team win/lose
            int winTeamMask = (int)w;
            int groupID = 0;

            while(((winTeamMask & 1) == 0) && groupID < 16)
            {
                winTeamMask >>= 1;
                groupID ++;
            }

            // A null set is the single-player case, where groupID is compared directly with each
            // troop's GroupID.
            HashSet<int> grps = TroopTeamMgr.GetAllGroupsInTeam(groupID);

            foreach (var tm in Singleton<TroopMgr>.shared.AllTroops)
            {
                if (null == tm) { continue; }
                if (tm.Units.Count == 0) { continue; }

                bool bWin = false;

                if(grps == null)
                { // single player
                    bWin = tm.GroupID == groupID;
                }
                else
                { // multiplayer  <- groupID = Team
                    bWin = grps.Contains(tm.GroupID);
                }

                // Troops with no units are skipped above; each living unit of the other troops
                // plays the win or lose animation.
                foreach (var elem in tm.Units)
                {
                    if (null == elem) { continue; }
                    if (!elem.IsUnitAlive) { continue; }
                    elem.PlayBattleEndAnimation(bWin);
                }
            }
        }

        /// <summary>
        /// Builds a mask of the teams that have any troop, living or evacuated, and ANDs it with
        /// winLoseInfo so that absent teams drop out; for example, winLoseInfo ~0b0010 with teams 0
        /// and 1 present (0b0011) gives 0b0001. It then broadcasts the end message, the masked
        /// result as w, and the UI update messages, and sets _finished so that LateUpdate stops.
        /// </summary>
        void GameSetResult(int winLoseInfo)
        {
            // compute mask of all teams
            int totalTeam = 0;

            foreach (var tm in Singleton<TroopMgr>.shared.AllTroops)
            {
                totalTeam |= 1 << TroopTeamMgr.GetTeamByGroupID(tm.GroupID);
            }

            foreach(var tm in Singleton<TroopMgr>.shared.AllTroopsEvacuated)
            {
                totalTeam |= 1 << TroopTeamMgr.GetTeamByGroupID(tm.GroupID);
            }

            Share<MessageCenter>.shared.SendMessage("WM.GAME.END", null);
            Share<MessageCenter>.shared.SendMessage("WM.GAME.RESULT", winLoseInfo & totalTeam);
            Share<MessageCenter>.shared.SendMessage("WM_UI_MATCH_RESULT_UPDATE_COIN_ALL", null);
            Share<MessageCenter>.shared.SendMessage("WM_UI_MATCH_RESULT_UPDATE_SCORE_ALL", null);

            Debug.LogError($"!!!!!! Game End, Game result: {Convert.ToString(winLoseInfo & totalTeam, 2)} !!!!!!");
            _finished = true;
        }

        static public bool GetWinStatusFromMaskByTeamID(int winner_teammask, int team_id)
        {
            // Tests bit team_id; for example, mask 0b0101 with team 2 gives true, and with team 1
            // gives false.
            return (winner_teammask & (1 << team_id)) > 0;
        }

        static public bool GetWinStatusFromMaskByGroupID(int winner_teammask, int group_id)
        {
            return GetWinStatusFromMaskByTeamID(winner_teammask, TroopTeamMgr.GetTeamByGroupID(group_id));
        }

        protected void LateUpdate()
        {
            Timer += Time.deltaTime;

            if (_finished || !_started)
            {
                return;
            }

            if (!_init) { return; }

            // Consumes the start delay one frame at a time before the first evaluation.
            if (_delay > 0) { _delay--; return; }

            HandleResult();
        }

        /// <summary>
        /// Each condition adds its team bit, with ConditionTroopTeam clamped to 0..16, to winMask
        /// or loseMask. trueWinMask starts with all bits set and loses a team's bit when any of
        /// that team's win conditions is false, so a team wins only when all of its win conditions
        /// hold. trueLoseMask gains a team's bit when any of that team's lose conditions holds.
        /// </summary>
        void HandleResult()
        {
            // win/lose masks
            int winMask = 0;
            int loseMask = 0;
            
            // surely
            int trueWinMask = -1;
            int trueLoseMask = 0;

            bool anyLoseActive = true;
            bool anyWinActive = false;

            // parse data
            foreach (var elem in _data)
            {
                bool tempBool;
                if (null == elem) { continue; }

                // check network game / single game supporting
                if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers && !elem.SupportMultiplayer)
                {
                    continue;
                }

                // create team mask for this condition
                int mask = 1 << Mathf.Clamp(elem.ConditionTroopTeam, 0, 16);

                // current condition is winning condition or loosing condition?
                if (elem.IsWin)
                {
                    winMask |= mask;
                    tempBool = elem.IsTrue(null);
                    /************ compute result for winner ***********/
                    // winning condition is true only if every winning condition is true.
                    if (!tempBool)
                    {
                        trueWinMask &= ~mask;
                    }

                    anyLoseActive &= tempBool;
                }
                else
                {
                    loseMask |= mask;
                    tempBool = elem.IsTrue(null);
                    anyWinActive |= tempBool;
                    /************ compute result for loser ***********/
                    // any loose condition is true
                    trueLoseMask = trueLoseMask | (tempBool ? mask : 0);
                }
            }

            // Keeps only teams that have win conditions. If team 0's win condition is true and
            // team 1's is false, winMask is 0b11 and trueWinMask is ...11101, so the AND gives
            // 0b01.
            trueWinMask = trueWinMask & winMask;
            trueLoseMask = trueLoseMask & loseMask;

            // if winner team exists
            if (trueWinMask > 0)
            {
                GameSetResult(trueWinMask);
                return;
            }

            // Counts the teams that have lose conditions with none of them true. With loseMask
            // 0b111 and trueLoseMask 0b101, only team 1 counts, so the count is 1.
            int activeTeamAliveCount = 0;
            int activeTeamTemp = loseMask;
            int trueLoseTemp = trueLoseMask;
            while(activeTeamTemp > 0)
            { // count teams with losing conditions whose losing condition is not true
                if((activeTeamTemp & 1) == 1)
                {
                    if((trueLoseTemp & 1) == 0)
                    {
                        ++activeTeamAliveCount;
                    }
                }

                activeTeamTemp >>= 1;
                trueLoseTemp >>= 1;
            }

            // At least one team must have lost. With fewer than two unbeaten teams left, the
            // complement of the lost teams becomes the winner mask, which GameSetResult trims to
            // the teams present; in the example above, the result is team 1 plus any present team
            // without lose conditions.
            if(activeTeamAliveCount < 2 && trueLoseMask > 0)
            {
                GameSetResult(~trueLoseMask);
            }
        }
    }
}
