/*
 * Mirrors a Toggle's state onto a Graphic's color and two objects. The color is ColOn or ColOff
 * when the toggle is interactable and ColDisabled otherwise, and GoON is active while on, GoOFF
 * while off. The display refreshes on Awake and on every value change. A change in interactable
 * alone is shown only after UpdateUI is called.
 */
namespace Mivador
{
    using UnityEngine;
    using UnityEngine.UI;
    using UnityEngine.EventSystems;

    public class UI_ToggleSlotStatus : MonoBehaviour
    {
        public Color ColOn;
        public Color ColOff;
        public Color ColDisabled;
        public Graphic target;
        
        private Toggle m_toggle = null;

        public GameObject GoON;
        public GameObject GoOFF;
        private void Awake()
        {
            m_toggle = GetComponent<Toggle>();
            if (null != m_toggle)
            {
                m_toggle.onValueChanged.AddListener(_ => { UpdateUI(); });
            }

            UpdateUI();
        }

        public void UpdateUI()
        {
            // Without a Toggle on this object, nothing is updated, including GoON and GoOFF.
            if (null == m_toggle)
                return;

            if (m_toggle.interactable)
            {
                target.color = m_toggle.isOn ? ColOn : ColOff;
            }
            else
            {
                target.color = ColDisabled;
            }

            GoON.SetActive(m_toggle.isOn);
            GoOFF.SetActive(!m_toggle.isOn);
        }

    }
}
