/*
 * Starts a Toggle off and hides the parent advanced-command panel at Start. While the toggle is
 * on, any left-mouse release schedules a coroutine on the shared CoroutineUtil, with scene
 * lifetime, that turns it back off.
 */
using UnityEngine;
using UnityEngine.UI;
using Mivador;
using System.Collections;
using Mivador.Unit;

namespace LORVIRA.UI
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Toggle))]
    public class UI_BattleUI_AdvCmd_Toggle : MonoBehaviour
    {
        private Toggle toggle;

        void Start()
        {
            toggle = GetComponent<Toggle>();
            toggle.isOn = false;

            var battleUI = GetComponentInParent<UI_BattleUI_TroopAbility_AdvancedCommand>();
            if (battleUI)
                battleUI.gameObject.SetActive(false);
        }

        private void Update()
        {
            if (toggle.isOn && Input.GetMouseButtonUp(0))
                Singleton<CoroutineUtil>.shared.StartCoroutine(CoToggle(false),
                    EnumLifeTime.LIFETIME_SCENE);
        }

        IEnumerator CoToggle(bool isOn)
        {
            // Waiting one frame keeps the toggle on for the rest of the frame in which the mouse
            // was released.
            yield return null;
            toggle.isOn = isOn;
        }
    }
}
