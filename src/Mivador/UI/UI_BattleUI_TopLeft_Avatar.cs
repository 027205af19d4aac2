/*
 * Keeps a row of portrait toggles in sync with the local troops, one per troop, and turns that row
 * into the battle's troop selection. Messages from the shared message center drive it: troop
 * create, remove, update and reorder messages add, grey out, refresh or move portraits, and
 * select-changed messages tick the matching toggle. A user's toggle change goes the other way,
 * sending the select-changed message and switching the battle state machine. Both paths end in
 * TroopSelectChanged, which marks troops as selected, updates the troop manager's selection and
 * refreshes the ability panels. The nested item class shows each troop's hotkey digit and asks the
 * row to re-sort when that key changes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LORVIRA;

namespace Mivador.UI
{
    public class UI_BattleUI_TopLeft_Avatar : MonoBehaviour
    {
        /// <summary>
        /// Bundles one portrait's objects. The troop field is the lookup key for the list, and
        /// Container is destroyed when the portrait goes away.
        /// </summary>
        private class UIGamePlayAvatarItem
        {
            public Mivador.Unit.Troop troop;
            public GameObject Container;
            public Toggle Tog;
            /// <summary>
            /// Stays null when the prefab has no "Image-hp" child, because the lookup in OnMsg
            /// swallows the resulting exception.
            /// </summary>
            public Image HPIndicator;
            public GameObject Avatar;
            public GameObject Portrait;
            /// <summary>
            /// Short fades that run when the toggle turns on or off. Each one is cancelled before
            /// the other starts, so only one runs at a time.
            /// </summary>
            public LORVIRAEase EaseToggleOn;
            public LORVIRAEase EaseToggleOff;
        }

        /// <summary>
        /// 头像面板所有的队伍信息
        /// </summary>
        private List<UIGamePlayAvatarItem> _listTroopsItem = new List<UIGamePlayAvatarItem>();
        /// <summary>
        /// Toggle的on，off是否需要发送选择改变的消息
        /// </summary>
        private bool _SendMsg = true;

        [Header("军队头像容器预制体，头像作为其子对象")]
        public GameObject PrefabAvatarContainer;

        [SerializeField]
        private GameObject prefabAvatarMobile;
        /// <summary>
        /// Applied to every image of a portrait whose troop was removed, so dead troops show greyed
        /// out.
        /// </summary>
        public Material MatGray;
        /// <summary>
        /// Every portrait is cloned from this container prefab.
        /// </summary>
        private GameObject Prefab
        {
            get
            {
                return PrefabAvatarContainer; 
            }
        }

        void Awake()
        {
            // Registering with the message center lets the [OnMessage] handlers below be reached
            // by message name.
            Share<MessageCenter>.shared.Register(this, true);
        }


        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
            _listTroopsItem.Clear();
        }

        #region 信息响应处理       
        /// <summary>
        /// 收到士兵死亡消息
        /// </summary>
        [OnMessage("WM.TROOP.REMOVE")]
        private void OnMsgRemove(object w, object l)
        {
            Mivador.Unit.Troop troopRemoved = w as Mivador.Unit.Troop;
            if (null == troopRemoved)
            {   
                return;
            }
            // Portraits exist only for local troops, so troops owned by others are ignored.
            if (!Singleton<Mivador.Unit.TroopMgr>.shared.IsLocalTroop(troopRemoved))
            {
                return;
            }

            UIGamePlayAvatarItem avatarItemExisting = _listTroopsItem.Find(e => { return e.troop == troopRemoved; });
            if (null == avatarItemExisting)
            {   
                return;
            }

            // The portrait images are refreshed while the item is still in the list, because
            // OnAvatarUpdate finds the portrait through _listTroopsItem.
            OnAvatarUpdate(troopRemoved);

            // Switch-off is allowed on the group so the selected toggle can be turned off below
            // without the group forcing it back on.
            if (null == Singleton<Mivador.Unit.TroopMgr>.shared.TroopSelected
                || Singleton<Mivador.Unit.TroopMgr>.shared.TroopSelected == avatarItemExisting.troop)
            {
                if (avatarItemExisting.Tog != null && avatarItemExisting.Tog.group != null)
                    avatarItemExisting.Tog.group.allowSwitchOff = true;
            }
            // Stops any running fade so no animation keeps driving a portrait that is being
            // destroyed or disabled.
            avatarItemExisting.EaseToggleOn.Cancel();
            avatarItemExisting.EaseToggleOff.Cancel();
            // If the troop's data is gone from GameData, the portrait is removed. Otherwise it
            // stays in the row, turned off and no longer clickable.
            if (null == troopRemoved.Data || !Singleton<GameData>.shared.ListTroopData.Contains(troopRemoved.Data))
            {
                GameObject.Destroy(avatarItemExisting.Container);
                _listTroopsItem.Remove(avatarItemExisting);
            }
            else
            {
                avatarItemExisting.Tog.isOn = false;
                avatarItemExisting.Tog.enabled = false;
            }

            //死亡报废
            Image[] imgs = avatarItemExisting.Container.GetComponentsInChildren<Image>(true);
            // Object.Destroy is deferred to the end of the frame, so even a destroyed container
            // can still be walked here. Turning off raycastTarget stops the greyed images from
            // taking clicks.
            foreach (var e in imgs)
            {
                e.raycastTarget = false;
                e.material = MatGray;
            }

            // When the removed troop was the selection, the selection is cleared and every toggle
            // is turned off without sending messages.
            if (Singleton<Mivador.Unit.TroopMgr>.shared.TroopSelected == avatarItemExisting.troop)
            {
                Singleton<Mivador.Unit.TroopMgr>.shared.TroopSelected = null;
                OnMsgSelectChanged(null, null);

                TroopSelectChanged(null);
            }
        }

        [OnMessage("WM_TROOP_REMOVE_BY_HEROID")]
        private void OnMsgForceRemoveByHeroID(object w, object l) {
            // A null or empty ID is ignored, so only a real hero ID can match.
            string hero_id = w as string;
            if (hero_id == null || hero_id == string.Empty)
            {
                return;
            }
            for (int i = 0; i < _listTroopsItem.Count; i++)
            {
                if (_listTroopsItem[i] != null && _listTroopsItem[i].troop != null)
                {
                    // The null-conditional chain yields null when Data or the save data is
                    // missing, which never equals the non-empty hero_id.
                    if (_listTroopsItem[i].troop.Data?.TheHeroSaveData?.HeroID == hero_id)
                    {
                        // Removal is refused while the troop still has units, or while its
                        // possessed unit is alive.
                        if (_listTroopsItem[i].troop.Units.Count > 0 || _listTroopsItem[i].troop.HasPossessUnit && CurrentBaseT<LORVIRA.PossessController>.current.PossessUnit.IsUnitAlive) {
                            Debug.LogError("Can't Force Remove by HeroID, cause the troop still have alive unit");
                            return;
                        }

                        // Only the first matching portrait is removed, and the scan ends at once
                        // so the RemoveAt does not shift indices under the loop.
                        GameObject.Destroy(_listTroopsItem[i].Container);
                        _listTroopsItem.RemoveAt(i);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 创建一个头像和对应的队伍
        /// </summary>
        [OnMessage("WM.TROOP.CREATE")]
        private void OnMsg(object w, object a)
        {
            Mivador.Unit.Troop t = w as Mivador.Unit.Troop;
            // Troops without Data get no portrait, because the portrait textures come from
            // Data.CustomizedPortrait.
            if (!Singleton<Mivador.Unit.TroopMgr>.shared.IsLocalTroop(t) || t.Data == null)
            {   
                return;
            }
            //一级分队的实体没有被操作员操纵，则剔除，不创建头像。
            if (t.CanOperate && !t.HasOperators) {
                return;
            }
            //申请内存
            if (_listTroopsItem.FindIndex( (UIGamePlayAvatarItem e) => e.troop == t ) >= 0) {
                return;
            }
            UIGamePlayAvatarItem item = new UIGamePlayAvatarItem();
            // The item is listed before its fields are filled in, and later code finds it by its
            // troop.
            _listTroopsItem.Add(item);

            //创建头像
            GameObject newContainer = GameObject.Instantiate(Prefab, transform);
            // Instantiating under this transform can change the clone's scale, so the prefab's
            // local scale is copied back.
            newContainer.transform.localScale = Prefab.transform.localScale;
            newContainer.SetActive(true);

            //对头像进行Z轴调整
            MivadorRectTransformUtility.AdjustUGUIZPosition(newContainer, 0f);

            //指定Hot
            CurrentBaseT<Mivador.Unit.TroopHotKeyMgr>.current?.AssignHotKey(t);

            // The hotkey is assigned just before this, so UpdateTroopHotKey shows its digit. If
            // the key is not None, it also sends a reorder request for this portrait.
            UI_BattleUI_TopLeft_Avatar_Item TroopAvatarUI = newContainer.GetComponentInChildren<UI_BattleUI_TopLeft_Avatar_Item>();
            if (null != TroopAvatarUI)
            {
                TroopAvatarUI.TheTroop = t;
                TroopAvatarUI.UpdateTroopHotKey();
            }

            item.Container = newContainer;
            item.troop = t;

            // All portrait toggles share this object's ToggleGroup, so at most one of them is on
            // while switch-off is disabled.
            ToggleGroup tgroup = GetComponent<ToggleGroup>();
            Toggle tog = newContainer.GetComponent<Toggle>();
            item.Tog = tog;

            //头像处理
            UICustomToggle customTog = newContainer.GetComponent<UICustomToggle>();
            // Loads the normal, hover and highlight portrait images from the troop's customized
            // portrait data.
            MivadorTextureUtility.UpdateImage(customTog.GoNormal.GetComponent<Image>(),  t.Data.CustomizedPortrait.TAvatar, true);
            MivadorTextureUtility.UpdateImage(customTog.GoHover.GetComponent<Image>(), t.Data.CustomizedPortrait.TAvatarHover, true);
            MivadorTextureUtility.UpdateImage(customTog.GoHighlight.GetComponent<Image>(), t.Data.CustomizedPortrait.TAvatarHighlight, true);
            customTog.OnTogValueChanged();

            // A missing "Image-hp" child makes Find return null and GetComponent throw. The catch
            // leaves HPIndicator unset in that case.
            try {
                item.HPIndicator = newContainer.transform.Find("Image-hp").GetComponent<Image>();
            } catch {
            }

            // The colour component under the container gets the troop it should follow.
            var hpIndicatorUpdater = newContainer.GetComponentInChildren<UI_BattleUI_HpColorByUnitCount>();
            if (hpIndicatorUpdater != null)
            {
                hpIndicatorUpdater.CurTroop = t;
            }
            
            
            // Each portrait gets its own ease pair, so fades on different portraits are
            // independent.
            item.EaseToggleOn = new LORVIRAEase();
            item.EaseToggleOff = new LORVIRAEase();

            // (UICustomToggle)
            if (null != customTog)
            {
                // While the player is possessing a unit, clicks change nothing here.
                customTog.OnClickDown += ()=> {
                    //只有操作台的时候不行
                    if (CurrentBaseT<Mivador.Core.BattleFSMController>.current.CurrentState != Mivador.Core.BattleFSMController.BattleStateType.Possess) 
                    {
                        var tgroup = this.GetComponent<UnityEngine.UI.ToggleGroup>();
                        if (null != tgroup) {
                            // Switch-off is disabled so clicking the portrait that is already on
                            // does not turn it off.
                            tgroup.allowSwitchOff = false;
                        }

                        //有可能是载具，取父物体
                        Mivador.Unit.Troop selected = item.troop;
                        // A troop riding a carrier platform stands for the platform's parent
                        // troop, so both the focus check and the selection use that parent.
                        if (item.troop.CarrierPlatform != null) {
                            selected = item.troop.CarrierPlatform.ParentTroop;
                        }

                        //如果点击的队伍是已经选中的队伍
                        foreach (var elem in _listTroopsItem)
                        {
                            // Clicking the portrait of the troop that is already selected asks the
                            // camera to focus on that troop instead of changing the selection.
                            if (selected == elem.troop && elem.Tog.isOn)
                            {
                                // 发送一个消息，将镜头切换到这支队伍
                                Share<MessageCenter>.shared.SendMessage("WM_SYS_FOCUS_TROOP", selected, null);
                                return;
                            }
                        }
                    }
                };
            }

            //切换选择事件
            if (null != tog)
            {
                // The group captured at creation is also the one the listener checks with
                // AnyTogglesOn.
                tog.group = tgroup;
                tog.onValueChanged.AddListener(
                    delegate (bool value)
                {
                    //如果在操作台，队伍选择始终必须是操作台
                    //所以只有在实体战场才会有用
                    if (CurrentBaseT<Mivador.Core.BattleFSMController>.current.CurrentState != Mivador.Core.BattleFSMController.BattleStateType.Possess)
                    {
                        // Each change starts a 0.1 second linear fade in one direction and cancels
                        // the opposite one.
                        if (value) {
                            item.EaseToggleOff.Cancel();
                            item.EaseToggleOn.StartEasing(0.1f, LORVIRAEase.EaseType.linear, null);
                        } else {
                            item.EaseToggleOn.Cancel();
                            item.EaseToggleOff.StartEasing(0.1f, LORVIRAEase.EaseType.linear, null);
                        }

                        if (value)
                        {
                            // The carrier's parent troop becomes the selection, the same as in the
                            // click handler.
                            Mivador.Unit.Troop selected = item.troop;
                            if (item.troop.CarrierPlatform != null) {
                                selected = item.troop.CarrierPlatform.ParentTroop;
                            }
                            TroopSelectChanged(selected);
                            // When OnMsgSelectChanged sets the toggles, _SendMsg is false. The
                            // selection is still applied, but the message is not sent again and
                            // the state machine is not switched.
                            if (_SendMsg)
                            {
                                Share<MessageCenter>.shared.SendMessage("WM.TROOP.SELECTCHANGED", selected, null);
                                CurrentBaseT<Mivador.Core.BattleFSMController>.current.SwitchState(Mivador.Core.BattleFSMController.BattleStateType.Select);
                            }
                        }
                        else
                        {
                            //之前没有toggle被选中了，发送未选择的消息
                            if (!tgroup.AnyTogglesOn()) {
                                //发送为空的消息
                                TroopSelectChanged(null);
                                // Turning one toggle off while another turns on is not a
                                // deselection. Only when no toggle in the group is on does the
                                // state become NoneSelect.
                                if (_SendMsg) {
                                    //所有队伍没有被选择就发送没有选择的消息
                                    Share<MessageCenter>.shared.SendMessage("WM.TROOP.SELECTCHANGED", null, null);
                                    CurrentBaseT<Mivador.Core.BattleFSMController>.current.SwitchState(Mivador.Core.BattleFSMController.BattleStateType.NoneSelect);
                                        
                                }
                            }
                        }
                    }
                }
                );
            }
        }

        [OnMessage("WM_TROOP_AVATAR_UPDATE")]
        private void OnAvatarUpdate(object w = null, object l = null) {

            // The default parameters let OnMsgRemove call this directly with just the troop.
            Mivador.Unit.Troop troop = w as Mivador.Unit.Troop;
            if (troop == null)
            {
                Debug.LogError("Invalid troop target on update troop avatar!");
                return;
            }

            //找到相同的Toggle
            UICustomToggle avatarContainer = null;
            // Finds the portrait by troop. A troop with no portrait is logged as an error and
            // skipped.
            for (int i = 0; i < _listTroopsItem.Count; i++)
            {
                if (_listTroopsItem[i].troop == troop)
                {
                    avatarContainer = _listTroopsItem[i].Container.GetComponent<UICustomToggle>();
                    break;
                }
            }
            if(avatarContainer == null)
            {
                Debug.LogError("Failed on finding target troop on update troop avatar!");
                return;
            }

            //重新设置图片
            var avatarItem = avatarContainer.GetComponent<UI_BattleUI_TopLeft_Avatar_Item>();
            if (null != avatarItem) {
                // Shows the siege-machine icon only while the troop has an escort target.
                avatarItem.IconOperateSiegeMachine.SetActive(null != troop.EscortTarget);
            }

            //模板化队伍不需要更新
            var data = troop.Data;
            // Without Data there are no portrait textures to reload, so only the icon above is
            // updated.
            if (data == null)
            {
                return;
            }
            // Loads the same three textures that OnMsg set at creation.
            MivadorTextureUtility.UpdateImage(avatarContainer.GoNormal.GetComponent<Image>(), troop.Data.CustomizedPortrait.TAvatar, true);
            MivadorTextureUtility.UpdateImage(avatarContainer.GoHover.GetComponent<Image>(), troop.Data.CustomizedPortrait.TAvatarHover, true);
            MivadorTextureUtility.UpdateImage(avatarContainer.GoHighlight.GetComponent<Image>(), troop.Data.CustomizedPortrait.TAvatarHighlight, true);
        }

        [OnMessage("WM_TROOP_AVATAR_REORDER")]
        private void OnAvatarReorder(object w = null, object l = null) {

            // The item passes itself as w when its hotkey changes, as seen in UpdateTroopHotKey.
            UI_BattleUI_TopLeft_Avatar_Item avatarItem = w as UI_BattleUI_TopLeft_Avatar_Item;
            if (avatarItem == null)
            {
                Debug.LogError("Invalid avatar item when reorder the avatar");
                return;
            }

            // An unkeyed portrait walks forward from its own position and settles just before the
            // next unkeyed portrait. For example, in [1, X, 3, None] with X unkeyed, i=1 sees key
            // 3 next, then i=2 sees None next, so X moves to index 2, giving [1, 3, X, None].
            if (avatarItem.TheTroop.Hotkey == KeyCode.None) {
                List<UI_BattleUI_TopLeft_Avatar_Item> allItems = new List<UI_BattleUI_TopLeft_Avatar_Item>();
                for (int i = 0; i < transform.childCount; i++) {
                    var item = transform.GetChild(i).GetComponent<UI_BattleUI_TopLeft_Avatar_Item>();
                    if (item != null) {
                        allItems.Add(item);
                    }
                }

                // The list is indexed by child position, so its order matches the sibling order
                // here.
                for (int i = avatarItem.transform.GetSiblingIndex(); i < allItems.Count; i++) {
                    if (allItems[i] == null) {
                        continue;
                    }
                    if(allItems[i].TheTroop == null)
                    {
                        continue;
                    }
                    if (i + 1 < allItems.Count && allItems[i + 1].TheTroop.Hotkey == KeyCode.None) {
                        avatarItem.transform.SetSiblingIndex(i);
                        break;
                    } else if(i + 1 >= allItems.Count) {
                        avatarItem.transform.SetSiblingIndex(i);
                    }
                }
            }
            else {
                // A keyed portrait is first moved to the end, then reinserted before the first
                // sibling that sorts after it. For example, when X gets key 2 in [1, 3, None, X],
                // i=1 finds 3 > 2, giving [1, X, 3, None].
                avatarItem.transform.SetSiblingIndex(transform.childCount - 1);
                List<UI_BattleUI_TopLeft_Avatar_Item> allItems = new List<UI_BattleUI_TopLeft_Avatar_Item>();
                for (int i = 0; i < transform.childCount; i++) {
                    var item = transform.GetChild(i).GetComponent<UI_BattleUI_TopLeft_Avatar_Item>();
                    if (item != null) {
                        allItems.Add(item);
                    }
                }

                for (int i = 0; i < allItems.Count; i++) {
                    if (allItems[i] == null) {
                        continue;
                    }
                    if (allItems[i].TheTroop == null) {
                        continue;
                    }
                    // Alpha0 is ranked one past Alpha9, so key 0 sorts after 9, following the
                    // digit row order 1 through 9 and then 0.
                    KeyCode previousKey = allItems[i].TheTroop.Hotkey == KeyCode.Alpha0 ? KeyCode.Alpha9 + 1 : allItems[i].TheTroop.Hotkey;
                    KeyCode currentKey = avatarItem.TheTroop.Hotkey == KeyCode.Alpha0 ? KeyCode.Alpha9 + 1 : avatarItem.TheTroop.Hotkey;
                    // Stops at the first sibling with a higher key or with no hotkey, so keyed
                    // portraits stay ahead of unkeyed ones; the loop starts at 0 so a lower key
                    // can be placed first.
                    if (previousKey > currentKey ||  allItems[i].TheTroop.Hotkey == KeyCode.None) {
                        avatarItem.transform.SetSiblingIndex(i);
                        break;
                    }
                    else if(i == ( allItems.Count - 1)) {
                        avatarItem.transform.SetSiblingIndex(i);
                    }
                }
            }

        }
        #endregion

        [OnMessage("WM.TROOP.FORCEUPDATE.UI")]
        private void OnMsgForceUpdate(object w, object l)
        {
            // Reapplies the selection state and refreshes the ability panels without touching any
            // toggle.
            TroopSelectChanged(w as Mivador.Unit.Troop);
        }

        /// <summary>
        /// 消息处理，当前选中的队伍发生了变化
        /// </summary>
        /// <param name="w">选中的队伍，如果为null表示没有队伍被选中</param>
        [OnMessage("WM.TROOP.SELECTCHANGED")]
        private void OnMsgSelectChanged(object w, object l)
        {
            if (CurrentBaseT<TroopAbilityTips>.current != null)
            {
                CurrentBaseT<TroopAbilityTips>.current.HideTip();
            }

            //设置界面显示，不发送消息
            _SendMsg = false;

            // Switch-off is allowed while the toggles are set, so a null target can turn every
            // toggle off.
            var tgroup = this.GetComponent<UnityEngine.UI.ToggleGroup>();
            if (null != tgroup)
            {
                tgroup.allowSwitchOff = true;
            }

            Mivador.Unit.Troop target = w as Mivador.Unit.Troop;
            // Toggles before the target are turned off and the scan stops at the target. Toggles
            // after it are left as they are, and the group turns off the previous one when the
            // target turns on.
            foreach (var e in _listTroopsItem)
            {
                //未命中，都关闭
                if (e.troop != target) {
                    var tog = e.Container.GetComponent<Toggle>();
                    if (null != tog) {
                        tog.isOn = false;
                    }
                    continue;
                }

                //命中
                var _tog = e.Container.GetComponent<Toggle>();
                if (null == _tog) {
                    break;
                }
                _tog.isOn = true;
                break;
            }

            if (null != tgroup)
            {
                // Switch-off is disabled again, so user clicks cannot leave the row empty.
                tgroup.allowSwitchOff = false;
            }

            // The toggle listeners fired during the loop without sending messages. The selection
            // itself is applied by the calls below.
            _SendMsg = true;
            if ((null != target) && !target.IsRealTroop) {
                //显示详情界面
                TroopSelectChanged(target);
            } else if (null != target) {
                // For a real troop, the selection goes to its Operator. If there is no Operator,
                // nothing more is applied here.
                if (null != target.Operator) {
                    TroopSelectChanged(target.Operator);
                }
            } else {
                TroopSelectChanged(null);
            }
        }

        /// <summary>
        /// 执行队伍的选择状态，UI的显示动画等
        /// </summary>
        /// <param name="t"></param>
        private void TroopSelectChanged(Mivador.Unit.Troop t)
        {
            // The manager's selection is set only when t has a portrait in the list, and each
            // listed troop's Selected flag is set to match.
            bool selected = false;
            bool hasToggleOn = false;
            foreach (var e in _listTroopsItem)
            {
                // A null t matches no troop, so a null call clears every Selected flag.
                selected = (e.troop == t) && (null != t);

                if (null != e.troop) {
                    e.troop.Selected = selected;
                }

                if (selected) {
                    Singleton<Mivador.Unit.TroopMgr>.shared.TroopSelected = t;
                    hasToggleOn = true;
                }
            }

            // When t had no portrait, a real-troop selection is cleared, but a selection that is
            // not a real troop is kept.
            if (!hasToggleOn && null != Singleton<Mivador.Unit.TroopMgr>.shared.TroopSelected)
            {   
                if (Singleton<Mivador.Unit.TroopMgr>.shared.TroopSelected.IsRealTroop) {
                    Singleton<Mivador.Unit.TroopMgr>.shared.TroopSelected = null;
                }
            }

            // Ability panels are found under the parent, including inactive ones, and all are
            // given the manager's current selection.
            var arr = this.transform.parent.GetComponentsInChildren<UI_BattleUI_TroopAbility>(true).ToArray();
            foreach (var e in arr)
            {
                // An exception in one panel is swallowed, so the other panels still update.
                try {
                    e.UpdateTroopAbilityUI(Singleton<Mivador.Unit.TroopMgr>.shared.TroopSelected);
                }
                catch (Exception)
                {

                }
            }

            if (CurrentBaseT<TroopAbilityTips>.current != null)
            {
                CurrentBaseT<TroopAbilityTips>.current.HideTip();
            }
        }
    }


    public class UI_BattleUI_TopLeft_Avatar_Item : MonoBehaviour
    {
        /// <summary>
        /// The last hotkey this item displayed. It starts as KeyCode.None, so the first keyed
        /// update always asks for a reorder.
        /// </summary>
        public UnityEngine.KeyCode RecordKey { get; protected set; }
        public UnityEngine.UI.Text TxtHotKey;
        [NonSerialized]
        public Mivador.Unit.Troop TheTroop;

        [Header("This gameobject indicates that the troop is operating a siege machine")]
        public GameObject IconOperateSiegeMachine;
        void Awake()
        {
            Share<MessageCenter>.shared.Register(this, true);
        }

        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }

        [OnMessage("WM_SYS_UPDATE_TROOP_HOTKEY")]
        private void OnMsgUpdateHotKeyUI(object w, object l)
        {   
            // All items receive this message, and each one refreshes its label from its own troop.
            UpdateTroopHotKey(TheTroop);
        }

        [OnMessage("WM_SYS_REMOVE_TROOP_HOTKEY")]
        private void OnMsgRemoveHotKeyUI(object w, object l)
        {
            // w must carry a boxed KeyCode. A null payload is logged and ignored.
            if (w == null) {
                Debug.LogError("Invalid Keycode on Remove Troop Hotkey");
                return;
            }
            // Every item gets the message, but only the item whose troop holds this key clears it.
            KeyCode key = (KeyCode)w;
            RemoveTroopHotKey(key);
        }

        protected void RemoveTroopHotKey(KeyCode key) {
            // With no troop, the label is still refreshed, which clears it.
            if (TheTroop != null) {
                //不符合
                if (TheTroop.Hotkey != key) {
                    return;
                }
                //重置
                TheTroop.Hotkey = KeyCode.None;
            }

            //更新
            UpdateTroopHotKey();
        }

        public void UpdateTroopHotKey()
        {
            UpdateTroopHotKey(TheTroop);
        }

        protected void UpdateTroopHotKey(Mivador.Unit.Troop t)
        {
            // Without a label there is nothing to show, so the reorder check is skipped as well.
            if (null == TxtHotKey) {
                return;
            }

            //有分队再显示快捷键，没有分队就不显示
            if (null != t && t.Hotkey != KeyCode.None && t.Hotkey >= KeyCode.Alpha0 && t.Hotkey <= KeyCode.Alpha9) {
                // Shows the key's digit, for example Alpha3 minus Alpha0 gives "3". Keys outside
                // Alpha0 to Alpha9 show an empty label.
                TxtHotKey.text = ((int)t.Hotkey - (int)KeyCode.Alpha0).ToString();
            } else {
                TxtHotKey.text = "";
            }
            if (null == t) {
                return;
            }
            // A change from the recorded key asks the parent row to move this portrait. Clearing a
            // key to None leads to the unkeyed branch of OnAvatarReorder.
            if (RecordKey != t.Hotkey) {
                Share<MessageCenter>.shared.SendMessage("WM_TROOP_AVATAR_REORDER", this, null);
            }
            RecordKey = t.Hotkey;
        }
    }
}
