/*
 * Runs the player's troop deployment and announces the game start. OnDeploy, or a mercenary path
 * that first calls troop_spawner.LoadTroopDataFromSlot, starts the troop unit service and launches
 * CoDeploy on CoroutineUtil. CoDeploy waits for all players in multiplayer, marks the game started
 * and picks a spawn point. It then spawns every GameData troop one by one while predicting the
 * next free spot, and finally sends WM.GAME.START. A scene reset stops a deploy in progress, and
 * multiplayer test scenes deploy automatically from Start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using Mivador;
using Mivador.Unit;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.UI;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public class BtnGamePrepareDeploy : CurrentBaseT<BtnGamePrepareDeploy>
{
    public bool HideAfterDeploy = true;
    public float DeployInterval = 0.5f;
    public Text Tx;
    public Transform DeployPos;
    private Coroutine CurrentDeployCoroutine;
    /// <summary>
    /// Set in Start; CoDeploy waits on it so spawning never begins before Start has chosen
    /// DeployPos.
    /// </summary>
    private bool _init = false;
    [SerializeField]
    TroopSpawnTester troop_spawner;

    private void Awake()
    {
        base.Awake();

        MessageCenter.shared.Register(this, true);

        if (SWSNetworkManager.shared.PlayMode == SWSNetworkManager.NetworkPlayMode.MultiPlayers && TemporaryTroopSelection.Selections.Count > 0)
        {
            if (SWSNetworkManager.shared.IsTestScene == true)
            {
                // Zero scale hides the button while keeping it active, so Start still runs and
                // deploys automatically.
                transform.localScale = Vector3.zero;
                List<TroopData> np = new List<TroopData>();
                if (TemporaryTroopSelection.Selections.Count > 0)
                {
                    foreach (int i in TemporaryTroopSelection.Selections)
                    {
                        // Selections hold indices into the spawner's list. The new list follows
                        // selection order and repeats duplicates, and an out-of-range index
                        // throws.
                        np.Add(troop_spawner.ListTroopData[i]);
                    }
                }
                troop_spawner.ListTroopData = np;
            }
        }
    }
    private void OnDestroy()
    {
        MessageCenter.shared.UnRegister(this);
        base.OnDestroy();
    }

    [OnMessage("WM.GAME.RESETSCENE")]
    public void OnCancelDeploy(object w, object l)
    {
        // Only a deploy still in progress is stopped; troops already spawned stay, and CoDeploy
        // clears the field when it finishes.
        if (CurrentDeployCoroutine != null)
        {
            CoroutineUtil.shared.StopCoroutine(CurrentDeployCoroutine);
        }
    }

    [OnMessage("WM_UI_SWITCH_TROOP_SPAWNER")]
    public void OnSwitchTroopSpawner(object w = null, object l = null)
    {
        TroopSpawnTester spawner = w as TroopSpawnTester;
        if (spawner != null)
        {
            troop_spawner = spawner;
        }
    }
    void Start()
    {
        _init = true;
        // Any spawner found in the scene overrides a DeployPos set in the inspector.
        TroopSpawnTester spawner = FindObjectOfType<TroopSpawnTester>();
        if (spawner != null)
        {
            DeployPos = spawner.transform;
        }
        if (SWSNetworkManager.shared.PlayMode == SWSNetworkManager.NetworkPlayMode.MultiPlayers)
        {
            if (SWSNetworkManager.shared.IsTestScene == true)
            {
                OnDeploy();
            }
        }
    }
    void DebugText(string t)
    {
        if (Tx == null) return;
        Tx.text = Tx.text + "\n" + t;
    }
    public void OnDeploy()
    {
        TroopUnitMgr.shared.StartService();
        // The coroutine runs on CoroutineUtil rather than on this component, so deactivating the
        // button here does not stop the deploy.
        if (HideAfterDeploy) gameObject.SetActive(false);
        DebugText("CoDeploy");
        CurrentDeployCoroutine = CoroutineUtil.shared.StartCoroutine(CoDeploy(), EnumLifeTime.LIFETIME_SCENE);
    }
    /// <summary>
    /// Gives the hero a constructing ability named siege_weapon_name with the given count. A new
    /// one starts at level 1 with a shared count, while an existing one only has its Count
    /// overwritten.
    /// </summary>
    public void SetBuildSkill(HeroSaveData hero, string siege_weapon_name, int count)
    {
        AbilitySaveData ab = hero.AbilityByName(siege_weapon_name);
        if (ab == null)
        {
            ab = new AbilitySaveData();
            ab.Level = 1;
            ab.ShareCount = true;
            ab.Count = count;
            ab.AbilityName = siege_weapon_name;
            ab.AbilityType = TroopAbilityBase.TroopAbilityTypeEnum.Constructing.ToString();
            hero.ListHeroAbility.Add(ab);
            return;
        }
        ab.Count = count;
        return;
    }

    /// <summary>
    /// One-shot handler for WM.WFC.GENERATE_COMPLETE: it deploys, then unregisters itself so a
    /// later generation does not deploy again.
    /// </summary>
    protected void OnDeployMercenary( object w = null , object l = null)
    {
        OnDeployMercenary();
        MessageCenter.shared.UnRegister("WM.WFC.GENERATE_COMPLETE", OnDeployMercenary);
    }

    public void OnDeployMercenary()
    {
        GameSaveSlot save_slot = GameSaveMgr.shared.CurrentGameSaveSlot;
        // When heroes are required but the save slot has none, a dialog explains it and nothing is
        // deployed.
        if (MercenaryLevelMgr.current.MaxHeroCount > 0)
        {
            if (save_slot.ListHeroes == null || save_slot.ListHeroes.Count == 0)
            {
                List<Mivador.UI.DialogButtonItem> listBtns = new List<Mivador.UI.DialogButtonItem>();
                Mivador.UI.DialogButtonItem okBtn = new Mivador.UI.DialogButtonItem();
                if (PlatformSpecificController.current.IgnoreCameraControlInput == false)
                {
                    MessageCenter.shared.SendMessage("WM_UI_SWITCH_BLUR_EFFECT", true);
                    okBtn.Callback += () =>
                    {
                        MessageCenter.shared.SendMessage("WM_UI_SWITCH_BLUR_EFFECT", false);
                    };
                }
                okBtn.BtnTxt = "确定";
                okBtn.Clr = Color.white;
                listBtns.Add(okBtn);
                Mivador.UI.SimpleDialog.current.Show("无法出战", "请先选择需要出战的部队", listBtns);
                return;
            }
        }

        MessageCenter.shared.SendMessage("WM_UI_SWITCH_MERCENARY_UI", false);
        MessageCenter.shared.SendMessage("WM_UI_SWITCH_BLUR_EFFECT", false);
        if (troop_spawner == null)
        {
            // Broadcasts a request for a spawner; within this class, troop_spawner is only
            // replaced through OnSwitchTroopSpawner or the inspector.
            MessageCenter.shared.SendMessage("WM_UI_REQUEST_TROOP_SPAWNER");
        }

        troop_spawner.LoadTroopDataFromSlot();

        OnDeploy();
    }
    public void OnDeployMercenaryWithLoadingLatency()
    {
        // The one-shot handler is registered before the duplicate request is sent, so it is in
        // place before generation can report completion.
        MessageCenter.shared.Register("WM.WFC.GENERATE_COMPLETE", OnDeployMercenary);
        MessageCenter.shared.SendMessage("WM.MAPEDITOR.DUPLICATE");
    }
    void SpawnTroop(Vector3 pos, int groupID, TroopData data)
    {
        TroopSpawn troopSpawn = new GameObject($"troopSpawn ({pos.x}-{pos.z})")
        {
            transform = { position = pos }
        }.AddComponent<TroopSpawn>();

        troopSpawn.Data = data;
        troopSpawn.GroupID = groupID;
        troopSpawn.Spawn();
    }
    IEnumerator CoDeploy()
    {
        // 1. 先确保所有玩家数据已经Ready
        if (SWSNetworkManager.shared.IsMultiPlayers)
        {
            // 本地的置为Ready
            SWSNetworkManager.shared.SetPlayerTroopDataReadyStatus(SWSNetworkManager.shared.LocalPlayer, true);

            while (!SWSNetworkManager.shared.IsNetworkAllPlayerTroopDataReady())
            {
                yield return null;
            }
        }

        yield return null;

        DebugText("CoDeploy().1");
        // 2. 玩家的部队都准备到位了，再开始散播数据

        // 同步游戏开始状态 ： Player_GameStart:true

        if (SWSNetworkManager.shared.IsMultiPlayers)
        {
            // Publishes Player_GameStart through Photon player custom properties so other clients
            // can see that this player has started.
            Hashtable hash = new Hashtable();
            hash.Add("Player_GameStart", true);
            PhotonNetwork.LocalPlayer.SetCustomProperties(hash);
        }

        if (CurrentBaseT<GameServiceMgr>.current != null)
        {
            // MainTowerCountDown also polls this flag to begin its countdown.
            CurrentBaseT<GameServiceMgr>.current.bGameStart = true;
        }
        while (!_init)
        {
            yield return null;
        }

        Vector3 posSpawn = Vector3.zero;
        if (DeployPos != null)
        {
            posSpawn = GameUtility.NormalizePositionV3(DeployPos.position, true);
        }

        if (SWSNetworkManager.shared.PlayMode == SWSNetworkManager.NetworkPlayMode.MultiPlayers)
        {
            // 多人游戏， 则 不同的玩家出生在守城方的固定位置
            if( Network_InitialSpawnPos.current != null)
            {
                // The tuple's first item gates the result: when it is true, the second item
                // becomes the camera target and the third the spawn point. The one-second wait
                // happens either way.
                var rt = Network_InitialSpawnPos.current.GetLocalPlayerSpawnPos();
                if (rt.Item1)
                {
                    LORVIRA.CameraController.current.TargetPos = rt.Item2;
                    posSpawn = GameUtility.NormalizePositionV3(rt.Item3, true);
                }

                // 稍微多等待 1s 待玩家的部队到位
                yield return new WaitForSeconds(1f);

            }
        }

        DebugText("CoDeploy().2");
        List<TroopData> listData = new List<TroopData>();

        DebugText($"CoDeploy(). ListTroopData count {GameData.shared.ListTroopData.Count}");
        
        // Copied so that removing spawned entries leaves GameData's list intact; the TroopData
        // objects themselves are shared, and Init runs on each one.
        listData.AddRange(GameData.shared.ListTroopData);

        // 处理 出生的 设置
        foreach( TroopData td in listData)
        {
            td.Init();
        }

        // Spawns the head of the list and removes it. The false return on an empty list never
        // triggers here, because the loop checks the count first.
        Func<Vector3, int, bool> create = (posCreate, groupID) =>
        {
            if (listData.Count == 0) return false;
            TroopData big = listData[0];
            SpawnTroop(posCreate, groupID, big);
            listData.RemoveAt(0);
            return true;
        };
        // Every spawn point used so far, passed to SuggestDestination so later troops avoid them.
        List<Vector3> listExistingPos2 = new List<Vector3>();

        while (listData.Count > 0)
        {
            DebugText($"CoDeploy(). Create1");
            create.Invoke(posSpawn, SWSNetworkManager.shared.LocalPlayerGroupID);

            listExistingPos2.Add(posSpawn);

            DebugText($"CoDeploy(). Create2");
            try
            {
                // 预测下个位置
                if (listData.Count > 0)
                {
                    // Predicts from the next troop's own prefab, preferring PrefabTroopUnit and
                    // falling back to PrefabHero.
                    GameObject tr = ( listData[0].PrefabTroopUnit == null )?  listData[0].PrefabHero : listData[0].PrefabTroopUnit;

                    // Any exception here, such as both prefabs being null, lands in the catch,
                    // which shifts the point one grid cell along +x; with GridSize.x of 2,
                    // (10,0,5) becomes (12,0,5).
                    posSpawn = TroopMgr.SuggestDestination(tr.GetComponent<UnityEngine.AI.NavMeshAgent>(), posSpawn, listExistingPos2);
                }
            }
            catch
            {
                // 判断失败的话，就向右平移一格好了
                posSpawn.x += GameUtility.GridSize.x;
            }


            // Uses scaled time, so spawning pauses while Time.timeScale is 0.
            yield return new WaitForSeconds(DeployInterval);
        }
        // Cleared before the start messages, so a reset after this point has no deploy to stop.
        CurrentDeployCoroutine = null;
        DebugText("WM.GAME.START");

        MessageCenter.shared.SendMessage("WM.CAMERA.FOCUS.GAMESTART");

        // Handled here by BattleSceneDisableAfterGameStart and MainTowerCountDown, among others.
        MessageCenter.shared.SendMessage("WM.GAME.START");

        if ( SWSNetworkManager.shared.IsMaster)
        {
            NetworkSceneAssistCurrent.Network_GameStart();
        }
    }

}
