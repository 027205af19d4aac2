/*
 * Turns the serialized EquipmentDataDB into an equipment catalog grouped by type and keyed by
 * EquipmentID, and gives each entry a sequential network ID, both in Awake. It keeps two
 * inventories in step: InventoryDict with runtime records and org_save_dict with save records
 * under the same keys. A redirect message supplies the save dictionary and rebuilds InventoryDict
 * from it; LoadAllEquipment instead fills both with every catalog item. Add and remove messages
 * adjust both records and notify the UI when an item appears or its total reaches zero. Messages
 * reach this object only while it is enabled and registered.
 */
using System.Collections.Generic;
using Mivador;

using LORVIRA;
using LORVIRA.Equipment;
using UnityEngine;


public class EquipmentInventoryMgr : CurrentBaseT<EquipmentInventoryMgr>
{
    [SerializeField]
    private EquipmentDataDB EquipmentDataDB;

    /// <summary>
    /// The outer key is the equipment type and the inner key is EquipmentID. It is built once in
    /// Awake, and types without a case in InitEquipmentDataBase get no entry.
    /// </summary>
    Dictionary<EquipmentBase.EquipmentType, Dictionary<string, IEquipmentBase>> EquipmentDataDB_Dict = new(); //装备数据库

    public Dictionary<string, EquipmentInventoryData> InventoryDict = new(); //库存

    /// <summary>
    /// Save records that mirror InventoryDict key for key. AddEquipment and RemoveEquipment log an
    /// error when a key is in InventoryDict but missing here.
    /// </summary>
    protected Dictionary<string, EquipmentInventorySaveData> org_save_dict = new();

    /// <summary>
    /// Walks every enum value, but only the six types with a case get a dictionary, each built from
    /// its own serialized list. It must run only once: a second call keeps the filled dictionary,
    /// and the outer Add throws on the existing keys.
    /// </summary>
    protected void InitEquipmentDataBase() //将可选装备载入至装备数据库
    {
        if (EquipmentDataDB_Dict == null)
            EquipmentDataDB_Dict = new Dictionary<EquipmentBase.EquipmentType, Dictionary<string, IEquipmentBase>>();
        foreach (EquipmentBase.EquipmentType target_type in EnumUtil.GetValues<EquipmentBase.EquipmentType>())
        {
            Dictionary<string, IEquipmentBase> target_dict = null;
            switch (target_type)
            {
                case EquipmentBase.EquipmentType.Armor:
                    target_dict = new Dictionary<string, IEquipmentBase>();
                    for (int i = 0; i < EquipmentDataDB.ArmorEquipments.Count; i++)
                    {
                        // Null list slots are logged with their type and index and skipped. A
                        // duplicate EquipmentID within one list makes the inner Add throw.
                        if (EquipmentDataDB.ArmorEquipments[i] == null)
                        {
                            Debug.LogError(string.Format("Null Data on EquipmentDataDB Initialize, Equipment Type {0}, Index: {1}",
                                target_type.ToString(), i));
                            continue;
                        }
                        target_dict.Add(EquipmentDataDB.ArmorEquipments[i].EquipmentID, EquipmentDataDB.ArmorEquipments[i]);
                    }
                    EquipmentDataDB_Dict.Add(target_type, target_dict);
                    break;
                case EquipmentBase.EquipmentType.Mount:
                    target_dict = new Dictionary<string, IEquipmentBase>();
                    for (int i = 0; i < EquipmentDataDB.MountEquipments.Count; i++)
                    {
                        if (EquipmentDataDB.MountEquipments[i] == null)
                        {
                            Debug.LogError(string.Format("Null Data on EquipmentDataDB Initialize, Equipment Type {0}, Index: {1}",
                                target_type.ToString(), i));
                            continue;
                        }
                        target_dict.Add(EquipmentDataDB.MountEquipments[i].EquipmentID, EquipmentDataDB.MountEquipments[i]);
                    }
                    EquipmentDataDB_Dict.Add(target_type, target_dict);
                    break;
                case EquipmentBase.EquipmentType.SiegeWeapon:
                    target_dict = new Dictionary<string, IEquipmentBase>();
                    for (int i = 0; i < EquipmentDataDB.SiegeWeaponEquipments.Count; i++)
                    {
                        if (EquipmentDataDB.SiegeWeaponEquipments[i] == null)
                        {
                            Debug.LogError(string.Format("Null Data on EquipmentDataDB Initialize, Equipment Type {0}, Index: {1}",
                                target_type.ToString(), i));
                            continue;
                        }
                        target_dict.Add(EquipmentDataDB.SiegeWeaponEquipments[i].EquipmentID, EquipmentDataDB.SiegeWeaponEquipments[i]);
                    }
                    EquipmentDataDB_Dict.Add(target_type, target_dict);
                    break;
                case EquipmentBase.EquipmentType.Weapon:
                    target_dict = new Dictionary<string, IEquipmentBase>();
                    for (int i = 0; i < EquipmentDataDB.WeaponEquipments.Count; i++)
                    {
                        if (EquipmentDataDB.WeaponEquipments[i] == null)
                        {
                            Debug.LogError(string.Format("Null Data on EquipmentDataDB Initialize, Equipment Type {0}, Index: {1}",
                                target_type.ToString(), i));
                            continue;
                        }
                        target_dict.Add(EquipmentDataDB.WeaponEquipments[i].EquipmentID, EquipmentDataDB.WeaponEquipments[i]);
                    }
                    EquipmentDataDB_Dict.Add(target_type, target_dict);
                    break;
                case EquipmentBase.EquipmentType.Shield:
                    target_dict = new Dictionary<string, IEquipmentBase>();
                    for (int i = 0; i < EquipmentDataDB.ShieldEquipments.Count; i++)
                    {
                        if (EquipmentDataDB.ShieldEquipments[i] == null)
                        {
                            Debug.LogError(string.Format("Null Data on EquipmentDataDB Initialize, Equipment Type {0}, Index: {1}",
                                target_type.ToString(), i));
                            continue;
                        }
                        target_dict.Add(EquipmentDataDB.ShieldEquipments[i].EquipmentID, EquipmentDataDB.ShieldEquipments[i]);
                    }
                    EquipmentDataDB_Dict.Add(target_type, target_dict);
                    break;
                case EquipmentBase.EquipmentType.Accessory:
                    target_dict = new Dictionary<string, IEquipmentBase>();
                    for (int i = 0; i < EquipmentDataDB.AccessoryEquipments.Count; i++)
                    {
                        if (EquipmentDataDB.AccessoryEquipments[i] == null)
                        {
                            Debug.LogError(string.Format("Null Data on EquipmentDataDB Initialize, Equipment Type {0}, Index: {1}",
                                target_type.ToString(), i));
                            continue;
                        }
                        target_dict.Add(EquipmentDataDB.AccessoryEquipments[i].EquipmentID, EquipmentDataDB.AccessoryEquipments[i]);
                    }
                    EquipmentDataDB_Dict.Add(target_type, target_dict);
                    break;
            }
        }
    }
    /// <summary>
    /// Test helper that stocks every catalog item with both counts passed as 99, skipping
    /// EditorOnly items when asked. An ID found under two types would make Add throw, since both
    /// dictionaries are flat across types.
    /// </summary>
    public void LoadAllEquipment(bool ignore_editor_only_equipment = true)//测试用，添加全部装备
    {
        Dictionary<string, EquipmentInventoryData> data_dict = new Dictionary<string, EquipmentInventoryData>();
        Dictionary<string, EquipmentInventorySaveData> save_dict = new Dictionary<string, EquipmentInventorySaveData>();
        foreach (EquipmentBase.EquipmentType target_type in EnumUtil.GetValues<EquipmentBase.EquipmentType>())
        {
            Dictionary<string, IEquipmentBase> dict = GetEquipmentDBByType(target_type);
            if (dict != null)
                foreach (var target_equipment in dict.Values)
                {
                    if (ignore_editor_only_equipment && target_equipment.EditorOnly)
                        continue;
                    EquipmentInventoryData temp_inventorydata = new EquipmentInventoryData(target_equipment, 99, 99); //这里是应用全部载入
                    data_dict.Add(target_equipment.EquipmentID, temp_inventorydata);
                    EquipmentInventorySaveData temp_inventorysavedata = new EquipmentInventorySaveData(target_equipment, 99, 99); //数据库与存储库需相对应
                    save_dict.Add(target_equipment.EquipmentID, temp_inventorysavedata);
                }
        }
        // The save dictionary becomes org_save_dict and the data dictionary becomes InventoryDict
        // itself, so both start with the same keys.
        org_save_dict = save_dict;
        LoadInventoryData(data_dict);
    }

    /// <summary>
    /// 根据类别返回装备数据
    /// </summary>
    public Dictionary<string, IEquipmentBase> GetEquipmentDBByType(EquipmentBase.EquipmentType target_type)
    {
        Dictionary<string, IEquipmentBase> target_dict;
        // Returns null for a type with no catalog entry, such as any type outside the six built in
        // InitEquipmentDataBase.
        if (EquipmentDataDB_Dict.TryGetValue(target_type, out target_dict))
            return target_dict;
        else
            return null;
    }
    /// <summary>
    /// The type comes from the ID's text before its first underscore, e.g. Weapon_Sword01 gives
    /// Weapon. Empty pieces are dropped, so leading underscores are ignored, and an ID made only of
    /// underscores leaves nothing to index.
    /// </summary>
    public IEquipmentBase FindEquipment(string item_id)
    {
        IEquipmentBase data_result;
        EquipmentBase.EquipmentType target_type = EnumUtil.GetEnumFromString<EquipmentBase.EquipmentType>(item_id.Split(new[]
        {
            "_"
        }, System.StringSplitOptions.RemoveEmptyEntries)[0]);
        Dictionary<string, IEquipmentBase> target_dict;
        if (EquipmentDataDB_Dict.TryGetValue(target_type, out target_dict))
        {
            if (target_dict.TryGetValue(item_id, out data_result))
                return data_result;
        }
        //容错
        data_result = new EquipmentBaseData();
        return data_result;
    }

    /// <summary>
    /// Returns the serialized asset itself rather than the catalog interface. The type is read from
    /// the first entry of FindEquipment's Type list, then that type's list is searched linearly for
    /// the ID. When nothing matches, or the type is Undefine, the instance created first is
    /// returned.
    /// </summary>
    public EquipmentBaseData FindEquipmentFromDB(string item_id)
    {
        EquipmentBaseData data_result = ScriptableObject.CreateInstance<EquipmentBaseData>();
        IEquipmentBase targetData = FindEquipment(item_id);
        // A fallback result from FindEquipment may have no types; a null or empty list maps to
        // Undefine, which falls to the default branch.
        EquipmentBase.EquipmentType targetType = targetData.Type == null || targetData.Type.Count == 0 ? EquipmentBase.EquipmentType.Undefine : targetData.Type[0];
        switch (targetType)
        {
            case EquipmentBase.EquipmentType.Weapon:
                foreach (var data in EquipmentDataDB.WeaponEquipments)
                {
                    if (data.EquipmentID == item_id)
                    {
                        data_result = data;
                        break;
                    }
                }
                break;
            case EquipmentBase.EquipmentType.Armor:
                foreach (var data in EquipmentDataDB.ArmorEquipments)
                {
                    if (data.EquipmentID == item_id)
                    {
                        data_result = data;
                        break;
                    }
                }
                break;
            case EquipmentBase.EquipmentType.Mount:
                foreach (var data in EquipmentDataDB.MountEquipments)
                {
                    if (data.EquipmentID == item_id)
                    {
                        data_result = data;
                        break;
                    }
                }
                break;
            case EquipmentBase.EquipmentType.SiegeWeapon:
                foreach (var data in EquipmentDataDB.SiegeWeaponEquipments)
                {
                    if (data.EquipmentID == item_id)
                    {
                        data_result = data;
                        break;
                    }
                }
                break;
            case EquipmentBase.EquipmentType.Accessory:
                foreach (var data in EquipmentDataDB.AccessoryEquipments)
                {
                    if (data.EquipmentID == item_id)
                    {
                        data_result = data;
                        break;
                    }
                }
                break;
            case EquipmentBase.EquipmentType.Shield:
                foreach (var data in EquipmentDataDB.ShieldEquipments)
                {
                    if (data.EquipmentID == item_id)
                    {
                        data_result = data;
                        break;
                    }
                }
                break;
            case EquipmentBase.EquipmentType.Undefine:
            default:
                break;
        }
        return data_result;

    }

    /// <summary>
    /// 载入库存数据至静态对象  
    /// </summary>
    /// <param name="savedata_dict"></param>
    protected void LoadInventoryData(Dictionary<string, EquipmentInventorySaveData> savedata_dict)
    {
        InventoryDict.Clear();
        foreach (var save_data in savedata_dict.Values)
        {
            InventoryDict.Add(save_data.EquipmentID, new EquipmentInventoryData(save_data));
        }
    }
    /// <summary>
    /// Clear runs on the old dictionary before the reference is replaced, so anything still holding
    /// the old InventoryDict sees it emptied.
    /// </summary>
    protected void LoadInventoryData(Dictionary<string, EquipmentInventoryData> data_dict)
    {
        InventoryDict.Clear();
        InventoryDict = data_dict;
    }

    /// <summary>
    /// The payload in w must be a Dictionary of save records; the null check covers only a missing
    /// argument. The dictionary is kept by reference, so later adds and removes change the sender's
    /// dictionary too.
    /// </summary>
    [OnMessage("WM_UI_EQUIPMENT_INVENTORY_REDIRECT")]
    protected void OnInventoryRedirect(object w = null, object l = null)
    {
        if (w == null)
        {
            Debug.LogError("Invalid InventorySaveData Dict for EquipmentInventoryMgr to redirect!");
            return;
        }
        org_save_dict = w as Dictionary<string, EquipmentInventorySaveData>;
        LoadInventoryData(org_save_dict);
    }

    #region API
    /// <summary>
    /// Amounts are added, not assigned: a record at Total 2 and Useable 1 given (1, 1) becomes 3
    /// and 2, in both dictionaries. Only a new ID sends the UI add message; a known ID updates
    /// silently.
    /// </summary>
    protected void AddEquipment(string item_key, int total_count, int useable_count)
    {
        EquipmentInventoryData temp_inventorydata;
        EquipmentInventorySaveData temp_inventorysavedata;
        if (InventoryDict.TryGetValue(item_key, out temp_inventorydata))//如果找到该装备的物品对象
        {
            temp_inventorydata.Total += total_count;
            temp_inventorydata.Useable += useable_count;//库存数/可用数调整  
            if (org_save_dict.TryGetValue(item_key, out temp_inventorysavedata))//同时存储对象存在也自动添加
            {
                temp_inventorysavedata.Total += total_count;
                temp_inventorysavedata.Useable += useable_count;
            }
            else
            {
                Debug.LogError("Failed getting InventorySaveData on adding equipment. SaveData is not matched with CacheData!");
            }
        }
        else//没有找到装备的物品对象则创建
        {
            EquipmentInventoryData temp_newdata = new EquipmentInventoryData(item_key, total_count, useable_count);
            InventoryDict.Add(item_key, temp_newdata);

            EquipmentInventorySaveData temp_newsavedata = new EquipmentInventorySaveData(item_key, total_count, useable_count);
            org_save_dict.Add(item_key, temp_newsavedata);//同时将装备添加到数据库与存储库中  

            ///通知ui进行刷新
            Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_ITEMID_ADD_TO_INVENTORY", item_key);
        }
    }

    /// <summary>
    /// Subtracts from both records and clamps at zero, e.g. Total 2 minus 5 gives 0. An unknown key
    /// does nothing. Only the runtime Total decides removal: at zero the ID leaves both
    /// dictionaries and the UI remove message goes out, while Useable reaching zero alone keeps the
    /// entry.
    /// </summary>
    protected void RemoveEquipment(string item_key, int total_count, int useable_count)
    {
        EquipmentInventoryData temp_inventorydata;
        if (InventoryDict.TryGetValue(item_key, out temp_inventorydata))
        {
            EquipmentInventorySaveData temp_inventorysavedata;
            temp_inventorydata.Total = Mathf.Max(temp_inventorydata.Total - total_count, 0);
            temp_inventorydata.Useable = Mathf.Max(temp_inventorydata.Useable - useable_count, 0);
            if (org_save_dict.TryGetValue(item_key, out temp_inventorysavedata))
            {
                temp_inventorysavedata.Total = Mathf.Max(temp_inventorysavedata.Total - total_count, 0);
                temp_inventorysavedata.Useable = Mathf.Max(temp_inventorysavedata.Useable - useable_count, 0);
            }
            else
            {
                Debug.LogError("Failed getting InventorySaveData on remove equipment. SaveData is not matched with CacheData!");
            }

            //检测物品状态,判定是否需要移除  
            if (temp_inventorydata.Total == 0)
            {
                InventoryDict.Remove(item_key);
                org_save_dict.Remove(item_key);
                ///通知ui进行刷新
                Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_ITEMID_REMOVE_FROM_INVENTORY", item_key);
            }
        }
    }
    #endregion

    #region MessageCenter:
    /// <summary>
    /// w must be an EquipmentInventoryData. Its Total and Useable are the amounts to add, and any
    /// other payload is ignored.
    /// </summary>
    [OnMessage("WM_UI_EQUIPMENT_INVENTORY_ADD")]
    public void OnAdd(object w, object l)
    {
        EquipmentInventoryData ed = w as EquipmentInventoryData;
        if (ed != null)
        {
            AddEquipment(ed.Equipment.EquipmentID, ed.Total, ed.Useable);
        }
    }

    /// <summary>
    /// Takes the same payload as OnAdd, with its counts used as amounts to subtract.
    /// </summary>
    [OnMessage("WM_UI_EQUIPMENT_INVENTORY_REMOVE")]
    public void OnRemove(object w, object l)
    {
        EquipmentInventoryData ed = w as EquipmentInventoryData;
        if (ed != null)
        {
            RemoveEquipment(ed.Equipment.EquipmentID, ed.Total, ed.Useable);
        }

    }
    #endregion

    #region :
    #region Unity

    /// <summary>
    /// Calls the base Awake first. The catalog is built before network IDs, though InitNetwork
    /// reads the serialized lists directly, not the catalog.
    /// </summary>
    void Awake()
    {
        base.Awake();
        InitEquipmentDataBase();
        InitNetwork();
    }
    #region Optimize: Network Operation

    /// <summary>
    /// Both maps are filled together in InitNetwork and read by the two lookups below.
    /// </summary>
    readonly Dictionary<string, int> m_dictEquipID2NetworkID = new();
    readonly Dictionary<int, IEquipmentBase> m_dictNetworkID2Equip = new();

    // 运行时根据网络ID获取装备数据
    public EquipmentBaseData EquipmentByNetworkID(int networkID)
    {
        IEquipmentBase t;
        m_dictNetworkID2Equip.TryGetValue(networkID, out t);
        return t == null ? null : t as EquipmentBaseData;
    }

    // 运行时根据装备ID获取网络ID
    public int NetworkIDByEquipmentID(string equipmentID)
    {
        int t;
        return (string.IsNullOrEmpty(equipmentID) || !m_dictEquipID2NetworkID.TryGetValue(equipmentID, out t)) ? -1 : t;
    }

    // 初始化网络ID
    private void InitNetwork()
    {
        if (null == EquipmentDataDB)
        {
            return;
        }

        int networkID = 0;
        // The local function captures networkID, so numbering continues from one list to the next.
        void InitEquipNetworkID(IEnumerable<IEquipmentBase> list)
        {
            foreach (var ie in list)
            {
                // An exception on one entry skips that entry, and the loop goes on with the next.
                try
                {
                    if (ie == null || string.IsNullOrEmpty(ie.EquipmentID))
                        continue;
                    ie.NetworkID = networkID;
                    // A repeated EquipmentID overwrites its first mapping, while each copy still
                    // gets its own network ID.
                    m_dictEquipID2NetworkID[ie.EquipmentID] = networkID;
                    m_dictNetworkID2Equip[networkID] = ie;
                    ++networkID;
                }
                catch
                {
                }
            }
        }

        InitEquipNetworkID(EquipmentDataDB.WeaponEquipments);
        InitEquipNetworkID(EquipmentDataDB.ArmorEquipments);
        InitEquipNetworkID(EquipmentDataDB.MountEquipments);
        InitEquipNetworkID(EquipmentDataDB.SiegeWeaponEquipments);
        InitEquipNetworkID(EquipmentDataDB.AccessoryEquipments);
        InitEquipNetworkID(EquipmentDataDB.ShieldEquipments);
    }
    #endregion
    #endregion

    #region IRegister
    /// <summary>
    /// Registers the OnMessage handlers while enabled. OnDisable unregisters them, so redirect, add
    /// and remove messages are missed while the object is disabled.
    /// </summary>
    void OnEnable()
    {
        Share<MessageCenter>.shared.Register(this, true);
    }

    void OnDisable()
    {
        Share<MessageCenter>.shared.UnRegister(this);
    }



    #endregion
    #endregion
}
