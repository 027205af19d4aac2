/*
 * Registry of troop ability prototypes. Awake merges abilities from the current HeroTraitCurrent
 * data into ListAllAbilities, numbers them by list position as network IDs, indexes them by
 * GameObject name, AbilityID and network ID, and sorts them into lists by AbilityType. It also
 * instantiates the unit-specific loader prefab under itself. The lookup methods read only those
 * dictionaries, so they return nothing before Awake has run. TroopAddNewAbilityIfNotExist uses the
 * name lookup to give a troop its own initialized copy of a prototype.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class AbilityMgr : CurrentBaseT<AbilityMgr>
    {
        // 新科技树系统的英雄专属技能加载器。目前必须是单例（挂到某个GameObject上作为Prefab）
        public GameObject PrefabUnitSpecificAbility;
        [System.NonSerialized, HideInInspector]
        public HeroAbilityDataLoader UnitSpecificAbility;

        [Header("主动技能发动时的默认视觉特效")]
        public GameObject PrefabActiveSkillStartStageVisualEffect;
        #region TroopAbility

        /// <returns>该技能的真正引用。可能是新增加的。如果没有则返回Null</returns>
        public static IBoltTriggerAbility TroopAddNewAbilityIfNotExist(Troop troop, string abilityName)
        {
            // The troop must have a non-null first unit; otherwise nothing is added.
            if (null == troop || troop.Units.Count == 0 || null == troop.Units[0])
            {
                return null;
            }
            if (null == CurrentBaseT<AbilityMgr>.current)
            {
                return null;
            }

            // queryAbility is null when the name is not registered; nothing is added then.
            TroopAbilityBase queryAbility = CurrentBaseT<AbilityMgr>.current.AbilityByName(abilityName);
            if (null == queryAbility)
            {
                return null;
            }

            TroopAbilityBase realAbility = null;
            foreach (var ability in troop.ListAbility)
            {
                // An existing ability is reused only if it has the prototype's AbilityID and is
                // already initialized.
                if (ability.AbilityID == queryAbility.AbilityID && (ability as TroopAbilityBase).IsInitialized)
                {
                    realAbility = (ability as TroopAbilityBase);

                    break;
                }
            }

            if (null == realAbility)
            {
                // Copies the prototype's whole GameObject and takes the first TroopAbilityBase in
                // it, inactive children included.
                realAbility = GameObject.Instantiate(queryAbility.gameObject)
                    .GetComponentInChildren<TroopAbilityBase>(true);
                
                if (null != realAbility)
                {
                    // An exception from setting the owner is swallowed; the copy is still added to
                    // the troop and initialized.
                    try
                    {
                        realAbility.TroopOwner = troop;
                    }
                    catch
                    {

                    }
                    troop.ListAbility.Add(realAbility);
                    realAbility.Init();
                }
            }
            // Returns null if the ability does not implement IBoltTriggerAbility, even when it was
            // just added to the troop.
            return realAbility as IBoltTriggerAbility;
        }

        /// <summary>
        /// Keyed by AbilityID, by GameObject name and by 1-based network ID respectively; all three
        /// are filled in Awake.
        /// </summary>
        private readonly Dictionary<string, TroopAbilityBase> _dictCacheAbilityID = new Dictionary<string, TroopAbilityBase>();
        private readonly Dictionary<string, TroopAbilityBase> _dictCache = new Dictionary<string, TroopAbilityBase>();

        private readonly Dictionary<int, TroopAbilityBase> _dictCacheNetworkID = new Dictionary<int, TroopAbilityBase>();
        public List<TroopAbilityBase> ListAllAbilities = new List<TroopAbilityBase>();
        /// <summary>
        /// Filled only in Awake, by AbilityType; BuffList and any unlisted types go into none of
        /// these lists.
        /// </summary>
        [System.NonSerialized, HideInInspector] public List<TroopAbilityBase> ListActiveAbilities = new List<TroopAbilityBase>();
        [System.NonSerialized, HideInInspector] public List<TroopAbilityBase> ListPassiveAbilities = new List<TroopAbilityBase>();
        [System.NonSerialized, HideInInspector] public List<TroopAbilityBase> ListConstrucAbilities = new List<TroopAbilityBase>();
        [System.NonSerialized, HideInInspector] public List<TroopAbilityBase> ListAdvancedCommandAbilities = new List<TroopAbilityBase>();

        /// <summary>
        /// 使用技能名称来确定技能唯一性
        /// </summary>
        public TroopAbilityBase AbilityByName(string abilityName)
        {
            if (string.IsNullOrEmpty(abilityName))
            {
                return null;
            }
            TroopAbilityBase retT = null;
            _dictCache.TryGetValue(abilityName, out retT);
            return retT;
        }

        public TroopAbilityBase AbilityByID(string abilityID)
        {
            if (string.IsNullOrEmpty(abilityID))
            {
                return null;
            }
            TroopAbilityBase retT = null;
            _dictCacheAbilityID.TryGetValue(abilityID, out retT);
            return retT;
        }

        /// <summary>
        /// Returns the prototype's position in ListAllAbilities, or -1 for an empty or unknown
        /// name.
        /// </summary>
        public int AbilitySortIndexByName(string abilityName)
        {
            int anIdx = -1;
            if (!string.IsNullOrEmpty(abilityName) && _dictCache.TryGetValue(abilityName, out var found))
            {
                anIdx = ListAllAbilities.IndexOf(found);
            }
            return anIdx;
        }

        public TroopAbilityBase AbilityByNetworkID(int networkID)
        {
            if (!_dictCacheNetworkID.TryGetValue(networkID, out var ret))
            {
                return null;
            }
            return ret;
        }

        /// <summary>
        /// Returns an empty string, not null, for an unknown network ID.
        /// </summary>
        public string AbilityIDByNetworkID(int networkID)
        {
            var t = AbilityByNetworkID(networkID);
            return null == t ?
                "" : t.AbilityID;
        }

        #endregion

        protected void Awake()
        {

            base.Awake();

            // 从当前的英雄特性数据加载所有技能
            {
                if (CurrentBaseT<HeroTraitCurrent>.current?.ListData != null)
                {
                    foreach (HeroTraitCurrent.HeroTraitCurrentDataConfig data in CurrentBaseT<HeroTraitCurrent>.current.ListData)
                    {
                        var abilities = data.ListData.Select(e => e.GetComponent<TroopAbilityBase>())?.ToList();
                        // Union keeps existing entries first and drops duplicates, so an ability
                        // shared by several trait configs appears once.
                        ListAllAbilities = ListAllAbilities.Union(abilities).ToList();
                    }
                }

            }

            // The counter is a byte and advances even for null entries, so IDs equal 1-based list
            // positions. With the default unchecked arithmetic, it wraps to 0 after 255 entries.
            byte networkID = 0;

            _dictCacheNetworkID.Clear();

            foreach (var element in ListAllAbilities)
            {
                networkID++;
                if (element == null)
                    continue;
                element.NetworkID = networkID;
                _dictCacheNetworkID[networkID] = element;

                // Entries are keyed by GameObject name, so a later entry with the same name
                // replaces an earlier one in the name lookup.
                _dictCache[element.gameObject.name] = element;
                if (!string.IsNullOrEmpty(element.AbilityID))
                {
                    _dictCacheAbilityID[element.AbilityID] = element;
                }


                switch (element.AbilityType)
                {
                    case TroopAbilityBase.TroopAbilityTypeEnum.BuffList:
                        {

                        }
                        break;
                    case TroopAbilityBase.TroopAbilityTypeEnum.ActiveAbility:
                        ListActiveAbilities.Add(element);
                        break;
                    case TroopAbilityBase.TroopAbilityTypeEnum.Constructing:
                        ListConstrucAbilities.Add(element);
                        break;
                    case TroopAbilityBase.TroopAbilityTypeEnum.PassiveAbility:
                        ListPassiveAbilities.Add(element);
                        break;
                    case TroopAbilityBase.TroopAbilityTypeEnum.AdvancedCommand:
                        ListAdvancedCommandAbilities.Add(element);
                        break;
                    default:
                        break;

                }
            }

            // The loader is parented under this manager, so its lifetime follows the manager's.
            if (PrefabUnitSpecificAbility != null)
            {
                var go = Instantiate(PrefabUnitSpecificAbility);
                go.transform.SetParent(transform);
                this.UnitSpecificAbility = go.GetComponent<HeroAbilityDataLoader>();
            }
        }
    }
}
