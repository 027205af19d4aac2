/*
 * Spawns troops from a gate on a schedule once the game starts. Each GameTroopSpawnData gives a
 * time in seconds after start. Awake sorts these entries and moves each time earlier by
 * SpawnTimeOffset. The door then opens that much before the troop appears, and CoSpawnTroop waits
 * the same amount before spawning. CoStart counts elapsed time and starts one spawn coroutine per
 * due entry. Each spawn reopens the door through DoorAnimation and restarts CoCloseDoor.
 * CoCloseDoor keeps steering nearby units to their troop's destination and closes the door once
 * the area has stayed empty for a while.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Mivador.Unit
{
    public class GameTroopSpawn : MonoBehaviour
    {
        /// <summary>
        /// Negative lead time in seconds. Its absolute value is both how early the door opens and
        /// how long a spawn waits after opening it.
        /// </summary>
        public float SpawnTimeOffset = -2f;
        public List<GameTroopSpawnData> ListData = new List<GameTroopSpawnData>();
        public Animator DoorAnimator;

        public bool StartOnEnable;
        bool _start;
        float _Timer;

        /// <summary>
        /// Sorting first lets CoStart look only at the head of the list. For example, with the
        /// default -2, a time of 10 becomes 8 and a time of 1 becomes 0, clamped so it is never
        /// negative. The spawn coroutine then waits 2 seconds, so the troop appears at 10, while
        /// the one at 1 appears at 2.
        /// </summary>
        void Awake()
        {
            Sort();

            foreach (var data in ListData)
                data.Timer = Mathf.Max(0, SpawnTimeOffset + data.Timer);

            // Registers this component so the method tagged "WM.GAME.START" is called when that
            // message is sent; OnDestroy unregisters it.
            Share<MessageCenter>.shared.Register(this, true);
        }

        void OnEnable()
        {
            // Starts right away without waiting for the game-start message. The _start guard makes
            // a later message, or a later re-enable, do nothing.
            if (StartOnEnable)
                OnMsgStart(null, null);
        }

        /// <summary>
        /// Orders entries by ascending Timer, treating nearly equal times as equal.
        /// </summary>
        public void Sort()
        {
            ListData.Sort((a, b) =>
            {
                if (Mathf.Approximately(a.Timer, b.Timer))
                    return 0;
                return a.Timer < b.Timer ? -1 : 1;
            });
        }

        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }

        [OnMessage("WM.GAME.START")]
        void OnMsgStart(object w, object l)
        {
            if (_start)
                return;
            _start = true;

            StartCoroutine(CoStart());
        }

        public float Timer { get { return _Timer; } }
        /// <summary>
        /// Each frame starts at most one due entry and removes it. Two entries due on the same
        /// frame therefore spawn on consecutive frames. The loop never ends, so it runs for as long
        /// as this object runs coroutines.
        /// </summary>
        System.Collections.IEnumerator CoStart()
        {
            float timer = 0f;
            while (true)
            {
                if (ListData.Count > 0 && ListData[0].Timer <= timer)
                {
                    StartCoroutine(CoSpawnTroop(ListData[0]));
                    ListData.RemoveAt(0);
                }
                // _Timer is only written here, so Timer reads 0 until the schedule starts.
                timer += Time.deltaTime;
                _Timer = timer;

                yield return null;
            }
        }
        /// <summary>
        /// Each open request restarts CoCloseDoor, so the close countdown always runs from the
        /// latest spawn. The trigger and the gate's IsDoorOpen change only when the requested state
        /// differs from _lastOpen. A door that is already open is therefore not re-triggered.
        /// </summary>
        void DoorAnimation(bool open)
        {
            if (DoorAnimator == null)
                return;

            if (open)
			{
                if (_lastCloseDoor != null)
                    StopCoroutine(_lastCloseDoor);
                _lastCloseDoor = StartCoroutine(CoCloseDoor());
            }


            if (open == _lastOpen)
                return;
            _lastOpen = open;

            // Both triggers are reset so a trigger left pending from earlier cannot fire after the
            // new one.
            DoorAnimator.ResetTrigger("OpenDoor");
            DoorAnimator.ResetTrigger("CloseDoor");

            if (open)
            {

                DoorAnimator.SetTrigger(open ? "OpenDoor" : "CloseDoor");


                {
                    // The gate is looked up from the animator's parents.
                    var building = DoorAnimator.GetComponentInParent<TroopUnitBuildingGate>();
                    if (building != null)
                    {
                        building.IsDoorOpen = open;
                    }
                }
                  
            }
        }

        bool _lastOpen;
        Coroutine _lastCloseDoor;
        /// <summary>
        /// Waits until the troop has had time to appear, then checks every 0.5 s for units near the
        /// spawner. Each check that finds units sends those with an enabled agent toward their
        /// troop's destination plus their offset in the troop, and resets the quiet time. Each
        /// empty check adds 0.5 s. The loop ends when the total exceeds 5, which takes eleven empty
        /// checks in a row (5.5 s), since ten give exactly 5.
        /// </summary>
        System.Collections.IEnumerator CoCloseDoor()
        {
            yield return new WaitForSeconds(Mathf.Abs(SpawnTimeOffset));
            float duration = 0f;
            TroopUnitBuildingGate building;
            while (true)
            {
                yield return new WaitForSeconds(0.5f);
                var listTroopUnit = Singleton<TroopUnitMgr>.shared.NearestUnits(
                                             this.transform.position,
                                             3.3f,
                                             new Vector2(-2f,2f),
                                             true,
                                             TroopUnitMgr.DetectTypeEnum.Cylinder,
                                             TroopUnit.TroopUnitTypeEnum.UNITS,
                                             null,
                                             -1,
                                             TroopUnitMgr.SortTypeEnum.PART);
                if (listTroopUnit.Count == 0)
                {
                    duration += 0.5f;
                }
                else
                {
                    // Any exception while steering units is swallowed, so one bad unit cannot stop
                    // the door from closing later.
                    try
                    {
                        foreach (var u in listTroopUnit)
                        {
                            if (u != null)
                            {
                                if (u.IsUnitAlive)
                                {
                                    if (u.ParentTroop != null)
                                    {
                                        if (u.Agent != null
                                            && u.Agent.enabled)
                                        {
                                            u.Agent.destination = u.ParentTroop.Destination + u.PositionOffsetInTroop;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {

                    }

                    duration = 0f;
                }

                if (duration > 5f)
                {
                    break;
                }
            }
            // Clearing _lastOpen lets the next DoorAnimation(true) open the door again.
            _lastOpen = false;
            DoorAnimator.ResetTrigger("OpenDoor");
            DoorAnimator.ResetTrigger("CloseDoor");
            DoorAnimator.SetTrigger("CloseDoor");
            _lastCloseDoor = null;
            // Here the gate is looked up from this spawner's parents.
            building = GetComponentInParent<TroopUnitBuildingGate>();
            if (building != null)
            {
                building.IsDoorOpen = false;
            }
        }
        /// <summary>
        /// Opens the door, waits the lead time, then spawns and moves the troop.
        /// </summary>
        System.Collections.IEnumerator CoSpawnTroop(GameTroopSpawnData gtsData)
        {

            var closeDoorAfterSeconds = 5f;
            DoorAnimation(true);
            var closeDoor = true;
            if (ListData.Count >= 2)
            {
                
                if (ListData[1].Timer - gtsData.Timer < closeDoorAfterSeconds+Mathf.Abs(SpawnTimeOffset)*2)
                {
                    closeDoor = false;
                }
            }
          

            yield return new WaitForSeconds(Mathf.Abs(SpawnTimeOffset));

            

            // Cloning means the unit-count override changes only this spawn, not the shared
            // TroopData. An override of 0 or less keeps the data's own count.
            var data = gtsData.Data.Clone();
            if (gtsData.UnitCountOverride > 0)
            {
                data.InitUnitCount = gtsData.UnitCountOverride;
            }
            var t = TroopSpawn.Spawn(gtsData.Data.PrefabTroop, 1, data, this.transform.position, gtsData.TroopRowColOverride);

            // Gives the new troop two frames before it is ordered to move.
            yield return null;
            yield return null;

            if(gtsData.Destination == null)
            {
                // With no Destination set, the troop walks 8 units along world forward from the
                // spawner.
                t.SetDestination(transform.position + Vector3.forward * 8f, false, true);
            }
            else
            {
                t.SetDestination(gtsData.Destination.position, false, true);
            }

            if (ListData.Count > 0 && ListData[0].Timer <= _Timer)
			{
                closeDoor = false;
			}
               
            yield return new WaitForSeconds(closeDoorAfterSeconds);
        }
    }
    [System.Serializable]
    public class GameTroopSpawnData
    {
        /// <summary>
        /// Seconds after the start. Awake shifts this value by SpawnTimeOffset.
        /// </summary>
        public float Timer;
        public TroopData Data;
        public Transform Destination;
        [Header("是否指定单位数量")]
        public int UnitCountOverride = -1;
        [Header("是否指定行列信息")]
        public Vector2Int TroopRowColOverride = new Vector2Int(0, 0);
    }
}
