/*
 * A serializable record of one equipment entry: its ID plus total and usable counts. Constructors
 * fill it from a raw ID, from an equipment object's ID, or by copying the ID and counts from an
 * EquipmentInventoryData, with counts defaulting to zero.
 */
using UnityEngine;

namespace LORVIRA.Equipment
{
    [System.Serializable]
    public class EquipmentInventorySaveData
    {
        public string EquipmentID;
        public int Total;
        public int Useable;

        public EquipmentInventorySaveData() { }

        public EquipmentInventorySaveData(string item_key, int total_val = 0, int useable_val = 0)
        {
            EquipmentID = item_key;
            Total = total_val;
            Useable = useable_val;
        }

        public EquipmentInventorySaveData(IEquipmentBase item, int total_val = 0, int useable_val = 0)
        {
            EquipmentID = item.EquipmentID;
            Total = total_val;
            Useable = useable_val;
        }

        public EquipmentInventorySaveData(EquipmentInventoryData inventory_data)
        {
            EquipmentID = inventory_data.Equipment.EquipmentID;
            Total = inventory_data.Total;
            Useable = inventory_data.Useable;
        }
    }
}
