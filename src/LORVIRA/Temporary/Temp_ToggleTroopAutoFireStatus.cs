/*
 * Flips auto-fire for the troops recorded by a Temp_SpawnListTroop, using one instantiated
 * auto-fire toggle ability per troop. The first Toggle call, from TriggerKey or from
 * Temp_LaserDetection, copies the spawner's troops and instantiates the toggles, and later calls
 * reuse them. RecAutoFireStatus only records the flipped state and starts at true.
 */
using UnityEngine;
using Mivador;
using Mivador.Unit;
using System.Collections.Generic;

namespace LORVIRA.Temporary
{
    public class Temp_ToggleTroopAutoFireStatus : MonoBehaviour
    {
        public bool RecAutoFireStatus = true;

        public KeyCode TriggerKey;
        public GameObject ToggleAutoFireAbilityPrefab;
        public Temp_SpawnListTroop Spawner;
        public List<Troop> TargetTroops = new List<Troop>();
        public List<TroopAbilityAutoFireToggle> Toggles = new List<TroopAbilityAutoFireToggle>();
        /// <summary>
        /// Set after the first initialisation, so troops spawned after that point are not picked
        /// up.
        /// </summary>
        protected bool is_init;

        protected void InitializeData()
        {
            TargetTroops.Clear();
            Toggles.Clear();

            TargetTroops.AddRange(Spawner.RecordTroopList);
            foreach (var troop in TargetTroops)
            {
                var tmpl_toggle = Instantiate(ToggleAutoFireAbilityPrefab, transform).GetComponent<TroopAbilityAutoFireToggle>();
                Toggles.Add(tmpl_toggle);
            }
            is_init = true;
        }
        public void Toggle()
        {
            if (is_init == false)
            {
                InitializeData();
            }

            for (var i = 0; i < TargetTroops.Count; i++)
            {
                // Toggles[i] belongs to TargetTroops[i]. Both lists are filled together in
                // InitializeData, so their counts match.
                Toggles[i].OnTrigger(TargetTroops[i]);
            }
            RecAutoFireStatus = !RecAutoFireStatus;
        }
        void Update()
        {
            if (Input.GetKeyDown(TriggerKey))
            {
                Toggle();
            }
        }
    }
}
