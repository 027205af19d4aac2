/*
 * Ability for interactive objects of type "INTERACTIVEOBJ_FALLINGROCK". For each troop added to
 * such an object, it attaches an Ability_PushObj_Troop component to that troop and starts it with
 * the object. Both description getters return the localized description.
 */
using UnityEngine;

namespace Mivador.Unit
{
public class Ability_PushObj : Ability_InteractiveObj_Base
{
	/// <summary>
	/// The type string is fixed, and the setter discards any value assigned.
	/// </summary>
	public override string _interactiveObjType { get => "INTERACTIVEOBJ_FALLINGROCK"; set { } }
	public override void Init()
    {
        base.Init();
    }

    public override string DescriptionByLevelStartFrom1(int level)
    {
        return LocalizedDataDescription();
    }

    public override string Description { get => LocalizedDataDescription(); set => DataDescription = value; }
    public override void OnTroopUnitsReady(Troop t)
    {
        base.OnTroopUnitsReady(t);
    }


    public override void AddInteractiveTroop(Troop troop, InteractiveObj_Base iob)
    {
        troop.gameObject.AddComponent<Ability_PushObj_Troop>().MainStart(iob);
    }

}
}
