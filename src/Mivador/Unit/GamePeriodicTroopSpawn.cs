/*
 * Periodically spawns a troop chosen at random from ListData. OnEnable starts CoStart, which waits
 * for a GameServiceMgr instance, then for its bGameStart flag, then for Delay seconds. After that
 * it calls FireEvent every Interval seconds, and after each call it lowers Interval by a random
 * amount, never below MinInterval. Each FireEvent spawns one troop from a clone of the chosen
 * TroopData, then raises every entry's UnitCount toward its UnitMaxCount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class GamePeriodicTroopSpawn : MonoBehaviour
    {
        [System.Serializable]
        public class GamePeriodicTroopSpawnData
        {
            [Header("部队数据")]
            public TroopData Data;
            [Header("部队出生点")]
            public Transform SpawnPosition;
            [Header("单位初始数量")]
            public int UnitCount;
            [Header("每波单位增加量")]
            public Vector2Int UnitCountIncrement = Vector2Int.zero;
            [Header("单位最大数量")]
            public int UnitMaxCount = 12;
        }

        [Header("随机列表")]
        public List<GamePeriodicTroopSpawnData> ListData = new List<GamePeriodicTroopSpawnData>();
        [Header(" true:定时器激活，立即触发第一次事件;  false: Interval 秒后 触发第一次事件")]
        public bool FireEventWhenStart = false;
        [Header("延迟时间")]
        public float Delay = 0f;
        [Header(" 每隔 Interval 秒， 定时器触发一次")]
        public float Interval = 1f;
        [Header("最小间隔")]
        public float MinInterval = 1f;
        /// <summary>
        /// Float range from x to y; a value in it is subtracted from Interval after every fire.
        /// </summary>
        [Header("间隔减少")]
        public Vector2 IntervalDecrement = Vector2.zero;
        [HideInInspector()]
        public int FireEventCount;

        /// <summary>
        /// Each enable starts a new CoStart coroutine. Interval and UnitCount keep their changed
        /// values across disable and enable.
        /// </summary>
        private void OnEnable()
        {
            StartCoroutine(CoStart());
        }

        private IEnumerator CoStart()
        {
            while (CurrentBaseT<GameServiceMgr>.current == null)
            {
                yield return null;
            }
            while (!CurrentBaseT<GameServiceMgr>.current.bGameStart)
            {
                yield return null;
            }
            yield return new WaitForSeconds(Delay);
            float timer = 0f;
            if (FireEventWhenStart)
            {
                FireEvent();
            }
            while (true)
            {
                if (timer >= Interval)
                {
                    FireEvent();
                    // Example: Interval 10, IntervalDecrement (1, 2) and MinInterval 5 give a new
                    // Interval between 8 and 9. Later fires shrink it further until it is clamped
                    // at 5.
                    Interval -= Random.Range(IntervalDecrement.x, IntervalDecrement.y);
                    Interval = Mathf.Max(Interval, MinInterval);
                    timer = 0f;
                }
                timer += Time.deltaTime;
                yield return null;
            }
        }

        /// <summary>
        /// Waits two frames, then sends the troop to destination only if it has not been destroyed
        /// in the meantime.
        /// </summary>
        private IEnumerator CoSetDestination(Troop t, Vector3 destination)
        {
            yield return null;
            yield return null;
            if(t != null)
            {
                 t.SetDestination(destination, false, true);
            }
            
        }

        public void FireEvent()
        {
            if (ListData.Count == 0)
            {
                return;
            }
            // Random.Range with ints excludes the upper bound, so every index from 0 to Count - 1
            // can be picked. The empty-list check above avoids an index into an empty list.
            int rand_bonus_index = Random.Range(0, ListData.Count);
            GamePeriodicTroopSpawnData selected_troop = ListData[rand_bonus_index];
            TroopData spawned_troop_owner = selected_troop.Data.Clone();
            // The wave's unit count is written to the clone, while the prefab is still read from
            // the original Data.
            spawned_troop_owner.InitUnitCount = selected_troop.UnitCount;
            var spawnPos = this.transform.position;
            if(selected_troop.SpawnPosition != null)
            {
                spawnPos = selected_troop.SpawnPosition.position;
            }

           
            TroopSpawn.Spawn(selected_troop.Data.PrefabTroop, 1, spawned_troop_owner, spawnPos, Vector2Int.zero);

            foreach(var data in ListData)
            {
                // Example: UnitCount 4 with increment (1, 3) gains 1 to 3 units, and the total is
                // capped at UnitMaxCount, 12 by default. Every entry grows, not only the one just
                // spawned.
                data.UnitCount += Random.Range(data.UnitCountIncrement.x, data.UnitCountIncrement.y + 1);
                data.UnitCount = Mathf.Min(data.UnitCount, data.UnitMaxCount);
            }
            FireEventCount++;
        
        }
    }
}
