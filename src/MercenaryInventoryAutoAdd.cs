/*
 * On Start, when an EquipmentInventoryMgr is current, it calls that manager's LoadAllEquipment
 * with true.
 */
using UnityEngine;

public class MercenaryInventoryAutoAdd : MonoBehaviour
{
    void Start()
    {
        // test demo版本开局直接获得所有物品
        if(Mivador.CurrentBaseT<EquipmentInventoryMgr>.current != null)
        {
            Mivador.CurrentBaseT<EquipmentInventoryMgr>.current.LoadAllEquipment(true);
        }
    }
}
