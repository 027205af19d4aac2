/*
 * Defines a troop ability that reports itself as Interactive and can attach a new
 * Ability_Interactive_Troop_Base driver to a troop, started with an interactive object.
 */
using Mivador.Unit;
using UnityEngine;

public class Ability_InteractiveObj_Base : TroopAbilityBase
{
    public virtual string _interactiveObjType { get; set; }

    /// <summary>
    ///  添加交互类物体的驱动 , 这种模式下，不同的交互类型应产生不同的 Ability 类
    /// </summary>
    /// <param name="troop"></param>
    /// <param name="iob"></param>
    public virtual void AddInteractiveTroop(Troop troop,  InteractiveObj_Base iob)
    {
        // AddComponent always adds another instance, so each call stacks a new driver on the
        // troop.
        troop.gameObject.AddComponent<Ability_Interactive_Troop_Base>().MainStart(iob);
    }
    public override TroopAbilityTypeEnum AbilityType { get { return TroopAbilityTypeEnum.Interactive; } set { } }

}
