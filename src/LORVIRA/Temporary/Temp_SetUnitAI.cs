/*
 * Debug controller that works on troops and units copied from a Temp_SpawnListTroop. It can switch
 * every troop's battle on or off, toggle units one at a time in random order with a delay, and
 * register an AI prefab on all troops or on one random troop. RefreshTroopList has to run first,
 * because the other actions only read the local record lists. The random and interval actions
 * remove the entries they pick, so a later refresh is needed to use those entries again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Mivador;
using Mivador.Unit;

namespace LORVIRA.Temporary
{
    public class Temp_SetUnitAI : MonoBehaviour
    {
        public KeyCode RefreshTrigger;
        public KeyCode AllToggleBattleTrigger;
        public KeyCode IntervalToggleBattleTrigger;
        public KeyCode AllSetAITrigger;
        public KeyCode RandomSetAITrigger;
        public GameObject DefaultAllSetAIPrefab;
        public GameObject DefaultRandomSetAIPrefab;

        /// <summary>
        /// These are local copies, not the spawner's lists, so removals here leave the source
        /// untouched.
        /// </summary>
        public List<Troop> RecordTroopList = new List<Troop>();
        public List<TroopUnit> RecordTroopUnitList = new List<TroopUnit>();

        /// <summary>
        /// Tracks the state SwitchAllTroopBattle switches away from, and it flips after each call.
        /// Starting at true, the first call stops battle and the second starts it.
        /// </summary>
        public bool DefaultBattleStatus = true;
        /// <summary>
        /// Decides whether the random and interval actions start or stop battle. Unlike
        /// DefaultBattleStatus, it never flips by itself.
        /// </summary>
        public bool TargetBattleStatus = true;
        public float IntervalToggleTime = 3;
        public Temp_SpawnListTroop TroopSource;


        /// <summary>
        /// Holds the running interval coroutine. A non-null value means a run is in progress and
        /// new requests are ignored.
        /// </summary>
        private IEnumerator current_co_toggle;

        public void SetTroopAI(Troop target_troop, GameObject AI_object)
        {
            if (target_troop == null)
            {
                return;
            }
            
            // The AI manager is obtained through CreateAIMgrIfNotExist, and a null result means
            // nothing is registered.
            var AIMgr = Mivador.Unit.AIMgr.CreateAIMgrIfNotExist(target_troop?.gameObject);
            if (AIMgr == null)
            {
                return;
            }
            AIMgr.RegisterAIPrefab(AI_object, true);
        }

        public void RefreshTroopList()
        {
            // Both lists are cleared before copying, so refreshing twice does not duplicate
            // entries.
            RecordTroopList.Clear();
            RecordTroopList.AddRange(TroopSource.RecordTroopList);
            RecordTroopUnitList.Clear();
            RecordTroopUnitList.AddRange(TroopSource.RecordTroopUnitList);
        }

        public void ToggleTroopBattle(Troop target_troop, bool turn_on)
        {
            if (target_troop == null)
            {
                return;
            }

            // With turn_on true, each unit's battle is force-started; with false, it is stopped
            // with the argument true.
            var units = target_troop.Units;
            for (var i = 0; i < units.Count; i++)
            {
                if (turn_on)
                {
                    units[i].BattleMgr.ForceStartBattle();
                }
                else
                {
                    units[i].BattleMgr.StopBattle(true);
                }
            }
        }

        public void IntervalToggleAllUnitBattle()
        {
            if (current_co_toggle == null)
            {
                current_co_toggle = CoToggleAllUnitBattle();
                StartCoroutine(current_co_toggle);
            }
        }

        private IEnumerator CoToggleAllUnitBattle()
        {
            // The count is fixed up front and each step removes its pick, so every entry is
            // visited once in random order and the list is empty when the coroutine ends. Each
            // non-null unit adds one IntervalToggleTime wait, including after the last one. For
            // example, 3 live units take about 3 × IntervalToggleTime.
            int count = RecordTroopUnitList.Count;
            for (var i = 0; i < count; i++)
            {
                var rdom_idx = UnityEngine.Random.Range(0, RecordTroopUnitList.Count);
                var picked_unit = RecordTroopUnitList[rdom_idx];
                RecordTroopUnitList.RemoveAt(rdom_idx);

                // Missing or destroyed units are skipped without any wait.
                if (picked_unit == null)
                {
                    continue;
                }

                if (TargetBattleStatus)
                {
                    picked_unit.BattleMgr.ForceStartBattle();
                }
                else
                {
                    // Stopping here passes false, unlike the true passed by ToggleTroopBattle and
                    // SwitchAllTroopBattle.
                    picked_unit.BattleMgr.StopBattle(false);
                }

                yield return new WaitForSeconds(IntervalToggleTime);
            }
            // Cleared at the end so that IntervalToggleAllUnitBattle can start a new run.
            current_co_toggle = null;
        }

        public void ToggleRandomTroopBattle(bool remove_index = false)
        {
            if (RecordTroopList == null || RecordTroopList.Count == 0)
            {
                return;
            }
            // Random.Range with int arguments excludes the upper bound, so idx is always a valid
            // index.
            var idx = UnityEngine.Random.Range(0, RecordTroopList.Count);
            var target_troop = RecordTroopList[idx];
            ToggleTroopBattle(target_troop, TargetBattleStatus);
            // With remove_index set, the picked troop cannot be picked again until the next
            // refresh.
            if (remove_index)
            {
                RecordTroopList.RemoveAt(idx);
            }
        }

        public void SwitchAllTroopBattle()
        {
            for (var i = 0; i < RecordTroopList.Count; i++)
            {
                var target_troop = RecordTroopList[i];
                if (target_troop == null)
                {
                    continue;
                }
                var units = target_troop.Units;
                for (var n = 0; n < units.Count; n++)
                {
                    if (DefaultBattleStatus)
                    {
                        units[n].BattleMgr.StopBattle(true);
                    }
                    else
                    {
                        units[n].BattleMgr.ForceStartBattle();
                    }
                }
            }
            DefaultBattleStatus = !DefaultBattleStatus;
        }

        public void SetAllTroopAI(GameObject AI_object)
        {
            if (RecordTroopList == null || RecordTroopList.Count == 0)
            {
                return;
            }
            for (var i = 0; i < RecordTroopList.Count; i++)
            {
                var target_troop = RecordTroopList[i];
                if (target_troop == null)
                {
                    continue;
                }
                SetTroopAI(target_troop, AI_object);
            }
        }
        public void SetRandomTroopAI(GameObject AI_object, bool remove_index = false)
        {
            if (RecordTroopList == null || RecordTroopList.Count == 0)
            {
                return;
            }
            var idx = UnityEngine.Random.Range(0, RecordTroopList.Count);
            var target_troop = RecordTroopList[idx];
            SetTroopAI(target_troop, AI_object);
            if (remove_index)
            {
                RecordTroopList.RemoveAt(idx);
            }
        }

        void Update()
        {
            if (Input.GetKeyDown(RefreshTrigger))
            {
                RefreshTroopList();
            }
            if (Input.GetKeyDown(AllToggleBattleTrigger))
            {
                SwitchAllTroopBattle();
            }
            if (Input.GetKeyDown(IntervalToggleBattleTrigger))
            {
                IntervalToggleAllUnitBattle();
            }

            if (Input.GetKeyDown(AllSetAITrigger))
            {
                SetAllTroopAI(DefaultAllSetAIPrefab);
            }
            if (Input.GetKeyDown(RandomSetAITrigger))
            {
                // Passes true, so each press assigns the AI to a different troop until the list
                // runs out.
                SetRandomTroopAI(DefaultRandomSetAIPrefab, true);
            }
        }
    }
}
