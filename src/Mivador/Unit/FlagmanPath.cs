/*
 * Holds a fixed route of grid waypoints and registers itself in Awake as
 * TroopMgr.shared.FlagmanPathProvider. Callers use up the route in order with NextWaypoint, or
 * read the next point without using it up through PeekWaypoint. Both return world positions, or
 * null once the route is exhausted. HasEnemyInNextArea checks the trigger area around the next
 * waypoint for living units of another group, and VisualizePaths draws the whole serialized route
 * as spheres and NavMesh lines.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using LORVIRA.Mobile;

namespace Mivador.Unit
{
    [DisallowMultipleComponent]
    public class FlagmanPath : MonoBehaviour, IFlagmanPath
    {
        [SerializeField]
        private Vector3Int[] waypoints;
        [SerializeField]
        private LayerMask mask;
        [SerializeField]
        private Material material;


        private Queue<Vector3Int> points; // 路径点
        private Dictionary<TroopEnterTriggerDetect, Collider> areaMap;

        public bool HasWaypoint => points?.Count > 0;

        private void Awake()
        {
            // The queue copies the serialized array, so using up waypoints leaves waypoints intact
            // for VisualizePaths.
            points = new Queue<Vector3Int>(waypoints);
            TroopMgr.shared.FlagmanPathProvider = this;
        }

        public Vector3? NextWaypoint()
        {
            Vector3? result = null;
            if (points.Count > 0)
            {
                var p = points.Dequeue();
                result = Normalize(p);
            }
            return result;
        }

        public Vector3? PeekWaypoint()
        {
            Vector3? result = null;
            if (points.Count > 0)
            {
                result = Normalize(points.Peek());
            }
            return result;
        }

        private static Vector3 Normalize(Vector3Int point)
        {
            // Converts a grid index to a world position, then snaps it with NormalizePositionV3.
            var result = GameUtility.NormalizePositionV3(GameUtility.GridIndex2PositionV3(point));
            return result;
        }

        public void VisualizePaths()
        {
            // Three waypoints give spheres P0, P1 and P2 and paths [0~1] and [1~2]; the last
            // waypoint gets only a sphere.
            for (int i = 0; i < waypoints.Length; i++)
            {
                Vector3 start = GameUtility.GridIndex2PositionV3(waypoints[i]);
                start = GameUtility.NormalizePositionV3(start);
                CreateWaypoint(start, i);

                if (i + 1 >= waypoints.Length)
                {
                    break;
                }

                Vector3 end = GameUtility.GridIndex2PositionV3(waypoints[i + 1]);
                end = GameUtility.NormalizePositionV3(end);
                FindPath(i, start, end);
            }
        }

        private void CreateWaypoint(Vector3 position, int index)
        {
            var obj = GameObject.CreatePrimitive(PrimitiveType.Sphere);
            obj.transform.SetParent(transform);
            obj.transform.position = position;
            obj.name = string.Format("P{0}", index);
        }

        private void FindPath(int index, Vector3 start, Vector3 end)
        {
            var path = new NavMeshPath();
            // mask is passed as the NavMesh area mask. If no path is found, the failure is logged
            // and that pair of waypoints gets no line.
            if (NavMesh.CalculatePath(start, end, mask, path))
            {
                var obj = new GameObject(string.Format("path [{0}~{1}]", index, index + 1));
                obj.transform.SetParent(transform);
                obj.transform.position = start;

                var path_renderer = obj.AddComponent<LineRenderer>();
                path_renderer.sharedMaterial = material;
                path_renderer.positionCount = path.corners.Length;
                path_renderer.SetPositions(path.corners);
            }
            else
            {
                Debug.LogError(string.Format("Flagman: failed to find path {0} from {1} to {2}", index, start, end));
            }
        }

        public bool HasEnemyInNextArea()
        {
            if (!HasWaypoint)
            {
                return false;
            }

            // The area-to-collider map is built on first use and cached. It includes inactive
            // objects, leaves out areas without a Collider, and does not pick up areas created
            // later.
            if (areaMap == null)
            {
                areaMap = FindObjectsOfType<TroopEnterTriggerDetect>(true)
                    .Select(m => new { Area = m, Collider = m.GetComponent<Collider>() })
                    .Where(m => m.Collider)
                    .ToDictionary(m => m.Area, m => m.Collider);
            }

            bool? result = null;
            // nextPos has a value here, because HasWaypoint was checked above.
            var nextPos = PeekWaypoint();
            foreach (var m in areaMap)
            {
                if (m.Value.bounds.Contains(nextPos.Value))
                {
                    result = HasEnemyInArea(m.Key);
                    break;
                }
            }

            // If no area contains the point, the area whose bounds centre is nearest decides. With
            // no areas at all, the result stays null and the method returns false.
            if (result == null && areaMap.Count > 0)
            {
                var nearest = areaMap.OrderBy(m => Vector3.SqrMagnitude(m.Value.bounds.center - nextPos.Value)).First();
                result = HasEnemyInArea(nearest.Key);
            }

            return result.GetValueOrDefault();
        }

        private bool HasEnemyInArea(TroopEnterTriggerDetect area)
        {
            // An area has an enemy when any entry keyed by a group other than the army's own id
            // holds a unit that is still alive.
            return area.ListTroopEntered
                .Where(m => m.Key.GroupID != TroopMgr.shared.Army.Id)
                .SelectMany(m => m.Value)
                .Where(m => m.IsUnitAlive)
                .Any();
        }
    }
}
