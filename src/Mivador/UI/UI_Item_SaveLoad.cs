/*
 * One save slot row. It shows a slot's name and date, or an empty marker, and reports clicks by
 * SlotIndex to the parent save/load panel, which assigns SlotIndex.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_Item_SaveLoad : MonoBehaviour
    {
        [HideInInspector]
        public int SlotIndex;
        public Text TxtEmpty;
        public Text TxtName;
        public Text TxtSlotIndex;
        public Text TxtDateTime;
        public void OnButtonClick()
        {
            // The parent panel is looked up on every click instead of being cached.
            GetComponentInParent<UI_Panel_SaveLoad>().OnClickSlot(SlotIndex);
        }
        public void UpdateUI(GameSaveSlotInformation slotInfo)
        {
            // An empty slot shows only the empty text; a filled slot shows the name and date.
            if (slotInfo.IsEmpty())
            {
                TxtEmpty.gameObject.SetActive(true);
                TxtName.gameObject.SetActive(false);
                TxtDateTime.gameObject.SetActive(false);
            }
            else//带有存档
            {
                TxtEmpty.gameObject.SetActive(false);
                TxtName.gameObject.SetActive(true);
                TxtDateTime.gameObject.SetActive(true);
                TxtName.text = slotInfo.Name;
                TxtDateTime.text = slotInfo.DateTime;
            }
            // The number shown starts at 1: SlotIndex 0 displays slot 1. It comes from slotInfo,
            // not from this row's SlotIndex.
            TxtSlotIndex.text = string.Format("存档 {0}", slotInfo.SlotIndex + 1);
        }
    }
}
