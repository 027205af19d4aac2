/*
 * Drives the in-battle upgrade button and the skill-point counter for a troop. Each Update picks
 * CurTroop or, if that is unset, the selected troop, and pushes its skill points through a change
 * notifier. The notifier rewrites the text and curSkillPoint only on a change, and the particle
 * effect starts or stops by whether points remain. Visibility lives in the CanvasGroup:
 * ToggleExpUI runs on enable and on the "WM.TROOP.SELECTCHANGED" message, and Update reuses
 * group.interactable to enable the button. The button opens the market of the current
 * InGameAbilityUpgradeCurrent.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

namespace Mivador.UI
{
    public class UI_BattleUI_InGameUpgrade : MonoBehaviour
    {
        #region icons
        [HideInInspector]
        public Unit.Troop CurTroop;


        public Button BtnUpgrade;
        public Text TxtSkillPoint;
        [SerializeField]
        private ParticleSystem sfx;
        private bool sfxPlaying;

        private int curSkillPoint;
        [SerializeField]
        private CanvasGroup group;
        #endregion

        #region method
        void Awake()
        {
            if (!group)
            {
                group = GetComponentInParent<CanvasGroup>();
            }

            // Starting at -1 makes the first real value, even 0, differ from it, so the handler
            // runs and sets the text on the first frame.
            _valueNotifier.ValueWithoutNotify = -1;

            if (BtnUpgrade != null)
            {
                // Clearing listeners first leaves exactly one click handler on the button.
                BtnUpgrade.onClick.RemoveAllListeners();
                BtnUpgrade.onClick.AddListener(() =>
                {
                    var actives = CurrentBaseT<InGameAbilityUpgradeCurrent>.current;
                    if (actives != null)
                    {
                        actives.InitMarket();
                    }
                });
            }

            _valueNotifier.OnValueChanged += ((int pre, int cur) =>
            {
                // Equal values are ignored, so the text and curSkillPoint change only when the
                // count does.
                if (pre == cur)
                {
                    return;
                }

                if (TxtSkillPoint != null)
                {
                    TxtSkillPoint.text = cur.ToString();
                }

                curSkillPoint = cur;
            });

            Share<MessageCenter>.shared.Register("WM.TROOP.SELECTCHANGED", ToggleExpUI);
        }

        private void OnEnable()
        {
            // Syncs visibility with the current selection each time the panel is enabled.
            ToggleExpUI(Singleton<Unit.TroopMgr>.shared.TroopSelected, null);
        }

        private void OnDisable()
        {
            // Clearing the flag makes the next Update after re-enabling call Play again if points
            // remain.
            sfxPlaying = false;
        }


        private void ToggleExpUI(object w, object a)
        {
            bool visible;
            Unit.Troop target = w as Unit.Troop;
            // Visible only for a troop that has no EscortTarget and at least one available upgrade
            // ability. The group is faded to alpha 0 rather than deactivated, so Update keeps
            // running while the panel is hidden.
            visible = target != null && target.EscortTarget == null && target.Data.TroopUpgradeData != null && target.Data.TroopUpgradeData.ListAbilitiesavailable != null && target.Data.TroopUpgradeData.ListAbilitiesavailable.Count > 0;
            if (group)
            {
                group.interactable = visible;
                group.alpha = visible ? 1 : 0;
            }
        }

        private MivadorValueChangedNotifyInt _valueNotifier = new MivadorValueChangedNotifyInt();

        void Update()
        {
            // CurTroop, when set, overrides the selected troop.
            Unit.Troop targetTroop = this.CurTroop == null ? Singleton<Unit.TroopMgr>.shared.TroopSelected : this.CurTroop;
            bool canUpgradable = true;
            if (group)
            {
                // The button is enabled only while ToggleExpUI has left the group interactable;
                // without a group it starts enabled.
                canUpgradable = group.interactable;
            }

            if (targetTroop != null)
            {
                _valueNotifier.Value = targetTroop.TroopSkillPoint;
                // While the troop is in a tent, or its current ability list is not its own
                // ListAbility, the button is disabled and any open market is hidden, on every
                // frame.
                if (targetTroop._inTent || targetTroop.CurrentListAbility != targetTroop.ListAbility)
                {
                    canUpgradable = false;
                    var actives = CurrentBaseT<InGameAbilityUpgradeCurrent>.current;
                    if (actives != null)
                    {
                        actives.HideMarket();
                    }
                }
            }
            else
            {
                // With no troop the counter shows 0, which also stops the effect.
                _valueNotifier.Value = 0;
            }


            if (null != BtnUpgrade)
            {
                BtnUpgrade.interactable = canUpgradable;
            }

            if (sfx)
            {
                if (curSkillPoint > 0)
                {
                    if (!sfxPlaying)
                    {
                        // sfxPlaying makes Play and Stop fire once per transition rather than
                        // every frame: for example, points going 0→2 play once and 2→0 stop once.
                        sfxPlaying = true;
                        sfx.Play();
                    }
                }
                else
                {
                    if (sfxPlaying)
                    {
                        sfx.Stop();
                        sfxPlaying = false;
                    }
                }
            }
        }

        IEnumerator CoPlaySfx()
        {
            // The delay uses real time, so it is unaffected by Time.timeScale.
            yield return new WaitForSecondsRealtime(0.3f);
            sfx.Play();
        }

        void OnDestroy()
        {
            // Unregisters the same delegate that Awake registered.
            Share<MessageCenter>.shared.UnRegister("WM.TROOP.SELECTCHANGED", ToggleExpUI);
        }
        #endregion
    }
}
