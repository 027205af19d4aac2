/*
 * Registers two lists of MapGridInfoData with MapGridMgr as extra grid info, the first as walkable
 * and the second as not walkable, using each entry's Info object. Awake marks every listed entry
 * ControlByOthers, and Start registers them at this object's position. OnEnable and OnDisable
 * toggle Active on the walkable entries only, and OnDestroy removes the entries while the scene is
 * loaded. Null entries are skipped throughout. The file also declares a per-cell holder of
 * walkable and not-walkable info sets, and the names of the navmesh update messages.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador.Unit;


namespace Mivador
{
    public class MultiMapGridInfoDataV2 : MonoBehaviour
    {
        /// <summary>
        /// Set on the first RemoveGridInfo call and never cleared, so removal happens at most once
        /// per component.
        /// </summary>
        bool m_bGridInfoRemoved;
        [MivadorRename("可行走 MapGridInfoData")]
        public List<MapGridInfoData> ListDataAdditional = new List<MapGridInfoData>();
        [MivadorRename("不可行走 MapGridInfoData")]
        public List<MapGridInfoData> ListDataNotWalkable = new List<MapGridInfoData>();

        /// <summary>
        /// Takes the base world position from the caller, and Start passes this object's position.
        /// Each call hands the entries to MapGridMgr again.
        /// </summary>
        public void UpdateGridInfo(Vector3 posWorld)
        {
            //solve navemsh's polygon data (walkable or not)
            if (ListDataAdditional.Count > 0)
            {
                foreach (var item in ListDataAdditional)
                {
                    if (null == item) continue; // manually remove something may cause null reference instead of destory
                    // Adds the local offset without applying any rotation or scale: a position of
                    // (10, 0, 5) and a local offset of (1, 2, 0) give (11, 2, 5).
                    var pos = posWorld + item.transform.localPosition;
                    Vector2Int index = GameUtility.Position2GridIndex(pos);
                    MapGridInfoBase mgi = item.Info;
                    // Walkable entries are forced active here, while not-walkable entries keep
                    // their Active flag.
                    mgi.Active = true;
                    mgi.Height = pos.y;
                    // The last argument marks the list: true here, and false for the not-walkable
                    // list.
                    MapGridMgr.shared.AddAdditionalGridInfoV2(index, mgi, true);
                }
            }
            //solve mapgridinfo
            if (ListDataNotWalkable.Count > 0)
            {
                foreach (var item in ListDataNotWalkable)
                {
                    if (null == item) continue; // manually remove something may cause null reference instead of destory
                    var pos = posWorld + item.transform.localPosition;
                    Vector2Int index = GameUtility.Position2GridIndex(pos);
                    MapGridInfoBase mgi = item.Info;
                    mgi.Height = pos.y;
                    MapGridMgr.shared.AddAdditionalGridInfoV2(index, mgi, false);
                }
            }
        }

        /// <summary>
        /// Walks both lists with the same removal call; which list an info came from is not passed.
        /// </summary>
        public void RemoveGridInfo()
        {
            if (m_bGridInfoRemoved) return;
            m_bGridInfoRemoved = true;

            //remove navemsh's polygon data (walkable or not)
            if (ListDataAdditional.Count > 0)
            {
                foreach (var item in ListDataAdditional)
                {
                    if (null == item) continue;// manually remove something may cause null reference instead of destory
                    // The cell comes from the entry's current world position, not from a passed
                    // position plus local offset as when adding.
                    Vector2Int index = GameUtility.Position2GridIndex(item.transform.position);
                    MapGridInfoBase mgi = item.Info;
                    MapGridMgr.shared.RemoveAdditionalGridInfoV2(index, mgi);
                }
            }

            //remove mapgridinfo
            if (ListDataNotWalkable.Count > 0)
            {
                foreach (var item in ListDataNotWalkable)
                {
                    if (null == item) continue;// manually remove something may cause null reference instead of destory
                    Vector2Int index = GameUtility.Position2GridIndex(item.transform.position);
                    MapGridInfoBase mgi = item.Info;
                    MapGridMgr.shared.RemoveAdditionalGridInfoV2(index, mgi);
                }
            }
        }

        private void Awake()
        {
            if (ListDataAdditional.Count > 0)
            {
                foreach (var item in ListDataAdditional)
                {
                    if (null != item)
                        item.ControlByOthers = true;
                }
            }
            if (ListDataNotWalkable.Count > 0)
            {
                foreach (var item in ListDataNotWalkable)
                {
                    if (null != item)
                        item.ControlByOthers = true;
                }
            }
        }

        private void Start()
        {
            UpdateGridInfo(transform.position);
        }

        void OnEnable()
        {
            foreach (var item in ListDataAdditional)
                if (null != item)
                    item.Info.Active = true;
        }

        void OnDisable()
        {
            foreach (var item in ListDataAdditional)
                if (null != item)
                    item.Info.Active = false;
        }

        void OnDestroy()
        {
            if (this.gameObject.scene.isLoaded)
                RemoveGridInfo();
        }
    }

    /// <summary>
    /// 额外通路数据（楼梯、梯子等）
    /// </summary>
    public class MapGridInfoAdditional
    {
        /// <summary>
        /// The sets hold each info once, split by walkability.
        /// </summary>
        public HashSet<IMapGridInfo> HashSetWalkable = new HashSet<IMapGridInfo>();
        public HashSet<IMapGridInfo> HashSetNotWalkable = new HashSet<IMapGridInfo>();
    }

    /// <summary>
    /// 单人才有的消息
    /// </summary>
    public class NavMeshMessage
    {
        public const string UPDATE_LOCAL_NAVMESH_REQUEST = "WM.UPDATE.LOCALNAVMESH.REQUEST"; // 更新局部寻路网格的消息 
        public const string UPDATE_LOCAL_NAVMESH_COMPLETE = "WM.UPDATE.LOCALNAVMESH.COMPLETE"; // 更新局部寻路网格的消息 
        public const string UPDATE_LOCAL_NAVMESH_FAILED = "WM.UPDATE.LOCALNAVMESH.FAILED"; // 更新局部寻路网格的消息 
    }

}
