/*
 * On TriggerKey, copies the recorded units from a Temp_SpawnUnit and kills them one by one,
 * waiting IntervalTime seconds before each kill. Units that are already null or dead when their
 * turn comes are skipped without waiting.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Mivador.Unit;

namespace LORVIRA.Temporary
{
    public class Temp_KillUnitWithInterval : MonoBehaviour
    {
        public KeyCode TriggerKey;
        public float IntervalTime;

        public List<TroopUnit> UnitList = new List<TroopUnit>();
        public Temp_SpawnUnit UnitSource;

        protected IEnumerator CoKillUnits(List<TroopUnit> units, float interval_time)
        {
            for (var i = 0; i < units.Count; i++)
            {
                if (units[i] == null || units[i].IsUnitAlive == false)
                {
                    continue;
                }

                // The wait comes before each kill, so even the first unit dies only after one full
                // interval. For example, five live units with a 1 s interval die at roughly 1, 2,
                // 3, 4 and 5 s.
                var interval_counter = 0f;
                while (interval_counter < interval_time)
                {
                    interval_counter += Time.deltaTime;
                    yield return null;
                }
                // Dealing damage equal to max HP, with no source, kills the unit.
                units[i].TakeDamage(units[i].Health.MaxHP, null, DamageTypeEnum.NONE);
            }
        }

        private void Update()
        {
            if (Input.GetKeyDown(TriggerKey))
            {
                // The list is rebuilt from the source on every press, so it reflects the latest
                // spawn.
                UnitList.Clear();
                UnitList.AddRange(UnitSource.RecordTroopUnitList);
                StartCoroutine(CoKillUnits(UnitList, IntervalTime));
            }
        }
    }
}
