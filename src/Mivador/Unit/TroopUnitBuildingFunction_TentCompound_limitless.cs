/*
 * A tent compound that never runs out of room: when no inner tent it has spawned is free, it
 * instantiates another copy of an inner-tent template, gives it this group and hands it out. It
 * also keeps one countdown widget per troop under a display root, which Start moves onto the world
 * canvas. A positive duration creates or refreshes a troop's widget, and any other value removes
 * it. Update advances each widget's fill every frame.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Photon.Pun;

namespace Mivador.Unit
{
    public class TroopUnitBuildingFunction_TentCompound_limitless : MonoBehaviour, IBuildingFunction
    {
        [field: SerializeField]
        public int GroupID { get; set; }
        public Troop Owner { get; set; }
        public TroopUnitBuilding Building { get; set; }
        [SerializeField] private Bounds BuildingBounds;
        [Header("用于显示倒计时根对象")]
        [SerializeField] private GameObject TimerDisplayRoot;
        [Header("用于显示倒计时的预制体")]
        [SerializeField] private GameObject PrefabTimer;

        public GameObject PrefabInternalTent;

        private void OnDrawGizmos()
        {
            Gizmos.color = Color.red;
            Gizmos.DrawWireCube(transform.position + BuildingBounds.center, BuildingBounds.size);
        }

        protected void Awake()
        {
            this.Building = GetComponent<TroopUnitBuilding>();
            Singleton<TroopUnitBuildingFunctionMgr>.shared.Register(this);
        }

        protected void Start()
        {
            // The root is moved under the world canvas so the timers render in world UI; because
            // it leaves this object's hierarchy, OnDestroy must destroy it explicitly.
            TimerDisplayRoot.transform.SetParent(CurrentBaseT<WorldCanvasCurrent>.current.transform);
            TimerDisplayRoot.SetActive(true);
            TimerDisplayRoot.transform.localScale = Vector3.one;
        }

        protected void OnDestroy()
        {
            Singleton<TroopUnitBuildingFunctionMgr>.shared.UnRegister(this);
            // Destroying is skipped during a scene unload, when the canvas and its children go
            // away with the scene anyway.
            if (gameObject.scene.isLoaded && null != TimerDisplayRoot)
            {
                Destroy(TimerDisplayRoot);
            }
        }

        public bool IsOverlap(Vector3Int pos)
        {
            Vector3 current_pos = GameUtility.GridIndex2PositionV3(pos);
            current_pos = transform.InverseTransformPoint(current_pos);
            return BuildingBounds.Contains(current_pos);
        }

        /// <summary>
        /// Starts empty and grows only through IsAvailable, one spawned inner tent at a time.
        /// </summary>
        private List<IBuildingFunction> ChildBuildings = new List<IBuildingFunction>();
        /// <summary>
        /// Returns true only when an inner tent it has already spawned is free. Otherwise it spawns
        /// a new one, outputs it and returns false, so a false result still carries a usable
        /// building. Example: with two spawned tents both occupied, the next call creates a third
        /// and outputs it.
        /// </summary>
        public bool IsAvailable(out IBuildingFunction building)
        {
            building = this;
            foreach (var item in ChildBuildings)
            {
                if (item.IsAvailable(out building))
                {
                    return true;
                }
            }
            // The copy is placed under the template's own parent and activated explicitly.
            GameObject IL = Instantiate(PrefabInternalTent, PrefabInternalTent.transform.parent);
            IL.SetActive(true);
            var func = IL.GetComponentInChildren<TroopUnitBuildingFunction_Tent_Limitless>();
            ChildBuildings.Add(func);
            building = func;
            var tent = IL.GetComponentInChildren<TroopUnitBuildingTent_Limitless>();
            if (null != tent)
            {
                // The new tent takes the compound's GroupID so it belongs to the same side.
                tent.GroupID = GroupID;
            }
            return false;
        }

        Transform IBuildingFunction.transform => transform;

        public bool CanInteract(Troop t)
        {
            if (null == t)
            {
                return false;
            }
            if (null != t.EscortTarget || null != t.Operator)
            {
                return false;
            }
            if (t.CaptainUnit.TroopUnitMovementType == TroopUnit.TroopUnitMovementTypeEnum.FOOTMAN ||
                t.CaptainUnit.TroopUnitMovementType == TroopUnit.TroopUnitMovementTypeEnum.CAVALRY ||
                t.CaptainUnit.TroopUnitMovementType == TroopUnit.TroopUnitMovementTypeEnum.GIANT)
            {
                t.ContainsProperty("CAN.NOT.ENTER.BUILDING");
                return true;
            }
            return true;
        }

        /// <summary>
        /// Per-troop countdown state: elapsed seconds, total seconds and the widget that shows
        /// them.
        /// </summary>
        public class TimerDisplayData
        {
            public float Time;
            public float Duration;
            public global::Mivador.UI.TimerDisplay Com;
        }
        /// <summary>
        /// m_dict is keyed by the troop's instance ID; m_list holds widgets in show order, and a
        /// re-shown widget moves to the end.
        /// </summary>
        private Dictionary<int, TimerDisplayData> m_dict = new Dictionary<int, TimerDisplayData>();
        private List<GameObject> m_list = new List<GameObject>();

        /// <summary>
        /// Percent is elapsed over duration; for a duration of 10, after 2.5 s it reads 0.25. It is
        /// not clamped, so it keeps rising past 1. Entries with a duration of zero or less are
        /// skipped.
        /// </summary>
        private void Update()
        {
            foreach (var item in m_dict.Values)
            {
                if (item == null || null == item.Com || item.Duration <= 0)
                {
                    continue;
                }
                item.Time += Time.deltaTime;
                item.Com.Percent = item.Time / item.Duration;
            }
        }

        #region Network Methods
        /// <summary>
        /// Applies only on this client: a positive duration shows or refreshes the troop's widget,
        /// and zero or less removes it.
        /// </summary>
        public void PunShowTimer(Troop t, float duration)
        {
            if (duration > 0)
            {
                Internal_ShowTimer(t, duration);
            }
            else
            {
                Internal_HideTimer(t);
            }
        }

        /// <summary>
        /// Resolves the troop from its Photon view ID; an ID that resolves to no troop is ignored.
        /// </summary>
        [PunRPC]
        public void Internal_PunRPCShowTimer(int troopViewID, float duration)
        {
            var t = Singleton<SWSNetworkManager>.shared.ComponentByViewID<Troop>(troopViewID);
            if (null == t)
            {
                return;
            }
            if (duration > 0)
            {
                Internal_ShowTimer(t, duration);
            }
            else
            {
                Internal_HideTimer(t);
            }
        }
        #endregion

        /// <summary>
        /// When the troop already has a widget, the stored Time and Duration are kept, so the
        /// countdown continues instead of restarting and the new duration is not applied.
        /// </summary>
        protected void Internal_ShowTimer(Troop t, float duration)
        {
            int id = t.GetInstanceID();
            GameObject go = null;
            if (m_dict.TryGetValue(id, out var data))
            {
                go = data.Com.gameObject;
            }
            else
            {
                go = Instantiate(PrefabTimer);
                data = new TimerDisplayData
                {
                    Time = 0,
                    Duration = duration,
                    Com = go.GetComponent<global::Mivador.UI.TimerDisplay>(),
                };
            }
            m_dict[id] = data;
            // Removing before adding moves an existing widget to the end of the order instead of
            // listing it twice.
            m_list.Remove(go);
            m_list.Add(go);
            global::Mivador.UI.TimerDisplay timerDisplay = go.GetComponent<global::Mivador.UI.TimerDisplay>();
            timerDisplay.tentTroopCountDisplay = true;
            timerDisplay.MaxRemainingUnitCount = 1000;
            timerDisplay.CurRemainingUnitCount = 1000;
            go.transform.SetParent(TimerDisplayRoot.transform);
            // The widget is reset to the root's origin at 1.5 scale; the layout rebuild below
            // places it among its siblings.
            go.transform.localScale = Vector3.one * 1.5f;
            go.transform.localPosition = Vector3.zero;
            go.transform.localEulerAngles = Vector3.zero;
            if (t && t.Data)
            {
                timerDisplay.UpdateAvatar(t.Data.CustomizedPortrait?.TAvatar);
            }
            // The original unit count comes from this compound's Owner, not from t, and stays
            // unset when there is no owner.
            if (Owner && Owner.Data)
            {
                timerDisplay.tuCountOrg = Owner.Data.InitUnitCount;
            }
            go.SetActive(true);
            // Forcing the rebuild makes the layout reposition the widgets at once rather than on a
            // later layout pass.
            RebuildLayout();
        }

        /// <summary>
        /// Does nothing for a troop without a widget. Otherwise the entry is removed even if its
        /// widget is already gone, and the layout is rebuilt.
        /// </summary>
        protected void Internal_HideTimer(Troop t)
        {
            int id = t.GetInstanceID();
            GameObject go = null;
            if (m_dict.TryGetValue(id, out var data))
            {
                m_dict.Remove(id);
                if (null != data && null != data.Com && null != data.Com.gameObject)
                {
                    go = data.Com.gameObject;
                    m_list.Remove(go);
                    Destroy(go);
                }
                RebuildLayout();
            }
        }

        protected void RebuildLayout()
        {
            // TimerDisplayRoot must carry a RectTransform for this rebuild.
            UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(TimerDisplayRoot.GetComponent<RectTransform>());
        }
    }
}
