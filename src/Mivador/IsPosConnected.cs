/*
 * Two condition units that report whether Unity's navigation mesh has a complete path between two
 * points for a named agent type. Each looks up the agent type ID, optionally snaps both points
 * with GameUtility.NormalizePositionV3, and runs NavMesh.CalculatePath across all areas. Only a
 * PathComplete status gives true. The GroupID variant runs the path query between
 * GateLinkMgr.RequestLinkUpdate for that group and ReleaseLinkReq with the returned token.
 */
using System;
using Mivador;
using Mivador.UI;
using UnityEngine;
using UnityEngine.AI;
using Unity.VisualScripting;


namespace Mivador
{
    [UnitCategory("条件")]
    [UnitTitle("两个位置是否连通")]
    [UnitSubtitle("")]
    [TypeIcon(typeof(bool))]
    public class IsPosConnected : BoltConditionBase
    {

        [DoNotSerialize]
        [PortLabel("pos start")]
        public ValueInput Pos1
        {
            get;
            private set;
        }


        [DoNotSerialize]
        [PortLabel("pos end")]
        public ValueInput Pos2
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("normalize position to grid?")]
        public ValueInput Normalized
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("Agent Type Name")]
        public ValueInput AgentName
        {
            get;
            private set;
        }



        protected override void Definition()
        {
            base.Definition();

            // Both ends default to the same point, so an unwired unit queries a path from a point
            // to itself.
            Pos1 = ValueInput("Pos1", new Vector3(0.0f, 100.0f, 0.0f));
            Pos2 = ValueInput("Pos2", new Vector3(0.0f, 100.0f, 0.0f));

            Normalized = ValueInput<bool>("Normalized", true);

            AgentName = ValueInput("AgentName", "");
        }

        protected override bool CheckIsTrue(Flow flow)
        {
            Vector3 pos1 = flow.GetValue<Vector3>(this.Pos1);
            Vector3 pos2 = flow.GetValue<Vector3>(this.Pos2);

            bool norm =  flow.GetValue<bool>(this.Normalized);

            int agentid = NavMeshExtensions.AgentTypeIDFromName(flow.GetValue<string>(this.AgentName));


            // A lookup result of -1 is treated as failure and returns false before any path query.
            if (-1 == agentid)
            {
                return false;
            }


            NavMeshQueryFilter nav_filter = new NavMeshQueryFilter();
            UnityEngine.AI.NavMeshPath tmp_nav_path = new UnityEngine.AI.NavMeshPath();

            nav_filter.agentTypeID = agentid;
            // An area mask of -1 sets every bit, so all navmesh areas are allowed.
            nav_filter.areaMask = -1;


            if (norm)
            {

                // Snapping is applied to both ends before the query; with Normalized off, the raw
                // positions are used.
                pos1 = GameUtility.NormalizePositionV3(pos1, true);
                pos2 = GameUtility.NormalizePositionV3(pos2, true);
            }

            if (!NavMesh.CalculatePath(
                pos1
                , pos2
                , nav_filter
                , tmp_nav_path))
            {
                return false;
            }

            // CalculatePath can succeed with only a partial path, so only PathComplete counts as
            // connected.
            if (tmp_nav_path.status == NavMeshPathStatus.PathComplete)
            {
                return true;
            }


            return false;
        }


    }

    [UnitCategory("条件")]
    [UnitTitle("路径对于该GroupID是否连通")]
    [UnitSubtitle("注意：路径行进方向不同可能引起结果不同")]
    [TypeIcon(typeof(bool))]
    public class IsPosConnectedwithGroupIDCheck : BoltConditionBase
    {

        [DoNotSerialize]
        [PortLabel("起点坐标(Vector3)")]
        public ValueInput StartPos
        {
            get;
            private set;
        }


        [DoNotSerialize]
        [PortLabel("终点坐标(Vector3)")]
        public ValueInput EndPos
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("Normalize Position to Grid?")]
        public ValueInput Normalized
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("GroupID(int)")]
        public ValueInput GroupID
        {
            get;
            private set;
        }

        [DoNotSerialize]
        [PortLabel("Agent Type Name(string)")]
        public ValueInput AgentName
        {
            get;
            private set;
        }


        protected override void Definition()
        {
            base.Definition();
            StartPos = ValueInput("StartPos", Vector3.zero);

            EndPos = ValueInput("EndPos", Vector3.zero);

            Normalized = ValueInput<bool>("Normalized", true);

            // GroupID is passed to RequestLinkUpdate; the nearest-wall unit passes -1 there.
            GroupID = ValueInput<int>("GroupID", 0);

            AgentName = ValueInput("AgentName", "");
        }

        protected override bool CheckIsTrue(Flow flow)
        {
            Vector3 pos1 = flow.GetValue<Vector3>(StartPos);
            Vector3 pos2 = flow.GetValue<Vector3>(EndPos);

            bool norm = flow.GetValue<bool>(Normalized);
            int groupID = flow.GetValue<int>(GroupID);

            int agentid = NavMeshExtensions.AgentTypeIDFromName(flow.GetValue<string>(AgentName));


            // This is the same -1 handling as above; no link request has been made yet, so nothing
            // needs releasing.
            if (-1 == agentid)
            {
                return false;
            }


            NavMeshQueryFilter nav_filter = new NavMeshQueryFilter();
            UnityEngine.AI.NavMeshPath tmp_nav_path = new UnityEngine.AI.NavMeshPath();

            nav_filter.agentTypeID = agentid;
            nav_filter.areaMask = -1;


            if (norm)
            {

                pos1 = GameUtility.NormalizePositionV3(pos1, true);
                pos2 = GameUtility.NormalizePositionV3(pos2, true);
            }

            // The token goes back to ReleaseLinkReq on each exit path, which is why the release
            // appears in both branches below.
            string token = Singleton<GateLinkMgr>.shared.RequestLinkUpdate(groupID);

            if (!NavMesh.CalculatePath(
                pos1
                , pos2
                , nav_filter
                , tmp_nav_path))
            {
                Singleton<GateLinkMgr>.shared.ReleaseLinkReq(token);

                return false;
            }

            // The release comes before the status check; the status is then read from
            // tmp_nav_path.
            Singleton<GateLinkMgr>.shared.ReleaseLinkReq(token);

            // Example: a path that ends short of EndPos is partial, so the method returns false
            // even though CalculatePath returned true.
            if (tmp_nav_path.status == NavMeshPathStatus.PathComplete)
            {
                return true;
            }


            return false;
        }


    }

}
