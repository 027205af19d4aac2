/*
 * Gives a troop a tree-cutting job: MainStart starts the per-unit cutting workers through the base
 * class, marks the object active, and only after that links the tree back to this component.
 */
using Mivador.Unit;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
public class Ability_InteractiveObj_CutableTree_Troop : Ability_Interactive_Troop_Base
{
    public List<TroopUnit> freeTu;
    public InteractiveObj_CutableTree cutableTree;
    public override void MainStart(InteractiveObj_Base iob)
    {
        StartInteractive<Ability_Interactive_CutableTree_WorkerThread>(iob);
        iob.StartIteractive();
        this.cutableTree = iob as InteractiveObj_CutableTree;
        this.cutableTree.abilityTroop = this;
    }

    public override void RefreshData()
    {
        base.RefreshData();
    }
}
