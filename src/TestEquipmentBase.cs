/*
 * An inspector-driven test component whose context menu items, attached to the
 * EquipmentInventoryModel field, call the three public methods. LoadAllEquipment and
 * LoadInventoryTestData each build a local dictionary of EquipmentInventoryData keyed by
 * EquipmentID. RefreshInventory finds the inventory model UI component once and asks it to update
 * its list by slot type.
 */
using System;
using System.Collections.Generic;
using LORVIRA.Equipment;
using UnityEngine;

public class TestEquipmentBase : MonoBehaviour
{
    [Header("装备序列化测试")]
    [SerializeField] EquipmentBaseData Equipment;

    [Header("仓库数据测试")]
    [ContextMenuItem("Load Test Inventory Equipment Data", "LoadInventoryTestData")]
    [ContextMenuItem("Load all equipment to inventory", "LoadAllEquipment")]
    [ContextMenuItem("Refresh Current Inventory In UI", "RefreshInventory")]
    [SerializeField] GameObject EquipmentInventoryModel;
    Mivador.UI.UI_EquipmentInventoryModel equipment_inventory_model;
    [SerializeField] List<EquipmentBaseData> TestInventoryEquipments;
    [SerializeField] List<int> TestInventoryEquipmentsCount;

    public void LoadAllEquipment()
    {
        var inventory_data = new Dictionary<string, EquipmentInventoryData>();

        // Each EquipmentType value is visited, and types whose database lookup returns null are
        // skipped.
        foreach (var type in LORVIRA.EnumUtil.GetValues<EquipmentBase.EquipmentType>())
        {
            var all_equip_of_this_type = Mivador.CurrentBaseT<EquipmentInventoryMgr>.current.GetEquipmentDBByType(type);
            if (null != all_equip_of_this_type)
            {
                foreach (var equip in all_equip_of_this_type.Values)
                {
                    var equipment_inventory_data = new EquipmentInventoryData(equip, 99, 99);
                    // Dictionary.Add throws if two pieces of equipment share an EquipmentID.
                    inventory_data.Add(equip.EquipmentID, equipment_inventory_data);
                }
            }
        }
    }
    public void LoadInventoryTestData()
    {
        // The two lists are parallel, so count i applies to equipment i; they must both be
        // non-empty and the same length.
        if(TestInventoryEquipments.Count == 0
        || TestInventoryEquipmentsCount.Count == 0
        || TestInventoryEquipments.Count != TestInventoryEquipmentsCount.Count)
        {
            Debug.LogError($"Wrong Inventory Test Data");
            return;
        }
        var inventory_data = new Dictionary<string, EquipmentInventoryData>();
        for(int i = 0; i < TestInventoryEquipments.Count; ++i)
        {
            // Random.Range with int arguments excludes the upper bound, so the third value is 1 to
            // 4.
            var equipment_inventory_data = new EquipmentInventoryData(TestInventoryEquipments[i], TestInventoryEquipmentsCount[i], UnityEngine.Random.Range(1, 5));
            inventory_data.Add(equipment_inventory_data.Equipment.EquipmentID, equipment_inventory_data);
        }
    }

    public void RefreshInventory()
    {
        // The component is looked up on the first call and cached for later calls.
        if(equipment_inventory_model == null)
        {
            equipment_inventory_model = EquipmentInventoryModel.GetComponent<Mivador.UI.UI_EquipmentInventoryModel>();
        }
        equipment_inventory_model.UpdateInventoryListBySlotType();
    }
}
