/*
 * Drives a troop toward a destination and falls back to an ordered list of route nodes when the
 * navmesh path to the destination is not complete. It also reports whether the last node was
 * reached and whether an enemy should be engaged first. DoAction rebuilds the node list only on
 * the first run or when a refresh is requested, so route_index and route_index_rec carry progress
 * across repeated triggers of the same unit. When the troop sits on a carrier platform with a
 * parent troop, that parent troop is the one checked and commanded. CoDoAction runs DoAction,
 * optionally waits for the command to finish, then re-checks arrival.
 */
using System.Collections;
using System.Collections.Generic;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.AI;
using Unity.VisualScripting;

namespace Mivador
{
  [UnitCategory("部队")]
  [UnitTitle("(Command) 部队移动并攻击，含备选路径")]
  [UnitSubtitle("部队移动到指定位置（含备选路径）")]
  [TypeIcon(typeof(Timer))]
  public class BoltTroopMoveAttackWithRoute : BoltCustomUnitWithControlPort
  {
    protected Vector3 destination_pos = Vector3.zero;
    protected bool normalizedHeight = true;
    /// <summary>
    /// Node positions in visiting order. After initialization the list is never empty, because the
    /// destination is appended unless an equal position is already present.
    /// </summary>
    protected List<Vector3> route_pos_list = new List<Vector3>(); public BoltTroopMoveAttackWithRoute() : base() { }

    protected Troop target_troop;
    protected bool _isWait; //是否等待结束
    protected bool _isMoveOnly; //是否不攻击不受阻碍而一直去目的地

    /// <summary>
    /// False until the node list is built. The refresh input sets it back to false, so the next
    /// DoAction rebuilds the list and resets both indexes.
    /// </summary>
    protected bool route_init;
    /// <summary>
    /// Index of the node the troop has been confirmed to stand on; the destination counts as
    /// reached when this equals the last index.
    /// </summary>
    protected int route_index;
    /// <summary>
    /// Index of the node most recently chosen as the move target. It is copied into route_index
    /// once the troop's position matches it.
    /// </summary>
    protected int route_index_rec;

    /// <summary>
    /// Persists between runs and is only updated while a troop is present.
    /// </summary>
    protected bool have_essential_target;
    protected bool have_reach_destination;


    [DoNotSerialize]
    [NullMeansSelf]
    [PortLabel("部队 (Troop)")]
    public ValueInput TargetTroop { get; private set; }

    [DoNotSerialize]
    [NullMeansSelf]
    [PortLabel("最终目标地点 (Vector3,Self)")]
    public ValueInput Destination { get; private set; }

    [DoNotSerialize]
    [PortLabel("备选路径(List<Transform>)")]
    public ValueInput RoutePosList { get; private set; }

    [DoNotSerialize]
    [PortLabel("是否刷新备选路径清单")]
    public ValueInput ForceRefreshRoutePosList { get; private set; }

    [DoNotSerialize]
    [PortLabel("是否标准化坐标高度")]
    public ValueInput NormalizeHeight { get; private set; }

    [DoNotSerialize]
    [PortLabel("是否等待结束(到达节点或准备攻击时)")]
    public ValueInput IsWait { get; private set; }

    [DoNotSerialize]
    [PortLabel("是否忽略路径上的敌人")]
    public ValueInput IsMoveOnly { get; private set; }

    [DoNotSerialize]
    [PortLabel("部队 (Troop)")]
    public ValueOutput TroopOutPut { get; private set; }

    [DoNotSerialize]
    [PortLabel("是否存在应攻击的目标(Bool)")]
    public ValueOutput HaveEssentialTarget { get; private set; }

    [DoNotSerialize]
    [PortLabel("是否抵达最终目标地点")]
    public ValueOutput HaveReachDestination { get; private set; }

    /// <summary>
    /// Both command branches in DoAction issue this command.
    /// </summary>
    protected TroopCommandEnum TroopCommand { get { return _isMoveOnly ? TroopCommandEnum.MOVE : TroopCommandEnum.MOVEATTACK; } }

    protected override void CustomDefinition()
    {
      target_troop = null;

      TargetTroop = ValueInput<Troop>("TargetTroop", null);
      Destination = ValueInput<Vector3>("Destination");
      RoutePosList = ValueInput<List<Transform>>("RoutePosList", new List<Transform>());
      ForceRefreshRoutePosList = ValueInput<bool>("ForceRefreshRoutePosList", false);
      NormalizeHeight = ValueInput<bool>("NormalizeHeight", true);
      IsWait = ValueInput<bool>("IsWait", false);
      IsMoveOnly = ValueInput<bool>("IsMoveOnly", false);

      TroopOutPut = ValueOutput<Troop>("TroopOutPut");
      HaveEssentialTarget = ValueOutput<bool>("HaveEssentialTarget");
      HaveReachDestination = ValueOutput<bool>("HaveReachDestination");
    }

    //先做状态更新 再调用成功后输出信号
    protected override IEnumerator CoDoAction(Flow flow)
    {
      DoAction(flow);

      // Captured after DoAction, so the wait uses the troop and wait flag of this run.
      Troop t = target_troop;
      bool waited = _isWait;
      if (t != null && waited)
      {
        while (!t.IsCommandFinished)
          yield return null;
      }

      if (null != target_troop)
      {
        Troop troop_for_fly = target_troop;
        if (null != target_troop.CarrierPlatform && null != target_troop.CarrierPlatform.ParentTroop)
          troop_for_fly = target_troop.CarrierPlatform.ParentTroop;
        // Compares the carrier-aware troop's next agent position with the node it was sent to,
        // both normalized the same way. If they match, that node counts as reached. The list is
        // non-empty here because DoAction has initialized it.
        if (GetPostionWithNormalizeCheck(troop_for_fly.Units[0].Agent.nextPosition,normalizedHeight) == GetPostionWithNormalizeCheck(route_pos_list[route_index_rec],normalizedHeight))
          route_index = route_index_rec;
      }

      // Example: two route transforms plus a new destination give three entries, so arrival means
      // route_index == 2. This path only ever sets the flag to true.
      if (route_index == (route_pos_list.Count - 1))
        have_reach_destination = true;

      flow.SetValue(HaveReachDestination, have_reach_destination);
      yield return Exit;
    }

    protected Vector3 GetPostionWithNormalizeCheck(Vector3 target_pos, bool need_normalize)
    {
      if (need_normalize)
      {
        target_pos = GameUtility.NormalizePositionV3(target_pos, true);
      }
      else
      {
        target_pos = GameUtility.NormalizePositionExceptY(target_pos);
      }

      return target_pos;
    }

    /// <summary>
    /// Returns true only when NavMesh.CalculatePath yields a PathComplete path for the agent's type
    /// over all areas; a partial or invalid path gives false.
    /// </summary>
    protected bool CheckPosConnected(Vector3 start_pos, Vector3 end_pos, NavMeshAgent agent, int group_id)
    {
      bool ret = false;
      int agent_id = agent.agentTypeID;

      // This return happens before any link request, so there is nothing to release.
      if (agent_id == -1)
      {
        Debug.LogError("Bolt Module:Troop Move Attack With Route, check pos connected failed, invalid agent name");
        return ret;
      }

      var agentFilter = new NavMeshQueryFilter();
      var path = new NavMeshPath();

      agentFilter.agentTypeID = agent_id;
      agentFilter.areaMask = NavMesh.AllAreas;

      // The link request is held only for the duration of the path query and released by its uuid
      // before returning.
      string uuid = Singleton<GateLinkMgr>.shared.RequestLinkUpdate(group_id);

      if (!NavMesh.CalculatePath(start_pos, end_pos, agentFilter, path))
        ret = false;

      // The outcome rests on the path status alone.
      if (path.status == NavMeshPathStatus.PathComplete)
        ret = true;

      Singleton<GateLinkMgr>.shared.ReleaseLinkReq(uuid);
      return ret;
    }

    protected override void DoAction(Flow flow)
    {
      /*
       设定Troop是目标部队 包括敌方部队或我方部队
       设定Destination是目标地点 未设置时使用自身位置
       设定RoutePosList是备选路径点列表 如果到达目标点时路径不通 则会依次移动这些路径节点
       设定ForceRefreshRoutePosList是是否刷新备选路径清单
       设定NormalizeHeight是是否标准化高度 在平原操作时通常开启 true 在有海拔差异时通过gate link关闭 false
      */
      //获取备选路径清单
      target_troop = BoltUtil.GetTroop(flow, TargetTroop);
      // An unset destination falls back to the flow's game object position.
      destination_pos = BoltUtil.HasNoValue(flow, Destination) ? gameObject(flow).transform.position : flow.GetValue<Vector3>(Destination);
      _isMoveOnly = BoltUtil.HasNoValue(flow, IsMoveOnly) ? false : flow.GetValue<bool>(IsMoveOnly);

      var force_refresh = BoltUtil.HasNoValue(flow, ForceRefreshRoutePosList) ? false : flow.GetValue<bool>(ForceRefreshRoutePosList);
      // Forcing a refresh also restarts progress, since both indexes are reset during the rebuild.
      if (force_refresh)
        route_init = false;

      if (!route_init)
      {
        route_pos_list.Clear();

        if (BoltUtil.HasNoValue(flow, RoutePosList))
        {
          route_pos_list = new List<Vector3>();
        }
        else
        {
          // Null transforms are skipped, so the node count can be smaller than the input count.
          List<Transform> _list = new List<Transform>();
          _list.AddRange(flow.GetValue<List<Transform>>(RoutePosList));

          for (int i = 0; i < _list.Count; i++)
          {
            if (_list[i] != null)
              route_pos_list.Add(_list[i].position);
          }
        }

        // If an equal position is already in the list it is not added again, and the last index
        // may then belong to a different node than the destination.
        if(!route_pos_list.Contains(destination_pos))
          route_pos_list.Add(destination_pos);

        route_index_rec = 0;
        route_index = 0;
        route_init = true;
      }

      // Unlike the node list, these two inputs are read on every run, so they can change between
      // triggers.
      normalizedHeight = flow.GetValue<bool>(NormalizeHeight);
      _isWait = flow.GetValue<bool>(IsWait);

      //处理当前目的地
      if (target_troop != null)
      {
        var normalize_carrier_destination = GetPostionWithNormalizeCheck(destination_pos, normalizedHeight);

        Troop troop_for_agent_check = target_troop;
        if (null != target_troop.CarrierPlatform && null != target_troop.CarrierPlatform.ParentTroop)
          troop_for_agent_check = target_troop.CarrierPlatform.ParentTroop;

        // Global flag held for the command logic and reset to false at the end of this branch.
        GameUtility.UseNormalizePositionExceptY = !normalizedHeight;

        // Connectivity is tested from the first unit's next agent position, so the troop must have
        // at least one unit here.
        bool connected = CheckPosConnected(troop_for_agent_check.Units[0].Agent.nextPosition, normalize_carrier_destination, troop_for_agent_check.Agent, troop_for_agent_check.GroupID);
        if (connected)
        {
          have_essential_target = false;

          // A complete path skips the remaining nodes, and the last node becomes the target.
          route_index_rec = (route_pos_list.Count - 1);
          troop_for_agent_check.SetDestination(normalize_carrier_destination);
          // The destination may be shifted to avoid overlap with other troops, so the arrival
          // check below compares against the shifted position.
          normalize_carrier_destination = Singleton<TroopMgr>.shared.SetDestinationAndAvoidTroopOverlap(troop_for_agent_check, normalize_carrier_destination, false, true, true);
          if (GetPostionWithNormalizeCheck(troop_for_agent_check.Units[0].Agent.nextPosition, normalizedHeight) == GetPostionWithNormalizeCheck(normalize_carrier_destination,normalizedHeight))
          {
            route_index = route_index_rec;
          }
          else
          {
            // The command is issued only when the troop is not already at the adjusted point.
            troop_for_agent_check.ExecuteCommand(TroopCommand, normalize_carrier_destination);
          }
        }
        else
        {
          //路径不通 寻求备选路径
          for (int i = route_index; i < route_pos_list.Count; i++)
          {
            // Scans from the confirmed node onward. Nodes with a complete path are passed over;
            // the first node without one is handled, and then the loop ends.
            Vector3 r = GetPostionWithNormalizeCheck(route_pos_list[i], normalizedHeight);
            if (!CheckPosConnected(troop_for_agent_check.Units[0].Agent.nextPosition, r, troop_for_agent_check.Agent, troop_for_agent_check.GroupID))
            {
              // The chosen point is the node itself if it is reachable. When there is no partial
              // path with more than one corner, a suggested reachable position is used instead.
              // Otherwise the last corner of the partial path is used.
              var p = NavMeshExtensions.IsPosReachable(troop_for_agent_check.Units[0].Agent.nextPosition, r, troop_for_agent_check.Units[0].Agent.agentTypeID);
              bool reachable = p.Item1;
              var path = p.Item2;
              if (reachable)
              {
                normalize_carrier_destination = r;
              }
              else if (path == null || path.corners.IsNullOrEmpty() || path.corners.Length <= 1)
              {
                normalize_carrier_destination = NavMeshExtensions.SuggestPosReachable(troop_for_agent_check.Units[0].Agent.nextPosition, r, troop_for_agent_check.Agent.agentTypeID, (v) => { return GameUtility.NormalizePositionV3(v); }, GameUtility.GridSize);
              }
              else
              {
                normalize_carrier_destination = path.corners[path.corners.Length - 1];
              }

              //仅在当前节点判断是否存在应攻击的目标
              if (i == route_index)
              {
                // The enemy check runs only for the confirmed node. Example: the troop is 10 from
                // the node, the chosen point is 12 from it and the nearest target is 6 from it.
                // The chosen point gets no closer than the troop already is and the enemy is
                // nearer, so the flag is set and the loop exits without issuing a move.
                if (target_troop.NearestTarget != null)
                {
                  float enemy_troop_dir = Vector3.Distance(target_troop.NearestTarget.transform.position, r);
                  float my_dir = Vector3.Distance(target_troop.Agent.nextPosition, r);

                  if (Vector3.Distance(normalize_carrier_destination, r) >= my_dir && enemy_troop_dir < my_dir)
                  {
                    have_essential_target = true;
                    break;
                  }
                  else
                  {
                    have_essential_target = false;
                  }
                }
                else
                {
                  have_essential_target = false;
                }
              }

              // This node becomes confirmed once the troop's position matches it. That is checked
              // here against the chosen point, or in CoDoAction against the node itself.
              route_index_rec = i;
              if (GetPostionWithNormalizeCheck(troop_for_agent_check.Units[0].Agent.nextPosition, normalizedHeight) == GetPostionWithNormalizeCheck(normalize_carrier_destination,normalizedHeight))
              {
                route_index = route_index_rec;
              }
              else
              {
                // Both the troop's destination and its agent's destination are set before the
                // command is issued.
                troop_for_agent_check.SetDestination(normalize_carrier_destination);
                troop_for_agent_check.Agent.SetDestination(normalize_carrier_destination);

                troop_for_agent_check.ExecuteCommand(TroopCommand, normalize_carrier_destination);
              }
              break;
            }
          }
        }

        //到达最终目标地点
        have_reach_destination = route_index == (route_pos_list.Count - 1);

        // Resets the global flag so later code does not inherit this unit's height mode.
        GameUtility.UseNormalizePositionExceptY = false;
      }

      // Outputs are written even with no troop; the flags then keep their values from the previous
      // run.
      flow.SetValue(HaveReachDestination, have_reach_destination);

      //是否应该攻击
      flow.SetValue(HaveEssentialTarget, have_essential_target);

      //output 本身
      flow.SetValue(TroopOutPut, target_troop);

      //本单元没有进入结束状态时,因为进入的等待是Coroutine。所以要直接报错
      if (_isWait && !flow.isCoroutine)
        throw new System.Exception(string.Format("Event's coroutine should set to true if IsWait is set to true {0}", this));
    }
  }
}
