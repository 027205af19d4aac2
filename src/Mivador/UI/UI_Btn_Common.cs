/*
 * UI_BtnGroup_Common only groups buttons together with a scroll step controller. UI_Btn_Common
 * drives an Animator from pointer events: enter, exit, down and up update the hover and pressed
 * flags and request a status. Internal_UpdateStatus turns that request into the final status, with
 * Disabled taking priority over Selected and Selected over the request. It fires the matching
 * animator trigger only when the status changed, and copies the result to the child Button's
 * interactable flag. The Animator and the Button are looked up lazily by Init on first use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_BtnGroup_Common : MonoBehaviour
    {
        public List<UI_Btn_Common> ListButtons;
        public UI_Scroll_ElasticStep StepController;
    }

    public class UI_Btn_Common : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler,
        IPointerUpHandler
    {
        private UIBtnStatusEnum m_lastStatus = UIBtnStatusEnum.None;

        private Button m_btn;
        public Button Button
        {
            get
            {
                Init();
                return m_btn;
            }
        }

        #region Animator Trigger Name

        /// <summary>
        /// 0-normal,1-highlighted,2-pressed,3-selected,4-disabled
        /// </summary>
        public List<string> ListTriggerName = new List<string>() { "Normal", "Highlighted", "Pressed", "Selected", "Disabled" };

        #endregion

        [SerializeField] private bool _Interactable = true;

        public bool Interactable
        {
            get
            {
                Init();
                return _Interactable;
            }
            set
            {
                _Interactable = value;
                // Passing Normal is enough, because Internal_UpdateStatus upgrades it to Selected
                // or Disabled as the flags require.
                Internal_UpdateStatus(UIBtnStatusEnum.Normal);
            }
        }

        [SerializeField] private bool _Selected = false;

        public bool Selected
        {
            get { return _Selected; }
            set
            {
                _Selected = value;
                Internal_UpdateStatus(UIBtnStatusEnum.Normal);
            }
        }


        private Animator m_animator;
        private bool m_hover; //是否放在元件上
        private bool m_clicked;

        public void OnPointerEnter(PointerEventData eventData)
        {
            Init();
            m_hover = true;
            // Re-entering while the pointer is still held down shows Pressed again rather than
            // Highlighted.
            if (m_clicked)
                Internal_UpdateStatus(UIBtnStatusEnum.Pressed);
            else
                Internal_UpdateStatus(UIBtnStatusEnum.Highlighted);
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            Init();
            m_hover = false;
            // While the pointer is held, leaving the button keeps the Pressed state until the
            // pointer comes up.
            if (!m_clicked)
                Internal_UpdateStatus(UIBtnStatusEnum.Normal);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            Init();
            m_clicked = true;
            Internal_UpdateStatus(UIBtnStatusEnum.Pressed);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            Init();
            m_clicked = false;
            if (m_hover)
                Internal_UpdateStatus(UIBtnStatusEnum.Highlighted);
            else
                Internal_UpdateStatus(UIBtnStatusEnum.Normal);
        }

        private bool m_init;

        void Init()
        {
            if (m_init)
                return;
            m_init = true;
            // The true argument includes inactive children, so components on hidden children are
            // still found.
            m_animator = GetComponentInChildren<UnityEngine.Animator>(true);
            m_btn = GetComponentInChildren<UnityEngine.UI.Button>(true);
        }

        void OnEnable()
        {
            // Resetting to None forces the next status update to fire a trigger, even if that
            // status equals the one shown before the object was disabled.
            m_lastStatus = UIBtnStatusEnum.None;
        }

        void OnDisable()
        {
            // Clears the pointer flags so that a press or hover in progress when the object was
            // disabled does not carry over.
            m_hover = false;
            m_clicked = false;
        }

        //强制更新状态
        public void UpdateStatus(UIBtnStatusEnum status)
        {
            Init();
            // Forcing a status also sets the interactable flag. A forced Disabled therefore keeps
            // overriding pointer-driven states until Interactable or another forced status changes
            // it.
            _Interactable = status != UIBtnStatusEnum.Disabled;
            Internal_UpdateStatus(status);
        }

        void Internal_UpdateStatus(UIBtnStatusEnum status)
        {
            Init();
            // Selected replaces every status except Pressed, so a selected button still plays the
            // press animation.
            if (status != UIBtnStatusEnum.Pressed && Selected)
            {
                status = UIBtnStatusEnum.Selected;
            }

            if (!Interactable)
            {
                status = UIBtnStatusEnum.Disabled;
            }

            #region Animator 动画控制

            //控制 Animator
            if (null != m_animator)
            {
                // (int)status indexes ListTriggerName, so its names must stay in the enum's order.
                // The comparison avoids firing the same trigger again on repeated events.
                if (m_lastStatus != status)
                    m_animator.SetTrigger(ListTriggerName[(int)status]);
                m_lastStatus = status;
            }

            if (null != m_btn)
            {
                m_btn.interactable = status != UIBtnStatusEnum.Disabled;
            }

            #endregion
        }
    }
}
