/*
 * Keeps per-cell ground data for an unbounded grid keyed by Vector2Int. Each cell holds the top
 * IMapGridInfo of a stack linked through PreviousInfo, plus optional extra walkable and
 * not-walkable infos. SetGridInfo pushes higher infos, RemoveInfo unlinks one info from a stack,
 * and the Clear methods drop or reset cells except those marked ForceOverride. GridInfo and
 * GetHeightBelowPosition pick, from the base info and the extra walkable infos, the one nearest a
 * query height, rejecting heights within 0.5 of a not-walkable entry.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    // 无限格子的单位
    public class MapGridMgr : Singleton<MapGridMgr>
    {
        /// <summary>
        /// Top of each cell's stack; a cell without an entry reads as _defaultInfo.
        /// </summary>
        readonly Dictionary<Vector2Int, IMapGridInfo> m_dictGrids = new Dictionary<Vector2Int, IMapGridInfo>();
        /// <summary>
        /// Backups hold the same info references rather than copies, so later edits to an info's
        /// fields, such as PreviousInfo, also show in the backup.
        /// </summary>
        readonly Dictionary<Vector2Int, IMapGridInfo> m_dictBackupGrids = new Dictionary<Vector2Int, IMapGridInfo>();
        /// <summary>
        /// Extra per-cell infos kept apart from the stack; AddAdditionalGridInfoV2 keeps each info
        /// in at most one of the two sets.
        /// </summary>
        readonly Dictionary<Vector2Int, MapGridInfoAdditional> m_dictAdditional = new Dictionary<Vector2Int, MapGridInfoAdditional>();
        readonly Dictionary<Vector2Int, MapGridInfoAdditional> m_dictBackupAdditional = new Dictionary<Vector2Int, MapGridInfoAdditional>();

        #region interface IMapGridInfo
        /// <summary>
        /// Shared fallback for empty cells; SetGridInfo treats a cell holding it as empty.
        /// </summary>
        IMapGridInfo _defaultInfo = new MapGridInfoBase();
        #endregion interface IMapGridInfo


        // 这里格子坐标的key指的是，以grid.x，grid.z为左下角，width和height均为1的长方形区域。
        public Dictionary<Vector3Int, Vector3Int> DictAlternativePos = new Dictionary<Vector3Int, Vector3Int>();

        private MapGridMgr() { }

        protected override void InitDataAfterInstance()
        {

        }

        /// <summary>
        /// DictAlternativePos is not part of the snapshot.
        /// </summary>
        public void BackupGridInfo()
        {
            m_dictBackupGrids.Clear();
            m_dictBackupAdditional.Clear();
            foreach (var kvp in m_dictGrids)
            {
                m_dictBackupGrids[kvp.Key] = kvp.Value;
            }
            foreach (var kvp in m_dictAdditional)
            {
                m_dictBackupAdditional[kvp.Key] = kvp.Value;
            }
        }

        public void RestoreGridInfo()
        {
            m_dictAdditional.Clear();
            m_dictGrids.Clear();
            foreach (var kvp in m_dictBackupGrids)
            {
                m_dictGrids[kvp.Key] = kvp.Value;
            }
            foreach (var kvp in m_dictBackupAdditional)
            {
                m_dictAdditional[kvp.Key] = kvp.Value;
            }
        }

        public void Clear()
        {
            m_dictAdditional.Clear();
            DictAlternativePos.Clear();
            // The keys are gathered first because removing from a Dictionary while enumerating it
            // throws.
            List<Vector2Int> list = new List<Vector2Int>();
            foreach (var keypair in m_dictGrids)
            {
                // ForceOverride cells survive the full clear, while m_dictAdditional and
                // DictAlternativePos are emptied entirely.
                if (keypair.Value.ForceOverride == false)
                {
                    list.Add(keypair.Key);
                }
            }
            foreach (Vector2Int v in list)
            {
                m_dictGrids.Remove(v);
            }
        }

        public void Clear(int gridX, int gridY)
        {
            Clear(new Vector2Int(gridX, gridY));
        }

        public void Clear(Vector2Int grid)
        {
            // Resets the cell to _defaultInfo instead of removing the key; missing cells and
            // ForceOverride cells are left alone.
            if (m_dictGrids.TryGetValue(grid, out var value) && !value.ForceOverride)
            {
                m_dictGrids[grid] = _defaultInfo;
            }
        }

        // info 在栈结构中移除
        public void RemoveInfo(Vector2Int grid, IMapGridInfo info)
        {
            // Walks down from the top, and above ends as the info directly over the match. With a
            // stack of C over B over A, removing B relinks C to A, removing C makes B the top,
            // removing A relinks B to nothing, and an info not in the stack changes nothing.
            if (m_dictGrids.TryGetValue(grid, out var value))
            {
                IMapGridInfo above = null;
                while (value != null && value != info)
                {
                    above = value;
                    value = value.PreviousInfo;
                }
                if (value != null)
                {
                    // 如果info在栈结构中间或最下层，将上一层与previousinfo连接
                    if (above != null)
                    {
                        above.PreviousInfo = value.PreviousInfo;
                        return;
                    }
                    // 如果info是栈结构最上层，删除info
                    if (value.PreviousInfo == null)
                    {
                        // A lone top entry is reset through Clear(grid), which leaves a
                        // ForceOverride entry in place.
                        Clear(grid);
                        return;
                    }
                    m_dictGrids[grid] = value.PreviousInfo;
                }
            }
        }

        public IMapGridInfo GridInfo(int gridX, int gridZ)
        {
            // The probe height of 10000 makes the nearest-height choice favour the highest
            // candidate; for example, heights 2 and 5 give 5.
            return GridInfo(
                new Vector2Int(gridX, gridZ),
                new Vector3(gridX * GameUtility.GridSize.x, 10000f, gridZ * GameUtility.GridSize.z));
        }

        public IMapGridInfo GridInfo(Vector3 pos)
        {
            return GridInfo(GameUtility.Position2GridIndex(pos), pos);
        }

        /// <summary>
        /// Works like GridInfo(grid, pos), but an extra walkable info counts only when it lies more
        /// than 0.5 below pos.y, and Active and GridInfosWithinSameGrid are ignored. Example: pos.y
        /// 3, base height 0, walkable heights 2.7 and 2.0. 2.7 is only 0.3 below and is rejected;
        /// 2.0 is 1 below and beats the base distance of 3, so 2.0 is returned unless a
        /// not-walkable height lies within 0.5 of it.
        /// </summary>
        public float GetHeightBelowPosition(Vector3 pos)
        {
            var key = GameUtility.Position2GridIndex(pos);
            IMapGridInfo base_info = GetOrCreateBaseGridInfo(key);
            if (m_dictAdditional.TryGetValue(key, out var additional) && additional.HashSetWalkable.Count > 0)
            {
                var ret_info = base_info;
                var py = pos.y;
                // A blocked base starts min at MaxValue, so any qualifying walkable info wins; if
                // none qualifies, the base height is still returned.
                var min = Internal_IsNotDisabled(base_info, additional) ? Mathf.Abs(base_info.Height - py) : float.MaxValue;
                foreach (var item in additional.HashSetWalkable)
                {
                    var itemy = item.Height;
                    var d = Mathf.Abs(itemy - py);
                    if (d < min && pos.y - itemy > 0.5f)
                    {
                        var good = true;
                        foreach (var v in additional.HashSetNotWalkable)
                        {
                            if (Mathf.Abs(itemy - v.Height) <= 0.5f)
                            {
                                good = false;
                                break;
                            }
                        }
                        if (good)
                        {
                            min = d;
                            ret_info = item;
                        }
                    }
                }
                return ret_info.Height;
            }
            return base_info.Height;
        }

        public void RemoveAdditionalGridInfoV2(Vector2Int key, IMapGridInfo info)
        {
            if (info == null)
                return;
            if (!m_dictAdditional.TryGetValue(key, out var value))
                return;
            // The entry stays in the dictionary even when both sets become empty; only set
            // membership changes.
            value.HashSetNotWalkable.Remove(info);
            value.HashSetWalkable.Remove(info);
        }

        public void AddAdditionalGridInfoV2(Vector2Int key, IMapGridInfo info, bool walkable)
        {
            if (info == null)
                return;
            if (!m_dictAdditional.TryGetValue(key, out var adition))
            {
                adition = new MapGridInfoAdditional();
                m_dictAdditional[key] = adition;
            }
            if (walkable)
            {
                // Removing the info from the opposite set first keeps it from counting as both
                // walkable and not walkable.
                adition.HashSetNotWalkable.Remove(info);
                if (!adition.HashSetWalkable.Contains(info))
                {
                    adition.HashSetWalkable.Add(info);
                }
            }
            else
            {
                adition.HashSetWalkable.Remove(info);
                if (!adition.HashSetNotWalkable.Contains(info))
                {
                    adition.HashSetNotWalkable.Add(info);
                }
            }
        }

        /// <summary>
        /// 本方法为了运行时功能开启，不提供保存，退出游戏恢复
        /// </summary>
        public bool OverwriteGridInfo_RuntimeOnly(int gridX, int gridY, IMapGridInfo info)
        {
            if (info == null)
                return false;
            var gridPos = new Vector2Int(gridX, gridY);
            // Writes straight over the cell, with no PreviousInfo link and no height or
            // ForceOverride check.
            m_dictGrids[gridPos] = info;
            return false;
        }

        public bool SetGridInfo(int gridX, int gridY, IMapGridInfo info, bool forceUpdate = false)
        {
            if (info == null)
            {
                return false;
            }
            Vector2Int gridPos = new Vector2Int(gridX, gridY);
            IMapGridInfo baseInfo = GetOrCreateBaseGridInfo(gridPos);

            // Accepts the info when forced, when the cell reads as empty, or when the new info is
            // higher. For example, a top of height 3 rejects height 2 and accepts height 5, which
            // then links to the height-3 info.
            if (forceUpdate || baseInfo == _defaultInfo || baseInfo.Height < info.Height)
            {
                // Without forceUpdate, a ForceOverride top blocks even a higher info.
                if (baseInfo.ForceOverride && !forceUpdate)
                {
                    return false;
                }
                if (m_dictGrids.TryGetValue(gridPos, out var oldInfo))
                {
                    // A cell reset by Clear(grid) holds _defaultInfo, so _defaultInfo becomes the
                    // PreviousInfo of the new top.
                    info.PreviousInfo = oldInfo;
                }
                m_dictGrids[gridPos] = info;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Never adds an entry; an empty cell returns the shared _defaultInfo.
        /// </summary>
        public IMapGridInfo GetOrCreateBaseGridInfo(Vector2Int grid)
        {
            if (m_dictGrids.TryGetValue(grid, out var info) == false)
            {
                return _defaultInfo;
            }
            return info;
        }
        /// <summary>
        /// Returns false when any not-walkable height lies within 0.5 of the info's height; for
        /// example, a base of 4.0 is blocked by a not-walkable 4.3.
        /// </summary>
        bool Internal_IsNotDisabled(IMapGridInfo info, MapGridInfoAdditional additional)
        {
            if (additional != null && additional.HashSetNotWalkable.Count > 0)
            {
                foreach (var item in additional.HashSetNotWalkable)
                {
                    if (Mathf.Abs(info.Height - item.Height) <= 0.5f)
                        return false;
                }
            }
            return true;
        }
        public IMapGridInfo GridInfo(Vector2Int grid, Vector3 pos)
        {
            IMapGridInfo info = GetOrCreateBaseGridInfo(grid);
            var ret_info = info;

            // Inactive walkable infos are skipped. A blocked base counts as MaxValue away, yet it
            // is still returned when no walkable info qualifies.
            if (m_dictAdditional.TryGetValue(grid, out var additional) && additional.HashSetWalkable.Count > 0)
            {
                var py = pos.y;
                var min = Internal_IsNotDisabled(info, additional) ? Mathf.Abs(info.Height - py) : float.MaxValue;
                foreach (var item in additional.HashSetWalkable)
                {
                    if (item.Active == false)
                        continue;
                    var itemy = item.Height;
                    var d = Mathf.Abs(itemy - py);
                    if (d < min)
                    {
                        var good = true;
                        foreach (var v in additional.HashSetNotWalkable)
                        {
                            if (Mathf.Abs(itemy - v.Height) <= 0.5f)
                            {
                                good = false;
                                break;
                            }
                        }
                        if (good)
                        {
                            min = d;
                            ret_info = item;
                        }
                    }
                }
                return ret_info;
            }
            else if (info.GridInfosWithinSameGrid != null)
            {
                // 对于有GridInfosWithinSameGrid，说明此区域内存在多个height，且GridInfosWithinSameGrid已经退化为二维数组
                float min = float.PositiveInfinity;
                // Used only when the cell has no extra walkable infos. It picks the entry nearest
                // pos.y, and because the test is strict, a tie keeps the earlier entry.
                float posY = pos.y;
                foreach (IMapGridInfo v in info.GridInfosWithinSameGrid)
                {
                    if (Mathf.Abs(v.Height - posY) < min)
                    {
                        info = v;
                        min = Mathf.Abs(v.Height - posY);
                    }
                }
            }
            return info;
        }

        /// <summary>
        /// Height of the cell's highest candidate, through the 10000 probe in GridInfo(int, int).
        /// </summary>
        public float GridHeight(int gridX, int gridY)
        {
            return GridInfo(gridX, gridY).Height;
        }

        public float GridHeight(Vector2Int grid)
        {
            return GridHeight(grid.x, grid.y);
        }

        /// <summary>
        /// Uses the real pos.y, so the chosen height is the candidate nearest that position.
        /// </summary>
        public float GridHeight(Vector3 pos)
        {
            return this.GridInfo(pos).Height;
        }
    }

}
