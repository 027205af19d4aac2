/*
 * Shows the read-only ability list of one hero, held in org_hero. A hero selection change sets
 * org_hero by index into the save slot's hero list, and a hero redirect sets it directly. Both
 * then send WM_UI_EQUIPMENT_SKILL_ORIGINAL, and its handler draws org_hero's abilities.
 * Registration with MessageCenter happens in Awake and is undone in OnDestroy. OnEnable stays idle
 * until OnMVCReady has cleared the placeholder items and set init, so the view must be connected
 * before the first redraw.
 */
using UnityEngine;

namespace Mivador.UI
{
    public class UI_SkillMgrModel : MonoBehaviour, IMVCCallback
    {
        [MVCMember]
        UI_SkillMgrView _view;

        public bool Init { get{ return init; } }
        private bool init = false;
        
        int last_selected_hero_index = 0;

        void IMVCCallback.OnMVCReady()
        {
            ClearAllSkillItem();

            init = true;
        }

        protected void ClearAllSkillItem()
        {
            // The count is read once before the loop. Destroy only takes effect at the end of the
            // frame, so childCount and GetChild(i) stay stable while the loop runs.
            int nChild = _view.SkillReadOnlyItems.transform.childCount;

            for (int i = 0; i < nChild; i++)
            {
                Destroy(_view.SkillReadOnlyItems.transform.GetChild(i).gameObject);
            }
        }

        [OnMessage ("WM_UI_HERO_SELECTION_CHANGE")]
        protected void OnHeroSelectChange(object w = null, object l = null)
        {
            if (w == null)
            {
                Debug.LogError("Invalid Hero Index for EquipmentSlotMgrModel when receiving Hero Selection Change Message");
                return;
            }

            // The payload is expected to be an int hero index into the current save slot's
            // ListHeroes.
            last_selected_hero_index = (int)w;

            org_hero = GameSaveMgr.shared.CurrentGameSaveSlot.ListHeroes[last_selected_hero_index];

            // When the panel is inactive, only org_hero is stored. OnEnable redraws it later.
            if (gameObject.activeInHierarchy)
                MessageCenter.shared.SendMessage("WM_UI_EQUIPMENT_SKILL_ORIGINAL");
        }
        HeroSaveData org_hero = new HeroSaveData();

        [OnMessage ("WM_UI_EQUIPMENT_HERO_REDIRECT")]
        protected void OnHeroRedirect(object w = null, object l = null)
        {
            if (w == null)
            {
                Debug.LogError("Invalid HeroSaveData for SkillMgr redirect!");
                return;
            }

            org_hero = w as HeroSaveData;

            if (gameObject.activeInHierarchy)
                MessageCenter.shared.SendMessage("WM_UI_EQUIPMENT_SKILL_ORIGINAL");
        }
        [OnMessage ("WM_UI_EQUIPMENT_SKILL_ORIGINAL")]
        protected void OnShowOriginal(object w = null, object l = null)
        {
            // Passing HeroGeneralPurpose and true draws the hero's abilities as a general-purpose
            // read-only list.
            _view.SkillReadOnlyItems.UpdateUI(org_hero.ListHeroAbility, Mivador.Unit.TroopAbilityBase.TroopAbilityTypeEnum.HeroGeneralPurpose, true);
        }
        void Awake()
        {
            MessageCenter.shared.Register (this, true);
        }
        void OnEnable()
        {
            if (!init)
                return;

            // A hero with a non-empty ID is redrawn as is. Otherwise the first hero in the save
            // slot is used. If the list is empty or its first entry is null, nothing is drawn.
            if (org_hero != null && org_hero.HeroID != string.Empty)
            {
                MessageCenter.shared.SendMessage("WM_UI_EQUIPMENT_SKILL_ORIGINAL");
            }
            else
            {
                if (GameSaveMgr.shared.CurrentGameSaveSlot.ListHeroes.Count > 0
                        && GameSaveMgr.shared.CurrentGameSaveSlot.ListHeroes[0] != null)
                {
                    last_selected_hero_index = 0;

                    org_hero = GameSaveMgr.shared.CurrentGameSaveSlot.ListHeroes[0];

                    MessageCenter.shared.SendMessage("WM_UI_EQUIPMENT_SKILL_ORIGINAL");
                }
            }
        }

        void OnDestroy()
        {
            MessageCenter.shared.UnRegister (this);
        }
    }
}
