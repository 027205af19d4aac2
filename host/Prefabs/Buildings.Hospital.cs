// The hospital (Game/Building/Hospital): a building of one cell with a door on its front (+z) face:
// the door's link leads in and out, and the gate controller opens the door for a soldier coming out
// (or for one whose troop holds a bed, going in) and shuts it again five seconds after, its
// obstacles closing the doorway while it is shut. Its sign and flag answer the beds (tents a troop
// withdraws into, each a building unit of its own), which it is built without: the tents' withdrawal
// is not built here.
using Mivador;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.AI;

namespace Host
{
    public static partial class Prefabs
    {
        public const string HospitalPrefab = "Game/Building/Hospital";

        static void RegisterHospital()
        {
            Network(HospitalPrefab, Hospital);
        }

        static GameObject Hospital()
        {
            var hospital = BuildingBody<TroopUnitBuilding>("Hospital", 800, new Vector3(2.5f, 2.5f, 2.5f));
            hospital.BuildingPositionWalkable = true;
            StillAgent(hospital.gameObject, 1.25f);
            var go = hospital.gameObject;

            // The door: its animator, and the obstacles in the doorway while it is shut.
            var door = go.AddComponent<TroopUnitBuildingHospital_GateController>();
            Build.Set(door, "m_animator", go.AddComponent<Animator>());
            var obstacles = Build.Object("DoorObstacles", go.transform);
            Build.Object<NavMeshObstacle>("Doorway", obstacles.transform).transform.localPosition = new Vector3(0, 0, 1.25f);
            Build.Set(door, "m_dynamicObstacles", obstacles);

            // The way through the doorway: from inside (the building's own cell) to the cell before
            // it, crossed as a soldier comes to either end; its crossing is told to the door.
            var link = Build.Object<PossessNavMeshLinkAssist>("DoorLink", go.transform);
            link.LowerPoint = Build.Object("Inside", link.transform).transform;
            link.HigherPoint = Build.Object("Outside", link.transform).transform;
            link.HigherPoint.localPosition = new Vector3(0, 0, 2.5f);
            link.AutoAcrossHigher = link.AutoAcrossLower = true;
            var navLink = link.gameObject.AddComponent<NavMeshLink>();
            navLink.startPoint = Vector3.zero;
            navLink.endPoint = new Vector3(0, 0, 2.5f);
            link.gameObject.AddComponent<NavMeshLinkData>().MoveMethod = NavMeshLinkData.NavMeshLinkDataMoveMethod.Notify;

            // The sign over the door and the flag on the roof (down, or up while a bed is taken).
            var look = go.AddComponent<TroopUnitBuildingHospital_InteractionAnimation>();
            Build.Set(look, "SignAnimator", Build.Object<Animator>("Sign", go.transform));
            var flag = Build.Object<GameObjectActiveSwitch>("Flag", go.transform);
            flag.ListObjects.Add(Build.Object("Down", flag.transform));
            flag.ListObjects.Add(Build.Object("Up", flag.transform));
            Build.Set(look, "FlagSwitcher", flag);
            return go;
        }
    }
}
