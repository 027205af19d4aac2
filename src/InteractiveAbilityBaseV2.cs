using UnityEngine;

/// <summary>
/// <b> 转变为支持互动的对象 </b>
/// </summary>
/// <remarks>
/// <para>1. 大兵 <see cref="Mivador.Unit.Troop"/> 对象  </para>
/// <para> -----> 2.<b> 将其转变为支持互动的对象 </b></para>
/// <para> 3. 作用于 <see cref="LORVIRA.CharAssist.SkinnedCharAssistBase"/> </para>
/// </remarks>  
public class InteractiveAbilityBaseV2 : Mivador.Unit.TroopAbilityBase
{
    /// <summary>
    /// Subclasses override this with a fixed type string whose setter ignores assigned values.
    /// </summary>
    public virtual string _interactiveObjType { get; set; }
    /// <summary>
    /// 转变对象，添加 <see cref="InteractiveAbilityTroopBaseV2"/>组件
    /// </summary>
    /// <param name="troop"></param>
    /// <param name="iob"></param>
    public virtual void AddInteractiveTroop(Mivador.Unit.Troop troop, InteractiveObjBaseV2 iob)
    {
        var itm = troop.gameObject.AddComponent<InteractiveAbilityTroopBaseV2>();
        itm.MainStart(iob);
    }
    /// <summary>
    /// The marker variant only stores the marker. It does not register the troop in any working
    /// list.
    /// </summary>
    public virtual void AddInteractiveTroop(Mivador.Unit.Troop troop, InteractiveObjMarkerBase iomb)
    {
        var itm = troop.gameObject.AddComponent<InteractiveAbilityTroopBaseV2>();
        itm.MainStart(iomb);
    }

    /// <summary>
    /// Always Interactive; assignments are ignored.
    /// </summary>
    public override TroopAbilityTypeEnum AbilityType { get => TroopAbilityTypeEnum.Interactive; set { } }
}
