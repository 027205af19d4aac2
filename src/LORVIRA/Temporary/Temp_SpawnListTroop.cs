/*
 * Spawns test troops on TriggerKey from a list of SpawnData entries. For each entry it builds a
 * TroopData at runtime and spawns a troop from a template prefab loaded from Resources. It then
 * initialises the troop, orders it to move to an adjusted spot near the spawn point, and
 * optionally registers a default AI prefab. Troops and units from entries with NeedRecord go into
 * the record lists, which other debug scripts copy, and both lists are cleared on each press.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Mivador;
using Mivador.Unit;

namespace LORVIRA.Temporary
{
    public class Temp_SpawnListTroop : MonoBehaviour
    {
        /// <summary>
        /// An entry with Count zero or less is skipped. A null SpawnPos falls back to this object's
        /// position.
        /// </summary>
        [Serializable]
        public struct SpawnData
        {
            public GameObject SpawnUnit;
            public GameObject SpawnHero;
            public int Count;
            public int GroupID;
            public Transform SpawnPos;
            public GameObject DefaultAI;
            public bool InstantEnableAI;
            public bool NeedRecord;
        }

        public KeyCode TriggerKey;

        public Vector2 SpawnPosInterval = new Vector2(0.4f, 0.4f);
        public bool DisableTroopBattleOnSpawn;

        public List<SpawnData> SpawnDataList = new List<SpawnData>();

        public List<Troop> RecordTroopList = new List<Troop>();
        public List<TroopUnit> RecordTroopUnitList = new List<TroopUnit>();

        protected void SpawnTroop(SpawnData spawn_data)
        {
            var unit = spawn_data.SpawnUnit;
            var hero = spawn_data.SpawnHero;
            var num = spawn_data.Count;
            var interval = SpawnPosInterval;
            var group_id = spawn_data.GroupID;
            var spawn_ai = spawn_data.DefaultAI;
            // A given spawn point is passed through GameUtility.NormalizePositionV3, while the
            // fallback position is used as is.
            var spawn_pos = spawn_data.SpawnPos == null ? transform.position : GameUtility.NormalizePositionV3(spawn_data.SpawnPos.position);
            var troop_name = string.Empty;
            var troop_group_name = string.Empty;

            if (num <= 0)
            {
                return;
            }

            // A fresh TroopData is created in memory for each spawn, with no flag-man prefab set.
            var data = ScriptableObject.CreateInstance<Mivador.Unit.TroopData>();
            data.PrefabTroopUnit = unit;
            data.PrefabHero = hero;
            data.PrefabFlagMan = null;
            data.PrefabTroop = Resources.Load("Game/Troop/Assist/Troop-Bolt-Template") as GameObject;
            data.InitUnitCount = num;

            var tmpl = Mivador.Unit.TroopSpawn.Spawn4PlayMaker(data.PrefabTroop, group_id, data, spawn_pos, Vector2Int.zero, interval);

            tmpl.TroopReadableName = troop_name;
            tmpl.TroopReadableGroupName = troop_group_name;
            tmpl.Init();
            tmpl.UpdateTroopFormation();

            // A recorded troop adds one entry to RecordTroopList and one entry per member of its
            // Units list to RecordTroopUnitList.
            if (spawn_data.NeedRecord)
            {
                RecordTroopList.Add(tmpl);
                for (var i = 0; i < tmpl.Units.Count; i++)
                {
                    RecordTroopUnitList.Add(tmpl.Units[i]);
                }
            }

            // 移动
            tmpl.SetDestination(spawn_pos);
            // The target becomes the position returned by SetDestinationAndAvoidTroopOverlap. The
            // MOVE command and the delayed battle stop both use this adjusted position.
            spawn_pos = Singleton<TroopMgr>.shared.SetDestinationAndAvoidTroopOverlap(tmpl, spawn_pos, false, true, true);
            tmpl.ExecuteCommand(TroopCommandEnum.MOVE, spawn_pos);

            var tmpl_ai = spawn_data.InstantEnableAI;

            if (spawn_ai != null)
            {
                // The AI prefab's active state is set to InstantEnableAI before registering, and
                // the same flag is passed to RegisterAIPrefab.
                spawn_ai.SetActive(tmpl_ai);
                // 注册一个预设AI
                tmpl.AIMgr.RegisterAIPrefab(spawn_ai, tmpl_ai);
            }

            //单位转编队start负面效果问题解决：编队初始时部分单位被stop(true)
            if (DisableTroopBattleOnSpawn)
            {
                StartCoroutine(CoDisableTroopBattleWithLatency(tmpl, spawn_pos));
            }
        }

        /// <summary>
        /// Waits one frame after the spawn, then stops every unit's battle and sets the destination
        /// again to the adjusted spawn position.
        /// </summary>
        private IEnumerator CoDisableTroopBattleWithLatency(Troop target_troop, Vector3 spawn_pos)
        {
            yield return null;
            for (var n = 0; n < target_troop.Units.Count; n++)
            {
                var tmpl_unit = target_troop.Units[n];
                tmpl_unit.BattleMgr.StopBattle(true);
            }
            target_troop.SetDestination(spawn_pos);
        }

        private void Awake()
        {
            // Only the unit list is cleared here; both lists are cleared again on each spawn
            // press.
            RecordTroopUnitList.Clear();
        }

        void Update()
        {
            if (Input.GetKeyDown(TriggerKey))
            {
                RecordTroopList.Clear();
                RecordTroopUnitList.Clear();
                var count = SpawnDataList.Count;
                for (var i = 0; i < count; i++)
                {
                    SpawnTroop(SpawnDataList[i]);
                }
            }
        }
    }
}
