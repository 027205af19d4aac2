/*
 * Pairs an equipment item with its total and usable counts in the inventory. It can be built
 * directly, from an equipment ID, or from save data.
 */
using UnityEngine;
using Mivador;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 装备物品类
    /// </summary>
    [System.Serializable]
    public class EquipmentInventoryData
    {
        public IEquipmentBase Equipment;
        public int Total = 0;
        public int Useable = 0;

        public EquipmentInventoryData()
        {

        }

        public EquipmentInventoryData(string item_key, int total_val = 0, int useable_val = 0)
        {
            // Without a manager, an error is logged and Equipment stays null, with both counts at
            // 0 whatever values were passed.
            if (null == EquipmentInventoryMgr.current)
            {
                Debug.LogError("Get Equpment Inventory Data from Equipment ID Failed, No EquipmentInventoryMgr found");
                return;
            }

            // Equipment is whatever FindEquipment returns for the key, and the counts are set even
            // when nothing is found.
            Equipment = EquipmentInventoryMgr.current.FindEquipment(item_key);
            Total = total_val;
            Useable = useable_val;
        }

        public EquipmentInventoryData(IEquipmentBase item, int total_val = 0, int useable_val = 0)
        {
            Equipment = item;
            Total = total_val;
            Useable = useable_val;
        }

        public EquipmentInventoryData(EquipmentInventorySaveData inventory_save_data)
        {
            if (null == EquipmentInventoryMgr.current)
            {
                Debug.LogError("Get Equpment Inventory Data from Save Data Failed, No EquipmentInventoryMgr found");
                return;
            }

            Equipment = EquipmentInventoryMgr.current.FindEquipment(inventory_save_data.EquipmentID);
            Total = inventory_save_data.Total;
            Useable = inventory_save_data.Useable;
        }
    }
    
}
