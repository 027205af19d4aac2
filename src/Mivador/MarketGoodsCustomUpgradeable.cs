/*
 * Upgradeable custom good whose levels are the ListLevelTargets entries, each with its own price
 * and prefab. The level from GetCurrentLevel selects which entry to grant and which price to
 * charge. ListValidCheck and Target from the base class are not used by its checks or grants.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mivador.UI;
using Mivador.Unit;
namespace Mivador
{
    [CreateAssetMenu(fileName = "New Upgradeable Custom", menuName = "Market/可升级/自定义可升级数据")]
    public class MarketGoodsCustomUpgradeable : MarketGoodsCustomItem
    {
        [System.Serializable]
        public class ItemLevelTarget
        {
            public int Price;
            public GameObject Target;
        }
        public override int OwnCount
        {
            get
            {
                // Reads the level for the currently selected troop, not for a troop passed in.
                var t = Singleton<TroopMgr>.shared.TroopSelected;
                var currentLevel = GetCurrentLevel(t);
                return currentLevel;
            }
        }
        public List<ItemLevelTarget> ListLevelTargets;


        public override EnumGoodsValidStatus CheckValid(Troop t)
        {
            var currentLevel = this.GetCurrentLevel(t);

            // Full once the level reaches the entry count, for example level 3 with 3 entries.
            if (!(currentLevel < ListLevelTargets.Count))
            {
                return EnumGoodsValidStatus.CAPACITY_FULL;
            }
            return EnumGoodsValidStatus.VALID;
        }

        public override void GetItem(Troop t)
        {
            if (t == null)
            {
                return;
            }

            var currentLevel = GetCurrentLevel(t);
            if (!(currentLevel < ListLevelTargets.Count))
            {
                return;
            }

            // Level 0 grants the first entry's prefab, level 1 the second.
            GameObject o = GameObject.Instantiate(ListLevelTargets[currentLevel].Target, t.transform);
            o.SetActive(true);
            var op = o.GetComponent<BoltFunctionTrigger_TroopAction>();
            if (op != null)
            {
                op.TargetTroop = t;
            }
            UpdateCurrentLevel(t);
            //技能升级提升，切换特效，音效播放
            Singleton<LORVIRA.TroopEffectMgr>.shared.Create("TroopUpgrade", t);
            if (t.CaptainUnit)
            {
                t.CaptainUnit.UnitSound.CriPlaySound("UI_FX", "UI_FX_Combat_Levelup_3D");
            }
        }
        public override int GetPrice(Troop t)
        {
            var level = GetCurrentLevel(t);
            // Clamped to the last entry, so a full item still reports the top price.
            level = Mathf.Min(ListLevelTargets.Count - 1, level);
            return ListLevelTargets[level].Price;
        }
    }
}
