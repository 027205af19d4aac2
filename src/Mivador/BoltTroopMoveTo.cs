/*
 * Sends a troop, or its carrier's parent troop, to a position first adjusted to a reachable
 * navmesh point and then shifted away from overlapping troops, optionally waiting until the
 * command finishes. DoAction issues the command and CoDoAction adds the wait. Subclasses can
 * override TroopCommand and BeforeExecuteCommand to change the command or to act on the troop just
 * before it is issued.
 */
using System.Collections;
using Mivador.Unit;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{
  [UnitCategory("部队")]
  [UnitTitle("(Command) 部队移动到")]
  [UnitSubtitle("部队移动到指定位置")]
  [TypeIcon(typeof(Timer))]
  public class BoltTroopMoveTo : BoltCustomUnitWithControlPort
  {
    /// <summary>
    /// Troop read from the input on the last run. CoDoAction waits on this troop's command state,
    /// not on the carrier parent that received the command.
    /// </summary>
    protected Troop _last;
    protected bool _isWait; //是否等待结束(WaitToEndThenTriggerNextOutPutPort if isWait is true)

    [DoNotSerialize]
    [NullMeansSelf]
    [PortLabel("部队 (Troop)")]
    public ValueInput Troop { get; private set; }

    [DoNotSerialize]
    [NullMeansSelf]
    [PortLabel("目标地点 (Vector3,Self)")]
    public ValueInput Destination { get; private set; }

    [DoNotSerialize]
    [PortLabel("是否标准化坐标高度")]
    public ValueInput NormalizeHeight { get; private set; }

    [DoNotSerialize]
    [PortLabel("是否等待结束 (等待部队移动到指定位置后，动作结束)")]
    public ValueInput IsWait { get; private set; }

    [DoNotSerialize]
    [PortLabel("部队 (Troop)")]
    public ValueOutput TroopOutPut { get; private set; }

    protected override void CustomDefinition()
    {
      _last = null;

      Troop = ValueInput<Troop>("Troop", null);
      Destination = ValueInput<Vector3>("Destination");
      NormalizeHeight = ValueInput<bool>("NormalizeHeight", true);
      IsWait = ValueInput<bool>("IsWait", false);
      TroopOutPut = ValueOutput<Troop>("TroopOutPut");
    }

    //先做状态更新 再调用成功后输出信号
    protected override IEnumerator CoDoAction(Flow flow)
    {
      DoAction(flow);

      // Captured from the run just performed; with no troop given, Exit fires at once.
      Troop t = _last;
      bool waited = _isWait;
      if (t != null && waited)
      {
        while (!t.IsCommandFinished)
          yield return null;
      }

      yield return Exit;
    }

    //处理用户输入
    protected override void DoAction(Flow flow)
    {
      _last = BoltUtil.GetTroop(flow, Troop);
      // An unset destination falls back to the flow's game object position.
      Vector3 targetPosition = BoltUtil.HasNoValue(flow, Destination) ? gameObject(flow).transform.position : flow.GetValue<Vector3>(Destination);

      bool normalizedHeight = flow.GetValue<bool>(NormalizeHeight);
      _isWait = flow.GetValue<bool>(IsWait);
      if (_last != null)
      {
        if (normalizedHeight)
        {
          targetPosition = GameUtility.NormalizePositionV3(targetPosition, true);
        }
        else
        {
          targetPosition = GameUtility.NormalizePositionExceptY(targetPosition);
        }

        // Global flag held for the command logic and reset to false at the end of this branch.
        GameUtility.UseNormalizePositionExceptY = !normalizedHeight;

        Troop normal_troop = _last;
        if (null != _last.CarrierPlatform && null != _last.CarrierPlatform.ParentTroop)
          normal_troop = _last.CarrierPlatform.ParentTroop;

        // Special battle statuses are cleared before the move is planned.
        normal_troop.ClearAllSpecialBattleStatus();

        // With normalized height, suggested positions pass through the same normalization;
        // otherwise they pass through unchanged, and the extra true argument is supplied.
        if (normalizedHeight)
        {
          targetPosition = NavMeshExtensions.SuggestPosReachable(normal_troop.transform.position, targetPosition, normal_troop.Agent.agentTypeID, (v) => { return GameUtility.NormalizePositionV3(v); }, GameUtility.GridSize);
        }
        else
        {
          targetPosition = NavMeshExtensions.SuggestPosReachable(normal_troop.transform.position, targetPosition, normal_troop.Agent.agentTypeID, (v) => { return v; }, GameUtility.GridSize,true);
        }
        normal_troop.SetDestination(targetPosition);
        // The destination may be shifted to avoid overlap, and the shifted value is what both the
        // hook and the command receive.
        targetPosition = Singleton<TroopMgr>.shared.SetDestinationAndAvoidTroopOverlap(normal_troop, targetPosition, false, true, true);

        BeforeExecuteCommand(normal_troop, TroopCommand, targetPosition, null);
        normal_troop.ExecuteCommand(TroopCommand, targetPosition);

        GameUtility.UseNormalizePositionExceptY = false;
      }

      flow.SetValue(TroopOutPut, _last);

      //本单元没有进入结束状态时,因为进入的等待是Coroutine。所以要直接报错
      if (_isWait && !flow.isCoroutine)
        throw new System.Exception(string.Format("Event's coroutine should set to true if IsWait is set to true {0}", this));
    }

    /// <summary>
    /// Hook run right before the command is issued; empty here.
    /// </summary>
    protected virtual void BeforeExecuteCommand(Troop t,TroopCommandEnum command,object w,object l){}

    /// <summary>
    /// Overridable command, MOVE by default.
    /// </summary>
    protected virtual TroopCommandEnum TroopCommand { get { return TroopCommandEnum.MOVE; } }
  }
}
