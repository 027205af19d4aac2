/*
 * A visual scripting unit that takes an array of GameObjects or Components and outputs the
 * TroopUnit whose IUnitHealth reports the lowest HP. DoAction stores the pick in _last and sets
 * the value output. ChooseOuput reads _last to choose Exit, or ExitIfEmpty when nothing qualified.
 */
using System;
using Unity.VisualScripting;
using UnityEngine;
using Mivador;
using Mivador.Unit;

namespace Mivador
{
[UnitCategory("选择")]
[UnitTitle("从 单位数组(A) 中选择 血量最少的单位")]
[UnitSubtitle("单位数组 中的对象须拥有 IUnitHealth 组件")]
[TypeIcon(typeof(Unity.VisualScripting.IUnit))]
//继承自BoltCustomSimpleUnitWithControlPort
public class SelectTroopUnitByLowestHP : BoltCustomSimpleUnitWithControlPort
{
    private object _last;
    
    [DoNotSerialize]
    [PortLabel("单位数组(A,TroopUnit)")]
    public ValueInput UnitArray { get; private set; }
    
    [DoNotSerialize]
    [PortLabel("输出(TroopUnit)")]
    public ValueOutput UnitOutput { get; private set; }
    
    [DoNotSerialize]
    [PortLabel("如果结果为空")]
    public ControlOutput ExitIfEmpty { get; private set; }

    protected override void CustomDefinition()
    {
        UnitArray = ValueInput<object[]>("UnitArray", null);
        UnitOutput = ValueOutput<object>("UnitOutput");
        ExitIfEmpty = ControlOutput("ExitIfEmpty");
        Succession(Enter, ExitIfEmpty);
    }

    // 自定义单位行为
    protected override void DoAction(Flow flow)
    {
        _last = SelectLowestHPUnit(flow);
        flow.SetValue(UnitOutput, _last);
    }

    protected override ControlOutput ChooseOuput(Flow flow)
    {
        if (_last != null)
            return Exit;
        else
            return ExitIfEmpty;
    }

    // 从数组中查找血量最少的单位
    private object SelectLowestHPUnit(Flow flow)
    {
        // An unconnected input, or a null or empty array, yields null, which sends the flow to
        // ExitIfEmpty.
        if (BoltUtil.HasNoValue(flow, UnitArray))
            return null;

        var options = flow.GetValue<object[]>(UnitArray);
        if (options == null || options.Length == 0)
            return null;

        object best = null;
        int minHP = Int32.MaxValue;
        foreach (var option in options)
        {
            // 尝试获取 TroopUnit 组件
            TroopUnit unit = null;
            if (option is GameObject go)
                unit = go.GetComponentInChildren<TroopUnit>();
            else if (option is Component comp)
                unit = comp.GetComponentInChildren<TroopUnit>();

            if (null != unit)
            {
                // HP is read from the unit or its children. Units without IUnitHealth are skipped.
                var hpComp = unit.GetComponentInChildren<IUnitHealth>();
                // The strict comparison keeps the first of equal values, so HP 40, 25, 25 picks
                // the second entry. An HP of Int32.MaxValue never qualifies.
                if (hpComp != null && hpComp.HP < minHP)
                {
                    minHP = hpComp.HP;
                    // The TroopUnit is returned, not the array element it was found under.
                    best = unit;
                }
            }
        }
        return best;
    }
}
}
