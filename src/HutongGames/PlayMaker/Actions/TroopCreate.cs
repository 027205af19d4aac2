/*
 * Spawns a troop at a spawn point and stores its GameObject. If no data asset is given, a runtime
 * data instance is built from the unit and hero prefabs, a template troop prefab loaded from
 * Resources, and the unit count. After spawning, the troop's readable name and group name are set
 * so the find-by-name actions can match it. The action finishes once the troop reports that it is
 * initialized.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    using Mivador.Unit;

    [ActionCategory(ActionCategory.Mandalore)]
    [Tooltip("部队\n ")]
    public class TroopCreate : FsmStateAction
    {
        public TroopData TheTroopData;

        public FsmGameObject Unit;

        public FsmGameObject Hero;

        // 创建部队时，默认站立单位数量
        public FsmInt UnitCount;

        public int GroupID = 1;
        
        public FsmString TroopName;
        public FsmString TroopGroupName;
        public FsmGameObject SpawnPos;
        public Vector2 UnitGap = new Vector2(0.4f, 0.4f);

        public FsmGameObject StoreValue;

        private Troop _lastCreated = null;

        public override void OnEnter()
        {
            try
            {
                TroopData td = TheTroopData;

                if (td == null)
                {
                    td = ScriptableObject.CreateInstance<TroopData>();

                    td.PrefabTroopUnit = Unit.Value;
                    td.PrefabHero = Hero.Value;
                    td.PrefabTroop = Resources.Load("Game/Troop/Assist/Troop-PlayMaker-Template") as GameObject;

                    td.InitUnitCount = UnitCount.Value;
                }

                // Without a spawn object, the troop appears at the FSM owner's position.
                Vector3 pos = (SpawnPos.Value == null) ? Owner.transform.position : SpawnPos.Value.transform.position;

                Troop troop = TroopSpawn.Spawn4PlayMaker(td.PrefabTroop, GroupID, td, pos, Vector2Int.zero, UnitGap, false);

                _lastCreated = troop;
                // Store Troop
                if (!StoreValue.IsNone)
                {
                    StoreValue.Value = troop.gameObject;
                }

                _lastCreated.TroopReadableGroupName = TroopGroupName.Value;
                _lastCreated.TroopReadableName = TroopName.Value;

                // Only group 0 broadcasts the creation message; troops in other groups are spawned
                // without it.
                if (GroupID == 0)
                {
                    Mivador.Share<Mivador.MessageCenter>.shared.SendMessage("WM.TROOP.CREATE", troop, null);
                }
            }
            catch { }
        }

        public override void OnUpdate()
        {
            // A null troop ends the state at once instead of waiting for initialization.
            if (_lastCreated == null || _lastCreated.IsInit)
            {
                Finish();
            }
        }

    }
}
