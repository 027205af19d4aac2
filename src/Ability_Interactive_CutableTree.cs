/*
 * Ability definition for cuttable trees: it returns a fixed object type string, uses the localized
 * description for every level, and attaches and starts the troop-side cutting component.
 */
using Mivador.Unit;
using UnityEngine;

public class Ability_Interactive_CutableTree : Ability_InteractiveObj_Base
{
    public override string _interactiveObjType { get { return "INTERACTIVEOBJ_CUTABLETREE"; } set { } }

    public override void Init()
    {
        base.Init();
    }
    public override string DescriptionByLevelStartFrom1(int level)
    {
        return LocalizedDataDescription();
    }
    /// <summary>
    /// Setting stores into DataDescription, yet reads return LocalizedDataDescription, so a value
    /// that was set is not read back here.
    /// </summary>
    public override string Description { get { return LocalizedDataDescription(); } set { DataDescription = value; } }
    
    public override void OnTroopUnitsReady(Troop t)
    {
        base.OnTroopUnitsReady(t);
    }
    public override void AddInteractiveTroop(Troop troop, InteractiveObj_Base iob)
    {
        troop.gameObject.AddComponent<Ability_InteractiveObj_CutableTree_Troop>().MainStart(iob);
    }
}
