using UnityEngine;
using UnityEngine.UI;
using Mivador.Unit;
using System;


namespace Mivador
{
    /// <summary>
    /// Settings panel opened by a button, with bullet-time and RTS-style toggles. Each toggle
    /// writes its choice to TroopMgr's static fields and to GameSaveMgr storage as a 4-byte int,
    /// then refreshes the visuals and the time scale. UpdateUI pushes the fields back into the
    /// toggles without firing their events and sets each toggle's Animator State.
    /// </summary>
    public class UI_Interaction_Widget : MonoBehaviour
    {
        public GameObject Panel;
        public Button ButtonUsedForDisplayingPanel;
        public GameObject GameObjectDisplayedWhenPanelIsOpen;
        public GameObject BulletTime;
        public GameObject RTSStyle;

        private void Awake()
        {
            try
            {
                ButtonUsedForDisplayingPanel.onClick.AddListener(() =>
                {
                    Panel.SetActive(!Panel.activeSelf);

                    // activeInHierarchy also needs every parent active, so UpdateUI is skipped
                    // when the panel is flipped on under an inactive parent.
                    if (Panel.activeInHierarchy)
                    {
                        UpdateUI();
                    }

                    GameObjectDisplayedWhenPanelIsOpen.SetActive(Panel.activeSelf);
                });

                BulletTime.GetComponentInChildren<Toggle>().onValueChanged.AddListener((isOn) =>
                {
                    TroopMgr.BulletTimeMode = isOn;
                    // BitConverter turns the int into 4 bytes in the machine's byte order: 1 for
                    // on, 0 for off.
                    Singleton<GameSaveMgr>.shared.Storage.Save("BulletTimeMode", BitConverter.GetBytes(isOn ? 1 : 0));

                    UpdateUI();
                    UpdateTimeScale();
                });

                RTSStyle.GetComponentInChildren<Toggle>().onValueChanged.AddListener((isOn) =>
                {
                    // The stored value is inverted: on (Strategy) saves 0 and off (RTS) saves 1.
                    Singleton<GameSaveMgr>.shared.Storage.Save("UserInteractionMode", BitConverter.GetBytes(isOn  ? 0 : 1));
                    TroopMgr.UserInteractionMode = isOn ? TroopMgr.UserInteractionModeEnum.Strategy : TroopMgr.UserInteractionModeEnum.RTS;

                    // This toggle also sets bullet time to match: Strategy turns it on and RTS
                    // turns it off.
                    Singleton<GameSaveMgr>.shared.Storage.Save("BulletTimeMode", BitConverter.GetBytes(isOn ? 1 : 0));
                    TroopMgr.BulletTimeMode = isOn;

                    UpdateUI();
                    UpdateTimeScale();
                });
            }
            catch
            {

            }

        }

        private void OnEnable()
        {
            UpdateUI();
        }

        /// <summary>
        /// Only Strategy combined with bullet time requests 0.2; every other combination requests
        /// 1, always under the same key.
        /// </summary>
        private void UpdateTimeScale()
        {
            if (TroopMgr.UserInteractionMode == TroopMgr.UserInteractionModeEnum.Strategy)
            {
                if (TroopMgr.BulletTimeMode)
                {
                    Singleton<MivadorTimeScaleMgr>.shared.SetTimeScale("SlowDown_TroopSelect", 0.2F, -1F, 50);
                }
                else
                {
                    Singleton<MivadorTimeScaleMgr>.shared.SetTimeScale("SlowDown_TroopSelect", 1F, -1F, 50);
                }
            }
            else
            {
                Singleton<MivadorTimeScaleMgr>.shared.SetTimeScale("SlowDown_TroopSelect", 1F, -1F, 50);
            }
        }

        private void UpdateUI()
        {
            try
            {
                var isOn = TroopMgr.UserInteractionMode == TroopMgr.UserInteractionModeEnum.Strategy;

                var rts = RTSStyle.GetComponentInChildren<Toggle>();
                rts.SetIsOnWithoutNotify(isOn);
                // State is 1 when Strategy is on and 0 when it is off.
                Internal_SetToggle_State(rts.gameObject, isOn ? 1 : 0);

                var bullet = BulletTime.GetComponentInChildren<Toggle>();
                // In single-player the stored flag is shown, and it can be changed only in
                // Strategy mode. Otherwise bullet time is shown off and locked.
                if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
                {
                    bullet.SetIsOnWithoutNotify(TroopMgr.BulletTimeMode);
                    bullet.interactable = isOn;
                }
                else
                {
                    bullet.SetIsOnWithoutNotify(false);
                    bullet.interactable = false;
                }

                if (bullet.interactable)
                {
                    Internal_SetToggle_State(bullet.gameObject, TroopMgr.BulletTimeMode ? 1 : 0);
                }
                else
                {
                    // State -1 is used whenever the bullet-time toggle cannot be changed.
                    Internal_SetToggle_State(bullet.gameObject, -1);
                }

                GameObjectDisplayedWhenPanelIsOpen.SetActive(Panel.activeSelf);
            }
            catch
            {

            }

        }

        private void Internal_SetToggle_State(GameObject toggle, int state)
        {
            try
            {
                // Passing true lets GetComponentInChildren find an Animator on an inactive child.
                toggle.GetComponentInChildren<Animator>(true).SetInteger("State", state);
            }
            catch
            {
            }


        }

        private void OnDisable()
        {
            // Closing on disable means that OnEnable's UpdateUI finds the panel hidden and hides
            // the companion object as well.
            if (null != Panel)
            {
                Panel.SetActive(false);
            }
        }

    }
}
