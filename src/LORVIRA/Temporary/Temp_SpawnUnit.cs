/*
 * Spawns one unit per prefab in SpawnUnitList at the matching SpawnPosList transform, parented
 * under this object, and kills them all on another key. Every spawned unit goes into
 * AllTroopUnitList. Units whose list index lies within RecordIndex also go into
 * RecordTroopUnitList, which Temp_KillUnitWithInterval copies. Killing clears both lists.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador;
using Mivador.Unit;

namespace LORVIRA.Temporary
{
    public class Temp_SpawnUnit : MonoBehaviour
    {
        public KeyCode SpawnTriggerKey;
        public KeyCode KillTriggerKey;

        /// <summary>
        /// An inclusive index range. With the default 0 to 9, the first ten spawned units are
        /// recorded, so index 9 is recorded and index 10 is not.
        /// </summary>
        public Vector2Int RecordIndex = new Vector2Int(0, 9);
        public List<GameObject> SpawnUnitList = new List<GameObject>();
        public List<Transform> SpawnPosList = new List<Transform>();

        
        public List<TroopUnit> RecordTroopUnitList = new List<TroopUnit>();
        public List<TroopUnit> AllTroopUnitList = new List<TroopUnit>();

        protected TroopUnit SpawnTroopUnit(GameObject unit_object, Vector3 spawn_pos, Vector3 spawn_euler_angle)
        {
            var go = Instantiate(unit_object, transform);
            go.transform.position = spawn_pos;
            go.transform.eulerAngles = spawn_euler_angle;

            // Returns null when the prefab has no TroopUnit on its root. Such nulls are still
            // added to the lists and are skipped when killing.
            return go.GetComponent<TroopUnit>();
        }

        protected void SpawnAllUnit()
        {
            for (var i = 0; i < SpawnUnitList.Count; i++)
            {
                // SpawnPosList is indexed in step with SpawnUnitList, so it needs at least as many
                // entries.
                var unit = SpawnTroopUnit(SpawnUnitList[i], SpawnPosList[i].position, SpawnPosList[i].eulerAngles);
                if (i >= RecordIndex.x && i <= RecordIndex.y)
                {
                    RecordTroopUnitList.Add(unit);
                }
                AllTroopUnitList.Add(unit);
            }
        }

        protected void KillTroopUnit(TroopUnit target_unit)
        {
            if (target_unit == null)
            {
                return;
            }
            // Dealing max HP as damage, with no source, kills the unit.
            target_unit.TakeDamage(target_unit.Health.MaxHP, null, DamageTypeEnum.NONE);
        }

        protected void KillAllUnit()
        {
            for (var i = 0; i < AllTroopUnitList.Count; i++)
            {
                var target_unit = AllTroopUnitList[i];
                KillTroopUnit(target_unit);
            }
            // The lists are cleared after killing, so the next spawn starts fresh records.
            // Spawning twice without killing appends a second set.
            RecordTroopUnitList.Clear();
            AllTroopUnitList.Clear();
        }

        private void Awake()
        {
            RecordTroopUnitList.Clear();
        }

        void Update()
        {
            if (Input.GetKeyDown(SpawnTriggerKey))
            {
                SpawnAllUnit();
            }

            if (Input.GetKeyDown(KillTriggerKey))
            {
                KillAllUnit();
            }
        }
    }
}
