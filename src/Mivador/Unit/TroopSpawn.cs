/*
 * Creates troops and their units, either from a spawner placed in the scene that walks units out
 * into formation over several frames, or directly through static calls. SpawnFromSaveData rebuilds
 * a TroopData from a save record and hands it to Spawn4PlayMaker, then restores abilities,
 * experience, skill points and properties, and issues a move order. Spawn4PlayMaker instantiates
 * the troop object, merges in default abilities, applies hero-save speed and radar values, sets
 * the formation, and calls ReCreate. ReCreate fills the unit list up to the data's count, places
 * each unit at its formation offset, and applies saved per-unit entries. CurrentSpawnCount is
 * shared static state that tracks live spawner components.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using System;
using LORVIRA.Equipment;

namespace Mivador.Unit
{
    public class TroopSpawn : MonoBehaviour
    {
        /// <summary>
        /// Incremented in Awake and decremented in OnDestroy, so it equals the number of spawner
        /// components that currently exist across the whole scene.
        /// </summary>
        public static int CurrentSpawnCount = 0;
        public TroopData Data;
        /// <summary>
        /// When true, Start spawns at once; otherwise something must call Spawn.
        /// </summary>
        public bool Test;
        /// <summary>
        /// Goes into the network instantiation data and is assigned to the spawned troop in
        /// CoSpawn.
        /// </summary>
        public int GroupID;
        public float CreateInterval = 0.1f;

        void Awake()
        {
            CurrentSpawnCount++;
        }

        void Start()
        {
            if (Test == true)
            {
                Spawn();
            }
        }
        void OnDestroy()
        {
            CurrentSpawnCount--;
        }

        public void Spawn()
        {
            // The coroutine runs on the shared coroutine helper with scene lifetime, not on this
            // component. CoSpawn destroys this spawner's GameObject when it finishes.
            Singleton<CoroutineUtil>.shared.StartCoroutine(CoSpawn(Data, this.transform.position), EnumLifeTime.LIFETIME_SCENE);
        }

        /// <summary>
        /// Returns null for a null record. A negative group ID in the record means local
        /// instantiation, not network instantiation (see Spawn4PlayMaker).
        /// </summary>
        public static Troop SpawnFromSaveData(TroopSaveData data, Vector3 pos)
        {
            if (data == null)
            {
                return null;
            }

            // Snaps the position before it is used for the spawn, the destination and the overlap
            // check.
            pos = GameUtility.NormalizePositionV3(pos);


            TroopData tdSaved = null;
            if (data.SpawnData != null)
            {
                // Spawn data stored in the save is preferred. When the save carries its own
                // ability list, the generated list is cleared. Spawn4PlayMaker then appends the
                // defaults, and the saved entries below adjust or add to them.
                tdSaved = data.SpawnData.GenerateTroopData(data.GroupID);

                if (data.HasAbility == true)
                {
                    tdSaved.ListAbility.Clear();
                }
            }


            TroopData td = tdSaved;


            // Fallback when the save has no spawn data: a fresh TroopData whose prefabs are copied
            // from the default entry for the hero save's unit type, with no flag bearer.
            if (td == null)
            {
                td = ScriptableObject.CreateInstance<TroopData>();
                td.ListAbility.Clear();
                var dataDefault = CurrentBaseT<TroopDataMgr>.current.TroopDataByName(data.TheHeroSaveData.UnitType);


                td.TroopUnitType = HeroKeys.GetTypeByKey(data.TheHeroSaveData.UnitType);
                td.PrefabTroopUnit = dataDefault.PrefabTroopUnit;
                td.PrefabHero = dataDefault.PrefabHero;
                td.PrefabFlagMan = null;
                td.PrefabTroop = dataDefault.PrefabTroop;
            }


            // These save values override the data whichever source built td. Init runs only after
            // they are set.
            td.TheHeroSaveData = data.TheHeroSaveData;
            td.InitUnitCount = data.MaxUnitCount;
            td.CustomizedPortrait = data.CustomizedPortrait.Clone();
            td.TroopUpgradeData = data.UpgradeData;
            td.SaveData = data;
            td.Init();


            // Clearing the hero prefab means ReCreate neither reserves a slot for a hero nor
            // creates one.
            if (data.HasHero == false)
            {
                td.PrefabHero = null;
            }

            // The override is used only when the save has no per-unit stats; otherwise ReCreate
            // takes the count from the saved unit list. Example: MaxUnitCount 20,
            // OverrideUnitCount 12, HasUnitStat false gives 12 units spawned.
            if (data.HasUnitStat == false)
            {
                if(data.OverrideUnitCount > 0)
                {
                    td.InitUnitCount = data.OverrideUnitCount;
                }
            }


            var troop = TroopSpawn.Spawn4PlayMaker(td.PrefabTroop, data.GroupID, td, pos, data.RowCol, data.UnitGap);

            // After spawning, the data goes back to MaxUnitCount, so it reports the maximum while
            // the units built may have followed the override.
            td.InitUnitCount = data.MaxUnitCount;

            troop.TroopReadableName = data.TroopName;
            troop.TroopReadableGroupName = data.TroopGroupName;

            // Each saved ability reuses the troop's ability with the same ID. If there is none,
            // one is created at the saved level from the ability manager's prefab. Its max and
            // remaining counts are then restored, and it is told the troop's units are ready.
            if (data.HasAbility == true)
            {
                foreach (var item in data.ListAbilities)
                {
                    var iability = troop.GetAbility(item.AbilityID);
                    if (iability == null)
                    {
                        var defaultAbility = CurrentBaseT<AbilityMgr>.current.AbilityByName(item.AbilityName);
                        var d = new TroopData.TroopAbilityData();
                        d.Prefab = defaultAbility.gameObject;
                        d.Level = item.Level;
                        iability = troop.AddAbility(d);
                    }
                    if (iability != null)
                    {
                        iability.MaxCount = item.Count;
                        iability.Count = item.RemainCount;
                        iability.OnTroopUnitsReady(troop);
                    }
                }
            }


            // Skill points are assigned, not added, so this replaces what Spawn4PlayMaker added
            // from upgrade data.
            if (data.HasExpSP == true)
            {
                troop.GainExp(data.TotalExp);
                troop.TroopSkillPoint = data.SkillPoint;
            }

            // The destination is first set at the spawn point. TroopMgr may then shift the
            // position to avoid other troops, and the MOVE command uses the shifted position.
            troop.SetDestination(pos);
            pos = Singleton<TroopMgr>.shared.SetDestinationAndAvoidTroopOverlap(troop, pos);
            troop.ExecuteCommand(TroopCommandEnum.MOVE, pos);


            //load property
            foreach (var item in data.DictProperties)
            {
                // Saved properties are added last, after abilities and experience.
                troop.AddProperty(item.Key, item.Value);
            }


            return troop;
        }

        /// <summary>
        /// Builds only the units missing from troop.Units up to the data's count, so existing units
        /// are kept. It then lays every unit out, readies the troop and applies the save entries.
        /// Spawn4PlayMaker calls it after positioning the troop, because unit positions come from
        /// the troop's current transform.
        /// </summary>
        public static void ReCreate(Troop troop, TroopSaveData saveData = null)
        {
            var troopData = troop.Data;

            // Formation offsets are computed for InitUnitCount before any units are added. They
            // are indexed by each unit's final position in Units in the placement loop, so there
            // must be at least as many offsets as units.
            var offsetArray = TroopFormation.UpdateTroopFormation(troop, troopData.InitUnitCount, troop.RowCol);
            // Buffs on child abilities are cleared before the units are rebuilt.
            var tBuffs = troop.GetComponentsInChildren<IAbilityBuff>();
            if (tBuffs != null)
            {
                foreach (var item in tBuffs)
                {
                    item.ClearBuff();
                }
            }

            //create units
            var troopPos = troop.transform.position;
            var troopRot = Quaternion.identity;
            float speed = troop.Agent.speed;

            // A save without per-unit stats is treated as no save data for the rest of this
            // method.
            if (saveData != null && saveData.HasUnitStat == false)
            {
                saveData = null;//no need to build from savedata
            }
            // True when a save with unit stats has no hero entry. No hero slot is then reserved
            // and no hero is created.
            bool heroSaved = saveData != null && saveData.HeroData == null;//no hero in saved data


            if (troopData.PrefabTroopUnit != null)
            {

                // Soldier count is InitUnitCount minus one for a hero prefab (unless heroSaved)
                // and minus one for a flag bearer. Example: 10 with both gives 8 soldiers, then
                // the hero makes 9 and the flag bearer 10. With save data, the number of saved
                // unit entries replaces this.
                var unitCount = troopData.InitUnitCount;
                unitCount -= (null == troopData.PrefabHero || heroSaved) ? 0 : 1;
                unitCount -= (null == troopData.PrefabFlagMan) ? 0 : 1;

                if (saveData != null)
                {
                    unitCount = saveData.ListUnitData.Count;
                }

                // Starts at the current unit count, so a troop that already has units gets only
                // the shortfall.
                for (int i = troop.Units.Count; i < unitCount; i++)
                {
                    int unitType = 0;

                    GameObject go;
                    // A negative group instantiates locally; otherwise the unit is
                    // network-instantiated with the troop's view ID, group and unit type 0.
                    if (troop.GroupID < 0)
                        go = UnityEngine.Object.Instantiate(troopData.PrefabTroopUnit, troopPos, troopRot);
                    else
                        go = Singleton<SWSNetworkManager>.shared.InstantiateGameObject(troopData.PrefabTroopUnit, troopPos, troopRot, photonGroup: 0, new object[] { troop.ViewId, troop.GroupID, unitType });

                    var tu = go.GetComponent<TroopUnit>();
                    // Scaled from the prefab scale and the data's unit scaler, then given unit
                    // stats and the kill reward values from the troop data.
                    tu.PunUpdateUnitScale(troopData.PrefabTroopUnit.transform.localScale, troopData.CalculatedUnitScaler);

                    tu.OverwriteUnitData(troop, troopData.TheHeroSaveData);
                    tu.UnitKillExp = troopData.UnitKillExp;
                    tu.UnitKillCoin = troopData.UnitKillCoin;
                    tu.UnitKillExpIncrease = troopData.UnitKillExpIncrease;
                    tu.UnitKillCoinIncrease = troopData.UnitKillCoinIncrease;

                    troop.Units.Add(tu);
                    // Uses the agent speed read before the loop.
                    UpdateUnitSpeed(tu, speed);

                    //troop itself
                    try
                    {
                        // Soldiers record their unit key only if the troop has none yet; any
                        // exception is ignored.
                        if (string.IsNullOrEmpty(troop.TroopUnitKeyFromTroopData))
                        {

                            troop.TroopUnitKeyFromTroopData = tu.TroopUnitKey;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

            }



            // hero
            if (null != troopData.PrefabHero)
            {
                // A hero is created only when the troop has no captain, the list is below
                // InitUnitCount and heroSaved is false.
                if (troop._Captain == null)
                {
                    if (troop.Units.Count < troopData.InitUnitCount)
                    {
                        if (heroSaved == false)
                        {
                            int unitType = null == troopData.PrefabHero ? 0 : 1;
                            GameObject goHero;
                            if (troop.GroupID < 0)
                                goHero = UnityEngine.Object.Instantiate(troopData.PrefabHero, troopPos, troopRot);
                            else
                                goHero = Singleton<SWSNetworkManager>.shared.InstantiateGameObject(null == troopData.PrefabHero ? troopData.PrefabTroopUnit : troopData.PrefabHero, troopPos, troopRot, photonGroup: 0, new object[] { troop.ViewId, troop.GroupID, unitType });


                            //insert to troop units
                            var tu = goHero.GetComponent<TroopUnit>();
                            // The hero uses the hero scaler and the hero kill rewards, unlike
                            // soldiers.
                            tu.PunUpdateUnitScale(troopData.PrefabHero.transform.localScale, troopData.CalculatedHeroScaler);
                            // Inserted at index 0 so it takes the first formation offset. Save
                            // application later finds it by IsHero, not by index.
                            troop.Units.Insert(0, tu);
                            tu.ParentTroop = troop;

                            tu.OverwriteHeroData(troopData.TheHeroSaveData);
                            tu.UnitKillExp = troopData.HeroKillExp;
                            tu.UnitKillCoin = troopData.HeroKillCoin;
                            tu.UnitKillExpIncrease = troopData.HeroKillExpIncrease;
                            tu.UnitKillCoinIncrease = troopData.HeroKillCoinIncrease;

                            troop.Captain = null == troopData.PrefabHero ? null : goHero;


                            // The "Hero" property is attached to the unit's item info.
                            tu.itemInfo.AddProperty("Hero");

                            UpdateUnitSpeed(tu, speed);

                            //troop itself
                            try
                            {
                                // Unlike the soldier branch, the hero's key overwrites any key
                                // already recorded.
                                troop.TroopUnitKeyFromTroopData = tu.TroopUnitKey;
                            }
                            catch (Exception)
                            {
                            }
                        }

                    }
                }
            }


            //flag man
            if (null != troopData.PrefabFlagMan && troop.Units.Count < troopData.InitUnitCount)
            {
                // The flag bearer is instantiated locally, not through the network manager, and
                // only while the list is still short of InitUnitCount.
                var goFlagman = UnityEngine.Object.Instantiate(troopData.PrefabFlagMan);

                var tu = goFlagman.GetComponent<TroopUnit>();
                tu.PunUpdateUnitScale(troopData.PrefabFlagMan.transform.localScale, troopData.CalculatedUnitScaler);

                // Placed in the middle of the list; with 9 units it goes to index 4 and takes that
                // formation offset.
                troop.Units.Insert(troop.Units.Count / 2, tu);

                troop.FlagMan = goFlagman;

                tu.UpdateFlagManData(troopData.TheHeroSaveData);
                tu.UnitKillExp = troopData.UnitKillExp;
                tu.UnitKillCoin = troopData.UnitKillCoin;
                tu.UnitKillExpIncrease = troopData.UnitKillExpIncrease;
                tu.UnitKillCoinIncrease = troopData.UnitKillCoinIncrease;
                tu.ParentTroop = troop;

                UpdateUnitSpeed(tu, speed);
                tu.itemInfo.AddProperty("FlagMan");
            }



            // Every unit gets the troop's group and its offset from the troop position. Each agent
            // is warped there so the agent moves to the new position along with the transform.
            for (int i = 0; i < troop.Units.Count; i++)
            {
                var tu = troop.Units[i];
                tu.GroupID = troop.GroupID;
                tu.transform.position = troopPos + offsetArray[i];
                tu.GetComponentInChildren<NavMeshAgent>()?.Warp(tu.transform.position);
            }

            // activateRealUnits
            troop.Init();
            // Troop initialisation and readiness notifications run only after all units exist and
            // are placed.
            troop.OnTroopUnitsReady(true);
            troop.PunOthersClienTroopReady();



            foreach (var tu in troop.Units)
            {
                // Equipment visuals are applied only if the appearance manager exists.
                if (CurrentBaseT<EquipmentAppearanceMgr>.current != null)
                {
                    CurrentBaseT<EquipmentAppearanceMgr>.current.UpdateUnitEquipmentAppearance(tu);
                }
            }


            //apply the saveData
            if (saveData != null)
            {
                int saveDataIndex = 0;
                foreach (var tu in troop.Units)
                {
                    // Soldiers use the saved entries in list order, skipping the hero. A flag
                    // bearer added on top of them leaves the last unit without an entry.
                    if (tu.IsHero == true)
                    {
                        tu.OverwriteSaveData(saveData.HeroData);
                    }
                    else if (saveDataIndex < saveData.ListUnitData.Count)
                    {
                        tu.OverwriteSaveData(saveData.ListUnitData[saveDataIndex++]);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the cavalry rush vector: x becomes the troop speed and y the larger of the speed
        /// and the old y. Example: speed 4, old y 6 gives (4, 6); old y 3 gives (4, 4). It searches
        /// inactive children too and does nothing when there is no unit or no such component.
        /// </summary>
        static void UpdateUnitSpeed(TroopUnit tu, float speed)
        {
            if (tu == null)
            {
                return;
            }

            var ICavalryPossessMovementarr = tu.GetComponentInChildren<ICavalryPossessMovement>(true);
            if (ICavalryPossessMovementarr != null)
            {
                ICavalryPossessMovementarr.Rush = new Vector2(speed, Mathf.Max(speed, ICavalryPossessMovementarr.Rush.y));
            }

        }


        public static Troop Spawn4PlayMaker(GameObject prefabTroop, int groupID, TroopData data, Vector3 pos, Vector2Int rowCol, Vector2 unitGap, bool useNormalizedPosition = true)
        {
            // The normalized position is used for final placement. With useNormalizedPosition
            // false, x and z are kept and only y is rounded to the grid height. Example: grid
            // height 0.5 and y 1.3 give round(2.6) = 3, so y becomes 1.5.
            var posMormalized = GameUtility.NormalizePositionV3(pos, true);
            if (useNormalizedPosition == false)
            {
                posMormalized = pos;
                posMormalized.y = Mathf.RoundToInt(pos.y / GameUtility.GridSize.y) * GameUtility.GridSize.y;
            }

            GameObject goTroop;
            // Instantiation uses the raw position; the troop is moved to the normalized position
            // further down.
            if (groupID < 0)
                goTroop = UnityEngine.Object.Instantiate(prefabTroop, pos, Quaternion.identity);
            else
                goTroop = Singleton<SWSNetworkManager>.shared.InstantiateGameObject(prefabTroop, pos, Quaternion.identity, photonGroup: 0, new object[] { TroopPhotonData.ToBinary(data, groupID) });


            var troop = goTroop.GetComponent<Troop>();
            troop.Data = data;
            troop.GroupID = groupID;


            if (data != null && data.TroopUpgradeData != null)
            {
                // Skill points from upgrade data are added to whatever the troop prefab starts
                // with.
                troop.TroopSkillPoint += data.TroopUpgradeData.InitSkillPoint;
            }


            //if the data doesn't has the ability from outside, Add the ability from the datamgr
            var dataDefault = CurrentBaseT<TroopDataMgr>.current?.TroopDataByName(data.TroopUnitKey);
            // Each non-null default ability whose ID is missing from data.ListAbility is appended
            // to that list. This changes the caller's TroopData, and the ID check keeps repeated
            // calls from adding duplicates.
            if (dataDefault != null)
            {
                for (int i = 0; i < dataDefault.ListAbility.Count; i++)
                {
                    if (dataDefault.ListAbility[i] != null)
                    {
                        var dafaultAbility = dataDefault.ListAbility[i].Prefab.GetComponent<TroopAbilityBase>();
                        bool isIdInOrg = false;
                        for (int j = 0; j < data.ListAbility.Count; j++)
                        {
                            if (data.ListAbility[j].Prefab.GetComponent<TroopAbilityBase>().AbilityID == dafaultAbility.AbilityID)
                            {
                                isIdInOrg = true;
                                break;
                            }
                        }

                        if (isIdInOrg == false)
                        {
                            data.ListAbility.Add(dataDefault.ListAbility[i]);
                        }
                    }
                }
            }


            // Every ability in the merged list is added before OnTroopCreate runs.
            foreach (var a in data.ListAbility)
            {
                troop.AddAbility(a);
            }
            troop.OnTroopCreate();
            if (data.TheHeroSaveData != null)
            {
                //App Equipment
                List<EquipmentBaseDataWrapper> HeroAppearanceWrapData;
                // Equipment wrappers are collected separately for hero slots and unit slots, and
                // each list is applied in its own call.
                BoltTroopUpdateEquipment.CollectEquipWrap(data.TheHeroSaveData.HeroAppearanceSlotSaveDatas, out HeroAppearanceWrapData);

                List<EquipmentBaseDataWrapper> UnitAppearanceWrapData;
                BoltTroopUpdateEquipment.CollectEquipWrap(data.TheHeroSaveData.UnitAppearanceSlotSaveDatas, out UnitAppearanceWrapData);

                BoltTroopUpdateEquipment.OtherClientsUpdateEquipment(troop, HeroAppearanceWrapData, true, false);
                BoltTroopUpdateEquipment.OtherClientsUpdateEquipment(troop, UnitAppearanceWrapData, false, true);


                //speed
                var speed = Mathf.Min(data.TheHeroSaveData.UnitSpeed.Value, data.TheHeroSaveData.HeroSpeed.Value);
                // The troop moves at the slower of the unit and hero speeds. A value that is not
                // positive leaves the prefab's agent speed in place.
                if (speed > 0)
                {
                    troop.Agent.speed = speed;
                }

                //radar
                var troopRadar = troop.Radar;
                var pUnit = data.TheHeroSaveData.UnitBattleData;
                var pHero = data.TheHeroSaveData.HeroBattleData;

                // The range is the larger of the hero and unit radar ranges, using their y values.
                // It stays -1 if neither exists and is applied only when positive and the troop
                // has a radar.
                float detectRange = -1;
                if (pHero != null)
                {
                    detectRange = pHero.RadarDetectRange.y;
                }

                if (pUnit != null)
                {
                    detectRange = Mathf.Max(detectRange, pUnit.RadarDetectRange.y);
                }

                if (detectRange > 0 && troopRadar != null)
                {
                    troopRadar.TroopDetectDistance = detectRange;
                }
            }

            // The prefab's gap is kept unless either component exceeds 0.01; Spawn always passes
            // zero.
            if (unitGap.x > 0.01f || unitGap.y > 0.01f)
            {
                troop.UnitsGap = unitGap;
            }

            // A positive row and column fixes the formation and records it as the original.
            // Otherwise the original is zeroed and the troop works out its formation from the
            // position.
            if (rowCol.x > 0 && rowCol.y > 0)
            {
                troop.RowCol = rowCol;
                troop.RowColOrg = troop.RowCol;
            }
            else
            {
                troop.RowColOrg = Vector2Int.zero;
                troop.UpdateTroopFormation(pos);
            }

            // The troop is placed and its agent warped before ReCreate, because ReCreate offsets
            // units from the troop's current position.
            troop.transform.position = posMormalized;
            troop.GetComponent<NavMeshAgent>().Warp(posMormalized);
            ReCreate(troop, data.SaveData);
            // Cleared after ReCreate so the save record is applied only once for this data.
            data.SaveData = null;

            // Only troops TroopMgr reports as local announce their creation.
            if (Singleton<TroopMgr>.shared.IsLocalTroop(troop))
            {
                Singleton<CoroutineUtil>.shared.StartCoroutine(CoSendTroopCreateMsg(troop), EnumLifeTime.LIFETIME_SCENE);
            }

            return troop;

        }

        /// <summary>
        /// Waits two frames before sending the creation message.
        /// </summary>
        static System.Collections.IEnumerator CoSendTroopCreateMsg(Troop t)
        {
            // Delay.
            yield return null;
            yield return null;
            Share<MessageCenter>.shared.SendMessage("WM.TROOP.CREATE", t);
        }

        /// <summary>
        /// Same as Spawn4PlayMaker with a zero gap, so the prefab's unit gap is kept.
        /// </summary>
        public static Troop Spawn(GameObject prefabTroop, int groupID, TroopData data, Vector3 pos, Vector2Int rowCol, bool useNormalizedPosition = true)
        {
            return Spawn4PlayMaker(prefabTroop, groupID, data, pos, rowCol, Vector2.zero, useNormalizedPosition);
        }


        /// <summary>
        /// Waits until the agent has a path and then until it finishes, then sets the final
        /// destination. Both loops share one timer, so the total wait is about one second at most.
        /// It stops if the agent is destroyed.
        /// </summary>
        IEnumerator CoGotoOrgDestination(NavMeshAgent agent, Vector3 pos)
        {
            float timer = 0;
            while (agent.hasPath == false)
            {
                timer += Time.deltaTime;
                if (timer > 1)
                {
                    break;
                }
                yield return null;
                if (agent == null)
                {
                    yield break;
                }
            }

            while (agent.hasPath == true)
            {
                timer += Time.deltaTime;
                if (timer > 1)
                {
                    break;
                }
                yield return null;

                if (agent == null)
                {
                    yield break;
                }
            }


            agent.destination = pos;
        }

        /// <summary>
        /// Builds the troop over several frames. Units appear at spread-out offsets, walk toward
        /// jittered targets and then back to their true formation spots, after which the troop is
        /// readied and the spawner destroyed.
        /// </summary>
        IEnumerator CoSpawn(TroopData data, Vector3 pos)
        {
            // The normalized position is the unit anchor, but the troop is instantiated and warped
            // at the spawner's raw position before being moved here.
            var troopPos = GameUtility.NormalizePositionV3(pos);
            if (data == null)
            {
                yield break;
            }

            var prefabTroop = data.PrefabTroop;

            //Spawn troop
            GameObject goTroop = Singleton<SWSNetworkManager>.shared.InstantiateGameObject(prefabTroop, this.transform.position, Quaternion.identity, photonGroup: 0, new object[] { TroopPhotonData.ToBinary(data, GroupID) });
            var troop = goTroop.GetComponent<Troop>();
            // Spawn passes the Data field, so the parameter and the field refer to the same object
            // on that path.
            troop.Data = Data;
            troop.GroupID = GroupID;

            foreach (var a in data.ListAbility)
                troop.AddAbility(a);

            troop.OnTroopCreate();

            troop.GetComponent<NavMeshAgent>().Warp(this.transform.position);
            // Sent immediately, unlike the two-frame delay used for troops built by
            // Spawn4PlayMaker.
            Share<MessageCenter>.shared.SendMessage("WM.TROOP.CREATE", troop);

            //Create units
            float orgRadius = Data.PrefabTroopUnit.GetComponentInChildren<NavMeshAgent>().radius;
            // Two formations are computed. One has the gap widened by 0.15 per axis and is used
            // for creation points and first targets; the other uses the original gap for the final
            // spots. The gap is restored between the two calls.
            var orgGap = troop.UnitsGap;
            troop.UnitsGap += Vector2.one * 0.15f;

            List<Vector3> offsetArray = new List<Vector3>();
            offsetArray.AddRange(TroopFormation.UpdateTroopFormation(troop, Data.InitUnitCount));

            List<Vector3> offsetArrayOrg = new List<Vector3>();
            troop.UnitsGap = orgGap;
            offsetArrayOrg.AddRange(TroopFormation.UpdateTroopFormation(troop, Data.InitUnitCount));


            // Pre-filled with nulls so Create can store each unit at its own index.
            for (int i = 0; i < Data.InitUnitCount; i++)
            {
                troop.Units.Add(null);
            }





            //Go spawn
            troop.transform.position = troopPos;


            // Marks which indices have been created so each one is instantiated at most once.
            bool[] flags = new bool[Data.InitUnitCount];

            Func<int, Vector3> Destination = (index) =>
            {
                return offsetArray[index];
            };

            // The target is the spread offset rotated by a random -10 to 10 degrees about y and
            // scaled by 0.9 to 1.1, so units do not all move in lockstep.
            Action<GameObject, int> GotoDestination = (go, index) =>
            {
                if (go == null)
                {
                    return;
                }

                var agent = go.GetComponent<NavMeshAgent>();
                if (agent != null)
                {
                    var destination = Destination(index);
                    agent.destination = troopPos + Quaternion.Euler(0, UnityEngine.Random.Range(-10f, 10f), 0) * destination.normalized * destination.magnitude * UnityEngine.Random.Range(0.9f, 1.1f);
                }
            };

            // Whether the troop has a PhotonView decides between local and network instantiation
            // of units.
            var pv = troop.GetComponent<Photon.Pun.PhotonView>();

            int troopUnitIndex = 0;


            // Returns null for an index outside InitUnitCount or one already created. Otherwise it
            // places the unit at its spread offset, names it "Unit n", parents it to the troop,
            // stores it and starts the walk back to its original offset.
            Func<GameObject, int, int, GameObject> Create = (prefab, index, unitType) =>
            {
                if (index >= Data.InitUnitCount)
                {
                    return null;
                }

                if (flags[index] == true)//already instantiated
                {
                    return null;
                }

                flags[index] = true;


                GameObject go = null;

                if (null == pv)
                {
                    go = UnityEngine.Object.Instantiate(prefab);
                }
                else
                {
                    go = Singleton<SWSNetworkManager>.shared.InstantiateGameObject(prefab, troopPos + offsetArray[index], Quaternion.identity, 0, new object[] { pv.ViewID, GroupID, unitType });
                }

                go.transform.position = troopPos + offsetArray[index];
                go.GetComponent<NavMeshAgent>().Warp(go.transform.position);
                go.name = string.Format("Unit {0}", ++troopUnitIndex);

                var tunit = go.GetComponentInChildren<TroopUnit>();

                tunit.transform.SetParent(troop.transform);
                tunit.ParentTroop = troop;

                troop.Units[index] = tunit;

                // Runs on this spawner, so destroying the spawner at the end stops any of these
                // walks still running.
                StartCoroutine(CoGotoOrgDestination(go.GetComponent<NavMeshAgent>(), troopPos + offsetArrayOrg[index]));

                return go;
            };



            int heroIndex = 0;
            GameObject goflag = null;

            //hero
            {
                {
                    // The hero takes index 0 with unit type 1, and only when a hero prefab exists.
                    var go = null == Data.PrefabHero ? null : Create(Data.PrefabHero, heroIndex, 1);
                    if (go != null)
                    {
                        troop.Captain = go;
                        go.transform.localScale = Vector3.Scale(data.PrefabHero.transform.localScale, Data.HeroScaler);

                        if (data.TheHeroSaveData != null)
                        {
                            go.GetComponentInChildren<TroopUnit>().OverwriteHeroData(data.TheHeroSaveData);
                        }

                        go.GetComponentInChildren<TroopUnit>().AddProperty("Hero");

                        if (null != TroopUnitAppearanceUpgradeMgr.current)
                            TroopUnitAppearanceUpgradeMgr.current.UpgradeAppearance(go.GetComponentInChildren<TroopUnit>());

                        if (CurrentBaseT<EquipmentAppearanceMgr>.current != null)
                        {
                            CurrentBaseT<EquipmentAppearanceMgr>.current.UpdateUnitEquipmentAppearance(go.GetComponentInChildren<TroopUnit>());
                        }

                        //troop itself
                        try
                        {
                            troop.TroopUnitKeyFromTroopData = go.GetComponentInChildren<TroopUnit>().TroopUnitKey;
                        }
                        catch (Exception)
                        {
                        }

                        // One frame passes before the hero gets its jittered target.
                        yield return null;
                        GotoDestination(go, heroIndex);
                    }
                }

                // Soldiers start at index 1 when there is a hero, otherwise at 0. Each one waits a
                // frame before its target is set and another after. The loop stops if the troop is
                // destroyed or loses its data.
                for (var i = null == Data.PrefabHero ? 0 : 1; i < troop.Data.InitUnitCount; i++)
                {
                    var go = Create(Data.PrefabTroopUnit, i, 0);
                    go.transform.localScale = Vector3.Scale(data.PrefabTroopUnit.transform.localScale, Data.UnitScaler);

                    if (null != TroopUnitAppearanceUpgradeMgr.current)
                        TroopUnitAppearanceUpgradeMgr.current.UpgradeAppearance(go.GetComponentInChildren<TroopUnit>());

                    if (CurrentBaseT<EquipmentAppearanceMgr>.current != null)
                    {
                        CurrentBaseT<EquipmentAppearanceMgr>.current.UpdateUnitEquipmentAppearance(go.GetComponentInChildren<TroopUnit>());
                    }

                    if (go != null)
                    {
                        try
                        {
                            if (string.IsNullOrEmpty(troop.TroopUnitKeyFromTroopData))
                            {
                                troop.TroopUnitKeyFromTroopData = go.GetComponentInChildren<TroopUnit>().TroopUnitKey;
                            }
                        }
                        catch (Exception)
                        {
                        }

                        yield return null;
                        GotoDestination(go, i);
                    }

                    yield return null;

                    if (troop == null)
                    {
                        yield break;
                    }

                    if (troop.Data == null)
                    {
                        yield break;
                    }
                }
            }





            //double activate to avoid no effect shadow
            yield return null;
            yield return null;

            //wait to arrive place
            float timer = 0;
            // Waits up to one second until no unit's agent still has a path.
            while (timer < 1f)
            {
                if (troop == null)
                {
                    yield break;
                }

                bool isMoving = false;
                foreach (var tu in troop.Units)
                {
                    if (tu.Agent.hasPath == true)
                    {
                        isMoving = true;
                        break;
                    }
                }

                if (false == isMoving)
                {
                    break;
                }

                timer += Time.deltaTime;

                yield return null;
            }


            // The original gap and the prefab's agent radius are restored once units have settled.
            troop.UnitsGap = orgGap;
            foreach (var tu in troop.Units)
            {
                tu.Agent.radius = orgRadius;
            }

            // The troop is readied only after every unit exists, then sent to the anchor position.
            troop.Init();
            troop.OnTroopUnitsReady(true);
            troop.PunOthersClienTroopReady();
            troop.SetDestination(troopPos);


            //reset captain
            if (goflag != null)
            {
                goflag.transform.SetParent(troop.Captain.transform);
            }





            // Destroying the spawner fires OnDestroy, which lowers CurrentSpawnCount.
            Destroy(this.gameObject);
        }

    }
}
