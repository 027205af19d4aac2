using System;
using System.Collections.Generic;
using LORVIRA.Equipment;
using Mivador.UI;
using Mivador.Unit;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// The saved record of one hero and the troop he leads: identity and portrait, hero and unit
    /// stats (Org is the base, Enhanced the sum of traits, hero abilities and equipment), levels
    /// and experience, abilities and traits, equipment and appearance slots, money and status. It
    /// is stored with the save slot through JsonUtility, so everything kept is a public or
    /// [SerializeField] field. As an IUnitProperty it gives the hero's own stats.
    /// </summary>
    [Serializable, IncludeInSettings(true)]
    public class HeroSaveData : IUnitProperty
    {
        public enum HeroStatusEnum
        {
            Normal,
            Idle,
            Injured,
            Missing,
            Captured,
            Dead
        }

        #region inner members
        public string HeroID;
        /// <summary>
        /// The troop key, e.g. "Body_Shield"; it is also the portrait's "Body" part.
        /// </summary>
        public string UnitType;
        public string EquipGroupID;
        public bool NonHeroTroop;
        public PortraitData CustomizedPortrait = new PortraitData();
        public Color ColorEquip = Color.white;

        public EnhancedIntValue HeroHP = new EnhancedIntValue();
        public EnhancedIntValue HeroAtk = new EnhancedIntValue();
        public EnhancedFloatValue HeroKnockDown = new EnhancedFloatValue();
        public EnhancedFloatValue HeroKnockDownResist = new EnhancedFloatValue();
        public EnhancedFloatValue HeroSpeed = new EnhancedFloatValue();
        public Vector3 HeroScaler = Vector3.one;
        public UnitBattleDataItem HeroBattleData;

        /// <summary>
        /// Soldiers led by the hero, not counting him.
        /// </summary>
        public EnhancedIntValue UnitCount = new EnhancedIntValue();
        public EnhancedIntValue UnitHP = new EnhancedIntValue();
        public EnhancedIntValue UnitAtk = new EnhancedIntValue();
        public EnhancedFloatValue UnitKnockDown = new EnhancedFloatValue();
        public EnhancedFloatValue UnitKnockDownResist = new EnhancedFloatValue();
        public EnhancedFloatValue UnitSpeed = new EnhancedFloatValue();
        public Vector3 UnitScaler = Vector3.one;
        public UnitBattleDataItem UnitBattleData;

        public bool EnableConstruct = true;
        public bool EnableClimb = true;

        public int Level_StartsFrom0;
        public int Experience;
        public int UnitLevel_StartsFrom0;
        public int UnitExperience;
        /// <summary>
        /// Experience earned in the current battle, moved into Experience and UnitExperience
        /// afterwards.
        /// </summary>
        public int HeroStatisticExperience;
        public int UnitStatisticExperience;
        /// <summary>
        /// Spent on unit abilities; one is earned with each unit level.
        /// </summary>
        public int UnitDogTags;

        public int HiringFee;
        public int Salary;
        /// <summary>
        /// -10000 or less means unset; GameSaveSlot.ValidateData fills it from the hero table.
        /// </summary>
        public int SupplyCost = -10000;
        public int FatiguePerBattle;
        public int FatigueRecover;

        public bool IsReadyForBattle;
        public HeroStatusEnum HeroStatus = HeroStatusEnum.Normal;
        public HeroStatusMgrClass HeroStatusMgr = new HeroStatusMgrClass();

        public List<AbilitySaveData> ListHeroAbility = new List<AbilitySaveData>();
        public List<AbilitySaveData> ListHeroTrait = new List<AbilitySaveData>();
        /// <summary>
        /// Names of the hero abilities chosen on level ups.
        /// </summary>
        public List<string> ListHeroAbilityUnlocked = new List<string>();
        public SerializationDictionaryStringString DictCustom = new SerializationDictionaryStringString();

        public List<EquipmentHeroSlotSaveData> EquipmentSlotSaveDatas = new List<EquipmentHeroSlotSaveData>();
        public List<EquipmentHeroSlotSaveData> HeroAppearanceSlotSaveDatas = new List<EquipmentHeroSlotSaveData>();
        public List<EquipmentHeroSlotSaveData> UnitAppearanceSlotSaveDatas = new List<EquipmentHeroSlotSaveData>();

        /// <summary>
        /// Set for heroes made up for a level's troops, which earn no experience.
        /// </summary>
        [NonSerialized]
        public bool InstantiatedRuntimeForTemporaryPurpose;

        // The equipment bonus last added to the Enhanced values, so a new loadout replaces it
        // without touching the bonuses of traits and hero abilities.
        [SerializeField] private int _equipHP;
        [SerializeField] private int _equipAtk;
        [SerializeField] private float _equipKnockDown;
        [SerializeField] private float _equipKnockDownResist;
        #endregion

        #region properties
        /// <summary>
        /// One point per hero level not yet spent on a hero ability.
        /// </summary>
        public int HeroPointLeft
        {
            get { return Mathf.Max(0, Level_StartsFrom0 - ListHeroAbilityUnlocked.Count); }
        }

        public int MaxUnitCountExceptHero
        {
            get { return Mathf.Max(0, UnitCount.Value); }
        }

        int IUnitProperty.Hp => HeroHP.Value;
        int IUnitProperty.Atk => HeroAtk.Value;
        float IUnitProperty.Speed => HeroSpeed.Value;
        float IUnitProperty.Knockdown => HeroKnockDown.Value;
        float IUnitProperty.Resistance => HeroKnockDownResist.Value;
        #endregion

        public HeroSaveData()
        {
            HeroStatusMgr.Owner = this;
        }

        #region inner methods
        public bool IsHeroDeadOrMissingOrCaptured()
        {
            return HeroStatus == HeroStatusEnum.Dead || HeroStatus == HeroStatusEnum.Missing || HeroStatus == HeroStatusEnum.Captured;
        }

        public bool IsHeroAvailable()
        {
            return !IsHeroDeadOrMissingOrCaptured();
        }

        public void InitData(string unitKey, int level, int portraitGroupID)
        {
            InitData(unitKey, string.Empty, level, string.Empty, level, portraitGroupID);
        }

        /// <summary>
        /// Makes this a new hero (with a new ID) of a troop key at the given levels. Base stats come
        /// from the hero table, then from the troop's growth data (base plus step times level), and
        /// a special hero or unit (a growth ID such as "PreDefine_Guard") overrides its own stats,
        /// portrait and appearance. A portrait group of 0 or more colours the portrait by that team.
        /// </summary>
        public void InitData(string unitKey, string specialHeroID, int heroLevel, string specialUnitID, int unitLevel, int portraitGroupID)
        {
            heroLevel = Mathf.Max(0, heroLevel);
            unitLevel = Mathf.Max(0, unitLevel);
            UnitType = unitKey;
            EquipGroupID = unitKey;
            HeroID = Guid.NewGuid().ToString();
            HeroStatusMgr.Owner = this;

            var readOnlyData = Singleton<GameReadOnlyDataMgr>.shared;
            var item = readOnlyData.ListHeroInitProperties.InitPropertiesByKey(unitKey ?? string.Empty);
            if (item != null)
            {
                UnitCount.Org = item.InitUnitCount;
                UnitHP.Org = item.UnitHP;
                UnitAtk.Org = item.UnitAtk;
                UnitKnockDown.Org = item.UnitKnowDown;
                UnitKnockDownResist.Org = item.UnitResistKnowDown;
                HeroHP.Org = item.InitHeroHP.x;
                HeroAtk.Org = item.HeroAtk;
                HeroKnockDown.Org = item.HeroKnockDownIncrease;
                HeroKnockDownResist.Org = item.HeroKnockDownResistIncrease;
                HiringFee = (item.HiringFee.x + item.HiringFee.y) / 2;
                Salary = item.Salary;
                SupplyCost = item.SupplyCost;
                FatiguePerBattle = item.FatiguePerBattle;
                FatigueRecover = item.FatigueRecover;
                EnableConstruct = item.Construct;
                EnableClimb = item.Climb;
            }

            var growth = string.IsNullOrEmpty(unitKey) ? null : Singleton<TroopPropertyGrowthMgr>.shared.GetTroopGrowthDataByTroopKey(unitKey);
            if (growth != null)
            {
                HiringFee = growth.HiringFee + growth.HiringFeeEnc * unitLevel;
                if (growth.UseCountList && growth.UnitCountList != null && growth.UnitCountList.Count > 0)
                    UnitCount.Org = growth.UnitCountList[Mathf.Min(unitLevel, growth.UnitCountList.Count - 1)];
                else
                    UnitCount.Org = growth.UnitCount + growth.UnitCountEnc * unitLevel;
                UnitHP.Org = growth.UnitHP + growth.UnitHPEnc * unitLevel;
                UnitAtk.Org = growth.UnitAtk + growth.UnitAtkEnc * unitLevel;
                UnitKnockDown.Org = growth.UnitKnockDown + growth.UnitKnockDownEnc * unitLevel;
                UnitKnockDownResist.Org = growth.UnitKnockDownResist + growth.UnitKnockDownResistEnc * unitLevel;
                UnitSpeed.Org = growth.UnitSpeed + growth.UnitSpeedEnc * unitLevel;
                HeroHP.Org = growth.HeroHp + growth.HeroHpEnc * heroLevel;
                HeroAtk.Org = growth.HeroAtk + growth.HeroAtkEnc * heroLevel;
                HeroKnockDown.Org = growth.HeroKnockDownIncrease + growth.HeroKnockDownIncreaseEnc * heroLevel;
                HeroKnockDownResist.Org = growth.HeroKnockDownResistIncrease + growth.HeroKnockDownResistIncreaseEnc * heroLevel;
                HeroSpeed.Org = growth.HeroSpeed + growth.HeroSpeedEnc * heroLevel;
                EnableConstruct = growth.EnableConstruct;
                EnableClimb = growth.EnableClimb;
            }

            if (!string.IsNullOrEmpty(specialHeroID))
            {
                var special = Singleton<TroopPropertyGrowthMgr>.shared.GetUnitGrowthDataByID(specialHeroID);
                if (special != null)
                {
                    HeroHP.Org = special.HP + special.HPEnc * heroLevel;
                    HeroAtk.Org = special.Atk + special.AtkEnc * heroLevel;
                    HeroKnockDown.Org = special.KnockDown + special.KnockDownEnc * heroLevel;
                    HeroKnockDownResist.Org = special.KnockDownResist + special.KnockDownResistEnc * heroLevel;
                    HeroSpeed.Org = special.Speed + special.SpeedEnc * heroLevel;
                    EnableConstruct = special.EnableConstruct;
                    EnableClimb = special.EnableClimb;
                    if (special.UseCustomizedPortrait && special.CustomizedPortraitData != null)
                        CustomizedPortrait = special.CustomizedPortraitData.Clone();
                    if (special.UseCustomizedAppearanceData)
                        SetSlotSaveData(special.CustomizedAppearanceData, new List<int>(), ref HeroAppearanceSlotSaveDatas, true);
                }
            }

            if (!string.IsNullOrEmpty(specialUnitID))
            {
                var special = Singleton<TroopPropertyGrowthMgr>.shared.GetUnitGrowthDataByID(specialUnitID);
                if (special != null)
                {
                    UnitHP.Org = special.HP + special.HPEnc * unitLevel;
                    UnitAtk.Org = special.Atk + special.AtkEnc * unitLevel;
                    UnitKnockDown.Org = special.KnockDown + special.KnockDownEnc * unitLevel;
                    UnitKnockDownResist.Org = special.KnockDownResist + special.KnockDownResistEnc * unitLevel;
                    UnitSpeed.Org = special.Speed + special.SpeedEnc * unitLevel;
                    if (special.UseCustomizedAppearanceData)
                        SetSlotSaveData(special.CustomizedAppearanceData, new List<int>(), ref UnitAppearanceSlotSaveDatas, true);
                }
            }

            // The levels start with the experience that reaches them, so a later level up counts
            // from there.
            Level_StartsFrom0 = heroLevel;
            Experience = LevelExperience(readOnlyData.DataHeroExperience, heroLevel);
            UnitLevel_StartsFrom0 = unitLevel;
            UnitExperience = LevelExperience(readOnlyData.DataUnitExperience, unitLevel);

            if (CustomizedPortrait.ListParts.Find(e => e.Key == "Body") == null)
                CustomizedPortrait.ListParts.Add(new PortraitData.PortraitDataPartItem("Body", unitKey));
            if (portraitGroupID >= 0 && null != TroopColorMgr.current)
                CustomizedPortrait.ColorBody = TroopColorMgr.current.TroopColorUI(portraitGroupID);
        }

        /// <summary>
        /// A made-up hero for a troop of a level, at level 0; the caller then sets its stats.
        /// </summary>
        public void InitDefaultData(HeroKeys.HeroType heroType, int groupID = -1)
        {
            InitData(HeroKeys.GetKeyByType(heroType), 0, groupID);
            InstantiatedRuntimeForTemporaryPurpose = true;
        }

        private static int LevelExperience(ReadOnlyDataHeroExperienceLevelUp table, int level)
        {
            if (level <= 0 || table == null || table.ListExperience.Count == 0)
                return 0;
            return table.Level2XP(level - 1);
        }

        /// <summary>
        /// Raises the hero and unit levels to what their experience reaches, up to the tables' last
        /// level. Each new hero level gives a hero point, each new unit level a dog tag. Levels
        /// never go down. Returns whether anything rose.
        /// </summary>
        public bool TryLevelingUp()
        {
            var readOnlyData = Singleton<GameReadOnlyDataMgr>.shared;
            bool levelUp = false;

            var heroTable = readOnlyData.DataHeroExperience;
            if (heroTable != null && heroTable.ListExperience.Count > 0)
            {
                int level = Mathf.Min(heroTable.Xp2Level(Experience), heroTable.MaxLevel);
                if (level > Level_StartsFrom0)
                {
                    Level_StartsFrom0 = level;
                    levelUp = true;
                }
            }

            var unitTable = readOnlyData.DataUnitExperience;
            if (unitTable != null && unitTable.ListExperience.Count > 0)
            {
                int level = Mathf.Min(unitTable.Xp2Level(UnitExperience), unitTable.MaxLevel);
                while (UnitLevel_StartsFrom0 < level)
                {
                    UnitLevel_StartsFrom0++;
                    UnitDogTags++;
                    levelUp = true;
                }
            }
            return levelUp;
        }

        /// <summary>
        /// Brings the derived data up to date: levels first when asked, then the equipment bonus
        /// of EquipmentSlotSaveDatas, which goes to hero and units alike. Returns false when the
        /// equipment cannot be read, leaving the stats as they were.
        /// </summary>
        public bool UpdateData(bool tryLevelingUp = false)
        {
            HeroStatusMgr.Owner = this;
            if (tryLevelingUp)
            {
                TryLevelingUp();
            }

            EquipEffectData effect;
            try
            {
                BoltTroopUpdateEquipment.CollectEquipEffect(EquipmentSlotSaveDatas, out effect);
            }
            catch (Exception)
            {
                return false;
            }

            SetEquipBonus(effect.HP, Mathf.RoundToInt(effect.Attack), effect.KnockDown, effect.KnockDownResist);
            return true;
        }

        // Replaces the equipment bonus in the Enhanced values with the given one.
        private void SetEquipBonus(int hp, int atk, float knockDown, float knockDownResist)
        {
            HeroHP.Enhanced += hp - _equipHP;
            UnitHP.Enhanced += hp - _equipHP;
            HeroAtk.Enhanced += atk - _equipAtk;
            UnitAtk.Enhanced += atk - _equipAtk;
            HeroKnockDown.Enhanced += knockDown - _equipKnockDown;
            UnitKnockDown.Enhanced += knockDown - _equipKnockDown;
            HeroKnockDownResist.Enhanced += knockDownResist - _equipKnockDownResist;
            UnitKnockDownResist.Enhanced += knockDownResist - _equipKnockDownResist;
            _equipHP = hp;
            _equipAtk = atk;
            _equipKnockDown = knockDown;
            _equipKnockDownResist = knockDownResist;
        }

        public AbilitySaveData AbilityByName(string abilityName)
        {
            return ListHeroAbility.Find(e => e.AbilityName == abilityName);
        }

        /// <summary>
        /// Learns an ability at a level with a count, or sets them if it is known already. The ID
        /// and type come from the ability prefab when an AbilityMgr is current.
        /// </summary>
        public void GainAbility(string abilityName, int level, int count)
        {
            var ability = AbilityByName(abilityName);
            if (ability == null)
            {
                ability = new AbilitySaveData();
                ability.AbilityName = abilityName;
                var prefab = null == CurrentBaseT<AbilityMgr>.current ? null : CurrentBaseT<AbilityMgr>.current.AbilityByName(abilityName);
                if (null != prefab)
                {
                    ability.AbilityID = prefab.AbilityID;
                    ability.AbilityType = prefab.AbilityType.ToString();
                }
                ListHeroAbility.Add(ability);
            }
            ability.Level = level;
            ability.Count = count;
        }

        public void SetHeroAbility(List<TroopAbilityBase.CustomAbilityProperty> abilities)
        {
            foreach (var item in abilities)
            {
                GainAbility(item.Key, item.Level, item.Count);
            }
        }

        public void UnlockAbility(string abilityName)
        {
            if (!ListHeroAbilityUnlocked.Contains(abilityName))
                ListHeroAbilityUnlocked.Add(abilityName);
        }

        /// <summary>
        /// Replaces the slot list with copies of the given slots.
        /// </summary>
        public void SetSlotSaveData(List<EquipmentHeroSlotSaveData> source, ref List<EquipmentHeroSlotSaveData> slot)
        {
            var copies = CopyList(source, CopySlot);
            if (slot == null)
                slot = new List<EquipmentHeroSlotSaveData>();
            slot.Clear();
            slot.AddRange(copies);
        }

        /// <summary>
        /// Replaces the slot list with the given equipment, each taking the next free places of
        /// its slot type (a missing count is 1). Without value the items still show but add no
        /// stats.
        /// </summary>
        public void SetSlotSaveData(List<EquipmentBaseData> equipments, List<int> counts, ref List<EquipmentHeroSlotSaveData> slot, bool withoutValue = false)
        {
            var copies = new List<EquipmentHeroSlotSaveData>();
            var nextIndex = new Dictionary<EquipmentBase.EquipmentSlotType, int>();
            if (equipments != null)
            {
                for (int i = 0; i < equipments.Count; i++)
                {
                    var equipment = equipments[i];
                    if (null == equipment)
                        continue;
                    int count = (counts != null && i < counts.Count) ? counts[i] : 1;
                    int start;
                    nextIndex.TryGetValue(equipment.SlotType, out start);
                    var item = new EquipmentHeroSlotSaveData(equipment, start, count);
                    if (withoutValue)
                        item.CustomData = new EquipEffectData();
                    nextIndex[equipment.SlotType] = start + equipment.SlotNumber;
                    copies.Add(item);
                }
            }
            if (slot == null)
                slot = new List<EquipmentHeroSlotSaveData>();
            slot.Clear();
            slot.AddRange(copies);
        }

        private static EquipmentHeroSlotSaveData CopySlot(EquipmentHeroSlotSaveData source)
        {
            var copy = new EquipmentHeroSlotSaveData();
            copy.EquipmentID = source.EquipmentID;
            copy.EquipmentCount = source.EquipmentCount;
            copy.CustomData = source.CustomData;
            foreach (var holder in source.PlaceHolderDatas)
            {
                copy.PlaceHolderDatas.Add(new EquipmentHeroSlotSaveData.PlaceHolderData(holder.HolderSlotType, holder.HolderSlotIndex));
            }
            return copy;
        }

        // A new list of copies of the source's items, nulls left out.
        private static List<T> CopyList<T>(List<T> source, Func<T, T> copy) where T : class
        {
            var copies = new List<T>();
            if (source != null)
            {
                foreach (var item in source)
                {
                    if (item != null)
                        copies.Add(copy(item));
                }
            }
            return copies;
        }

        /// <summary>
        /// Makes this a copy of the source that shares no lists or values with it; the portrait
        /// shares only its textures, and the battle data items are shared. The equipment slots are
        /// not copied: the equipment panel puts gear straight on the saved hero, which the camp's
        /// working copy is copied back over. A record with slots keeps them and their bonus; one
        /// without takes the bonus of the source's slots, if any.
        /// </summary>
        public void CopyDataFrom(HeroSaveData source)
        {
            if (source == null)
                return;
            var gear = HasEquipment(this) ? this : HasEquipment(source) ? source : null;
            int gearHP = gear == null ? 0 : gear._equipHP, gearAtk = gear == null ? 0 : gear._equipAtk;
            float gearKnockDown = gear == null ? 0 : gear._equipKnockDown, gearKnockDownResist = gear == null ? 0 : gear._equipKnockDownResist;

            HeroID = source.HeroID;
            UnitType = source.UnitType;
            EquipGroupID = source.EquipGroupID;
            NonHeroTroop = source.NonHeroTroop;
            CustomizedPortrait = new PortraitData();
            if (source.CustomizedPortrait != null)
                CustomizedPortrait.CopyDataFrom(source.CustomizedPortrait);
            ColorEquip = source.ColorEquip;

            HeroHP = source.HeroHP.Clone();
            HeroAtk = source.HeroAtk.Clone();
            HeroKnockDown = source.HeroKnockDown.Clone();
            HeroKnockDownResist = source.HeroKnockDownResist.Clone();
            HeroSpeed = source.HeroSpeed.Clone();
            HeroScaler = source.HeroScaler;
            HeroBattleData = source.HeroBattleData;

            UnitCount = source.UnitCount.Clone();
            UnitHP = source.UnitHP.Clone();
            UnitAtk = source.UnitAtk.Clone();
            UnitKnockDown = source.UnitKnockDown.Clone();
            UnitKnockDownResist = source.UnitKnockDownResist.Clone();
            UnitSpeed = source.UnitSpeed.Clone();
            UnitScaler = source.UnitScaler;
            UnitBattleData = source.UnitBattleData;

            EnableConstruct = source.EnableConstruct;
            EnableClimb = source.EnableClimb;

            Level_StartsFrom0 = source.Level_StartsFrom0;
            Experience = source.Experience;
            UnitLevel_StartsFrom0 = source.UnitLevel_StartsFrom0;
            UnitExperience = source.UnitExperience;
            HeroStatisticExperience = source.HeroStatisticExperience;
            UnitStatisticExperience = source.UnitStatisticExperience;
            UnitDogTags = source.UnitDogTags;

            HiringFee = source.HiringFee;
            Salary = source.Salary;
            SupplyCost = source.SupplyCost;
            FatiguePerBattle = source.FatiguePerBattle;
            FatigueRecover = source.FatigueRecover;

            IsReadyForBattle = source.IsReadyForBattle;
            HeroStatus = source.HeroStatus;
            HeroStatusMgr = new HeroStatusMgrClass();
            HeroStatusMgr.CopyData(source.HeroStatusMgr);
            HeroStatusMgr.Owner = this;

            ListHeroAbility = CopyList(source.ListHeroAbility, a => a.Clone());
            ListHeroTrait = CopyList(source.ListHeroTrait, a => a.Clone());
            ListHeroAbilityUnlocked = new List<string>(source.ListHeroAbilityUnlocked);
            DictCustom = new SerializationDictionaryStringString();
            if (source.DictCustom != null && source.DictCustom.Dict != null)
            {
                foreach (var p in source.DictCustom.Dict)
                    DictCustom.Dict[p.Key] = p.Value;
            }

            HeroAppearanceSlotSaveDatas = CopyList(source.HeroAppearanceSlotSaveDatas, CopySlot);
            UnitAppearanceSlotSaveDatas = CopyList(source.UnitAppearanceSlotSaveDatas, CopySlot);

            InstantiatedRuntimeForTemporaryPurpose = source.InstantiatedRuntimeForTemporaryPurpose;
            _equipHP = source._equipHP;
            _equipAtk = source._equipAtk;
            _equipKnockDown = source._equipKnockDown;
            _equipKnockDownResist = source._equipKnockDownResist;
            SetEquipBonus(gearHP, gearAtk, gearKnockDown, gearKnockDownResist);
        }

        private static bool HasEquipment(HeroSaveData hero)
        {
            return hero.EquipmentSlotSaveDatas != null && hero.EquipmentSlotSaveDatas.Count > 0;
        }

        /// <summary>
        /// A new record of the same hero, equipment slots included.
        /// </summary>
        public HeroSaveData Clone()
        {
            var clone = new HeroSaveData();
            clone.CopyDataFrom(this);
            clone.EquipmentSlotSaveDatas = CopyList(EquipmentSlotSaveDatas, CopySlot);
            return clone;
        }
        #endregion
    }
}
