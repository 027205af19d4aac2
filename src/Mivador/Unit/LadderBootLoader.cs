/*
 * Places a siege ladder. On start, the owning client hangs a networked carried ladder on the
 * construct troop's captain and, if a building attach point fits, sends the troop to this object's
 * position. The static helpers search nearby buildings for a free BuildingAttacher whose bottom or
 * top end lies near a position and faces a grid direction. They can also check the navmesh between
 * the two ends. Path checks share one static NavMeshAgent, which each instance's Start replaces
 * with its own helper, so they return false until some instance has started.
 */
namespace Mivador.Unit
{
    using Mivador.Building;
    using Photon.Pun;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.AI;

    public class LadderBootLoader : MonoBehaviour, IBuildResult
    {
        public Troop TroopConstruct { get; set; }

        private void Start()
        {
            // With updatePosition off, the agent's simulated position is not written back to the
            // transform when HasAttachPath warps it.
            CalPathAgent = CalPathAgentHelper;
            CalPathAgent.updatePosition = false;
            PhotonView component = base.GetComponent<PhotonView>();
            // Only the client in charge of this PhotonView spawns the ladder and moves the troop;
            // other clients stop after setting up the path agent.
            if (!Singleton<SWSNetworkManager>.shared.InChargeOfThisView(component))
            {
                return;
            }
            try
            {
                // Stops unless the construct troop, its captain and a living captain unit all
                // exist; any exception later in the block is swallowed.
                if (!(this.TroopConstruct != null) || !(this.TroopConstruct.Captain != null) || !this.TroopConstruct.CaptainUnit.IsUnitAlive)
                {
                    return;
                }
                // The carried ladder is spawned over the network, parented to the captain and
                // reset to the captain's local origin and rotation at unit scale, so it follows
                // the captain.
                GameObject fakeLadder = Singleton<SWSNetworkManager>.shared.InstantiateGameObject(this.FakeLadder, this.TroopConstruct.Captain.transform.position, this.TroopConstruct.Captain.transform.rotation, 0);
                fakeLadder.transform.localScale = Vector3.one;
                fakeLadder.transform.SetParent(this.TroopConstruct.Captain.transform);
                fakeLadder.transform.localPosition = Vector3.zero;
                fakeLadder.transform.localRotation = Quaternion.identity;
                LadderWhenCarrying carrying = fakeLadder.GetComponent<LadderWhenCarrying>();
                if (carrying != null)
                {
                    carrying.TroopUnitCarrying = this.TroopConstruct.CaptainUnit;
                }
                // The troop is sent here only when an attacher matches this position along the
                // troop's grid direction; the path check is skipped.
                if (IfCanAttach(base.transform.position, this.TroopConstruct.gridDir, out _, false, null))
                {
                    this.TroopConstruct.SetDestination(base.transform.position, false, true, this.TroopConstruct.gridDir, true, false, true);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Both ends must lie within 0.5 of the navmesh. When check_path is set and HasAttachPath
        /// finds a short walkable route between the sampled ends, the attacher is rejected. Without
        /// check_path, any two sampled ends pass.
        /// </summary>
        private static bool CanAttach(BuildingAttacher attach, bool check_path)
        {
            Vector3 position;
            NavMesh.SamplePosition(attach.BottomAttachTransform.transform.position, out NavMeshHit hit, 0.5f, -1);
            if (hit.hit)
            {
                position = hit.position;
                NavMesh.SamplePosition(attach.TopAttachTransform.transform.position, out hit, 0.5f, -1);
                if (hit.hit)
                {
                    Vector3 endPos = hit.position;
                    if (check_path && HasAttachPath(position, endPos))
                    {
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }

        public static bool CanAttach(TroopUnit building, Vector3 pos, Vector3Int dir, float maxLadderLength, bool check_path, out BuildingAttacher attacher)
        {
            // Scans the building's attachers in order and returns the first one that matches.
            BuildingAttacher[] componentsInChildren = building.GetComponentsInChildren<BuildingAttacher>();
            attacher = null;
            if ((componentsInChildren == null) || (componentsInChildren.Length == 0))
            {
                return false;
            }
            foreach (BuildingAttacher candidate in componentsInChildren)
            {
                // Skips attachers that already hold an attachment or lack either end.
                if (((candidate.Attachment != null) || (candidate.BottomAttachTransform == null)) || (candidate.TopAttachTransform == null))
                {
                    continue;
                }
                // At least one end must be within 0.8 of pos vertically.
                if ((Mathf.Abs(candidate.BottomAttachTransform.position.y - pos.y) >= 0.8f) && (Mathf.Abs(candidate.TopAttachTransform.position.y - pos.y) >= 0.8f))
                {
                    continue;
                }
                // maxLadderLength is compared with the squared end-to-end distance, so callers
                // pass a squared length.
                if ((candidate.BottomAttachTransform.position - candidate.TopAttachTransform.position).sqrMagnitude > maxLadderLength)
                {
                    continue;
                }
                // Bottom match: pos lies within GridSize.x − 0.5 of the bottom end, and the
                // attacher's back direction lines up with dir (a dot product above 0.8, roughly
                // within 37°).
                if ((candidate.BottomAttachTransform.position - pos).magnitude < (GameUtility.GridSize.x - 0.5f))
                {
                    if (Vector3.Dot((candidate.transform.rotation * Vector3.back).normalized, dir) > 0.8f)
                    {
                        if (!CanAttach(candidate, check_path))
                        {
                            continue;
                        }
                        attacher = candidate;
                        return true;
                    }
                }
                // Top match: the same distance test against the top end, with the attacher's
                // forward direction lined up with dir.
                if (((candidate.TopAttachTransform.position - pos).magnitude < (GameUtility.GridSize.x - 0.5f)) && ((Vector3.Dot((candidate.transform.rotation * Vector3.forward).normalized, dir) > 0.8f) && CanAttach(candidate, check_path)))
                {
                    attacher = candidate;
                    return true;
                }
            }
            return false;
        }

        public static bool IfCanAttach(Vector3 pos, Vector3Int dir, out BuildingAttacher attacher, bool check_path = false, Troop t = null)
        {
            // A troop's DesiredAttacher wins outright, with no distance, direction or path checks.
            if ((t != null) && (t.DesiredAttacher != null))
            {
                attacher = t.DesiredAttacher;
                return true;
            }
            attacher = null;
            Vector2 partFilter = Vector2.zero;
            partFilter.x = -3f;
            partFilter.y = 3f;
            // Candidates are building, firm-building and immortal-building units within 1.8 ×
            // GridSize.x of pos, queried with a (−3, 3) part filter.
            List<TroopUnit> list = Singleton<TroopUnitMgr>.shared.NearestUnits(pos, GameUtility.GridSize.x * 1.8f, partFilter, true, TroopUnitMgr.DetectTypeEnum.Cylinder, TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT | TroopUnit.TroopUnitTypeEnum.FIRM_BUILDING_UNIT | TroopUnit.TroopUnitTypeEnum.IMMORTAL_BUILDING_UNIT, null, -1, TroopUnitMgr.SortTypeEnum.PART, null);
            // Squared maximum ladder length is 3.5² plus (two thirds of a grid cell)². With a
            // GridSize.x of 3 this is 12.25 + 4 = 16.25, about 4.03 units.
            float maxLengthSqr = (Mathf.Pow(3.5f, 2f) + Mathf.Pow((GameUtility.GridSize.x * 2f) / 3f, 2f));
            if (list.Count > 0)
            {
                foreach (TroopUnit unit in list)
                {
                    if (CanAttach(unit, pos, dir, maxLengthSqr, check_path, out attacher))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static List<Vector3Int> CanAttachVector3Ints(Vector3 pos, bool check_path = false)
        {
            // Returns a new empty list on every call; neither argument is read.
            return new List<Vector3Int>();
        }

        /// <summary>
        /// Snaps a direction to its dominant horizontal axis: (0.7, 5, −0.3) becomes (1, 0, 0). A
        /// tie such as (0.3, 0, −0.3) goes to z and gives (0, 0, −1), and a zero horizontal vector
        /// gives (0, 0, 0).
        /// </summary>
        public static Vector3Int GridDirctionNormalize(Vector3 orgDirectoion)
        {
            Vector3 direction = orgDirectoion;
            direction.y = 0f;
            if ((direction.x != 0f) || (direction.z != 0f))
            {
                if (Mathf.Abs(direction.x) > Mathf.Abs(direction.z))
                {
                    direction.z = 0f;
                    if (direction.x != 0f)
                    {
                        direction.x /= Mathf.Abs(direction.x);
                    }
                }
                else
                {
                    direction.x = 0f;
                    if (direction.z != 0f)
                    {
                        direction.z /= Mathf.Abs(direction.z);
                    }
                }
            }
            return Vector3Int.RoundToInt(direction);
        }

        /// <summary>
        /// True only for a complete navmesh path shorter than 1.2 times the straight distance: with
        /// ends 10 apart, a path of 11 passes and one of 13 fails. The call warps the shared agent
        /// to start_pos and assigns the path to it.
        /// </summary>
        public static bool HasAttachPath(Vector3 start_pos, Vector3 end_pos)
        {
            if (!CalPathAgent)
            {
                return false;
            }
            NavMeshPath path = new NavMeshPath();
            float pathLength = 0f;
            CalPathAgent.Warp(start_pos);
            CalPathAgent.CalculatePath(end_pos, path);
            CalPathAgent.path = path;
            if (path.status == NavMeshPathStatus.PathComplete)
            {
                for (int i = 1; i < path.corners.Length; i++)
                {
                    pathLength += Vector3.Distance(path.corners[i - 1], path.corners[i]);
                }
                if (pathLength < (Vector3.Distance(start_pos, end_pos) * 1.2f))
                {
                    return true;
                }
            }
            return false;
        }

        public GameObject RealLadder;
        /// <summary>
        /// Networked prefab that Start spawns on the captain.
        /// </summary>
        public GameObject FakeLadder;
        public NavMeshAgent CalPathAgentHelper;
        /// <summary>
        /// Shared by all static helpers; set from CalPathAgentHelper by the most recently started
        /// instance.
        /// </summary>
        public static NavMeshAgent CalPathAgent;
    }
}
