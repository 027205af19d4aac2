// The castle's postern on the siege level (Scenes/Siege.Castle.cs), run by a PlayMaker state machine
// of the game's actions: when the battle starts it raises the postern's guard in the castle, finds it
// by its name and its company's name, forms it in two ranks of three that keep their ranks (its radar
// narrowed, sent at the nearest enemy by itself), marches it to the postern, opens the postern for five
// seconds and sends the guard out on an attack march before the castle.
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using Mivador.Unit;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        public static readonly Vector3 PosternPosition = new Vector3(20, 0, 5);
        public static readonly Vector3 SallyPosition = new Vector3(20, 0, 0);
        public const string PosternGuard = "Postern Guard";

        static void Postern(Transform castle)
        {
            var postern = Build.Object<GateAnimationControl>("Postern", castle);
            postern.transform.position = PosternPosition;
            postern._anim = postern.gameObject.AddComponent<Animator>();

            var machine = Build.Object<PlayMakerFSM>("PosternGuard", castle);
            var fsm = machine.Fsm;
            var spawn = Build.Object("GuardRoom", castle);
            spawn.transform.position = PosternPosition + new Vector3(0, 0, 7.5f);
            var troop = new FsmGameObject { Name = "Guard", UseVariable = true };
            var company = new FsmArray { Name = "Garrison", UseVariable = true };
            var guard = new FsmOwnerDefault { OwnerOption = OwnerDefaultOption.SpecifyGameObject, GameObject = troop };
            fsm.AddState("Wait", new WaitForGameStart()).Transitions["FINISHED"] = "Raise";
            fsm.AddState("Raise", new TroopCreate
            {
                Unit = new FsmGameObject { Value = Resources.Load<GameObject>("Game/Units/Unit_Spear") },
                Hero = new FsmGameObject { Value = Resources.Load<GameObject>("Game/Units/Hero_Spear") },
                UnitCount = new FsmInt { Value = 6 },
                GroupID = EnemyGroup,
                TroopName = new FsmString { Value = PosternGuard },
                TroopGroupName = new FsmString { Value = "Garrison" },
                SpawnPos = new FsmGameObject { Value = spawn },
                StoreValue = new FsmGameObject(),
            }).Transitions["FINISHED"] = "Find";
            fsm.AddState("Find",
                new GetTroopByName { TroopName = new FsmString { Value = PosternGuard }, TroopGroupName = new FsmString { Value = "Garrison" }, StoreValue = troop },
                new GetMultiTroopByName { TroopGroupName = new FsmString { Value = "Garrison" }, StoreValue = company }).Transitions["FINISHED"] = "Form";
            fsm.AddState("Form", new TroopCommandChangeFormation { GameObjectTroopSelected = guard, Row = new FsmInt { Value = 2 }, Column = new FsmInt { Value = 3 } }).Transitions["FINISHED"] = "Ranks";
            fsm.AddState("Ranks",
                new TroopCommandKeepFormation { GameObjectTroopSelected = guard, KeepFormation = new FsmBool { Value = true } },
                new TroopCommandChangeRadarRange { GameObjectTroopSelected = guard, RadarCubicWidth = new FsmFloat { Value = 6 }, RadarCubicHeight = new FsmFloat { Value = 4 } },
                new TroopPropertyAutoMoveToNearestEnemy { GameObjectTroopSelected = guard, AuoMove = new FsmBool { Value = true } }).Transitions["FINISHED"] = "March";
            fsm.AddState("March", new TroopCommandMove
            {
                GameObjectTroopSelected = guard,
                targetObject = new FsmGameObject { Value = postern.gameObject },
                targetPosition = new FsmVector3 { Value = new Vector3(0, 0, 2.5f) },
            }).Transitions["FINISHED"] = "Open";
            fsm.AddState("Open", new DoorOpenClose
            {
                DoorGameObject = new FsmOwnerDefault { OwnerOption = OwnerDefaultOption.SpecifyGameObject, GameObject = new FsmGameObject { Value = postern.gameObject } },
                IsOpen = new FsmBool { Value = true },
                AutoCloseDoorDelay = 5,
            }).Transitions["FINISHED"] = "Sally";
            fsm.AddState("Sally", new TroopCommandAttackMove { GameObjectTroopSelected = guard, targetPosition = new FsmVector3 { Value = SallyPosition } });
        }
    }
}
