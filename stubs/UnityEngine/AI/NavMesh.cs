// Stand-in for the Unity engine: UnityEngine.AI NavMesh queries on a world where everything is walkable (straight complete paths, points found where they are).
using System;
using System.Collections.Generic;

namespace UnityEngine.AI
{
    public enum NavMeshPathStatus
    {
        PathComplete = 0,
        PathPartial = 1,
        PathInvalid = 2,
    }

    public enum ObstacleAvoidanceType
    {
        NoObstacleAvoidance = 0,
        LowQualityObstacleAvoidance = 1,
        MedQualityObstacleAvoidance = 2,
        GoodQualityObstacleAvoidance = 3,
        HighQualityObstacleAvoidance = 4,
    }

    public struct NavMeshHit
    {
        internal Vector3 m_Position;
        internal bool m_Hit;
        internal int m_Mask;

        public Vector3 position => m_Position;
        public bool hit => m_Hit;
        public int mask => m_Mask;
    }

    public struct NavMeshQueryFilter
    {
        int m_AreaMask;
        bool m_AreaMaskSet;

        public int agentTypeID { get; set; }
        public int areaMask { get => m_AreaMaskSet ? m_AreaMask : NavMesh.AllAreas; set { m_AreaMask = value; m_AreaMaskSet = true; } }
    }

    public struct NavMeshBuildSettings
    {
        public int agentTypeID { get; set; }
    }

    public sealed class NavMeshPath
    {
        internal Vector3[] m_Corners = new Vector3[0];
        internal NavMeshPathStatus m_Status = NavMeshPathStatus.PathInvalid;

        public Vector3[] corners => (Vector3[])m_Corners.Clone();
        public NavMeshPathStatus status => m_Status;
        public void ClearCorners()
        {
            m_Corners = new Vector3[0];
            m_Status = NavMeshPathStatus.PathInvalid;
        }

        internal void SetStraight(Vector3 from, Vector3 to)
        {
            m_Corners = new[] { from, to };
            m_Status = NavMeshPathStatus.PathComplete;
        }
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        // The project's agent types and areas. Unity's own come first; the player may add the project's.
        internal static readonly List<string> s_AgentTypes = new List<string> { "Humanoid" };
        internal static readonly List<(string name, float cost)> s_Areas = new List<(string, float)> { ("Walkable", 1f), ("Not Walkable", 1f), ("Jump", 2f) };

        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { m_Position = sourcePosition, m_Hit = true, m_Mask = 1 };
            return true;
        }

        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, NavMeshQueryFilter filter) =>
            SamplePosition(sourcePosition, out hit, maxDistance, filter.areaMask);

        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            path.SetStraight(sourcePosition, targetPosition);
            return true;
        }

        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, NavMeshQueryFilter filter, NavMeshPath path)
        {
            path.SetStraight(sourcePosition, targetPosition);
            return true;
        }

        public static float GetAreaCost(int areaIndex) => areaIndex >= 0 && areaIndex < s_Areas.Count ? s_Areas[areaIndex].cost : 1f;

        public static int GetAreaFromName(string areaName) => s_Areas.FindIndex(a => a.name == areaName);

        public static int GetSettingsCount() => s_AgentTypes.Count;

        public static NavMeshBuildSettings GetSettingsByIndex(int index) =>
            new NavMeshBuildSettings { agentTypeID = index >= 0 && index < s_AgentTypes.Count ? index : -1 };

        public static string GetSettingsNameFromID(int agentTypeID) =>
            agentTypeID >= 0 && agentTypeID < s_AgentTypes.Count ? s_AgentTypes[agentTypeID] : null;
    }

    public enum NavMeshBuildSourceShape
    {
        Mesh = 0,
        Terrain = 1,
        Box = 2,
        Sphere = 3,
        Capsule = 4,
        ModifierBox = 5,
    }

    public struct NavMeshBuildSource
    {
        public Matrix4x4 transform { get; set; }
        public Vector3 size { get; set; }
        public NavMeshBuildSourceShape shape { get; set; }
        public int area { get; set; }
        public Object sourceObject { get; set; }
    }

    public sealed class OffMeshLink : Behaviour
    {
    }

    public struct OffMeshLinkData
    {
        internal bool m_Valid;
        internal Vector3 m_StartPos;
        internal Vector3 m_EndPos;
        internal OffMeshLink m_Link;

        public bool valid => m_Valid;
        public Vector3 startPos => m_StartPos;
        public Vector3 endPos => m_EndPos;
        public OffMeshLink offMeshLink => m_Link;
    }

    public sealed class NavMeshObstacle : Behaviour
    {
        Vector3 m_Size = Vector3.one;

        public Vector3 size { get => m_Size; set => m_Size = value; }
    }
}
