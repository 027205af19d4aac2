/*
 * Holds the editable stats, portrait, equipment, abilities and kill rewards of one unit, and turns
 * unit and hero pairs into HeroSaveData for spawning. An instance is filled from a prefab, from a
 * troop key through TroopDataMgr defaults, or by copying another instance, and the loaders set or
 * copy _Init, which later code checks to decide whether the data counts at all. Abilities are kept
 * twice: ListAbilities at runtime and ListUnitAbilities for saving, brought into step by
 * SerializeInit before writing and by Init after reading. Static helpers pick unit and hero data
 * from a WFCTroopSpawnConfig and merge them, and preview and portrait sprites are built lazily
 * into non-serialized caches.
 */
using System;
using System.Collections.Generic;
using Mivador.Unit;
using Mivador.UI;
using Newtonsoft.Json;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{
    /// <summary>
    /// 单位属性定制数据模型
    /// </summary>
    [Serializable]
    [IncludeInSettings(true)]
    public class CustomUnitData : LocalDataBase, IUnitProperty
    {
        /// <summary>
        /// 数据是否已被初始化
        /// </summary>
        [HideInInspector] public bool _Init = false;

        /// <summary>
        /// 单位ID
        /// </summary>
        public string UnitID = "";

        #region 预设单位设置

        /// <summary>
        /// 单位类型:ID名，设定后会自动读取单位相关信息/图片等
        /// </summary>
        [Space(10)]
        public HeroKeys.HeroType UnitType = HeroKeys.HeroType.Undefine;

        /// <summary>
        /// 当前使用预设的单位名
        /// </summary>
        [Obsolete]
        [HideInInspector] public string BasicUnitType;

        /// <summary>
        /// 锁定角色头像，避免被单位类型覆盖
        /// </summary>
        [HideInInspector]
        public bool LockPortrait = false;

        /// <summary>
        /// 当设定好类型名时，使用的头像数据（锁定后保持）
        /// </summary>
        [Header("单位头像")]
        [Space(10)]
        public PortraitData CustomizedPortrait;

        /// <summary>
        /// 单位被击杀后提供的经验值
        /// </summary>
        [Header("单位击杀奖励")]
        [Space(10)]
        public int UnitKillExp;

        /// <summary>
        /// 对应经验加成
        /// </summary>
        public float UnitKillExpIncrease = 1.0f;

        /// <summary>
        /// 对应金币加成
        /// </summary>
        public float UnitKillCoinIncrease = 1.0f;

        /// <summary>
        /// 单位被击杀后提供的金币
        /// </summary>
        public int UnitKillCoin;


        #endregion
        /// <summary>
        /// 单位攻击力
        /// </summary>
         [Header("单位数值")]
        [Space(10)]
        public int UnitAtk;

        /// <summary>
        /// 单位生命值
        /// </summary>
        public int UnitHP;

        /// <summary>
        /// 单位移动速度
        /// </summary>
        public float UnitSPD = 2.289031f;

        /// <summary>
        /// 单位击退百分比
        /// </summary>
        public float UnitKD;

        /// <summary>
        /// 单位击退抗性百分比
        /// </summary>
        public float UnitKDR;

        /// <summary>
        /// 单位缩放比例
        /// </summary>
        public Vector3 UnitScaler = Vector3.one;

        #region 单位装备

        /// <summary>
        /// 单位装备的美术设置
        /// </summary>
        [Header("单位装备")]
        public CustomUnitEquipments UnitEquipment = new CustomUnitEquipments();
        #endregion

        #region 单位技能
        /// <summary>
        /// 额外附加于当前单位头上的技能。
        /// </summary>
        [Header("单位技能")]
        public List<AbilityData> ListAbilities = new();

        /// <summary>
        /// 技能列表的存档数据。
        /// </summary>
        [HideInInspector]
        public List<AbilitySaveData> ListUnitAbilities = new();

        #endregion

        /// <summary>
        /// 单位自身管理的战斗数据。
        /// </summary>
        public UnitBattleDataItem _BattleData = new UnitBattleDataItem();
        /// <summary>
        /// The getter prefers the key mapped from UnitType and only falls back to the obsolete
        /// BasicUnitType string when UnitType is Undefine. The setter writes both, so a
        /// key with no matching type still round-trips through BasicUnitType.
        /// </summary>
        public string UnitKey
        {
            get
            {
                var type = HeroKeys.GetKeyByType(UnitType);
                if (UnitType == HeroKeys.HeroType.Undefine) {
                    type = BasicUnitType;
                }
                return type;
            }
            set
            {
                UnitType = HeroKeys.GetTypeByKey(value);
                BasicUnitType = value;
            }
        }
        /// <summary>
        /// Reading the name when no portrait exists goes through the setter with a random localized
        /// name, which creates CustomizedPortrait, so the getter returns the portrait's
        /// CharacterName and may allocate a portrait as a side effect.
        /// </summary>
        public string CustomUnitName
        {
            get
            {
                if (CustomizedPortrait == null)
                {
                    CustomUnitName = UI_Hero_RandomName.GetLocalizeName();
                }
                if (CustomizedPortrait != null)
                {
                    return CustomizedPortrait.CharacterName;
                }
                return BasicUnitType;
            }
            set
            {
                if (CustomizedPortrait == null)
                {
                    CustomizedPortrait = new PortraitData();
                }
                CustomizedPortrait.CharacterName = value;
            }
        }

        /// <summary>
        /// The getter returns the override's Item whenever OverrideBattleData is set; assigning
        /// clears the override, so after a set the getter returns exactly the assigned value.
        /// </summary>
        public UnitBattleDataItem BattleData
        {
            get
            {
                if (OverrideBattleData != null)
                {
                    return OverrideBattleData.Item;
                }
                return _BattleData;
            }
            set
            {
                OverrideBattleData = null;
                _BattleData = value;
            }
        }




        /// <summary>
        /// IUnitProperty Value
        /// </summary>
        public int Hp => UnitHP;

        /// <summary>
        /// The IUnitProperty members read the stat fields directly, so they reflect whatever the
        /// last loader wrote.
        /// </summary>
        public int Atk => UnitAtk;

        public float Speed => UnitSPD;

        public float Resistance => UnitKDR;

        public float Knockdown => UnitKD;


        /// <summary>
        /// 覆盖战斗数据，若不为null则使用该项，否则使用当前自身管理的战斗数据。
        /// </summary>
        [Header("单位战斗数据")]
        public UnitBattleData OverrideBattleData;

        /// <summary>
        /// 是否为编辑器内的单位。
        /// </summary>
        [NonSerialized]
        public bool editorUnit = false;

        /// <summary>
        /// Not serialized; LoadFromUnitData copies it from its source, so a duplicate keeps the
        /// source's edit permission.
        /// </summary>
        [NonSerialized]
        public bool allowEdit = true;

        /// <summary>
        /// Prepares for saving: runs the equipment's serialize step, then rewrites
        /// ListUnitAbilities from the runtime ListAbilities, so it has to run before the data is
        /// written out or the saved abilities lag behind.
        /// </summary>
        public void SerializeInit()
        {
            UnitEquipment.SerializeInit();
            AbilitySaveData.UpdateSaveData(ref ListUnitAbilities, ListAbilities);
        }
        /// <summary>
        /// Counterpart for after loading: sets up equipment and rebuilds the runtime ListAbilities
        /// from the saved ListUnitAbilities.
        /// </summary>
        public void Init()
        {
            UnitEquipment.Init();
            UpdateAbilityData();
        }
        public void UpdateAbilityData()
        {
            AbilitySaveData.LoadFromSaveData(ref ListAbilities, ListUnitAbilities);
        }

        /// <summary>
        /// The sprite caches are not serialized, so a loaded instance rebuilds them on first access
        /// through SprUnitPreview and SprUnitPortrait.
        /// </summary>
        [NonSerialized]
        UnityEngine.Sprite _SprUnitPreview = null;
        [NonSerialized]
        UnityEngine.Sprite _SprUnitPortrait = null;

        public CustomUnitData()
        {
            UnitEquipment = new CustomUnitEquipments();
        }

        /// <summary>
        /// Replaces the ID with the decimal form of Random.value scaled by Int32.MaxValue and
        /// floored; a value of 0.25, for example, gives about 536870912.
        /// </summary>
        public void ReGenerateID()
        {
            UnitID = (Mathf.FloorToInt(UnityEngine.Random.value * Int32.MaxValue)).ToString();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="prefabTroopUnit"></param>
        public void LoadFromUnitPrefab(GameObject prefabTroopUnit)
        {

            // The current name is read before anything is overwritten and restored at the end;
            // this read also creates a randomly named portrait when none exists, even if the
            // method then returns early.
            var nowName = CustomUnitName;
            if (prefabTroopUnit == null) { return; }
            var tu = prefabTroopUnit.GetComponent<TroopUnit>();
            if (tu == null) { return; }
            // Without a TroopDataMgr the prefab's object name becomes the key and the portrait is
            // left alone; with one, the key comes from the manager and the portrait is cloned from
            // that troop's data, so later renames do not touch the manager's copy.
            if (CurrentBaseT<TroopDataMgr>.current == null)
            {
                UnitKey = prefabTroopUnit.name;
            }
            else
            {
                UnitKey = CurrentBaseT<TroopDataMgr>.current.NameByTroopUnit(prefabTroopUnit);
                var troopData = CurrentBaseT<TroopDataMgr>.current.TroopDataByName(UnitKey);
                if (troopData != null)
                {
                    CustomizedPortrait = troopData.CustomizedPortrait.Clone();
                }
            }
            // Damage is floored to an int, so 12.9 becomes 12.
            UnitAtk = Mathf.FloorToInt(tu.DefaultDamage);
            // Without an IUnitHealth component on the prefab root, UnitHP keeps its previous
            // value.
            var ihp = prefabTroopUnit.GetComponent<IUnitHealth>();
            if (ihp != null)
            {
                UnitHP = ihp.HP;
            }
            UnitKD = tu.KnockDownRatio;
            UnitKDR = tu.ResistranceKnockDownRatio;
            if (tu.Agent == null)
            {
                var nmAgent = tu.GetComponentInChildren<UnityEngine.AI.NavMeshAgent>();
                // A NavMeshAgent found only in children is scaled up by the root's x scale. An
                // agent on TroopUnit was already scaled so by its Awake, and is read as it is.
                UnitSPD = nmAgent == null ? 2.289031f : nmAgent.speed * prefabTroopUnit.transform.localScale.x;
            }
            else
            {
                UnitSPD = tu.Agent.speed;
            }
            // Only the saved ability list is reset here; ListAbilities, equipment, scale and kill
            // rewards keep their previous values.
            ListUnitAbilities = new List<AbilitySaveData>();
            // Writes the name captured at the start into the portrait, which may have just been
            // cloned with the preset's name.
            CustomUnitName = nowName;
            _Init = true;
        }
        public void LoadFromUnitKey(string key, bool isHero = false, bool defaultName = false)
        {
            // Without a manager, or when the key has no spawn data, nothing changes, including
            // _Init.
            if (CurrentBaseT<TroopDataMgr>.current == null)
            {
                return;
            }

            // As in LoadFromUnitPrefab, this read may create a randomly named portrait when none
            // exists yet.
            string nowName = CustomUnitName;
            var troopData = CurrentBaseT<TroopDataMgr>.current.DefaultSpawnDataByName(key);
            bool fromUnitData = false;
            if (troopData == null)
            {
                return;
            }
            // 使用预存的数据，生成单位数据。
            if (troopData.UnitData != null && troopData.UnitData.UnitDataItem != null && !isHero)
            {
                // A stored data item takes priority over the presets: the unit item is used only
                // when isHero is false and the hero item only when it is true, so at most one of
                // these two branches runs.
                LoadFromUnitData(troopData.UnitData.UnitDataItem);
                fromUnitData = true;
            }
            if (troopData.HeroData != null && troopData.HeroData.UnitDataItem != null && isHero)
            {
                LoadFromUnitData(troopData.HeroData.UnitDataItem);
                fromUnitData = true;
            }

            // 加载预设的数据，生成单位数据。
            if (!fromUnitData)
            {
                // The preset path sets only the key, the core stats and the portrait; kill
                // rewards, equipment and scale keep their previous values, and the hero flag
                // changes the stat source but not the portrait source.
                CustomUnitProperties properties = troopData.CustomUnitProperties;
                if (isHero)
                {
                    // 是Hero的时候，使用Hero的配置项。
                    properties = troopData.CustomHeroProperties;
                }
                UnitKey = key;
                UnitAtk = properties.UnitAtk;
                UnitHP = properties.UnitHP;
                UnitKD = properties.UnitKD;
                UnitKDR = properties.UnitKDR;
                UnitSPD = properties.UnitSPD;
                ListUnitAbilities = new List<AbilitySaveData>();
                // The manager's portrait object is assigned directly; it is cloned below only when
                // defaultName is false.
                CustomizedPortrait = troopData.UnitPortrait;
            }
            // With defaultName false the portrait is cloned and given the name captured earlier;
            // with true the preset's own name stays, and in the preset path the portrait remains
            // the manager's object.
            if (!defaultName)
            {
                CustomizedPortrait = CustomizedPortrait.Clone();
                CustomUnitName = nowName;
            }
            CustomizedPortrait.GeneratePortrait();
            _Init = true;
        }
        public void LoadFromUnitData(CustomUnitData data)
        {
            UnitID = data.UnitID;
            // The type fields are copied before the Body check below because that check reads
            // UnitKey, which is derived from UnitType and BasicUnitType.
            BasicUnitType = data.BasicUnitType;
            UnitType = data.UnitType;
            CustomizedPortrait = data.CustomizedPortrait?.Clone();
            // A portrait with no Body part gets one keyed by the unit key, and its body colour is
            // set to the TroopColorMgr UI colour at index 0.
            var part = CustomizedPortrait.ListParts.Find(i => i.Key == "Body");
            if (part == null)
            {
                CustomizedPortrait.ListParts.Add(new PortraitData.PortraitDataPartItem("Body", UnitKey));
                CustomizedPortrait.ColorBody = CurrentBaseT<TroopColorMgr>.current.TroopColorUI(0);
            }

            // Equipment and both ability lists are rebuilt as new lists holding duplicated or
            // cloned entries, with null ability entries skipped.
            UnitEquipment = data.UnitEquipment.Duplicate();
            ListUnitAbilities = new List<AbilitySaveData>();
            foreach (var ability in data.ListUnitAbilities)
            {
                if (ability != null)
                {
                    ListUnitAbilities.Add(ability.Clone());
                }
            }
            ListAbilities = new List<AbilityData>();
            foreach (var ability in data.ListAbilities)
            {
                if (ability != null)
                {
                    ListAbilities.Add(ability.Clone());
                }
            }

            UnitKillCoin = data.UnitKillCoin;
            UnitKillCoinIncrease = data.UnitKillCoinIncrease;
            UnitKillExpIncrease = data.UnitKillExpIncrease;
            UnitKillExp = data.UnitKillExp;
            UnitAtk = data.UnitAtk;
            UnitHP = data.UnitHP;
            UnitKD = data.UnitKD;
            UnitKDR = data.UnitKDR;
            UnitSPD = data.UnitSPD;
            UnitKillExp = data.UnitKillExp;
            UnitKillCoin = data.UnitKillCoin;
            // _Init, file info, the edit flag and the cached preview sprite come straight from the
            // source, so a copy of an initialized unit counts as initialized and shares its
            // preview sprite object, while the portrait sprite cache is rebuilt on demand.
            _Init = data._Init;
            LocalFileInfo = data.LocalFileInfo;
            allowEdit = data.allowEdit;
            _SprUnitPreview = data._SprUnitPreview;
            // This goes through the BattleData setter: the source's effective data, meaning its
            // override's Item if one is set, becomes this instance's own data, and any override
            // here is cleared.
            BattleData = data.BattleData;

            UnitScaler = data.UnitScaler;
        }

        /// <summary>
        /// Builds a fresh instance and copies everything through LoadFromUnitData, so the copy
        /// carries the same UnitID as this one.
        /// </summary>
        public CustomUnitData Duplicate()
        {
            var result = new CustomUnitData() { UnitID = UnitID };
            result.LoadFromUnitData(this);
            return result;
        }

        /// <summary>
        /// Passes this unit as the unit side with no hero, so the hero side mirrors it; returns
        /// null when _Init is false, and otherwise marks the result as a single non-hero troop.
        /// </summary>
        public HeroSaveData GeneratePreviewSaveData()
        {
            var result = GenerateHeroSaveData(this, null);
            if (result == null)
            {
                return null;
            }
            result.UnitCount.Org = 1;
            result.NonHeroTroop = true;
            return result;
        }
        /// <summary>
        /// A side counts only when it is non-null and _Init is true. If only the unit counts, the
        /// hero side reuses it, so an initialized unit with Atk 10 and no hero gives both UnitAtk
        /// and HeroAtk 10. If only the hero counts, a unit is rebuilt from the hero's key with
        /// non-hero presets; when TroopDataMgr has no data for that key, the rebuilt unit keeps
        /// constructor defaults.
        /// </summary>
        public static HeroSaveData GenerateHeroSaveData(CustomUnitData unitData, CustomUnitData heroData)
        {
            bool hasUnitData = unitData != null;
            if (hasUnitData)
            {
                hasUnitData &= unitData._Init;
            }
            bool hasHeroData = heroData != null;
            if (hasHeroData)
            {
                hasHeroData &= heroData._Init;
            }
            // no troop data && no hero data, no need to gen.
            if (!hasUnitData && !hasHeroData)
            {
                return null;
            }

            // regula the data, in case some data is null.
            if (!hasHeroData)
            {
                heroData = unitData;
            }
            if (!hasUnitData)
            {
                unitData = new CustomUnitData();
                unitData.LoadFromUnitKey(heroData.UnitKey,false,false);
            }
            var heroSaveData = new HeroSaveData();
            // The default data is chosen by the unit side's key, not the hero's.
            heroSaveData.InitDefaultData(HeroKeys.GetTypeByKey(unitData.UnitKey));
            // Equipment goes into separate unit and hero slot lists, and only for the sides whose
            // UseEquipments is set.
            if (unitData.UnitEquipment.UseEquipments)
            {
                unitData.UnitEquipment.SetEquipmentToHeroSlot(heroSaveData,ref heroSaveData.UnitAppearanceSlotSaveDatas);
            }
            if (heroData.UnitEquipment.UseEquipments)
            {
                heroData.UnitEquipment.SetEquipmentToHeroSlot(heroSaveData,ref heroSaveData.HeroAppearanceSlotSaveDatas);
            }
            
            // Abilities and portrait come only from the hero side, which is the unit itself when
            // no hero was given.
            foreach (var ability in heroData.ListUnitAbilities)
            {
                heroSaveData.ListHeroAbility.Add(ability.Clone());
            }
            heroSaveData.CustomizedPortrait = heroData.CustomizedPortrait.Clone(); // 头像属于Hero，与绑定单位无关。
            heroSaveData.UnitAtk = new EnhancedIntValue { Org = unitData.UnitAtk };
            heroSaveData.UnitHP = new EnhancedIntValue { Org = unitData.UnitHP };
            heroSaveData.HeroAtk = new EnhancedIntValue { Org = heroData.UnitAtk };
            heroSaveData.HeroHP = new EnhancedIntValue { Org = heroData.UnitHP };
            
            heroSaveData.UnitKnockDown = new EnhancedFloatValue { Org = unitData.UnitKD };
            heroSaveData.UnitKnockDownResist = new EnhancedFloatValue { Org = unitData.UnitKDR };
            heroSaveData.UnitSpeed = new EnhancedFloatValue { Org = unitData.UnitSPD };

            // Battle data is read through the BattleData getter, so an override's Item is what
            // gets stored.
            heroSaveData.UnitBattleData = unitData.BattleData;
            heroSaveData.HeroBattleData = heroData.BattleData;


            heroSaveData.UnitScaler = unitData.UnitScaler;
            heroSaveData.HeroScaler = heroData.UnitScaler;

            heroSaveData.HeroKnockDown = new EnhancedFloatValue { Org = heroData.UnitKD };
            heroSaveData.HeroKnockDownResist = new EnhancedFloatValue { Org = heroData.UnitKDR };
            heroSaveData.HeroSpeed = new EnhancedFloatValue { Org = heroData.UnitSPD };
            return heroSaveData;
        }

        /// <summary>
        /// Uses OverrideUnitData when it is initialized, and otherwise the manager's default for
        /// _TroopUnitPrefabID; if that ID maps to Undefine, the uninitialized override, possibly
        /// null, is returned, and GenerateHeroSaveData then treats it as missing.
        /// </summary>
        public static CustomUnitData GetUnitData(WFCTroopSpawnConfig spawnConfig)
        {
            if (spawnConfig == null)
            {
                return null;
            }
            var unitData = spawnConfig.OverrideUnitData;
            // 当前的单位数据是否在游戏时需要用到，如果有的话，就使用它，否则则使用配置项，如果配置项没有的话，则要素材生成。
            if (unitData == null || !unitData._Init)
            {
                var spawnConfigKey = HeroKeys.GetTypeByKey(spawnConfig._TroopUnitPrefabID);

                if (spawnConfigKey != HeroKeys.HeroType.Undefine)
                {
                    unitData = CurrentBaseT<TroopDataMgr>.current.DefaultUnitDataByKey(spawnConfigKey, false);
                }
            }

            return unitData;
        }

        /// <summary>
        /// Without a hero unit this returns OverrideUnitData, so the unit data doubles as hero
        /// data; with one, OverrideHeroData is used when initialized, and otherwise the
        /// hero-flagged manager default for _HeroUnitPrefabID.
        /// </summary>
        public static CustomUnitData GetHeroData(WFCTroopSpawnConfig spawnConfig)
        {
            if (spawnConfig == null)
            {
                return null;
            }
            var heroData = spawnConfig.OverrideUnitData;
            // 当前的英雄数据是否在游戏时需要用到，如果有的话，就使用它，否则则使用配置项，如果配置项没有的话，则要素材生成。
            if (spawnConfig.HasHeroUnit)
            {
                heroData = spawnConfig.OverrideHeroData;
                if (heroData == null || !heroData._Init)
                {
                    var spawnConfigKey = HeroKeys.GetTypeByKey(spawnConfig._HeroUnitPrefabID);
                    if (spawnConfigKey != HeroKeys.HeroType.Undefine)
                    {
                        heroData = CurrentBaseT<TroopDataMgr>.current.DefaultUnitDataByKey(spawnConfigKey, true);
                    }
                }
            }

            return heroData;
        }

        /// <summary>
        /// When the config has no hero, both sides end up as unit data, either directly from
        /// GetHeroData or through the mirroring in the other overload when that override is
        /// uninitialized.
        /// </summary>
        public static HeroSaveData GenerateHeroSaveData(WFCTroopSpawnConfig spawnConfig)
        {
            if (spawnConfig == null)
            {
                return null;
            }
            var unitData = GetUnitData(spawnConfig);
            var heroData = GetHeroData(spawnConfig);
            return GenerateHeroSaveData(unitData, heroData);
        }



        /// <summary>
        /// Replaces the equipment with a copy of the default set for UnitType, switches it on and
        /// runs its serialize step; when no default entry exists nothing changes.
        /// </summary>
        public void LoadDefaultEquipment()
        {
            var defData = CurrentBaseT<TroopDataMgr>.current.DefaultSpawnDataByKey(UnitType);
            if (defData != null)
            {
                UnitEquipment = defData.ListUnitEquipments.Duplicate();
                UnitEquipment.UseEquipments = true;
                UnitEquipment.SerializeInit();
            }
        }

        /// <summary>
        /// The snapshot is rendered once per instance from a spawn config built from this unit;
        /// setting the property to null forces a new snapshot after edits.
        /// </summary>
        public UnityEngine.Sprite SprUnitPreview
        {
            get
            {
                if (_SprUnitPreview == null)
                {
                    _SprUnitPreview = CurrentBaseT<UI_MapEditTroopSnapshotGenerate>.current.GenerateSnapshot(new WFCTroopSpawnConfig(this), false).SpriteFromTexture2D();
                    Debug.Log("Snapshot regenerated.");
                }
                return _SprUnitPreview;
            }
            set
            {
                _SprUnitPreview = value;
            }
        }
        /// <summary>
        /// Regenerates the portrait and caches a sprite of its TAvatar_Clear texture; later
        /// portrait edits show only after the cache is set to null.
        /// </summary>
        public UnityEngine.Sprite SprUnitPortrait
        {
            get
            {
                if (_SprUnitPortrait == null)
                {
                    CustomizedPortrait.GeneratePortrait();
                    _SprUnitPortrait = CustomizedPortrait.TAvatar_Clear.SpriteFromTexture2D();
                }
                return _SprUnitPortrait;
            }
            set
            {
                _SprUnitPortrait = value;
            }
        }
    }
}
