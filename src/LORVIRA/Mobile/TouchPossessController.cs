/*
 * Shows the touch controls for possessing a troop unit and hides them again. It starts hidden,
 * listens for possess start, possess stop and game result messages, and on start activates the one
 * action group that fits the possessed unit's troop type. The exit button leaves possession
 * through PlatformSpecificController and drops the troop-select slow-down. The exit button is
 * locked for 0.3 seconds of real time after each enable. A separate message enables or disables
 * the throwing-axe aiming button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mivador;
using Mivador.Unit;
using Rewired.ComponentControls;

namespace LORVIRA.Mobile
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(TouchController))]
    public class TouchPossessController : MonoBehaviour
    {
        [SerializeField]
        Button exit = default;
        [SerializeField]
        GameObject singleGroup = default;
        [SerializeField]
        GameObject doubleGroup = default;
        [SerializeField]
        GameObject rangeGroup = default;
        [SerializeField]
        GameObject horseGroup = default;
        [SerializeField]
        GameObject axeGroup = default;
        [SerializeField]
        TouchButton axeAiming = default;

        /// <summary>
        /// Public so other code can send this message to reach SetAimingForThowingAxe.
        /// </summary>
        public const string ThrowingAxeAimingMessage = "ThrowingAxe_SetAiming";

        /// <summary>
        /// Filled once in Start; SelectActions turns exactly one of these groups on and the rest
        /// off.
        /// </summary>
        readonly HashSet<GameObject> groups = new HashSet<GameObject>();

        void Start()
        {
            groups.Add(singleGroup);
            groups.Add(doubleGroup);
            groups.Add(rangeGroup);
            groups.Add(horseGroup);
            groups.Add(axeGroup);
            exit.onClick.AddListener(() =>
            {
                PlatformSpecificController possessCtrl = CurrentBaseT<PlatformSpecificController>.current;
                if (possessCtrl)
                    possessCtrl.SwitchPossessMode();
                // Removes the time-scale entry under this key, so the slow-down applied during
                // troop selection stops when possession is exited.
                Singleton<MivadorTimeScaleMgr>.shared.Remove("SlowDown_TroopSelect");
            });
            // The object is hidden before the handlers are registered. They are only unregistered
            // in OnDestroy, so they keep receiving messages while the object is inactive and can
            // show it again.
            gameObject.SetActive(false);

            Share<MessageCenter>.shared.Register("WM_BATTLE_POSSESS_START", OnPossessStart);
            Share<MessageCenter>.shared.Register("WM_BATTLE_POSSESS_STOP", OnPossessEnd);
            Share<MessageCenter>.shared.Register("WM.GAME.RESULT", OnPossessEnd);
            Share<MessageCenter>.shared.Register("WM.GAME.MULTIPLAYER.RESULT", OnPossessEnd);
            Share<MessageCenter>.shared.Register(ThrowingAxeAimingMessage, SetAimingForThowingAxe);
        }
        void OnEnable()
        {
            // Runs on every activation, so each time the controls appear the exit button is locked
            // again.
            StartCoroutine(CoActivateExitButton());
        }
        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister("WM_BATTLE_POSSESS_START", OnPossessStart);
            Share<MessageCenter>.shared.UnRegister("WM_BATTLE_POSSESS_STOP", OnPossessEnd);
            Share<MessageCenter>.shared.UnRegister("WM.GAME.RESULT", OnPossessEnd);
            Share<MessageCenter>.shared.UnRegister("WM.GAME.MULTIPLAYER.RESULT", OnPossessEnd);
            Share<MessageCenter>.shared.UnRegister(ThrowingAxeAimingMessage, SetAimingForThowingAxe);
        }
        IEnumerator CoActivateExitButton()
        {
            exit.interactable = false;
            // A realtime wait, so the lock lasts 0.3 seconds even when the time scale is slowed.
            yield return new WaitForSecondsRealtime(0.3f);
            exit.interactable = true;
        }
        void SelectActions(HeroKeys.HeroType type)
        {
            // Any troop type not listed below gets the single group.
            var target = singleGroup;
            switch (type)
            {
                case HeroKeys.HeroType.Bow:
                case HeroKeys.HeroType.CrossBow:
                case HeroKeys.HeroType.Spear:
                    target = rangeGroup;
                    break;

                case HeroKeys.HeroType.Shield:
                    target = doubleGroup;
                    break;

                case HeroKeys.HeroType.KnightSpear:
                case HeroKeys.HeroType.HorseArcher:
                    target = horseGroup;
                    break;

                case HeroKeys.HeroType.ThrowingAxe:
                    target = axeGroup;
                    break;
            }

            foreach (var go in groups)
            {
                // Every other group is hidden, so only the chosen set of buttons shows.
                go.SetActive(go == target);
            }
        }
        void OnPossessStart(object w, object a)
        {
            // Payloads that are not a TroopUnit are ignored and the controls stay hidden.
            if (w is TroopUnit troop)
            {
                SelectActions(troop.ParentTroop.TroopUnitType);
                gameObject.SetActive(true);
            }
        }
        void OnPossessEnd(object w, object a)
        {
            gameObject.SetActive(false);
        }
        public void ToggleAutoFire(bool isOn)
        {
            // A static flag, so the setting also applies to units possessed later.
            PossessBehaviour.AutoFire = isOn;
        }
        void SetAimingForThowingAxe(object w, object a)
        {
            // A bool payload sets whether aiming is possible; the button's value is cleared in
            // every case, including non-bool payloads.
            if (w is bool result)
            {
                axeAiming.interactable = result;
            }

            axeAiming.ClearValue();
        }
    }
}
