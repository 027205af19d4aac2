/*
 * Animates a ready toggle inside a room player entry. Each frame the toggle's interactable flag is
 * polled into an int wrapper. Its change handler sets Disabled when the entry has no player data
 * or no player. Otherwise it sets Highlighted, Normal or Disabled from the interactable flag and
 * the hover state. Turning the toggle on sets Selected only in the local player's entry, and hover
 * is ignored while the toggle is on or not interactable.
 */
namespace Mivador
{
    using System;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    public class UINetwork_ReadyInteraction : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        private Toggle m_toggle;
        private Animator m_anim;

        private Network_PlayerItem_InRoom m_playerItem;

        private MivadorValueChangedNotifyInt m_interctableStatus = new MivadorValueChangedNotifyInt();
        private void Awake()
        {
            m_anim = GetComponent<Animator>();
            m_toggle = GetComponent<Toggle>();
            m_playerItem = this.GetComponentInParent<Network_PlayerItem_InRoom>();
            m_toggle.onValueChanged.AddListener((ison) =>
            {
                if (ison)
                {
                    var player = m_playerItem.CustomPlayerData;
                    // The null-conditionals make a missing data object or player count as not
                    // local.
                    if (player?.Player?.IsLocal == true)
                    {
                        m_anim.SetTrigger("Selected");
                    }
                }
            });

            // -1 is outside the 1 or 0 that Update writes, so the first Update always writes a
            // different value. It is stored before the handler is attached.
            m_interctableStatus.Value = -1;
            m_interctableStatus.OnValueChanged += OnInteractableChanged;
        }

        private void Update()
        {
            var playerData = m_playerItem.CustomPlayerData;
            var player = playerData?.Player;

            // Maps the interactable flag to 1 or 0 for the int wrapper.
            m_interctableStatus.Value = m_toggle.interactable ? 1 : 0;
        }

        private void OnInteractableChanged(Int32 pre, Int32 interactable)
        {
            var playerData = m_playerItem.CustomPlayerData;
            if (playerData == null)
            {
                m_anim.SetTrigger("Disabled");
                return;
            }
            var player = playerData.Player;

            if (player == null)
            {
                m_anim.SetTrigger("Disabled");
                return;
            }
            var islocal = player.IsLocal;
            // When the toggle becomes interactable again, m_enter chooses Highlighted if the
            // pointer is still over it, and Normal otherwise.
            m_anim.SetTrigger(m_toggle.interactable ? (m_enter ? "Highlighted" : "Normal") : "Disabled");

        }

        private Boolean m_enter;
        public void OnPointerEnter(PointerEventData eventData)
        {
            // While the toggle is on or disabled, hover changes neither m_enter nor the animator,
            // so m_enter keeps its last value.
            if (m_toggle.isOn || !m_toggle.interactable)
                return;

            m_enter = true;
            m_anim.SetTrigger("Highlighted");
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            if (m_toggle.isOn || !m_toggle.interactable)
                return;

            m_enter = false;
            m_anim.SetTrigger("Normal");
        }
    }
}
