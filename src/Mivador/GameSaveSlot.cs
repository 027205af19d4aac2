/*
 * Defines the serializable save-game model: a slot list for the load menu, the full per-slot
 * campaign state, ability save records and inventory records. CreateNewSlot builds a new slot from
 * shared read-only config. After loading, ValidateData repairs hero fields and links each event
 * back to its slot. UpdateDate advances one day, counts down events and recovers hero fatigue.
 * Abilities move between runtime AbilityData and AbilitySaveData: GetSaveData and UpdateSaveData
 * produce save records, and ReadFromSaveData and LoadFromSaveData read them back. MapEventStatus
 * keeps per-event selection counters in two parallel lists that must stay the same length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [Serializable]
    public class GameSaveSlotInformation
    {
        #region inner members
        /// <summary>
        /// An empty or null Name makes ToString show the slot as empty; IsEmpty checks DateTime
        /// instead.
        /// </summary>
        public string Name;
        public string DateTime;
        public string Description;
        public int SlotIndex;
        #endregion
        #region inner methods
        public override string ToString()
        {
            // The slot number is shown 1-based, so SlotIndex 0 prints as "Slot 1 Empty" or "Slot
            // 1/Name/DateTime".
            if (String.IsNullOrEmpty(Name))
                return $"Slot {SlotIndex + 1} Empty";
            else
                return $"Slot {SlotIndex + 1}/{Name}/{DateTime}";
        }

        public bool IsEmpty()
        {
            // Emptiness is judged only by DateTime, so a slot with a Name but no DateTime still
            // counts as empty here.
            return string.IsNullOrEmpty(this.DateTime);
        }
        #endregion
    }

    [Serializable]
    public class GameSaveSlotAll
    {
        #region inner members
        public List<GameSaveSlotInformation> AllSlots = new List<GameSaveSlotInformation>();
        #endregion
        #region life circles
        #endregion
        #region inner methods
        #endregion
        #region event handlers
        #endregion
    }

    [Serializable]
    public class GameSaveSlot
    {
        #region inner members
        public string CampaignID;           // 战役(关卡类型)ID
        public int LevelIndex;              // 关卡编号
        public int RandomSeed;              // 生成随机地图用的随机数种子
        /// <summary>
        /// Field defaults apply to a plain constructor call; CreateNewSlot overwrites UnitCount
        /// from config.
        /// </summary>
        public int Coins = 1800;            // 文钱
        public int UnitCount = 100;
        public bool Initialized;
        public int Days;
        public float Hours;
        public Vector3 PlayerPos = Vector3.zero;
        public int Gears = 0;

        public InventorySaveData Inventory = new InventorySaveData();
        public List<HeroSaveData> ListHeroes = new List<HeroSaveData>();               // 队伍中武将
        public List<HeroSaveData> ListTavernHeroes = new List<HeroSaveData>();         // 酒馆中武将
        public List<bool> HiredStatus = new List<bool>();                               // 酒馆中将能否雇佣
        public List<bool> BattleStatistic = new List<bool>();                           // 大战统计数据
        public int StatisticUnitCount;

        /// <summary>
        /// Excluded from serialization, so it must be assigned again after a slot is loaded;
        /// CopyDataFrom copies it across.
        /// </summary>
        [NonSerialized]
        public GameSaveSlotInformation SlotInfo;

        public List<GameEventSaveData> ListEvent = new List<GameEventSaveData>();

        public int MaxUnitCount;
        public int Supply;
        public string NodeMapCampaignID;
        public string NodeMapProgress;
        #endregion
        #region properties
        public bool AllHeroDying           // 所有武将精疲力尽
        {
            // Only Injured and Normal heroes are checked, and each of them must be at the "Dying"
            // fatigue level. Heroes with any other status are skipped, so a party made only of
            // such heroes also returns true. An empty party returns false.
            get
            {
                if (ListHeroes.Count == 0)
                    return false;
                foreach (var hsd in ListHeroes)
                {
                    if (hsd.HeroStatus == HeroSaveData.HeroStatusEnum.Injured ||
                        hsd.HeroStatus == HeroSaveData.HeroStatusEnum.Normal)
                    {
                        if (!hsd.HeroStatusMgr.IsInFatigueLevel("Dying"))
                            return false;
                    }
                }
                return true;
            }
        }
        #endregion
        #region life circles
        #endregion
        #region inner methods
        public HeroSaveData HeroByID(string heroID)
        {
            // Returns the first hero whose HeroID matches, or null if none does.
            return ListHeroes.Find(e => e.HeroID == heroID);
        }
        public static GameSaveSlot CreateNewSlot()
        {
            var slot = new GameSaveSlot();
            // The max is derived by passing -1 to the standardizer, and the initial unit count is
            // then clamped into 0..MaxUnitCount. For example, an InitUnitCount of 120 with a max
            // of 100 gives 100.
            slot.MaxUnitCount = Singleton<GameReadOnlyDataMgr>.shared.CommonData.StandardlizeMaxUnitCount(-1);
            slot.UnitCount = Singleton<GameReadOnlyDataMgr>.shared.CommonData.InitUnitCount;
            slot.UnitCount = Mathf.Clamp(slot.UnitCount, 0, slot.MaxUnitCount);
            // EventStatus has no field initializer, so slots made here start with an empty event
            // table. Slots built any other way keep a null table until one is assigned.
            slot.EventStatus = new MapEventStatus();
            slot.Supply = Singleton<GameReadOnlyDataMgr>.shared.CommonData.InitSupply;
            return slot;
        }
        public void Clear()
        {
            if (ListHeroes != null)
            {
                foreach (var h in ListHeroes)
                {
                    // Null heroes and heroes without a custom portrait are skipped. Only portraits
                    // are released; the hero list itself is left as it was.
                    h?.CustomizedPortrait?.FreePortrait();
                }
            }
        }
        /// <summary>
        /// Run after loading: it restores data that older save files may lack and rebuilds links
        /// that serialization does not keep.
        /// </summary>
        public void ValidateData()
        {
            MaxUnitCount = Singleton<GameReadOnlyDataMgr>.shared.CommonData.StandardlizeMaxUnitCount(MaxUnitCount);

            foreach (var h in ListHeroes)
            {
                if (String.IsNullOrEmpty(h.HeroID))
                    h.HeroID = Guid.NewGuid().ToString();
                // The status manager's back-reference to its hero is set again here after loading.
                h.HeroStatusMgr.Owner = h;
                // 由于数据文件配置中后来加入的item，可能会出现property中的属性为空的情况
                var heroInfo = Singleton<GameReadOnlyDataMgr>.shared.ListHeroInitProperties.InitPropertiesByKey(h.UnitType);
                if (String.IsNullOrEmpty(h.EquipGroupID))
                    h.EquipGroupID = h.UnitType;
                // A non-positive value counts as missing and is filled from the hero's init
                // properties, or 10 if the unit type has none.
                if (h.FatiguePerBattle <= 0)
                    h.FatiguePerBattle = (heroInfo == null) ? 10 : heroInfo.FatiguePerBattle;
                if (h.FatigueRecover <= 0)
                    h.FatigueRecover = (heroInfo == null) ? 10 : heroInfo.FatigueRecover;
                // A negative standardized fatigue counts as unset and is seeded from the current
                // Fatigue.
                if (h.HeroStatusMgr.StandardlizedFatigue < 0)
                    h.HeroStatusMgr.StandardlizedFatigue = h.HeroStatusMgr.Fatigue;

                // A SupplyCost at or below -10000 counts as unset, but it is only replaced when
                // init properties exist.
                if (h.SupplyCost <= -10000 && heroInfo != null)
                    h.SupplyCost = heroInfo.SupplyCost;
                // Base stats are always overwritten from config, or from fixed fallbacks, so saved
                // base values never survive a load. Leveling up comes after this, once the bases
                // are in place.
                h.UnitHP.Org = heroInfo == null ? 100 : heroInfo.UnitHP;
                h.UnitAtk.Org = heroInfo == null ? 100 : heroInfo.UnitAtk;
                h.HeroAtk.Org = heroInfo == null ? 100 : heroInfo.HeroAtk;

                h.UnitKnockDown.Org = heroInfo == null ? 0 : heroInfo.UnitKnowDown;
                h.UnitKnockDownResist.Org = heroInfo == null ? 0 : heroInfo.UnitResistKnowDown;

                h.TryLevelingUp();
            }
            foreach (var e in ListEvent)
                e.Slot = this;
        }

        public void TriggerEvents()
        {
            // The loop walks backwards so RemoveAt does not shift entries that have not been
            // visited yet. Events whose OnDay returns true are dropped.
            for (int i = ListEvent.Count - 1; i >= 0; --i)
            {
                if (ListEvent[i].OnDay(Days))
                {
                    ListEvent.RemoveAt(i);
                }
            }
        }

        [Serializable]
        public class MapEventStatus
        {
            #region inner classes
            /// <summary>
            /// Wraps a List&lt;int&gt; as a serializable element, because Unity's serializer cannot
            /// store nested lists directly. The implicit conversion lets plain lists be passed to
            /// Add and to the indexer setter.
            /// </summary>
            [Serializable] public class DictValueItem { public List<int> val; public int this[int idx] { get => val[idx]; set => val[idx] = value; }
                public static implicit operator DictValueItem(List<int> r) => new DictValueItem { val = r }; }
            #endregion
            #region inner members
            public Game_CampaignMapEventBase CurrentEvent;      // 角色最后触发的事件，无状态改变时会读取这个数值并返回触发时的选项
            /// <summary>
            /// Together these two lists act as a dictionary: the key at index i owns the counters
            /// at the same index in _ListDictValues. Unity does not serialize Dictionary, which is
            /// why the data is split this way.
            /// </summary>
            [SerializeField] List<string> _ListDictKeys = new List<string>();   // 事故类型
            [SerializeField] List<DictValueItem> _ListDictValues = new List<DictValueItem>();    // 每条线路已经触发过几次
            #endregion
            #region inner methods
            void Add(string k, List<int> value) { _ListDictKeys.Add(k); _ListDictValues.Add(value); }
            bool Contains(string k) => _ListDictKeys.Contains(k);
            #endregion
            #region methods
            public void AddEvent(Game_CampaignMapEventBase e)
            {
                Debug.Log("new event registered");
                // Slot 0 counts the intro, and slot n+1 counts selection n. An event with two
                // selections starts as [0,0,0].
                var arr = new List<int>();
                arr.Add(0);     // for OnIntro
                foreach (var k in e.ListSelections)
                    arr.Add(0);
                Add(e.DataName, arr);
            }
            public List<int> this[string key]
            {
                get
                {
                    if (!_ListDictKeys.Contains(key))
                        return null;
                    // Lookup is a linear search, and a key that is not registered returns null
                    // instead of throwing.
                    return _ListDictValues[_ListDictKeys.IndexOf(key)].val;
                }
                set
                { 
                    if (!_ListDictKeys.Contains(key))
                    {
                        Debug.LogError("Keys not found");
                        return;
                    }
                    // An unknown key is logged and ignored, so the setter never adds a new key.
                    _ListDictValues[_ListDictKeys.IndexOf(key)] = value;
                }
            }
            /// <summary>
            /// With no event given, CurrentEvent is used. It returns 0 when there is no event or
            /// when the event was never registered.
            /// </summary>
            public int GetEventStatus(Game_CampaignMapEventBase e = null, int buttonID = -1)
            {
                if (e == null)
                {
                    if (CurrentEvent == null)
                        return 0;
                    e = CurrentEvent;
                }
                if (!Contains(e.DataName))
                    return 0;
                // buttonID -1 maps to index 0, the intro counter, and buttonID 1 maps to index 2.
                return this[e.DataName][buttonID + 1];
            }
            public void UdpdateEventStatus(Game_CampaignMapEventBase e = null, int buttonID = -1)
            {
                if (e == null)
                    e = CurrentEvent;
                // The event is registered on first use, so after this call the counters exist.
                if (!Contains(e.DataName))
                    AddEvent(e);
                // The getter returns the stored list itself, so this increments the saved counter
                // in place.
                ++this[e.DataName][buttonID + 1];
            }
            #endregion
        }
        public MapEventStatus EventStatus;
        /// <summary>
        /// Copies only days, coins, heroes, events and slot info; all other fields are left as they
        /// were. The hero and event objects are shared with the source slot, not duplicated.
        /// </summary>
        public void CopyDataFrom(GameSaveSlot slot)
        {
            Days = slot.Days;
            Coins = slot.Coins;
            ListHeroes.Clear();
            ListHeroes.AddRange(slot.ListHeroes);
            ListEvent.Clear();
            ListEvent.AddRange(slot.ListEvent);
            SlotInfo = slot.SlotInfo;
        }
        public void UpdateDate()
        {
            ++Days;
            for (int i = 0; i < ListEvent.Count; ++i)
            {
                // Each event's countdown moves forward by one day. The i-- after RemoveAt makes
                // the loop look at the element that moved into the freed index.
                if (ListEvent[i].CountDown(1))
                    ListEvent.RemoveAt(i--);
            }
            foreach (var h in ListHeroes)
                h.HeroStatusMgr.RecoverFatigue();
            // Hero list screens are told to refresh after fatigue changes.
            Share<MessageCenter>.shared.SendMessage("WM_UI_REFRESH_HERO_LIST", null, null);
        }
        #endregion
        #region event handlers
        #endregion
    }

    [Serializable, IncludeInSettings(true)]
    public class AbilitySaveData
    {
        #region inner members
        public string AbilityName;
        public string AbilityID;
        public string AbilityType;
        public bool ShareCount = false;
        public int Count;
        public int Level;           // 技能等级
        /// <summary>
        /// -1 is the default remaining count; GetSaveData leaves it at this value when custom
        /// properties are off.
        /// </summary>
        public int RemainCount = -1;
        public SerializationDictionaryStringString DictProperties = new SerializationDictionaryStringString();
        #endregion
        #region methods
        public AbilitySaveData Clone()
        {
            // MemberwiseClone copies every field, then the properties dictionary is rebuilt.
            // Without that step the clone and the original would share one dictionary.
            AbilitySaveData data = MemberwiseClone() as AbilitySaveData;
            data.DictProperties = new SerializationDictionaryStringString();
            if (this.DictProperties != null)
            {
                foreach (var p in this.DictProperties.Dict)
                    data.DictProperties.Dict[p.Key] = p.Value;
            }
            return data;
        }
        /// <summary>
        /// Rebuilds saveList in place; a null saveList is left untouched. Null abilities are
        /// skipped, and any ability whose GetSaveData throws is silently dropped, so the output can
        /// be shorter than the input.
        /// </summary>
        public static void UpdateSaveData(ref List<AbilitySaveData> saveList, List<AbilityData> listAbilities)
        {
            if (saveList == null)
                return;
            saveList.Clear();
            if (listAbilities == null)
                return;
            foreach (var ability in listAbilities)
            {
                if (ability != null)
                {
                    try
                    {
                        var asd = ability.GetSaveData();
                        saveList.Add(asd);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Replaces the contents of targetList with one new AbilityData per save record. A null
        /// targetList leaves nothing to fill, and a null source leaves the list empty.
        /// </summary>
        public static void LoadFromSaveData(ref List<AbilityData> targetList, List<AbilitySaveData> listSaveData)
        {
            if (targetList == null)
                return;
            targetList.Clear();
            if (listSaveData == null)
                return;
            foreach (var asd in listSaveData)
            {
                var ability = new AbilityData();
                ability.ReadFromSaveData(asd);
                targetList.Add(ability);
            }
        }

        public static List<AbilitySaveData> GetFilteredList(List<AbilitySaveData> list, params Unit.TroopAbilityBase.TroopAbilityTypeEnum[] filter)
        {
            var flt = new HashSet<Unit.TroopAbilityBase.TroopAbilityTypeEnum>(filter);
            return GetFilteredList(list, flt);
        }
        public static List<AbilitySaveData> GetFilteredList(List<AbilitySaveData> list, HashSet<Unit.TroopAbilityBase.TroopAbilityTypeEnum> filter)
        {
            // Works on a copy, so the caller's list is not changed. Entries whose AbilityType does
            // not parse as the enum are removed, and so are entries outside the filter. An empty
            // filter therefore returns an empty list.
            var l = new List<AbilitySaveData>(list);
            l.RemoveAll(i =>
            {
                if (!Enum.TryParse<Unit.TroopAbilityBase.TroopAbilityTypeEnum>(i.AbilityType, out var t))
                    return true;
                if (!filter.Contains(t))
                    return true;
                return false;
            });
            return l;
        }
        #endregion
    }

    [Serializable, Inspectable]
    public class AbilityData
    {
        #region inner members
        [Inspectable, Header("技能Prefab")] public Unit.TroopAbilityBase AbilityPrefab = null;
        [Inspectable, Header("技能Prefab名字")] public string AbilityPrefabName = null;
        [Inspectable, Header("是否使用自定义属性")] public bool UseCustomProperty = false;
        [Inspectable, Header("是否为队伍数量共通")] public bool ShareCount = false;
        [Inspectable, Header("数量/使用次数")] public int Count;
        [Inspectable, Header("技能等级（从1开始）")] public int Level; // 技能等级
        [Inspectable, Header("剩余可用次数")] public int RemainCount = -1;
        #endregion
        #region methods
        public AbilityData Clone()
        {
            return MemberwiseClone() as AbilityData;
        }
        public void ReadFromSaveData(AbilitySaveData asd)
        {
            // The prefab is resolved by saved name, and AbilityType is not read back.
            // UseCustomProperty is set to true so the loaded level and counts are kept when the
            // ability is saved again.
            AbilityPrefab = Unit.AbilityMgr.current.AbilityByName(asd.AbilityName);
            AbilityPrefabName = asd.AbilityName;
            UseCustomProperty = true;
            Level = asd.Level;
            Count = asd.Count;
            RemainCount = asd.RemainCount;
        }
        public AbilitySaveData GetSaveData()
        {
            var asd = new AbilitySaveData();
            // Name and type come from the prefab when one is present; otherwise only the stored
            // prefab name is written.
            if (AbilityPrefab != null)
            {
                asd.AbilityName = AbilityPrefab.name;
                asd.AbilityType = AbilityPrefab.AbilityType.ToString();
            }
            else
                asd.AbilityName = AbilityPrefabName;
            if (UseCustomProperty)
            {
                asd.Level = Level;
                asd.Count = Count;
                asd.RemainCount = RemainCount;
            }
            else
            {
                // Without custom properties the record gets level 1 and the prefab's max count.
                // RemainCount keeps the -1 default, and Count stays 0 if there is no prefab.
                asd.Level = 1;
                if (AbilityPrefab != null)
                    asd.Count = AbilityPrefab.DataMaxCount;
            }
            return asd;
        }
        #endregion
    }

    [Serializable]
    public class InventorySaveData
    {
        #region inner classes
        [Serializable]
        public class InventoryItemData
        {
            public string PrefabID;
            public string InstID;
            public string ExtraInfo;
            public int Count;
            public void CopyData(InventoryItemData src)
            {
                PrefabID = src.PrefabID;
                InstID = src.InstID;
                ExtraInfo = src.ExtraInfo;
                Count = src.Count;
            }
        }
        #endregion
        #region inner members
        public Dictionary<string, InventoryItemData> DictCache { 
            // Built again from ListData on every access and keyed by InstID. Changes to the
            // returned dictionary do not affect ListData.
            get => ListData.ToDictionary(key => key.InstID, value => value) ?? new Dictionary<string, InventoryItemData>();
        }
        public List<InventoryItemData> ListData = new();
        #endregion
        #region methods
        public void CopyData(InventorySaveData src)
        {
            ListData.Clear();
            if (src == null)
                return;
            // Each item is copied field by field into a new object, so the two inventories share
            // no item instances.
            for (int c = src.ListData.Count, i = 0; i < c; ++i)
            {
                var item = new InventoryItemData();
                item.CopyData(src.ListData[i]);
                ListData.Add(item);
            }
        }
        public bool ContainItem(string instID)
        {
            // Matches by InstID only. A missing item gives null, and the null comparison is false.
            return ListData.Find(e => e.InstID == instID)?.Count > 0;
        }
        /// <summary>
        /// A record is identified by PrefabID, InstID and ExtraInfo together. A negative count
        /// removes quantity, and a record whose total drops to 0 or below is deleted. For example,
        /// with 3 stored, AddItem(..., -5) gives -2 and the record is removed.
        /// </summary>
        public void AddItem(string prefabID, string instID, string extraInfo, int count)
        {
            var _slot = ListData.Find(e => e.PrefabID == prefabID && e.InstID == instID && e.ExtraInfo == extraInfo);
            // A negative count for an item that does not exist changes nothing.
            if (_slot == null && count < 0)
                return;
            if (_slot == null)
            {
                _slot = new InventoryItemData();
                _slot.PrefabID = prefabID;
                _slot.InstID = instID;
                _slot.ExtraInfo = extraInfo;
                _slot.Count = 0;
                ListData.Add(_slot);
            }
            _slot.Count += count;
            // A new item added with a count of 0 is created and then removed here at once.
            if (_slot.Count <= 0)
                ListData.Remove(_slot);
        }
        #endregion
    }
}
