/*
 * Defines a value node that returns a troop's save data on demand. The SaveData port calls
 * GetSaveData each time it is read, and DoAction does nothing, so the node has no side effects.
 */
using Mivador.Unit;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{
    /// <summary>
    /// 获得Troop的存档内容
    /// </summary>
    [UnitCategory("部队")]
    [UnitTitle("(Get) 从Troop获取Save Data")]
    [UnitSubtitle("Create troop from hero save data")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopGetSaveData : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueInput Troop { get; private set; }

        [DoNotSerialize]
        [PortLabel("存档数据 (TroopSaveData)")]
        public ValueOutput SaveData { get; private set; }

        protected override void CustomDefinition()
        {
            Troop = ValueInput<Troop>("Troop", null);
            SaveData = ValueOutput<TroopSaveData>("SaveData", flow => GetSaveData(flow));
        }

        protected override void DoAction(Flow flow)
        {
        }

        protected TroopSaveData GetSaveData(Flow flow)
        {
            var t = BoltUtil.GetTroop(flow, Troop);
            // A null troop yields null on the port; otherwise the troop's GetSaveData is called
            // with false.
            if (null == t)
                return null;
            return t.GetSaveData(false);
        }
    }
}
