/*
 * Builds and drives the equipment inventory list for one panel, reading its widgets and settings
 * from UI_EquipmentInventoryView. OnMVCReady wires the filter toggles and buttons. After that,
 * either the set of slot types in CurrentTypeList or one specific piece of equipment decides which
 * entries of EquipmentInventoryMgr's InventoryDict are spawned as items, and the list is padded
 * with empty items up to MaxCountOnListPanel. Selection arrives through MessageCenter messages
 * that update SelectedInventoryItem and last_selected_equipmentID, so a rebuild can focus the same
 * equipment again. FocusInventoryItem turns an item's toggle on and shifts the panel in cell-sized
 * steps to keep it in view. Registration happens in Awake, and OnDisable destroys the list and
 * drops the selection.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using LORVIRA;
using LORVIRA.Equipment;

namespace Mivador.UI {
public class UI_EquipmentInventoryModel : MonoBehaviour, IMVCCallback {
    public bool EnableDebugging = false;

    /// <summary>
    /// Slot types currently shown. ChangeInventoryViewBySlotFilter never adds a duplicate, and when
    /// the count reaches slot_type_count it ticks ToggleAll without firing its listener.
    /// </summary>
    public List<EquipmentBase.EquipmentSlotType> CurrentTypeList = new List<EquipmentBase.EquipmentSlotType>();
    /// <summary>
    /// Every spawned item, including empty padding items, in spawn order. Each item's ItemIndex
    /// equals its position here, and navigation and FocusInventoryItem index this list by it.
    /// </summary>
    private List<UI_EquipmentInventoryItem> List_InventoryItems = new List<UI_EquipmentInventoryItem>();
    /// <summary>
    /// Only real items, keyed by EquipmentID, so the refresh message can find them. Dictionary.Add
    /// throws if the same ID is spawned twice within one rebuild.
    /// </summary>
    private Dictionary<string, UI_EquipmentInventoryItem> Dict_InventoryItems = new Dictionary<string, UI_EquipmentInventoryItem>();

    [MVCMember] private UI_EquipmentInventoryView _view;
    /// <summary>
    /// Number of EquipmentSlotType values, set in OnMVCReady before any filter is changed, because
    /// the filter method compares CurrentTypeList.Count against it.
    /// </summary>
    private int slot_type_count;
    /// <summary>
    /// Stays false until OnMVCReady has run, so OnEnable and OnDisable leave the view alone before
    /// the listeners exist.
    /// </summary>
    private bool init = false;
    public EquipmentBase.EquipmentType last_update_type;
    [HideInInspector]
    public UI_EquipmentInventoryItem SelectedInventoryItem;
    /// <summary>
    /// Remembered across rebuilds so UpdateInventoryListBySlotType can focus the same equipment
    /// again. ClearSelectInventoryItem resets it.
    /// </summary>
    private string last_selected_equipmentID;
    public bool Init {
        get { return init; }
    }

    /// <summary>
    /// Runs once the MVC members are filled. The first loop passes update_UI false and sets each
    /// toggle silently, so CurrentTypeList starts with every slot type without any list rebuild or
    /// listener call here.
    /// </summary>
    void IMVCCallback.OnMVCReady() {
        EnableDebugging = _view.EnableDebugging;

        slot_type_count = EnumUtil.GetLength<EquipmentBase.EquipmentSlotType>();
        foreach (var type in EnumUtil.GetValues<EquipmentBase.EquipmentSlotType>())
        {
            ChangeInventoryViewBySlotFilter(type, true, false);
            SetSlotTypeToggleIsOnWithoutNotify(type, true);
        }

        // Selecting All clears CurrentTypeList and then re-adds every type (or leaves it empty
        // when value is false), with update_UI false, so only the one rebuild at the end runs.
        // With value false the rebuild spawns only padding items.
        _view.ToggleAll.onValueChanged.AddListener((value) => {
            CurrentTypeList.Clear();
            foreach(var type in EnumUtil.GetValues<EquipmentBase.EquipmentSlotType>()) {
                ChangeInventoryViewBySlotFilter(type, value, false);
                SetSlotTypeToggleIsOnWithoutNotify(type, value);
            }
            UpdateInventoryListBySlotType();
        });
        // The per-slot toggles use the default update_UI true, so each click adds or removes one
        // slot type and rebuilds the list immediately.
        _view.ToggleWeapon.onValueChanged.AddListener((value) => {
            ChangeInventoryViewBySlotFilter(EquipmentBase.EquipmentSlotType.Hand, value);
        });
        _view.ToggleHelmet.onValueChanged.AddListener((value) => {
            ChangeInventoryViewBySlotFilter(EquipmentBase.EquipmentSlotType.Head, value);
        });
        _view.ToggleBodyArmor.onValueChanged.AddListener((value) => {
            ChangeInventoryViewBySlotFilter(EquipmentBase.EquipmentSlotType.Body, value);
        });
        _view.ToggleMount.onValueChanged.AddListener((value) => {
            ChangeInventoryViewBySlotFilter(EquipmentBase.EquipmentSlotType.Mount, value);
        });
        _view.ToggleAccessory.onValueChanged.AddListener((value) => {
            ChangeInventoryViewBySlotFilter(EquipmentBase.EquipmentSlotType.Accessory, value);
        });
        _view.ToggleSiegeWeapon.onValueChanged.AddListener((value) => {
            ChangeInventoryViewBySlotFilter(EquipmentBase.EquipmentSlotType.SiegeWeapon, value);
        });
        // Take-on is sent only for a selected item whose Useable count is above zero, with the
        // Equipment as the first message argument.
        _view.BtnTakeOn.onClick.AddListener(() =>
        {
            if(SelectedInventoryItem != null && SelectedInventoryItem.ItemInventoryData.Useable > 0) {
                Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_SLOT_TAKE_ON", SelectedInventoryItem.ItemInventoryData.Equipment, null);
            }
        });

        // Take-off sends no equipment and true as the second argument.
        _view.BtnTakOff.onClick.AddListener(() =>
        {
            Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_SLOT_TAKE_OFF", null, true);
        });

        _view.BtnPrevious.onClick.AddListener(() =>
        {
            PreviousItem();
        });

        _view.BtnNext.onClick.AddListener(() =>
        {
            NextItem();
        });

        init = true;
    }

    /// <summary>
    /// Steps one item back, stopping at index 0. With nothing selected it goes to index 0.
    /// FocusInventoryItem ignores the request if the target item is not interactable.
    /// </summary>
    protected void PreviousItem() {
        int target_index = SelectedInventoryItem != null ? Mathf.Max(0, SelectedInventoryItem.ItemIndex - 1) : 0;
        FocusInventoryItem(target_index);
    }

    /// <summary>
    /// Steps one item forward, clamped to the last index. For example, with 8 items and index 7
    /// selected, Min(7, 8) keeps 7.
    /// </summary>
    protected void NextItem() {
        int target_index = SelectedInventoryItem != null ? Mathf.Min(List_InventoryItems.Count - 1, SelectedInventoryItem.ItemIndex + 1) : 0;
        FocusInventoryItem(target_index);
    }
    
    /// <summary>
    /// Previous is disabled at index 0. Next needs a following item that is itself interactable, so
    /// a non-interactable neighbour stops forward navigation before it can be reached.
    /// </summary>
    protected void UpdateNavigateButtonStatus() {
        if(SelectedInventoryItem == null) {
            _view.BtnNext.interactable = false;
            _view.BtnPrevious.interactable = false;
        } else {
            _view.BtnPrevious.interactable = SelectedInventoryItem.ItemIndex != 0;
            _view.BtnNext.interactable = SelectedInventoryItem.ItemIndex < List_InventoryItems.Count - 1 && List_InventoryItems[SelectedInventoryItem.ItemIndex + 1].ItemToggle.interactable;
        }
    }

    /// <summary>
    /// Index is taken from Count before the Add, so it matches the item's list position. Empty
    /// items get no toggle group and are not put in Dict_InventoryItems.
    /// </summary>
    public UI_EquipmentInventoryItem SpawnEmptyInventoryItem() {
        var clone = Instantiate(_view.InventoryItemPrefab, _view.t_InventoryListPanel);
        var clone_item = clone.GetComponent<UI_EquipmentInventoryItem>();
        
        // Add to List
        clone_item.InitializeEmpty();
        clone_item.ItemIndex = List_InventoryItems.Count;
        clone_item.ItemMgr = this;

        List_InventoryItems.Add(clone_item);

        return clone_item;
    }

    /// <summary>
    /// Same as the empty spawn, but the item is bound to ToggleGroupInventoryList so only one real
    /// item can be on at a time, and it is registered by EquipmentID for refreshes.
    /// </summary>
    public UI_EquipmentInventoryItem SpawnInventoryItem(EquipmentInventoryData item_data) {
        var clone = Instantiate(_view.InventoryItemPrefab, _view.t_InventoryListPanel);
        var clone_item = clone.GetComponent<UI_EquipmentInventoryItem>();

        // Add to List
        clone_item.Initialize(item_data, _view.ToggleGroupInventoryList);
        clone_item.ItemIndex = List_InventoryItems.Count;
        clone_item.ItemMgr = this;
        
        List_InventoryItems.Add(clone_item);

        // Add to Dict
        Dict_InventoryItems.Add(item_data.Equipment.EquipmentID, clone_item);

        return clone_item;
    }

    /// <summary>
    /// Drops all references first, then destroys every child of the list panel.
    /// </summary>
    public void ClearInventoryItem() {
        // Clear ref in List
        List_InventoryItems.Clear();

        // Clear ref in Dict
        Dict_InventoryItems.Clear();

        // Clear instance
        var childs = _view.t_InventoryListPanel.childCount;
        // Indexing children by position works here because Unity's Destroy takes effect at the end
        // of the frame, so childCount and GetChild stay stable during the loop.
        for(int idx = 0; idx < childs; ++idx) {
            Destroy(_view.t_InventoryListPanel.GetChild(idx).gameObject);
        }

        FocusInventoryItem(0);
    }

    /// <summary>
    /// Turns the toggle off before dropping the reference, and forgets the remembered ID so the
    /// next rebuild does not re-focus it.
    /// </summary>
    protected void ClearSelectInventoryItem() {
        if(SelectedInventoryItem != null) {
            SelectedInventoryItem.ItemToggle.isOn = false;
            SelectedInventoryItem = null;
        }
        last_selected_equipmentID = string.Empty;
    }

    /// <summary>
    /// When the item's EquipmentID matches, focuses it right away during the rebuild loop and
    /// reports true.
    /// </summary>
    protected bool AutoSelectProcess(UI_EquipmentInventoryItem target_item, string equipment_id) {
        if(equipment_id == target_item.ItemInventoryData.Equipment.EquipmentID) { // Auto select specific equipment by EquipmentID
            FocusInventoryItem(target_item.ItemIndex);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Rebuilds from the whole inventory, keeping only equipment whose SlotType is in
    /// CurrentTypeList. Sorting the keys makes the item order follow the key order, not the
    /// dictionary's internal order.
    /// </summary>
    public void UpdateInventoryListBySlotType() {
        ClearInventoryItem();

        var keys = CurrentBaseT<EquipmentInventoryMgr>.current.InventoryDict.Keys.ToList(); keys.Sort();

        bool auto_selected = false;
        foreach(var key in keys) {
            if(!CurrentBaseT<EquipmentInventoryMgr>.current.InventoryDict.TryGetValue(key, out EquipmentInventoryData data)) continue;
            if(!CurrentTypeList.Contains(data.Equipment.SlotType)) continue;

            var clone_item = SpawnInventoryItem(data);

            // Once any item matched, the flag stays true. The match is focused inside
            // AutoSelectProcess even though later items are still being spawned.
            auto_selected = AutoSelectProcess(clone_item, last_selected_equipmentID) ? true : auto_selected;
        }

        // Pads with empty items until the panel holds MaxCountOnListPanel. For example, 4 matches
        // with a maximum of 6 add 2 empty items, and 9 matches add none.
        while(List_InventoryItems.Count < _view.MaxCountOnListPanel) {
            SpawnEmptyInventoryItem();
        }

        // Without a match, the selection is dropped and the first item is focused. If the first
        // item is not interactable, FocusInventoryItem only updates the buttons.
        if(!auto_selected) {
            ClearSelectInventoryItem();
            if(List_InventoryItems.Count > 0) {
                FocusInventoryItem(0);
            }
        }

        DebugText("Update Inventory By Slot Type Complete");
    }

    /// <summary>
    /// Shows owned accessories of the same AccessoryType as the target, walking the accessory
    /// database and keeping those present in InventoryDict, then auto-selects the target itself
    /// instead of the remembered ID. The order follows the database's enumeration.
    /// </summary>
    protected void UpdateInventoryListByEquipment(IEquipmentAccessory target_accessory) {
        ClearInventoryItem();

        var accessory_db = CurrentBaseT<EquipmentInventoryMgr>.current.GetEquipmentDBByType(EquipmentBase.EquipmentType.Accessory);
        bool auto_selected = false;
        foreach(var element in accessory_db.Values) {
            var accessory = element as IEquipmentAccessory;
            if(accessory.AccessoryType != target_accessory.AccessoryType) continue;
            if(!CurrentBaseT<EquipmentInventoryMgr>.current.InventoryDict.TryGetValue(accessory.EquipmentID, out EquipmentInventoryData data)) continue;

            var clone_item = SpawnInventoryItem(data);
            auto_selected = AutoSelectProcess(clone_item, target_accessory.EquipmentID) ? true : auto_selected;
        }

        while(List_InventoryItems.Count < _view.MaxCountOnListPanel) {
            SpawnEmptyInventoryItem();
        }

        if(!auto_selected) {
            ClearSelectInventoryItem();
            if(List_InventoryItems.Count > 0) {
                FocusInventoryItem(0);
            }
        }

        DebugText($"Update Inventory By Equipment Accessory Complete, Specific type is {target_accessory.AccessoryType.ToString()}");
    }

    /// <summary>
    /// Same as the accessory version, filtering the armor database by ArmorType.
    /// </summary>
    protected void UpdateInventoryListByEquipment(IEquipmentArmor target_armor) {
        ClearInventoryItem();

        var armor_db = CurrentBaseT<EquipmentInventoryMgr>.current.GetEquipmentDBByType(EquipmentBase.EquipmentType.Armor);
        bool auto_selected = false;
        foreach(var element in armor_db.Values) {
            var armor = element as IEquipmentArmor;
            if(armor.ArmorType != target_armor.ArmorType) continue;
            if(!CurrentBaseT<EquipmentInventoryMgr>.current.InventoryDict.TryGetValue(armor.EquipmentID, out EquipmentInventoryData data)) continue;

            var clone_item = SpawnInventoryItem(data);
            auto_selected = AutoSelectProcess(clone_item, target_armor.EquipmentID) ? true : auto_selected;
        }

        while(List_InventoryItems.Count < _view.MaxCountOnListPanel) {
            SpawnEmptyInventoryItem();
        }

        if(!auto_selected) {
            ClearSelectInventoryItem();
            if(List_InventoryItems.Count > 0) {
                FocusInventoryItem(0);
            }
        }

        DebugText($"Update Inventory By Equipment Armor Complete, Specific type is {target_armor.ArmorType.ToString()}");
    }

    /// <summary>
    /// Same as the accessory version, filtering the mount database by MountType.
    /// </summary>
    protected void UpdateInventoryListByEquipment(IEquipmentMount target_mount) {
        ClearInventoryItem();

        var mount_db = CurrentBaseT<EquipmentInventoryMgr>.current.GetEquipmentDBByType(EquipmentBase.EquipmentType.Mount);
        bool auto_selected = false;
        foreach(var element in mount_db.Values) {
            var mount = element as IEquipmentMount;
            if(mount.MountType != target_mount.MountType) continue;
            if(!CurrentBaseT<EquipmentInventoryMgr>.current.InventoryDict.TryGetValue(mount.EquipmentID, out EquipmentInventoryData data)) continue;

            var clone_item = SpawnInventoryItem(data);
            auto_selected = AutoSelectProcess(clone_item, target_mount.EquipmentID) ? true : auto_selected;
        }

        while(List_InventoryItems.Count < _view.MaxCountOnListPanel) {
            SpawnEmptyInventoryItem();
        }

        if(!auto_selected) {
            ClearSelectInventoryItem();
            if(List_InventoryItems.Count > 0) {
                FocusInventoryItem(0);
            }
        }

        DebugText($"Update Inventory By Equipment Mount Complete, Specific type is {target_mount.MountType.ToString()}");
    }

    /// <summary>
    /// Shields have no subtype filter, so every owned shield in the shield database is listed.
    /// </summary>
    protected void UpdateInventoryListByEquipment(IEquipmentShield target_shield) {
        ClearInventoryItem();

        var shield_db = CurrentBaseT<EquipmentInventoryMgr>.current.GetEquipmentDBByType(EquipmentBase.EquipmentType.Shield);
        bool auto_selected = false;
        foreach(var element in shield_db.Values) {
            if(!CurrentBaseT<EquipmentInventoryMgr>.current.InventoryDict.TryGetValue(element.EquipmentID, out EquipmentInventoryData data)) continue;

            var clone_item = SpawnInventoryItem(data);
            auto_selected = AutoSelectProcess(clone_item, target_shield.EquipmentID) ? true : auto_selected;
        }

        while(List_InventoryItems.Count < _view.MaxCountOnListPanel) {
            SpawnEmptyInventoryItem();
        }

        if(!auto_selected) {
            ClearSelectInventoryItem();
            if(List_InventoryItems.Count > 0) {
                FocusInventoryItem(0);
            }
        }

        DebugText($"Update Inventory By Equipment Shield Complete");
    }

    /// <summary>
    /// Like the shield version, with no subtype filter: every owned siege weapon is listed.
    /// </summary>
    protected void UpdateInventoryListByEquipment(IEquipmentSiegeWeapon target_siegeweapon) {
        ClearInventoryItem();

        var sw_db = CurrentBaseT<EquipmentInventoryMgr>.current.GetEquipmentDBByType(EquipmentBase.EquipmentType.SiegeWeapon);
        bool auto_selected = false;
        foreach(var element in sw_db.Values) {
            if(!CurrentBaseT<EquipmentInventoryMgr>.current.InventoryDict.TryGetValue(element.EquipmentID, out EquipmentInventoryData data)) continue;

            var clone_item = SpawnInventoryItem(data);
            auto_selected = AutoSelectProcess(clone_item, target_siegeweapon.EquipmentID) ? true : auto_selected;
        }

        while(List_InventoryItems.Count < _view.MaxCountOnListPanel) {
            SpawnEmptyInventoryItem();
        }

        if(!auto_selected) {
            ClearSelectInventoryItem();
            if(List_InventoryItems.Count > 0) {
                FocusInventoryItem(0);
            }
        }

        DebugText($"Update Inventory By Equipment SiegeWeapon Complete");
    }

    /// <summary>
    /// Same as the accessory version, filtering the weapon database by WeaponType.
    /// </summary>
    protected void UpdateInventoryListByEquipment(IEquipmentWeapon target_weapon) {
        ClearInventoryItem();

        var weapon_db = CurrentBaseT<EquipmentInventoryMgr>.current.GetEquipmentDBByType(EquipmentBase.EquipmentType.Weapon);
        bool auto_selected = false;
        foreach(var element in weapon_db.Values) {
            var weapon = element as IEquipmentWeapon;
            if(weapon.WeaponType != target_weapon.WeaponType) continue;
            if(!CurrentBaseT<EquipmentInventoryMgr>.current.InventoryDict.TryGetValue(weapon.EquipmentID, out EquipmentInventoryData data)) continue;

            var clone_item = SpawnInventoryItem(data);
            auto_selected = AutoSelectProcess(clone_item, target_weapon.EquipmentID) ? true : auto_selected;
        }

        while(List_InventoryItems.Count < _view.MaxCountOnListPanel) {
            SpawnEmptyInventoryItem();
        }

        if(!auto_selected) {
            ClearSelectInventoryItem();
            if(List_InventoryItems.Count > 0) {
                FocusInventoryItem(0);
            }
        }

        DebugText($"Update Inventory By Equipment Weapon Complete, Specific type is {target_weapon.WeaponType.ToString()}");
    }

    /// <summary>
    /// SetIsOnWithoutNotify changes the check state without firing onValueChanged, so syncing the
    /// toggles never triggers another filter change or rebuild. Slot types without a case are
    /// ignored.
    /// </summary>
    public void SetSlotTypeToggleIsOnWithoutNotify(EquipmentBase.EquipmentSlotType slot_type, bool target_val) {
        switch(slot_type) {
            case EquipmentBase.EquipmentSlotType.Hand: {
                _view.ToggleWeapon.SetIsOnWithoutNotify(target_val);
                break;
            }
            case EquipmentBase.EquipmentSlotType.Head: {
                _view.ToggleHelmet.SetIsOnWithoutNotify(target_val);
                break;
            }
            case EquipmentBase.EquipmentSlotType.Body: {
                _view.ToggleBodyArmor.SetIsOnWithoutNotify(target_val);
                break;
            }
            case EquipmentBase.EquipmentSlotType.Mount: {
                _view.ToggleMount.SetIsOnWithoutNotify(target_val);
                break;
            }
            case EquipmentBase.EquipmentSlotType.Accessory: {
                _view.ToggleAccessory.SetIsOnWithoutNotify(target_val);
                break;
            }
            case EquipmentBase.EquipmentSlotType.SiegeWeapon: {
                _view.ToggleSiegeWeapon.SetIsOnWithoutNotify(target_val);
                break;
            }
        }
    }

    /// <summary>
    /// Adding an existing type or removing an absent one changes nothing, but the list is still
    /// rebuilt when update_UI is true. Removing any type unticks ToggleAll silently.
    /// </summary>
    public void ChangeInventoryViewBySlotFilter(EquipmentBase.EquipmentSlotType slot_type, bool target_val, bool update_UI = true) {
        if(target_val) {
            if(!CurrentTypeList.Contains(slot_type)) {
                CurrentTypeList.Add(slot_type);

                DebugText($"Update Inventory Type {slot_type.ToString()} to {target_val}");

                if(CurrentTypeList.Count == slot_type_count) {
                    _view.ToggleAll.SetIsOnWithoutNotify(true);
                }
            }
        } else {
            if(CurrentTypeList.Contains(slot_type)) {
                CurrentTypeList.Remove(slot_type);

                DebugText($"Update Inventory Type {slot_type.ToString()} to {target_val}");

                _view.ToggleAll.SetIsOnWithoutNotify(false);
            }
        }

        if(update_UI){
            UpdateInventoryListBySlotType();
        }
    }

    /// <summary>
    /// Exclusive filter: replaces the whole selection with one slot type and rebuilds. The filter
    /// toggles are not updated to match.
    /// </summary>
    public void ChangeInventoryViewBySlotFilter(EquipmentBase.EquipmentSlotType slot_type) {
        CurrentTypeList.Clear();

        CurrentTypeList.Add(slot_type);
        UpdateInventoryListBySlotType();
    }

    /// <summary>
    /// Dispatches on the first entry of Type. The `as` cast picks the overload at compile time, so
    /// each case reaches the matching typed rebuild. Types outside the six cases are only logged.
    /// </summary>
    public void ChangeInventoryViewByEquipment(IEquipmentBase target_equipment) {
        if(target_equipment == null) {
            Debug.LogError("Failed change inventory view, target equipment is null");
            return;
        }

        switch (target_equipment.Type[0]) {
            case EquipmentBase.EquipmentType.Accessory: {
                var equip_type = target_equipment as IEquipmentAccessory;
                UpdateInventoryListByEquipment(equip_type);
                break;
            } 
            case EquipmentBase.EquipmentType.Armor: {
                var equip_type = target_equipment as IEquipmentArmor;
                UpdateInventoryListByEquipment(equip_type);
                break;
            } 
            case EquipmentBase.EquipmentType.Mount: {
                var equip_type = target_equipment as IEquipmentMount;
                UpdateInventoryListByEquipment(equip_type);
                break;
            } 
            case EquipmentBase.EquipmentType.Shield: {
                var equip_type = target_equipment as IEquipmentShield;
                UpdateInventoryListByEquipment(equip_type);
                break;
            } 
            case EquipmentBase.EquipmentType.SiegeWeapon: {
                var equip_type = target_equipment as IEquipmentSiegeWeapon;
                UpdateInventoryListByEquipment(equip_type);
                break;
            } 
            case EquipmentBase.EquipmentType.Weapon: {
                var equip_type = target_equipment as IEquipmentWeapon;
                UpdateInventoryListByEquipment(equip_type);
                break;
            }
            default: {
                Debug.LogError($"Wrong Equipment Type on change inventory view by equipment, equipment ID is {target_equipment.EquipmentID}, equipment name is {target_equipment.EquipmentName}");
                break;
            }
        }
    }

    #region Events
    /// <summary>
    /// The second argument is required and must be a bool for on or off. A null or non-layout first
    /// argument applies to every panel, and otherwise only the panel with the same LayoutType
    /// reacts.
    /// </summary>
    [OnMessage("WM_UI_EQUIPMENT_INVENTORY_UI_SWITCH")]
    protected void OnSwitchInventory(object w = null, object l = null) {
        if(l == null) return;

        var target_layout = w as UI_EquipmentInventoryView.InventoryLayoutType?;
        bool switch_on = (bool)l;

        if(target_layout == null || target_layout == _view.LayoutType) {
            if(switch_on){
                _view.gameObject.SetActive(true);
            } else {
                // Closing also forgets the selection, so reopening does not restore the last item.
                _view.ClosePanel(false);
                ClearSelectInventoryItem();
            }
        }
    }

    /// <summary>
    /// Ignored while the panel is inactive. Stores the equipment ID for re-focusing after rebuilds
    /// and asks for a preview of it.
    /// </summary>
    [OnMessage("WM_UI_EQUIPMENT_INVENTORY_ITEM_SELECT")]
    protected void OnSelectInventoryItem(object w, object l) {
        if(!gameObject.activeInHierarchy) return;

        var cur_item = w as UI_EquipmentInventoryItem;
        if(cur_item != null){
            SelectedInventoryItem = cur_item;
            last_selected_equipmentID = SelectedInventoryItem.ItemInventoryData.Equipment.EquipmentID;
            DebugText("Select " + SelectedInventoryItem.ItemInventoryData.Equipment.EquipmentName);
            Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_SLOT_PREVIEW", SelectedInventoryItem.ItemInventoryData.Equipment, null);
        }
    }

    /// <summary>
    /// The preview is cleared only when no toggle in the group is still on, so a deselect while
    /// another item is already on keeps that item's preview.
    /// </summary>
    [OnMessage("WM_UI_EQUIPMENT_INVENTORY_ITEM_DESELECT")]
    protected void OnDeselectInventoryItem(object w, object l) {
        if(!gameObject.activeInHierarchy) return;

        var cur_item = w as UI_EquipmentInventoryItem;
        if(cur_item != null){
            if(cur_item == SelectedInventoryItem) {
                ClearSelectInventoryItem();
            } 

            // Clear preview asset
            if(!_view.ToggleGroupInventoryList.AnyTogglesOn()) {
                Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_SLOT_PREVIEW", null, null);
            }
        }
    }

    /// <summary>
    /// The first argument must be a non-empty EquipmentID string. Only items spawned in the current
    /// list and still present in InventoryDict are updated.
    /// </summary>
    [OnMessage("WM_UI_EQUIPMENT_INVENTORY_ITEM_REFRESH")]
    protected void OnTargetItemRefresh(object w, object l) {
        if(!gameObject.activeInHierarchy) return;

        var target_equipmentID = w as string;
        if(target_equipmentID == null || target_equipmentID == string.Empty) {
            Debug.LogError("Item refresh failed. Invalid EquipmentID");
			return;
        }

        if(Dict_InventoryItems.TryGetValue(target_equipmentID, out UI_EquipmentInventoryItem target_item)) {
            // Update Item Data
            if(CurrentBaseT<EquipmentInventoryMgr>.current.InventoryDict.TryGetValue(target_equipmentID, out EquipmentInventoryData item_data)) {
                target_item.UpdateItemData(item_data);
                target_item.UpdateItemInfo(item_data);
            }
        } else {
            Debug.Log("No matching Equipment ID, skip item refresh process.");
        }
    }
    #endregion

    #region Navigations, AccessCtrl
    protected void FocusInventoryItem(UI_EquipmentInventoryItem target_item) {
        if(target_item == null) {
            Debug.LogError("Can't focus on Null UI_EquipmentInventoryItem");
            return;
        }

        FocusInventoryItem(target_item.ItemIndex);
    }

    /// <summary>
    /// A non-interactable target leaves the selection unchanged and only refreshes the navigation
    /// buttons.
    /// </summary>
    protected void FocusInventoryItem(int target_index) {
        if(List_InventoryItems.Count == 0)
            return;

        // Skip the Disabled Items
        if(!List_InventoryItems[target_index].ItemToggle.interactable) {
            UpdateNavigateButtonStatus();
            return;
        }

        target_index = Mathf.Clamp(target_index, 0, Mathf.Max(0, List_InventoryItems.Count - 1));

        // With diffence layout, cut Vector2, and relocate ref ofsset 
        Vector2 ofsset = Vector2.zero;
        float layout_outbound = 0;
        switch(_view.LayoutType) {
            case UI_EquipmentInventoryView.InventoryLayoutType.Horizontal: {
                ofsset.x = -_view.LayoutGroupInventoryList.cellSize.x - _view.LayoutGroupInventoryList.spacing.x;
                // Panel size in steps. For example, with cell width 100, spacing 10 and
                // sizeDelta.x 440, the step is -110 and layout_outbound is 4.
                layout_outbound = _view.rect_InventoryListPanel.sizeDelta.x / Mathf.Abs(ofsset.x);
                break;
            }
            case UI_EquipmentInventoryView.InventoryLayoutType.Vertical: {
                ofsset.y = _view.LayoutGroupInventoryList.cellSize.y + _view.LayoutGroupInventoryList.spacing.y;
                layout_outbound = _view.rect_InventoryListPanel.sizeDelta.y / Mathf.Abs(ofsset.y);
                break;
            }
        }

        int target_threshold = 0;
        int target_scroll_factor = 0;
        // Continuing the example with MaxCountOnListPanel 4 and index 2: 2 ≤ 4 gives threshold
        // Ceil(4) = 4 and factor 2. Index 6 would give threshold 4 and factor 6 - 4 + 1 = 3.
        if (target_index > layout_outbound) {   // Snap on Bottom
            target_threshold = Mathf.FloorToInt(layout_outbound);
            target_scroll_factor = target_index - _view.MaxCountOnListPanel + 1;
        } else {                            // Snap on Top
            target_threshold = Mathf.CeilToInt(layout_outbound);
            target_scroll_factor = target_index;
        }

        // Turning the toggle on inside the group switches off the previous item and plays the
        // item's Selected animator trigger.
        if(List_InventoryItems.Count > target_index && List_InventoryItems[target_index] != null) {
            List_InventoryItems[target_index].ItemToggle.isOn = true;
            List_InventoryItems[target_index].Anim_Item.SetTrigger("Selected");
        }
        
        // Scrolls only when the index falls outside threshold to threshold + Max - 1. In the
        // example, index 2 < 4 moves the panel to (-220, 0) and sets sizeDelta to (220, 0), which
        // changes layout_outbound on the next call.
        if(target_index < target_threshold || target_index > target_threshold + _view.MaxCountOnListPanel - 1) {
            _view.rect_InventoryListPanel.anchoredPosition = target_scroll_factor * ofsset;
            _view.rect_InventoryListPanel.sizeDelta = target_scroll_factor * new Vector2(Mathf.Abs(ofsset.x), Mathf.Abs(ofsset.y));
        }

        UpdateNavigateButtonStatus();
    }
    #endregion

    #region LifeCircle
    /// <summary>
    /// Registering in Awake lets the OnMessage handlers receive messages even while the panel
    /// starts inactive.
    /// </summary>
    private void Awake() {
        Share<MessageCenter>.shared.Register(this, true);
    }

    /// <summary>
    /// While the panel is open, the toggle group keeps one item switched on.
    /// </summary>
    private void OnEnable() {
        if(init) {
            _view.ToggleGroupInventoryList.allowSwitchOff = false;
        }
    }

    /// <summary>
    /// W, Up or scroll up step back, and S, Down or scroll down step forward. Opposite inputs in
    /// one frame cancel out, and at most one step happens per frame.
    /// </summary>
    private void Update() {
        int dir = 0;
        if(Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
            dir -= 1;
        if(Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow))
            dir += 1;
        if(Input.mouseScrollDelta.y > 0)
            dir -= 1;
        if(Input.mouseScrollDelta.y < 0)
            dir += 1;
        if(dir > 0)
            NextItem();
        if(dir < 0)
            PreviousItem();
    }

    /// <summary>
    /// allowSwitchOff is restored first so the selected toggle can actually be turned off. Then the
    /// items are destroyed and the remembered ID is cleared, so reopening starts without a
    /// selection.
    /// </summary>
    private void OnDisable() {
        if(init) {
            _view.ToggleGroupInventoryList.allowSwitchOff = true;

            if(SelectedInventoryItem != null)
                SelectedInventoryItem.ItemToggle.isOn = false;
                
            ClearInventoryItem();
            ClearSelectInventoryItem();
        }
    }

    private void OnDestroy() {
        Share<MessageCenter>.shared.UnRegister(this, false);
    }

    /// <summary>
    /// Logs only when EnableDebugging, which OnMVCReady copies from the view.
    /// </summary>
    protected void DebugText(string text) {
		if(EnableDebugging) {
            Debug.Log(text);
        }
	}
    #endregion
}
}
