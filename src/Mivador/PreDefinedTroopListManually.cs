/*
 * Converts a hand-edited list of troop setups into the troop-definition records used by the WFC
 * data. Running GenerateWFCTroopList from the inspector context menu rebuilds OutputWFCTroopList
 * from ManuallyDefinedTroopList. Each entry goes through TroopSpawnConfigConvert and is paired
 * with the entry's MaxCount. The conversion fills a WFCTroopSpawnConfig in a fixed order: troop,
 * unit, hero, abilities, then equipment. Base stats come from the troop data and growth managers
 * for a standard type, or from a predefined growth-data asset. Later steps can overwrite earlier
 * ones: the unit step resets the prefab ID set at the start, and manually entered stats replace
 * level-derived ones.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador {
    public class PreDefinedTroopListManually : MonoBehaviour
    {
        /// <summary>
        /// Right-clicking this field in the inspector runs GenerateWFCTroopList, which overwrites
        /// OutputWFCTroopList.
        /// </summary>
        [ContextMenuItem("生成WFC部队定义数据", nameof(GenerateWFCTroopList))]
        public List<ItemManuallyDefinedTroop> ManuallyDefinedTroopList = new List<ItemManuallyDefinedTroop>();

        /// <summary>
        /// Written only by GenerateWFCTroopList, with one record per manual entry in the same
        /// order.
        /// </summary>
        [Header("生成的用于WFC的数据")]
        public List<PreDefinedTroopList.ItemDefinedTroop> OutputWFCTroopList = new List<PreDefinedTroopList.ItemDefinedTroop>();

        /// <summary>
        /// One input row, holding a troop setup and a MaxCount that is copied unchanged into the
        /// output record.
        /// </summary>
        [System.Serializable]
        public class ItemManuallyDefinedTroop
        {
            [Header("部队数据")]
            public ManuallyTroopSpawnConfig _Troop;

            /// <summary>
            /// Inspector-created rows start at 1, but the two-argument constructor defaults to -1
            /// when no count is given.
            /// </summary>
            [Header("最大可放置数量（非战术教室填1即可）")]
            public int MaxCount = 1;

            /// <summary>
            /// Leaves both fields at their initializers, so _Troop is null and MaxCount is 1.
            /// </summary>
            public ItemManuallyDefinedTroop()
            {

            }

            /// <summary>
            /// Unlike the field initializer, an omitted count gives -1 here.
            /// </summary>
            public ItemManuallyDefinedTroop(ManuallyTroopSpawnConfig troop, int count = -1)
            {
                this._Troop = troop;
                this.MaxCount = count;
            }
        }

        /// <summary>
        /// Converts entries in list order. A row whose _Troop is null throws at the first field
        /// read, and the entries converted before it stay in the output.
        /// </summary>
        public void GenerateWFCTroopList()
        {
            // Clearing first makes repeated runs replace the output instead of appending to it.
            this.OutputWFCTroopList.Clear();
            for (int i = 0; i < this.ManuallyDefinedTroopList.Count; i++)
            {
                var _SelectedData = ManuallyDefinedTroopList[i];
                Debug.Log($"Start Convert, Index number: {i}");
                var _newSaveData = new PreDefinedTroopList.ItemDefinedTroop(this.TroopSpawnConfigConvert(_SelectedData._Troop), _SelectedData.MaxCount);
                this.OutputWFCTroopList.Add(_newSaveData);
                Debug.Log($"Index {i} convert finished");
            }
            Debug.Log($"All Converting Finished");
        }

        /// <summary>
        /// Builds the result section by section, and each section reads only its own flags on
        /// config. The unit and hero sections each pick a source: a standard type takes priority
        /// over a predefined asset. Inside a section, level-based stats are set first and manual
        /// stats after them, so when both flags are on the manual values win.
        /// </summary>
        protected WFCTroopSpawnConfig TroopSpawnConfigConvert(ManuallyTroopSpawnConfig config)
        {
            WFCTroopSpawnConfig Result = new WFCTroopSpawnConfig(Vector3Int.zero, 0);

            //Troop Property
            Result._TroopUnitPrefabID = Unit.HeroKeys.GetKeyByType(config.TroopType);
            Result.TroopCount = config.TroopCount;
            Result.GroupID = config.GroupID;

            // The AI is stored by prefab name. With no prefab the fixed key "IdleAI" is used.
            if (config.AIPrefab == null)
            {
                Result._TroopAIID = "IdleAI";
            }
            else
            {
                Result._TroopAIID = config.AIPrefab.name;
            }
            //TroopUnit Property
            if (config.UseCustomizeUnitData)
            {
                // Marks the unit override as in use. A UnitType other than Undefine takes
                // priority, and PreDefineUnit is ignored even when it is set.
                Result.OverrideUnitData._Init = true;
                if(config.UnitType != Unit.HeroKeys.HeroType.Undefine)
                {
                    Result._TroopUnitPrefabID = Unit.HeroKeys.GetKeyByType(config.UnitType);
                    Result.OverrideUnitData.UnitKey = Unit.HeroKeys.GetKeyByType(config.UnitType);
                    // Copies the standard troop's portrait settings without its texture, looked up
                    // by the same key just stored.
                    Result.OverrideUnitData.CustomizedPortrait.CopyDataWithOutTextureFrom(CurrentBaseT<Unit.TroopDataMgr>.current.TroopDataByName(Result.OverrideUnitData.UnitKey).CustomizedPortrait);

                    if (config.UnitUseLevel)
                    {
                        // Level scaling is base plus per-level increment times level, with the
                        // level counted from zero. For example, UnitAtk 10, UnitAtkEnc 2 and level
                        // 3 give 10 + 2×3 = 16, and level 0 gives the base values.
                        var _unitData = Singleton<Unit.TroopPropertyGrowthMgr>.shared.GetTroopGrowthDataByTroopKey(Result.OverrideUnitData.UnitKey);
                        Result.OverrideUnitData.UnitAtk = _unitData.UnitAtk + _unitData.UnitAtkEnc * config.UnitLevelStartFromZero;
                        Result.OverrideUnitData.UnitHP = _unitData.UnitHP + _unitData.UnitHPEnc * config.UnitLevelStartFromZero;
                        Result.OverrideUnitData.UnitKD = _unitData.UnitKnockDown + _unitData.UnitKnockDownEnc * config.UnitLevelStartFromZero;
                        Result.OverrideUnitData.UnitKDR = _unitData.UnitKnockDownResist + _unitData.UnitKnockDownResistEnc * config.UnitLevelStartFromZero;
                        Result.OverrideUnitData.UnitSPD = _unitData.UnitSpeed + _unitData.UnitSpeedEnc * config.UnitLevelStartFromZero;
                    }

                }else if (config.PreDefineUnit != null)
                {
                    // The prefab comes from SpecialUnitID, while the stat and portrait key comes
                    // from TroopBasicKey, so the two can differ.
                    Result._TroopUnitPrefabID = config.PreDefineUnit.SpecialUnitID;
                    Result.OverrideUnitData.UnitKey = config.PreDefineUnit.TroopBasicKey;

                    // Uses the asset's own portrait when it asks for one, otherwise the portrait
                    // of its basic troop.
                    if (config.PreDefineUnit.UseCustomizedPortrait)
                    {
                        Result.OverrideUnitData.CustomizedPortrait.CopyDataWithOutTextureFrom(config.PreDefineUnit.CustomizedPortraitData);
                    }
                    else
                    {
                        Result.OverrideUnitData.CustomizedPortrait.CopyDataWithOutTextureFrom(CurrentBaseT<Unit.TroopDataMgr>.current.TroopDataByName(config.PreDefineUnit.TroopBasicKey).CustomizedPortrait);
                    }
                    // LockPortrait is set only in this predefined-asset branch.
                    Result.OverrideUnitData.LockPortrait = config.PreDefineUnit.LockPortrait;

                    if (config.UnitUseLevel)
                    {
                        // Same level formula as the standard branch, but the base and increments
                        // come from the asset instead of the growth manager.
                        Result.OverrideUnitData.UnitAtk = config.PreDefineUnit.Atk + config.PreDefineUnit.AtkEnc * config.UnitLevelStartFromZero;
                        Result.OverrideUnitData.UnitHP = config.PreDefineUnit.HP + config.PreDefineUnit.HPEnc * config.UnitLevelStartFromZero;
                        Result.OverrideUnitData.UnitKD = config.PreDefineUnit.KnockDown + config.PreDefineUnit.KnockDownEnc * config.UnitLevelStartFromZero;
                        Result.OverrideUnitData.UnitKDR = config.PreDefineUnit.KnockDownResist + config.PreDefineUnit.KnockDownResistEnc * config.UnitLevelStartFromZero;
                        Result.OverrideUnitData.UnitSPD = config.PreDefineUnit.Speed + config.PreDefineUnit.SpeedEnc * config.UnitLevelStartFromZero;
                    }


                }
                else
                {
                    // Only logs. _Init stays true and conversion goes on, with no unit key set by
                    // this section.
                    Debug.LogError("No Valid Type on Customize Unit!");
                }

                // Runs after level scaling, so manual values replace level-derived ones when both
                // flags are set.
                if (config.UnitUseCustomize)
                {
                    Result.OverrideUnitData.UnitAtk = config.UnitAtk;
                    Result.OverrideUnitData.UnitHP = config.UnitHp;
                    Result.OverrideUnitData.UnitKD = config.UnitKnockDown;
                    Result.OverrideUnitData.UnitKDR = config.UnitKnockDownRes;
                    Result.OverrideUnitData.UnitSPD = config.UnitSpeed;
                }

                // With neither stat source selected, an error is logged but the result is still
                // returned.
                if (!config.UnitUseCustomize && !config.UnitUseLevel)
                {
                    Debug.LogError("No Unit Battle Data on Customize Unit!");
                }
            }
            else
            {
                // Without custom unit data, the prefab follows TroopType and the override is
                // marked unused.
                Result._TroopUnitPrefabID = Unit.HeroKeys.GetKeyByType(config.TroopType);
                Result.OverrideUnitData._Init = false;
            }

            //TroopHero Property
            Result.HasHeroUnit = config.HasHero;
            // HasHero is copied whatever the hero settings are. The hero section below mirrors the
            // unit section, using the Hero fields and OverrideHeroData.
            if (config.UseCustomizeHeroData)
            {
                Result.OverrideHeroData._Init = true;
                if (config.HeroType != Unit.HeroKeys.HeroType.Undefine)
                {
                    // A standard HeroType wins over PreDefineHero, as on the unit side.
                    Result._HeroUnitPrefabID = Unit.HeroKeys.GetKeyByType(config.HeroType);
                    Result.OverrideHeroData.UnitKey = Unit.HeroKeys.GetKeyByType(config.HeroType);
                    Result.OverrideHeroData.CustomizedPortrait.CopyDataWithOutTextureFrom(CurrentBaseT<Unit.TroopDataMgr>.current.TroopDataByName(Result.OverrideHeroData.UnitKey).CustomizedPortrait);

                    if (config.HeroUseLevel)
                    {
                        // Hero stats use base plus increment times HeroLevelStartFromZero.
                        var _unitData = Singleton<Unit.TroopPropertyGrowthMgr>.shared.GetTroopGrowthDataByTroopKey(Result.OverrideHeroData.UnitKey);
                        Result.OverrideHeroData.UnitAtk = _unitData.UnitAtk + _unitData.UnitAtkEnc * config.HeroLevelStartFromZero;
                        Result.OverrideHeroData.UnitHP = _unitData.UnitHP + _unitData.UnitHPEnc * config.HeroLevelStartFromZero;
                        Result.OverrideHeroData.UnitKD = _unitData.UnitKnockDown + _unitData.UnitKnockDownEnc * config.HeroLevelStartFromZero;
                        Result.OverrideHeroData.UnitKDR = _unitData.UnitKnockDownResist + _unitData.UnitKnockDownResistEnc * config.HeroLevelStartFromZero;
                        Result.OverrideHeroData.UnitSPD = _unitData.UnitSpeed + _unitData.UnitSpeedEnc * config.HeroLevelStartFromZero;
                    }

                }
                else if(config.PreDefineHero != null)
                {
                    // The prefab ID and the stat key come from different fields of the asset.
                    Result._HeroUnitPrefabID = config.PreDefineHero.SpecialUnitID;
                    Result.OverrideHeroData.UnitKey = config.PreDefineHero.TroopBasicKey;
                    if (config.PreDefineHero.UseCustomizedPortrait)
                    {
                        Result.OverrideHeroData.CustomizedPortrait.CopyDataWithOutTextureFrom(config.PreDefineHero.CustomizedPortraitData);
                    }
                    else
                    {
                        Result.OverrideHeroData.CustomizedPortrait.CopyDataWithOutTextureFrom(CurrentBaseT<Unit.TroopDataMgr>.current.TroopDataByName(config.PreDefineHero.TroopBasicKey).CustomizedPortrait);
                    }
                    Result.OverrideHeroData.LockPortrait = config.PreDefineHero.LockPortrait;

                    if (config.HeroUseLevel)
                    {
                        Result.OverrideHeroData.UnitAtk = config.PreDefineHero.Atk + config.PreDefineHero.AtkEnc * config.HeroLevelStartFromZero;
                        Result.OverrideHeroData.UnitHP = config.PreDefineHero.HP + config.PreDefineHero.HPEnc * config.HeroLevelStartFromZero;
                        Result.OverrideHeroData.UnitKD = config.PreDefineHero.KnockDown + config.PreDefineHero.KnockDownEnc * config.HeroLevelStartFromZero;
                        Result.OverrideHeroData.UnitKDR = config.PreDefineHero.KnockDownResist + config.PreDefineHero.KnockDownResistEnc * config.HeroLevelStartFromZero;
                        Result.OverrideHeroData.UnitSPD = config.PreDefineHero.Speed + config.PreDefineHero.SpeedEnc * config.HeroLevelStartFromZero;
                    }

                }
                else
                {
                    // Only logs. _Init stays true and conversion goes on.
                    Debug.LogError("No Valid Type on Customize Hero!");
                }

                // Overrides any level-derived hero stats.
                if (config.HeroUseCustomize)
                {
                    Result.OverrideHeroData.UnitAtk = config.HeroAtk;
                    Result.OverrideHeroData.UnitHP = config.HeroHp;
                    Result.OverrideHeroData.UnitKD = config.HeroKnockDown;
                    Result.OverrideHeroData.UnitKDR = config.HeroKnockDownRes;
                    Result.OverrideHeroData.UnitSPD = config.HeroSpeed;
                }

                // A hero with neither stat source gets an error log but no other change.
                if (!config.HeroUseCustomize && !config.HeroUseLevel)
                {
                    Debug.LogError("No Unit Battle Data on Customize Hero!");
                }
            }
            else
            {
                // Without custom hero data, the hero prefab ID comes from TroopType, not HeroType.
                Result._HeroUnitPrefabID = Unit.HeroKeys.GetKeyByType(config.TroopType);
                Result.OverrideHeroData._Init = false;
            }

            //Abilities
            for (int i = 0; i < config.ListTroopAbilities.Count; i++)
            {
                // Rows with no Ability are skipped. Every kept ability is recorded by name, and
                // only rows marked Customize also add a level and count record.
                var _item = config.ListTroopAbilities[i];
                if (_item.Ability != null)
                {
                    Result.ListTroopAbilities.Add(_item.Ability.name);
                    if (_item.Customize)
                    {
                        // Level and Count are passed as entered, so their meaning is up to
                        // CustomAbilityProperty.
                        Result.ListTroopAbilityProperties.Add(new Unit.TroopAbilityBase.CustomAbilityProperty(_item.Ability.name, _item.Level, _item.Count));
                    }
                }
            }


            //Eqpt
            int _HeadIndex = 0;
            // Each slot type keeps its own running start index. An item is placed at the current
            // index, and the index then moves on by the item's SlotNumber. For example, two Hand
            // items with SlotNumber 1 and 2 start at 0 and 1, and a third would start at 3.
            int _BodyIndex = 0;
            int _HandIndex = 0;
            int _MountIndex = 0; 
            int _SiegeIndex = 0;
            int _AccIndex = 0;

            // Default equipment comes from the troop type's data and ignores ListTroopEquipments.
            // It is looked up by TroopType even when a custom UnitType was chosen.
            if (config.UseDefaultEquipments)
            {
                foreach (var _eqpt in CurrentBaseT<Unit.TroopDataMgr>.current.TroopDataByName(Unit.HeroKeys.GetKeyByType(config.TroopType)).ListEquipments)
                {
                    Result.ListTroopEquipments.Add(new LORVIRA.Equipment.EquipmentHeroSlotSaveData(_eqpt));
                }
            }
            else
            {
                for (int i = 0; i < config.ListTroopEquipments.Count; i++)
                {
                    var _item = config.ListTroopEquipments[i];
                    // Rows with no equipment are skipped, and slot types outside this switch add
                    // nothing.
                    if (_item.Equipment != null)
                    {
                        switch (_item.Equipment.SlotType)
                        {
                            case LORVIRA.Equipment.EquipmentBase.EquipmentSlotType.Head:
                                Result.ListTroopEquipments.Add(new LORVIRA.Equipment.EquipmentHeroSlotSaveData(_item.Equipment, _HeadIndex, _item.Count));
                                _HeadIndex += _item.Equipment.SlotNumber;
                                break;
                            case LORVIRA.Equipment.EquipmentBase.EquipmentSlotType.Body:
                                Result.ListTroopEquipments.Add(new LORVIRA.Equipment.EquipmentHeroSlotSaveData(_item.Equipment, _BodyIndex, _item.Count));
                                _BodyIndex += _item.Equipment.SlotNumber;
                                break;
                            case LORVIRA.Equipment.EquipmentBase.EquipmentSlotType.Hand:
                                Result.ListTroopEquipments.Add(new LORVIRA.Equipment.EquipmentHeroSlotSaveData(_item.Equipment, _HandIndex, _item.Count));
                                _HandIndex += _item.Equipment.SlotNumber;
                                break;
                            case LORVIRA.Equipment.EquipmentBase.EquipmentSlotType.Mount:
                                Result.ListTroopEquipments.Add(new LORVIRA.Equipment.EquipmentHeroSlotSaveData(_item.Equipment, _MountIndex, _item.Count));
                                _MountIndex += _item.Equipment.SlotNumber;
                                break;
                            case LORVIRA.Equipment.EquipmentBase.EquipmentSlotType.SiegeWeapon:
                                Result.ListTroopEquipments.Add(new LORVIRA.Equipment.EquipmentHeroSlotSaveData(_item.Equipment, _SiegeIndex, _item.Count));
                                _SiegeIndex += _item.Equipment.SlotNumber;
                                break;
                            case LORVIRA.Equipment.EquipmentBase.EquipmentSlotType.Accessory:
                                Result.ListTroopEquipments.Add(new LORVIRA.Equipment.EquipmentHeroSlotSaveData(_item.Equipment, _AccIndex, _item.Count));
                                _AccIndex += _item.Equipment.SlotNumber;
                                break;
                        }
                    }
                }
            }

            //Return
            return Result;
        }
    }

    /// <summary>
    /// One troop as entered in the inspector, read field by field by TroopSpawnConfigConvert.
    /// </summary>
    [System.Serializable]
    public class ManuallyTroopSpawnConfig
    {
        /// <summary>
        /// TroopType sets the initial unit prefab, the hero prefab when hero data is not
        /// customized, and the source of default equipment.
        /// </summary>
        [Header("部队单位类型")]
        public Unit.HeroKeys.HeroType TroopType;

        [Header("部队GroupID")]
        public int GroupID;

        /// <summary>
        /// Only the prefab's name is used. Leaving it empty selects "IdleAI".
        /// </summary>
        [Header("部队AI")]
        public GameObject AIPrefab;

        /// <summary>
        /// When this flag is off, every other unit field below is ignored.
        /// </summary>
        [Space(35)]
        [Header("单位数据")]
        [Header("是否使用自定义单位数据")]
        public bool UseCustomizeUnitData;

        /// <summary>
        /// Undefine means PreDefineUnit is used instead.
        /// </summary>
        [Header("单位类型，方法1：从标准类型创建")]
        public Unit.HeroKeys.HeroType UnitType;
        [Header("单位类型，方法2：从预定义数据创建")]
        public Unit.UnitPropertyGrowthData PreDefineUnit;

        /// <summary>
        /// The level multiplies each per-level increment, so 0 gives the base stats.
        /// </summary>
        [Header("基础数值，方法1：由等级决定")]
        public bool UnitUseLevel;
        public int UnitLevelStartFromZero;
        /// <summary>
        /// Applied after level scaling and takes precedence over it.
        /// </summary>
        [Header("基础数值，方法2：手动录入")]
        public bool UnitUseCustomize;
        public int UnitAtk;
        public int UnitHp;
        public float UnitKnockDown;
        public float UnitKnockDownRes;
        public float UnitSpeed;


        /// <summary>
        /// HasHero is copied as a flag only. Hero stats depend on UseCustomizeHeroData.
        /// </summary>
        [Space(35)]
        [Header("英雄数据")]
        [Header("是否有英雄")]
        public bool HasHero;
        [Header("是否使用自定义英雄数据")]
        public bool UseCustomizeHeroData;

        /// <summary>
        /// Undefine means PreDefineHero is used instead.
        /// </summary>
        [Header("英雄类型，方法1：从标准类型创建")]
        public Unit.HeroKeys.HeroType HeroType;
        [Header("英雄类型，方法2：从预定义数据创建")]
        public Unit.UnitPropertyGrowthData PreDefineHero;

        [Header("基础数值，方法1：由等级决定")]
        public bool HeroUseLevel;
        public int HeroLevelStartFromZero;
        [Header("基础数值，方法2：手动录入")]
        public bool HeroUseCustomize;
        public int HeroAtk;
        public int HeroHp;
        public float HeroKnockDown;
        public float HeroKnockDownRes;
        public float HeroSpeed;


        /// <summary>
        /// When set, ListTroopEquipments is not read.
        /// </summary>
        [Space(35)]
        [Header("部队装备")]
        [Header("方法1：使用默认装备")]
        public bool UseDefaultEquipments;
        /// <summary>
        /// Copied straight into the result.
        /// </summary>
        [Header("部队人数")]
        public int TroopCount = 1;

        [Space(35)]
        [Header("部队技能")]
        public List<CustomAbilityProperty> ListTroopAbilities = new List<CustomAbilityProperty>();

        /// <summary>
        /// Read only when UseDefaultEquipments is off. Slot indices are assigned in list order per
        /// slot type.
        /// </summary>
        [Header("方法2：使用自定义装备")]
        public List<CustomEquipmentProperty> ListTroopEquipments = new List<CustomEquipmentProperty>();

        /// <summary>
        /// Level and Count are used only when Customize is true. Otherwise just the ability name is
        /// kept.
        /// </summary>
        [System.Serializable]
        public class CustomAbilityProperty
        {
            [Header("技能Prefab")]
            public Unit.TroopAbilityBase Ability;
            [Header("技能等级，从1开始；填0为技能默认等级")]
            public int Level = 1;
            [Header("技能使用次数；-1时为无限次；填0为不修改技能次数")]
            public int Count = -1;

            [Header("是否自定义技能属性")]
            public bool Customize;

            /// <summary>
            /// The constructor defaults match the field initializers, except that Customize is
            /// false.
            /// </summary>
            public CustomAbilityProperty(Unit.TroopAbilityBase ability, bool customize = false, int level = 1, int count = -1)
            {
                this.Ability = ability;
                this.Customize = customize;
                this.Level = level;
                this.Count = count;
            }
        }

        /// <summary>
        /// Equipment asset and count, passed together to the slot save data.
        /// </summary>
        [System.Serializable]
        public class CustomEquipmentProperty
        {
            public LORVIRA.Equipment.EquipmentBaseData Equipment;
            public int Count;
        }
    }
}
