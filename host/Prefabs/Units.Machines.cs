// The siege machines with classes of their own: the ram (Game/Units/Ram) that beats on gates and walls.
using Mivador.Unit;
using UnityEngine;
using UnityEngine.AI;

namespace Host
{
    public static partial class Prefabs
    {
        static void RegisterMachines()
        {
            Network("Game/Units/Ram", Ram);
        }

        // A machine: a slow body that is not knocked down and whose radar finds buildings as well as troops.
        static GameObject Machine<TUnit>(string name, int hp, float damage) where TUnit : TroopUnit
        {
            var go = Body<TUnit>(name, HeroKeys.HeroType.Undefine, false, hp, damage);
            var unit = go.GetComponent<TroopUnit>();
            unit.TroopUnitType = TroopUnit.TroopUnitTypeEnum.SIEGE;
            unit.IsSupportKnockDown = false;
            var agent = go.GetComponent<NavMeshAgent>();
            agent.agentTypeID = 0;
            agent.speed = 1.5f;
            agent.radius = 0.8f;
            go.transform.Find("Radar").GetComponent<TroopUnitDetectTargetsBase>().DetectTargetUnitType = TroopUnit.TroopUnitTypeEnum.UNITS | TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT;
            return go;
        }

        // The ram: it turns squarely to the gate or wall within 3 and beats on it.
        static GameObject Ram()
        {
            var go = Machine<TroopUnitRam>("Ram", 600, 60);
            go.GetComponent<TroopUnitRam>().Battle_Ram = Build.Object<TroopUnitBattle_Ram>("Battle", go.transform.Find("BattleMgr"));
            return go;
        }
    }
}
