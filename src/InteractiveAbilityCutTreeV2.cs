/*
 * Cut-tree variant of the interactive troop ability: it reports its type as INTERACTIVE_CUTTREE
 * and uses the localized data description for every level. When a troop is made interactive, it
 * attaches InteractiveAbilityCutTreeTroopV2 instead of the base troop component and hands it
 * dustPrefab.
 */
using UnityEngine;
/// <summary>
/// 树障碍/可砍树 
/// </summary>
public class InteractiveAbilityCutTreeV2 : InteractiveAbilityBaseV2
{
    public GameObject dustPrefab;
    public override string _interactiveObjType { get => "INTERACTIVE_CUTTREE"; set { } }
    public override void Init()
    {
        base.Init();

    }

    /// <summary>
    /// The level argument is ignored, so every level gets the same localized text.
    /// </summary>
    public override string DescriptionByLevelStartFrom1(int level)
    {
        return base.LocalizedDataDescription();
    }

    public override string Description { get => base.LocalizedDataDescription();
        set => this.DataDescription = value; }


    public override void OnTroopUnitsReady(Mivador.Unit.Troop t)
    {
        base.OnTroopUnitsReady(t);

    }



    public override void AddInteractiveTroop(Mivador.Unit.Troop troop, InteractiveObjBaseV2 iob)
    {
        var itm = troop.gameObject.AddComponent<InteractiveAbilityCutTreeTroopV2>();
        itm.dustPrefab=dustPrefab;
        itm.CutTreeTroopStart(iob,dustPrefab);
    }

}
