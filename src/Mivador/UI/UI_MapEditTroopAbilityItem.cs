/*
 * Shows one ability row in the troop ability editor. Init looks up the ability by ID and fills its
 * name, icon and tooltip. The remove button reports the ID through ActionRemoveItem, and
 * ToggleInteractive shows or hides that button.
 */
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditTroopAbilityItem : MonoBehaviour
    {
        public Text AbilityName;

        public TipsCommon AbilityTips;

        public Image AbilityIcon;

        public Button ButtonRemoveAbility;

        public System.Action<string> ActionRemoveItem;

        public string AbilityID;

		private void Awake()
		{
            if (ButtonRemoveAbility != null)
            {
                // The listener reads AbilityID when clicked, so rows reused with a new ID report
                // the new one without re-adding the listener.
                ButtonRemoveAbility.onClick.AddListener(() =>
                {
                    ActionRemoveItem?.Invoke(AbilityID);
                });
            }
        }

		public void Init(string abilityID)
        {
            if (AbilityMgr.current == null)
            {
                // Without an ability manager nothing changes, and AbilityID keeps its previous
                // value.
                return;
            }

            AbilityID = abilityID;
            TroopAbilityBase ability = AbilityMgr.current.AbilityByName(abilityID);
            if (ability == null)
            {
                // For an unknown ID, AbilityID is updated but name, icon and tips keep the
                // previous content, which matters because rows are reused.
                return;
            }

            if (AbilityName != null)
            {
                AbilityName.text = ability.LocalizedDataTitle();
            }

            if (AbilityIcon != null)
            {
                AbilityIcon.sprite = ability.DataUIIcon;
            }

            if (AbilityTips != null)
            {
                AbilityTips.Title = ability.LocalizedDataTitle();
                AbilityTips.Content = ability.Description;
            }
        }

        public void ToggleInteractive(bool interactive)
        {
            if (ButtonRemoveAbility != null)
            {
                ButtonRemoveAbility.gameObject.SetActive(interactive);
            }
        }
    }
}
