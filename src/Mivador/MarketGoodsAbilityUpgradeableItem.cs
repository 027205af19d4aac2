/*
 * Market good that teaches a troop an ability or raises its level, priced per level from
 * ListLevelPrices. CheckValid reads the troop's current ability level and sets ItemMaxCount and
 * curLevel. GetTitle and GetDescription then push the next level into AbilityConfig, so the shown
 * text describes what the purchase would give. GetItem looks up the runtime ability by the
 * config's asset name and learns it locally, and also on other clients in multiplayer, then plays
 * the upgrade effect and sound.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mivador.UI;
using Mivador.Unit;

namespace Mivador
{
    [CreateAssetMenu(fileName = "New Upgradeable Ability", menuName = "Market/可升级/可升级技能")]
    public class MarketGoodsAbilityUpgradeableItem : MarketGoodsItemBase
    {

        public TroopAbilityBase AbilityConfig;
        /// <summary>
        /// Price for each owned level; the list's length also caps how many levels there are.
        /// </summary>
        public List<int> ListLevelPrices;
        /// <summary>
        /// Last level seen by CheckValid, kept only in memory. InitNextLevel reads it, so the text
        /// reflects the most recent check.
        /// </summary>
        [System.NonSerialized]
        int curLevel;
        public override int OwnCount
        {
            get
            {
                // Finds the runtime ability by the config asset's name and reads its level on the
                // currently selected troop; returns 0 when the troop does not own it.
                var name = AbilityConfig.name;
                var ab = Mivador.CurrentBaseT<Mivador.Unit.AbilityMgr>.current.AbilityByName(name);
                var existAbility = Singleton<Mivador.Unit.TroopMgr>.shared.TroopSelected.GetAbility(ab.AbilityID);
                if (existAbility != null)
                {
                    return existAbility.AbilityLevel;
                }
                return 0;
            }
        }
        public override string GetTitle()
        {
            if (AbilityConfig != null)
            {
                InitNextLevel();
                return AbilityConfig.Title;
            }
            return base.GetTitle();
        }
        public override string GetDescription()
        {
            if (AbilityConfig != null)
            {
                InitNextLevel();
                return AbilityConfig.Description;
            }
            return base.GetDescription();
        }
        void InitNextLevel()
        {
            // Example: curLevel 2 and ItemMaxCount 3 give level 3, and curLevel 3 also gives 3.
            // The shared config is re-initialised only when the level actually changes.
            var nextLevel = Mathf.Min(curLevel + 1, ItemMaxCount);
            if (AbilityConfig.AbilityLevel != nextLevel)
            {
                AbilityConfig.AbilityLevel = nextLevel;
                AbilityConfig.Init();
            }
        }
        public override Sprite GetIcon()
        {
            if (AbilityConfig != null)
            {
                return AbilityConfig.UIIcon;
            }
            return base.GetIcon();
        }
        public override EnumGoodsValidStatus CheckValid(Troop t)
        {
            var targetKey = t.TroopUnitKey;
            // Eligibility is checked after the limits are set, so ItemMaxCount and curLevel update
            // even for goods that end up as OTHER.
            var hasAbility = Singleton<HeroAbilityMgr>.shared.HeroHasAbility(targetKey, AbilityConfig.AbilityType);
            bool ownCapacity = true;
            var existAbility = t.ListAbility.Find(i => { return i.AbilityID == AbilityConfig.AbilityID; });
            //现有技能数量达到技能卡上限，不可再强化
            if (existAbility != null)
            {
                // The cap is the smaller of the price count and the ability's own MaxLevel; for
                // example, 4 prices and MaxLevel 3 give 3.
                this.ItemMaxCount = Mathf.Min(ListLevelPrices.Count, existAbility.MaxLevel);
                curLevel = Mathf.Clamp(existAbility.AbilityLevel, 0, ItemMaxCount);
                // Full once the owned level reaches the level cap.
                ownCapacity = ItemMaxCount > existAbility.AbilityLevel;
            }
            else
            {
                // Not owned yet, so curLevel keeps its previous value.
                this.ItemMaxCount = ListLevelPrices.Count;
            }
            if (!hasAbility)
            {
                return EnumGoodsValidStatus.OTHER;
            }
            if (!ownCapacity)
            {
                return EnumGoodsValidStatus.CAPACITY_FULL;
            }
            return EnumGoodsValidStatus.VALID;
        }

        public override void GetItem(Troop t)
        {
            if (AbilityConfig == null)
            {
                return;
            }
            if (t == null)
            {
                return;
            }
            var name = AbilityConfig.name;
            var ab = Mivador.CurrentBaseT<Mivador.Unit.AbilityMgr>.current.AbilityByName(name);
            if (ab == null)
            {
                return;
            }
            // The same numeric arguments are passed to the multiplayer call below.
            BoltTroopLearnAbility.Static_BoltTroopLearnAbility(t, ab.gameObject, 1, 1, 0, 0);
            if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers)
            {
                t.PunTroopOthersLearnAbility(ab.gameObject, 1, 1, 0, 0);
            }
            //技能升级提升，切换特效，音效播放
            Singleton<LORVIRA.TroopEffectMgr>.shared.Create("TroopUpgrade", t);
            UpdateCurrentLevel(t);
            if (t.CaptainUnit)
            {
                t.CaptainUnit.UnitSound.CriPlaySound("UI_FX", "UI_FX_Combat_Levelup_3D");
            }
        }
        public override int GetPrice(Troop t)
        {
            var level = 0;
            var existAbility = t.ListAbility.Find(i => { return i.AbilityID == AbilityConfig.AbilityID; });
            if (existAbility != null)
            {
                level = existAbility.AbilityLevel;
            }
            // The index is the owned level, clamped to the last price. With prices 100, 200 and
            // 300: not owned costs 100, level 1 costs 200 and level 5 costs 300.
            level = Mathf.Min(ListLevelPrices.Count - 1, level);
            return ListLevelPrices[level];
        }

        public override object GetCustomProperty(string key)
        {
            // Other keys fall through to the base class.
            if (key == "ABILITY_NAME")
            {
                if (AbilityConfig != null)
                {
                    return AbilityConfig.name;
                }
                return "";
            }
            return base.GetCustomProperty(key);
        }
    }
}
