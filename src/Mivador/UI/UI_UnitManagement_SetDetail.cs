/*
 * Shows one unit set as a read-only preview and runs its edit form: name, description, icon and
 * which units belong to it. Assigning Data duplicates the chosen set and rebuilds the edit form,
 * so all edits change only the copy until OnConfirmEdit hands Item and that copy to
 * BaseView.OnEditSet. Unit membership has a further staging layer: opening the unit panel copies
 * the current lists into temporary lists, clicks move units between them, and apply or discard
 * ends the stage. Pooled unit widgets are reused by UpdateSetUnitList for both the preview and the
 * two edit lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_UnitManagement_SetDetail : MonoBehaviour
    {
        /// <summary>
        /// Values are distinct bits, but OnToggleEditPanel compares with ==, so an entry tagged
        /// with a combined value matches only that exact combination.
        /// </summary>
        [System.Flags]
        public enum EnumEditPanel
        {
            BASIC       = (1 << 0),
            ICON        = (1 << 1),
            UNIT        = (1 << 2),
        }

        /// <summary>
        /// One entry per panel in the edit form; OnToggleEditPanel shows the Target and unfolds the
        /// FoldTab of every entry whose EnumPanel equals the requested panel, and hides or folds
        /// the rest.
        /// </summary>
        [Serializable]
        public class SetDetailPanelItem
        {
            public GameObject Target;

            public UI_UnitManagement_FoldTab FoldTab;

            public EnumEditPanel EnumPanel;
        }

        public UI_UnitManagementBaseView BaseView;

        public GameObject _GORoot;

        /// <summary>
        /// _Data keeps the set that was assigned; _TempData is its duplicate, and only the
        /// duplicate is read or written through Data.
        /// </summary>
        private CustomUnitSetData _Data;
        private CustomUnitSetData _TempData;

        /// <summary>
        /// Set being edited; null when creating a new set, and that null is what OnConfirmEdit
        /// passes to BaseView.OnEditSet.
        /// </summary>
        private UI_UnitManagementBaseView.UnitListSetItem Item;

        /// <summary>
        /// Set last shown by Init; OnEditSet and OnDeleteSet copy it back into Item, because
        /// OnCreateSet clears Item.
        /// </summary>
        private UI_UnitManagementBaseView.UnitListSetItem PreviewItem;

        [Space(10)]
        public GameObject GOTabPreview;

        public Text TxtSetTitle;

        public Text TxtSetDescription;

        public Text TxtSetUnitCount;

        public Button BtnAddSet;

        public Button BtnEditSet;

        public Button BtnDeleteSet;

        public GameObject PreviewUnitContainer;

        public GameObject PrefabPreviewUnit;

        private List<UI_UnitManagement_UnitItem> ListPreviewUnits;

        [Space(10)]
        public UI_UnitManagement_IconEdit IconEdit;

        public GameObject EditUnitContainer;

        public GameObject PrefabEditUnit;

        public CanvasGroup CGEditUnits;

        private List<UI_UnitManagement_UnitItem> ListEditUnits;

        private List<CustomUnitData> CurrentEditUnits;

        public GameObject EditUndefineUnitContainer;

        public GameObject PrefabUndefineEditUnit;

        private List<UI_UnitManagement_UnitItem> ListUndefineEditUnits;

        private List<CustomUnitData> CurrentUndefineUnits;

        public GameObject GOTabEdit;

        public List<SetDetailPanelItem> ListPanelItem;

        public InputField InputSetTitle;

        public InputField InputSetDescription;

        public Button BtnSetIcon;

        public Image ImgSetIcon;

        public Image ImgSetIconInverse;

        public Image ImgIconBGInverse;

        public Button BtnConfirmEdit;

        public Button BtnDiscardEdit;

        [Space(10)]
        public GameObject GONewSetPreview;

        public Text TxtSetTitlePreview;

        /// <summary>
        /// Staging lists of the unit panel: non-null only between OnToggleUnitManagementPanel and
        /// OnApplyUnitManagement or OnDiscardUnitManagement, and MoveUnitIn and MoveUnitOut do
        /// nothing while they are null.
        /// </summary>
        private List<CustomUnitData> ListEditUnitsTemp;
        private List<CustomUnitData> ListUndefineUnitsTemp;

        /// <summary>
        /// Falls back to this object when no root is assigned, matching what Awake writes into
        /// _GORoot.
        /// </summary>
        public GameObject GORoot
        {
            get
            {
                if (_GORoot == null)
                {
                    return this.gameObject;
                }
                return _GORoot;
            }
        }

        public CustomUnitSetData Data
        {
            get
            {
                return _TempData;
            }
            // Assigning null leaves Data null, so InitEdit returns at once and OnConfirmEdit sends
            // null set data; any other value is duplicated before the form is rebuilt.
            set
            {
                _Data = value;
                _TempData = null;
                if (value != null)
                {
                    _TempData = _Data.Duplicate();
                }
                InitEdit();
            }
        }

        /// <summary>
        /// RemoveAllListeners clears the runtime listeners first so each control ends up with just
        /// the one handler added here; inputs react on end of edit, not on each keystroke.
        /// </summary>
        void Awake()
        {
            if (_GORoot == null)
            {
                _GORoot = this.gameObject;
            }
            if (BtnAddSet != null)
            {
                BtnAddSet.onClick.RemoveAllListeners();
                BtnAddSet.onClick.AddListener(OnCreateSet);
            }
            if (BtnEditSet != null)
            {
                BtnEditSet.onClick.RemoveAllListeners();
                BtnEditSet.onClick.AddListener(OnEditSet);
            }
            if (BtnDeleteSet != null)
            {
                BtnDeleteSet.onClick.RemoveAllListeners();
                BtnDeleteSet.onClick.AddListener(OnDeleteSet);
            }
            if (BtnConfirmEdit != null)
            {
                BtnConfirmEdit.onClick.RemoveAllListeners();
                BtnConfirmEdit.onClick.AddListener(OnConfirmEdit);
            }
            if (BtnDiscardEdit != null)
            {
                BtnDiscardEdit.onClick.RemoveAllListeners();
                BtnDiscardEdit.onClick.AddListener(OnDiscardEdit);
            }
            if (InputSetTitle != null)
            {
                InputSetTitle.onEndEdit.RemoveAllListeners();
                InputSetTitle.onEndEdit.AddListener(OnEditSetName);
            }
            if (InputSetDescription != null)
            {
                InputSetDescription.onEndEdit.RemoveAllListeners();
                InputSetDescription.onEndEdit.AddListener(OnEditSetDescription);
            }
        }

        /// <summary>
        /// Fills the preview from a set; delete and edit buttons appear only for CUSTOM sets, so
        /// default sets can be viewed but not changed here.
        /// </summary>
        public void Init(UI_UnitManagementBaseView.UnitListSetItem item)
        {
            Item = item;
            PreviewItem = item;
            TxtSetTitle.text = item.SetData.SetName;
            TxtSetDescription.text = item.SetData.SetDescription;
            if (TxtSetUnitCount != null)
            {
                TxtSetUnitCount.text = item.ListUnit.Count.ToString();
            }
            if (BtnDeleteSet != null)
            {
                BtnDeleteSet.gameObject.SetActive(item.SetData.SetSource == CustomUnitSetData.EnumSetSource.CUSTOM);
            }
            if (BtnEditSet != null)
            {
                BtnEditSet.gameObject.SetActive(item.SetData.SetSource == CustomUnitSetData.EnumSetSource.CUSTOM);
            }
            List<CustomUnitData> units = new List<CustomUnitData>();
            foreach(var unit in item.ListUnit)
            {
                units.Add(unit.Data);
            }
            if (ListPreviewUnits == null)
            {
                ListPreviewUnits = new List<UI_UnitManagement_UnitItem>();
            }
            UpdateSetUnitList(units, ListPreviewUnits, PrefabPreviewUnit, PreviewUnitContainer);
            // Returns to the preview tab and drops any pending escape action from an earlier edit.
            OnDiscardEdit();
        }

        /// <summary>
        /// Pool-based refresh: targetList only grows, never shrinks. Example: 5 pooled widgets and
        /// 3 units leave widgets 0 to 2 initialised and 3 and 4 hidden; 7 units would first create
        /// 2 more clones.
        /// </summary>
        public void UpdateSetUnitList(
            List<CustomUnitData> listUnits, 
            List<UI_UnitManagement_UnitItem> targetList,
            GameObject prefabUnit,
            GameObject container,
            Action<UI_UnitManagement_UnitItem> actionOnSelect = null,
            Action<UI_UnitManagement_UnitItem> actionOnChangeSet = null)
        {
            // Without a prefab nothing is changed, not even hiding widgets left over from a longer
            // list.
            if (prefabUnit == null) return;

            while (targetList.Count < listUnits.Count)
            {
                var clone = Instantiate(prefabUnit, container.transform);
                UI_UnitManagement_UnitItem unitItem = clone.GetComponent<UI_UnitManagement_UnitItem>();
                unitItem.BaseView = BaseView;
                // The select callback is set only when a clone is created, so a pool keeps the
                // callback it was first built with.
                unitItem.ActionOnSelected = actionOnSelect;
                targetList.Add(unitItem);
            }
            for (int i = 0; i < targetList.Count; i++)
            {
                UI_UnitManagement_UnitItem item = targetList[i];
                bool validIdx = i < listUnits.Count;
                item.gameObject.SetActive(validIdx);
                if (validIdx)
                {
                    item.Init(listUnits[i]);
                }
            }
        }

        /// <summary>
        /// Rebuilds the edit form from the working copy and registers Escape to discard the edit.
        /// </summary>
        public void InitEdit()
        {
            if (Data == null) return;
            // Setting text without notify keeps OnEditSetName and OnEditSetDescription from firing
            // while the form is filled.
            InputSetTitle.SetTextWithoutNotify(Data.SetName);
            InputSetDescription.SetTextWithoutNotify(Data.SetDescription);
            if (ListEditUnits == null)
            {
                ListEditUnits = new List<UI_UnitManagement_UnitItem>();
            }
            if (ListUndefineEditUnits == null)
            {
                ListUndefineEditUnits = new List<UI_UnitManagement_UnitItem>();
            }
            CurrentEditUnits = new List<CustomUnitData>();
            CurrentUndefineUnits = new List<CustomUnitData>();
            // Item is null for a new set, so it starts with no units.
            if (Item != null)
            {
                foreach (UI_UnitManagement_UnitItem item in Item.ListUnit)
                {
                    CurrentEditUnits.Add(item.Data);
                }
            }
            // Units offered for adding are gathered from every DEFAULT-source set in BaseView, not
            // from the units left over after this set.
            foreach (UI_UnitManagementBaseView.UnitListSetItem set in BaseView.ListUnitSet.Values)
            {
                if (set.SetData.SetSource == CustomUnitSetData.EnumSetSource.DEFAULT)
                {
                    foreach (UI_UnitManagement_UnitItem item in set.ListUnit)
                    {
                        CurrentUndefineUnits.Add(item.Data);
                    }
                }
            }
            UpdateEditIcon();
            UpdateSetUnitList(CurrentEditUnits, CurrentUndefineUnits);
            if (CGEditUnits != null)
            {
                // Unit widgets stay non-interactive until the unit panel is opened.
                CGEditUnits.interactable = false;
            }
            OnToggleEditPanel(EnumEditPanel.BASIC);
            // The third argument names the parent key; OnEditIcon uses this key as the parent of
            // its own action.
            MapEditEscapeController.current.RegisterAction(OnDiscardEdit, "UNIT_MANAGEMENT_SET_DETAIL_EDIT", "UNIT_SET_EDIT");
            Share<UI_TutorialPanelMgr>.shared.ShowTutorial("EDITOR_UNIT_MANAEMENT_SET_DETAIL_EDIT");
        }

        public void UpdateEditIcon()
        {
            // A null sprite keeps whatever sprite the images already show, while the colour is
            // always applied to the icon image.
            Sprite iconSprite = Data.SetIcon;
            Color setColor = Data.SetColor;
            if (ImgSetIcon != null)
            {
                if (iconSprite != null)
                {
                    ImgSetIcon.sprite = iconSprite;
                }
                ImgSetIcon.color = setColor;
            }
            if (ImgSetIconInverse != null && iconSprite != null)
            {
                ImgSetIconInverse.sprite = iconSprite;
            }
            if (ImgIconBGInverse != null)
            {
                ImgIconBGInverse.color = setColor;
            }
        }

        /// <summary>
        /// Clicking a widget in the set's list moves it out and clicking one in the available list
        /// moves it in; both do nothing unless the unit panel has created its staging lists.
        /// </summary>
        public void UpdateSetUnitList(List<CustomUnitData> editUntis, List<CustomUnitData> undefEditUntis)
        {
            UpdateSetUnitList(editUntis, ListEditUnits, PrefabEditUnit, EditUnitContainer,
                (i) => { MoveUnitOut(i.Data); }, BaseView.OnChangeUnitSet);
            UpdateSetUnitList(undefEditUntis, ListUndefineEditUnits, PrefabUndefineEditUnit, EditUndefineUnitContainer,
                (i) => { MoveUnitIn(i.Data); }, BaseView.OnChangeUnitSet);
        }

        /// <summary>
        /// Setting Data duplicates the set and rebuilds the form before the edit tab is shown.
        /// </summary>
        public void OnEditSet()
        {
            Item = PreviewItem;
            Data = Item.SetData;
            OnToggleEditPanel(EnumEditPanel.BASIC);
            GOTabPreview.gameObject.SetActive(false);
            GOTabEdit.gameObject.SetActive(true);
        }

        public void OnToggleEditPanel(EnumEditPanel panel)
        {
            foreach (var item in ListPanelItem)
            {
                if (item.Target != null)
                {
                    item.Target.SetActive(item.EnumPanel == panel);
                }
                if (item.FoldTab != null)
                {
                    item.FoldTab.ToggleTabFold(item.EnumPanel == panel);
                }
            }
        }

        public void OnEditIcon()
        {
            OnToggleEditPanel(EnumEditPanel.ICON);
            if (IconEdit != null)
            {
                IconEdit.Preferences = BaseView.Preferences;
                IconEdit.Init(Data.IconID, Data.ColorID);
            }
            // Escape now closes only the icon panel, leaving the set edit registered.
            MapEditEscapeController.current.RegisterAction(OnDiscardIconEdit, "SET_ICON_EDIT", "UNIT_MANAGEMENT_SET_DETAIL_EDIT");
        }

        /// <summary>
        /// Writes the picked indices into the working copy only; the original set changes only when
        /// the edit is confirmed.
        /// </summary>
        public void OnApplyIconEdit()
        {
            if (IconEdit != null)
            {
                Data.IconID = IconEdit.CurrentIconIdx;
                Data.ColorID = IconEdit.CurrentColorIdx;
            }
            UpdateEditIcon();
            OnDiscardIconEdit();
        }

        public void OnDiscardIconEdit()
        {
            OnToggleEditPanel(EnumEditPanel.BASIC);
            MapEditEscapeController.current.UnregisterAction("SET_ICON_EDIT");
        }

        /// <summary>
        /// Copies the lists so moves can be dropped by OnDiscardUnitManagement without touching
        /// CurrentEditUnits or CurrentUndefineUnits.
        /// </summary>
        public void OnToggleUnitManagementPanel()
        {
            ListEditUnitsTemp = new List<CustomUnitData>(CurrentEditUnits);
            ListUndefineUnitsTemp = new List<CustomUnitData>(CurrentUndefineUnits);
            if (CGEditUnits != null)
            {
                CGEditUnits.interactable = true;
            }
            UpdateSetUnitList(ListEditUnitsTemp, ListUndefineUnitsTemp);
            OnToggleEditPanel(EnumEditPanel.UNIT);
        }

        /// <summary>
        /// Rebuilds ListUnitID in staging order, so the set's unit order is the order of the staged
        /// list. Must follow OnToggleUnitManagementPanel, because the staging list is read here.
        /// </summary>
        public void OnApplyUnitManagement()
        {
            Data.ListUnitID.Clear();
            foreach(var unit in ListEditUnitsTemp)
            {
                Data.ListUnitID.Add(unit.UnitID);
            }
            // Current lists take over the staging lists themselves; nulling the staging fields
            // next keeps them from being changed again by later moves.
            CurrentEditUnits = ListEditUnitsTemp;
            CurrentUndefineUnits = ListUndefineUnitsTemp;
            OnDiscardUnitManagement();
        }

        public void OnDiscardUnitManagement()
        {
            ListEditUnitsTemp = null;
            ListUndefineUnitsTemp = null;
            UpdateSetUnitList(CurrentEditUnits, CurrentUndefineUnits);
            OnToggleEditPanel(EnumEditPanel.BASIC);
            if (CGEditUnits != null)
            {
                CGEditUnits.interactable = false;
            }
        }

        /// <summary>
        /// Add then Remove moves one unit across; List.Remove drops only the first equal entry, so
        /// a unit listed twice in the available list leaves one copy behind.
        /// </summary>
        public void MoveUnitIn(CustomUnitData data)
        {
            if (ListEditUnitsTemp == null || ListUndefineUnitsTemp == null)
            {
                return;
            }
            ListEditUnitsTemp.Add(data);
            ListUndefineUnitsTemp.Remove(data);
            UpdateSetUnitList(ListEditUnitsTemp, ListUndefineUnitsTemp);
        }

        public void MoveUnitOut(CustomUnitData data)
        {
            if (ListEditUnitsTemp == null || ListUndefineUnitsTemp == null)
            {
                return;
            }
            ListUndefineUnitsTemp.Add(data);
            ListEditUnitsTemp.Remove(data);
            UpdateSetUnitList(ListEditUnitsTemp, ListUndefineUnitsTemp);
        }

        // Edit
        public void OnCreateSet()
        {
            Item = null;
            GOTabPreview.gameObject.SetActive(false);
            GOTabEdit.gameObject.SetActive(true);
            // A new set starts as CUSTOM with a placeholder name that SetDataLocalize runs on
            // before it becomes Data.
            var newData = new CustomUnitSetData("", "Default_Set_Name", "", CustomUnitSetData.EnumSetSource.CUSTOM);
            newData.SetDataLocalize();
            Data = newData;
        }

        /// <summary>
        /// Confirms with null set data for the previewed item; what happens next is decided by
        /// BaseView.OnEditSet.
        /// </summary>
        public void OnDeleteSet()
        {
            Item = PreviewItem;
            Data = null;
            OnConfirmEdit();
        }

        /// <summary>
        /// Does not clear Data; the next OnEditSet or OnCreateSet replaces the working copy anyway.
        /// </summary>
        public void OnDiscardEdit()
        {
            GOTabPreview.gameObject.SetActive(true);
            GOTabEdit.gameObject.SetActive(false);
            MapEditEscapeController.current.UnregisterAction("UNIT_MANAGEMENT_SET_DETAIL_EDIT");
        }

        public void OnConfirmEdit()
        {
            BaseView.OnEditSet(Item, Data);
            OnDiscardEdit();
        }

        /// <summary>
        /// An empty name, or one WordFilter.CheckStr flags, is refused and the field is restored
        /// from the working copy.
        /// </summary>
        public void OnEditSetName(string val)
        {
            bool confirmed = !string.IsNullOrEmpty(val);
            if (confirmed)
            {
                confirmed &= !WordFilter.CheckStr(val);
            }
            if (Data != null)
            {
                if (confirmed)
                {
                    Data.SetName = val;
                }
                else if (InputSetTitle != null)
                {
                    InputSetTitle.SetTextWithoutNotify(Data.SetName);
                }
            }
        }

        /// <summary>
        /// Unlike the name, an empty description is accepted; only text that WordFilter.CheckStr
        /// flags is refused.
        /// </summary>
        public void OnEditSetDescription(string val)
        {
            bool confirmed = !WordFilter.CheckStr(val);
            if (Data != null)
            {
                if (confirmed)
                {
                    Data.SetDescription = val;
                }
                else if (InputSetDescription!=null)
                {
                    InputSetDescription.SetTextWithoutNotify(Data.SetDescription);
                }
            }
        }
    }
}
