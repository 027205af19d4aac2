/*
 * Shows the possession panel for the troop of the unit the player possesses: portrait, name, HP
 * bar, soldier count and ability buttons. "WM_BATTLE_POSSESS_START" records the unit and builds
 * the panel, "WM_BATTLE_POSSESS_STOP" hides it, and "WM.UI.UPDATETROOPABILITY" rebuilds it for the
 * same local troop. The rebuild prunes spent abilities that cannot restore and collects those
 * usable in possess mode into m_ListAbility. It also grows a reusable pool of button items to
 * match. Update then refreshes HP, counts and cooldown masks each frame, pairing m_ListAbility
 * with the pool by index, so the two must stay in step.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using Mivador.Unit;

namespace Mivador.UI
{
    public class UI_BattleUI_PossessMode : MonoBehaviour
    {
        [Header("技能按钮预制体")]
        [SerializeField]
        private GameObject PrefabAbilityButton;

        [Header("按钮 父节点")]
        [SerializeField]
        private Transform m_rootOfAbilityButton;

        [Header("头像")]
        [SerializeField]
        private Image m_ImgPortrait;

        [Header("角色名字")]
        [SerializeField]
        private Text m_CharacterName;
        [Header("HP")]
        [SerializeField]
        private Image m_HP;
        [Header("士兵数量")]
        [SerializeField]
        private Text m_UnitCount;

        RectTransform m_rtRoot = null;
        Troop _lastTroop;
        TroopUnit m_lastPossessUnit;
        /// <summary>
        /// Pool of button items that only grows; items beyond the current ability count are
        /// deactivated rather than destroyed.
        /// </summary>
        List<UI_BattleUI_TroopAbility_Item> _abilityButtonItems = new List<UI_BattleUI_TroopAbility_Item>();

        public List<ITroopAbility> m_ListAbility = new List<ITroopAbility>();
        /// <summary>
        /// Update copies m_ListAbility here each frame and iterates the copy, so a change to
        /// m_ListAbility during an ability update does not break the enumeration.
        /// </summary>
        List<ITroopAbility> m_ListAbilityTmp = new List<ITroopAbility>();

        protected void Awake()
        {
            // Registers before the deactivation below, so the [OnMessage] handlers keep receiving
            // messages while the panel is hidden; OnDestroy unregisters.
            Share<MessageCenter>.shared.Register(this);
            m_rtRoot = GetComponent<RectTransform>();
            // Hidden at start; only the possess-start message shows it.
            gameObject.SetActive(false);
        }

        protected void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        [OnMessage("WM_BATTLE_POSSESS_START")]
        void OnMsgStartPossess(object w, object l)
        {
            // Resets the panel's anchored position every time possession starts.
            m_rtRoot.anchoredPosition = Vector2.zero;
            gameObject.SetActive(true);
            var troopUnit = w as TroopUnit;

            if (troopUnit != null)
            {
                m_lastPossessUnit = troopUnit;

                if (troopUnit.ParentTroop != null)
                {
                    // Toggle groups are switched off both when possession starts and when it
                    // stops.
                    troopUnit.ParentTroop.ToggleOffAllToggleGroup();
                }

                // Called even when ParentTroop is null, in which case UpdateTroopPossessAbilityUI
                // hides the whole panel.
                UpdateTroopPossessAbilityUI(troopUnit.ParentTroop);
                if (troopUnit.ParentTroop != null)
                {
                    troopUnit.ParentTroop.HoldRadius = -1;
                }
            }
            else
            {
                m_lastPossessUnit = null;
                // A payload that is not a TroopUnit forgets the unit and hides the panel.
                HideUI(true, true);
            }
        }

        [OnMessage("WM_BATTLE_POSSESS_STOP")]
        void OnMsgExitPossess(object w, object l)
        {
            // The stop payload is not read; the unit stored at start is used.
            if (m_lastPossessUnit != null && m_lastPossessUnit.ParentTroop != null)
            {
                m_lastPossessUnit.ParentTroop.ToggleOffAllToggleGroup();
            }
            HideUI(true, true);
        }

        [OnMessage("WM.UI.UPDATETROOPABILITY")]
        void OnMsgUpdateTroopAbility(object w, object l)
        {
            var t = w as Troop;
            // Non-local troops are ignored. Any other payload refreshes only when it equals
            // _lastTroop; a non-Troop payload casts to null, which matches only while _lastTroop
            // is also null, and then hides the panel.
            if(t != null)
            {
                if(t.IsLocalTroop == false)
                {
                    return;
                }
            }

            if (w as Troop == _lastTroop)
                UpdateTroopPossessAbilityUI(w as Troop);
        }

        void Update()
        {
            // Nothing updates until a refresh has set a troop.
            if (_lastTroop == null)
                return;

            if (m_lastPossessUnit != null && m_lastPossessUnit.Health != null)
            {
                m_HP.fillAmount = m_lastPossessUnit.Health.Percent;
            }
            else
            {
                m_HP.fillAmount = 0;
            }

            // Example: InitUnitCount 6 with 4 units left shows "4/5"; InitUnitCount 1 or missing
            // data shows "0/0".
            var initUnitCount = _lastTroop.Data == null ? 0 : _lastTroop.Data.InitUnitCount - 1; //放过来的剑士不再包含队长
            if (_lastTroop.Data == null || initUnitCount <= 0)
            {
                m_UnitCount.text = "0/0";
            }
            else
            {
                m_UnitCount.text = string.Format("{0}/{1}", _lastTroop.Units.Count, initUnitCount);
            }

            int abilityIndex = 0;

            m_ListAbilityTmp.Clear();
            m_ListAbilityTmp.AddRange(m_ListAbility);

            foreach (var a in m_ListAbilityTmp)
            {
                if (abilityIndex >= _abilityButtonItems.Count)
                {
                    break;
                }

                // Ability i pairs with pool item i; an inactive item is skipped but still uses its
                // index, so later abilities stay aligned.
                var ui = _abilityButtonItems[abilityIndex];
                abilityIndex++;
                if (ui.gameObject.activeSelf == false)
                {
                    continue;
                }
                // The mask covers the part still recharging: Percent 0.25 gives fill 0.75, and a
                // full Percent of 1 empties it.
                ui.AbilityMask.fillAmount = 1 - a.Percent;
                ui.UpdateAbility(a);
            }

        }

        private void HideUI(bool hidePortraitPanel, bool hideAbilityPanel)
        {
            // Both flags true deactivates the whole panel; otherwise only the button root follows
            // hideAbilityPanel. For example, (false, true) hides just the buttons, and (true,
            // false) shows them and leaves the panel active.
            if (hidePortraitPanel & hideAbilityPanel)
            {
                gameObject.SetActive(false);
            }
            else
            {
                m_rootOfAbilityButton.gameObject.SetActive(!hideAbilityPanel);
            }
        }

        private void UpdateTroopPossessAbilityUI(Troop t)
        {
            // Assigned before the null check, so a null troop also stops Update's refresh.
            _lastTroop = t;
            if (_lastTroop == null)
            {
                HideUI(true, true);
                return;
            }

            #region //----更新角色头像
            {
                try
                {
                    // An exception keeps the remaining fields as they were: a portrait failure
                    // leaves the old sprite and name.
                    m_ImgPortrait.sprite = MivadorTextureUtility.SpriteFromTexture2D(_lastTroop.Data.CustomizedPortrait.TAvatar);
                    m_CharacterName.text = _lastTroop.Data.CustomizedPortrait.CharacterName;
                }
                catch
                {
                }
            }
            #endregion

            #region //----删除已用尽且不可恢复的技能
            try
            {
                var lst = _lastTroop.ListAbility;
                // Walks backwards so RemoveAt does not shift entries not yet visited. An ability
                // is removed only when it cannot restore, its Count is 0 and it is not passive.
                // Every entry in ListAbilityOrg with the same AbilityID goes too, and errors are
                // swallowed.
                for (int i = lst.Count - 1; i >= 0; --i)
                {
                    var ability = lst[i];
                    if (ability.CanRestore == false)
                    {
                        if (ability.Count == 0)
                        {
                            if (ability.AbilityType != TroopAbilityBase.TroopAbilityTypeEnum.PassiveAbility)
                            {
                                lst.RemoveAt(i);

                                for (int j = _lastTroop.ListAbilityOrg.Count - 1; j >= 0; --j)
                                {
                                    if (_lastTroop.ListAbilityOrg[j].AbilityID == ability.AbilityID)
                                    {
                                        _lastTroop.ListAbilityOrg.RemoveAt(j);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            #endregion

            #region //----获取(主动 + 被动)技能列表
            {
                // Rebuilt from scratch on each refresh.
                m_ListAbility.Clear();
                //获取 (主动 ＋ 被动) 技能列表
                foreach (var ability in _lastTroop.ListAbility)
                {
                    if (ability.AvailableInPossessMode)
                    {
                        m_ListAbility.Add(ability);
                    }
                }
            }
            #endregion

            #region //----没有技能按钮时
            {
                if (m_ListAbility.Count == 0)
                {
                    // With no usable abilities only the button root is hidden; the portrait, HP
                    // and count stay, and _lastTroop remains set, so Update keeps refreshing them.
                    HideUI(false, true);
                    return;
                }
            }

            #endregion

            m_rootOfAbilityButton.gameObject.SetActive(true);
            var listAbility = m_ListAbility;

            //----创建技能按钮示例
            while (PrefabAbilityButton && _abilityButtonItems.Count < listAbility.Count)
            {
                // Grows the pool to at least the ability count and never shrinks it; without a
                // prefab no buttons are created, and the loop below is bounded by the pool size.
                var abilityButton = GameObject.Instantiate(PrefabAbilityButton, m_rootOfAbilityButton);
                var item = abilityButton.GetComponent<UI_BattleUI_TroopAbility_Item>();
                _abilityButtonItems.Add(item);
            }

            // "HeroNegativeStatusLazy" blocks Constructing abilities and
            // "HeroNegativeStatusWarWeary" blocks ActiveAbility ones.
            bool buildable = !t.ContainsProperty("HeroNegativeStatusLazy");
            bool abilityable = !t.ContainsProperty("HeroNegativeStatusWarWeary");

            for (int index = 0; index < _abilityButtonItems.Count && index < listAbility.Count; ++index)
            {
                var item = _abilityButtonItems[index];
                var ability = listAbility[index];

                //----刷新技能图标
                item.AbilityButton.gameObject.SetActive(true);
                // OnShown decides both the item's final visibility and whether its hotkey is
                // displayed.
                var abilityVisible = ability.OnShown(_lastTroop);

                // Trait, passive and interactive abilities skip this setup; for them only the
                // item's visibility is set below.
                if ((ability.AbilityType != TroopAbilityBase.TroopAbilityTypeEnum.Trait) &&
                    (ability.AbilityType != TroopAbilityBase.TroopAbilityTypeEnum.PassiveAbility)
                     && (ability.AbilityType != TroopAbilityBase.TroopAbilityTypeEnum.Interactive)
                    )
                {
                    // A reference comparison: while CurrentListAbility is another list object,
                    // every button here is disabled. An ActiveAbility also needs no WarWeary
                    // status, for example.
                    item.AbilityButton.interactable = _lastTroop.ListAbility == _lastTroop.CurrentListAbility;
                    if(listAbility[index].AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.ActiveAbility)
                    {
                        item.AbilityButton.interactable = item.AbilityButton.interactable && abilityable;
                    }

                    if (listAbility[index].AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.Constructing)
                    {
                        item.AbilityButton.interactable = item.AbilityButton.interactable && buildable;
                    }

                    var uiBtn = item.GetComponentInChildren<TroopAbilityUIBtn>();
                    uiBtn.Ability = listAbility[index];
                    item.AbilityMask.sprite = listAbility[index].UIIcon;
                    item.AbilityIcon.sprite = listAbility[index].UIIcon;
                    item.Icon_OperatorGetOffSiegeMachine.sprite = listAbility[index].UIIcon;

                    if (listAbility[index] is AbilityOperatorGetOffSiegeMachine)
                    {
                        item.GameObjectOperatorGetOffSiegeMachine.SetActive(true);
                    }
                    else
                    {
                        item.GameObjectOperatorGetOffSiegeMachine.SetActive(false);
                    }

                    var itemScript = item.GetComponentInChildren<UI_BattleUI_TroopAbility_Item>();
                    itemScript.UpdateAbilityCount(
                        listAbility[index].Count,
                        listAbility[index].MaxCount
                        );
                    itemScript.UpdateHotKey(listAbility[index].HotKey);

                    itemScript.ShowHotKey(abilityVisible);

                    if (listAbility[index].Shared)
                    {
                        if (listAbility[index].AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.Constructing)
                        {
                            // Shared construct abilities take their count from the save inventory,
                            // clamped at 0. If no item matches, the count is 0.
                            var savedItem = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.Inventory.ListData.Find(
                                    (i) => { return i.InstID == listAbility[index].AbilityID; }
                                    );
                            // For example, a saved Count of -3 becomes 0, which disables the item
                            // below.
                            listAbility[index].Count = savedItem == null ? 0 : Mathf.Max(0, savedItem.Count);
                        }
                        itemScript.EnableItem(listAbility[index].Count != 0);
                    }
                    else
                    {
                        itemScript.EnableItem(listAbility[index].Count != 0);
                    }

                    // The click handler looks the ability up by this index in m_ListAbility at
                    // click time, so after a rebuild a pooled button fires whatever ability now
                    // sits at its index.
                    item.AbilityIndex = index;
                    item.gameObject.SetActive(true);

                    // Replaces the listeners on every rebuild, so a pooled button keeps a single
                    // handler.
                    item.AbilityButton.onClick.RemoveAllListeners();
                    item.AbilityButton.onClick.AddListener(() =>
                    {
                        //角色不能攻击 或者在本次战斗中能力点耗尽了
                        if (item.AbilityButton.IsInteractable() == false)
                        {
                            return;
                        }

                        if (_lastTroop == null)
                        {
                            return;
                        }

                        // Guards against the list having shrunk since the handler was added.
                        if (m_ListAbility.Count <= item.AbilityIndex)
                        {
                            return;
                        }

                        var abilitie = m_ListAbility[item.AbilityIndex];
                        if (abilitie.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.PassiveAbility || abilitie.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.Interactive)
                        {
                            return;
                        }

                        if(abilitie.Count == 0)
                        {
                            return;
                        }

                        // Triggers only when fully recharged: Percent 0.99 fails
                        // Mathf.Approximately and does nothing.
                        if (Mathf.Approximately(abilitie.Percent, 1) && null != _lastTroop)
                        {
                            _lastTroop?.TriggerAbility(abilitie);
                        }
                    });
                    uiBtn.UpdateStatus((m_ListAbility[item.AbilityIndex].Count == 0) ? TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Disabled : TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Normal);
                }

                // Overrides the SetActive(true) above: an ability whose OnShown returns false
                // keeps its slot but stays hidden.
                item.gameObject.SetActive(abilityVisible);
            }

            //----隐藏剩余技能按钮
            for (int i = m_ListAbility.Count; i < _abilityButtonItems.Count; ++i)
                _abilityButtonItems[i].gameObject.SetActive(false);

            // Forces the layout to rebuild at once, so added or hidden buttons are placed in this
            // frame.
            LayoutRebuilder.ForceRebuildLayoutImmediate(m_rtRoot);
        }
    }
}
