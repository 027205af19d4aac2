using UnityEngine;
using static UnityEngine.UI.GridLayoutGroup;
using Photon.Pun;
using Unity.VisualScripting;

/// <summary>
/// Visual script node that reads the siege tower component from a GameObject.
/// </summary>
[UnitCategory("攻城器操作")]
[UnitTitle("从GameObject获取井栏TU")]
[TypeIcon(typeof(IUnit))]
public class SiegeTowerExtract : BoltCustomSimpleUnit
{
    /// <summary>
    /// 挂有井栏单位的GameObject
    /// </summary>
    [DoNotSerialize]
    [PortLabel("GameObject")]
    public ValueInput GameObj { get; private set; }

    [DoNotSerialize]
    [PortLabel("SiegeTowerTroopUnit")]
    public ValueOutput SiegeTowerTroopUnit { get; private set; }

    protected override void CustomDefinition()
    {
        // Define ports.
        GameObj = ValueInput<GameObject>("gameObject");
        // Returns null when the object has no such component, and fails on a null object.
        SiegeTowerTroopUnit = ValueOutput<TroopUnitSiegeTowerForAbility>(nameof(SiegeTowerTroopUnit)
            , (flow) =>
            {
                var go = flow.GetValue<GameObject>(GameObj);
                return go.GetComponent<TroopUnitSiegeTowerForAbility>();
            });
    }

    /// <summary>
    /// Only the value output does the work, so the action is empty.
    /// </summary>
    protected override void DoAction(Flow flow)
    {
    }
}
