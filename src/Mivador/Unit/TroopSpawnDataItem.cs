/*
 * Holds the configuration for spawning a troop: a plain unit and its hero, each from an optional
 * CustomUnitDataItem asset or from the inline default fields. GenerateTroopData looks up a
 * TroopData by hero type and builds a HeroSaveData through GenerateHeroSaveData. It then calls
 * UpdateTroopData, which copies abilities, portrait, prefabs, kill rewards and scalers into it.
 * Throughout, HeroData is preferred for the hero, UnitData comes next, and the inline fields come
 * last. SerializeInit copies the asset data into private fields and IDs for saving, and
 * RestoreUnitData rebuilds wrapper assets from them. CustomUnitEquipments keeps equipment as both
 * resolved assets and string IDs, and Init re-resolves the IDs through the inventory manager.
 */
using Mivador.UI;
using LORVIRA.Equipment;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    /// <summary>
    /// 士兵加载数据项 用于生成TroopData
    /// </summary>
    [System.Serializable]
    [Unity.VisualScripting.Inspectable]
    [Unity.VisualScripting.IncludeInSettings(true)]
    public class TroopSpawnDataItem
    {
        /// <summary> 默认AI(用于Lord以外的Troop) </summary>
        [Header("默认AI")]
        public GameObject PrefabDefaultAI;

        /// <summary>
        /// Copied by reference into TroopData.TroopUpgradeData by UpdateTroopData and shared, not
        /// cloned, by Duplicate.
        /// </summary>
        [Header("部队局内升级数据")]
        public TroopUpgradeData UpgradeData;

        /// <summary>
        /// 士兵数据表
        /// </summary>
        [Header("士兵")]
        public CustomUnitDataItem UnitData;
        /// <summary> 用于造成插值/数据存储使用 </summary>
        [SerializeField] private CustomUnitData _UnitData;

        /// <summary>
        /// 英雄数据表
        /// </summary>
        [Header("英雄")]
        public CustomUnitDataItem HeroData;
        /// <summary> 用于造成插值/数据存储使用 </summary>
        [SerializeField] private CustomUnitData _HeroData;
        /// <summary>
        /// <酯>仅配置默认数据时使用</酯>
        /// </summary>
        [Space(20)]
        [Header("【仅配置默认数据时使用】士兵数据")]
        public HeroKeys.HeroType UnitType;
        /// <summary>
        /// 士兵AI
        /// </summary>
        public GameObject CustomUnit;
        /// <summary>
        /// 击杀士兵后玩家会获得的经验值
        /// </summary>
        public int UnitKillExp;
        /// <summary>
        /// 击杀士兵后玩家会获得的金钱量
        /// </summary>
        public int UnitKillCoin;
        /// <summary>
        /// 士兵的属性（攻击力/生命值）
        /// </summary>
        public CustomUnitProperties CustomUnitProperties;
        /// <summary>
        /// 士兵装备列表
        /// </summary>
        public CustomUnitEquipments ListUnitEquipments;

        /// <summary>
        /// <酯>仅配置默认数据时使用</酯>
        /// </summary>
        [Space(5)]
        [Header("【仅配置默认数据时使用】英雄数据")]

        /// <summary>
        /// 英雄AI
        /// </summary>
        public GameObject CustomHeroUnit;
        /// <summary>
        /// 击杀英雄后玩家会获得的经验值
        /// </summary>
        public int HeroKillExp;
        /// <summary>
        /// 击杀英雄后玩家会获得的金钱量
        /// </summary>
        public int HeroKillCoin;
        /// <summary>
        /// 英雄的属性（攻击力/生命值）
        /// </summary>
        public CustomUnitProperties CustomHeroProperties;
        /// <summary>
        /// 英雄装备列表
        /// </summary>
        public CustomUnitEquipments ListHeroEquipments;

        /// <summary>
        /// Portrait used when no unit data asset supplies one; GenerateHeroSaveData clones it
        /// rather than sharing it.
        /// </summary>
        public PortraitData UnitPortrait;

        /// <summary>
        /// 获得经验值量提升倍率(k)
        /// </summary>
        public float UnitKillExpIncrease = 1;
        /// <summary>
        /// 获得金钱量提升倍率(k)
        /// </summary>
        public float UnitKillCoinIncrease = 1;
        /// <summary>
        /// Fallback unit scale, read only when UnitData is absent or its Init flag is false.
        /// </summary>
        public Vector3 UnitScaler = Vector3.one;

        /// <summary>
        /// 获得经验值量提升倍率(k)
        /// </summary>
        public float HeroKillExpIncrease = 1;
        /// <summary>
        /// 获得金钱量提升倍率(k)
        /// </summary>
        public float HeroKillCoinIncrease = 1;
        /// <summary>
        /// Last fallback for the hero scale, after an initialised HeroData and then an initialised
        /// UnitData.
        /// </summary>
        public Vector3 HeroScaler = Vector3.one;

        /// <summary>
        /// 击杀士兵后玩家会获得的技能
        /// </summary>
        /// 技能数据会单独储存
        public List<AbilityData> ListAbilities;

        /// <summary>
        /// 用于过度区分的数据 在不得已的情况下兼容附加原项目并不实装的技能项
        /// </summary>
        [HideInInspector] public List<AbilitySaveData> _ListAbilities;

        /// <summary>
        /// 获得生成单位数据相关
        /// </summary>
        public Vector3 CalculatedUnitScaler
        {
            get
            {
                // Both checks are needed: an assigned but uninitialised asset falls through to the
                // inline UnitScaler.
                if (UnitData != null && UnitData.Init)
                {
                    return UnitData.UnitDataItem.UnitScaler;
                }

                return UnitScaler;
            }
        }

        /// <summary>
        /// 获得生成Hero数据相关
        /// 先从HeroData获取 HeroData未指定时从UnitData获取 否则使用当前数据
        /// </summary>
        public Vector3 CalculatedHeroScaler
        {
            // Example: HeroData assigned but not Init, UnitData Init with scale (2,2,2) returns
            // (2,2,2); if UnitData were also absent, HeroScaler would be returned.
            get
            {
                if (HeroData != null && HeroData.Init)
                {
                    return HeroData.UnitDataItem.UnitScaler;
                }

                if (UnitData != null && UnitData.Init)
                {
                    return UnitData.UnitDataItem.UnitScaler;
                }

                return HeroScaler;
            }
        }

        /// <summary>
        /// 士兵加载数据项 构造函数
        /// </summary>
        public TroopSpawnDataItem()
        {
            // Creates every nested object up front so Duplicate, SerializeInit and
            // GenerateHeroSaveData can dereference them without null checks.
            this.ListUnitEquipments = new CustomUnitEquipments();
            this.ListHeroEquipments = new CustomUnitEquipments();
            this.CustomUnitProperties = new CustomUnitProperties();
            this.CustomHeroProperties = new CustomUnitProperties();

            this._ListAbilities = new List<AbilitySaveData>();
            this.ListAbilities = new List<AbilityData>();
            this.UnitPortrait = new PortraitData();
        }

        /// <summary>
        /// 获得Hero类型
        /// </summary>
        /// <returns> 优先Hero其次Unit其次UnitType </returns>
        public HeroKeys.HeroType GetHeroType()
        {
            // Precedence: an initialised HeroData wins; otherwise UnitData is used whether or not
            // its Init flag is set. UnitType is used only when both assets are absent, or when
            // HeroData is uninitialised and UnitData is null.
            var type = UnitType;
            var data = HeroData;
            if (data == null || !data.Init)
            {
                data = UnitData;
            }

            if (data != null)
            {
                type = data.UnitDataItem.UnitType;
            }

            return type;
        }

        /// <summary>
        /// Makes a copy that shares the UnitData, HeroData and UpgradeData assets, the prefabs and
        /// each AbilityData entry. Properties and equipment lists get their own objects, and the
        /// portrait is cloned. _ListAbilities starts empty and _UnitData/_HeroData are left at the
        /// constructor's state.
        /// </summary>
        public TroopSpawnDataItem Duplicate()
        {
            TroopSpawnDataItem Return = new TroopSpawnDataItem();

            Return.PrefabDefaultAI = PrefabDefaultAI;
            Return.UnitType = UnitType;
            Return.ListAbilities = new List<AbilityData>();
            foreach(var item in ListAbilities)
            {
                Return.ListAbilities.Add(item);
            }
            Return._ListAbilities = new List<AbilitySaveData>();
            Return.UnitPortrait = UnitPortrait.Clone();
            Return.UpgradeData = UpgradeData;
            Return.UnitKillExp = UnitKillExp;
            Return.UnitKillCoin = UnitKillCoin;
            Return.UnitKillExpIncrease = UnitKillExpIncrease;
            Return.UnitKillCoinIncrease = UnitKillCoinIncrease;
            Return.UnitData = UnitData;
            Return.CustomUnitProperties = CustomUnitProperties.Duplicate();
            Return.ListUnitEquipments = ListUnitEquipments.Duplicate();
            Return.HeroKillExp = HeroKillExp;
            Return.HeroKillCoin = HeroKillCoin;
            Return.HeroKillExpIncrease = HeroKillExpIncrease;
            Return.HeroKillCoinIncrease = HeroKillCoinIncrease;
            Return.HeroData = HeroData;
            Return.CustomHeroProperties = CustomHeroProperties.Duplicate();
            Return.ListHeroEquipments = ListHeroEquipments.Duplicate();
            Return.CustomHeroUnit = CustomHeroUnit;
            Return.CustomUnit = CustomUnit;
            Return.UnitScaler = UnitScaler;
            Return.HeroScaler = HeroScaler;
            return Return;
        }

        /// <summary>
        /// 序列化时调用 将数据储存
        /// </summary>
        public void SerializeInit()
        {
            // Equipment entries without an ID are dropped here, before the assets' data is
            // captured into the serialized private fields.
            ListUnitEquipments.SerializeInit();
            ListHeroEquipments.SerializeInit();

            if (UnitData != null)
            {
                _UnitData = UnitData.UnitDataItem;
            }
            else
            {
                // Clears any earlier snapshot so a removed asset is not restored later by
                // RestoreUnitData.
                _UnitData = null;
            }

            if (HeroData != null)
            {
                _HeroData = HeroData.UnitDataItem;
            }
            else
            {
                _HeroData = null;
            }

            // Refreshes the saved ability records from ListAbilities; GenerateHeroSaveData replays
            // them when no unit data asset is present.
            AbilitySaveData.UpdateSaveData(ref _ListAbilities, ListAbilities);
        }

        /// <summary>
        /// 反序列化时调用 数据恢复
        /// </summary>
        public void RestoreUnitData()
        {
            
            // Builds a new in-memory CustomUnitDataItem around the saved data and marks it _Cache.
            // A null snapshot leaves the current reference untouched rather than clearing it.
            if(_UnitData != null)
            {
                UnitData = ScriptableObject.CreateInstance<CustomUnitDataItem>();
                UnitData.UnitDataItem = _UnitData;
                UnitData._Cache = true;
            }

            if(_HeroData != null)
            {
                HeroData = ScriptableObject.CreateInstance<CustomUnitDataItem>();
                HeroData.UnitDataItem = _HeroData;
                HeroData._Cache = true;
            }
        }

        /// <summary>
        /// 根据单位类型以及这个数据生成 当前数据对应的HeroSaveData
        /// </summary>
        /// <param name="groupID"> 分配组号（用以标记敌我） </param>
        /// <returns> HeroSaveData </returns>
        public HeroSaveData GenerateHeroSaveData(int groupID = -1)
        {
            // Runs first so the equipment lists are pruned and _ListAbilities is current before
            // they are read below.
            SerializeInit();

            // HeroSaveData 只是对应Troop对应Hero的缓存数据
            // 所以没有单位去匹配的话 无法生成Hero本身
            // 因为存储信息的方式和正常游戏中的情况不同 所以不需要对应的英雄（叫用的是英雄身上的信息 但是不需要实际产生实体）
            // 没有TroopData没事 只要有HeroSaveData 玩法效果就能实现
            
            HeroSaveData Data = new HeroSaveData();

            Data.CustomizedPortrait = UnitPortrait.Clone();

            // Unlike GetHeroType, this choice ignores the Init flag: any assigned HeroData is
            // used, else UnitData.
            var unitDataSource = HeroData;

            if (unitDataSource == null)
            {
                unitDataSource = UnitData;
            }

            Data.InitDefaultData(GetHeroType(), groupID);

            EquipEffectData equipDataUnit = null;
            EquipEffectData equipDataHero = null;

            // Equipment source for the unit: UnitData's equipment if assigned, else
            // ListUnitEquipments. The hero starts from the same choice and is overridden by
            // HeroData further down.
            var listUnitEquipments = ListUnitEquipments;
            var listHeroEquipments = ListHeroEquipments;

            if (UnitData != null)
            {
                listUnitEquipments = UnitData.UnitDataItem.UnitEquipment;
                listHeroEquipments = UnitData.UnitDataItem.UnitEquipment;
            }

            if (listUnitEquipments.UseEquipments)
            {
                List<int> equipmentCount = new List<int>();
                List<EquipmentBaseData> eqBaseData = new List<EquipmentBaseData>();
                List<EquipmentBaseDataWrapper> items = new List<EquipmentBaseDataWrapper>();
                foreach (var item in listUnitEquipments.ListEquipments)
                {
                    equipmentCount.Add(item.Count);
                    eqBaseData.Add(item.Equipment);

                    var eqWrapper = new EquipmentBaseDataWrapper();
                    eqWrapper.BaseData = item.Equipment;
                    // With ApplyEquipmentValue off, each wrapper gets a fresh empty
                    // EquipEffectData as CustomData instead of none.
                    if (!listUnitEquipments.ApplyEquipmentValue)
                    {
                        eqWrapper.CustomData = new EquipEffectData();
                    }

                    items.Add(eqWrapper);
                }

                // Fills the unit appearance slots and outputs the summed effect, which is added to
                // the unit's Enhanced stats at the end.
                BoltTroopUpdateEquipment.UpdateEquipList(Data.UnitAppearanceSlotSaveDatas, items, out equipDataUnit);
            }

            if (HeroData != null)
            {
                // Hero equipment precedence is therefore HeroData, then UnitData, then
                // ListHeroEquipments.
                listHeroEquipments = HeroData.UnitDataItem.UnitEquipment;
            }

            if (listHeroEquipments.UseEquipments)
            {
                List<int> equipmentCount = new List<int>();
                List<EquipmentBaseData> eqBaseData = new List<EquipmentBaseData>();
                List<EquipmentBaseDataWrapper> items = new List<EquipmentBaseDataWrapper>();
                foreach (var item in listHeroEquipments.ListEquipments)
                {
                    equipmentCount.Add(item.Count);
                    eqBaseData.Add(item.Equipment);

                    var eqWrapper = new EquipmentBaseDataWrapper();
                    eqWrapper.BaseData = item.Equipment;
                    if (!listHeroEquipments.ApplyEquipmentValue)
                    {
                        eqWrapper.CustomData = new EquipEffectData();
                    }

                    items.Add(eqWrapper);
                }

                BoltTroopUpdateEquipment.UpdateEquipList(Data.HeroAppearanceSlotSaveDatas, items, out equipDataHero);
            }

            // Abilities come from the chosen unit data asset when one exists; otherwise the saved
            // records from SerializeInit are replayed unchanged.
            List<AbilitySaveData> oldAbility = _ListAbilities;
            if (unitDataSource != null)
            {
                foreach (var item in unitDataSource.UnitDataItem.ListAbilities)
                {
                    if (item.AbilityPrefab == null)
                    {
                        continue; // 跳过空预制体
                    }

                    string abilityName = "";
                    int level = 1;
                    int count = 1;

                    if (item.AbilityPrefab != null)
                    {
                        abilityName = item.AbilityPrefab.name;
                    }
                    else
                    {
                        abilityName = item.AbilityPrefabName;
                    }

                    // Example: UseCustomProperty off and a prefab with DataMaxCount 3 gives
                    // GainAbility(name, 1, 3); with it on, the item's own Level and Count are
                    // used.
                    if (item.UseCustomProperty)
                    {
                        level = item.Level;
                        count = item.Count;
                    }
                    else
                    {
                        level = 1;
                        count = item.AbilityPrefab.DataMaxCount;
                    }

                    Data.GainAbility(abilityName, level, count);
                }
            }
            else
            {
                foreach (var item in oldAbility) // 应用旧数据
                {
                    Data.GainAbility(item.AbilityName, item.Level, item.Count);
                }
            }

            // The portrait source follows the same asset precedence. It replaces the default clone
            // only when the source has a "Body" part; otherwise the UnitPortrait clone made
            // earlier stays.
            var portraitSrc = UnitPortrait;
            if (unitDataSource != null)
            {
                portraitSrc = unitDataSource.UnitDataItem.CustomizedPortrait;
            }

            if (portraitSrc.DictParts.Dict.TryGetValue("Body", out string val))
            {
                Data.CustomizedPortrait = portraitSrc.Clone();
                // The default groupID of -1 keeps the portrait's own body colour; any group 0 or
                // above is tinted with that group's troop UI colour.
                if (groupID >= 0)
                {
                    Data.CustomizedPortrait.ColorBody = TroopColorMgr.current.TroopColorUI(groupID);
                }
            }

            // UnitData seeds both unit and hero stats, including speed and BattleData. The inline
            // CustomUnitProperties are used only without UnitData and only when UseProperties is
            // set, and they set no speed. Every Enhanced value is zeroed so the equipment bonuses
            // below start from 0.
            if (UnitData != null)
            {
                var unitData = UnitData.UnitDataItem;
                Data.UnitAtk.Org = unitData.UnitAtk;
                Data.UnitAtk.Enhanced = 0;
                Data.UnitHP.Org = unitData.UnitHP;
                Data.UnitHP.Enhanced = 0;
                Data.HeroAtk.Org = unitData.UnitAtk;
                Data.HeroAtk.Enhanced = 0;
                Data.HeroHP.Org = unitData.UnitHP;
                Data.HeroHP.Enhanced = 0;
                Data.UnitKnockDown.Org = unitData.UnitKD;
                Data.UnitKnockDown.Enhanced = 0;
                Data.UnitKnockDownResist.Org = unitData.UnitKDR;
                Data.UnitKnockDownResist.Enhanced = 0;
                Data.HeroKnockDown.Org = unitData.UnitKD;
                Data.HeroKnockDown.Enhanced = 0;
                Data.HeroKnockDownResist.Org = unitData.UnitKDR;
                Data.HeroKnockDownResist.Enhanced = 0;
                Data.UnitSpeed.Org = unitData.UnitSPD;
                Data.UnitSpeed.Enhanced = 0;
                Data.HeroSpeed.Org = unitData.UnitSPD;
                Data.HeroSpeed.Enhanced = 0;
                Data.UnitBattleData = unitData.BattleData;
                Data.HeroBattleData = unitData.BattleData;
            }
            else if (CustomUnitProperties.UseProperties)
            {
                Data.UnitAtk.Org = CustomUnitProperties.UnitAtk;
                Data.UnitAtk.Enhanced = 0;
                Data.UnitHP.Org = CustomUnitProperties.UnitHP;
                Data.UnitHP.Enhanced = 0;
                Data.HeroAtk.Org = CustomUnitProperties.UnitAtk;
                Data.HeroAtk.Enhanced = 0;
                Data.HeroHP.Org = CustomUnitProperties.UnitHP;
                Data.HeroHP.Enhanced = 0;
                Data.UnitKnockDown.Org = CustomUnitProperties.UnitKD;
                Data.UnitKnockDown.Enhanced = 0;
                Data.UnitKnockDownResist.Org = CustomUnitProperties.UnitKDR;
                Data.UnitKnockDownResist.Enhanced = 0;
                Data.HeroKnockDown.Org = CustomUnitProperties.UnitKD;
                Data.HeroKnockDown.Enhanced = 0;
                Data.HeroKnockDownResist.Org = CustomUnitProperties.UnitKDR;
                Data.HeroKnockDownResist.Enhanced = 0;
            }

            // Hero stats are then overridden, in order of preference, by HeroData, UnitData or
            // CustomHeroProperties. If none applies, the hero keeps what the unit block above or
            // InitDefaultData set.
            if (HeroData != null)
            {
                var unitData = HeroData.UnitDataItem;
                Data.HeroAtk.Org = unitData.UnitAtk;
                Data.HeroAtk.Enhanced = 0;
                Data.HeroHP.Org = unitData.UnitHP;
                Data.HeroHP.Enhanced = 0;
                Data.HeroKnockDown.Org = unitData.UnitKD;
                Data.HeroKnockDown.Enhanced = 0;
                Data.HeroKnockDownResist.Org = unitData.UnitKDR;
                Data.HeroKnockDownResist.Enhanced = 0;
                Data.HeroSpeed.Org = unitData.UnitSPD;
                Data.HeroSpeed.Enhanced = 0;
                Data.HeroBattleData = unitData.BattleData;
            }
            else if (UnitData != null)
            {
                var unitData = UnitData.UnitDataItem;
                Data.HeroAtk.Org = unitData.UnitAtk;
                Data.HeroAtk.Enhanced = 0;
                Data.HeroHP.Org = unitData.UnitHP;
                Data.HeroHP.Enhanced = 0;
                Data.HeroKnockDown.Org = unitData.UnitKD;
                Data.HeroKnockDown.Enhanced = 0;
                Data.HeroKnockDownResist.Org = unitData.UnitKDR;
                Data.HeroKnockDownResist.Enhanced = 0;
                Data.HeroScaler = unitData.UnitScaler;
            }
            else if (CustomHeroProperties.UseProperties)
            {
                Data.HeroAtk.Org = CustomHeroProperties.UnitAtk;
                Data.HeroAtk.Enhanced = 0;
                Data.HeroHP.Org = CustomHeroProperties.UnitHP;
                Data.HeroHP.Enhanced = 0;
                Data.HeroKnockDown.Org = CustomHeroProperties.UnitKD;
                Data.HeroKnockDown.Enhanced = 0;
                Data.HeroKnockDownResist.Org = CustomHeroProperties.UnitKDR;
                Data.HeroKnockDownResist.Enhanced = 0;
            }

            // Set after all branches, so these computed scalers replace any scaler assigned above.
            Data.UnitScaler = CalculatedUnitScaler;
            Data.HeroScaler = CalculatedHeroScaler;

            if (equipDataUnit != null)
            {
                // Attack is rounded with Mathf.RoundToInt, which sends halves to the even integer:
                // 2.5 adds 2, 3.5 adds 4.
                Data.UnitAtk.Enhanced += Mathf.RoundToInt(equipDataUnit.Attack);
                Data.UnitHP.Enhanced += equipDataUnit.HP;
                Data.UnitKnockDown.Enhanced += equipDataUnit.KnockDown;
                Data.UnitKnockDownResist.Enhanced += equipDataUnit.KnockDownResist;
            }

            if (equipDataHero != null)
            {
                Data.HeroAtk.Enhanced += Mathf.RoundToInt(equipDataHero.Attack);
                Data.HeroHP.Enhanced += equipDataHero.HP;
                Data.HeroKnockDown.Enhanced += equipDataHero.KnockDown;
                Data.HeroKnockDownResist.Enhanced += equipDataHero.KnockDownResist;
            }

            return Data;
        }

        /// <summary>
        /// 根据单位类型以及这个数据生成 当前数据对应的TroopData
        /// </summary>
        /// <param name="groupID"> 分配组号（用以标记敌我） </param>
        /// <returns> TroopData </returns>
        public TroopData GenerateTroopData(int groupID = -1)
        {

            // The template is chosen by the key of GetHeroType, so the hero type decides which
            // TroopData entry is filled.
            TroopData Data = TroopDataMgr.current.TroopDataByName(HeroKeys.GetKeyByType(GetHeroType()));
            // Must be assigned before UpdateTroopData, which reads abilities and the portrait from
            // TheHeroSaveData.
            Data.TheHeroSaveData = GenerateHeroSaveData(groupID);

            UpdateTroopData(Data);

            return Data;
        }

        /// <summary>
        /// 根据数据刷新Data再解包应用（这个函数所做的是把该HeroSpawnDataItem的所有信息 拆散灌注到TroopData中）
        /// </summary>
        /// <param name="data"> 需要装填数据的Data </param>
        public void UpdateTroopData(TroopData data) 
        {

            // Clearing first keeps repeated calls on the same TroopData from stacking abilities.
            data.ListAbility.Clear(); // 重置技能

            data.TroopUpgradeData = UpgradeData;

            foreach (AbilitySaveData item in data.TheHeroSaveData.ListHeroAbility)
            {
                data.AddAbility(item);
            }

            if (data.TheHeroSaveData.CustomizedPortrait != null)
            {
                data.CustomizedPortrait = data.TheHeroSaveData.CustomizedPortrait.Clone();
            }

            // Prefabs are replaced only when set here; otherwise the TroopData keeps its own.
            if (CustomUnit != null)
            {
                data.PrefabTroopUnit = CustomUnit;
            }

            if (CustomHeroUnit != null)
            {
                data.PrefabHero = CustomHeroUnit;
            }

            // Rewards start from the inline fields. UnitData overrides both unit and hero values,
            // and HeroData then overrides only the hero values. Example: UnitData kill exp 10 and
            // HeroData 50 give unit 10 and hero 50; without HeroData the hero also gets 10.
            int unitKillExp = UnitKillExp;
            float unitKillExpIncrease = UnitKillExpIncrease;
            int heroKillExp = HeroKillExp;
            float heroKillExpIncrease = HeroKillExpIncrease;
            int unitKillCoin = UnitKillCoin;
            float unitKillCoinIncrease = UnitKillCoinIncrease;
            int heroKillCoin = HeroKillCoin;
            float heroKillCoinIncrease = HeroKillCoinIncrease;
            Vector3 unitScaler = CalculatedUnitScaler;
            Vector3 heroScaler = CalculatedHeroScaler;

            // Unlike the Calculated scalers, these overrides apply to any assigned asset, whatever
            // its Init flag.
            if (UnitData != null)
            {
                unitKillExp = UnitData.UnitDataItem.UnitKillExp;
                unitKillExpIncrease = UnitData.UnitDataItem.UnitKillExpIncrease;
                unitKillCoin = UnitData.UnitDataItem.UnitKillCoin;
                unitKillCoinIncrease = UnitData.UnitDataItem.UnitKillCoinIncrease;
                heroKillExp = unitKillExp;
                heroKillCoin = unitKillCoin;
                heroKillCoinIncrease = unitKillCoinIncrease;
                heroKillExpIncrease = unitKillExpIncrease;
                unitScaler = UnitData.UnitDataItem.UnitScaler;
                heroScaler = unitScaler;
            }

            if (HeroData != null)
            {
                heroKillExp = HeroData.UnitDataItem.UnitKillExp;
                heroKillCoin = HeroData.UnitDataItem.UnitKillCoin;
                heroKillExpIncrease = HeroData.UnitDataItem.UnitKillExpIncrease;
                heroKillCoinIncrease = HeroData.UnitDataItem.UnitKillCoinIncrease;
                heroScaler = HeroData.UnitDataItem.UnitScaler;
            }

            data.UnitKillExp = unitKillExp;
            data.UnitKillCoin = unitKillCoin;
            data.UnitKillExpIncrease = unitKillExpIncrease;
            data.UnitKillCoinIncrease = unitKillCoinIncrease;
            data.HeroKillExp = heroKillExp;
            data.HeroKillCoin = heroKillCoin;
            data.HeroKillExpIncrease = heroKillExpIncrease;
            data.HeroKillCoinIncrease = heroKillCoinIncrease;
            // Stores this object itself, so later edits to this item are visible through the
            // TroopData.
            data.SpawnDataItem = this;
            data.UnitScaler = unitScaler;
            data.HeroScaler = heroScaler;
        }
    }



    /// <summary>
    /// Troop单位的属性
    /// </summary>
    [System.Serializable]
    public class CustomUnitProperties
    {
        /// <summary>
        /// Gates whether GenerateHeroSaveData reads these values at all; when false they are
        /// ignored.
        /// </summary>
        public bool UseProperties;
        /// <summary>
        /// Troop单位的攻击力
        /// </summary>
        public int UnitAtk;
        /// <summary>
        /// Troop单位的生命值
        /// </summary>
        public int UnitHP;
        /// <summary>
        /// Troop单位的击倒力
        /// </summary>
        public float UnitKD;
        /// <summary>
        /// Troop单位的击倒抗性
        /// </summary>
        public float UnitKDR;
        /// <summary>
        /// Troop单位的速度
        /// </summary>
        public float UnitSPD;

        /// <summary>
        /// Every field is a value type, so this member-wise copy is fully independent of the
        /// source.
        /// </summary>
        public CustomUnitProperties Duplicate()
        {
            return new CustomUnitProperties()
            {
                UseProperties = UseProperties,
                UnitAtk = UnitAtk,
                UnitHP = UnitHP,
                UnitKD = UnitKD,
                UnitKDR = UnitKDR,
                UnitSPD = UnitSPD
            };
        }

    }
    /// <summary>
    /// Troop单位装备列表
    /// </summary>
    [System.Serializable]
    public class CustomUnitEquipments
    {
        /// <summary>
        /// UseEquipments gates whether GenerateHeroSaveData applies the list; ApplyEquipmentValue
        /// off makes each wrapper carry empty effect data.
        /// </summary>
        public bool UseEquipments;
        public bool ApplyEquipmentValue;
        public List<EquipmentItem> ListEquipments;

        /// <summary>
        /// Troop单位装备类
        /// 构造函数
        /// </summary>
        public CustomUnitEquipments()
        {
            this.ListEquipments = new List<EquipmentItem>();
        }

        /// <summary>
        /// 序列化时调用 对数据预处理
        /// </summary>
        public void SerializeInit()
        {
            // Entries without a resolved Equipment keep their stored ID, so they survive unless
            // that ID is empty.
            foreach (var item in ListEquipments)
            {
                if(item.Equipment != null)
                {
                    item._EquipmentID = item.Equipment.EquipmentID;
                }
            }
            ListEquipments.RemoveAll(i => string.IsNullOrEmpty(i._EquipmentID));
        }

        /// <summary>
        /// 反序列化时调用
        /// </summary>
        public void Init()
        {
            // Drops ID-less entries, then resolves each remaining ID through the inventory
            // database; this must run after deserialization before Equipment is read.
            ListEquipments.RemoveAll(i => string.IsNullOrEmpty(i._EquipmentID));
            foreach (var item in ListEquipments)
            {

                item.Equipment = EquipmentInventoryMgr.current.FindEquipmentFromDB(item._EquipmentID);
            }
        }

        /// <summary>
        /// ApplyEquipmentValue is copied along with UseEquipments.
        /// </summary>
        public CustomUnitEquipments Duplicate()
        {
            CustomUnitEquipments Return = new CustomUnitEquipments();
            Return.UseEquipments = UseEquipments;
            Return.ApplyEquipmentValue = ApplyEquipmentValue;
            Return.ListEquipments = new List<EquipmentItem>();
            foreach(var item in ListEquipments)
            {
                // Each copy gets its own EquipmentItem with the same ID and count, but shares the
                // Equipment asset.
                var eq = new EquipmentItem(item._EquipmentID, item.Count);
                eq.Equipment = item.Equipment;
                Return.ListEquipments.Add(eq);
            }
            return Return;
        }

        /// <summary>
        /// 将数据应用到Hero的SlotData中
        /// </summary>
        /// <param name="data"> Hero数据 </param>
        /// <param name="slot"> 待操作slot </param>
        public void SetEquipmentToHeroSlot(HeroSaveData data, ref List<EquipmentHeroSlotSaveData> slot, bool hasValue = true)
        {
            // Resolves the IDs first, so the slot data is built from current database entries;
            // hasValue is passed inverted.
            Init();

            List<int> equipmentCount = new List<int>();
            List<EquipmentBaseData> eqBaseData = new List<EquipmentBaseData>();
            foreach (var item in ListEquipments)
            {
                equipmentCount.Add(item.Count);
                eqBaseData.Add(item.Equipment);
            }

            data.SetSlotSaveData(eqBaseData, equipmentCount, ref slot, !hasValue);
        }

        /// <summary>
        /// 从Slot读取数据放入单位装备
        /// </summary>
        /// <param name="slot"> slot数据 </param>
        public void ReadFromSlot(List<EquipmentHeroSlotSaveData> slot)
        {
            // A null slot list leaves the current equipment untouched; otherwise the list is fully
            // replaced.
            if(slot == null)
            {
                return;
            }

            ListEquipments.Clear();
            foreach (var item in slot)
            {
                // These items carry only an ID and a count, and Equipment stays null until Init
                // resolves it.
                ListEquipments.Add(new EquipmentItem(item.EquipmentID, item.EquipmentCount));
            }
        }

        /// <summary>
        /// 根据类型获得装备
        /// </summary>
        /// <param name="slot"> slot类型 </param>
        /// <returns> slot对应的EquipmentItem如果没有对应类型的装备则会为null </returns>
        public EquipmentItem EquipmentBySlot(EquipmentSlotType slot) 
        {
            // Returns the first matching entry in list order and skips entries whose Equipment is
            // unresolved.
            EquipmentItem Return = null;
            foreach(var item in ListEquipments)
            {
                if (item.Equipment == null)
                {
                    continue;
                }
                switch (slot)
                {
                    case EquipmentSlotType.Body:
                        if (item.Equipment.SlotType == EquipmentBase.EquipmentSlotType.Body)
                        {
                            Return = item;
                        }
                        break;
                    case EquipmentSlotType.Head:
                        if (item.Equipment.SlotType == EquipmentBase.EquipmentSlotType.Head)
                        {
                            Return = item;
                        }
                        break;
                    case EquipmentSlotType.Weapon:
                        // The weapon and shield slots both check Hand and tell the two apart
                        // by the first entry of Type, so Type must not be empty.
                        if (item.Equipment.SlotType == EquipmentBase.EquipmentSlotType.Hand &&
                            item.Equipment.Type[0] == EquipmentBase.EquipmentType.Weapon)
                        {
                            Return = item;
                        }
                        break;
                    case EquipmentSlotType.Shield:
                        if (item.Equipment.SlotType == EquipmentBase.EquipmentSlotType.Hand &&
                            item.Equipment.Type[0] == EquipmentBase.EquipmentType.Shield)
                        {
                            Return = item;
                        }
                        break;
                    case EquipmentSlotType.Mount:
                        if (item.Equipment.SlotType == EquipmentBase.EquipmentSlotType.Mount)
                        {
                            Return = item;
                        }
                        break;
                }

                if(Return != null)
                {
                    break;
                }
            }

            return Return;
        }

        public void RemoveEquipment(IEquipmentBase equipment)
        {
            if(equipment == null)
            {
                return;
            }

            // Every entry with a matching ID is removed. Items without an Equipment are matched
            // by their stored _EquipmentID.
            ListEquipments.RemoveAll(i => i.Equipment != null
                ? i.Equipment.EquipmentID == equipment.EquipmentID
                : i._EquipmentID == equipment.EquipmentID);
        }

        public void AddEquipment(IEquipmentBase equipment)
        {
            if (equipment == null)
            {
                return;
            }
            // The new item starts with a count of 0, and the asset is looked up by ID rather than
            // taken from the argument.
            var item = new EquipmentItem(equipment.EquipmentID, 0);

            // Without an inventory manager nothing is added; an error is logged instead.
            if (EquipmentInventoryMgr.current == null)
            {
                Debug.LogError("Equipment Mgr is Missing! Cannot get equipment.");
                return;
            }

            item.Equipment = EquipmentInventoryMgr.current.FindEquipmentFromDB(equipment.EquipmentID);

            if(ListEquipments == null)
            {
                ListEquipments = new List<EquipmentItem>();
            }

            ListEquipments.Add(item);
        }

        /// <summary>
        /// 装备子类
        /// </summary>
        [System.Serializable]
        public class EquipmentItem
        {
            /// <summary>
            /// 装备预制体
            /// </summary>
            public EquipmentBaseData Equipment;
            /// <summary>
            /// 装备数量
            /// </summary>
            public int Count;

            /// <summary> 序列化用 </summary>
            [HideInInspector] public string _EquipmentID;

            /// <summary>
            /// Troop单位装备子类
            /// 构造函数
            /// </summary>
            /// <param name="e"> 装备预制体 </param>
            /// <param name="count"> count 装备数量 </param>
            public EquipmentItem(EquipmentBaseData e, int count)
            {
                // A null asset gets an empty ID, so SerializeInit and Init will remove the entry.
                this.Equipment = e;
                this.Count = count;
                if(e != null)
                {
                    _EquipmentID = e.EquipmentID;
                }
                else
                {
                    _EquipmentID = "";
                }
            }

            /// <summary>
            /// Troop单位装备子类
            /// 构造函数
            /// </summary>
            /// <param name="equipmentID"> 装备ID </param>
            /// <param name="count"> count 装备数量 </param>
            public EquipmentItem(string equipmentID, int count)
            {
                // Only the ID is set; Equipment stays null until Init resolves it from the
                // database.
                _EquipmentID = equipmentID;
                this.Count = count;
            }
        }
    }
}
