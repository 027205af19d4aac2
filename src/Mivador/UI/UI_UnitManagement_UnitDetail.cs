/*
 * Drives a unit-management panel in Unity that shows a read-only preview of a selected custom unit
 * and an edit mode that works on a duplicated copy of its data. Init fills the preview and ends in
 * OnDiscardEdit, which returns to the preview and clears the working copy. OnEditUnit assigns
 * Data, whose setter duplicates the data and calls InitEdit to fill the inputs, ability lists and
 * equipment slots. Sub-panels for portrait, body shape, battle data, abilities and equipment are
 * shown through SwitchPanel, register escape actions and return through BackToMainPanel after
 * writing into the working copy. OnConfirmEdit hands the copy, or null on delete, to EditView, and
 * the preview model is refreshed through WM_UI_EQUIPMENT_HERO_REDIRECT messages.
 */
using LORVIRA.Equipment;
using Mivador;
using Mivador.Unit;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.UI.Button;
using static Mivador.Unit.HeroKeys;

namespace Mivador.UI
{
	public class UI_UnitManagement_UnitDetail : MonoBehaviour, IAbilityEdit
	{
		/// <summary>
		/// Each panel is one bit, so SwitchPanel can show several panels at once and one entry can
		/// be tagged with several panels; for example an entry tagged BASIC | EQUIPMENT (5) stays
		/// visible for EQUIPMENT (4) because 5 &amp; 4 = 4.
		/// </summary>
		[Flags]
		public enum EnumEditPanel
		{
			BASIC = 1 << 0,
			PORTRAIT = 1 << 1,
			EQUIPMENT = 1 << 2,
			ABILITY = 1 << 3,
			PROPERTIES = 1 << 4,
			BODY_SHAPE = 1 << 5,
			BATTLE_DATA = 1 << 6
		}

		/// <summary>
		/// Pairs a scene object with the panel flag or flags under which SwitchPanel makes it
		/// visible.
		/// </summary>
		[Serializable]
		public class UnitDetailPanelItem
		{
			public GameObject Target = null;
			public EnumEditPanel EnumPanel;
		}

		/// <summary>
		/// Read by SwitchPanel on every panel change, so it must be assigned; entries with a null
		/// Target are skipped.
		/// </summary>
		public List<UnitDetailPanelItem> ListPanels   = null;
		public GameObject           GORoot          = null;
		public IUnitBase               BaseView        = null;
		public IUnitEdit               EditView        = null;



		public Image    ImgUnitPortrait     = null;
		public Text     TxtUnitName         = null;
		public Text     TxtUnitBasicType    = null;
		public Text     TxtUnitKillCoin     = null;
		public Text     TxtUnitKillExp      = null;
		public Button   BtnAddUnit          = null;

		[Space(10)]
		public GameObject       GOPanelPreview                  = null;
		public Text             TxtUnitHP                       = null;
		public Text             TxtUnitAtk                      = null;
		public Text             TxtUnitKD                       = null;
		public Text             TxtUnitKDR                      = null;
		public Text             TxtUnitSPD                      = null;
		public Button BtnUnitEdit                 = null;
		public Button BtnDeleteUnit               = null;
		public UI_UnitManagement_AbilitySlot    SlotAbilityPreview              = null;
		public UI_UnitManagement_AbilitySlot    SlotPassiveAbilityPreview       = null;

		[Space(30)]
		public GameObject GOPanelEdit                   = null;
		public Image       ImgUnitEditPortrait         = null;
		public InputField  InputUnitName               = null;
		public GameObject   GOWarning_NameIllegal       = null;
		public Toggle      TogDefaultPanel             = null;

		[Space(10)]
		public UI_ScrollValueInput UnitHP = null;
		public UI_ScrollValueInput UnitAtk = null;
		public UI_ScrollValueInput UnitKD = null;
		public UI_ScrollValueInput UnitKDR = null;
		public UI_ScrollValueInput UnitSPD = null;

		[Space(10)]
		public UI_ScrollValueInput UnitKillExp = null;
		public UI_ScrollValueInput UnitKillCoin = null;

		[Space(10)]
		public Button BtnEditPortrait           = null;
		public UI_PortraitEdit PortraiteEditor           = null;

		[Space(10)]
		public Button BtnEditBodyShape          = null;
		public UI_UnitManagement_TabBodyShape TabBodyShape = null;

		[Space(10)]
		public Button BtnEditBattleData         = null;
		public UI_UnitManagement_TabBattleConfig TabBattleData = null;

		[Space(10)]
		public UI_UnitManagement_UnitInit PanelInit		 = null;

		[Space(10)]
		public GameObject PrefabEquipmentSlot                   = null;
		public GameObject GOEquipmentSlotContainer              = null;
		public UI_UnitManagement_TabEquipment TabEquipment      = null;
		/// <summary>
		/// Built in OnInit with one instantiated slot per EquipmentSlotType value, and left null
		/// when the prefab or container is not assigned, which UpdateEquipmentList and
		/// ResetEquipmentSlot then treat as nothing to do.
		/// </summary>
		public Dictionary<EquipmentSlotType, UI_UnitManagement_EquipmentItem> ListEquipmentSlots = null;

		[Space(10)]
		public Button BtnEditAbility				= null;
		public Sprite SprActiveAbility              = null;
		public List<UI_UnitManagement_AbilityItem> ListAbilityEdit  = null;
		public GameObject GOIconNewAbility                      = null;

		public Button BtnEditPassiveAbility = null;
		public Sprite SprPassiveAbility = null;
		public List<UI_UnitManagement_AbilityItem> ListPassiveAbilityEdit = null;
		public GameObject GOIconNewPassive = null;

		public Button BtnConfirmEdit            = null; 
		public Button BtnDiscardEdit			= null;

		[Space(10)]
		public UI_UnitManagement_TabAbility TabAbility         = null;

		/// <summary>
		/// The unit passed to EditView on confirm; it is null while a new unit is being created.
		/// </summary>
		public UI_UnitManagement_UnitItem CurrentUnit = null;

		private CustomUnitData _Data = null;
		/// <summary>
		/// The getter returns the result of Duplicate, not the object that was assigned, so every
		/// edit handler writes to the working copy; assigning null clears the copy, and every
		/// assignment reruns InitEdit.
		/// </summary>
		public CustomUnitData Data { 
			get
			{
				return _TempData;
			} 
			set
			{
				_Data = value;
				if (_Data != null)
				{
					_TempData = _Data.Duplicate();
				}
				else
				{
					_TempData = null;
				}
				InitEdit();
			} 
		}

		private CustomUnitData _TempData;

		private HeroSaveData _PreviewSaveData   = null;

		/// <summary>
		/// Set by ToggleActive and only applied when Init next sets GORoot active.
		/// </summary>
		private bool _active = true;
		/// <summary>
		/// Decides whether the edit and delete buttons are shown; Init sets it per unit, and it
		/// keeps its last value when Init is given null.
		/// </summary>
		private bool _allowEdit = true;

		private bool _init = false;

		void Awake()
		{
			OnInit();
		}

		/// <summary>
		/// Guarded by _init so it runs once, whether Awake or an earlier call to Init reaches it
		/// first.
		/// </summary>
		void OnInit()
		{
			if (_init)
				return;

			if (GORoot == null)
				GORoot = this.gameObject;

			if (BtnConfirmEdit != null)
			{
				// Each button removes runtime listeners before adding its handler, so one click
				// calls the handler only once.
				BtnConfirmEdit.onClick.RemoveAllListeners();
				BtnConfirmEdit.onClick.AddListener(OnConfirmEdit);
			}
			if (BtnDiscardEdit != null)
			{
				BtnDiscardEdit.onClick.RemoveAllListeners();
				BtnDiscardEdit.onClick.AddListener(OnDiscardEdit);
			}
			if (InputUnitName != null)
			{
				InputUnitName.onEndEdit.RemoveAllListeners();
				InputUnitName.onEndEdit.AddListener(OnChangeUnitName);
			}

			if (BtnUnitEdit != null)
			{
				BtnUnitEdit.onClick.RemoveAllListeners();
				BtnUnitEdit.onClick.AddListener(() => {
					OnEditUnit();
				});
			}

			if (BtnDeleteUnit != null)
			{
				BtnDeleteUnit.onClick.RemoveAllListeners();
				BtnDeleteUnit.onClick.AddListener(OnDeleteUnit);
			}

			if (BtnEditAbility != null)
			{
				BtnEditAbility.onClick.RemoveAllListeners();
				BtnEditAbility.onClick.AddListener(() => {
					// The active-ability tab gets as many slots as there are active edit items and
					// lists only restorable abilities of the active type.
					OnEditUnitAbility(ListAbilityEdit.Count, SprActiveAbility, true, false, TroopAbilityBase.TroopAbilityTypeEnum.ActiveAbility);
				});
			}

			if (BtnEditPassiveAbility != null)
			{
				BtnEditPassiveAbility.onClick.RemoveAllListeners();
				BtnEditPassiveAbility.onClick.AddListener(() =>
				{
					// The passive tab accepts both restorable and non-restorable abilities and
					// mixes passive abilities with traits.
					OnEditUnitAbility(ListPassiveAbilityEdit.Count, SprPassiveAbility, true, true, TroopAbilityBase.TroopAbilityTypeEnum.PassiveAbility, TroopAbilityBase.TroopAbilityTypeEnum.Trait);
				});
			}

			if (BtnAddUnit != null)
			{
				BtnAddUnit.onClick.RemoveAllListeners();
				BtnAddUnit.onClick.AddListener(OnAddUnit);
			}

			if (BtnEditPortrait != null)
			{
				BtnEditPortrait.onClick.RemoveAllListeners();
				BtnEditPortrait.onClick.AddListener(OnEditPortrait);
			}

			if (BtnEditBodyShape != null)
			{
				BtnEditBodyShape.onClick.RemoveAllListeners();
				BtnEditBodyShape.onClick.AddListener(OnEditBodyShape);
			}

			if (BtnEditBattleData != null)
			{
				BtnEditBattleData.onClick.RemoveAllListeners();
				BtnEditBattleData.onClick.AddListener(OnEditBattleData);
			}

			// The equipment slots are built only when both the prefab and the container are
			// assigned.
			if (PrefabEquipmentSlot != null && GOEquipmentSlotContainer != null)
			{
				ListEquipmentSlots = new Dictionary<EquipmentSlotType, UI_UnitManagement_EquipmentItem>();
				foreach (var type in System.Enum.GetValues(typeof(EquipmentSlotType)))
				{
					var slotType = (EquipmentSlotType)type;
					var go = Instantiate(PrefabEquipmentSlot, GOEquipmentSlotContainer.transform);
					go.SetActive(true);
					var item = go.GetComponentInChildren<UI_UnitManagement_EquipmentItem>(true);
					item.UpdateTypeIcon(slotType);
					if (TabEquipment != null)
					{
						// The closure reads Data and item.CurrentSlotType when clicked, not when
						// built, so it follows the unit being edited; with no Data the equipment
						// tab opens with null equipment.
						item.ActionOnButtonClick = () => {
							IEquipmentBase equipment = null;
							if (Data != null)
							{
								equipment = GetCurrentEquipment(Data, item.CurrentSlotType);
							}
							SwitchPanel(EnumEditPanel.EQUIPMENT);
							MapEditEscapeController.current.RegisterAction(BackToMainPanel, "UNIT_MANAGEMENT_EQUIPMENT_EDIT", "UNIT_MANAGEMENT_UNIT_EDIT");
							TabEquipment.Init(item.CurrentSlotType, Data, equipment);
						};
						TabEquipment.TabUnitDetail = this;
					}
					ListEquipmentSlots.Add(slotType, item);
				}
			}

			this._init = true;
		}

		public void ToggleActive(bool active)
        {
			this._active = active;
        }

		#region Normal UI Update
		/// <summary>
		/// Fills the preview from the unit, then calls OnDiscardEdit, which leaves edit mode and
		/// sets CurrentUnit to BaseView.CurrentUnit, so that value, not the argument, is what
		/// remains.
		/// </summary>
		public void Init(UI_UnitManagement_UnitItem unit)
		{
			OnInit();

			// The root is shown only when there is a unit and ToggleActive has not turned the
			// panel off.
			GORoot.SetActive(unit != null && _active);
			
			CurrentUnit = unit;

			// Sends the unit's preview data, or null when there is no unit.
			Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_HERO_REDIRECT", (unit != null ? unit.PreviewData : null), null);

			if (unit != null)
			{
				_allowEdit = true;
				CustomUnitData data = unit.Data;
				// When the unit data is not initialised, the default data for its unit type is
				// shown instead, and editing is turned off for that unit.
				if (!data._Init)
				{
					data = CurrentBaseT<TroopDataMgr>.current.DefaultUnitDataByKey(data.UnitType);
					_allowEdit = false; // 無法編輯原始的部隊
				}
				else
				{
					_allowEdit = data.allowEdit;
				}

				UpdatePortraitImg(data);

				if (TxtUnitName != null)
				{
					TxtUnitName.text = data.CustomizedPortrait.CharacterName;
				}

				if (TxtUnitBasicType != null)
				{
					// The base type's name is looked up by UnitKey and then localised, so it can
					// differ from the unit's own custom name.
					string basedName = CurrentBaseT<TroopDataMgr>.current.TroopDataByName(data.UnitKey).CustomizedPortrait.CharacterName;
					basedName = LocalizeUtil.GetLocalized("Data_Name", LocalizeUtil.Suffix, "KeyText", basedName);
					TxtUnitBasicType.text = basedName;
				}

				if (TxtUnitKillCoin != null)
				{
					TxtUnitKillCoin.text = data.UnitKillCoin.ToString();
				}

				if (TxtUnitKillExp != null)
				{
					TxtUnitKillExp.text = data.UnitKillExp.ToString();
				}

				if (TxtUnitHP != null)
				{
					TxtUnitHP.text = data.UnitHP.ToString();
				}

				if (TxtUnitAtk != null)
				{
					TxtUnitAtk.text = data.UnitAtk.ToString();
				}

				if (TxtUnitKD != null)
				{
					TxtUnitKD.text = data.UnitKD.ToString();
				}

				if (TxtUnitKDR != null)
				{
					TxtUnitKDR.text = data.UnitKDR.ToString();
				}

				if (TxtUnitSPD != null)
				{
					// Speed is always shown with one decimal, so 12 becomes "12.0".
					TxtUnitSPD.text = data.UnitSPD.ToString("#0.0");
				}

				if (SlotAbilityPreview != null)
				{
					SlotAbilityPreview.UpdateAbilityList(data);
					foreach (var item in SlotAbilityPreview.ListSlots)
					{
						// The preview slots are display-only and cannot be clicked.
						item.Interactable = false;
					}
				}

				if (SlotPassiveAbilityPreview != null)
				{
					SlotPassiveAbilityPreview.UpdateAbilityList(data);
					foreach (var item in SlotPassiveAbilityPreview.ListSlots)
					{
						item.Interactable = false;
					}
				}
			}

			if (BtnUnitEdit != null)
			{
				BtnUnitEdit.gameObject.SetActive(_allowEdit);
			}

			if (BtnDeleteUnit != null)
			{
				BtnDeleteUnit.gameObject.SetActive(this._allowEdit);
			}

			// 重置編輯列表
			OnDiscardEdit();
		}

		/// <summary>
		/// Both buttons appear only when the caller asks for them and the current unit allows
		/// editing.
		/// </summary>
		public void ToggleUnitEditButton(bool isOn)
        {
			if (BtnUnitEdit != null)
			{
				BtnUnitEdit.gameObject.SetActive(isOn && _allowEdit);
			}

			if (BtnDeleteUnit != null)
			{
				BtnDeleteUnit.gameObject.SetActive(isOn && _allowEdit);
			}
		}

		/// <summary>
		/// The preview image and the edit image can be updated separately; InitEdit updates only
		/// the edit image so the preview keeps the unit as it was saved.
		/// </summary>
		public void UpdatePortraitImg(CustomUnitData data, bool updatePreview = true, bool updateEdit = true)
        {
			if (data == null)
				return;

			var config = BaseView.Preferences.GetPortraitConfig(data.UnitType);

			// With no portrait config for the unit type, the image is drawn at scale 1 with no
			// offset.
			Vector2 offset = config != null ? config.Offset : Vector2.zero;
			float scale = config != null ? config.Scale : 1f;

			if (ImgUnitPortrait != null && updatePreview)
			{
				this.ImgUnitPortrait.sprite = MivadorTextureUtility.SpriteFromTexture2D(data.CustomizedPortrait.TPortrait);
				this.ImgUnitPortrait.transform.localScale = Vector3.one * scale;
				this.ImgUnitPortrait.GetComponent<RectTransform>().anchoredPosition = offset;
			}

			// A new sprite is made from the portrait texture on every call, so the texture must
			// already be generated.
			if (ImgUnitEditPortrait != null && updateEdit)
			{
				this.ImgUnitEditPortrait.sprite = MivadorTextureUtility.SpriteFromTexture2D(data.CustomizedPortrait.TPortrait);
				this.ImgUnitEditPortrait.transform.localScale = Vector3.one * scale;
				this.ImgUnitEditPortrait.GetComponent<RectTransform>().anchoredPosition = offset;
			}
		}

		#endregion

		#region Edit Functionalities
		/// <summary>
		/// Every entry whose flags share a bit with the request is shown, and every other entry is
		/// hidden.
		/// </summary>
		public void SwitchPanel(EnumEditPanel panel)
		{
			foreach (var item in ListPanels)
			{
				if (item.Target != null)
				{
					item.Target.SetActive((panel & item.EnumPanel) > 0);
				}
			}

		}

		/// <summary>
		/// Runs from the Data setter and returns early when Data is null, which is how discard and
		/// delete clear edit mode without refreshing the fields.
		/// </summary>
		public void InitEdit()
		{
			if (Data == null)
			{
				return;
			}

			// The portrait texture is generated first because UpdatePortraitImg builds its sprite
			// from it.
			Data.CustomizedPortrait.GeneratePortrait();

			UpdatePortraitImg(Data, false);

			if (InputUnitName != null)
			{
				// Sets the text without raising the field's change event, so loading a unit does
				// not run the name check.
				InputUnitName.SetTextWithoutNotify(Data.CustomUnitName);
			}

			UnitManagementPreferences preferences = BaseView.Preferences;
			UnitManagementPreferences.UnitPropertyConfig config = null;
			if (preferences != null)
			{
				// The config for the unit type is used when one exists, otherwise the default
				// config; with no preferences it stays null and every input gets a null setting.
				config = preferences.ListUnitConfig.Find(i => i.UnitType == Data.UnitType);
				if (config == null)
                {
					config = preferences.DefaultConfig;
                }
			}

			InitProperties(config);

			if (TogDefaultPanel != null)
			{
				TogDefaultPanel.isOn = true;
			}

			// The preview model is updated with the working copy rather than the saved unit.
			Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_HERO_REDIRECT", Data.GeneratePreviewSaveData(), null);

			UpdateAbilityList(Data, ListAbilityEdit, true, GOIconNewAbility, TroopAbilityBase.TroopAbilityTypeEnum.ActiveAbility);
			UpdateAbilityList(Data, ListPassiveAbilityEdit, true, GOIconNewPassive, TroopAbilityBase.TroopAbilityTypeEnum.PassiveAbility, TroopAbilityBase.TroopAbilityTypeEnum.Trait);

			UpdateEquipmentList(Data, ListEquipmentSlots);

			// OnDiscardEdit is registered under UNIT_MANAGEMENT_UNIT_EDIT, the same key that
			// confirm and discard unregister.
			MapEditEscapeController.current.RegisterAction(OnDiscardEdit, "UNIT_MANAGEMENT_UNIT_EDIT", "UNIT_MANAGEMENT");
			Share<UI_TutorialPanelMgr>.shared.ShowTutorial("EDITOR_UNIT_MANAEMENT_UNIT_DETAIL_EDIT");
		}

		/// <summary>
		/// Each scroll input gets its setting from the config, then the current value, then the
		/// handler that writes changes back to Data; HP, attack, kill experience and kill coins are
		/// rounded to whole numbers, while KD, KDR and speed stay as floats.
		/// </summary>
		public void InitProperties(UnitManagementPreferences.UnitPropertyConfig config)
        {
			// HP
			if (UnitHP != null)
			{
				UnitHP.SetSetting(config?.HPConfig);
				UnitHP.Value = Data.UnitHP;
				UnitHP.OnValueChanged = OnChangeUnitHP;
			}

			// Atk
			if (UnitAtk != null)
			{
				UnitAtk.SetSetting(config?.AtkConfig);
				UnitAtk.Value = Data.UnitAtk;
				UnitAtk.OnValueChanged = OnChangeUnitAtk;
			}

			// KD
			if (UnitKD != null)
			{
				UnitKD.SetSetting(config?.KDConfig);
				UnitKD.Value = Data.UnitKD;
				UnitKD.OnValueChanged = OnChangeUnitKD;
			}

			// KDR
			if (UnitKDR != null)
			{
				UnitKDR.SetSetting(config?.KDRConfig);
				UnitKDR.Value = Data.UnitKDR;
				UnitKDR.OnValueChanged = OnChangeUnitKDR;
			}

			// SPD
			if (UnitSPD != null)
			{
				UnitSPD.SetSetting(config?.SPDConfig);
				UnitSPD.Value = Data.UnitSPD;
				UnitSPD.OnValueChanged = OnChangeUnitSPD;
			}

			// KillExp
			if (UnitKillExp != null)
			{
				UnitKillExp.SetSetting(config?.KillExpConfig);
				UnitKillExp.Value = Data.UnitKillExp;
				UnitKillExp.OnValueChanged = OnChangeUnitKillExp;
			}

			// KillCoin
			if (UnitKillCoin != null)
			{
				UnitKillCoin.SetSetting(config?.KillCoinConfig);
				UnitKillCoin.Value = Data.UnitKillCoin;
				UnitKillCoin.OnValueChanged = OnChangeUnitKillCoin;
			}
		}

		/// <summary>
		/// 修改部隊
		/// </summary>
		/// <param name="data"></param>
		public void OnEditUnit(CustomUnitData data = null)
		{
			// The preview panel is swapped for the edit panel before Data is assigned, so InitEdit
			// fills fields that are already visible.
			GOPanelPreview.SetActive(false);
			GOPanelEdit.SetActive(true);
			SwitchPanel(EnumEditPanel.BASIC);
			
			// With no argument the current unit's data is edited; if both are null, Data is
			// cleared and InitEdit does nothing.
			if(data == null && CurrentUnit != null)
				data = CurrentUnit.Data;
			
			Data = data;
		}

		/// <summary>
		/// Opens the ability tab on the working copy; slotCount and the restore flags set which
		/// abilities the tab offers and how many it accepts.
		/// </summary>
		public void OnEditUnitAbility(int slotCount, Sprite sprIcon, bool includeCanRestore, bool includeCannotRestore, params TroopAbilityBase.TroopAbilityTypeEnum[] abilityType)
        {
			if (TabAbility == null)
			{
				return;
			}

			SwitchPanel(EnumEditPanel.ABILITY);
			// The tab is given this panel as TabDetail before Init.
			TabAbility.TabDetail = this;
			TabAbility.Init(Data, slotCount, sprIcon, includeCanRestore, includeCannotRestore, abilityType);

			MapEditEscapeController.current.RegisterAction(BackToMainPanel, "UNIT_MANAGEMENT_ABILITY_EDIT", "UNIT_MANAGEMENT_UNIT_EDIT");
		}

		/// <summary>
		/// Rebuilds the unit's ability data, refreshes both edit lists from it and then returns to
		/// the basic panel.
		/// </summary>
		public void OnFinishAbilityEdit()
        {
			Data.UpdateAbilityData();
			UpdateAbilityList(Data, ListAbilityEdit, true, GOIconNewAbility, TroopAbilityBase.TroopAbilityTypeEnum.ActiveAbility);
			UpdateAbilityList(Data, ListPassiveAbilityEdit, true, GOIconNewPassive, TroopAbilityBase.TroopAbilityTypeEnum.PassiveAbility, TroopAbilityBase.TroopAbilityTypeEnum.Trait);

			BackToMainPanel();
		}

		/// <summary>
		/// Does the same as OnFinishAbilityEdit.
		/// </summary>
		public void OnUpdateAbilityEdit()
        {
			OnFinishAbilityEdit();
		}

		/// <summary>
		/// Fills a fixed list of ability items from the unit's abilities of the given types, in
		/// order of their sort index.
		/// </summary>
		public void UpdateAbilityList(CustomUnitData data, List<UI_UnitManagement_AbilityItem> listItems, bool toggleAcitve, GameObject goNew, params TroopAbilityBase.TroopAbilityTypeEnum[] abilityTypes)
        {
			List<AbilitySaveData> abilities = null;
			if (data != null)
			{
				// The filter picks the abilities that match any of the listed types.
				abilities = AbilitySaveData.GetFilteredList(data.ListUnitAbilities, abilityTypes);

				// The comparer sorts by descending sort index; with indices 2 and 5 it returns 1
				// for a=2, b=5, so the order becomes 5 then 2; List.Sort is not stable, so
				// abilities with equal indices can come in any order.
				abilities.Sort(
					(AbilitySaveData a, AbilitySaveData b) =>
					{
						int sortA = CurrentBaseT<AbilityMgr>.current.AbilitySortIndexByName(a.AbilityName);
						int sortB = CurrentBaseT<AbilityMgr>.current.AbilitySortIndexByName(b.AbilityName);

						if (sortA != sortB)
						{
							if (sortA < sortB)
								return 1;
							return -1;
						}

						return 0;
					}
				);
			}

			// With no data, every item is cleared and, when toggling is on, hidden.
			for (int i = 0; i < listItems.Count; i++)
			{
				bool isActive = false;
				if (abilities != null)
				{
					// Item i is shown only while an ability exists at i; for example 4 items and 2
					// abilities show items 0 and 1 and hide 2 and 3 with no ability name.
					isActive = i < abilities.Count;
				}

				AbilitySaveData ability = null;
				if (isActive)
				{
					ability = abilities[i];
				}

				if (toggleAcitve)
				{
					listItems[i].GORoot.SetActive(isActive);
				}
				// Each item's button is turned off after its ability is set.
				listItems[i].Ability = ability != null ? ability.AbilityName : null;
				listItems[i].ToggleButton(false);
			}

			if (goNew != null)
			{
				// The new-ability icon is shown only while there is a free item; with 2 abilities
				// and 4 items it is shown.
				goNew.SetActive(abilities.Count < listItems.Count);
			}
		}

		/// <summary>
		/// Empties every slot; a null dictionary is ignored.
		/// </summary>
		public void ResetEquipmentSlot(Dictionary<EquipmentSlotType, UI_UnitManagement_EquipmentItem> listSlots)
        {
			if (listSlots == null)
				return;
			foreach (var item in listSlots.Values)
			{
				item.Init(null);
			}
        }

		/// <summary>
		/// Shows the slots that apply to the unit type, fills every slot with its current equipment
		/// and sends the updated preview.
		/// </summary>
		public void UpdateEquipmentList(CustomUnitData data, Dictionary<EquipmentSlotType, UI_UnitManagement_EquipmentItem> listSlots)
        {
			if (data == null || listSlots == null)
			{
				return;
			}

			// The shield slot is shown only for shield units.
			if (listSlots.TryGetValue(EquipmentSlotType.Shield, out var item))
			{
				item.gameObject.SetActive(data.UnitType == HeroType.Shield);
			}

			// The mount slot is shown only for Knight, KnightSpear and HorseArcher units; the
			// other slots keep their visibility.
			if (listSlots.TryGetValue(EquipmentSlotType.Mount, out item))
			{
				item.gameObject.SetActive(data.UnitType == HeroType.Knight || data.UnitType == HeroType.KnightSpear
					|| data.UnitType == HeroType.HorseArcher);
			}

			// Hidden slots are filled as well, so they hold correct data if they are shown later.
			foreach (var kPair in listSlots)
			{
				kPair.Value.Init(GetCurrentEquipment(data, kPair.Key));
			}

			Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_HERO_REDIRECT", data.GeneratePreviewSaveData(), null);
		}

		/// <summary>
		/// Returns the equipment in a slot, or null when there is no data or the slot is empty.
		/// </summary>
		public IEquipmentBase GetCurrentEquipment(CustomUnitData data, EquipmentSlotType targetSlot)
        {
			IEquipmentBase equipment = null;
			if (data != null)
			{
				CustomUnitEquipments eqm = data.UnitEquipment;
				// When the unit does not use its own equipment, the default spawn loadout for its
				// unit type is read instead; if there is no spawn data, the unit's own list is
				// used.
				if (!eqm.UseEquipments)
				{
					var spawnData = CurrentBaseT<TroopDataMgr>.current.DefaultSpawnDataByKey(data.UnitType);
					if (spawnData != null)
						eqm = spawnData.ListUnitEquipments;
				}

				equipment = eqm.EquipmentBySlot(targetSlot)?.Equipment;
			}
			return equipment;
        }

		/// <summary>
		/// Maps an equipment's base slot to an editor slot and falls back to Weapon for null
		/// equipment or unlisted slots.
		/// </summary>
		public EquipmentSlotType SlotByEquipment(IEquipmentBase equipment)
        {
			EquipmentSlotType slot = EquipmentSlotType.Weapon;
			if (equipment != null)
			{
				switch (equipment.SlotType)
				{
					case EquipmentBase.EquipmentSlotType.Body:
						slot = EquipmentSlotType.Body;
						break;
					case EquipmentBase.EquipmentSlotType.Head:
						slot = EquipmentSlotType.Head;
						break;
					case EquipmentBase.EquipmentSlotType.Hand:
						// Hand items are split by their first type: Shield goes to the shield
						// slot, Weapon to the weapon slot, and any other type stays on Weapon.
						if (equipment.Type[0] == EquipmentBase.EquipmentType.Shield)
							slot = EquipmentSlotType.Shield;
						if (equipment.Type[0] == EquipmentBase.EquipmentType.Weapon)
							slot = EquipmentSlotType.Weapon;
						break;
					case EquipmentBase.EquipmentSlotType.Mount:
						slot = EquipmentSlotType.Mount;
						break;
				}
			}
			return slot;
		}

		/// <summary>
		/// Hands CurrentUnit and the working copy to EditView, then returns to the preview and
		/// unregisters the create and edit escape keys; Data is not cleared here.
		/// </summary>
		public void OnConfirmEdit()
		{
			if (Data != null)
			{
				// The two cached sprites on the working copy are cleared before it is handed over.
				Data.SprUnitPortrait = null;
				Data.SprUnitPreview = null;
			}

			// On delete Data is null, so EditView gets the unit paired with null data; while
			// creating, CurrentUnit is null.
			EditView.OnEditUnit(CurrentUnit, Data);

			// Done
			GOPanelPreview.SetActive(true);

			if (GOPanelEdit != null)
			{
				GOPanelEdit.SetActive(false);
			}
			MapEditEscapeController.current.UnregisterAction("UNIT_CREATE", false);
			MapEditEscapeController.current.UnregisterAction("UNIT_MANAGEMENT_UNIT_EDIT", false);
		}

		/// <summary>
		/// 部隊的編輯界面
		/// </summary>
		public void OnDiscardEdit()
        {
			// Returns to the preview and takes the current unit from BaseView again.
			GOPanelPreview.SetActive(true);
			if (GOPanelEdit != null)
			{
				GOPanelEdit.SetActive(false);
			}

			this.CurrentUnit = this.BaseView.CurrentUnit;

			MapEditEscapeController.current.UnregisterAction("UNIT_CREATE", false);
			MapEditEscapeController.current.UnregisterAction("UNIT_MANAGEMENT_UNIT_EDIT", false);

			// Setting Data to null clears the working copy; the setter's call to InitEdit then
			// returns at once.
			Data = null;
		}

		/// <summary>
		/// 新增部隊
		/// </summary>
		public void OnAddUnit()
        {
			// CurrentUnit is cleared so confirming passes a null unit to EditView, meaning a new
			// unit.
			CurrentUnit = null;

			// The root is shown here without checking the flag set by ToggleActive.
			GORoot.SetActive(true);

			// With an init panel, edit mode opens with no data and the init panel builds the data
			// on the properties panel.
			if (PanelInit != null)
			{
				OnEditUnit();
				PanelInit.TabUnitDetail = this;
				PanelInit.OnInitData();

				SwitchPanel(EnumEditPanel.PROPERTIES);
			}
			else
			{
				// Without an init panel, a new unit gets a unique ID and loads from the first
				// troop data entry, so that list must not be empty.
				CustomUnitData data = new CustomUnitData();

				EditView.SetUniqueUnitID(data);

				data.LoadFromUnitKey(CurrentBaseT<TroopDataMgr>.current.ListData[0].Key, false);

				OnEditUnit(data);
			}
		}

		/// <summary>
		/// Gives the prepared data a unique ID and opens it in edit mode.
		/// </summary>
		public void OnConfirmInit(CustomUnitData data)
        {
			EditView.SetUniqueUnitID(data);

			OnEditUnit(data);
		}

		/// <summary>
		/// Clears the working copy and confirms, so EditView gets null data for the current unit.
		/// </summary>
		public void OnDeleteUnit()
        {
			Data = null;
			OnConfirmEdit();
		}

		/// <summary>
		/// The editor receives a Clone of the portrait, so changes reach Data only through
		/// OnApplyPortrait.
		/// </summary>
		public void OnEditPortrait()
        {
			if (PortraiteEditor != null)
			{
				SwitchPanel(EnumEditPanel.PORTRAIT);
				PortraiteEditor.LoadPortrait(Data.CustomizedPortrait.Clone());

				MapEditEscapeController.current.RegisterAction(BackToMainPanel, "UNIT_MANAGEMENT_PORTRAIT_EDIT", "UNIT_MANAGEMENT_UNIT_EDIT");
			}
		}

		public void OnApplyPortrait()
        {
			if (PortraiteEditor != null)
			{
				// The editor's result is cloned before being stored, then its texture is freed and
				// rebuilt so the edit image shows the new portrait.
				PortraitData portrait = PortraiteEditor.TargetData.Clone();
				Data.CustomizedPortrait = portrait;

				Data.CustomizedPortrait.FreePortrait();
				Data.CustomizedPortrait.GeneratePortrait();

				UpdatePortraitImg(Data, false);
			}

			BackToMainPanel();
		}

		public void OnEditBodyShape()
        {
			if (TabBodyShape != null)
			{
				SwitchPanel(EnumEditPanel.BODY_SHAPE);
				TabBodyShape.TabUnitDetail = this;
				TabBodyShape.Init(Data);

				MapEditEscapeController.current.RegisterAction(BackToMainPanel, "UNIT_MANAGEMENT_BODY_SHAPE_EDIT", "UNIT_MANAGEMENT_UNIT_EDIT");
			}
		}

		/// <summary>
		/// Writes the body scale into the working copy and sends the new preview; the panel returns
		/// to basic even without a body-shape tab.
		/// </summary>
		public void OnApplyBodyShape()
        {
			if (TabBodyShape != null)
			{
				TabBodyShape.ApplyBodyScale(Data);
				Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_HERO_REDIRECT", Data.GeneratePreviewSaveData(), null);
			}
			BackToMainPanel();
		}

		/// <summary>
		/// Opens the battle-config tab on the working copy's battle data and unit type.
		/// </summary>
		public void OnEditBattleData()
        {
			if (TabBattleData != null)
			{
				this.SwitchPanel(EnumEditPanel.BATTLE_DATA);
				TabBattleData.Init(Data.BattleData, Data.UnitType);

				MapEditEscapeController.current.RegisterAction(BackToMainPanel, "UNIT_MANAGEMENT_BATTLE_DATA_EDIT", "UNIT_MANAGEMENT_UNIT_EDIT");

			}
        }

		/// <summary>
		/// Writes the tab's battle data into the working copy, then returns to the basic panel.
		/// </summary>
		public void OnApplyBattleData()
		{
			if (TabBattleData != null)
			{
				TabBattleData.ApplyBattleData(Data);
			}
			BackToMainPanel();
		}
		#endregion

		#region Edit Callbacks

		/// <summary>
		/// 明確指定要卸除哪個裝備與要裝備哪個裝備
		/// </summary>
		/// <param name="ePrevious"></param>
		/// <param name="eNew"></param>
		public void OnApplyEquipment(IEquipmentBase ePrevious, IEquipmentBase eNew)
		{
			// Removes every entry whose equipment ID matches the previous item, adds a new entry
			// for the new item, refreshes the slots and returns; with both null it only refreshes.
			if (Data == null)
			{
				return;
			}

			CustomUnitEquipments ce = Data.UnitEquipment;

			if (ePrevious != null)
			{
				// 找到目前裝備與裝在什麼部位
				ce.ListEquipments.RemoveAll(i => i.Equipment.EquipmentID == ePrevious.EquipmentID);

				if (eNew != null)
                {
					// 裝上去
					var item = new CustomUnitEquipments.EquipmentItem(eNew.EquipmentID, 0);
					// The equipment object is looked up from the inventory database by ID rather
					// than taken from the argument.
					item.Equipment = CurrentBaseT<EquipmentInventoryMgr>.current.FindEquipmentFromDB(eNew.EquipmentID);

					ce.ListEquipments.Add(item);
				}

			}
			else
			{
				if (eNew != null)
				{
					// 裝上去
					var item = new CustomUnitEquipments.EquipmentItem(eNew.EquipmentID, 0);
					item.Equipment = CurrentBaseT<EquipmentInventoryMgr>.current.FindEquipmentFromDB(eNew.EquipmentID);

					ce.ListEquipments.Add(item);
				}
			}

			UpdateEquipmentList(Data, ListEquipmentSlots);
			BackToMainPanel();
		}
		
		/// <summary>
		/// Shows only the basic panel and unregisters the unit-edit escape key.
		/// </summary>
		public void BackToMainPanel()
		{
			SwitchPanel(EnumEditPanel.BASIC);
			MapEditEscapeController.current.UnregisterAction("UNIT_MANAGEMENT_UNIT_EDIT", true);
		}

		/// <summary>
		/// Values are rounded to the nearest whole number, so 99.6 becomes 100.
		/// </summary>
		public void OnChangeUnitHP(float val)
		{
			Data.UnitHP = Mathf.RoundToInt(val);
		}

		public void OnChangeUnitAtk(float val)
		{
			Data.UnitAtk = Mathf.RoundToInt(val);
		}

		public void OnChangeUnitKD(float val)
		{
			// KD, KDR and speed are stored without rounding.
			Data.UnitKD = val;
		}

		public void OnChangeUnitKDR(float val)
		{
			Data.UnitKDR = val;
		}

		public void OnChangeUnitSPD(float val)
		{
			Data.UnitSPD = val;
		}

		public void OnChangeUnitKillCoin(float val)
		{
			Data.UnitKillCoin = Mathf.RoundToInt(val);
		}

		public void OnChangeUnitKillExp(float val)
		{
			Data.UnitKillExp = Mathf.RoundToInt(val);
		}

		/// <summary>
		/// An empty name is rejected, and so is any name for which WordFilter.CheckStr returns
		/// true.
		/// </summary>
		public void OnChangeUnitName(string val)
		{
			bool success = !string.IsNullOrEmpty(val);
			if (success)
			{
				success &= !WordFilter.CheckStr(val);
			}

			if (success)
			{
				Data.CustomUnitName = val;
			}
			else if (InputUnitName != null)
			{
				// A rejected name puts the last accepted name back into the field without raising
				// its change event.
				InputUnitName.SetTextWithoutNotify(Data.CustomUnitName);
			}

			if (GOWarning_NameIllegal != null)
			{
				GOWarning_NameIllegal.gameObject.SetActive(!success);
			}
		}

		/// <summary>
		/// Shows a value stored in hundredths as a decimal, so 150 becomes "1.5".
		/// </summary>
		private string KDConvFunc(int val)
        {
			return (val / 100f).ToString();
        }

		/// <summary>
		/// Reverses KDConvFunc, so "1.5" becomes 150; float.Parse throws a FormatException on text
		/// that is not a number.
		/// </summary>
		private int KDConvInverse(string val)
        {
			return Mathf.RoundToInt(float.Parse(val) * 100);
        }
		#endregion
	}
}
