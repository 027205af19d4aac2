/*
 * Holds one troop placement from a map editor and turns it into runtime spawn data. Unit and hero
 * types and prefabs are resolved lazily, in a fixed priority order: a hero save record first, then
 * initialized custom unit data, then stored prefab keys looked up in the shared troop data and
 * prefab registries. Snapshot sprites are cached behind dirty flags and rebuilt only on the next
 * read after the flags are set. GetSpawnData combines the resolved unit and hero data with the
 * ability list and per-ability overrides into a TroopSpawnDataItem.
 */
using Mivador.Unit;
using Mivador.UI;
using LORVIRA.Equipment;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    [Serializable]
    public class WFCTroopSpawnConfig
    {
        /// <summary>
        /// Its UnitKey takes priority over _TroopUnitPrefabID in UnitType, but only once its _Init
        /// flag is set.
        /// </summary>
        public CustomUnitData OverrideUnitData = new CustomUnitData();
        public CustomUnitData OverrideHeroData = new CustomUnitData();
        /// <summary>
        /// Runtime only; when set, it outranks both CustomUnitData overrides in UnitType, HeroType
        /// and HeroData.
        /// </summary>
        [NonSerialized]
        public HeroSaveData OverrideHeroSaveData;
        [NonSerialized]
        public string TempHeroChess;

        /// <summary>
        /// Runtime link to the editor marker; Duplicate copies it by reference, so both configs
        /// point to the same marker.
        /// </summary>
        [NonSerialized]
        public MapEditTroopSpawnMarkController _SpawnMark;

        public string TroopDefineName;
        public string DefineID;

        public string _TroopUnitPrefabID;
        public GameObject OverrideTroopUnitPrefab;
        public bool HasHeroUnit;
        public string _HeroUnitPrefabID;
        public GameObject OverrideHeroUnitPrefab;
        public string _TroopAIID;
        /// <summary>
        /// The positional constructor sets this to 1; the hero-record constructor copies the
        /// record's UnitCount.
        /// </summary>
        public int TroopCount = 1;

        /// <summary>
        /// Portrait delegates installed by UpdateProtraitGroupIDFunc read this field on every call,
        /// so a later change shows up without reinstalling them.
        /// </summary>
        public int GroupID = 0;
        public int Rotation = 0;

        /// <summary>
        /// Starts true so the first read of SprTroopSnapshot builds the sprite.
        /// </summary>
        [NonSerialized]
        public bool UpdateSnapshot = true;
        [NonSerialized]
        public bool UpdateHeroSnapshot = true;

        Sprite _SprSnapshot;
        Sprite _SprHeroSnapshot;

        /// <summary>
        /// Marks both cached sprites stale; the next read of each property regenerates it.
        /// </summary>
        public void SetUpdateSnapshot()
        {
            UpdateSnapshot = true;
            UpdateHeroSnapshot = true;
        }

        public Sprite SprTroopSnapshot
        {
            get
            {
                // The flag is cleared even when no snapshot generator exists, so a sprite built
                // from a missing texture stays cached until SetUpdateSnapshot is called.
                if(UpdateSnapshot)
                {
                    // Requests the snapshot without ground.
                    _SprSnapshot = MivadorTextureUtility.SpriteFromTexture2D(GetSnapshot(false));
                    UpdateSnapshot = false;
                }
                return _SprSnapshot;
            }
        }
        public Sprite SprHeroSnapshot
        {
            get
            {
                if (UpdateHeroSnapshot)
                {
                    _SprHeroSnapshot = MivadorTextureUtility.SpriteFromTexture2D(GetHeroSnapshot(false));
                    UpdateHeroSnapshot = false;
                }
                return _SprHeroSnapshot;
            }
        }

        public MapEditTroopAISaveData AIData;

        public Vector3Int GridPosition;
        public float SpawnHeight;

        /// <summary>
        /// World position is the grid cell's point passed through x0z, plus SpawnHeight along
        /// Vector3.up.
        /// </summary>
        public Vector3 SpawnPos
        {
            get
            {
                return (GameUtility.GridIndex2PositionV3(GridPosition).x0z() + Vector3.up * SpawnHeight);
            }
        }

        /// <summary>
        /// An explicit override prefab wins; otherwise the prefab comes from the troop data entry
        /// named by UnitType.
        /// </summary>
        public GameObject PrefabTroopUnit
        {
            get
            {
                if (OverrideTroopUnitPrefab != null)
                    return OverrideTroopUnitPrefab;
                if (WFCPrefabListCenter.current == null)
                    return null;
                return TroopDataMgr.current.TroopDataByName(UnitType).PrefabTroopUnit;
            }
            // Stores the troop data name of the given prefab rather than the prefab itself.
            set
            {
                if (TroopDataMgr.current == null)
                    return;
                _TroopUnitPrefabID = TroopDataMgr.current.NameByTroopUnit(value);
            }
        }

        /// <summary>
        /// Priority order: hero record type, then initialized unit data key, then the stored prefab
        /// key. For example, a config with no hero record, uninitialized unit data and
        /// _TroopUnitPrefabID "A" returns "A".
        /// </summary>
        public string UnitType
        {
            get
            {
                if (OverrideHeroSaveData != null)
                {
                    return OverrideHeroSaveData.UnitType;
                }
                if (OverrideUnitData != null && OverrideUnitData._Init)
                {
                    return OverrideUnitData.UnitKey;
                }
                return _TroopUnitPrefabID;
            }
        }

        /// <summary>
        /// The hero-specific sources are consulted only when HasHeroUnit is true; otherwise, or
        /// when all of them are empty, this falls back to UnitType.
        /// </summary>
        public string HeroType
        {
            get
            {
                if(HasHeroUnit)
                {
                    if (OverrideHeroSaveData != null)
                    {
                        return OverrideHeroSaveData.UnitType;
                    }
                    if (OverrideHeroData != null && OverrideHeroData._Init)
                    {
                        return OverrideHeroData.UnitKey;
                    }
                    if (!string.IsNullOrEmpty(_HeroUnitPrefabID))
                    {
                        return _HeroUnitPrefabID;
                    }
                }
                return UnitType;
            }
        }

        /// <summary>
        /// Returns null without a hero unit or without the prefab registry, unless an override
        /// prefab is set. Initialized hero data selects the troop prefab of HeroType; if that
        /// yields nothing, the PrefabHero of the UnitType entry is used.
        /// </summary>
        public GameObject PrefabHeroUnit
        {
            get
            {
                if (OverrideHeroUnitPrefab != null)
                    return OverrideHeroUnitPrefab;
                if (WFCPrefabListCenter.current == null)
                    return null;
                if (!HasHeroUnit)
                    return null;
                GameObject res = null;
                if (OverrideHeroData != null && OverrideHeroData._Init)
                {
                    res = TroopDataMgr.current.TroopDataByName(HeroType)?.PrefabTroopUnit;
                }
                if(res == null)
                {
                    return TroopDataMgr.current.TroopDataByName(UnitType).PrefabHero;
                }
                return res;
            }
            // Stores the prefab's key from the "TroopUnits" registry list.
            set
            {
                if (WFCPrefabListCenter.current == null)
                    return;
                _HeroUnitPrefabID = WFCPrefabListCenter.current["TroopUnits"].GetPrefabKey(value);
            }
        }

        /// <summary>
        /// The AI prefab is looked up by _TroopAIID in the "TroopAI" registry list.
        /// </summary>
        public GameObject PrefabTroopAI
        {
            get
            {
                if (WFCPrefabListCenter.current == null)
                    return null;
                return WFCPrefabListCenter.current["TroopAI"][_TroopAIID];
            }
            set
            {
                if (WFCPrefabListCenter.current == null)
                    return;
                _TroopAIID = WFCPrefabListCenter.current["TroopAI"].GetPrefabKey(value);
            }
        }



        /// <summary>
        /// Priority order: hero record, initialized hero data, initialized unit data; null when
        /// none applies.
        /// </summary>
        public IUnitProperty HeroData
        {
            get
            {
                if (OverrideHeroSaveData != null)
                {
                    return OverrideHeroSaveData;
                }
                if (OverrideHeroData != null && OverrideHeroData._Init)
                {
                    return OverrideHeroData;
                }
                if (OverrideUnitData != null && OverrideUnitData._Init)
                {
                    return OverrideUnitData;
                }
                return null;
            }
        }

        /// <summary>
        /// Only initialized unit data counts; a fresh CustomUnitData whose _Init is unset gives
        /// null.
        /// </summary>
        public IUnitProperty UnitData
        {
            get
            {
                if (OverrideUnitData != null && OverrideUnitData._Init)
                {
                    return OverrideUnitData;
                }
                return null;
            }
        }


        /// <summary>
        /// Ability names; GetSpawnData turns each into an AbilitySaveData entry.
        /// </summary>
        public List<string> ListTroopAbilities = new List<string>();
        /// <summary>
        /// Per-ability overrides matched to ListTroopAbilities by Key; they supply the remaining
        /// count and level.
        /// </summary>
        public List<TroopAbilityBase.CustomAbilityProperty> ListTroopAbilityProperties = new List<TroopAbilityBase.CustomAbilityProperty>();
        public List<EquipmentHeroSlotSaveData> ListTroopEquipments = new List<EquipmentHeroSlotSaveData>();


        /// <summary>
        /// Not serialized and without an initializer, so it can be null; AddCustomProperty creates
        /// it when needed.
        /// </summary>
        [NonSerialized]
        public List<CustomProperty> ListCustomProperties;

        /// <summary>
        /// Builds a copy at the same grid position and height.
        /// </summary>
        public WFCTroopSpawnConfig Duplicate()
        {
            var result = new WFCTroopSpawnConfig(GridPosition, SpawnHeight);
            result._SpawnMark = _SpawnMark;
            result.TroopDefineName = TroopDefineName;
            result.DefineID = DefineID;
            // Both CustomUnitData overrides and the hero record are shared by reference, so edits
            // to them show in both configs.
            result.OverrideHeroData = OverrideHeroData;
            result.OverrideHeroUnitPrefab = OverrideHeroUnitPrefab;
            result.HasHeroUnit = HasHeroUnit;
            result.OverrideUnitData = OverrideUnitData;
            result.OverrideTroopUnitPrefab = OverrideTroopUnitPrefab;
            result._TroopAIID = _TroopAIID;
            result._HeroUnitPrefabID = _HeroUnitPrefabID;
            result._TroopUnitPrefabID = _TroopUnitPrefabID;
            result.TroopCount = TroopCount;
            result.GroupID = GroupID;
            result.Rotation = Rotation;
            // AI data gets its own copy through its Duplicate method and stays null when the
            // source has none.
            if(AIData != null)
            {
                result.AIData = AIData.Duplicate();
            }
            // New lists are created, but the elements of the ability property and equipment lists
            // are the same objects as in the source.
            result.ListTroopAbilities = new List<string>(ListTroopAbilities);
            result.ListTroopAbilityProperties = new List<TroopAbilityBase.CustomAbilityProperty>(ListTroopAbilityProperties);
            result.ListTroopEquipments = new List<EquipmentHeroSlotSaveData>(ListTroopEquipments);
            // Custom properties are copied entry by entry, so changing a value in the copy leaves
            // the source untouched; a null source list becomes an empty one.
            result.ListCustomProperties = new List<CustomProperty>();
            if (ListCustomProperties != null)
            {
                foreach (var i in ListCustomProperties)
                {
                    result.ListCustomProperties.Add(new CustomProperty(i.Key, i.Value));
                }
            }
            result.OverrideHeroSaveData = OverrideHeroSaveData;
            result.TempHeroChess = TempHeroChess;
            return result;
        }

        /// <summary>
        /// Needs TroopDataMgr.current with at least one entry, because the first entry becomes the
        /// default troop type.
        /// </summary>
        public WFCTroopSpawnConfig(Vector3Int pos, float height)
        {
            SpawnHeight = height;
            GridPosition = pos;
            OverrideHeroData = new CustomUnitData();
            OverrideUnitData = new CustomUnitData();
            TroopCount = 1;
            GroupID = 0;
            // Picks the first registered AI when the registry exists; otherwise the AI key stays
            // null.
            _TroopAIID = WFCPrefabListCenter.current?["TroopAI"].ListPrefabs[0].Key;
            _TroopUnitPrefabID = TroopDataMgr.current.ListData[0].Key;
            // The hero type defaults to the troop type.
            _HeroUnitPrefabID = _TroopUnitPrefabID;
            ListTroopAbilities = new List<string>();
            ListTroopAbilityProperties = new List<TroopAbilityBase.CustomAbilityProperty>();
            ListTroopEquipments = new List<EquipmentHeroSlotSaveData>();
            ListCustomProperties = new List<CustomProperty>();
            OverrideHeroSaveData = null;
        }

        /// <summary>
        /// heroData must not be null; the troop and hero types both come from its UnitType.
        /// </summary>
        public WFCTroopSpawnConfig(HeroSaveData heroData, string heroChess = null)
        {
            SpawnHeight = 0;
            GridPosition = Vector3Int.zero;
            OverrideHeroData = new CustomUnitData();
            OverrideUnitData = new CustomUnitData();
            OverrideHeroSaveData = heroData;
            TempHeroChess = heroChess;
            _HeroUnitPrefabID = "";
            // Assumes UnitCount holds a value; its Value is read directly.
            TroopCount = heroData.UnitCount.Value;
            GroupID = 0;
            _TroopAIID = null;
            _TroopUnitPrefabID = heroData.UnitType;
            _HeroUnitPrefabID = heroData.UnitType;
            // A record flagged NonHeroTroop produces a config without a hero unit.
            HasHeroUnit = !heroData.NonHeroTroop;
            ListTroopAbilities = new List<string>();
            ListTroopAbilityProperties = new List<TroopAbilityBase.CustomAbilityProperty>();
            ListTroopEquipments = new List<EquipmentHeroSlotSaveData>();
            ListCustomProperties = new List<CustomProperty>();
            UpdateProtraitGroupIDFunc();
        }

        /// <summary>
        /// The same object is used as both the unit override and the hero override.
        /// </summary>
        public WFCTroopSpawnConfig(CustomUnitData unitData, int groupID = 0)
        {
            SpawnHeight = 0;
            GridPosition = Vector3Int.zero;
            OverrideHeroData = unitData;
            OverrideUnitData = unitData;
            OverrideHeroSaveData = null;
            _HeroUnitPrefabID = "";
            TroopCount = 1;
            GroupID = groupID;
            _TroopAIID = null;
            _TroopUnitPrefabID = unitData.UnitKey;
            _HeroUnitPrefabID = unitData.UnitKey;
            // With HasHeroUnit false, HeroType resolves to UnitType and PrefabHeroUnit returns
            // null unless an override prefab is set.
            HasHeroUnit = false;
            ListTroopAbilities = new List<string>();
            ListTroopAbilityProperties = new List<TroopAbilityBase.CustomAbilityProperty>();
            ListTroopEquipments = new List<EquipmentHeroSlotSaveData>();
            ListCustomProperties = new List<CustomProperty>();
            UpdateProtraitGroupIDFunc();
        }

        /// <summary>
        /// Installs a delegate on each initialized override's portrait that returns this config's
        /// current GroupID. When unit and hero overrides are the same object, the second assignment
        /// simply replaces the first. The flag can only turn group color on, never off.
        /// </summary>
        public void UpdateProtraitGroupIDFunc(bool setPortraitGroupColor = false)
        {
            if (OverrideUnitData != null && OverrideUnitData._Init)
            {
                OverrideUnitData.CustomizedPortrait.GetGroupID = (() =>
                {
                    return GroupID;
                });
                if (setPortraitGroupColor)
                {
                    OverrideUnitData.CustomizedPortrait.UseGroupColor = true;
                }
            }
            if (OverrideHeroData != null && OverrideHeroData._Init)
            {
                OverrideHeroData.CustomizedPortrait.GetGroupID = (() =>
                {
                    return GroupID;
                });
                if (setPortraitGroupColor)
                {
                    OverrideHeroData.CustomizedPortrait.UseGroupColor = true;
                }
            }
        }
        /// <summary>
        /// Removes the GroupID delegates from the initialized portraits; the flag still only
        /// switches group color on.
        /// </summary>
        public void ResetProtraitGroupIDFunc(bool setPortraitGroupColor = false)
        {
            if (OverrideUnitData != null && OverrideUnitData._Init)
            {
                OverrideUnitData.CustomizedPortrait.GetGroupID = null;
                if (setPortraitGroupColor)
                {
                    OverrideUnitData.CustomizedPortrait.UseGroupColor = true;
                }
            }
            if (OverrideHeroData != null && OverrideHeroData._Init)
            {
                OverrideHeroData.CustomizedPortrait.GetGroupID = null;
                if (setPortraitGroupColor)
                {
                    OverrideHeroData.CustomizedPortrait.UseGroupColor = true;
                }
            }
        }


        /// <summary>
        /// The unit data item is always attached; the hero data item is attached only when
        /// GetHeroData returns data.
        /// </summary>
        public TroopSpawnDataItem GetSpawnData()
        {

            TroopSpawnDataItem result = new TroopSpawnDataItem();
            
            // Both items are created as ScriptableObject instances with _Cache set.
            var unitDataItem = ScriptableObject.CreateInstance<CustomUnitDataItem>();
            unitDataItem._Cache = true;
            unitDataItem.UnitDataItem = CustomUnitData.GetUnitData(this);
            var heroDataItem = ScriptableObject.CreateInstance<CustomUnitDataItem>();
            heroDataItem._Cache = true;
            heroDataItem.UnitDataItem = CustomUnitData.GetHeroData(this);

            if (heroDataItem.UnitDataItem != null)
                result.HeroData = heroDataItem;
            result.UnitData = unitDataItem;

            // Each listed ability becomes one entry; a name listed twice becomes two entries.
            if (ListTroopAbilities != null)
                foreach (var i in ListTroopAbilities)
                {
                    //Fetch Max Count
                    AbilitySaveData saveData = new AbilitySaveData();
                    saveData.AbilityID = i;
                    saveData.AbilityName = i;
                    // When the ability is known, Init runs before MaxCount is read, and MaxCount
                    // fills both RemainCount and Count.
                    var ability = AbilityMgr.current.AbilityByName(i);
                    if (ability != null)
                    {
                        ability.Init();
                        saveData.RemainCount = ability.MaxCount;
                        saveData.AbilityType = ability.AbilityType.ToString();
                        saveData.Count = ability.MaxCount;
                    }


                    // The first override with a matching Key replaces RemainCount and sets Level;
                    // Count keeps the maximum. For example, MaxCount 3 with an override of Count 1
                    // and Level 2 gives RemainCount 1, Count 3 and Level 2.
                    var customized = ListTroopAbilityProperties.Find((TroopAbilityBase.CustomAbilityProperty j) => j.Key == i);
                    if (customized != null)
                    {
                        saveData.RemainCount = customized.Count;
                        saveData.Level = customized.Level;
                    }
                    else
                    {
                        // Without an override, Level is 1 and RemainCount stays at the maximum, or
                        // at its default when the ability is unknown.
                        saveData.Level = 1;
                    }
                    result._ListAbilities.Add(saveData);
                }
            //List to Dictionary
            AbilitySaveData.LoadFromSaveData(ref result.ListAbilities, result._ListAbilities);
            return result;
        }

        /// <summary>
        /// Returns null when no snapshot generator is active.
        /// </summary>
        public Texture2D GetSnapshot(bool hasGround = true)
        {
            if (UI_MapEditTroopSnapshotGenerate.current != null)
            {
                return UI_MapEditTroopSnapshotGenerate.current.GenerateSnapshot(this, hasGround);
            }
            return null;
        }

        /// <summary>
        /// Returns null when no snapshot generator is active.
        /// </summary>
        public Texture2D GetHeroSnapshot(bool hasGround = true)
        {
            if (UI_MapEditTroopSnapshotGenerate.current != null)
            {
                return UI_MapEditTroopSnapshotGenerate.current.GenerateHeroSnapshot(this, hasGround);
            }
            return null;
        }

        /// <summary>
        /// Updates the first entry with the same key, or else appends a new one.
        /// </summary>
        public void AddCustomProperty(string key, string val)
        {
            if (ListCustomProperties == null)
            {
                ListCustomProperties = new List<CustomProperty>();
            }
            // Key comparison uses string equality, so it is case-sensitive.
            var prop = ListCustomProperties.Find(i => i.Key == key);
            if (prop != null)
            {
                prop.Value = val;
                return;
            }
            ListCustomProperties.Add(new CustomProperty(key, val));
        }

        /// <summary>
        /// Returns null both when the key is absent and when its stored value is null, so the two
        /// cases cannot be told apart.
        /// </summary>
        public string GetCustomProperty(string key)
        {
            if (ListCustomProperties != null)
            {
                var prop = ListCustomProperties.Find(i => i.Key == key);
                if (prop != null)
                {
                    return prop.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Key and value pair; Duplicate rebuilds these through the constructor, so copies do not
        /// share entries.
        /// </summary>
        [Serializable]
        public class CustomProperty
        {
            public string Key;
            public string Value;
            public CustomProperty(string key, string val)
            {
                Key = key;
                Value = val;
            }
        }
    }
}
