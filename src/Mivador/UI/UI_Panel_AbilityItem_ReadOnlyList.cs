/*
 * Shows a hero's saved abilities as read-only icons, each with a level or count and a tooltip.
 * UpdateUI grows a pool of views to the record count and hides them all. It then fills views in
 * order, but only for records whose definition exists and matches the requested type flags, so
 * unmatched records leave the trailing views hidden.
 */
using System.Collections.Generic;
using System.Linq;
using Mivador.Unit;
using UnityEngine;

namespace Mivador.UI
{
    public class UI_Panel_AbilityItem_ReadOnlyList : MonoBehaviour
    {
        public GameObject PrefabGo;

        private List<UI_Panel_AbilityItem_ReadOnlyView> _listCacheData = new List<UI_Panel_AbilityItem_ReadOnlyView>();

        public void UpdateUI(List<AbilitySaveData> listData, TroopAbilityBase.TroopAbilityTypeEnum skillType,
            bool showLevelOrCount = true)
        {
            while (_listCacheData.Count < listData.Count)
            {
                var newGo = Instantiate(PrefabGo);
                newGo.transform.SetParent(transform);
                newGo.transform.localScale = Vector3.one;
                var newView = newGo.GetComponent<UI_Panel_AbilityItem_ReadOnlyView>();
                _listCacheData.Add(newView);
            }

            _listCacheData.ForEach(e => e.gameObject.SetActive(false));

            int i = 0;
            foreach (var li in listData)
            {
                var abilityCfg = CurrentBaseT<Mivador.Unit.AbilityMgr>.current.AbilityByName(li.AbilityName);
                if (abilityCfg == null) continue;
                // This is a bitwise test, so skillType may combine several type flags, and a
                // record passes when any of them matches.
                if ((abilityCfg.AbilityType & skillType) == 0)
                {
                    continue;
                }

                var currentViewData = _listCacheData[i];
                MivadorTextureUtility.UpdateImage(currentViewData.Img, abilityCfg.DataUIIcon);

                // Constructing abilities show their Count and the plain description. All other
                // abilities show their Level and that level's description.
                if (abilityCfg.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.Constructing)
                {
                    currentViewData.Txt.text = li.Count.ToString();
                }
                else
                {
                    currentViewData.Txt.text = li.Level.ToString();
                }

                currentViewData.Txt.gameObject.SetActive(showLevelOrCount);

                // The true argument includes inactive children in the search.
                var tipsCommon = currentViewData.GetComponentInChildren<TipsCommon>(true);
                tipsCommon.Title = abilityCfg.LocalizedDataTitle();
                if (abilityCfg.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.Constructing)
                {
                    tipsCommon.Content = abilityCfg.Description;
                }
                else
                {
                    tipsCommon.Content = abilityCfg.DescriptionByLevelStartFrom1(li.Level);
                }

                currentViewData.gameObject.SetActive(true);

                // Advances only for shown records, so i never exceeds the record count the pool
                // was grown to.
                i++;
            }
        }
    }
}
