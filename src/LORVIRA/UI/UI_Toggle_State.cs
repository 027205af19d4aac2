/*
 * Keeps a Toggle highlighted while it is on and, once it turns off after having been on, deselects
 * it exactly once. The wasOn flag makes that OnDeselect call happen a single time per on-off
 * cycle.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace LORVIRA.UI
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Toggle))]
    public class UI_Toggle_State : MonoBehaviour
    {
        Toggle toggle;
        private bool wasOn;
        void Awake()
        {
            toggle = GetComponent<Toggle>();
            toggle.onValueChanged.AddListener((bool isOn) => {
                if (isOn)
                    wasOn = isOn;
            });
        }

        void Update()
        {
            if (toggle.isOn)
                toggle.OnSelect(null);
            else if (wasOn) {
                wasOn = false;
                toggle.OnDeselect(null);
            }
        }
    }
}
