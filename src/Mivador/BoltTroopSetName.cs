/*
 * A visual-scripting setter node that changes a troop's readable group name and/or readable name.
 * DoAction takes the target as a plain object and resolves it to a Troop from either a component
 * or a GameObject. It then writes only the names whose update flag is set and puts the troop on
 * the output port. Every failure path returns before the output is set.
 */
using Unity.VisualScripting;
using UnityEngine;
using Mivador.Unit;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Set) 设置部队组名、名称")]
    [UnitSubtitle("注：勾选对应选项后才会更新")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopSetName : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("目标部队(object)")]
        public ValueInput TargetTroopObject;

        [DoNotSerialize]
        [PortLabel("更新部队组名(bool)")]
        public ValueInput UpdateTroopGroupName;

        [DoNotSerialize]
        [PortLabel("部队组名(string)")]
        public ValueInput NewTroopGroupName;

        [DoNotSerialize]
        [PortLabel("更新部队名(bool)")]
        public ValueInput UpdateTroopName;

        [DoNotSerialize]
        [PortLabel("部队名(string)")]
        public ValueInput NewTroopName;

        [DoNotSerialize]
        [PortLabel("修改后的部队(Troop)")]
        public ValueOutput Troop;

        protected override void CustomDefinition()
        {
            TargetTroopObject = ValueInput<object>("TargetTroopObject", null);
            UpdateTroopGroupName = ValueInput<bool>("UpdateTroopGroupName", false);
            NewTroopGroupName = ValueInput<string>("NewTroopGroupName", string.Empty);
            UpdateTroopName = ValueInput<bool>("UpdateTroopName", false);
            NewTroopName = ValueInput<string>("NewTroopName", string.Empty);

            // The output is created with no getter, so its value comes only from the flow.SetValue
            // at the end of DoAction.
            Troop = ValueOutput<Unit.Troop>("Troop", null);
        }

        protected override void DoAction(Flow flow)
        {
            object targetTroopObject = flow.GetValue(TargetTroopObject);
            if (null == targetTroopObject)
            {
                Debug.LogError("Bolt Set Troop Name Error, Invalid Troop Object");
                return;
            }

            Unit.Troop targetTroop;
            switch (targetTroopObject)
            {
                // The 'as' cast means a component of any other type resolves to null and is
                // reported by the check below.
                case Component comp:
                    targetTroop = comp as Unit.Troop;
                    break;
                // A GameObject is searched for a Troop component on itself. One without it also
                // ends in the error below.
                case GameObject go:
                    targetTroop = go.GetComponent<Unit.Troop>();
                    break;
                // Any other object type exits here without logging and without setting the output.
                default:
                    targetTroop = null;
                    return;
            }
            if (null == targetTroop)
            {
                Debug.LogError("Bolt Set Troop Name Error, Invalid Troop Component or the all Troop Units are already dead");
                return;
            }

            bool updateTroopGroupName = flow.GetValue<bool>(UpdateTroopGroupName);
            string newTroopGroupName = flow.GetValue<string>(NewTroopGroupName);

            bool updateTroopName = flow.GetValue<bool>(UpdateTroopName);
            string newTroopName = flow.GetValue<string>(NewTroopName);

            // Each flag gates only its own name. For example, with only updateTroopName true, the
            // group name stays as it was even if NewTroopGroupName carries a value.
            if (updateTroopGroupName)
            {
                targetTroop.TroopReadableGroupName = newTroopGroupName;
            }
            if (updateTroopName)
            {
                targetTroop.TroopReadableName = newTroopName;
            }

            flow.SetValue(Troop, targetTroop);
        }
    }
}
