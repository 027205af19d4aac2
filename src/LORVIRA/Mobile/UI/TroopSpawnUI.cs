/*
 * Sets up the mobile troop-placement screen. Start makes sure a map editor and system scene exist,
 * waits for the troop configs to load, and passes the army's spending cap to listeners. It then
 * registers the configs, preloads network prefabs, and builds one dispatch card per frame before
 * joining a room. Cards call TrySpawn and ScreenPointToWorld, which turn screen points into world
 * positions with a masked raycast. On a map-load message it runs OnMapLoad and, on the master
 * client, spawns the flagman troop; on game end it disables every card and runs OnGameEnd.
 */
#pragma warning disable 0649

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Mivador.Unit;
using Mivador;
using Photon.Pun;
using LORVIRA.Mobile.Multiplayer;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using System.Collections;

namespace LORVIRA.Mobile.UI
{
    public class TroopSpawnUI : MonoBehaviour
    {
        public event System.Action<int> OnMilitarySpendingRead;

        [SerializeField] private string saveFilePath = "Assets/../TestData.sws";

        [SerializeField] private RectTransform prefab;

        [SerializeField] private UnityEvent OnMapLoad;
        [SerializeField] private UnityEvent OnGameEnd;

        [SerializeField] private GameObject editorPrefab;
        [SerializeField] private GameObject systemPrefab;
        [SerializeField] private TestMapSaveData mapData;
        [SerializeField] private PreDefinedTroopList troopData;

        private Selectable loadButon;

        [SerializeField] private RectTransform worldCanvas;
        [SerializeField] private TroopSpawnDelayUI delayPrefab;

        [SerializeField] private float offsetY;
        [SerializeField] private LayerMask rayMask;

        /// <summary>
        /// One-slot buffer shared by all instances for ScreenPointToWorld's non-allocating raycast.
        /// </summary>
        private static readonly RaycastHit[] raycastHits = new RaycastHit[1];

        /// <summary>
        /// Reads and writes the army's config list directly, so setting it here replaces the army's
        /// list.
        /// </summary>
        IList<TroopDataConfig> Data
        {
            get => Army.TroopDataConfigurations;
            set => Army.TroopDataConfigurations = value;
        }

        /// <summary>
        /// Everything after the await runs in a later continuation, including message registration,
        /// so map-load or game-end messages sent before the configs load are not received.
        /// </summary>
        private async void Start()
        {
            TestTiledMapEdit.DontResetSceneOnMapLoad = true;
            InstantiateEditorIfNotExists();

            var _loadButton = FindLoadMapButton();
            if (_loadButton)
            {
                // The load button validates as enabled only once Data is non-null.
                _loadButton.Register(() => Data != null);
            }

            var mgr = GetComponent<MobileNetworkMgr>();
            if (mgr && _loadButton)
            {
                mgr.Register(_loadButton);
            }

            Data = await new TroopDataProvidor().LoadConfigAsync();
            // Listeners such as the spending slider receive the army's ResMax here.
            OnMilitarySpendingRead?.Invoke(TroopMgr.shared.Army.ResMax);

            CurrentBaseT<TroopDataMgr>.current.AddTroopData(Data);

            SWSNetworkManager.shared.LocalPlayerGroupID = TroopMgr.shared.Army.Id;

            // Prefabs are cached here only when Photon uses its default pool.
            if (PhotonNetwork.PrefabPool is DefaultPool)
            {
                //Preload prefabs for network instantiation
                // The roster's troops share prefabs (all name one troop template): each is cached once.
                var cached = new HashSet<GameObject>();
                foreach (var dataCfg in Data)
                {
                    GameObject[] prefabVariations = {
                        dataCfg.Data.PrefabTroop,
                        dataCfg.Data.PrefabTroopUnit,
                        dataCfg.Data.PrefabFlagMan,
                        dataCfg.Data.PrefabHero
                    };

                    foreach (var prefabVar in prefabVariations)
                    {
                        // HashSet.Add returns false for a prefab already seen, so each distinct
                        // prefab is cached once.
                        if (cached.Add(prefabVar))
                            NetworkLocation.CachePrefab(prefabVar);
                    }
                }
            }

            // Cards are built over the following frames; see CoCreateControls.
            StartCoroutine(CoCreateControls(Data, mgr));

            MessageCenter.shared.Register("WM.GAME.END", OnEventGameEnd);
            MessageCenter.shared.Register("WM_MAP_EDITOR_RELOAD", OnEventMapLoad);
        }

        /// <summary>
        /// Does nothing if a MapEditLevelLoader is already in the scene. Otherwise it instantiates
        /// the system prefab with its camera, canvas and tester children switched off, and the
        /// editor prefab with all of its canvases hidden. The editor's map duplication and deploy
        /// handlers join OnMapLoad in that order. The serialized map and troop list are handed to
        /// the cross-scene variables.
        /// </summary>
        void InstantiateEditorIfNotExists()
        {
            var editor = FindObjectOfType<MapEditLevelLoader>();
            if (editor)
            {
                return;
            }

            var sc = Instantiate(systemPrefab);

            string[] envObjs = {
                "CameraContainer",
                "CanvasContainer",
                "Tester"
            };

            foreach (var item in envObjs)
            {
                var t = sc.transform.Find(item);
                if (t)
                {
                    t.gameObject.SetActive(false);
                }
            }

            var editorContainer = Instantiate(editorPrefab);

            //Reconfigure 
            foreach (var canvas in editorContainer.GetComponentsInChildren<Canvas>())
            {
                canvas.enabled = false;
            }

            editor = editorContainer.GetComponentInChildren<MapEditLevelLoader>();
            if (editor)
            {
                OnMapLoad.AddListener(editor.DuplicateMapAndLoadLevel);
                var enableLoader = editor.GetComponent<BtnGamePrepareDeploy>();
                // enableLoader is used without a null check, so the editor object needs a
                // BtnGamePrepareDeploy.
                OnMapLoad.AddListener(enableLoader.OnDeploy);

                editor.Load = true;
            }

            var crossSceneEnvVars = editorContainer.GetComponentInChildren<CrossSceneEnvironmentVariables>();
            if (crossSceneEnvVars)
            {
                crossSceneEnvVars.MapEditSaveData = mapData;
                crossSceneEnvVars.SandboxDefinedTroopList = troopData;
            }
        }

        /// <summary>
        /// Returns the validator on the init controller's load button, or null when either one is
        /// missing.
        /// </summary>
        SelectableValidator FindLoadMapButton()
        {
            SelectableValidator v = null;
            var initCtrl = FindObjectOfType<UI_SandBoxInitController>();
            if (initCtrl && initCtrl.BtnLoadData)
            {
                v = initCtrl.BtnLoadData.GetComponent<SelectableValidator>();
            }

            return v;
        }

        /// <summary>
        /// Returns early while loadButon is unset; otherwise the button is enabled once Data
        /// exists.
        /// </summary>
        private void TryEnableLoadButton()
        {
            if (!loadButon)
            {
                return;
            }

            loadButon.interactable = Data != null;
        }

        /// <summary>
        /// One card is made per frame, so a long list doesn't stall a single frame.
        /// The room is joined once every card is made: a card's preview is a local troop, made before
        /// the game turns multiplayer.
        /// </summary>
        IEnumerator CoCreateControls(IList<TroopDataConfig> configs, MobileNetworkMgr mgr)
        {
            // The width is worked out from all configs, including those CreateControl skips.
            var width = CalculateControlWidth(configs.Count);
            for (var i = 0; i < configs.Count; i++)
            {
                CreateControl(configs[i], width);
                yield return null;
            }

            TryEnableLoadButton();

            if (mgr)
            {
                StartCoroutine(mgr.CoJoinRandomRoom());
            }
        }

        /// <summary>
        /// Pairs with the registrations at the end of Start.
        /// </summary>
        private void OnDestroy()
        {
            MessageCenter.shared.UnRegister("WM.GAME.END", OnEventGameEnd);
            MessageCenter.shared.UnRegister("WM_MAP_EDITOR_RELOAD", OnEventMapLoad);
        }

        void OnEventMapLoad(object w, object l)
        {
            OnMapLoad.Invoke();

            if (PhotonNetwork.IsMasterClient)
            {
                StartCoroutine(CoSpawnFlagman());
            }
        }

        private void OnEventGameEnd(object w, object l)
        {
            // Disabling triggers each card's OnDisable, which makes it non-draggable.
            var ctrls = GetComponentsInChildren<TroopDispatchUI>();
            foreach (var ctrl in ctrls)
            {
                ctrl.enabled = false;
            }

            OnGameEnd.Invoke();
        }

        /// <summary>
        /// Shares the panel width among count cards after spacing on both sides and between them,
        /// capped at 100. Width 500, spacing 10, 4 cards: (500 - 50) / 4 = 112.5, floored to 112,
        /// capped to 100; 8 cards give (500 - 90) / 8 = 51.25, so 51.
        /// </summary>
        int CalculateControlWidth(int count)
        {
            var trans = GetComponent<RectTransform>();
            var layer = GetComponent<HorizontalLayoutGroup>();
            var spacing = (count + 1) * layer.spacing;
            return Mathf.Min(Mathf.FloorToInt((trans.rect.width - spacing) / count), 100);
        }

        void CreateControl(TroopDataConfig troop, int width)
        {
            // Configs with no cost get no card; CoSpawnFlagman spawns the zero-cost one as the
            // flagman.
            if (troop.ResCost <= 0)
            {
                return;
            }

            var control = Instantiate(prefab, transform);

            var spawnControl = control.GetComponent<TroopDispatchUI>();
            if (spawnControl)
            {
                spawnControl.Setup(this, troop);
            }

            //Resize
            var size = control.sizeDelta;
            // Cards are square.
            size.x = width;
            size.y = width;
            control.sizeDelta = size;
        }

        /// <summary>
        /// Raycasts from the main camera through pos against rayMask and raises the hit by offsetY.
        /// If the army accepts the spawn, a countdown marker goes at the snapped position and runs
        /// the spawn's callback when its time is up. A miss or a refused spawn returns false and
        /// creates no marker.
        /// </summary>
        public bool TrySpawn(TroopDataConfig data, Vector2 pos)
        {
            var spawned = false;
            var layerMask = rayMask;
            if (Physics.Raycast(Camera.main.ScreenPointToRay(pos), out var hit, float.MaxValue, layerMask))
            {
                var worldPos = hit.point + Vector3.up * offsetY;

                spawned = TroopMgr.shared.Army.SpawnTroop(data, worldPos, out var callback);

                if (spawned)
                {
                    var timeUp = Instantiate(delayPrefab, worldCanvas);
                    timeUp.transform.position = GameUtility.NormalizePositionV3(worldPos);
                    // Subscribing right after Instantiate is in time, because the marker's Start
                    // coroutine begins only later.
                    timeUp.OnTimeUp += callback;
                }
            }

            return spawned;
        }

        /// <summary>
        /// On a hit against rayMask it gives that point and true; on a miss, Vector3.zero and
        /// false. The shared one-slot buffer keeps only one hit.
        /// </summary>
        public bool ScreenPointToWorld(Vector2 pos, out Vector3 position)
        {
            var layerMask = rayMask;
            var count = Physics.RaycastNonAlloc(Camera.main.ScreenPointToRay(pos), raycastHits, float.MaxValue, layerMask);
            if (count > 0)
            {
                position = raycastHits[0].point;
                return true;
            }

            position = Vector3.zero;
            return false;
        }

        /// <summary>
        /// Waits one frame so the tiles spawned by the map load exist, then spawns the first
        /// zero-cost config at the flagman path's next waypoint. Unlike TrySpawn, the callback runs
        /// at once with no countdown marker, and any exception from it is logged rather than
        /// thrown. The camera is then told to focus on the spawn point.
        /// </summary>
        IEnumerator CoSpawnFlagman()
        {
            yield return null;//Wait Mapload spawning tiles

            var flagman = FindObjectOfType<FlagmanPath>();
            if (!flagman)
            {
                yield break;
            }

            var spawnPoint = flagman.NextWaypoint();
            if (spawnPoint.HasValue)
            {
                // A deferred LINQ query, so Any and First each re-enumerate Data.
                var flagmanData = Data.Where(m => m.ResCost == 0);
                if (!flagmanData.Any())
                {
                    yield break;
                }

                TroopMgr.shared.Army.SpawnTroop(flagmanData.First(), spawnPoint.Value, out var callback);

                try
                {
                    callback();
                }
                catch (System.Exception e)
                {
                    Debug.LogError("Flagman callback exception!\n" + e.StackTrace);
                }

                MessageCenter.shared.SendMessage("WM.CAMERA.FOCUS.GAMESTART", spawnPoint.Value, null);
            }

            // Reached whenever a path exists, even with no waypoint, but not when no zero-cost
            // config is found.
            Army.FlagmanPath = flagman;
        }
    }
}
