/*
 * Builds and serves the construction-area overlay. One frame after start it samples a 61 by 81
 * grid of cells against the NavMesh and records the height of each cell the construct agent can
 * stand on. It also spawns a valid or invalid marker sprite for every cell under an inactive root.
 * ShowConstructArea toggles that root. HighlightPos uses the recorded cells and the current
 * buildings to decide whether a position may be built on, and moves a highlight sprite there when
 * it may. Both need GenerateConstructArea to have run first, because they use the objects it
 * creates.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;
using System.Collections.Generic;
using Mivador.Unit;

namespace Mivador.UI
{
    public class MiniMapCollection : CurrentBaseT<MiniMapCollection>
    {

        public List<NavMeshAgent> ListAgentAssist = new List<NavMeshAgent>();

        /// <summary>
        /// Maps a grid index to its NavMesh height. It is filled only for cells whose sampled point
        /// lands within 0.1 units of the cell centre horizontally, and HighlightPos treats
        /// membership as buildable.
        /// </summary>
        Dictionary<Vector2Int, float> _dictConstructMap = new Dictionary<Vector2Int, float>();

        public NavMeshAgent ConstructAgent;

        public GameObject PrefabSpriteValid;
        public GameObject PrefabSpriteInvalid;
        public GameObject PrefabSpriteHighLighted;

        protected GameObject _ConstructAreaIndicator;
        protected GameObject _HightLight;
        void OnDrawGizmos()
        {
        }
        public bool IsConstructAreaShow { get; set; }
        public void ShowConstructArea(bool show)
        {
            IsConstructAreaShow = show;
            _ConstructAreaIndicator.SetActive(show);
            // The highlight is a child of the root, but its own active flag is also cleared, so it
            // starts hidden the next time the area is shown.
            if (!show)
            {
                _HightLight.SetActive(false);
            }
        }

        public bool HighlightPos(Vector3 pos, out Vector3 mapPos)
        {
            mapPos = pos;
            // While the area is hidden, nothing is highlighted and mapPos stays equal to pos.
            if (!_ConstructAreaIndicator.activeSelf)
            {
                return false;
            }
            bool result = false;
            Vector2Int gridIndex = GameUtility.Position2GridIndex(pos);
            result = _dictConstructMap.ContainsKey(gridIndex);
            if (result)
            {
                Vector2Int posgridindex = Vector2Int.zero;
                // A buildable cell is rejected when any building in the same grid cell lacks the
                // BuildingFoundation property; buildings that have it leave the cell usable.
                foreach (var unit in Singleton<TroopUnitMgr>.shared.Buildings)
                {
                    posgridindex = GameUtility.Position2GridIndex(unit.transform.position);
                    if (posgridindex.x == gridIndex.x && posgridindex.y == gridIndex.y)
                    {
                        if (!unit.ContainProperty("BuildingFoundation"))
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }
            if (result)
            {
                _HightLight.transform.position = GameUtility.NormalizePositionV3(pos, true);
                _HightLight.SetActive(true);
                mapPos = _HightLight.transform.position;
            }
            else
            {
                _HightLight.SetActive(false);

            }
            return result;
        }
        protected void GenerateConstructArea()
        {
            _ConstructAreaIndicator = new GameObject();
            _ConstructAreaIndicator.name = "MapIndicator";
            _ConstructAreaIndicator.transform.position = Vector3.zero;
            _ConstructAreaIndicator.SetActive(false);
            _HightLight = Instantiate(PrefabSpriteHighLighted);
            _HightLight.SetActive(false);
            _HightLight.transform.SetParent(_ConstructAreaIndicator.transform);
            NavMeshQueryFilter filter = new NavMeshQueryFilter();
            filter.agentTypeID = ConstructAgent.agentTypeID;
            filter.areaMask = ConstructAgent.areaMask;
            NavMeshHit hit;
            Vector3 pos = Vector3.zero;
            bool valid = false;
            // The outer variable y drives world x over -30..30 and z runs over -40..40, so 61
            // times 81 = 4941 cells each get one sprite.
            for (int y = -30; y <= 30; ++y)
            {
                for (int z = -40; z <= 40; ++z)
                {
                    pos.x = y * GameUtility.GridSize.x;
                    pos.z = z * GameUtility.GridSize.z;
                    valid = false;
                    var gridinfo = Singleton<MapGridMgr>.shared.GridInfo(y, z);
                    if (gridinfo != null)
                    {
                        // Without grid info, pos.y keeps the height of the previous cell.
                        pos.y = gridinfo.Height;
                    }
                    if (UnityEngine.AI.NavMesh.SamplePosition(pos, out hit, 6f, filter))
                    {
                        // A squared horizontal offset under 0.01 means the hit lies within 0.1
                        // units of the cell centre; a hit farther away belongs elsewhere, so the
                        // cell stays invalid.
                        if (GameUtility.HorizonOffset(hit.position, pos).sqrMagnitude < 0.010000001f)
                        {
                            _dictConstructMap[GameUtility.Position2GridIndex(pos)] = hit.position.y;
                            valid = true;
                        }
                    }
                    var go = Instantiate(valid ? PrefabSpriteValid : PrefabSpriteInvalid);
                    // An infinite hit height puts the sprite at 0.01; otherwise it sits 0.01 above
                    // the sampled surface.
                    go.transform.position = new Vector3(pos.x, hit.position.y == Mathf.Infinity ? 0.01f : hit.position.y + 0.01f, pos.z);
                    go.transform.SetParent(_ConstructAreaIndicator.transform);

                }
            }

            // The agent only supplied the agent type and area mask for the queries, so it is
            // destroyed once sampling ends.
            Destroy(ConstructAgent);
        }

        IEnumerator Start()
        {
            // One frame passes before generation.
            yield return null;
            GenerateConstructArea();
        }
    }
}
