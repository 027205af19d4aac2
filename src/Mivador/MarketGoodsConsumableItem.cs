/*
 * Market good that gives a troop one charge of a consumable ability. CheckValid requires the
 * captain's hero to support the ability type and the owned charges to be below their maximum.
 * GetItem adds the ability with one charge on the first purchase and adds a charge on later ones,
 * then tells the UI through the message center.
 */
using UnityEngine;
using UnityEngine.UI;
using Mivador.UI;
using Mivador.Unit;

namespace Mivador
{
    [CreateAssetMenu(fileName = "New Consumbale", menuName = "Market/消耗品/消耗品技能")]
    public class MarketGoodsConsumableItem : MarketGoodsItemBase
    {
        public TroopAbilityBase AbilityConfig;
        bool m_init;
        /// <summary>
        /// 商品名
        /// </summary>
        /// <returns></returns>
        public override string GetTitle()
        {
            if (AbilityConfig != null)
            {
                // Title and description use localized text from the ability config, falling back
                // to the base class when no config is set.
                return AbilityConfig.LocalizedDataTitle();
            }
            return base.GetTitle();
        }
        /// <summary>
        /// 商品描述
        /// </summary>
        /// <returns></returns>
        public override string GetDescription()
        {
            if (AbilityConfig != null)
            {
                return AbilityConfig.LocalizedDataDescription();
            }
            return base.GetDescription();
        }
        #region 商品图标
        public override Sprite GetIcon()
        {
            if (AbilityConfig != null)
            {
                return AbilityConfig.UIIcon;
            }
            return base.GetIcon();
        }
        #endregion

        /// <summary>
        /// 检查商品是否可购买
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public override EnumGoodsValidStatus CheckValid(Troop t)
        {
            // A missing troop is reported as OTHER before the captain is looked up.
            if (t == null)
            {
                return EnumGoodsValidStatus.OTHER;
            }
            // The hero key comes from the captain unit, unlike the upgradeable ability good, which
            // reads it from the troop.
            var targetKey = t.CaptainUnit.TroopUnitKey;
            var hasAbility = Singleton<HeroAbilityMgr>.shared.HeroHasAbility(targetKey, AbilityConfig.AbilityType);
            bool ownCapacity = true;
            var existAbility = t.ListAbility.Find(i => { return i.AbilityID == AbilityConfig.AbilityID; });
            if (existAbility != null)
            {
                // Full once Count reaches MaxCount, for example 2 of 2 charges.
                ownCapacity = existAbility.MaxCount > existAbility.Count;
            }
            // Eligibility is tested before capacity, so a hero without the ability reports OTHER
            // even when full.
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
            // Ownership is checked by the runtime ability's ID, which is found through the config
            // asset's name.
            var existAbility = t.GetAbility(ab.AbilityID);
            if (existAbility == null)
            {
                //-1代表自由生成
                var abilityData = new TroopData.TroopAbilityData();
                abilityData.Prefab = ab.gameObject;
                abilityData.Level = 1;
                var newAbility = t.AddAbility(abilityData, -1);
                // A new ability starts with one charge and takes its cap from the runtime
                // ability's data.
                newAbility.MaxCount = ab.DataMaxCount;
                newAbility.Count = 1;
            }
            else
            {
                // Charges are added without a cap check here; CheckValid is what reports
                // CAPACITY_FULL.
                existAbility.Count += 1;
            }
            UpdateCurrentLevel(t);
            // Lets the UI refresh the troop's ability display.
            Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", t);
        }
        public override object GetCustomProperty(string key)
        {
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
