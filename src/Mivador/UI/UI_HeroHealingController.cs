/*
 * Controls the healing panel, which lists every hero in the current slot who is not dead, missing
 * or captured and has at least one negative status. OnMVCReady finds the parent scene
 * configurator, fills the list, hooks the leave button to close the panel and then hides the
 * panel. OnEnable refills the list each time the panel is shown. List entries are pooled: they are
 * created only when more are needed and reused on later refreshes.
 */
using Mivador.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Mivador.UI
{
    public class UI_HeroHealingController
        : MonoBehaviour
        , IMVCCallback
    {
        [MVCMember] 
        private UI_HeroHealingView _view;
        [HideInInspector] public UI_Scene_HeroConfigure USHCF;

        private List<UI_ListHealingItem> _ListHealingItem = new List<UI_ListHealingItem>();

        void IMVCCallback.OnMVCReady ()
        {
            USHCF = this.GetComponentInParent<UI_Scene_HeroConfigure>();

            UpdateUI();

            _view.BtnLeave.onClick.AddListener(
                () =>
                {
                    _view.ClosePanel();
                }
            );
            this.gameObject.SetActive(false);
        }

        private void OnEnable()
        {
            UpdateUI();
        }

        public void UpdateUI()
        {
            UpdateHeroList();
        }

        private void UpdateHeroList()
        {   
            if (USHCF.CurrentSlot == null)
            {
                return;
            }
            // actualCount is both the number of heroes listed so far and the next pool slot to
            // fill.
            int actualCount = 0;

            foreach (var hero in USHCF.CurrentSlot.ListHeroes)
            {
                if (!hero.IsHeroDeadOrMissingOrCaptured() && hero.HeroStatusMgr.HeroNegativeStatusMgr.ListObjects.Count > 0)
                {
                    // Grows the pool one item at a time until slot actualCount exists. Each new
                    // item is parented under the list root at unit scale and given this
                    // controller.
                    while (actualCount >= _ListHealingItem.Count)
                    {
                        var itemObj = Instantiate(_view.PrefabListHeroItem);
                        itemObj.transform.SetParent(_view.RootListHero);
                        itemObj.transform.localScale = Vector3.one;
                        var itemCtlr = itemObj.GetComponent<UI_ListHealingItem>();
                        itemCtlr._controller = this;
                        _ListHealingItem.Add(itemCtlr);
                    }
                    _ListHealingItem[actualCount++].data = hero;
                }
            }

            // Hides pool items left over from a longer earlier list. With 5 pooled items and 3
            // qualifying heroes, items 3 and 4 are hidden.
            while (actualCount < _ListHealingItem.Count)
            {
                _ListHealingItem[actualCount++].gameObject.SetActive(false);
            }
        }
    }
}
