/*
 * Shows one equipment slot: it holds an item and its count, draws the item's icon and a stack
 * marker, and reports selection and take-on/take-off requests through the shared MessageCenter.
 * Awake puts a blank data object in Equipment. EquipToSlot and RemoveFromSlot then swap items and
 * redraw the marker through UpdateCountMark or ClearCountMark. The pointer handlers only swap the
 * default sprites while HasEquipment is false, so a fitted item's icon is never replaced. Two
 * pointer flags connect the enter, exit, down and up events so the empty-slot sprite follows the
 * pointer.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
namespace Mivador.UI
{
    public class UI_EquipmentSlot : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
    {
        public enum SlotStatus
        {
            Normal = 0,
            Adding = 1,
            Replace = 2,
            Conflict = 3,
            SkillRequired = 4,
        }

        [SerializeField]
        protected bool EnableDebugging;
        
        [Header("装备栏位UI组件")]
        public Toggle SlotToggle;
        public Image SlotEquipmentImage;
        public Sprite DefaultSprite_Normal;
        public Sprite DefaultSprite_Highlight;
        public Sprite DefaultSprite_Press;

        public Color EquipColor;
        public Color EmptyColor;

        public Image SlotStatusImage;

        public Sprite SprAdding;
        public Sprite SprReplace;
        public Sprite SprConflict;
        public Sprite SprSkillRequired;

        public Text SlotCountText;
        public Image SlotCountIcon_Empty;
        public Image SlotCountIcon_Fill;
        public RectTransform IconContainer_Empty;
        public RectTransform IconContainer_Fill;

        public RectTransform Rect_TakeOnAndOff_Panel;
        public Button Btn_TakeOn;
        public Button Btn_TakeOff;

        [Header("装备栏位数据配置")]
        public bool ReadOnlySlot = false;
        public LORVIRA.Equipment.EquipmentBase.EquipmentSlotType SlotType = LORVIRA.Equipment.EquipmentBase.EquipmentSlotType.Null;
        public int SlotGroupIndex = 0;
        public SlotStatus Status = SlotStatus.Normal;

        public LORVIRA.Equipment.IEquipmentBase Equipment;
        public int EquipmentCount = 0;
        /// <summary>
        /// True when this slot is not the first entry of the slot list given to EquipToSlot, so
        /// only the first slot of a multi-slot item is the primary one.
        /// </summary>
        [HideInInspector] public bool IsPlaceHolderOnly = false;
        [HideInInspector] public List<UI_EquipmentSlot> AllPlaceHolderSlots = new List<UI_EquipmentSlot>();

        /// <summary>
        /// Read on pointer up to restore the EventSystem selection to the manager's selected slot.
        /// </summary>
        [HideInInspector] public UI_EquipmentSlotMgrModel SlotMgr;

        public bool HasEquipment
        {
            get 
            {
                // An item counts as fitted only when its first type entry is not Undefine; the blank
                // data object assigned in Awake and RemoveFromSlot therefore reads as empty.
                return (Equipment != null && Equipment.Type.Count != 0 && Equipment.Type[0] != LORVIRA.Equipment.EquipmentBase.EquipmentType.Undefine);
            }
        }

        /// <summary>
        /// Set by enter and exit, and by down and up. Exit and up read them to choose between the
        /// highlight and normal sprites.
        /// </summary>
        protected bool pointer_still_in = false;
        protected bool pointer_still_down = false;

        #region  MessageSystem
        public void SlotTakeOn()
        {
            Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_SLOT_TAKE_ON", null);
        }
        public void SlotTakeOff()
        {
            Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_SLOT_TAKE_OFF", null, true);
        }
        /// <summary>
        /// Only Null and Mount slot types disable the take-off button. For other types the button's
        /// state is left as it is and is never re-enabled here.
        /// </summary>
        public void RestrictTakeButtonByType()
        {
            switch (SlotType)
            {
                case LORVIRA.Equipment.EquipmentBase.EquipmentSlotType.Null:
                case LORVIRA.Equipment.EquipmentBase.EquipmentSlotType.Mount:
                Btn_TakeOff.interactable = false;
                break;
            }
        }
        #endregion

        /// <summary>
        /// Fails when the item is null or its slot type differs from this slot's. The slot list
        /// must hold at least one entry, because its first entry is read to set IsPlaceHolderOnly.
        /// </summary>
        public bool EquipToSlot(LORVIRA.Equipment.IEquipmentBase target_equipment, List<UI_EquipmentSlot> place_holder_slots, int count = 1)
        {
            if (target_equipment == null || target_equipment.SlotType != SlotType)
            {
                return false;
            }

            // 再装备给已有装备的栏位，ID相同且可叠加时
            if (HasEquipment && Equipment.EquipmentID == target_equipment.EquipmentID && target_equipment.Stackable)
            {
                EquipmentCount += count;
                UpdateCountMark();
                return true;
            }

            // PlaceHolder
            IsPlaceHolderOnly = place_holder_slots[0] != this;
            // The list is copied, so later changes to the caller's list do not reach this slot.
            AllPlaceHolderSlots = new List<UI_EquipmentSlot>(place_holder_slots);
            Equipment = target_equipment;
            SlotEquipmentImage.sprite = Equipment.FullIcon;            
            SlotEquipmentImage.color = EquipColor;
            EquipmentCount = count;
            UpdateCountMark();
            DebugText(gameObject.name + " Take on, new Equipment is " + Equipment.EquipmentName);

            return true;
        }
        /// <summary>
        /// Returns true even for an empty slot. The blank data object it assigns makes HasEquipment
        /// false while Equipment stays non-null.
        /// </summary>
        public bool RemoveFromSlot()
        {
            if (!HasEquipment)
            {
                DebugText("Nothing to Remove, no old equipment");
                return true;
            }

            var last_equipment = Equipment;
            Equipment = new LORVIRA.Equipment.EquipmentBaseData();
            // The empty sprite matches the toggle, so a slot that is still selected keeps its
            // highlight after the item is removed.
            SlotEquipmentImage.sprite = SlotToggle.isOn ? DefaultSprite_Highlight : DefaultSprite_Normal;            
            SlotEquipmentImage.color = EmptyColor;      
            ClearCountMark();
            IsPlaceHolderOnly = false;
            AllPlaceHolderSlots.Clear();
            DebugText(gameObject.name + " update, take off " + last_equipment.EquipmentName);

            return true;
        }

        #region Selection
        /// <summary>
        /// Reads SlotToggle.isOn to choose the message. Select passes this slot and its item, and
        /// deselect passes only the slot. On deselect an empty slot drops back to the normal
        /// sprite.
        /// </summary>
        public void SelectSlot()
        {
            if (SlotToggle.isOn)
            {
                Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_SLOT_SELECT", this, Equipment);
            }
            else
            {
                Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_SLOT_DESELECT", this);
                if (!HasEquipment)
                {
                    SlotEquipmentImage.sprite = DefaultSprite_Normal;
                }
            }
        }
        #endregion
        public void SetSlotStatus(SlotStatus target_status)
        {
            Status = target_status;
        }
        /// <summary>
        /// Runs before any equip call, so HasEquipment starts false without a null Equipment.
        /// </summary>
        void Awake()
        {
            Equipment = new LORVIRA.Equipment.EquipmentBaseData();
        }

        protected void ClearCountMark()
        {
            SlotCountText.text = "";
            // Unity's Destroy is deferred to the end of the frame, so children stay indexable and
            // the count taken first stays valid during the loop.
            var child_count = IconContainer_Empty.childCount;
            for (int i =0; i < child_count; ++i)
            {
                Destroy(IconContainer_Empty.GetChild(i).gameObject);
            }
            child_count = IconContainer_Fill.childCount;
            for (int i = 0; i < child_count; ++i)
            {
                Destroy(IconContainer_Fill.GetChild(i).gameObject);
            }
        }
        /// <summary>
        /// Non-stackable items show no marker. Above five, the marker is text, so a count of 4 with
        /// a maximum of 10 reads "4/10". Otherwise the icons are drawn into two containers: a
        /// maximum of 3 with a count of 2 draws 3 empty icons and 2 filled ones.
        /// </summary>
        protected void UpdateCountMark()
        {
            ClearCountMark();
            if (HasEquipment)
            {
                if (!Equipment.Stackable)
                {
                    return;
                }
                if (Equipment.MaxStackNumber > 5)
                {
                    SlotCountText.text = string.Format("{0}/{1}", EquipmentCount, Equipment.MaxStackNumber);
                }
                else
                {
                    for (int i = 0; i < Equipment.MaxStackNumber; ++i)
                    {
                        // The template icons are cloned and activated, so the templates can stay
                        // inactive in the scene.
                        Instantiate(SlotCountIcon_Empty, IconContainer_Empty).gameObject.SetActive(true);
                    }
                    for (int i = 0; i < EquipmentCount; ++i)
                    {
                        Instantiate(SlotCountIcon_Fill, IconContainer_Fill).gameObject.SetActive(true);
                    }
                }
            }
        }

        #region Pointer Event
        void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData)
        {
            if (!HasEquipment)
            {
                DebugText("Pointer Enter, Set to highlight");
                SlotEquipmentImage.sprite = DefaultSprite_Highlight;
            }
            pointer_still_in = true;
        }
        /// <summary>
        /// An empty slot keeps its highlight when the pointer leaves while still pressed or while
        /// the toggle is on.
        /// </summary>
        void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
        {
            if (!HasEquipment && !pointer_still_down && !SlotToggle.isOn)
            {
                DebugText("Pointer Exit, Set to normal");
                SlotEquipmentImage.sprite = DefaultSprite_Normal;
            }
            pointer_still_in = false;
        }
        /// <summary>
        /// The press sprite stays until pointer up chooses highlight or normal.
        /// </summary>
        void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
        {
            if (!HasEquipment)
            {
                DebugText("Pointer Press, Set to press");
                SlotEquipmentImage.sprite = DefaultSprite_Press;
            }
            pointer_still_down = true;
        }

        void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
        {
            // A release inside the slot, or on a selected slot, keeps the highlight.
            if (pointer_still_in || SlotToggle.isOn)
            {
                if (!HasEquipment)
                {
                    DebugText("Pointer Up, but is still in or toggle is on, set to highlight");
                    SlotEquipmentImage.sprite = DefaultSprite_Highlight;
                }
            }
            else
            {
                // A release outside an unselected slot resets the sprite. It also hands the
                // EventSystem selection back to the manager's selected slot, or to nothing when
                // SelectedSlot is null.
                if (!HasEquipment)
                {
                    DebugText("Pointer Up, and is not still in or toggle is not on, set to normal");
                    SlotEquipmentImage.sprite = DefaultSprite_Normal;
                }

                //  Fixing Bug: Button initial skin abnormal
                UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(SlotMgr.SelectedSlot?.gameObject);
            }
            pointer_still_down = false;
        }
        #endregion Pointer Event

        #region Debug
        /// <summary>
        /// Logging happens only when EnableDebugging is set on the component.
        /// </summary>
        public void DebugText(string debug_text)
        {
            if (EnableDebugging)
            {
                Debug.Log(debug_text);
            }
        }
        #endregion //Debug
    }
}
