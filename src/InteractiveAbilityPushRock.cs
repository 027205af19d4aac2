/*
 * Pushing-rock ability for troops: AddInteractiveTroop attaches an InteractiveAbilityPushRockTroop
 * to the troop, passes on the sweat prefab and starts it on the given object.
 */
using Mivador.Unit;
using UnityEngine;

public class InteractiveAbilityPushRock : InteractiveAbilityBaseV2
{
    public GameObject sweatPrefab;
    public override string _interactiveObjType { get => "INTERACTIVE_PUSHROCK"; set { } }

    public override void Init()
    {
        base.Init();
    }
    public override void AddInteractiveTroop(Troop troop ,InteractiveObjBaseV2 iob)
    {
        var windPush = troop.gameObject.AddComponent<InteractiveAbilityPushRockTroop>();   
        windPush.sweatPrefab = sweatPrefab;
        windPush.MainStart(iob);
    }
}
