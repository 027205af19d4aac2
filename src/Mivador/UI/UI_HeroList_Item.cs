/*
 * One row in the hero list. It holds the row's images, toggle, name, ready icon and fatigue
 * display. It forwards toggle and mercenary-button events to the parent UI_HeroList under its
 * Index, which the list assigns and renumbers on each refresh.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_HeroList_Item : MonoBehaviour
    {
        public Image Normal;
        public Image Highlight;
        public Toggle TG;
        public Text TxtName;
        public Image ImgReady;
        public UI_HeroFatigue HeroStatus;
        [NonSerialized]
        [HideInInspector]
        public int Index;
        [SerializeField]
        private UI_HeroList _heroList;
        private void Awake()
        {
            _heroList = GetComponentInParent<UI_HeroList>();
        }

        public void OnValueChange()
        {
            // Acts when the toggle turns on: pending edits are applied before the selection moves
            // to this item.
            if (TG.isOn)
            {
                _heroList.USHCF.ApplyHeroData();
                _heroList.OnHeroSelectionChange(Index);
            }
        }

        public void OnSelectMercenary()
        {
            if (null == _heroList)
            {
                // Looked up again if it is still null, since Awake may not have run on this row
                // yet.
                _heroList = GetComponentInParent<UI_HeroList>();
            }
            _heroList.OnMercenarySelectionChange(Index);
        }
    }
}
