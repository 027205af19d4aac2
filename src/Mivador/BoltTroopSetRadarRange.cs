/*
 * A visual-scripting command node that stores custom radar settings on a troop as named
 * properties, or removes them so the troop falls back to its defaults. The ResetDefault header
 * toggle chooses which. The same toggle decides in CustomDefinition whether the detection ports
 * exist and in DoAction which branch runs. The output port re-resolves the input troop for
 * chaining.
 */
using Unity.VisualScripting;
using UnityEngine;
using Mivador.Unit;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Command) 设置部队雷达范围")]
    [UnitSubtitle("设置部队雷达范围")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopSetRadarRange : BoltCustomSimpleUnit
    {
        [SerializeField]
        [UnitHeaderInspectable("恢复默认数据？")]
        public bool ResetDefault = false;

        [DoNotSerialize]
        [NullMeansSelf]
        [PortLabel("部队 (Troop)")]
        public ValueInput Troop { get; private set; }

        [DoNotSerialize]
        [PortLabel("雷达探测类型")]
        public ValueInput DetectType { get; private set; }

        [DoNotSerialize]
        [PortLabel("雷达探测范围")]
        public ValueInput DetectRange { get; private set; }

        [DoNotSerialize]
        [PortLabel("雷达探测高度(球形此项无效)")]
        public ValueInput DetectHeight { get; private set; }

        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueOutput TroopOutPut { get; private set; }

        protected override void CustomDefinition()
        {
            Troop = ValueInput<Unit.Troop>("Troop", null);

            TroopOutPut = ValueOutput("TroopOutPut", (Flow flow) =>
            {
                return BoltUtil.GetTroop(flow, Troop);
            });

            // In reset mode these three ports are never created, and the reset branch of DoAction
            // never reads them.
            if (!ResetDefault)
            {
                DetectType = ValueInput("DetectType", TroopUnitMgr.DetectTypeEnum.Cylinder);
                DetectRange = ValueInput("DetectRange", Vector2.zero);
                DetectHeight = ValueInput("DetectHeight", Vector2.zero);
            }
        }

        protected override void DoAction(Flow flow)
        {
            Troop troop = BoltUtil.GetTroop(flow, Troop);
            // Unlike the stalemate node, a missing troop is logged as an error before returning.
            if (null == troop)
            {
                Debug.LogError($"Invalid Troop on setting Radar Range");
                return;
            }

            if (ResetDefault)
            {
                // All four keys written by the other branch are removed, including the
                // RadarCustomData flag.
                troop.RemoveProperty("RadarCustomData");
                troop.RemoveProperty("RadarDetectTypeEnum");
                troop.RemoveProperty("RadarDetectRange");
                troop.RemoveProperty("RadarDetectHeight");
            }
            else
            {
                TroopUnitMgr.DetectTypeEnum detectTypeEnum = flow.GetValue<TroopUnitMgr.DetectTypeEnum>(DetectType);
                Vector2 detectRange = flow.GetValue<Vector2>(DetectRange);
                Vector2 detectHeight = flow.GetValue<Vector2>(DetectHeight);

                // RadarCustomData is stored as true alongside the three values, so the set matches
                // the four keys the reset branch removes.
                troop.AddProperty("RadarCustomData", true);
                troop.AddProperty("RadarDetectTypeEnum", detectTypeEnum);
                troop.AddProperty("RadarDetectRange", detectRange);
                troop.AddProperty("RadarDetectHeight", detectHeight);
            }
        }
    }
}
