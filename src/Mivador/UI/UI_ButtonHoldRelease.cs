/*
 * Turns pointer presses into paired hold and release events that carry the pointer button index,
 * and drives an Animator integer parameter from hover, press and interactable state. m_btnClicked
 * holds the button currently held, or -1. A pointer up with the same button, leaving the area, a
 * second press or disabling the object each invoke ActionOnButtonRelease with that button and
 * clear it. A pointer up with another button clears it without a release, so each hold gets at
 * most one release.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_ButtonHoldRelease : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler,
        IPointerUpHandler
    {
        public UnityEvent<int> ActionOnButtonHold;
        public UnityEvent<int> ActionOnButtonRelease;

        public bool Interactable
        {
            get => _interactable;
            set
            {
                _interactable = value;
                Internal_UpdateStatus(TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Normal);
            }
        }

        private UnityEngine.Animator m_animator;

        private bool m_init;

        private void Init()
        {
            if (m_init)
                return;
            m_init = true;
            m_animator = GetComponentInChildren<UnityEngine.Animator>(true);
        }

        private bool _interactable = true;
        /// <summary>
        /// -1 means no button is held. Otherwise it is the PointerEventData.InputButton value, for
        /// example 0 for left and 1 for right.
        /// </summary>
        private int m_btnClicked = -1;
        private bool _selected;
        private TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum m_lastStatus = TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.None;

        public void OnPointerEnter(PointerEventData eventData)
        {
            Init();
            m_hover = true;
            if (m_btnClicked >= 0)
                Internal_UpdateStatus(TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Pressed);
            else
                Internal_UpdateStatus(TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Highlighted);
        }

        private bool m_hover;

        public void OnPointerExit(PointerEventData eventData)
        {
            Init();
            m_hover = false;
            if (m_btnClicked >= 0)
            {
                ActionOnButtonRelease?.Invoke(m_btnClicked);
                m_btnClicked = -1;
            }

            Internal_UpdateStatus(TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Normal);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            Init();
            // A second press while a button is held acts as a toggle: it releases the held button
            // instead of starting a new hold. For example, right-down while left is held fires a
            // release with 0.
            if (m_btnClicked < 0)
            {
                var dir = (int)eventData.button;
                ActionOnButtonHold?.Invoke(dir);
                m_btnClicked = dir;
            }
            else
            {
                ActionOnButtonRelease?.Invoke(m_btnClicked);
                m_btnClicked = -1;
            }

            Internal_UpdateStatus(TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Pressed);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            Init();
            int i = (int)eventData.button;
            // Only the release of the held button fires an event, but any pointer up clears the
            // hold.
            if (m_btnClicked == i)
                ActionOnButtonRelease?.Invoke(i);
            m_btnClicked = -1;
            Internal_UpdateStatus(m_hover
                ? TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Highlighted
                : TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Normal);
        }

        private void OnDisable()
        {
            m_hover = false;
            if (m_btnClicked >= 0)
            {
                // The hold is cleared before the callback runs, so a listener that checks this
                // component sees nothing held.
                int held = m_btnClicked;
                m_btnClicked = -1;
                ActionOnButtonRelease?.Invoke(held);
            }
        }


        private void Internal_UpdateStatus(TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum status)
        {
            Init();
            if (!Interactable)
                status = TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Disabled;
            if (null != m_animator)
            {
                if (m_lastStatus != status)
                    m_animator.SetInteger("Index", (int)status);
                m_lastStatus = status;
            }
        }
    }
}
