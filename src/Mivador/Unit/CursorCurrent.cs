/*
 * Keeps the game's single cursor manager, which switches the mouse cursor according to whichever
 * cursor handler is currently active. The first access to Current creates a hidden GameObject with
 * this component and fills a per-unit-type table of cursor data from a prefab in Resources.
 * Components such as CursorSimpleHelper register themselves when enabled and unregister when
 * disabled, and the most recently registered handler is the active one. While at least one handler
 * is registered, Update asks the active handler to set the cursor each frame. It falls back to the
 * system cursor when the pointer is over UI, when the handler declines, or when no handler is
 * left.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
namespace Mivador.Unit
{
    public class CursorCurrent : MonoBehaviour
    {
        /// <summary>
        /// Maps unit types to their cursor sets. LoadData fills it and clears it first, so a later
        /// entry with the same UnitType replaces an earlier one.
        /// </summary>
        Dictionary<TroopUnit.TroopUnitTypeEnum, TroopUnitCursorData> m_dict = new Dictionary<TroopUnit.TroopUnitTypeEnum, TroopUnitCursorData>();
        static CursorCurrent m_current = null;
        MapEditCursorData m_editor_data;

        /// <summary>
        /// The list keeps registration order so the newest remaining handler can become active
        /// again. The hash set gives a quick duplicate check, so a handler appears in the list at
        /// most once.
        /// </summary>
        readonly List<ICursorHandler> m_list = new List<ICursorHandler>();
        readonly HashSet<ICursorHandler> m_hashset = new HashSet<ICursorHandler>();
        ICursorHandler m_active;

        /// <summary>
        /// AddComponent runs Awake at once, so the new component starts disabled. LoadData runs
        /// after m_current is assigned, so its own reads of Current return this instance instead of
        /// creating another one.
        /// </summary>
        public static CursorCurrent Current
        {
            get
            {
                if (null == m_current)
                {
                    GameObject go = new GameObject();
                    m_current = go.AddComponent<CursorCurrent>();
                    LoadData();
                }
                return m_current;
            }
        }

        /// <summary>
        /// Falls back to the cursor set for unitTypeDefaultIfNotExists (MELEE unless given), and
        /// returns null if neither type was loaded.
        /// </summary>
        public TroopUnitCursorData GetData(TroopUnit.TroopUnitTypeEnum unitType, TroopUnit.TroopUnitTypeEnum unitTypeDefaultIfNotExists = TroopUnit.TroopUnitTypeEnum.MELEE)
        {
            TroopUnitCursorData data;
            if (m_dict.TryGetValue(unitType, out data))
            {
                return data;
            }
            if (m_dict.TryGetValue(unitTypeDefaultIfNotExists, out data))
            {
                return data;
            }

            return null;
        }

        public MapEditCursorData GetEditorData()
        {
            return m_editor_data;
        }

        /// <summary>
        /// The loaded prefab is only read, not instantiated. For that reason each data component is
        /// initialised here by calling Init directly.
        /// </summary>
        static void LoadData()
        {
            GameObject go = Resources.Load<GameObject>("Game/CursorData/CursorDataProvider");
            var dict = Current.m_dict;
            dict.Clear();
            foreach (var item in go.GetComponentsInChildren<TroopUnitCursorData>().EmptyIfNull())
            {
                item.Init();
                dict[item.UnitType] = item;
            }

            // The editor cursor data is optional: when the prefab has none, GetEditorData returns
            // null.
            MapEditCursorData m_editor_data = go.GetComponentInChildren<MapEditCursorData>();
            if (m_editor_data != null)
            {
                m_editor_data.Init();
            }
            Current.m_editor_data = m_editor_data;
        }

        /// <summary>
        /// Starts disabled so Update does not run until EnableCursorHandler registers a handler.
        /// </summary>
        void Awake()
        {
            //显示系统默认鼠标
            enabled = false;
        }

        /// <summary>
        /// Runs when the last handler is removed, as well as when the object is disabled, so the
        /// system cursor comes back.
        /// </summary>
        void OnDisable()
        {
            //显示系统默认鼠标
            GameUtility.ResetToDefaultCursor();
        }

        void Update()
        {
            //如果鼠标在界面上 或者 没有选中任何棋子,
            if (GameUtility.IsPointerOverUIObject() || m_active?.OnSetCursor()!=true)
            {
                //显示系统默认鼠标
                GameUtility.ResetToDefaultCursor();
                return;
            }
           
        }


        /// <summary>
        /// Null is ignored. Re-enabling a handler that is already registered makes it active
        /// without moving it to the end of m_list. A later DisableCursorHandler therefore picks the
        /// newest registration, not the newest activation.
        /// </summary>
        public void EnableCursorHandler(ICursorHandler handler)
        {
            if (handler == null)
            {
                return;
            }
            if (!m_hashset.Contains(handler))
            {
                m_hashset.Add(handler);
                m_list.Add(handler);
            }
            m_active = handler;
            enabled = true;
        }

        /// <summary>
        /// After the removal, the last handler still in the list becomes active. Unregistering one
        /// that is not active still re-picks the last one. With none left, the component disables
        /// itself, and OnDisable then restores the system cursor.
        /// </summary>
        public void DisableCursorHandler(ICursorHandler handler)
        {
            if (m_hashset.Contains(handler))
            {
                m_hashset.Remove(handler);
                m_list.Remove(handler);
            }

            if(m_list.Count>0)
            {
                m_active = m_list.Last();
                enabled = true;
            }
            else
            {
                enabled = false;
                m_active = null;
            }                
        }

    }

    /// <summary>
    /// A handler that registers with CursorCurrent while its GameObject is enabled and sets the
    /// cursor of type CursorType through its Owner troop.
    /// </summary>
    public class CursorSimpleHelper : MonoBehaviour, ICursorHandler
    {
        public CursorDataTypeEnum CursorType;
        [NonSerialized]
        public Troop Owner;

        void Awake()
        {

        }

        void OnEnable()
        {
            CursorCurrent.Current.EnableCursorHandler(this);
        }

        void OnDisable()
        {
            CursorCurrent.Current.DisableCursorHandler(this);
        }

        /// <summary>
        /// Returning false while Owner is unset makes CursorCurrent show the system cursor instead.
        /// </summary>
        public bool OnSetCursor()
        {
            if(Owner!=null)
            {
                Owner.SetCursor(CursorType);
                return true; 
            }
            return false;
        }
    }


}
