/*
 * Keeps a per-unit-type stock of troop units for a barrack and spends it by spawning reinforcement
 * troops. Awake drops entries with no units left and refreshes each remaining entry's prefab key.
 * TryCallingReinforcement builds troops from the stock in batches capped by MaxTroopUnit and
 * merges every batch into the first troop it spawned; ReduceUnitCount subtracts what was taken and
 * removes entries that reach zero or below. TryCallingReinforcementMultiTroop repeats single calls
 * in MaxTroopUnit steps, and SendAllTroops enables calling and requests the whole remaining stock
 * that way. ListUnits is the state that all of these read and shrink.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador.Unit;
using LORVIRA;
using System;

namespace Mivador
{
    public class BarrackUnitList : MonoBehaviour
    {
        public List<ItemUnitCount> ListUnits;

        /// <summary>
        /// Upper bound on units for one reinforcement call, and also the step by which a larger
        /// request is split into several troops.
        /// </summary>
        public int MaxTroopUnit = 25;

        public bool CanCallReinforcement;

        /// <summary>
        /// Builds a new map on each read. A unit type listed twice makes Add throw, so UnitType
        /// values have to be distinct.
        /// </summary>
        public Dictionary<string, int> ListUnitCounts
        {
            get
            {
                Dictionary<string, int> Result = new Dictionary<string, int>();
                foreach (var item in ListUnits)
                {
                    Result.Add(item.UnitType, item.RemainingCount);
                }
                return Result;
            }
        }

        public int TotalRemaingUnits
        {
            get
            {
                if (ListUnits == null)
                    return 0;
                int Total = 0;
                foreach (var item in ListUnits)
                {
                    Total += item.RemainingCount;
                }
                return Total;
            }


        }

        [Serializable]
        public class ItemUnitCount
        {
            public string UnitType;
            public GameObject PrefabUnit;
            [HideInInspector] public string PrefabUnitID;
            public int RemainingCount;

            public ItemUnitCount(string UType, GameObject PUnit, int Count)
            {
                this.UnitType = UType;
                this.PrefabUnit = PUnit;
                this.RemainingCount = Count;
                // Looks up the prefab's key in the "TroopUnits" list reached through
                // WFCPrefabListCenter.current, so that centre must be set up before an item is
                // built.
                this.PrefabUnitID = WFCPrefabListCenter.current["TroopUnits"].GetPrefabKey(this.PrefabUnit);
            }

            public void UpdateUnitID()
            {
                this.PrefabUnitID = WFCPrefabListCenter.current["TroopUnits"].GetPrefabKey(this.PrefabUnit);
            }
        }

        void Awake()
        {
            if (ListUnits == null)
            {
                return;
            }
            // Entries to delete are collected first, because removing from ListUnits inside the
            // foreach would break the enumeration.
            var ToRemove = new List<ItemUnitCount>();
            foreach (var item in ListUnits)
            {
                if (item.RemainingCount == 0)
                {
                    ToRemove.Add(item);
                }
                else
                {
                    item.UpdateUnitID();
                    // An empty type name falls back to the prefab's object name, so lookups by
                    // type still have a key.
                    if (item.UnitType == "")
                    {
                        item.UnitType = item.PrefabUnit.name;
                    }
                }
            }
            if (ToRemove.Count > 0)
            {
                foreach (var item in ToRemove)
                {
                    ListUnits.Remove(item);
                }
            }
        }
        /// <summary>
        /// try to call the remaining units ,if there are no remaiing units , return null
        /// </summary>
        public Troop TryCallingReinforcement(int Count, string TypeName, bool MixedUnit = true)
        {
            if (!CanCallReinforcement)
            {
                return null;
            }
            // A request above MaxTroopUnit is cut down; for example, 40 with the default 25
            // becomes 25.
            Count = Mathf.Min(MaxTroopUnit, Count);
            Troop reinforcementTroop = null;
            while (Count > 0 && TotalRemaingUnits > 0)
            {
                GameObject unitTypePrefab = null;
                int subCount = 0;
                string unitType = TypeName;
                // First looks for the entry whose UnitType matches TypeName. In non-mixed mode the
                // request is also cut to that entry's stock, so a request of 25 with 10 left
                // becomes 10.
                foreach (var item in ListUnits)
                {
                    if (item.UnitType == TypeName)
                    {
                        unitTypePrefab = item.PrefabUnit;
                        subCount = item.RemainingCount;
                        if (MixedUnit == true)
                        {
                            break;
                        }
                        Count = Mathf.Min(item.RemainingCount, Count);
                        break;
                    }
                }
                // When no type matches (for example, the empty name used by SendAllTroops), falls
                // back to the entry with the most units left. On a tie the earlier entry is kept,
                // because only a strictly larger count replaces it.
                if (unitTypePrefab == null)
                {
                    foreach (var item in ListUnits)
                    {
                        if (item.RemainingCount > subCount)
                        {
                            subCount = item.RemainingCount;
                            unitType = item.UnitType;
                            unitTypePrefab = item.PrefabUnit;
                        }
                    }
                }

                Troop troop = null;
                var TroopData = ScriptableObject.CreateInstance<TroopData>();
                TroopData.PrefabTroopUnit = unitTypePrefab;
                TroopData.PrefabHero = null;
                TroopData.PrefabFlagMan = null;
                // Every batch is spawned from the same template prefab loaded from Resources, with
                // a unit count equal to the smaller of the request and the chosen entry's stock.
                TroopData.PrefabTroop = Resources.Load("Game/Troop/Assist/Troop-Bolt-Template") as GameObject;
                TroopData.InitUnitCount = Mathf.Min(Count, subCount);
                troop = TroopSpawn.Spawn4PlayMaker(TroopData.PrefabTroop, 1, TroopData, transform.position, Vector2Int.zero, Vector2.zero);
                troop.TroopReadableName = "";
                troop.TroopReadableGroupName = "";
                troop.Init();
                troop.UpdateTroopFormation();
                ReduceUnitCount(unitType, Count);
                // Subtracting the chosen type's whole stock lets the loop continue only when that
                // type could not cover the request. For example, asking for 25 with 10 of type A
                // left leaves 15 for the next pass, which then falls back to the largest remaining
                // type.
                Count -= subCount;
                if (MixedUnit == false)
                {
                    Count = 0; // non-mixed , exit while
                }
                // The first spawned troop becomes the result. Units of each later batch are
                // reparented into it, and the emptied batch troop is then unregistered and
                // destroyed.
                if (reinforcementTroop == null)
                {
                    reinforcementTroop = troop;
                }
                else
                {
                    foreach (var u in troop.Units)
                    {
                        u.ParentTroop = reinforcementTroop;
                        reinforcementTroop.Units.Add(u);
                    }
                    troop.Units.Clear();
                    TroopMgr.shared.UnRegister(troop);
                    Destroy(troop.gameObject);
                }
            }
            if (reinforcementTroop != null)
            {
                // The merged troop is sent to a non-overlapping spot near the barrack, and its
                // recorded initial count is reset to the real merged unit count.
                var p = TroopMgr.shared.SetDestinationAndAvoidTroopOverlap(reinforcementTroop, transform.position, false);
                reinforcementTroop.ExecuteCommand(TroopCommandEnum.MOVE, p);
                reinforcementTroop.Data.InitUnitCount = reinforcementTroop.Units.Count;
            }
            return reinforcementTroop;
        }

        public List<Troop> TryCallingReinforcementMultiTroop(int totalCount, string TypeName)
        {
            var result = new List<Troop>();
            // Each pass asks for up to the remaining total, then deducts a full MaxTroopUnit
            // whatever was spawned. For example, 60 with 25 per troop makes three calls asking for
            // 60, 35 and 10. Null results, such as when the stock runs out, are not added.
            while (totalCount > 0)
            {
                var t = TryCallingReinforcement(totalCount, TypeName, true);
                if (t != null)
                {
                    result.Add(t);
                }
                totalCount -= MaxTroopUnit;
            }
            return result;
        }

        public List<Troop> SendAllTroops()
        {

            // Calling is switched on first so the guard in TryCallingReinforcement does not return
            // null. The empty type name makes every batch pick the largest remaining stock.
            CanCallReinforcement = true;
            return TryCallingReinforcementMultiTroop(TotalRemaingUnits, "");
        }

        /// <summary>
        /// 当召唤成功后，更新部队的剩余数量
        /// </summary>
        public void ReduceUnitCount(string UnitType, int Count)
        {
            // Only the first entry with the given type is reduced, and an unknown type changes
            // nothing. The count may go below zero, in which case the entry is removed just as at
            // zero.
            ItemUnitCount ItemRecord = null;
            foreach (var item in ListUnits)
            {
                if (item.UnitType == UnitType)
                {
                    ItemRecord = item;
                    break;
                }
            }
            if (ItemRecord != null)
            {
                ItemRecord.RemainingCount -= Count;
                if (ItemRecord.RemainingCount <= 0)
                {
                    ListUnits.Remove(ItemRecord);
                }
            }
        }
    }
}
