using Mivador.Unit;
using UnityEngine;
using System.Collections.Generic;
using LORVIRA;

namespace Mivador.UI {
	/// <summary>
	/// Show the Troop Tag(marker), which shows the troops position 
	/// </summary>
    public class UI_TroopMarkerController : MonoBehaviour {
        /// <summary>
        /// The one for screenpos checking
        /// </summary>
        Camera _MainCam;
        /// <summary>
        /// Prefab  for the markers(tags)
        /// </summary>
        public GameObject GOMarkerItem;

        /// <summary>
        /// The Canvas for holding the tags(markers)
        /// </summary>
        public RectTransform GOCanvas;
        /// <summary>
        /// The marker items created so far
        /// </summary>
        public List<UI_TroopMarkerItem> ListItems;

        /// <summary>
        /// All the troops, Temp
        /// </summary>
        List<Troop> _ListCache;

        void Awake() {
            _ListCache = new List<Troop>();
        }
        void Start() {
            // The camera is resolved once at start, not on every frame.
            _MainCam = CurrentBaseT<CameraController>.current ? CurrentBaseT<CameraController>.current.Cam : Camera.main;

            if(null == GOCanvas) {
                GOCanvas = gameObject.GetComponent<RectTransform>();
            }
        }

        /// <summary>
        /// Every frame, it creates markers for troops that have none yet and are outside the
        /// player's team.
        /// </summary>
        void Update() {
            _ListCache.Clear();
            _ListCache.AddRange(Singleton<Mivador.Unit.TroopMgr>.shared.AllTroops);

            // 接下来去除已经拥有标记的单位
            HashSet<int> GroupIDSet = TroopTeamMgr.GetAllGroupsInTeam(TroopTeamMgr.GetTeamByGroupID((int)EnumDefine.Faction.Player));
            // Drops the troops that already have a marker. Null items remove nothing.
            foreach(var item in ListItems) 
            {
                _ListCache.Remove(item?.MarkingTroop);
            }

            // 接下来去除玩家阵营的单位
            foreach (var troop in _ListCache)
            {
                if (GroupIDSet.Contains(troop.GroupID))
                {
                    continue;
                }

                // Each new marker is parented to the canvas and reset to unit scale before Init
                // binds it to its troop.
                var go = Instantiate(GOMarkerItem);
                go.transform.SetParent(GOCanvas.transform);
                go.SetActive(true);
                var item = go.GetComponent<UI_TroopMarkerItem>();
                item._Controller = this;
                (go.GetComponent<RectTransform>()).localScale = Vector3.one;
                ListItems.Add(item);
                item.Init(troop);
            }
        }

    }
}
