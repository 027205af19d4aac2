/*
 * A visual scripting unit that takes an array of GameObjects or Components and outputs the Troop
 * with the fewest units. DoAction stores the pick in _last and sets the value output. ChooseOuput
 * then reads _last to follow Exit when a troop was found and ExitIfEmpty otherwise, so the two
 * rely on running in that order on the same unit.
 */
using System;
using Unity.VisualScripting;
using UnityEngine;
using Mivador;
using Mivador.Unit;

namespace Mivador
{
[UnitCategory("选择")]
[UnitTitle("从 部队数组(A) 中选择 人数最少的部队")]
[UnitSubtitle("部队数组 中的对象须拥有 Troop 组件")]
[TypeIcon(typeof(Unity.VisualScripting.IUnit))]
//继承自BoltCustomSimpleUnitWithControlPort
public class SelectTroopByMinUnitCount : BoltCustomSimpleUnitWithControlPort
{
    private object _last;
    
    [DoNotSerialize]
    [PortLabel("部队数组(A, Troop)")]
    public ValueInput TroopArray { get; private set; }
    
    [DoNotSerialize]
    [PortLabel("输出(Troop)")]
    public ValueOutput TroopOutput { get; private set; }
    
    [DoNotSerialize]
    [PortLabel("如果结果为空")]
    public ControlOutput ExitIfEmpty { get; private set; }

    protected override void CustomDefinition()
    {
        TroopArray = ValueInput<object[]>("TroopArray", null);
        TroopOutput = ValueOutput<object>("TroopOutput");
        ExitIfEmpty = ControlOutput("ExitIfEmpty");
        // Declares that entering can lead to ExitIfEmpty, so the graph shows that control link.
        Succession(Enter, ExitIfEmpty);
    }

    // 自定义单位行为
    protected override void DoAction(Flow flow)
    {
        _last = SelectMinimum(flow);
        flow.SetValue(TroopOutput, _last);
    }

    protected override ControlOutput ChooseOuput(Flow flow)
    {
        if (_last != null)
            return Exit;
        else
            return ExitIfEmpty;
    }

    // 从数组中查找人数最少的部队
    private object SelectMinimum(Flow flow)
    {
        // An unconnected input, or a null or empty array, yields null, which sends the flow to
        // ExitIfEmpty.
        if (BoltUtil.HasNoValue(flow, TroopArray))
            return null;

        var options = flow.GetValue<object[]>(TroopArray);
        if (options == null || options.Length == 0)
            return null;

        object best = null;
        int minCount = Int32.MaxValue;
        foreach (var option in options)
        {
            // 尝试获取 Troop 组件
            Troop troop = null;
            if (option is GameObject go)
                troop = go.GetComponentInChildren<Troop>();
            else if (option is Component comp)
                troop = comp.GetComponentInChildren<Troop>();

            // Entries with no Troop or no Units list get Int32.MaxValue and can never win, because
            // only a strictly smaller count replaces the best. Counts 5, 3, 3 pick the first troop
            // with 3.
            int count = troop?.Units?.Count ?? Int32.MaxValue;
            if (count < minCount)
            {
                minCount = count;
                // The Troop component is returned, not the object that was given in the array.
                best = troop;
            }
        }
        return best;
    }
}
}
