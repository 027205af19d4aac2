/*
 * Holds the inspector-assigned slot references for the equipment grid, grouped by slot type, plus
 * per-hero-type lists of slots to show; its Awake calls MVCConnector.InstantiateMVC, and the model
 * reads all of these lists.
 */
using Mivador.Unit;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
	public class UI_EquipmentSlotMgrView : MonoBehaviour
	{
		public bool EnableDebugging = false;

		[Header("组件引用")]
		public UI_EquipmentInventoryView EquipmentView;

		[Header("UI组件")]
		public bool LimitType;
		public ToggleGroup SlotToggleGroup;
		public List<UI_EquipmentSlot> SlotHand;
		public List<UI_EquipmentSlot> SlotHead;
		public List<UI_EquipmentSlot> SlotBody;
		public List<UI_EquipmentSlot> SlotMount;
		public List<UI_EquipmentSlot> SlotAccessory;
		public List<UI_EquipmentSlot> SlotSiegeWeapon;

		[System.Serializable]
		public struct DynamicSlotData
		{
			public HeroKeys.HeroType HeroType;
			public List<UI_EquipmentSlot> ShowingSlots;
		}
		/// <summary>
		/// OnSlotLoad uses only the first entry whose HeroType matches the hero.
		/// </summary>
		public List<DynamicSlotData> DynamicSlotDataList = new List<DynamicSlotData>();

		void Awake()
		{
			MVCConnector.InstantiateMVC(this);
		}
	}
}
