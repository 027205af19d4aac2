/*
 * Describes a troop type as an asset: prefabs, scale factors, kill rewards, unit count, equipment
 * and abilities. Runtime copies come from Clone, which copies every field but gives the copy its
 * own equipment and ability lists. Init sorts abilities once per instance, and TryDestroy destroys
 * only instances flagged NeedDestroy. The calculated scaler properties prefer attached
 * HeroSaveData over the asset's own values.
 */
using System.Collections.Generic;
using UnityEngine;
using LORVIRA.Equipment;

namespace Mivador.Unit
{
    [CreateAssetMenu(fileName = "TroopNewTroop", menuName = "LORVIRA/部队_Troop/部队配置_TroopData", order = 10)]
    public class TroopData : ScriptableObject
    {
        /// <summary>
        /// TryDestroy acts only when this is true; Clone resets it to false on the copy.
        /// </summary>
        [System.NonSerialized]
        public bool NeedDestroy = false;

        [System.NonSerialized]
        public TroopSaveData SaveData;

        [HideInInspector]
        public TroopSpawnDataItem SpawnDataItem;

        [HeaderAttribute("小尺寸头像,可为空")]
        [System.Obsolete]
        public GameObject PrefabAvatar;
        [HeaderAttribute("半身像,可为空")]
        [System.Obsolete]
        public GameObject PrefabPortrait;
        public Mivador.UI.PortraitData CustomizedPortrait = new Mivador.UI.PortraitData();
        [SerializeField]
        [HeaderAttribute("部队类型")]
        public HeroKeys.HeroType TroopUnitType;
        public string TroopUnitKey
        {
            get
            {
                return HeroKeys.GetKeyByType(TroopUnitType);
            }
        }

        [HeaderAttribute("部队预制体")]
        public GameObject PrefabTroop;
        [HideInInspector]
        public string TroopName;
        [HeaderAttribute("击杀英雄经验")]
        public int HeroKillExp;
        [HeaderAttribute("击杀英雄经验增长系数")]
        public float HeroKillExpIncrease = 0f;
        [HeaderAttribute("击杀英雄金币")]
        public int HeroKillCoin;
        [HeaderAttribute("击杀英雄金币增长系数")]
        public float HeroKillCoinIncrease = 0f;
        [HideInInspector]
        public TroopUpgradeData TroopUpgradeData;


        [HeaderAttribute("英雄预制体，可为空")]
        public GameObject PrefabHero;

        [HeaderAttribute("英雄模型缩放倍率")]
        public Vector3 HeroScaler = Vector3.one;

        [HeaderAttribute("旗手预制体,可为空")]
        public GameObject PrefabFlagMan;

        [HeaderAttribute("旗手模型缩放倍率")]
        public Vector3 FlagManScaler = Vector3.one;

        [HeaderAttribute("击杀士兵经验")]
        public int UnitKillExp;
        [HeaderAttribute("击杀单位经验增长系数")]
        public float UnitKillExpIncrease = 1.0f;
        [HeaderAttribute("击杀士兵金币")]
        public int UnitKillCoin;
        [HeaderAttribute("击杀士兵金币增长系数")]
        public float UnitKillCoinIncrease = 1.0f;
        [HeaderAttribute("士兵预制体")]
        public GameObject PrefabTroopUnit;
        [HeaderAttribute("士兵模型缩放倍率")]
        public Vector3 UnitScaler = Vector3.one;
        [HeaderAttribute("是否根据单位缩放倍率更新单位间距")]
        public bool AutoUpdateUnitGap = true;
        [HeaderAttribute("单位数量")]
        public int InitUnitCount;


        /// <summary>
        /// Returns TheHeroSaveData's scaler when save data is attached, otherwise the asset's
        /// HeroScaler.
        /// </summary>
        public Vector3 CalculatedHeroScaler
        {//如果有保存英雄资料 优先使用
            get
            {
                if(TheHeroSaveData != null)
                {
                    return TheHeroSaveData.HeroScaler;
                }
                else
                {
                    return HeroScaler;
                }
            }
        }
        public Vector3 CalculatedUnitScaler
        {
            get
            {
                if(TheHeroSaveData != null)
                {
                    return TheHeroSaveData.UnitScaler;
                }
                else
                {
                    return UnitScaler;
                }
            }
        }

        /// <summary>
        /// Not serialized, so it only exists at runtime on the instance it was assigned to.
        /// </summary>
        [System.NonSerialized]
        public HeroSaveData TheHeroSaveData;

        [HeaderAttribute("部队装备")]
        public List<LORVIRA.Equipment.EquipmentHeroSlotData> ListEquipments = new List<LORVIRA.Equipment.EquipmentHeroSlotData>();

        [HeaderAttribute("部队技能列表")]
        public List<TroopAbilityData> ListAbility = new List<TroopAbilityData>();

        [System.Serializable]
        public class TroopAbilityData
        {
            public GameObject Prefab;
            public int Level;
            public bool ShareCount = false;
            public int Count = -1;
            public TroopAbilityData() { }
            public TroopAbilityData(GameObject prefab, int level)
            {
                Prefab = prefab;
                Level = level;
            }
        }

        /// <summary>
        /// Keeps TryDestroy from calling Destroy twice on the same instance.
        /// </summary>
        bool _destroyed = false;

        // 能力 和 英雄装备 是否进行过一次初始化
        [System.NonSerialized]
        protected bool _init = false;

        /// <summary>
        /// Runs only once per instance because of _init, which MemberwiseClone also copies. A clone
        /// made after Init is therefore already initialized and is not re-sorted.
        /// </summary>
        public void Init()
        {
            if(_init == true)
            {
                return;
            }
            _init = true;
            CustomizedPortrait.GeneratePortrait();
            // Sorts ascending by the integer AbilityType. Every Prefab must be non-null and carry
            // an ITroopAbility component for the comparison to work. List.Sort is unstable, so
            // abilities of equal type may change order.
            ListAbility.Sort((TroopAbilityData a, TroopAbilityData b) =>
            {
                int aType = (int)a.Prefab.GetComponent<ITroopAbility>().AbilityType;
                int bType = (int)b.Prefab.GetComponent<ITroopAbility>().AbilityType;
                if(aType == bType)
                {
                    return 0;
                }
                if(aType >= bType)
                {
                    return 1;
                }
                return -1;
            });
        }


        /// <summary>
        /// Copies every field, including SaveData, _init and the CustomizedPortrait reference;
        /// TroopDataMgr replaces the portrait with its own clone. The lists are new, but their
        /// elements are shared, so changing a TroopAbilityData also changes the source.
        /// </summary>
        public TroopData Clone()
        {
            TroopData data = this.MemberwiseClone() as TroopData;
            data.NeedDestroy = false;
            data.ListEquipments = new List<LORVIRA.Equipment.EquipmentHeroSlotData>();
            data.ListEquipments.AddRange(ListEquipments);
            data.ListAbility = new List<TroopAbilityData>();
            data.ListAbility.AddRange(ListAbility);

            return data;
        }


        public void TryDestroy()
        {
            // Unity's overloaded equality makes this true for an already destroyed object.
            if (this == null)
                return;
            if (!NeedDestroy)
                return;
            if (_destroyed)
                return;
            _destroyed = true;
            Destroy(this);
        }

        /// <summary>
        /// 问题是 正常部队的数据存在 Mgr 里面
        /// auto建的数据 存在 TroopDataSimulation 里
        /// 所以需要 通过 SpawnDataItem  里面的index 来找到 正确的 troop data
        /// </summary>
        public void UpdateData()
        {
            // Hands this instance to the spawn item to write back; does nothing when no item is
            // set.
            if (null != SpawnDataItem)
            {
                SpawnDataItem.UpdateTroopData(this);
            }
        }

        /// <summary>
        /// Ability names that AbilityMgr does not know are ignored. The new entry is appended
        /// without re-sorting, so the order set by Init is not kept.
        /// </summary>
        public void AddAbility(AbilitySaveData asd)
        {
            TroopAbilityBase tab = CurrentBaseT<AbilityMgr>.current.AbilityByName(asd.AbilityName);
            if (tab == null)
            {
                return;
            }
            TroopAbilityData tad = new TroopAbilityData(tab.gameObject, asd.Level);
            tad.Count = asd.RemainCount;
            tad.ShareCount = asd.ShareCount;

            ListAbility.Add(tad);
        }
    }
}
