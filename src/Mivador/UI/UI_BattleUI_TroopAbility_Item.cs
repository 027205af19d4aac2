/*
 * Drives one pooled ability button: count indicators or count text, hotkey label, enabled or
 * disabled overlay, and the selection ring. The bar component fills it through UpdateAbilityCount,
 * UpdateHotKey, ShowHotKey and EnableItem and sets AbilityIndex. It calls UpdateAbility on
 * refresh, which also polls the stored hotkey and invokes the button's onClick. Each hotkey press
 * starts a short ease, and UpdateAbility does nothing until the ease finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using Mivador;
using Mivador.Unit;
using System.Collections.Generic;
using LORVIRA;

namespace Mivador.UI
{
    public class UI_BattleUI_TroopAbility_Item : MonoBehaviour
    {
        [Header("无限帐篷专用")]
        public GameObject TentLimitlessRoot;
        [Header("无限帐篷头像专用")]
        public Image TentLimitlessPortrait;
        [Header("名字")]
        public Text TentLimitlessName;
        [Header("无限帐篷, 额外显示的 UI 对象")]
        public List<GameObject> TentLimitlessExtraItems;

        [Header("used for ability icon ")]
        public Image AbilityIcon;

        [Header("used for ability cd ")]
        public Image AbilityMask;

        [Header("used for distable statuc ")]
        public Image AbilityDisable;

        public Button AbilityButton;

        [Header("obsoleted, instead of using text, we use texture to indicate count")]
        public Text AbilityAvailableCount;

        [Header("Text field for keyboard hotkey")]
        public Text AbilityHotKey;

        [Header("hotkey parent gameobject( this gameobject will be disabled if no hotkey)")]
        public GameObject AbilityHotKeyRoot;       

        [Header("prefab used to create count indicator")]
        public GameObject PrefabAbilityCount;

        [Header("Where to display ability count indicator")]
        public Transform ContainerAbilityCount;
        public Text TxtAbilityCount;

        public int MaxIndicatorCount = 5;
        /// <summary>
        /// Indicator pool. It only grows, and surplus entries are hidden.
        /// </summary>
        private List<GameObject> ListAbilityCountUGUI = new List<GameObject>();

        [Header("脱离攻城器技能专用")]
        public GameObject GameObjectOperatorGetOffSiegeMachine;
        [Header("脱离攻城器技能专用")]
        public Image Icon_OperatorGetOffSiegeMachine;
        [Header("脱离攻城器技能专用")]
        public GameObject Ring;

        /// <summary>
        /// Index into the troop's ability list. The bar sets it, and the click handler reads it
        /// when clicked.
        /// </summary>
        [HideInInspector]
        public int AbilityIndex;

        private KeyCode _hotkey;
        /// <summary>
        /// Runs a 0.1 s ease after a hotkey press; UpdateAbility returns early until it finishes.
        /// </summary>
        private LORVIRA.LORVIRAEase _ease = new LORVIRAEase();
        /// <summary>
        /// Uses text when maxCount exceeds MaxIndicatorCount and a text field exists; otherwise it
        /// shows one indicator per maximum use. With the default of 5, maxCount 8 and count 3 shows
        /// "3/8". maxCount 3 with count 1 shows three indicators, the first in state 1 and the
        /// others in state 0.
        /// </summary>
        public void UpdateAbilityCount(int count, int maxCount)
        {
            var useText = maxCount > MaxIndicatorCount && TxtAbilityCount != null;

            ContainerAbilityCount.gameObject.SetActive(!useText);
            if (TxtAbilityCount != null)
            {
                TxtAbilityCount.gameObject.SetActive(useText);
                // The text is written even while indicators are in use, so it is current if the
                // display mode switches.
                TxtAbilityCount.text = count.ToString() + "/" + maxCount.ToString();
            }

            if (!useText)
            {
                while (ListAbilityCountUGUI.Count < maxCount)
                {
                    GameObject go = Instantiate(PrefabAbilityCount, ContainerAbilityCount);
                    go.transform.localScale = Vector3.one;
                    MivadorRectTransformUtility.AdjustUGUIZPosition(go, 0);
                    ListAbilityCountUGUI.Add(go);
                }

                int index = 0;

                ListAbilityCountUGUI.ForEach(e =>
                {
                    // Indicators at index maxCount and beyond stay in the pool but are hidden.
                    e.SetActive( index < maxCount);

                    var activeSwitch = e.GetComponent<GameObjectActiveSwitch>();
                    if (activeSwitch != null)
                    {
                        activeSwitch.Show( index < count ? 1 : 0);
                    }
                    ++index;
                });
            }
        }

        /// <summary>
        /// Skips all work during the post-hotkey ease. It hides the ring when the button is not
        /// interactable, and does nothing while the button is inactive in the hierarchy.
        /// </summary>
        public void UpdateAbility(ITroopAbility ab)
        {
            if(!_ease.IsFinished)
            {
                return;
            }

            if (this.AbilityButton == null || !this.AbilityButton.IsInteractable())
            {
                Ring.SetActive(false);
                return;
            }

            if (this.AbilityButton.gameObject != null &&
                !this.AbilityButton.gameObject.activeInHierarchy)
            {
                return;
            }

            if(ab != null && 
                !string.IsNullOrEmpty(ab.GroupID) &&
                null != ab.TroopOwner )
            {
                // The ring marks this ability when it is the one the owning troop holds under its
                // GroupID property.
                var execAb = ab.TroopOwner.Property<ITroopAbility>(ab.GroupID);
                Ring.SetActive(execAb == ab);
            }
            else
            {
                Ring.SetActive(false);
            }

            // The hotkey is ignored while any modifier key is held.
            if(Input.GetKeyDown(_hotkey)  && !GameUtility.AnyModifierKeyPressed())
            {
                _ease.StartEasing(0.1f, LORVIRAEase.EaseType.linear, null);
                this.AbilityButton.onClick.Invoke();

                // play sound
                var playSound = this.AbilityButton.GetComponentInChildren<UI_ButtonPlaySound>();
                if (playSound != null)
                {
                    playSound.UIPlaySoundOnClick();
                }

                // Sets the status after the click: Pressed for abilities that select targets,
                // Normal for grouped ones, Selected for the rest.
                var _abBtn = this.AbilityButton.GetComponentInChildren<TroopAbilityUIBtn>();
                if(null != _abBtn)
                {
                    if(_abBtn.Ability is ITroopAbilityHasTargetSelector)
                    {
                        _abBtn.UpdateStatus(TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Pressed);
                    }
                    else if(!string.IsNullOrEmpty(_abBtn.Ability.GroupID))
                    {
                        _abBtn.UpdateStatus(TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Normal);
                    }
                    else
                    {
                        _abBtn.UpdateStatus(TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Selected);
                    }
                }
            }
        }

        public void ShowHotKey(bool show)
        {
            AbilityHotKey.gameObject.SetActive(show);
        }

        /// <summary>
        /// The label text changes only for a real key. With KeyCode.None the root is hidden instead
        /// and the old text stays.
        /// </summary>
        public void UpdateHotKey(KeyCode hotkey)
        {
            _hotkey = hotkey;
            
            bool hasHotKey = hotkey != KeyCode.None;

            if(hasHotKey)
            {
                AbilityHotKey.text = hotkey.ToString();
            }

            if (null != AbilityHotKeyRoot)
            {
                AbilityHotKeyRoot.SetActive(hasHotKey);
            }
        }

        /// <summary>
        /// A disabled item swaps the cooldown mask for the disable overlay.
        /// </summary>
        public void EnableItem(bool enable)
        {
            AbilityDisable.gameObject.SetActive(!enable);
            AbilityMask.gameObject.SetActive(enable);
        }


    }
}
