/*
 * Shows one equipment entry: a preview sprite and a localized name when equipment is bound, or a
 * slot-type placeholder icon when it is not, plus a selection highlight. Init binds the equipment
 * and refreshes the visuals, and UpdateTypeIcon picks which placeholder icon shows. Button clicks
 * are forwarded to ActionOnButtonClick.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace Mivador.UI {

	public class UI_UnitManagement_EquipmentItem : MonoBehaviour
	{
		public Image ImgPreview;
		public Text TxtEquipmentName;
		public bool FullIcon = false;
		public LORVIRA.Equipment.IEquipmentBase Equipment;

		public EquipmentSlotType CurrentSlotType;

		bool _selected;
		public string EquipmentLocalizeTable
		{
			get
			{
				return "Data_Equipment";
			}
		}

		public bool Selected
		{
			set
			{
				_selected = value;
				if (null != GOItemSelected)
					GOItemSelected.SetActive(_selected);
			}
			get
			{
				return _selected;
			}
		}

		public Button ButtonOnSelectItem;
		public GameObject GOItemSelected;

		public Action ActionOnButtonClick;

		[Serializable]
		public class EquipmentIconItem
		{
			public EquipmentSlotType SlotType;
			public GameObject Icon;
		}

		public List<EquipmentIconItem> ListEquipmentTypeIcon;
		public GameObject GOIconContainer;
		void Awake()
		{
			if (ButtonOnSelectItem != null)
			{
				// The lambda reads ActionOnButtonClick at click time, so the action can be
				// assigned or replaced after Awake.
				ButtonOnSelectItem.onClick.AddListener(() => 
				{
					ActionOnButtonClick?.Invoke();
				});
			}
		}

		/// <summary>
		/// 更新圖示
		/// </summary>
		public void UpdateTypeIcon(EquipmentSlotType slotType)
		{
			if (ListEquipmentTypeIcon != null)
			{
				foreach (EquipmentIconItem Item in ListEquipmentTypeIcon)
				{
					if (Item.Icon != null)
						Item.Icon.SetActive(slotType == Item.SlotType);
				}
			}
			CurrentSlotType = slotType;
		}

		public void Init(LORVIRA.Equipment.IEquipmentBase equipment)
		{
			if(ImgPreview != null)
			{
				// A null equipment shows the placeholder container instead of the preview and
				// hides the name.
				if (equipment == null)
				{
					ImgPreview.gameObject.SetActive(false);
					if (GOIconContainer != null)
						GOIconContainer.gameObject.SetActive(true);
					if (TxtEquipmentName != null)
						TxtEquipmentName.gameObject.SetActive(false);
				}
				else
				{
					ImgPreview.gameObject.SetActive(true);
					if (GOIconContainer != null)
						GOIconContainer.gameObject.SetActive(false);
					if (ImgPreview != null)
					{
						if (FullIcon)
						{
							ImgPreview.sprite = equipment.FullIcon;
						}
						else
						{
							ImgPreview.sprite = equipment.Icon;
						}
					}
					if (TxtEquipmentName != null)
					{
						TxtEquipmentName.gameObject.SetActive(true);
						string equipName = LocalizeUtil.GetLocalized(EquipmentLocalizeTable, LocalizeUtil.Suffix, "KeyText", equipment.EquipmentName);
						// With a prefix, the text is the prefix, a space, then the name; both are
						// looked up in the same table.
						if (equipment.AddEquipmentPrefix)
						{
							string prefix = LocalizeUtil.GetLocalized(EquipmentLocalizeTable, LocalizeUtil.Suffix, "KeyText", equipment.EquipmentPrefix);
							equipName = prefix + " " + equipName;
						}
						TxtEquipmentName.text = equipName;
					}
				}
			}
			// The equipment is stored even when ImgPreview is missing and no visuals were changed.
			this.Equipment = equipment;
			// Reassigning runs the setter again, so GOItemSelected matches the current flag.
			this.Selected = this.Selected;
		}
	}
}
