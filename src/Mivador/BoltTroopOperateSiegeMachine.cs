/*
 * Registers a troop as an operator candidate for a siege machine and reports through Exit or
 * ExitIfFailed whether it became the operator. DoAction registers the candidate and sends the
 * troop toward the machine. _CoDoAction then polls each frame until an operator is ready, so the
 * unit has to run as a coroutine.
 */
using System.Collections;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.AI;
using Unity.VisualScripting;

namespace Mivador
{
  [UnitCategory("部队")]
  [UnitTitle("(Command) 给攻城器指派操作员及护卫部队")]
  [UnitSubtitle("给攻城器指派操作员及护卫部队，必须使用协程")]
  [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
  public class BoltTroopOperateSiegeMachine : BoltCustomUnitWithControlPort
  {
    [DoNotSerialize]
    [NullMeansSelf]
    [PortLabel("操作员部队 (Troop)")]
    public ValueInput Troop { get; private set; }

    [DoNotSerialize]
    [PortLabel("攻城器 (Troop)")]
    public ValueInput SiegeMachine { get; private set; }

    [DoNotSerialize]
    [PortLabel("如果失败")]
    public ControlOutput ExitIfFailed { get; private set; }

    protected override void CustomDefinition()
    {
      Troop = ValueInput<Troop>("Troop", null);
      SiegeMachine = ValueInput<Troop>("SiegeMachine");
      ExitIfFailed = ControlOutput("ExitIfFailed");

      // Declares that entering can lead to the failure output as well as the normal exit.
      Succession(Enter, ExitIfFailed);
    }

    protected override IEnumerator CoDoAction(Flow flow)
    {
      DoAction(flow);
      // Yields one frame after the command is issued.
      yield return null;
    }

    //先做状态更新 再调用成功后输出信号
    protected override IEnumerator _CoDoAction(Flow flow)
    {
      yield return CoDoAction(flow);
      bool success = false;
      Troop t = BoltUtil.GetTroop(flow, Troop);
      Troop goSiegeMachine = flow.GetValue<Troop>(SiegeMachine);

      Troop siege_machine_troop = null;
      bool aborted = false;
      // Polls once per frame and aborts if either troop is missing or has no units, or if the
      // machine has no TroopOperator. Waiting stops once any operator is ready.
      while (true)
      {
        siege_machine_troop = goSiegeMachine;
        if (null == t || t.Units.Count == 0 || null == siege_machine_troop || siege_machine_troop.Units.Count == 0 || null == siege_machine_troop.TroopOperator)
        {
          aborted = true;
          break;
        }

        if (siege_machine_troop.TroopOperator.AtLeastOneOperatorIsReady)
          break;

        yield return null;
      }

      // Success requires the machine's operator to be this troop; any other operator leads to
      // ExitIfFailed.
      if (!aborted && siege_machine_troop.Operator == t)
        success = true;

      yield return success ? Exit : ExitIfFailed;
    }

    protected override void DoAction(Flow flow)
    {
      Troop t = BoltUtil.GetTroop(flow, Troop);
      Troop goSiegeMachine = flow.GetValue<Troop>(SiegeMachine);

      if (null == t || null == goSiegeMachine)
        return;

      if (t.Units.Count == 0)
        return;

      Troop siege_machine_troop = goSiegeMachine;
      if (null != siege_machine_troop && null != siege_machine_troop.TroopOperator)
      {
        // Special battle statuses are cleared before the troop is registered and ordered to
        // move-attack toward the machine's position.
        t.ClearAllSpecialBattleStatus();
        siege_machine_troop.TroopOperator.AddOperatorCandidate(t);
        t.ExecuteCommand(TroopCommandEnum.MOVEATTACK, siege_machine_troop.transform.position);
      }
    }
  }
}
