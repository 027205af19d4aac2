/*
 * Troop-side ability for falling rocks: its fixed type string lets StartInteractive add push
 * workers to the troop's living units when the object's type matches.
 */
using Mivador.Unit;
using UnityEngine;
using UnityEngine.AI;

public class Ability_PushObj_Troop : Ability_Interactive_Troop_Base
{
    public override string interactiveObjType { get => "INTERACTIVEOBJ_FALLINGROCK"; set { } }
    public override void MainStart(InteractiveObj_Base iob)
    {
        StartInteractive<Ability_PushObj_WorkerThread>(iob);
        iob.StartIteractive();

    }
}
