/*
 * Builds NavMesh area masks and answers reachability queries for an agent type.
 * AgentTypeIDFromName resolves a name to an id, and IsPosReachable runs a path query over all
 * areas. SuggestPosReachable calls IsPosReachable repeatedly to pick a fallback cell next to where
 * a partial path stops, reusing one static eight-slot buffer that is refilled on every call.
 */
using System;
using System.Linq;
using Mivador;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador {
    public static class NavMeshExtensions {
        /// <summary>
        /// 获取不包含计算资源包内所有是不可行走区域的areamask，用于在击飞时，确保落地点肯定可行走
        /// </summary>
        public static int GetValidAreaMaskExcludeAllRoadBlockAreas() {
            // Starts from all bits set and clears area indices 4, 5, 6 and 7, so a query using
            // this mask ignores those four areas.
            return -1 & ~((1 << 7) | (1 << 4) | (1 << 5) | (1 << 6));
        }

        /// <summary>
        /// 获取包含计算资源包内所有可行走区域`+自己队伍类型`的areamask，用于计算物体是否能够飞到点上
        /// </summary>
        public static int GetValidAreaMaskExcludeOwnRoadBlockAreas(int groupid) {
            // Clears only the bit chosen by GetAreaIndexForRoadBlock; for example, index 5 gives
            // every bit except 1 << 5 (32).
            return -1 & ~(1 << GetAreaIndexForRoadBlock(groupid));
        }

        public static int GetAreaIndexForRoadBlock(int groupid) {
            // Groups on the same team as group 0 map to area 4, and every other group maps to area
            // 5.
            if(TroopTeamMgr.GetTeamByGroupID(0) == TroopTeamMgr.GetTeamByGroupID(groupid)) {
                return 4;
            }
            return 5;
        }

        /// <summary>
        /// 根据名字获取agentTypeID
        /// </summary>
        public static int AgentTypeIDFromName(string agentName) {
            // Scans the registered agent settings in order and returns the first id whose name
            // matches exactly, or -1 when none does; IsPosReachable treats -1 as unreachable.
            int settingsCount = NavMesh.GetSettingsCount();
            for(int i = 0; i < settingsCount; i++) {
                var id = UnityEngine.AI.NavMesh.GetSettingsByIndex(i).agentTypeID;
                if(NavMesh.GetSettingsNameFromID(id) == agentName) {
                    return id;
                }
            }
            return -1;
        }

        /// <summary>
        /// 判断pos1点是否能到达pos2点
        /// </summary>
        public static (bool, NavMeshPath) IsPosReachable(Vector3 pos1, Vector3 pos2, string agentName) {
            return IsPosReachable(pos1, pos2, AgentTypeIDFromName(agentName));
        }

        /// <summary>
        /// 判断pos1点是否能到达pos2点
        /// </summary>
        public static (bool, NavMeshPath) IsPosReachable(Vector3 pos1, Vector3 pos2, int agentTypeID) {
            if(-1 == agentTypeID) {
                return (false, null);
            }
            NavMeshQueryFilter query = new NavMeshQueryFilter();
            NavMeshPath path = new NavMeshPath();
            query.agentTypeID = agentTypeID;
            query.areaMask = NavMesh.AllAreas;
            // When no path can be computed at all, the path object is dropped.
            if(!NavMesh.CalculatePath(pos1, pos2, query, path)) {
                return (false, null);
            }
            // A partial path still comes back, paired with false, so callers can see where it
            // stops; only PathComplete counts as reachable.
            return (path.status == NavMeshPathStatus.PathComplete, path);
        }

        /// <summary>
        /// 建议一个pos1点能直接达到的pos2的点
        /// </summary>
        /// <param name="normalizePos">正规化一个点</param>
        /// <param name="gridSize">网格尺寸</param>
        public static Vector3 SuggestPosReachable(Vector3 pos1, Vector3 pos2, int agentTypeID, Func<Vector3, Vector3> normalizePos, Vector3 gridSize, bool returnLastPositionOnPathIfCanNotReachTargetPosition = false) {
            var (isReachable, testPath) = IsPosReachable(pos1, pos2, agentTypeID);
            if(isReachable) {
                return pos2;
            }

            // At least two corners are needed because the direction step below reads the
            // second-to-last corner; otherwise the start point is kept.
            if(null == testPath || testPath.corners.IsNullOrEmpty() || testPath.corners.Length <= 1) {
                return pos1;
            }

            Vector3 closestPositionOnPath = normalizePos(testPath.corners.Last());
            // The neighbours run clockwise: 0 (-x,+z), 1 (0,+z), 2 (+x,+z), 3 (+x,0), 4 (+x,-z), 5
            // (0,-z), 6 (-x,-z), 7 (-x,0). Each one is passed through normalizePos.
            _internalBuf[0] = normalizePos(closestPositionOnPath + new Vector3(-gridSize.x, 0, gridSize.z));
            _internalBuf[1] = normalizePos(closestPositionOnPath + new Vector3(0, 0, gridSize.z));
            _internalBuf[2] = normalizePos(closestPositionOnPath + new Vector3(gridSize.x, 0, gridSize.z));
            _internalBuf[3] = normalizePos(closestPositionOnPath + new Vector3(gridSize.x, 0, 0));
            _internalBuf[4] = normalizePos(closestPositionOnPath + new Vector3(gridSize.x, 0, -gridSize.z));
            _internalBuf[5] = normalizePos(closestPositionOnPath + new Vector3(0, 0, -gridSize.z));
            _internalBuf[6] = normalizePos(closestPositionOnPath + new Vector3(-gridSize.x, 0, -gridSize.z));
            _internalBuf[7] = normalizePos(closestPositionOnPath + new Vector3(-gridSize.x, 0, 0));
            // Points from the last corner back toward the previous corner, that is, toward the
            // side the path came from.
            Vector3 deltaDir = (normalizePos(testPath.corners[testPath.corners.Length - 2]) - closestPositionOnPath).normalized;
            int startIndex = 0;
            // The dominant axis picks which side-centre neighbour is tried first. For example,
            // deltaDir (-0.8,0,0.6) has the larger x and a negative x, so the scan runs 7, 0, 1, …
            // 6.
            if(Mathf.Abs(deltaDir.z) < Mathf.Abs(deltaDir.x)) {
                startIndex = deltaDir.x < 0 ? 7 : 3;
            } else {
                startIndex = deltaDir.z < 0 ? 5 : 1;
            }
            for(int i = 0; i < 8; i++) {
                Vector3 p = _internalBuf[(startIndex + i) % 8];
                (isReachable, testPath) = IsPosReachable(pos1, p, agentTypeID);
                // A candidate must be reachable both from pos1 and from the last corner, and the
                // first one that passes wins.
                var (isReachable2, testPath2) = IsPosReachable(closestPositionOnPath, p, agentTypeID);
                if(isReachable && isReachable2) {
                    return p;
                }
            }

            // When no neighbour passes, the flag chooses between staying at pos1 and using the
            // last corner of the partial path.
            if(false == returnLastPositionOnPathIfCanNotReachTargetPosition) {
                return pos1;
            }
            return closestPositionOnPath;
        }

        private static Vector3[] _internalBuf = new Vector3[8];
    }
}
