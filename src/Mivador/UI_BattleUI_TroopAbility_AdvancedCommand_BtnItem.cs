/*
 * Drives the look of a battle ability button through an Animator integer named Index, set from
 * TroopAbilityUIBtnStatusEnum. Pointer events choose Normal, Highlighted or Pressed and show
 * ability tips on hover. MessageCenter indicator start and end messages hold the button pressed
 * while its ability is in progress. Every status goes through Internal_UpdateStatus, which forces
 * Disabled while the Button is not interactable and remembers the result so OnEnable can reapply
 * it.
 */
using System;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Mivador
{
    public class UI_BattleUI_TroopAbility_AdvancedCommand_BtnItem : MonoBehaviour,
        IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
    {
        public Button Btn;
        public Text TextHotKey;
        public Image Normal;
        public Image Pressed;
        public Image Disable;
        [HideInInspector]
        public string TipsTitle;
        [HideInInspector]
        public string TipsDescription;
        [HideInInspector]
        public ITroopAbility Ability;

        Animator m_animator;

        void Awake()
        {
            Init();
        }
        /// <summary>
        /// Guarded by m_init so that both Awake and UpdateStatus can call it. UpdateStatus may run
        /// before Awake on an inactive object; this still finds the animator and registers for
        /// messages only once.
        /// </summary>
        void Init()
        {
            if (m_init)
                return;
            m_init = true;
            m_animator = GetComponentInChildren<Animator>(true);
            Share<MessageCenter>.shared.Register(this, true);
        }

        void OnEnable()
        {
            Internal_UpdateStatus(m_lastStatus);
        }

        void OnDisable()
        {
            // Clears the hover, click and active flags so a re-enabled button does not stay
            // pressed from an earlier interaction.
            m_hover = false;
            m_clicked = false;
            m_abilityActive = false;
        }

        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        bool m_init;

        UI.TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum m_lastStatus;
        bool m_hover;
        bool m_clicked;
        bool m_abilityActive;

        [OnMessage("WM.TROOPABILITY.INDICATOR.START")]
        void OnMsg2(object w, object l)
        {
            // Only the start message for this button's own ability marks it active and clicked.
            var ability = (w as ITroopAbility);
            if (null == ability || ability != this.Ability)
                return;
            m_abilityActive = true;
            m_clicked = true;
            Internal_UpdateStatus(UI.TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Pressed);
        }

        [OnMessage("WM.TROOPABILITY.INDICATOR.END")]
        void OnMsg(object w, object l)
        {
            // The end message carries a troop, so any end message for the owning troop releases
            // this button.
            var o = (w as Troop);
            if (null == o || null == Ability || o != Ability.TroopOwner)
                return;
            m_abilityActive = false;
            m_clicked = false;
            Internal_UpdateStatus(UI.TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Normal);
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            if (null != Btn && !Btn.interactable)
                return;
            if (!string.IsNullOrEmpty(TipsTitle) || !string.IsNullOrEmpty(TipsDescription))
            {
                CurrentBaseT<UI.TroopAbilityTips>.current.ShowTip(TipsTitle, TipsDescription, GetComponent<RectTransform>().position);
            }
            m_hover = true;
            // While the ability is in progress, hovering keeps the pressed look instead of
            // highlighting.
            if (m_clicked)
            {
                Internal_UpdateStatus(UI.TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Pressed);
                return;
            }
            Internal_UpdateStatus(UI.TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Highlighted);
        }
        public void OnPointerExit(PointerEventData eventData)
        {
            CurrentBaseT<UI.TroopAbilityTips>.current.HideTip();
            m_hover = false;
            if (!m_clicked)
            {
                Internal_UpdateStatus(UI.TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Normal);
            }
        }
        void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
        {
            if (PointerEventData.InputButton.Left != eventData.button)
                return;
            Internal_UpdateStatus(UI.TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Pressed);
        }

        void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
        {
            if (PointerEventData.InputButton.Left != eventData.button)
                return;
            // An ability with a target selector stays pressed after release while hovered or
            // active, since targeting continues. Otherwise the click flag is cleared and the look
            // follows the hover state.
            if (m_hover || m_abilityActive)
            {
                if (Ability is ITroopAbilityHasTargetSelector)
                {
                    Internal_UpdateStatus(UI.TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Pressed);
                    return;
                }
            }
            m_clicked = false;
            Internal_UpdateStatus(m_hover ?
                UI.TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Highlighted :
                UI.TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Normal);
        }

        public void UpdateStatus(UI.TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum status)
        {
            Init();
            // Interactable is set before Internal_UpdateStatus, which reads it: passing Disabled
            // disables the Button, and any other status re-enables it.
            Btn.interactable = status != UI.TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Disabled;
            Internal_UpdateStatus(status);
        }

        void Internal_UpdateStatus(UI.TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum status)
        {
            if (!Btn.interactable)
                status = UI.TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Disabled;
            m_lastStatus = status;
            m_animator.SetInteger("Index", (int)status);
        }
    }
}
