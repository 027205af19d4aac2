/*
 * Configurable market good that instantiates a prefab, under the buying troop when there is one,
 * and gates purchase with a list of checks. Title and description are localization keys in the
 * Data_Ability table.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mivador.UI;
using Mivador.Unit;
namespace Mivador
{
    [CreateAssetMenu(fileName = "New Custom Item", menuName = "Market/自定义商品")]
    public class MarketGoodsCustomItem : MarketGoodsItemBase
    {
        public GameObject Target;

        [Header("商品名")]
        public string Title;

        [Header("商品描述")]
        public string Description;

        /// <summary>
        /// Read through RequireTroopSelection. When true, InGameCoinMarket will not sell or count
        /// per-troop stock for this good without a troop.
        /// </summary>
        [Header("需要选中某个部队才能购买此商品")]
        [SerializeField]
        bool requireTroopSelection = true;


        [Header("商品图标")]
        public Sprite Icon;

        public override bool RequireTroopSelection { get { return this.requireTroopSelection; } }

        /// <summary>
        /// 商品名
        /// </summary>
        /// <returns></returns>
        public override string GetTitle()
        {
            return LocalizeUtil.GetLocalized("Data_Ability", LocalizeUtil.Suffix, "KeyText", Title);
        }
        /// <summary>
        /// 商品描述
        /// </summary>
        /// <returns></returns>
        public override string GetDescription()
        {
            return LocalizeUtil.GetLocalized("Data_Ability", LocalizeUtil.Suffix, "KeyText", Description);
        }
        #region 商品图标
        public override Sprite GetIcon()
        {
            return Icon;
        }
        #endregion
        public List<ItemValidCheck> ListValidCheck;
        /// <summary>
        /// 检查商品是否可购买
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public override EnumGoodsValidStatus CheckValid(Troop t)
        {
            // Each check's result must equal its IsValid flag, so a check with IsValid false
            // passes only when the check fails. Any mismatch gives OTHER, and an empty list gives
            // VALID.
            foreach (var item in ListValidCheck)
            {
                var ret = item.CheckValid(t);
                if (ret && (!item.IsValid))
                {
                    return EnumGoodsValidStatus.OTHER;
                }
                if (!ret && (item.IsValid))
                {
                    return EnumGoodsValidStatus.OTHER;
                }
            }

            return EnumGoodsValidStatus.VALID;
        }

        public override void GetItem(Troop t)
        {
            if (Target == null)
            {
                return;
            }
            // Without a troop, the copy is created at the scene root.
            Transform targetParent = null;
            if (t != null)
            {
                targetParent = t.transform;
            }
            GameObject o = GameObject.Instantiate(Target, targetParent);
            o.SetActive(true);
            // A troop action trigger on the copy is pointed at the buyer so it acts on that troop.
            var op = o.GetComponent<BoltFunctionTrigger_TroopAction>();
            if (op != null)
            {
                op.TargetTroop = t;
            }
            UpdateCurrentLevel(t);
        }
    }
}
