/*
 * Shared base for the inventory item state behaviours: it finds the UI_EquipmentInventoryItem on
 * or above the animator once and keeps it.
 */
using UnityEngine;

public class InventoryItem_Base_Behaviour : StateMachineBehaviour
{
    public bool Init = false;
    protected Mivador.UI.UI_EquipmentInventoryItem item;

    public void InventoryItemBehaviourInit(Animator animator)
    {
        if(Init)
        {
            return;
        }
        item = animator.GetComponentInParent<Mivador.UI.UI_EquipmentInventoryItem>();
        Init = true;
    }

}
