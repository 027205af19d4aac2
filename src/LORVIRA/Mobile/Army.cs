/*
 * Tracks one army's spendable resource and decides whether a troop may be spawned, based on that
 * resource and on whether a flagman troop exists. The constructor subscribes to the static
 * flagman-spawned event. The first flagman unit that appears starts a scene-lifetime coroutine
 * that stores the unit's parent troop. SpawnTroop checks cost first. While no flagman is stored,
 * it accepts only the flagman key; after that, it accepts only other troops within PlaceRadius of
 * the flagman's grid cell. It deducts cost immediately and returns a deferred instantiation
 * callback. GetDropCenter and GetDropRadius supply the placement overlay.
 */
using Mivador;
using Mivador.Unit;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace LORVIRA.Mobile
{
    public class Army
    {
        private float res;
        public float Resource {
            get {
                return res;
            }
            set {
                float old = res;
                res = value;
                // Fires only on a strict decrease and passes the previous value; for example, 10
                // to 7 invokes with 10, while 7 to 7 or 7 to 9 fires nothing.
                if (old > res)
                {
                    OnResDecreased?.Invoke(old);
                }
            }
        }
        public int ResMax { get; set; }
        public float ResGrowthRate { get; set; }
        public int PlaceRadius { get; set; }
        public int Id { get; set; }
        public static IList<TroopDataConfig> TroopDataConfigurations { get; set; }
        public static IFlagmanPath FlagmanPath { get; set; }
        private Troop flagman;
        public event Action<float> OnResDecreased;

        public Army()
        {
            TroopUnit_FlagMan.OnFlagmanSpawned += OnFlagmanSpawned;
        }
        ~Army()
        {
            OnResDecreased = null;
            TroopUnit_FlagMan.OnFlagmanSpawned -= OnFlagmanSpawned;
        }
        public float ResRate { get; set; }
        private void OnFlagmanSpawned(TroopUnit unit)
        {
            // Once a flagman is stored, later spawn events are ignored. Several events arriving
            // before it is stored each start their own coroutine.
            if (flagman == null)
            {
                CoroutineUtil.shared.StartCoroutine(CoInitFlagmanTroop(unit), EnumLifeTime.LIFETIME_SCENE);
            }
        }

        private IEnumerator CoInitFlagmanTroop(TroopUnit unit)
        {
            // The first read happens one frame after the event, and it repeats every frame until
            // ParentTroop converts to true.
            while (!flagman)
            {
                yield return null;
                flagman = unit.ParentTroop;
            }
        }

        public bool InPlacementRange(Vector3 p)
        {
            var center = GetDropCenter();
            var radius = PlaceRadius;
            // Compares world distance to PlaceRadius with a strict less-than, so a point exactly
            // on the radius is rejected.
            return Vector3.Distance(GameUtility.GridIndex2PositionV3(center), p) < radius;
        }
        public bool SpawnTroop(TroopDataConfig cfg, Vector3 p, out Action callback)
        {
            bool result = false;
            callback = null;
            // Cost is checked before any placement rule, so an unaffordable request fails even
            // when it is valid otherwise.
            if (Resource < cfg.ResCost)
            {
                return result;
            }
            if (flagman)
            {
                if (!cfg.Key.Equals("TroopFlagMan"))
                {
                    var center = GetDropCenter();
                    var radius = PlaceRadius;
                    if (Vector3.Distance(GameUtility.GridIndex2PositionV3(center), p) < radius)
                    {
                        // Nothing is instantiated until the caller invokes the callback, but the
                        // cost is deducted below as soon as true is returned.
                        callback = () =>
                        {
                            var troop = cfg.InstantiateTroop(Id, p, TroopCommandEnum.MOVE);
                        };
                        result = true;
                    }
                }
            }
            else
            {
                if (cfg.Key.Equals("TroopFlagMan"))
                {
                    callback = () =>
                    {
                        // The flagman is stored only when the callback runs, so SpawnTroop calls
                        // made before that still take the no-flagman branch.
                        flagman = cfg.InstantiateTroop(Id, p, TroopCommandEnum.MOVE);
                        AddWinLoseCondition(Id);
                    };
                    result = true;
                }
            }
            if (result)
            {
                // Going through the property means a successful spawn with a positive cost raises
                // OnResDecreased.
                Resource -= cfg.ResCost;
            }
            return result;
        }

        /// <summary>
        /// 降低主城门防护罩，方便测试
        /// </summary>
        private static void LowerMainGateHealth()
        {
            TroopUnitBuildingGate mainGate = GameObject.FindObjectOfType<TroopUnitBuildingGate>();
            if (mainGate)
            {
                IUnitHealth unitHealth = mainGate.GetComponent<IUnitHealth>();
                if (unitHealth != null)
                {
                    unitHealth.HP = 200;
                }
            }
        }

        public Vector3Int GetDropCenter()
        {
            // With no flagman, the grid origin is returned.
            Vector3Int c = Vector3Int.zero;
            if (flagman)
            {
                c = GameUtility.Position2GridIndexV3(flagman.CaptainUnit.AgentPosition);
            }
            return c;
        }

        private static void AddWinLoseCondition(int groupId)
        {
            // Registers a condition that triggers when every troop of this group dies. It is added
            // to the map data if present, and then the level loader, if found, rebuilds its
            // conditions.
            var condition = new ItemWinLostCondition(ItemWinLostCondition.EnumConditionType.ALL_TROOP_DIE, groupId, false);
            condition.DictParams.Dict["CHECK_TROOP_GROUP_ID"] = string.Format("{0}", groupId);
            var data = Singleton<WFCGeneratedMapDataCollectionSingleton>.shared.MapData;
            if (data != null)
            {
                data.ListWinLostCondition.Add(condition);
            }
            var levelLoader = GameObject.FindObjectOfType<MapEditLevelLoader>();
            if (levelLoader)
            {
                levelLoader.InstantiateWinLostConditions();
            }
        }

        public int GetDropRadius()
        {
            // Zero signals no radius limit to TroopPlacementView.UpdateMeshColors.
            return flagman == null ? 0 : PlaceRadius;
        }
    }

}
