/*
 * Builds and refreshes the battle ability bar for the selected troop. UpdateTroopAbilityUI is
 * called directly or through MessageCenter messages. It stores the troop in _lastTroop and removes
 * used-up abilities. It then walks ListAbility and sends each ability to the shared
 * advanced-command panels, to a pooled passive icon slot, or to a pooled button that UpdateActive
 * fills in. UpdateAbilities later refreshes the cooldown masks and counts of visible buttons from
 * _lastTroop without rebuilding them. Click handlers find their ability through the item's
 * AbilityIndex when clicked, so that index must stay in step with ListAbility.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Mivador.Unit;

namespace Mivador.UI
{
    public class UI_BattleUI_TroopAbility : MonoBehaviour
    {
        /// <summary>
        /// Pool of ability buttons. It only grows, in SpawnButtons, and buttons that are not needed
        /// are hidden rather than destroyed.
        /// </summary>
        private List<UI_BattleUI_TroopAbility_Item> _abilityButtonItems = new List<UI_BattleUI_TroopAbility_Item>();

        /// <summary>
        /// ability button prefab
        /// </summary>
        public GameObject PrefabAbilityButton;

        [Header("A gameobject that contains information where passive abilities should display ")]
        public RectTransform RTPassiveAbilityPos;

        [Header("UGUI prefab that is used to display passive abilities information")]
        public GameObject PrefabPassiveAbilityUGUI;

        [Header("background image that we have to update its size to fit contents when the ability count is changed")]
        public Image ImgBackGround;

        [Header("Yellow Border")]
        public Image ImgBackGroundBorder;

        [SerializeField]
        private Mivador.Unit.UI_BattleUI_TroopAbility_AdvancedCommand m_AdvancedCommand;

        /// <summary>
        /// Holds one pre-built passive icon per child of RTPassiveAbilityPos; passive abilities
        /// beyond this count get no icon.
        /// </summary>
        private List<GameObject> _listPassiveAbilityUGUIObject = new List<GameObject>();
        /// <summary>
        /// Static, so every instance of this component shares it. UpdateTroopAbilityUI removes
        /// destroyed entries and adds the serialized m_AdvancedCommand when no live entry remains.
        /// </summary>
        public static readonly HashSet<Mivador.Unit.UI_BattleUI_TroopAbility_AdvancedCommand> AdvCommands = new HashSet<Unit.UI_BattleUI_TroopAbility_AdvancedCommand>();
        /// <summary>
        /// The troop whose abilities are on screen. When the selected troop escorts another, this
        /// holds the escort target instead.
        /// </summary>
        private Mivador.Unit.Troop _lastTroop;
        public const string MsgUpdate = "UpdateAbilities";
        public const string MsgUpdateUI = "UpdateTroopAbilityUI";

        void Awake()
        {
            // Registers with the shared MessageCenter, paired with UnRegister in OnDestroy. It
            // then builds the passive slots so they exist before the first refresh.
            Share<MessageCenter>.shared.Register(this, true);
            InitPassiveAbilityUGUI();
        }

        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }

        /// create UGUI for passive target
        private void InitPassiveAbilityUGUI()
        {
            // Iterating a Transform visits its direct children, so each child anchor gets one
            // hidden passive icon.
            foreach (Transform posTrans in RTPassiveAbilityPos)
            {
                GameObject go = Instantiate(PrefabPassiveAbilityUGUI, posTrans);
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                go.SetActive(false);
                _listPassiveAbilityUGUIObject.Add(go);
            }
            // Starts with the passive view off; ResizeView reads this toggle to choose which
            // scroll views are shown.
            if (passiveToggle)
            {
                passiveToggle.isOn = false;
            }
        }
        [OnMessage("WM.UI.UPDATETROOPABILITY")]
        private void OnMsgUpdateTroopAbility(object troop, object a)
        {
            Mivador.Unit.Troop t = troop as Mivador.Unit.Troop;
            if (t != null && t.IsLocalTroop == false)
            {    // 非本地干员不在操作队列, 操作界面不再响应任何事件
                return;
            }
            // Refreshes only when the message names the troop already shown. A null troop while
            // nothing is shown also passes here and ends in DisableAll.
            if (t == _lastTroop)
            {
                UpdateTroopAbilityUI(t);
            }
        }

        [OnMessage("WM.GAME.RESETSCENE")]
        private void OnResetScene(object w, object a)
        {
            DisableAll();
        }
        [OnMessage(MsgUpdate)]
        private void OnMsgUpdateAbilitis(object w, object a)
        {
            UpdateAbilities();
        }

        [OnMessage(MsgUpdateUI)]
        private void OnMsgUpdateUI(object w, object a)
        {
            // An argument that is not a Troop becomes null here, which hides every button.
            UpdateTroopAbilityUI(w as Mivador.Unit.Troop);
        }

        /// <summary>
        /// Refreshes only buttons that are active in the hierarchy, reading CurrentListAbility at
        /// each button's AbilityIndex and skipping indices past the end of that list. Does nothing
        /// until a troop has been shown.
        /// </summary>
        public void UpdateAbilities()
        {
            if (_lastTroop == null)
            {
                return;
            }

            for (int i = 0; i < _abilityButtonItems.Count; i++)
            {
                UI_BattleUI_TroopAbility_Item item = _abilityButtonItems[i];
                if (item.gameObject.activeInHierarchy)
                {
                    if (item.AbilityIndex < _lastTroop.CurrentListAbility.Count)
                    {
                        // The mask covers the part of the charge that is not ready. Percent 0.25
                        // gives fillAmount 0.75, and a ready ability (Percent 1) leaves the mask
                        // empty.
                        item.AbilityMask.fillAmount = 1.0f - _lastTroop.CurrentListAbility[item.AbilityIndex].Percent;
                        item.UpdateAbilityCount(_lastTroop.CurrentListAbility[item.AbilityIndex].Count, _lastTroop.CurrentListAbility[item.AbilityIndex].MaxCount);
                        item.UpdateAbility(_lastTroop.CurrentListAbility[item.AbilityIndex]);
                    }
                }
            }
        }

        private void DisableAll()
        {
            foreach (UI_BattleUI_TroopAbility_Item item in _abilityButtonItems)
            {
                item.gameObject.SetActive(false);
            }
            foreach (var item in _listPassiveAbilityUGUIObject)
            {
                item.SetActive(false);
            }
            // Passing a null troop resets the advanced command panels too.
            foreach (var item in AdvCommands)
            {
                item.ResetBtnStatus(null, false);
            }
        }

        /// <summary>
        /// Removes abilities from ListAbility that are spent (Count 0), cannot restore and are not
        /// passive. It also removes every ListAbilityOrg entry with the same AbilityID. The loop
        /// runs backwards so removals do not shift indices it has yet to visit. Any exception is
        /// caught, and removal stops at that point.
        /// </summary>
        private void RemoveUsedup(Troop troop)
        {
            try
            {
                var list = troop.ListAbility;
                for (int i = list.Count - 1; i >= 0; --i)
                {
                    ITroopAbility ab = list[i];
                    if (!ab.CanRestore && ab.Count == 0 && ab.AbilityType != TroopAbilityBase.TroopAbilityTypeEnum.PassiveAbility)
                    {
                        list.RemoveAt(i);
                        for (int j = troop.ListAbilityOrg.Count - 1; j >= 0; --j)
                        {
                            if (troop.ListAbilityOrg[j].AbilityID == ab.AbilityID)
                            {
                                troop.ListAbilityOrg.RemoveAt(j);
                            }
                        }
                    }
                }
            }
            catch { }
        }

        [SerializeField]
        private ScrollRect activeView;
        [SerializeField]
        private ScrollRect consumeView;
        [SerializeField]
        private ScrollRect passiveView;
        [SerializeField]
        private Toggle passiveToggle; ///view 专用
        [SerializeField]
        private int maxWidth = 350;

        /// <summary>
        /// Fills one pooled button for ability ab: icons, the siege-machine and tent variants,
        /// count, hotkey, enabled state and click handler, then the button status. It reads
        /// _lastTroop.ListAbility at item.AbilityIndex, so the caller must set AbilityIndex and
        /// _lastTroop first.
        /// </summary>
        private void UpdateActive(UI_BattleUI_TroopAbility_Item item, ITroopAbility ab, bool isShown)
        {
            TroopAbilityUIBtn abilityBtn = item.GetComponentInChildren<TroopAbilityUIBtn>();
            // AbilitySetterUI callback
            abilityBtn.Ability = ab;
            item.AbilityMask.sprite = ab.UIIcon;
            item.AbilityIcon.sprite = ab.UIIcon;
            item.Icon_OperatorGetOffSiegeMachine.sprite = ab.UIIcon;

            if (null != item.TentLimitlessPortrait)
            {
                item.TentLimitlessPortrait.sprite = ab.UIIcon;
            }

            // Only the siege-machine dismount ability shows this overlay. The else branch hides it
            // again because buttons are reused across abilities.
            if (ab is AbilityOperatorGetOffSiegeMachine)
            {
                item.GameObjectOperatorGetOffSiegeMachine.SetActive(true);
            }
            else
            {
                item.GameObjectOperatorGetOffSiegeMachine.SetActive(false);
            }
            #region 无限帐篷专用
            if (ab is AbilityExitTent_TentLimitless tent)
            {
                item.TentLimitlessRoot.SetActive(true);
                foreach (var tousch in item.TentLimitlessExtraItems)
                {
                    tousch.SetActive(true);
                }
                // Any failure while reading the portrait name chain leaves the name blank instead
                // of stopping the refresh.
                try
                {
                    item.TentLimitlessName.text = tent.parentTroop.Data.CustomizedPortrait.CharacterName;
                }
                catch
                {
                    item.TentLimitlessName.text = "";
                }
            }
            else
            {
                foreach (var tousch in item.TentLimitlessExtraItems)
                {
                    tousch.SetActive(false);
                }
                item.TentLimitlessRoot.SetActive(false);
            }
            #endregion
            // update ability count
            {
                // GetComponentInChildren also searches the item's own object, so item2 may be item
                // itself.
                UI_BattleUI_TroopAbility_Item item2 = item.GetComponentInChildren<UI_BattleUI_TroopAbility_Item>();
                item2.UpdateAbilityCount(ab.Count, ab.MaxCount);
                item2.UpdateHotKey(ab.HotKey);
                item2.ShowHotKey(isShown);

                // for shared ability
                if (ab.Shared)
                {
                    // for sharing ab(construction sapper)
                    if (ab.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.Constructing)
                    {
                        // Constructing abilities that are shared take their count from the save
                        // inventory entry whose InstID matches the AbilityID. Values are clamped
                        // to 0 or above, and a missing entry counts as 0.
                        ab.Count = Mathf.Max(0,
                            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.Inventory.ListData
                            .Find(e=> e.InstID == ab.AbilityID)?.Count ?? 0
                            );
                    }

                    // The item is enabled only while uses remain; for shared constructing
                    // abilities this is the inventory count just written.
                    item2.EnableItem(ab.Count != 0);
                }
                else
                {
                    item2.EnableItem(ab.Count != 0);
                }
            }

            item.gameObject.SetActive(true);
            // Clears listeners left from earlier fills before adding one, so a reused button
            // triggers only one handler per click.
            item.AbilityButton.onClick.RemoveAllListeners();
            // to ensure "item.AbilityIndex" is correct
            item.AbilityButton.onClick.AddListener(() =>
            {
                if (!item.AbilityButton.IsInteractable())
                {
                    return;
                }
                // Returns if no troop is shown any more, or if its list has become too short for
                // this button's index since the handler was added.
                if(null == _lastTroop || _lastTroop.ListAbility.Count <= item.AbilityIndex)
                {
                    return;
                }

                var _ = _lastTroop.enabled;

                var ability = _lastTroop.ListAbility[item.AbilityIndex];

                // this item is not "pressable"
                if(ability.Count == 0 ||
                    ability.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.PassiveAbility ||
                    ability.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.Interactive)
                {
                    return;
                }

                // Triggers only when fully charged. Percent is compared approximately because it
                // is a float.
                if (Mathf.Approximately(ability.Percent, 1.0f) &&
                    null != _lastTroop)
                {
                    _lastTroop?.TriggerAbility(ability);
                }
            });



            // Status comes from ListAbility at AbilityIndex, which UpdateTroopAbilityUI sets to
            // ab's own index.
            abilityBtn.UpdateStatus(
                _lastTroop.ListAbility[item.AbilityIndex].Count == 0
                    ? TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Disabled
                    : TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Normal);
        }

        private void SpawnButtons(int count)
        {
            // Instantiates buttons under this transform until the pool holds count items. Existing
            // items are kept, so a smaller count does nothing.
            while (_abilityButtonItems.Count < count)
            {
                var item = Instantiate(PrefabAbilityButton, transform);
                var itemObj = item.GetComponent<Mivador.UI.UI_BattleUI_TroopAbility_Item>();
                _abilityButtonItems.Add(itemObj);
            }
        }

        /// <summary>
        /// In sub-menu mode this hides the whole bar. Otherwise it sets background width = left
        /// padding + right padding + 90 per counted button + 260. For example, padding 10 and 10
        /// with 3 buttons gives 10 + 10 + 270 + 260 = 550.
        /// </summary>
        private void UpdateLayout(int activeSkillCount, bool subMenuMode)
        {
            gameObject.SetActive(!subMenuMode);

            if (!ImgBackGround)
            {
                return;
            }
            // get required parameters
            // Assume ImgBackGround is child of scrollRect->viewport->BackGround
            var horiLayoutGroup = GetComponent<HorizontalLayoutGroup>();
            var rtImgBackGround = ImgBackGround.GetComponent<RectTransform>();

            var backgroundSize = rtImgBackGround.sizeDelta;
            float tmp =
                horiLayoutGroup.padding.left +       //左内边距
                horiLayoutGroup.padding.right +      //右内边距
                activeSkillCount * 90.0f +      //inactive ability count
                1 * 260.0f;                     //active ability count
            backgroundSize.x = tmp;
            rtImgBackGround.sizeDelta = backgroundSize;

            ImgBackGround.gameObject.SetActive(!subMenuMode);
            // Forces the background's parent layout to rebuild now, so the new width applies this
            // frame.
            LayoutRebuilder.ForceRebuildLayoutImmediate(rtImgBackGround.transform.parent.GetComponent<RectTransform>());
        }

        /// <summary>
        /// Rebuilds the whole bar for troop t, in this order: tint the border, swap t for its
        /// escort target, store _lastTroop, reset the advanced panels, remove used-up abilities,
        /// then assign buttons. The order matters because UpdateActive and the click handlers read
        /// _lastTroop.
        /// </summary>
        public void UpdateTroopAbilityUI(Troop t)
        {
            if (ImgBackGroundBorder)
            {
                if (null != t && (t.HasOperators || null != t.EscortTarget))
                {
                    // Half-intensity white, alpha included, marks a troop that has operators or
                    // escorts another.
                    ImgBackGroundBorder.color = Color.white * 0.5f;
                }
                else
                {
                    ImgBackGroundBorder.color = Color.white;
                }
            }

            if(null != t && null != t.EscortTarget)
            {
                t = t.EscortTarget;
            }

            _lastTroop = t;

            // Unity's overloaded bool test is false for destroyed objects, so this removes panels
            // whose objects are gone.
            AdvCommands.RemoveWhere(m => !m);
            if(AdvCommands.Count(m => m) == 0 && m_AdvancedCommand)
            {
                // if no advanced command is prepared, use the first one.
                AdvCommands.Add(m_AdvancedCommand);
            }

            if (t == null)
            {
                DisableAll();
                return;
            }
            RemoveUsedup(t);

            // Sub-menu mode means CurrentListAbility is a different list object from ListAbility.
            // In that mode buttons are not interactable and UpdateLayout hides the bar.
            var subMenuMode = !ReferenceEquals(_lastTroop.ListAbility,
                _lastTroop.CurrentListAbility);

            // The advanced panels get drive mode only for a real troop outside sub-menu mode.
            var isDrive = !subMenuMode && _lastTroop.IsRealTroop;

            foreach (var item in AdvCommands)
            {
                item.ResetBtnStatus(_lastTroop, isDrive);
            }
            
            var list = _lastTroop.ListAbility;
            SpawnButtons(list.Count);

            var passiveIndex = 0;
            var activeSkillIndex = 0;
            foreach(var item in _listPassiveAbilityUGUIObject)
            {
                item.SetActive(false);
            }

            // Negative statuses block button types below: HeroNegativeStatusLazy disables
            // constructing abilities, and HeroNegativeStatusWarWeary disables active abilities.
            var allowInactiveTroops = !t.ContainsProperty("HeroNegativeStatusLazy");
            var allowWarWeary = !t.ContainsProperty("HeroNegativeStatusWarWeary");
            

            for (int i = 0; i < list.Count; i++)
            {
                // The slot is indexed by activeSkillIndex, not i, so passive, trait and advanced
                // entries use no button. The next active ability fills the same slot, and slots
                // from activeSkillIndex onward are hidden after the loop.
                UI_BattleUI_TroopAbility_Item item = _abilityButtonItems[activeSkillIndex];
                var ability = list[i];

                item.AbilityButton.gameObject.SetActive(true);

                // OnShown decides both whether the item is visible and whether its hotkey label
                // shows.
                bool isShown = ability.OnShown(_lastTroop);

                var execHost = AdvCommands.FirstOrDefault(m => m);
                // Abilities claimed by the first live advanced panel go to every panel instead of
                // getting a button.
                if(execHost != null && execHost.Contains( ability.AbilityID))
                {
                    // AdvCommands
                    foreach(var host in AdvCommands)
                    {
                        host.UpdateAdvanced(_lastTroop, ability.AbilityID, ability);
                    }
                }
                else if (ability.AbilityType != TroopAbilityBase.TroopAbilityTypeEnum.Trait)
                {
                    if (ability.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.PassiveAbility ||
                        ability.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.Interactive)
                    {
                        // Passive or interactive abilities without an icon are skipped entirely,
                        // including the visibility update at the end of the loop.
                        if (ability.UIIcon == null)
                        {
                            continue;
                        }
                        if (passiveIndex < _listPassiveAbilityUGUIObject.Count)
                        {
                            _listPassiveAbilityUGUIObject[passiveIndex].transform.Find("Image_Icon").GetComponent<Image>().sprite = ability.UIIcon;
                            _listPassiveAbilityUGUIObject[passiveIndex].SetActive(true);

                            // AbilitySetterUI callback
                            _listPassiveAbilityUGUIObject[passiveIndex].GetComponentInChildren<TroopAbilityUIBtn>().Ability = ability;
                        }
                        // Counted even when no slot is left, so all later passive abilities also
                        // get no icon.
                        ++passiveIndex;
                    }
                    else
                    {
                        item.AbilityIndex = i;
                        // Starts interactable only outside sub-menu mode; the negative-status
                        // checks below can only turn it off.
                        item.AbilityButton.interactable = ReferenceEquals(_lastTroop.ListAbility, _lastTroop.CurrentListAbility);

                        if (ability.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.ActiveAbility)
                        {
                            item.AbilityButton.interactable &= allowWarWeary;
                        }
                        else if (ability.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.Constructing)
                        {
                            item.AbilityButton.interactable &= allowInactiveTroops;
                        }

                        UpdateActive(item, ability, isShown);
                        ++activeSkillIndex;
                    }
                }
                item.gameObject.SetActive(isShown);
            }

            // Hides leftover pooled buttons that this troop does not need.
            for (int i = activeSkillIndex; i < _abilityButtonItems.Count; ++i)
            {
                _abilityButtonItems[i].gameObject.SetActive(false);
            }

            UpdateLayout(activeSkillCount: activeSkillIndex, subMenuMode: subMenuMode);
        }

        /// <summary>
        /// Shows either the passive view or the active and consume views, depending on
        /// passiveToggle. With no toggle, the passive view stays hidden.
        /// </summary>
        private void ResizeView()
        {
            bool passiveViewVisible = false;
            if (passiveToggle)
            {
                passiveViewVisible = passiveToggle.isOn;
            }
            UpdateViewWidth(passiveView, passiveViewVisible);
            UpdateViewWidth(activeView, !passiveViewVisible);
            UpdateViewWidth(consumeView, !passiveViewVisible);
        }

        /// <summary>
        /// Moves an item from under this transform into the active view's content. Does nothing
        /// when there is no active view.
        /// </summary>
        private void RelocateActive(Transform item)
        {
            if (!activeView)
            {
                return;
            }
            
            if (item.IsChildOf(transform))
            {
                item.SetParent(activeView.content);
            }
        }

        /// <summary>
        /// Deactivates the view when its content has no self-active child. Otherwise it fades the
        /// CanvasGroup and eases the view's width toward the content width, or toward 0 when not
        /// visible.
        /// </summary>
        private void UpdateViewWidth(ScrollRect scrollView, bool visible)
        {
            if (!scrollView)
            {
                return;
            }

            var canvasGroup = scrollView.GetComponent<CanvasGroup>();
            if (canvasGroup)
            {
                canvasGroup.alpha = visible ? 1 : 0;
            }

            bool hasChildrenEnabled = false;
            for (int i = 0; i < scrollView.content.childCount; ++i)
            {
                if (scrollView.content.GetChild(i).gameObject.activeSelf)
                {
                    hasChildrenEnabled = true;
                    break;
                }
            }
            scrollView.gameObject.SetActive(hasChildrenEnabled);

            if (!hasChildrenEnabled)
            {
                return;
            }

            // 1. caculate width
            float width = scrollView.content.sizeDelta.x;

            // 2. set new width
            var scrollVewRT = scrollView.GetComponent<RectTransform>();
            var size = scrollVewRT.sizeDelta;
            width = visible ? width : 0;
            // At 60 fps unscaledDeltaTime is about 0.0167, so each call closes about 25% of the
            // remaining gap, regardless of Time.timeScale. It takes repeated calls to reach the
            // target.
            size.x = Mathf.Lerp(size.x, width, Time.unscaledDeltaTime * 15);
            scrollVewRT.sizeDelta = size;
        }
    }
}
