/*
 * Keeps one hero's equipment slot grid in step with that hero's save data and the inventory,
 * driven by messages sent through the shared MessageCenter. When the MVC wiring is ready, the
 * view's six slot lists are tagged with slot type and group index and gathered into Slots. A load
 * message then clears and hides every slot, shows the ones listed for the hero's type, and
 * re-equips them from the save entries. Selecting a slot retargets the inventory view. A preview
 * picks the cells an item would occupy, marks them, and sends a cached copy of the hero data for
 * attribute comparison and model refresh. Take-on and take-off change the slots and the inventory
 * and set slot_change, which forces a save before a hero switch or when the panel is disabled.
 */
using LORVIRA.Equipment;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.UI
{
	/// <summary>
	/// Registers with MessageCenter in Awake so its OnMessage handlers receive calls, and
	/// unregisters in OnDestroy; every handler except the hero redirect and selection ones does
	/// nothing while the GameObject is inactive.
	/// </summary>
	public class UI_EquipmentSlotMgrModel : MonoBehaviour, IMVCCallback
	{
#pragma warning disable 649
		/// <summary>
		/// Not assigned anywhere in this class, so warning 649 is suppressed; OnMVCReady and most
		/// handlers read it, so it has to be set through the MVCMember wiring first.
		/// </summary>
		[MVCMember]
		private UI_EquipmentSlotMgrView _view;
#pragma warning restore 649

		/// <summary>
		/// Becomes true only after OnMVCReady has registered every slot; OnSlotSelect and OnEnable
		/// do nothing until then.
		/// </summary>
		protected bool init = false;
		public bool Init
		{
			get { return init; }
		}
		/// <summary>
		/// Holds the view's slots in the order Head, Hand, Body, Mount, SiegeWeapon, Accessory;
		/// OnSlotLoad falls back to the first active, editable slot in this order.
		/// </summary>
		public List<UI_EquipmentSlot> Slots = new List<UI_EquipmentSlot>();

		/// <summary>
		/// Set by OnSlotSelect and cleared by OnSlotDeselect; take-off with no slot argument and
		/// the preview branch choice both read it.
		/// </summary>
		public UI_EquipmentSlot SelectedSlot { get; protected set; }


		/// <summary>
		/// Cells chosen by the latest preview; they stay here until the next ClearSlotPreview so
		/// OnSlotTakeOn can act on exactly what was previewed.
		/// </summary>
		protected List<UI_EquipmentSlot> TargetSlots = new List<UI_EquipmentSlot>();
		protected List<UI_EquipmentSlot> ConflictSlots = new List<UI_EquipmentSlot>();
		/// <summary>
		/// Fetched from the view's EquipmentView on the first editable slot selection and reused
		/// afterwards.
		/// </summary>
		protected UI_EquipmentInventoryModel Inventory;
		/// <summary>
		/// Only non-null previewed items are stored, so a take-off that asks for a refresh can
		/// preview the last real item again.
		/// </summary>
		protected IEquipmentBase last_selected_equipment;

		/// <summary>
		/// The hero whose equipment the slots show; every save message targets it.
		/// </summary>
		protected HeroSaveData org_hero = new HeroSaveData();
		/// <summary>
		/// Scratch copy refilled from org_hero on every preview, so the previewed loadout is built
		/// without writing into the real hero data.
		/// </summary>
		protected HeroSaveData cache_herodata = new HeroSaveData();
		protected int last_selected_hero_index = 0;
		/// <summary>
		/// Set by take-on and take-off; a hero switch or OnDisable sends a save for org_hero while
		/// it is true and then resets it.
		/// </summary>
		protected bool slot_change = false;

		/// <summary>
		/// Each group's index counts from 0 within that group, so slot type plus group index names
		/// one cell (the second Hand slot is Hand/1). Save data stores this pair, and OnSlotLoad
		/// resolves it through GetSlotBySlotType.
		/// </summary>
		void IMVCCallback.OnMVCReady()
		{
			int index;
			// Head
			index = 0;
			foreach (UI_EquipmentSlot slot in _view.SlotHead)
			{
				Slots.Add(slot);
				slot.SlotType = EquipmentBase.EquipmentSlotType.Head;
				slot.SlotGroupIndex = index;
				slot.SlotMgr = this;
				index++;
			}
			// Hand
			index = 0;
			foreach (UI_EquipmentSlot slot in _view.SlotHand)
			{
				Slots.Add(slot);
				slot.SlotType = EquipmentBase.EquipmentSlotType.Hand;
				slot.SlotGroupIndex = index;
				slot.SlotMgr = this;
				index++;
			}
			// Body
			index = 0;
			foreach (UI_EquipmentSlot slot in _view.SlotBody)
			{
				Slots.Add(slot);
				slot.SlotType = EquipmentBase.EquipmentSlotType.Body;
				slot.SlotGroupIndex = index;
				slot.SlotMgr = this;
				index++;
			}
			// Mount
			index = 0;
			foreach (UI_EquipmentSlot slot in _view.SlotMount)
			{
				Slots.Add(slot);
				slot.SlotType = EquipmentBase.EquipmentSlotType.Mount;
				slot.SlotGroupIndex = index;
				slot.SlotMgr = this;
				index++;
			}
			// Siege
			index = 0;
			foreach (UI_EquipmentSlot slot in _view.SlotSiegeWeapon)
			{
				Slots.Add(slot);
				slot.SlotType = EquipmentBase.EquipmentSlotType.SiegeWeapon;
				slot.SlotGroupIndex = index;
				slot.SlotMgr = this;
				index++;
			}
			// Accessory
			index = 0;
			foreach (UI_EquipmentSlot slot in _view.SlotAccessory)
			{
				Slots.Add(slot);
				slot.SlotType = EquipmentBase.EquipmentSlotType.Accessory;
				slot.SlotGroupIndex = index;
				slot.SlotMgr = this;
				index++;
			}

			// Set last so handlers never see a partly filled Slots list.
			init = true;
		}

		/// <summary>
		/// The payload w is the new HeroSaveData. When the panel is inactive it is only stored, and
		/// OnEnable loads it later. Otherwise any pending changes are saved to the outgoing hero
		/// before org_hero is replaced, because saving after the swap would write the old grid into
		/// the new hero.
		/// </summary>
		[OnMessage("WM_UI_EQUIPMENT_HERO_REDIRECT")]
		protected void OnHeroRedirect(object w = null, object l = null)
		{
			if (w == null)
			{
				Debug.LogError("Invalid HeroSaveData for EquipmentSlotMgrModel redirect!");
				return;
			}
			// 如果该模块没有启用的情况下，无需进行任何操作
			if (!gameObject.activeInHierarchy)
			{
				org_hero = w as HeroSaveData;
				return;
			}
			// 在进行模块切换前将英雄的装备信息进行保存
			if (slot_change)
			{
				Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_SLOT_SAVE", org_hero);
				slot_change = false;
			}
			// 赋值新的英雄数据
			org_hero = w as HeroSaveData;
			// 根据该英雄数据进行logo显示以及装备装卸载等基础操作
			Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_SLOT_LOAD", org_hero);
		}

		/// <summary>
		/// The payload w is a boxed index into the current save slot's ListHeroes. It follows the
		/// same save-then-load order as OnHeroRedirect.
		/// </summary>
		[OnMessage("WM_UI_HERO_SELECTION_CHANGE")]
		protected void OnHeroSelect(object w = null, object l = null)
		{
			if (w == null)
			{
				Debug.LogError("Invalid Hero Index for EquipmentSlotMgrModel when receiving Hero Selection Change Message");
				return;
			}
			// A negative index means no hero is selected.
			if ((int)w < 0)
			{
				return;
			}
			// 如果该模块没有启用的情况下，无需进行任何操作
			if (!gameObject.activeInHierarchy)
			{
				// While hidden, the index and hero are only recorded; OnEnable loads org_hero when
				// the panel is shown.
				last_selected_hero_index = (int)w;
				org_hero = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListHeroes[last_selected_hero_index];
				return;
			}
			// 在进行模块切换前将英雄的装备信息进行保存
			if (slot_change)
			{
				Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_SLOT_SAVE", org_hero);
				slot_change = false;
			}
			// 赋值新的英雄数据
			last_selected_hero_index = (int)w;
			org_hero = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListHeroes[last_selected_hero_index];
			// 根据该英雄数据进行logo显示以及装备装卸载等基础操作
			Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_SLOT_LOAD", org_hero);
		}

		/// <summary>
		/// Read-only slots only switch the equipment panel: Combat for Hand, Head, Body and Mount,
		/// Siege for SiegeWeapon, and none for Accessory. Editable slots show their take buttons
		/// and retarget the inventory list.
		/// </summary>
		[OnMessage("WM_UI_EQUIPMENT_SLOT_SELECT")]
		protected void OnSlotSelect(object w = null, object l = null)
		{
			if (!gameObject.activeInHierarchy)
			{
				return;
			}
			if (!init)
			{
				return;
			}
			UI_EquipmentSlot slot = w as UI_EquipmentSlot;
			// Slots that belong to another manager are ignored.
			if (!Slots.Contains(slot))
			{
				return;
			}
			if (slot == null)
			{
				return;
			}
			SelectedSlot = slot;
			DebugText($"Select slot {SelectedSlot.SlotType}");

			// 如果是用来显示装备栏，就只处理切换面板的相关数据，然后就跳出去了
			// 根据装备类型进行装备面板的切换
			if (SelectedSlot.ReadOnlySlot)
			{
				switch (SelectedSlot.SlotType)
				{
					case EquipmentBase.EquipmentSlotType.Hand:
					case EquipmentBase.EquipmentSlotType.Head:
					case EquipmentBase.EquipmentSlotType.Body:
					case EquipmentBase.EquipmentSlotType.Mount:
						Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_SWITCH_PANEL", UI_Panel_Equipment.EquipmentPanelType.Combat);
						break;
					case EquipmentBase.EquipmentSlotType.SiegeWeapon:
						Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_SWITCH_PANEL", UI_Panel_Equipment.EquipmentPanelType.Siege);
						break;
					case EquipmentBase.EquipmentSlotType.Accessory:
						break;
				}
				return;
			}

			// 如果是装备栏的话，需要进一步对仓库进行修改
			// 根据slot数据对 Take On 与 Take Off按钮进行显示变更
			slot.RestrictTakeButtonByType();
			slot.Rect_TakeOnAndOff_Panel.gameObject.SetActive(true);
			// 对仓库的显示进行切换为仓库
			if (Inventory == null)
			{
				// Looked up once with GetComponent on the view's EquipmentView object and cached
				// in Inventory.
				Inventory = _view.EquipmentView.GetComponent<UI_EquipmentInventoryModel>();
			}
			if (Inventory == null)
			{
				Debug.LogError($"Get Inventory failed when select slot {slot.SlotType}");
				return;
			}
			// 如果已装备内容则找到对应仓库项目对其进行高亮显示
			if (slot.HasEquipment)
			{
				// An occupied slot focuses the inventory on its item; an empty one shows the
				// inventory filtered by the slot's type.
				Inventory.ChangeInventoryViewByEquipment(slot.Equipment);
			}
			// 如果没有装备则直接根据slot.type进行过滤后的仓库列表显示
			else
			{
				Inventory.ChangeInventoryViewBySlotFilter(slot.SlotType);
			}
		}

		/// <summary>
		/// SelectedSlot is cleared only when the deselected slot is the current one, so a late
		/// deselect of the previous slot does not wipe a newer selection. The slot's take on/off
		/// panel is hidden in every case.
		/// </summary>
		[OnMessage("WM_UI_EQUIPMENT_SLOT_DESELECT")]
		protected void OnSlotDeselect(object w = null, object l = null)
		{
			if (!gameObject.activeInHierarchy)
			{
				return;
			}
			UI_EquipmentSlot slot = w as UI_EquipmentSlot;
			// 查看需要deselect的slot是否就是已选slot
			if (slot != null)
			{
				if (SelectedSlot == slot)
				{
					SelectedSlot = null;
					DebugText($"Clear Selected slot");
				}
			}
			slot.Rect_TakeOnAndOff_Panel.gameObject.SetActive(false);
		}

		/// <summary>
		/// The payload w is the item to preview; null removes the marks and asks the attribute
		/// panel to show the original values. remain counts the cells still needed, and each chosen
		/// cell lowers it by one.
		/// </summary>
		[OnMessage("WM_UI_EQUIPMENT_SLOT_PREVIEW")]
		protected void OnSlotPreview(object w = null, object l = null)
		{
			if (!gameObject.activeInHierarchy)
			{
				return;
			}
			// 未传入Equipment的情况下会把已有装备进行update
			IEquipmentBase equipment = w as IEquipmentBase;
			if (equipment != null)
			{
				// Stored before the null check so take-off can preview it again later.
				last_selected_equipment = equipment;
			}
			if (equipment == null)
			{
				ClearSlotPreview();
				Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_ATTRIBUTE_ORIGINAL");
				return;
			}

			// Earlier marks are reset before new cells are chosen.
			ClearSlotPreview();

			// TakeOn is enabled only when an inventory item is selected and its Useable count is
			// above 0.
			if (Inventory != null && SelectedSlot != null)
			{
				if (Inventory.SelectedInventoryItem != null && Inventory.SelectedInventoryItem.ItemInventoryData.Useable > 0)
				{
					SelectedSlot.Btn_TakeOn.interactable = true;
				}
				else
				{
					SelectedSlot.Btn_TakeOn.interactable = false;
				}
			}

			// The count starts at the number of cells the item spans, so an item with SlotNumber 2
			// needs two cells. A stack match sets it to 0 because the stack's existing cells are
			// reused.
			int remain = equipment.SlotNumber;
			// GetSlotBySlotType returns a fresh list, so the Remove and Clear calls below only
			// trim this preview's candidates.
			var slot_group = GetSlotBySlotType(equipment.SlotType);
			// 如果选中的slot没有相应的装备类型 或者 当前没有物品
			if (SelectedSlot == null || SelectedSlot.SlotType != equipment.SlotType)
			{
				// 如果装备可叠加，优先掠过叠加
				if (equipment.Stackable)
				{
					// This branch runs when no selected slot of the item's type exists. Stacking
					// is tried first: the first item with the same ID and a count below
					// MaxStackNumber gets all its cells, and clearing slot_group makes the later
					// searches loop over nothing.
					foreach (UI_EquipmentSlot target_slot in slot_group)
					{
						// 如果是叠加装备并且是同一个装备才进行叠加
						if (target_slot.HasEquipment && target_slot.Equipment.EquipmentID == equipment.EquipmentID)
						{
							if (target_slot.EquipmentCount < equipment.MaxStackNumber)
							{
								TargetSlots.AddRange(target_slot.AllPlaceHolderSlots);
								slot_group.Clear();
								remain = 0;
								break;
							}
						}
					}
				}
				// 从空槽中优先找一个
				foreach (UI_EquipmentSlot target_slot in slot_group)
				{
					// Takes the first empty cell. The break follows the Remove at once, because a
					// List changed during foreach throws on the next step.
					if (!target_slot.HasEquipment)
					{
						slot_group.Remove(target_slot);
						TargetSlots.Add(target_slot);
						remain--;
						break;
					}
				}
				// 其次找同类型且同大小的
				if (TargetSlots.Count == 0)
				{
					// If nothing was found yet, the first item with the same primary type
					// (Type[0]) and the same size is replaced. An owner cell brings all of its
					// placeholder cells along.
					foreach (UI_EquipmentSlot target_slot in slot_group)
					{
						if (target_slot.Equipment.Type[0] == equipment.Type[0] && target_slot.Equipment.SlotNumber == equipment.SlotNumber)
						{
							if (target_slot.AllPlaceHolderSlots.Count > 0)
							{
								foreach (UI_EquipmentSlot placeholder in target_slot.AllPlaceHolderSlots)
								{
									TargetSlots.Add(placeholder);
									slot_group.Remove(placeholder);
									remain--;
								}
							}
							else
							{
								TargetSlots.Add(target_slot);
								slot_group.Remove(target_slot);
								remain--;
							}
							break;
						}
					}
				}
				// 最后随便找一个格子作为展示的Slot
				if (TargetSlots.Count == 0)
				{
					// 检查第一个元素是否为PlaceHolder成员
					if (slot_group[0].AllPlaceHolderSlots.Count > 0)
					{
						// Last resort: the first remaining cell of the group, together with all of
						// its placeholder cells if it owns any.
						foreach (UI_EquipmentSlot placeholder in slot_group[0].AllPlaceHolderSlots)
						{
							TargetSlots.Add(placeholder);
							slot_group.Remove(placeholder);
							remain--;
						}
					}
					else
					{
						TargetSlots.Add(slot_group[0]);
						slot_group.Remove(slot_group[0]);
						remain--;
					}
				}
			}
			// 如果当前槽位中有物品，且该槽位是一个完整的物品槽位
			else if (SelectedSlot.HasEquipment && SelectedSlot.AllPlaceHolderSlots.Count > 0)
			{
				// The selected slot matches the item's type and holds an item with its own
				// placeholder cells. The same stackable item stacks onto it; any other item
				// replaces every cell it covers.
				if (equipment.Stackable)
				{
					// 如果是则在当前物品槽位进行叠加检查，否则清掉该物品再加入当前槽位
					if (SelectedSlot.Equipment.EquipmentID == equipment.EquipmentID)
					{
						if (SelectedSlot.EquipmentCount >= equipment.MaxStackNumber)
						{
							// A full stack disables TakeOn but still marks its cells in the
							// preview.
							SelectedSlot.Btn_TakeOn.interactable = false;
						}
						TargetSlots.AddRange(SelectedSlot.AllPlaceHolderSlots);
						slot_group.Clear();
						remain = 0;
					}
					// 如果是不同的可堆叠装备，则清掉该物品
					else
					{
						foreach (UI_EquipmentSlot slot in SelectedSlot.AllPlaceHolderSlots)
						{
							TargetSlots.Add(slot);
							slot_group.Remove(slot);
							remain--;
						}
					}
				}
				else
				{
					foreach (UI_EquipmentSlot slot in SelectedSlot.AllPlaceHolderSlots)
					{
						TargetSlots.Add(slot);
						slot_group.Remove(slot);
						remain--;
					}
				}
			}
			// 如果槽位中有物品，且该槽位是一个placeholder槽位
			else
			{
				// The selected slot is empty or has no placeholder list of its own, so it is used
				// directly.
				TargetSlots.Add(SelectedSlot);
				slot_group.Remove(SelectedSlot);
				remain--;
			}

			// Fills the remaining cells from the front of the group. Example: an item spanning 3
			// cells on an empty selected Hand/0 leaves remain at 2, so the next two Hand cells are
			// taken. A multi-cell owner can push remain below 0, which also ends the loop.
			while (remain > 0)
			{
				// 检查第一个元素是否为PlaceHolder成员
				if (slot_group[0].AllPlaceHolderSlots.Count > 0)
				{
					foreach (UI_EquipmentSlot placeholder in slot_group[0].AllPlaceHolderSlots)
					{
						TargetSlots.Add(placeholder);
						slot_group.Remove(placeholder);
						remain--;
					}
				}
				else
				{
					TargetSlots.Add(slot_group[0]);
					slot_group.Remove(slot_group[0]);
					remain--;
				}
			}
			DebugText($"Slot Preview Check Finished!");

			// Empty cells are marked Adding, cells holding a different item are marked Replace,
			// and the same stackable item below its limit is marked Adding as a stack. A full
			// stack, or the same non-stackable item, gets no mark.
			foreach (var slot in TargetSlots)
			{
				if (!slot.HasEquipment)
				{
					slot.SetSlotStatus(UI_EquipmentSlot.SlotStatus.Adding);
					DebugText($"{slot.name} will be Add");
				}
				else if (slot.Equipment.EquipmentID != equipment.EquipmentID)
				{
					slot.SetSlotStatus(UI_EquipmentSlot.SlotStatus.Replace);
					DebugText($"{slot.name} will be Replace");
				}
				else if (equipment.Stackable && slot.EquipmentCount < equipment.MaxStackNumber)
				{
					slot.SetSlotStatus(UI_EquipmentSlot.SlotStatus.Adding);
					DebugText($"{slot.name} will be Stack");
				}
			}

			// 把原始的数据储存到缓存中
			cache_herodata.CopyDataFrom(org_hero);

			// 通过遍历把全部装备槽位已装备且非placeholder类型的数据收集
			List<EquipmentHeroSlotSaveData> slot_savedatas = new List<EquipmentHeroSlotSaveData>();
			// The status tests read the marks set just above, so this loop must run after the
			// marking loop.
			foreach (var slot in Slots)
			{
				// Rebuilds the loadout as it would look after the change: cells about to be
				// replaced or filled, placeholder-only cells and the cells the item lands on are left out,
				// so each item is written once, by its owner, and the previewed item is added
				// separately below.
				if (!slot.HasEquipment || slot.IsPlaceHolderOnly ||
					slot.Status == UI_EquipmentSlot.SlotStatus.Conflict ||
					slot.Status == UI_EquipmentSlot.SlotStatus.Replace ||
					slot.Status == UI_EquipmentSlot.SlotStatus.Adding ||
					TargetSlots.Contains(slot))
				{
					continue;
				}
				// One entry per owning cell, listing every cell it covers as a type and index
				// pair.
				EquipmentHeroSlotSaveData savedata = new EquipmentHeroSlotSaveData();
				savedata.EquipmentID = slot.Equipment.EquipmentID;
				savedata.EquipmentCount = slot.EquipmentCount;
				// 对该数据所属placeholder进行收集
				foreach (var placeholder_slot in slot.AllPlaceHolderSlots)
				{
					EquipmentHeroSlotSaveData.PlaceHolderData save_placeholder = new EquipmentHeroSlotSaveData.PlaceHolderData();
					save_placeholder.HolderSlotType = placeholder_slot.SlotType;
					save_placeholder.HolderSlotIndex = placeholder_slot.SlotGroupIndex;
					savedata.PlaceHolderDatas.Add(save_placeholder);
				}
				slot_savedatas.Add(savedata);
			}
			// 一同收集ref和影响的装备，然后做数据更新
			EquipmentHeroSlotSaveData cache_savedata = new EquipmentHeroSlotSaveData();
			// The previewed item starts at count 1 and lists every target cell.
			cache_savedata.EquipmentID = equipment.EquipmentID;
			cache_savedata.EquipmentCount = 1;
			foreach (var slot in TargetSlots)
			{
				// 是adding情况下且槽位已有该装备，需要把原始的数量+1
				if (slot.Status == UI_EquipmentSlot.SlotStatus.Adding && slot.HasEquipment)
				{
					// When stacking, the count becomes the existing count plus one, so 3 stacked
					// becomes 4.
					cache_savedata.EquipmentCount = slot.EquipmentCount + 1;
				}
				EquipmentHeroSlotSaveData.PlaceHolderData cache_placeholder = new EquipmentHeroSlotSaveData.PlaceHolderData();
				cache_placeholder.HolderSlotType = slot.SlotType;
				cache_placeholder.HolderSlotIndex = slot.SlotGroupIndex;
				cache_savedata.PlaceHolderDatas.Add(cache_placeholder);
			}
			slot_savedatas.Add(cache_savedata);
			// 把槽位储存列表中生成fullslotlist
			cache_herodata.SetSlotSaveData(slot_savedatas, ref cache_herodata.EquipmentSlotSaveDatas);

			// 进行英雄数组的写缓存
			if (!cache_herodata.UpdateData())
			{
				Debug.LogError("Generate Cache hero save data failed on Slot Preview Refresh");
			}

			// 把缓存数据中的排列进行数据传递给属性对比模块
			Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_ATTRIBUTE_COMPARE", cache_herodata);
			// The attribute comparison is always sent. Siege weapons then send the item itself for
			// an appearance refresh, and every other type sends the cached hero for a model
			// refresh.
			if (equipment.Type[0] == EquipmentBase.EquipmentType.SiegeWeapon)
			{
				// 当选中物品的装备类型是攻城器械的时候，需要对外观进行异步替换
				Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_VISUALIZE_APPEARANCE_REFRESH", equipment);
			}
			else
			{
				// 如果不是生成数据的数组传递给模型刷新模块，由模型刷新模块进行处理
				Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_VISUALIZE_MODEL_REFRESH", cache_herodata);
			}
		}
		/// <summary>
		/// Resets the marked cells to Normal and empties both lists; it runs before each preview
		/// and on load.
		/// </summary>
		protected void ClearSlotPreview()
		{
			foreach (var slot in TargetSlots)
			{
				slot.SetSlotStatus(UI_EquipmentSlot.SlotStatus.Normal);
			}
			foreach (var slot in ConflictSlots)
			{
				slot.SetSlotStatus(UI_EquipmentSlot.SlotStatus.Normal);
			}
			TargetSlots.Clear();
			ConflictSlots.Clear();
		}

		/// <summary>
		/// Needs a selected inventory item with Useable above 0 and a preview that left cells in
		/// TargetSlots. Replaced and conflicting cells are emptied, the item is equipped to every
		/// target, one unit leaves the inventory, the change is saved, and the item is previewed
		/// again.
		/// </summary>
		[OnMessage("WM_UI_EQUIPMENT_SLOT_TAKE_ON")]
		protected void OnSlotTakeOn(object w = null, object l = null)
		{
			if (!gameObject.activeInHierarchy)
			{
				return;
			}
			// 需要检查inventory中物品的useablecount是否大于0，否则就退出
			EquipmentInventoryData inventory_data = Inventory.SelectedInventoryItem?.ItemInventoryData;
			if (inventory_data == null)
			{
				Debug.LogError("Invalid Inventory Data, can't take on!");
				return;
			}
			if (inventory_data.Useable <= 0)
			{
				Debug.LogError($"Can't Take on equipment, not enough useable count!");
				return;
			}

			IEquipmentBase equipment = Inventory.SelectedInventoryItem?.ItemInventoryData?.Equipment;

			if (equipment != null)
			{
				if (TargetSlots.Count > 0)
				{
					// 进行目标集合的脱戴行为
					bool hasSlotToEquip = false;
					foreach (var slot in TargetSlots)
					{
						switch (slot.Status)
						{
							case UI_EquipmentSlot.SlotStatus.Conflict:
							case UI_EquipmentSlot.SlotStatus.Replace:
								hasSlotToEquip = true;
								// Passing false tells OnSlotTakeOff to skip its own save and
								// re-preview, because this method does both at the end.
								Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_SLOT_TAKE_OFF", slot, false);
								break;
							case UI_EquipmentSlot.SlotStatus.Adding:
								hasSlotToEquip = true;
								break;
						}
					}
					// Nothing is equipped when no target carries a mark, as with a full stack.
					if (!hasSlotToEquip)
					{
						return;
					}
					// 进行装备的穿戴行为
					List<UI_EquipmentSlot> temp_slots = new List<UI_EquipmentSlot>();
					temp_slots.AddRange(TargetSlots);
					for (int i = 0; i < temp_slots.Count; ++i)
					{
						// Every cell receives the same full list of cells the item spans.
						if (!temp_slots[i].EquipToSlot(equipment, temp_slots))
						{
							Debug.LogError($"Slot Take On Action Error, Slot Name {temp_slots[i].name}, Equipment Name {equipment.EquipmentName}");
							return;
						}
					}

					// 装备穿戴完毕后，进行仓库物品的删减
					EquipmentInventoryData inventory_newdata = new EquipmentInventoryData(equipment, 0, 1);
					Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_INVENTORY_REMOVE", inventory_newdata);
					// 如果装备的数量是0或者属性变更超出范围，调整仓库类型
					Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_INVENTORY_ITEM_REFRESH", equipment.EquipmentID);

					// 把当前状态进行记录保存
					slot_change = true;

					// 保存玩家的装备队列修改
					Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_SLOT_SAVE", org_hero);

					// 刷新当前的装备预览
					Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_SLOT_PREVIEW", equipment);
				}
			}

		}

		/// <summary>
		/// The slot comes from w, or SelectedSlot when w is null. The optional bool in l asks for a
		/// save and re-preview and defaults to false. Every cell the slot's item covers is emptied,
		/// and the whole stack count goes back to the inventory.
		/// </summary>
		[OnMessage("WM_UI_EQUIPMENT_SLOT_TAKE_OFF")]
		protected void OnSlotTakeOff(object w = null, object l = null)
		{
			if (!gameObject.activeInHierarchy)
			{
				return;
			}
			UI_EquipmentSlot slot = w == null ? SelectedSlot : w as UI_EquipmentSlot;
			bool refresh_preview = l != null ? (bool)l : false;

			if (slot != null)
			{
				IEquipmentBase equipment = slot.HasEquipment ? slot.Equipment : null;
				int equipment_count = slot.HasEquipment ? slot.EquipmentCount : 0;

				// The loop runs over a copy rather than the slot's own list while its cells are
				// cleared.
				var temp_slots = new List<UI_EquipmentSlot>(slot.AllPlaceHolderSlots);
				foreach (var temp_slot in temp_slots)
				{
					if (!temp_slot.RemoveFromSlot())
					{
						Debug.LogError($"Slot Take Off Action Error, Slot Name {temp_slot.name}, Old Equipment Name {equipment.EquipmentName}");
						return;
					}
				}

				if (equipment != null)
				{
					// 如果脱戴的装备存在则放回仓库
					EquipmentInventoryData dummyEquipmentData = new EquipmentInventoryData(equipment, 0, equipment_count);
					Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_INVENTORY_ADD", dummyEquipmentData);
					Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_INVENTORY_ITEM_REFRESH", equipment.EquipmentID);
				}

				// 把状态进行记录
				slot_change = true;

				// Only with the flag set: saves, then previews the last real item again so the
				// marks match the new grid.
				if (refresh_preview)
				{
					Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_SLOT_SAVE", org_hero);
					// 刷新当前的装备预览
					Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_SLOT_PREVIEW", last_selected_equipment);
				}
			}
		}

		/// <summary>
		/// Rebuilds the hero's slot save data from the live slots, one entry per owning cell, then
		/// calls UpdateData(true); the preview calls UpdateData without the argument on its cache.
		/// </summary>
		[OnMessage("WM_UI_EQUIPMENT_SLOT_SAVE")]
		protected void OnSlotSave(object w = null, object l = null)
		{
			if (!gameObject.activeInHierarchy)
			{
				return;
			}
			if (w == null)
			{
				Debug.LogError("Invalid Hero Index on Equipment Slot Status Saving!");
				return;
			}
			HeroSaveData herodata = w as HeroSaveData;
			if (herodata == null)
			{
				Debug.LogError("Invalid Hero Data in ListHeros on Equipment Slot Status Saving!");
				return;
			}

			// Old entries are cleared before the full list is rebuilt and handed to
			// SetSlotSaveData.
			herodata.EquipmentSlotSaveDatas.Clear();
			List<EquipmentHeroSlotSaveData> slot_savedatas = new List<EquipmentHeroSlotSaveData>();

			foreach (var slot in Slots)
			{
				if (!slot.HasEquipment || slot.IsPlaceHolderOnly)
				{
					continue;
				}
				EquipmentHeroSlotSaveData savedata = new EquipmentHeroSlotSaveData();
				savedata.EquipmentID = slot.Equipment.EquipmentID;
				savedata.EquipmentCount = slot.EquipmentCount;
				// 对该数据所属placeholder进行收集
				foreach (var placeholder_slot in slot.AllPlaceHolderSlots)
				{
					EquipmentHeroSlotSaveData.PlaceHolderData save_placeholder = new EquipmentHeroSlotSaveData.PlaceHolderData();
					save_placeholder.HolderSlotType = placeholder_slot.SlotType;
					save_placeholder.HolderSlotIndex = placeholder_slot.SlotGroupIndex;
					savedata.PlaceHolderDatas.Add(save_placeholder);
				}
				slot_savedatas.Add(savedata);
			}
			// 把槽位储存列表中生成fullslotlist
			herodata.SetSlotSaveData(slot_savedatas, ref herodata.EquipmentSlotSaveDatas);

			// 新加入保存方法
			// 进行英雄数组的写入并且写进存档
			if(!herodata.UpdateData(true))
			{
				Debug.LogError("Error on Update Hero Data after apply new equipment slot save data!");
			}
		}

		/// <summary>
		/// Empties and untoggles every slot; OnSlotLoad calls it before re-equipping.
		/// </summary>
		protected void ClearAllSlots()
		{
			foreach (var slot in Slots)
			{
				if (slot != null)
				{
					// 无效化所有slot的装备
					slot.RemoveFromSlot();
					// 无效化所有slot的toggle选中
					slot.SlotToggle.isOn = false;
				}
			}
		}
		/// <summary>
		/// Hides every slot; OnSlotLoad then shows only the ones listed for the hero's type.
		/// </summary>
		protected void CloseAllSlots()
		{
			// 无效化所有的slot
			foreach (var slot in Slots)
			{
				if (slot != null)
				{
					slot.gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// Order matters: empty, reset the preview, hide everything, show the slots of the first
		/// DynamicSlotData entry whose HeroType matches, re-equip from save entries, then restore a
		/// selection.
		/// </summary>
		[OnMessage("WM_UI_EQUIPMENT_SLOT_LOAD")]
		protected void OnSlotLoad(object w = null, object l = null)
		{
			if (!gameObject.activeInHierarchy)
			{
				return;
			}
			if (w == null)
			{
				Debug.LogError("Invalid Hero Index on Equipment Slot Status Loading!");
				return;
			}
			HeroSaveData herodata = w as HeroSaveData;
			if (herodata == null)
			{
				Debug.LogError("Invalid Hero Data in ListHeros on Equipment Slot Status Loading!");
				return;
			}

			// 通过读取该英雄的数据进行装备的四大行为

			// 基础全部slot的卡和装备，以及默认status与关闭全部slot
			Mivador.Unit.HeroKeys.HeroType hero_type = Mivador.Unit.HeroKeys.GetTypeByKey(herodata.UnitType);
			ClearAllSlots();
			ClearSlotPreview();
			CloseAllSlots();

			// 对该英雄数据所包含的槽位类型进行显示操作
			for(int i = 0; i < _view.DynamicSlotDataList.Count; i++)
			{
				if(_view.DynamicSlotDataList[i].HeroType == hero_type)
				{
					foreach(UI_EquipmentSlot slot in _view.DynamicSlotDataList[i].ShowingSlots)
					{
						if(slot == null)
						{
							continue;
						}
						slot.gameObject.SetActive(true);
					}
					break;
				}
			}

			// 进行英雄数据的循环，通过该英雄数据里装备的内容进行装备四大行为
			foreach (var slot_savedata in herodata.EquipmentSlotSaveDatas)
			{
				// 得到英雄数据中的装备
				IEquipmentBase equipment = EquipmentInventoryMgr.current.FindEquipment(slot_savedata.EquipmentID);
				// 得到英雄数据中的装备叠加数量
				int equipment_count = slot_savedata.EquipmentCount;
				// An item that cannot be found is logged and skipped, and the other entries still
				// load.
				if (equipment == null)
				{
					Debug.LogError("Find Equipment error on Equipment Slot Status Loading! Equipment ID: " + slot_savedata.EquipmentID);
					continue;
				}

				// 通过英雄数据中的装备以及占领架构对相应的slot进行复位数据内容
				List<UI_EquipmentSlot> target_slots = new List<UI_EquipmentSlot>();
				foreach (var placeholder_data in slot_savedata.PlaceHolderDatas)
				{
					// A saved type and index pair resolves to one cell; the index must fall within
					// that group's list, or the indexer throws ArgumentOutOfRangeException.
					target_slots.Add(GetSlotBySlotType(placeholder_data.HolderSlotType)[placeholder_data.HolderSlotIndex]);
				}
				foreach (var target_slot in target_slots)
				{
					target_slot.EquipToSlot(equipment, target_slots, equipment_count);
				}
			}
			// 把最初选中的slot保存为最开始的状态
			if (SelectedSlot != null && SelectedSlot.gameObject.activeInHierarchy && !SelectedSlot.ReadOnlySlot)
			{
				// The previous selection is kept if it is still active and editable; otherwise the
				// first such slot in Slots order is selected.
				SelectedSlot.SlotToggle.isOn = true;
				SelectedSlot.SelectSlot();
			}
			else
			{
				foreach (UI_EquipmentSlot iter_slot in Slots)
				{
					if (iter_slot.gameObject.activeInHierarchy && !iter_slot.ReadOnlySlot)
					{
						iter_slot.SlotToggle.isOn = true;
						iter_slot.SelectSlot();
						break;
					}
				}
			}
		}

		/// <summary>
		/// Returns a new copy of the view's list for the type, so callers may remove from it
		/// freely; a type with no case gives an empty list.
		/// </summary>
		public List<UI_EquipmentSlot> GetSlotBySlotType(EquipmentBase.EquipmentSlotType slot_type)
		{
			List<UI_EquipmentSlot> slot_group = new List<UI_EquipmentSlot>();
			switch (slot_type)
			{
				case EquipmentBase.EquipmentSlotType.Accessory:
					slot_group = new List<UI_EquipmentSlot>(_view.SlotAccessory);
					break;
				case EquipmentBase.EquipmentSlotType.Body:
					slot_group = new List<UI_EquipmentSlot>(_view.SlotBody);
					break;
				case EquipmentBase.EquipmentSlotType.Hand:
					slot_group = new List<UI_EquipmentSlot>(_view.SlotHand);
					break;
				case EquipmentBase.EquipmentSlotType.Head:
					slot_group = new List<UI_EquipmentSlot>(_view.SlotHead);
					break;
				case EquipmentBase.EquipmentSlotType.Mount:
					slot_group = new List<UI_EquipmentSlot>(_view.SlotMount);
					break;
				case EquipmentBase.EquipmentSlotType.SiegeWeapon:
					slot_group = new List<UI_EquipmentSlot>(_view.SlotSiegeWeapon);
					break;
			}
			return slot_group;
		}
		void Awake()
		{
			Share<MessageCenter>.shared.Register(this);
		}

		/// <summary>
		/// Does nothing before OnMVCReady. A hero recorded while hidden, by redirect or selection,
		/// is loaded; otherwise the first hero of the current save slot becomes org_hero and is
		/// loaded.
		/// </summary>
		void OnEnable()
		{
			if (!init)
			{
				return;
			}

			// 如果数组不为空则表示有储存数据，储存数据可以变换到其他模块操作见OnHeroRedirect
			if (org_hero != null && org_hero.HeroID != string.Empty)
			{
				Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_SLOT_LOAD", org_hero);
				return;
			}
			else if (Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListHeroes.Count > 0 && Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListHeroes[0] != null)
			{
				last_selected_hero_index = 0;
				org_hero = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListHeroes[last_selected_hero_index];
				// 根据该英雄数据进行logo显示以及装备装卸载等基础操作
				Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_SLOT_LOAD", org_hero);
				return;
			}
		}

		/// <summary>
		/// Pending slot changes are written to org_hero when the panel closes.
		/// </summary>
		void OnDisable()
		{
			// 窗口页关闭后进行数据更新
			if (slot_change)
			{
				Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_SLOT_SAVE", org_hero);
				slot_change = false;
			}
		}

		void OnDestroy()
		{
			Share<MessageCenter>.shared.UnRegister(this);
		}


		/// <summary>
		/// Logs only when the view's EnableDebugging is on.
		/// </summary>
		protected void DebugText(string text)
		{
			if (!_view.EnableDebugging)
			{
				return;
			}
			Debug.Log(text);
		}
	}
}
