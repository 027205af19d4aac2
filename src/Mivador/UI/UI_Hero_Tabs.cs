/*
 * Switches the hero detail area when the selected hero changes. A hero whose HeroStatus has an
 * entry in ListStatusPanel gets only that panel, and the tabs close. Otherwise all status panels
 * hide and the tabs open. The siege tab (index 2) is then shown only if the hero's unit type has
 * Construct set. Other messages jump straight to the skill, siege machine or equipment tab.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.UI
{
    public class UI_Hero_Tabs : MonoBehaviour
    {
        /// <summary>
        /// Pairs a hero status with the panel that replaces the tabs for that status.
        /// </summary>
        [System.Serializable]
        public class UI_Hero_TabsByStatusItem
        {
            public HeroSaveData.HeroStatusEnum Status;
            public GameObject PanelGo;
        }
        public List<UI_Hero_TabsByStatusItem> ListStatusPanel = new List<UI_Hero_TabsByStatusItem>();

        public UI_Tabs Tabs;
        private UI_Scene_HeroConfigure _ushcf;
        public GameObject DogTagsAvailable;
        private void Awake()
        {
            if (null == Tabs)
            {
                Tabs = GetComponentInChildren<UI_Tabs>();
            }
            if (null == Tabs)
            {
                // Removes only this component, and returns before registering, so it never
                // receives messages.
                Destroy(this);
                return;
            }
            _ushcf = GetComponentInParent<UI_Scene_HeroConfigure>();
            Share<MessageCenter>.shared.Register(this);
        }
        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        [OnMessageAttribute("WM_UI_HERO_SELECTION_CHANGE")]
        private void OnMsgHeroSelectionChange(object w, object l)
        {
            try
            {
                // UI_HeroList sends the index, and -1 means deselection. A payload that is not an
                // int throws, and the outer catch ignores the message.
                if ((int)w >= 0)//选中了某一个英雄
                {
                    // Takes the first entry for the status; later duplicates are never used.
                    var item = ListStatusPanel.Find(e => e.Status == _ushcf.CurrentHero.HeroStatus);
                    if (null == item)
                    {
                        foreach (var obj in ListStatusPanel)
                        {
                            obj.PanelGo.SetActive(false);
                        }
                        Tabs.OpenPanel(true);
                        // If the unit data lookup fails, the tabs stay open with the previous
                        // visibility of the siege tab.
                        try
                        {
                            var sUnitType = _ushcf.CurrentHero.UnitType;
                            var initProperties = Singleton<GameReadOnlyDataMgr>.shared.ListHeroInitProperties.InitPropertiesByKey(sUnitType);
                            Tabs.ShowTab(2/*攻城器械按钮*/, initProperties.Construct);
                            // When the siege tab is hidden while it is the active tab, the display
                            // falls back to tab 0.
                            if (false == initProperties.Construct && Tabs.ActiveIndex == 2)
                            {
                                Tabs.ShowTabPanel(0);
                            }
                        }
                        catch{}
                    }
                    else
                    {
                        ListStatusPanel.ForEach(e => e.PanelGo.SetActive(false));
                        // Activates only the matched entry; the others were hidden on the line
                        // above.
                        foreach (var e in ListStatusPanel)
                        {
                            if (e == item)
                            {
                                e.PanelGo.SetActive(true);
                                break;
                            }
                        }
                        Tabs.ClosePanel();
                    }
                    // Uses CurrentHero, which OnHeroSelectionChange set before sending this
                    // message.
                    DogTagsAvailable?.SetActive(_ushcf.CurrentHero.UnitDogTags > 0);
                }
                else//取消了选中英雄
                {
                    ListStatusPanel.ForEach(e => e.PanelGo.SetActive(false));
                    Tabs.ClosePanel();
                }
            }
            catch{}
        }

        [OnMessageAttribute("WM_UI_SHOW_SKILL_TAB")]
        private void OnMsgShowSkill(object w, object l)
        {
            // Tab indexes are 1 for skills, 2 for siege machines and 3 for equipment.
            Tabs.ShowTabPanel(1);
        }

        [OnMessageAttribute("WM_UI_SHOW_SIEGEMACHINE_TAB")]
        private void OnMsgShowSiegeMachine(object w, object l)
        {
            Tabs.ShowTabPanel(2);
        }

        [OnMessageAttribute("WM_UI_SHOW_EQUIPMENT_TAB")]
        private void OnMsgShowEquipment(object w, object l)
        {
            Tabs.ShowTabPanel(3);
        }
    }
}
