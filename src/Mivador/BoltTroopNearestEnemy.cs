/*
 * Finds the closest enemy for a troop: its nearest target regardless of radar range or, failing
 * that, the closest living enemy-team building with the MainGate property. Each of the four
 * outputs calls NearestEnemy again when it is requested, so DoAction has nothing to do.
 */
using Mivador.Unit;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
  [UnitCategory("部队")]
  [UnitTitle("(Get) 获取距离最近的敌人")]
  [UnitSubtitle("无视雷达距离")]
  [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
  public class BoltTroopNearestEnemy : BoltCustomSimpleUnit
  {
    [DoNotSerialize]
    [PortLabel("部队(self,Troop)")]
    public ValueInput Troop { get; private set; }

    [DoNotSerialize]
    [PortLabel("最近的敌方部队(Troop)")]
    public ValueOutput TroopEnemy { get; private set; }

    [DoNotSerialize]
    [PortLabel("最近的敌方部队位置(Vector3)")]
    public ValueOutput PosTroopEnemy { get; private set; }

    [DoNotSerialize]
    [PortLabel("最近的敌方单位(GameObject)")]
    public ValueOutput UnitEnemy { get; private set; }

    [DoNotSerialize]
    [PortLabel("最近的敌方单位位置(Vector3)")]
    public ValueOutput PosUnitEnemy { get; private set; }

    protected override void CustomDefinition()
    {
      Troop = ValueInput<Troop>("Troop");
      TroopEnemy = ValueOutput<Troop>("TroopEnemy", (f) => NearestEnemy(f, Troop)?.ParentTroop);
      // With no enemy found, both position outputs fall back to the flow's game object position.
      PosTroopEnemy = ValueOutput<Vector3>("PosTroopEnemy", (f) => NearestEnemy(f, Troop)?.ParentTroop?.transform?.position ?? gameObject(f).transform.position);
      UnitEnemy = ValueOutput<GameObject>("UnitEnemy", (f) => NearestEnemy(f, Troop)?.gameObject);
      PosUnitEnemy = ValueOutput<Vector3>("PosUnitEnemy", (f) => NearestEnemy(f, Troop)?.gameObject.transform.position ?? gameObject(f).transform.position);
    }

    protected override void DoAction(Flow flow)
    {
    }

    protected TroopUnit NearestEnemy(Flow flow, ValueInput v)
    {
      Troop t = BoltUtil.GetTroop(flow, v);

      TroopUnit result = t?.NearestTargetRegardlessRadarRange;
      // Buildings are scanned only when there is no target and the troop is present; a null troop
      // yields null.
      if (null == result && null!=t)
      {
        float nearestDis = float.PositiveInfinity;
        foreach (var b in Singleton<TroopUnitMgr>.shared.Buildings)
        {
          if (b == null || !b.IsUnitAlive)
            continue;

          // Teams are compared through group IDs, so buildings from another group in the same team
          // are skipped.
          if (TroopTeamMgr.GetTeamByGroupID(t.GroupID) == TroopTeamMgr.GetTeamByGroupID(b.GroupID))
            continue;

          if (b.ContainProperty("MainGate"))
          {
            // Squared distance keeps the same ordering as real distance without a square root.
            // Because the comparison is strict, the first building wins a tie.
            float dis = (b.MassCenter - t.transform.position).sqrMagnitude;
            if (dis < nearestDis)
            {
              nearestDis = dis;
              result = b;
            }
          }
        }
      }

      return result;
    }
  }
}
