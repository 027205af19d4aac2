/*
 * Indexes every live unit into a flat grid so that units near a point can be found without
 * scanning all of them. StartService runs a coroutine that rebuilds the index each frame:
 * UpdateUnitPosData bumps a generation counter and files special heroes, buildings and every
 * troop's units into grid buckets. Any bucket whose generation differs is treated as empty and is
 * cleared on its next write. NearestUnits walks square rings of cells outward from a center,
 * filters each bucket through CollectUnitsFromGrid by team, unit type and range, and may then sort
 * the result by distance. Work lists are reused between calls, and Clear resets the index and the
 * registered sets.
 */
using System;
using Steamworks;
using System.Collections;
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador.Unit
{
    [IncludeInSettings(true)]
    public class TroopUnitMgr : Singleton<TroopUnitMgr>
    {
        #region internal class

        public enum DetectTypeEnum
        {
            // 其它挨着的兵，也要拉出来
            Sphere,     // 拉出来的数量远远小于，最近的*个部队
            Cylinder    // 一定可以拉出来更多的兵
        }

        /// <summary>
        /// NONE keeps ring order and FULL sorts the whole result. PART sorts only the units from
        /// the first ring that found any and appends the rest unsorted. Both sorts are skipped
        /// above 25 results.
        /// </summary>
        public enum SortTypeEnum
        {
            NONE,
            PART,
            FULL
        }

        /// <summary>
        /// One grid cell's bucket; Units is valid only while Generation equals the manager's
        /// current generation.
        /// </summary>
        private class InternalTroopUnitPosData
        {
            public int Count;
            public List<TroopUnit> Units = new List<TroopUnit>();
            public ulong Generation;
        }

        #endregion

        #region TroopUnitMgr

        /// <summary>
        /// Grid coordinates are shifted by this value into a 200-wide row-major array, so queries
        /// accept cells from -99 to 99 on each axis.
        /// </summary>
        public const int _offset = 100; //最大支持地图100格 * 100 格
        private Coroutine _lastCoroutine;
        /// <summary>
        /// Incremented once per rebuild; a fresh bucket starts at 0.
        /// </summary>
        private ulong m_PosDataGeneration;

        private TroopUnitMgr()
        { }

        public HashSet<TroopUnitBuilding> Buildings => _hashBuildingUnits;
        /// <summary>
        /// Heroes indexed individually on each rebuild and skipped while dead.
        /// </summary>
        public HashSet<TroopUnit> HashSpecialHero = new HashSet<TroopUnit>();
        public HashSet<Transform> HashMiscObject = new HashSet<Transform>();

        private readonly HashSet<TroopUnit> _hashUnits = new HashSet<TroopUnit>();
        private readonly HashSet<TroopUnitBuilding> _hashBuildingUnits = new HashSet<TroopUnitBuilding>();
        private readonly List<InternalTroopUnitPosData> _listTroopUnitsPosData = new List<InternalTroopUnitPosData>();
        /// <summary>
        /// Scratch list for NearestUnits; results are copied out before returning, so callers may
        /// keep them.
        /// </summary>
        private readonly List<TroopUnit> _internalWorkArray = new List<TroopUnit>(512);
        /// <summary>
        /// Returned directly by NearstGrids, so its contents last only until the next call.
        /// </summary>
        private readonly List<Vector2Int> _nearestGrids = new List<Vector2Int>(512);

        protected override void InitDataAfterInstance()
        {
        }

        public void StartService()
        {
            // Stopping the previous loop keeps a single rebuild coroutine running when the service
            // is started again.
            if (null != _lastCoroutine)
            {
                CoroutineUtil.shared.StopCoroutine(_lastCoroutine);
            }
            _lastCoroutine = CoroutineUtil.shared.StartCoroutine(CoUpdateUnitPosData(), EnumLifeTime.LIFETIME_SCENE);
        }

        private IEnumerator CoUpdateUnitPosData()
        {
            while(true)
            {
                UpdateUnitPosData();
                yield return null;
            }
        }

        /// <summary>
        /// Grows the bucket list up to index, filling each new slot with a fresh bucket; negative
        /// indices from Pos2GridIndex are dropped. The first add to a bucket in a new generation
        /// empties it, so last frame's units never mix with this frame's.
        /// </summary>
        private void AddUnitPosData(int index, TroopUnit tu)
        {
            if (index < 0)
                return;
            
            // Make Sure Enough Space
            while (_listTroopUnitsPosData.Count <= index)
            {
                _listTroopUnitsPosData.Add(new InternalTroopUnitPosData());
            }

            var data = _listTroopUnitsPosData[index];
            if (data.Generation != m_PosDataGeneration)
            {
                data.Generation = m_PosDataGeneration;
                data.Units.Clear();
            }

            data.Units.Add(tu);
        }

        /// <summary>
        /// Example: cell (3, -2) shifts to (103, 98) and maps to 98 * 200 + 103 = 19703; a cell
        /// left of or below -100 gives -1.
        /// </summary>
        private int Pos2GridIndex(Vector3 pos)
        {

            var offset = _offset;
            var vec2I = GameUtility.Position2GridIndex(pos);
            vec2I.x += offset;
            vec2I.y += offset;

            if (vec2I.x < 0 || vec2I.y < 0)
            {
                return -1;
            }

            return vec2I.y * (offset * 2) + vec2I.x;
        }

        public void Clear()
        {
            // Resetting both the generation and every bucket to 0 keeps them matching, with every
            // bucket empty.
            m_PosDataGeneration = 0;
            foreach (var vData in _listTroopUnitsPosData)
            {
                vData.Units.Clear();
                vData.Generation = 0;
            }
            HashMiscObject.Clear();
            _hashUnits.Clear();
            _hashBuildingUnits.Clear();
            HashSpecialHero.Clear();
        }

        private void UpdateUnitPosData()
        {
            // Bumping first makes every bucket from the previous frame stale before refilling.
            m_PosDataGeneration++;
            foreach (var t in HashSpecialHero)
            {
                if (null == t)
                    continue;

                if (!t.IsUnitAlive)
                    continue;

                AddUnitPosData(Pos2GridIndex(t.transform.position), t);
            }

            // Buildings are indexed without a liveness check; CollectUnitsFromGrid filters dead
            // units at query time.
            foreach (var t in _hashBuildingUnits)
            {
                AddUnitPosData(Pos2GridIndex(t.transform.position), t);
            }

            var troopList = TroopMgr.shared.AllTroops;
            // Returning here still leaves heroes and buildings in this frame's buckets.
            if (troopList.Count == 0)
                return;

            foreach (var t in troopList)
            {
                foreach (var u in t.Units)
                {
                    if (null == u)
                        continue;

                    AddUnitPosData(Pos2GridIndex(u.transform.position), u);
                }

                foreach (var u in t.UnitsSpawn)
                { 
	                AddUnitPosData(Pos2GridIndex(u.transform.position), u);
                }
            }
        }

        public void AddBuilding(TroopUnitBuilding tb)
        {
            if (tb == null)
                return;

            _hashBuildingUnits.Add(tb);
        }

        public void RemoveBuilding(TroopUnitBuilding tb)
        {
            if (tb == null)
                return;

            _hashBuildingUnits.Remove(tb);
        }

        // 狼骑兵，是一个视敌单位，会一直把附近的敌方搜刮到；故需把自己车上的骑兵给删除
        public void RemoveUnitsInCarrierFromList(List<TroopUnit> units)
        {
            if (null == units || units.Count == 0)
                return;

            // The set is scratch here. Units of a disabled troop are replaced by that troop's
            // carrier, or dropped when it has none, and duplicates collapse, so five riders on one
            // carrier become one entry. The list is refilled in set order, not the original order,
            // and each element must be non-null.
            _hashUnits.Clear();

            foreach (var unit in units)
            {
                if (null != unit.ParentTroop && !unit.ParentTroop.TroopEnabled)
                {
                    if (null != unit.ParentTroop.CarrierPlatform)
                        _hashUnits.Add(unit.ParentTroop.CarrierPlatform);
                }
                else
                    _hashUnits.Add(unit);
            }

            units.Clear();
            units.AddRange(_hashUnits);
            _hashUnits.Clear();
        }

        /// <summary>
        /// Tests one cell (x, y) against pos. x and y are raw grid coordinates, so cells outside
        /// -99..99, beyond the bucket list or stale this frame add nothing.
        /// </summary>
        private void CollectUnitsFromGrid(Vector3 pos, int x, int y, List<TroopUnit> list, TroopUnit tu, int groupID, Vector2 distanceRange, Vector2 heights, DetectTypeEnum detectType, bool includeAllies, TroopUnit.TroopUnitTypeEnum unitType)
        {
            var groupId = tu == null ? groupID : tu.GroupID;
            // When a team is found for the group, every group in that team counts as allied;
            // otherwise only the same group does. With tu null, the groupID argument decides.
            var group2g = TroopTeamMgr.GetAllGroupsInTeam(TroopTeamMgr.GetTeamByGroupID(groupId));

            // Squared bounds avoid square roots: range (2, 5) accepts squared distances from 4 to
            // 25.
            var sqrMaxRange = distanceRange.y * distanceRange.y;
            var sqrMinRange = distanceRange.x * distanceRange.x;

            // -100会越界，原因是存在负的地图
            if (x <= -_offset || x >= _offset)
                return;

            if (y <= -_offset || y >= _offset)
                return;

            x += _offset;
            y += _offset;

            var i = y * (_offset * 2) + x;
            if (i >= _listTroopUnitsPosData.Count)
                return;

            if (m_PosDataGeneration != _listTroopUnitsPosData[i].Generation)
                return;

            foreach (var u in _listTroopUnitsPosData[i].Units)
            {
                if (u == tu)
                    continue;

                if (null == u)
                    continue;

                if (!u.CanBeDetected)
                    continue;

                if (!u.IsUnitAlive)
                    continue;

                if (null != u.ParentTroop &&
                    !u.ParentTroop.IsInit)
                {
                    continue;
                }

                if (null != group2g)
                {
                    if (!includeAllies && group2g.Contains(u.GroupID))
                    {
                        continue;
                    }
                }
                else if (!includeAllies && u.GroupID == groupId)
                {
                    continue;
                }


                // unitType is a bit mask; a unit passes if any of its type bits are requested.
                if ((u.TroopUnitType & unitType) == 0)
                    continue;

                if (DetectTypeEnum.Sphere == detectType)
                {
                    var l = (u.transform.position - pos).sqrMagnitude;
                    if (l > sqrMaxRange)
                        continue;

                    if (l < sqrMinRange)
                        continue;
                }
                else if (DetectTypeEnum.Cylinder == detectType)
                {
                    // Cylinder checks the vertical offset against heights and the horizontal
                    // distance against the range; heights only matter here.
                    var vo = GameUtility.VerticalOffset(u.transform.position, pos);
                    if (vo < heights.x || vo > heights.y)
                        continue;

                    var ho = GameUtility.HorizonOffset(u.transform.position, pos).sqrMagnitude;
                    if (ho > sqrMaxRange)
                        continue;

                    if (ho < sqrMinRange)
                        continue;
                }

                list.Add(u);
            }
        }

        /// <summary>
        /// Lists the cells NearestUnits would visit, in the same order. Rings start at
        /// ceil(distanceRange.x / GridSize.x), with the center cell added only when that is 0, and
        /// end at ceil(distanceRange.y / GridSize.x). For example, range (0, 5) with cell width 2
        /// gives the center plus rings 1 to 3. Cells are not bounds-checked.
        /// </summary>
        public List<Vector2Int> NearstGrids(Vector3 posCenter, Vector2 distanceRange, DetectTypeEnum detectType)
        {
            var v2 = Vector2Int.zero;
            _nearestGrids.Clear();

            // Getting Grid Range
            var v2Index = GameUtility.Position2GridIndex(posCenter);
            
            // Get Parameters
            var maxRange =
                Mathf.CeilToInt(distanceRange.y / GameUtility.GridSize.x); // In Case, distanceRange is Float
            var minRange = Mathf.CeilToInt(distanceRange.x / GameUtility.GridSize.x);

            if (minRange <= 0)
            {
                _nearestGrids.Add(v2Index);
            }
            
            minRange = Mathf.Max(1, minRange);
            
            // Ring r adds the top and bottom rows of 2r + 1 cells each, then the side columns
            // without corners, 8r cells in all; r = 1 gives 8.
            for ( var iRange = minRange; iRange <= maxRange; iRange++ )
            {
                for (var ix = -iRange; ix < iRange + 1; ix++)
                {
                    v2.x = v2Index.x + ix;
                    v2.y = v2Index.y + iRange;
                    _nearestGrids.Add(v2);
                    
                    v2.x = v2Index.x + ix;
                    v2.y = v2Index.y - iRange;
                    _nearestGrids.Add(v2);
                }

                for (var iy = -iRange + 1; iy < iRange; iy++)
                {
                    v2.x = v2Index.x - iRange;
                    v2.y = v2Index.y + iy;
                    _nearestGrids.Add(v2);
                    
                    v2.x = v2Index.x + iRange;
                    v2.y = v2Index.y - iy;
                    _nearestGrids.Add(v2);
                }
            }
            
            return _nearestGrids;
        }
        
        /// <summary>
        /// 获得属于想要的，指定同盟
        /// </summary>
        public List<TroopUnit> NearestUnits(Vector3 posCenter, Vector2 distanceRange, Vector2 heights, bool includeAllied = false, DetectTypeEnum detectType = DetectTypeEnum.Sphere, TroopUnit.TroopUnitTypeEnum unitType = TroopUnit.TroopUnitTypeEnum.UNITS, TroopUnit tu = null, int groupID = -1, SortTypeEnum sortType = SortTypeEnum.PART, List<TroopUnit> resultList = null)
        {
            // Walks the same rings as NearstGrids, gathering filtered units into the scratch list,
            // then copies them into resultList (cleared first) or into a new list.
            _internalWorkArray.Clear();

            // Getting Grid Range
            var v2Index = GameUtility.Position2GridIndex(posCenter);

            // Get Parameters
            var maxRange =
                Mathf.CeilToInt(distanceRange.y / GameUtility.GridSize.x); // In Case, distanceRange is Float
            var minRange = Mathf.CeilToInt(distanceRange.x / GameUtility.GridSize.x);

            var iFirstMinCountIndex = -1;   // 找到一定数量时，记录data个数；在canNotFind的情况下加速 
            if (minRange <= 0)
            {
                CollectUnitsFromGrid(posCenter, v2Index.x, v2Index.y, _internalWorkArray, tu, groupID, distanceRange, heights, detectType, includeAllied, unitType);
            }
            
            minRange = Mathf.Max(1, minRange);

            for (var iRange = minRange; iRange <= maxRange; iRange++)
            {
                for (var ix = -iRange; ix < iRange + 1; ix++)
                {
                    CollectUnitsFromGrid(posCenter, v2Index.x + ix, v2Index.y + iRange, _internalWorkArray, tu, groupID, distanceRange, heights, detectType,
                        includeAllied, unitType);
                    
                    CollectUnitsFromGrid(posCenter, v2Index.x + ix, v2Index.y - iRange, _internalWorkArray, tu, groupID, distanceRange, heights, detectType,
                        includeAllied, unitType);
                }
                
                for (var iy = -iRange + 1; iy < iRange; iy++)
                {
                    CollectUnitsFromGrid(posCenter, v2Index.x - iRange, v2Index.y + iy, _internalWorkArray, tu, groupID, distanceRange, heights, detectType,
                        includeAllied, unitType);

                    CollectUnitsFromGrid(posCenter, v2Index.x + iRange, v2Index.y - iy, _internalWorkArray, tu, groupID, distanceRange, heights, detectType,
                        includeAllied, unitType);
                }

                // A RANGE unit stops after the ring in which the candidates first outnumber its
                // own troop's units; for example, a troop of 5 stops once 6 are found. Breaking on
                // the first non-empty ring leaves the PART split unset, so the whole result is
                // sorted.
                if (tu != null && tu.ParentTroop != null && tu.TroopUnitType == TroopUnit.TroopUnitTypeEnum.RANGE &&
                    _internalWorkArray.Count > tu.ParentTroop.Units.Count)
                {
                    break;
                }

                // Set at the end of the first ring after which the list is non-empty, so the count
                // includes any center-cell units.
                if (iFirstMinCountIndex == -1 && _internalWorkArray.Count > 0)
                {
                    iFirstMinCountIndex = _internalWorkArray.Count;
                }

            }

            var resultArray = resultList ?? new List<TroopUnit>(_internalWorkArray.Count > 0 ? _internalWorkArray.Count + 8 : 4);
            resultArray.Clear();

            // Min(8, -1) stays -1 when no ring ended with candidates, which disables the PART
            // split.
            iFirstMinCountIndex = Mathf.Min(8, iFirstMinCountIndex);

            resultArray.AddRange(_internalWorkArray);

            // Lists longer than 25 are returned in ring order, unsorted, whatever sortType asks.
            if (SortTypeEnum.NONE != sortType && resultArray.Count <= 25)
            {
                // PART example: the first non-empty ring gave 3 units and 20 were found in all, so
                // the first 3 are sorted and the other 17 are appended in ring order.
                if (iFirstMinCountIndex >= 0 && SortTypeEnum.PART == sortType && _internalWorkArray.Count > iFirstMinCountIndex)
                {
                    resultArray.RemoveRange(iFirstMinCountIndex, _internalWorkArray.Count - iFirstMinCountIndex);
                }
                resultArray.Sort((a, b) =>
                {
                    var d1 = NormalizeSqrDistance(posCenter, a.transform.position, GameUtility.GridSize.y, detectType);
                    var d2 = NormalizeSqrDistance(posCenter, b.transform.position, GameUtility.GridSize.y, detectType);
                    // Near-equal distances compare equal, so their relative order is unspecified.
                    if (Mathf.Approximately(d1, d2))
                        return 0;

                    return (d1 > d2) ? 1 : -1;
                });
                
                if (iFirstMinCountIndex >= 0 && SortTypeEnum.PART == sortType && _internalWorkArray.Count > iFirstMinCountIndex)
                {
                    for (var i = iFirstMinCountIndex; i < _internalWorkArray.Count; i++)
                    {
                        resultArray.Add(_internalWorkArray[i]);
                    }
                }
                 
            }
            

            return resultArray;
        }

        /// <summary>
        /// 获得无差别的，不分部队同盟的最近距离
        /// </summary>
        public List<TroopUnit> NearestUnits(Vector3 posCenter, float distance, Vector2 heights, bool includeAllied = false, DetectTypeEnum detectType = DetectTypeEnum.Sphere, TroopUnit.TroopUnitTypeEnum unitType = TroopUnit.TroopUnitTypeEnum.UNITS, TroopUnit tu = null, int groupID = -1, SortTypeEnum sortType = SortTypeEnum.PART, List<TroopUnit> resultList = null)
        {
            // A zero minimum keeps the center cell in the search.
            var distanceRange = Vector2.zero;
            distanceRange.x = 0.0f; // ignored
            distanceRange.y = distance;

            return NearestUnits(posCenter, distanceRange, heights, includeAllied, detectType, unitType, tu, groupID, sortType, resultList);
        }

        public List<TroopUnit> NearestUnitsAtPosition(Vector3 pos, TroopUnit tu, Vector2 distanceRange, Vector2 heights, bool includeAllied = false, DetectTypeEnum detectType = DetectTypeEnum.Sphere, TroopUnit.TroopUnitTypeEnum unitType = TroopUnit.TroopUnitTypeEnum.UNITS, SortTypeEnum sortType = SortTypeEnum.PART, List<TroopUnit> resultList = null)
        {
            // Searches around pos rather than tu's position, but tu is still excluded and its
            // group still decides the team.
            var iGroupID = -1;
            if (null != tu)
            {
                iGroupID = tu.GroupID;
            }
            return NearestUnits(pos, distanceRange, heights, includeAllied, detectType, unitType,
                tu, iGroupID, sortType, resultList);
        }

        public List<TroopUnit> NearestUnits(TroopUnit tu, Vector2 distanceRange, Vector2 heights, bool includeAllied = false, DetectTypeEnum detectType = DetectTypeEnum.Sphere, TroopUnit.TroopUnitTypeEnum unitType = TroopUnit.TroopUnitTypeEnum.UNITS, SortTypeEnum sortType = SortTypeEnum.PART, List<TroopUnit> resultList = null)
        {
            // A null tu returns a new empty list even when resultList is given.
            if (null == tu)
            {
                return new List<TroopUnit>();
            }

            return NearestUnits(tu.transform.position, distanceRange, heights, includeAllied, detectType, unitType,
                tu, tu.GroupID, sortType, resultList);
        }

        public List<TroopUnit> NearestUnits(TroopUnit tu, float distance, Vector2 heights, bool includeAllied = false,
            DetectTypeEnum detectType = DetectTypeEnum.Sphere, TroopUnit.TroopUnitTypeEnum unitType = TroopUnit.TroopUnitTypeEnum.UNITS, SortTypeEnum sortType = SortTypeEnum.PART, List<TroopUnit> resultList = null)
        {
            var distanceRange = Vector2.zero;
            distanceRange.x = 0.0f; // ignored
            distanceRange.y = distance;

            return NearestUnits(tu, distanceRange, heights, includeAllied, detectType, unitType, sortType, resultList);
        }

        /// <summary>
        /// 是一开始的距离判断，需要是最小倍
        /// 于是，需要用一些近似的方法来求；
        /// 由于z方向往往是大地，距离是实际2-3倍
        /// </summary>
        private float NormalizeSqrDistance(Vector3 pos1, Vector3 pos2, float distanceShift, DetectTypeEnum detectType)
        {
            // Sphere直接返回距离
            if (DetectTypeEnum.Sphere == detectType)
                return (pos1 - pos2).sqrMagnitude;

            var v3Offset = pos1 - pos2;
            var d = (v3Offset).sqrMagnitude;

            // Only Cylinder adds a layer penalty: a height difference over 1 adds round(h /
            // GridSize.y) * distanceShift². NearestUnits passes GridSize.y as the shift, so with
            // GridSize.y 2 a drop of 4 adds 2 * 4 = 8, ranking units on other levels farther away.
            var h = Mathf.Abs(pos1.y - pos2.y);
            if (h > 1)
            {
                d += Mathf.RoundToInt(h / GameUtility.GridSize.y) * distanceShift * distanceShift;
            }

            return d;
        }

        #endregion

    }
}
