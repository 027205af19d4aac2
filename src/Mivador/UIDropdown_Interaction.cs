/*
 * Drives a Dropdown's Animator triggers (Normal, Highlighted, Pressed, Disabled) from three
 * inputs: whether the list is open, whether the dropdown is interactable, and whether the pointer
 * is over it. Update polls the first two into value wrappers, and their OnValueChanged handlers
 * set a trigger. Pointer enter and exit set triggers directly and record hover in m_enter. The
 * list counts as open when this object has more children than InitialChildCount.
 */
namespace Mivador
{
    using System;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    public class UIDropdown_Interaction : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        /// <summary>
        /// The number of children the dropdown has while closed. With the default 4, a fifth child
        /// counts as an open list.
        /// </summary>
        public Int32 InitialChildCount = 4;
        private MivadorValueChangedNotifyBool m_isDropdownListShown = new MivadorValueChangedNotifyBool();
        private MivadorValueChangedNotifyBool m_interctable = new MivadorValueChangedNotifyBool();

        private void Awake()
        {
            m_anim = GetComponent<Animator>();
            m_dropdown = GetComponent<Dropdown>();
            m_isDropdownListShown.OnValueChanged += (pre, cur) =>
            {
                if (!m_dropdown.interactable)
                {
                    m_anim.SetTrigger("Disabled");
                    return;
                }

                // On this path, a closed list gives Normal and an open list gives Pressed, whether
                // or not the pointer is over the dropdown.
                if (!cur && !m_enter)
                {
                    m_anim.SetTrigger("Normal");
                    return;
                }
                m_anim.SetTrigger(cur ? "Pressed" : "Normal");
            };

            m_interctable.OnValueChanged += (pre, cur) =>
            {
                OnInteractableChanged(pre, cur);
            };
            // Seeds the wrapper with the current value. The direct call then sets the first
            // trigger, whether or not that assignment notified.
            m_interctable.Value = m_dropdown.interactable;
            OnInteractableChanged(m_dropdown.interactable, m_dropdown.interactable);
        }

        private void OnInteractableChanged(Boolean pre, Boolean cur)
        {
            if (!cur)
            {
                m_anim.SetTrigger("Disabled");
                return;
            }

            // An open list keeps Pressed even when interactable turns back on while hovered.
            var pressed = m_isDropdownListShown.Value;
            if (!pressed && !m_enter)
            {
                m_anim.SetTrigger("Normal");
                return;
            }
            m_anim.SetTrigger(pressed ? "Pressed" : "Normal");
        }

        private void Update()
        {
            m_isDropdownListShown.Value = isListShown();
            m_interctable.Value = m_dropdown.interactable;
        }

        private Animator m_anim;
        private Dropdown m_dropdown;

        private Boolean m_enter;
        public void OnPointerEnter(PointerEventData eventData)
        {
            m_enter = true;
            if (!m_dropdown.interactable)
            {
                m_anim.SetTrigger("Disabled");
                return;
            }
            // Hovering an open list shows Pressed rather than Highlighted.
            m_anim.SetTrigger(isListShown() ? "Pressed" : "Highlighted");
        }

        private Boolean isListShown()
        {
            return transform.childCount > InitialChildCount;
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            m_enter = false;
            // Leaving while the list is open keeps Pressed; otherwise the trigger follows the
            // interactable flag.
            if (isListShown())
            {
                m_anim.SetTrigger("Pressed");
                return;
            }
            m_anim.SetTrigger(m_dropdown.interactable ? "Normal" : "Disabled");
        }
    }
}
