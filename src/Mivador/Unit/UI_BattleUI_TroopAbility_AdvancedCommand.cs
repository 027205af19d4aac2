/*
 * Battle UI strip of advanced troop-ability buttons, each tied to an AbilityID and a hotkey.
 * ResetBtnStatus shows or hides the strip and disables every button. UpdateAdvanced then enables
 * the button for each ability the selected troop offers and wires its click to TriggerAbility.
 * Hotkeys press a valid button, and messages hide the strip or stash and restore its active state
 * on a stack.
 */
using System;
using System.Collections.Generic;
using Mivador.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.Unit
{
	public class UI_BattleUI_TroopAbility_AdvancedCommand : MonoBehaviour
	{
		[Serializable]
		protected class InternalData
		{
			public string AbilityID;

			public KeyCode HotKey;

			[NonSerialized]
			public bool Valid;

			[NonSerialized]
			public Button Btn;

			public GameObject GO;

			/// <summary>
			/// Ability and t are read when the click happens, so a later UpdateAdvanced on the same
			/// entry changes what an existing press triggers.
			/// </summary>
			public ITroopAbility Ability;

			[NonSerialized]
			public Troop t;
		}

		[SerializeField]
		private List<InternalData> ListData = new List<InternalData>();

		[SerializeField]
		[Header("Yellow Border")]
		private Image ImgBackGroundBorder;

		/// <summary>
		/// AbilityID lookup built by Init. With duplicate IDs, the later ListData entry wins.
		/// </summary>
		private readonly Dictionary<string, InternalData> m_dict = new Dictionary<string, InternalData>();

		/// <summary>
		/// Active states saved by artillery-command show messages, restored in reverse order.
		/// </summary>
		private readonly Stack<bool> states = new Stack<bool>();

		private bool m_bInit;

		private void Awake()
		{
			Init();
			// Scale stays zero until Start sets it to one and forces the parent horizontal layout
			// to rebuild.
			base.transform.localScale = Vector3.zero;
			UI_BattleUI_TroopAbility.AdvCommands.Add(this);
			Share<MessageCenter>.shared.Register("WM.GAME.END", OnMsgHideAdvCmd);
			Share<MessageCenter>.shared.Register("WM.GAME.RESETSCENE", OnMsgHideAdvCmd);
			Share<MessageCenter>.shared.Register("Troop.Remove.Operator", OnMsgHideAdvCmd);
			Share<MessageCenter>.shared.Register("WM_Artillery_Command_Show", OnToggleArtilleryCommand);
		}

		private void Start()
		{
			base.transform.localScale = Vector3.one;
			if (null != base.transform.parent)
			{
				HorizontalLayoutGroup componentInParent = base.transform.parent.GetComponentInParent<HorizontalLayoutGroup>(includeInactive: true);
				if (null != componentInParent)
				{
					LayoutRebuilder.ForceRebuildLayoutImmediate(componentInParent.GetComponent<RectTransform>());
				}
			}
			// When a possess button exists, its hotkey is also handed to the platform controller
			// as an extra exit-possess key.
			if (m_dict.TryGetValue("Ability_Possess", out var value))
			{
				PlatformSpecificController platformSpecificController = CurrentBaseT<PlatformSpecificController>.current;
				if (null != platformSpecificController)
				{
					platformSpecificController.AdditionalExitPossessShortcut = value.HotKey;
				}
			}
		}

		private void Init()
		{
			// Guarded so that Awake and every ResetBtnStatus can call Init, while the dictionary
			// and labels are built only once.
			if (m_bInit)
			{
				return;
			}
			foreach (InternalData item in ListData)
			{
				item.Btn = item.GO.GetComponentInChildren<Button>(includeInactive: true);
				m_dict[item.AbilityID] = item;
				Text componentInChildren = item.Btn.GetComponentInChildren<Text>(includeInactive: true);
				if (null != componentInChildren)
				{
					// The label shows the KeyCode name, such as "Q" or "Alpha1".
					componentInChildren.text = item.HotKey.ToString();
				}
			}
			m_bInit = true;
		}

		private void Update()
		{
			foreach (InternalData item in ListData)
			{
				// A hotkey fires only for an enabled entry, with no left Ctrl, Alt or Shift held
				// and no other modifier reported. It must be pressed this frame, and a troop must
				// be selected.
				if (item.Valid && !Input.GetKey(KeyCode.LeftControl) && !Input.GetKey(KeyCode.LeftAlt) && !Input.GetKey(KeyCode.LeftShift) && Input.GetKeyDown(item.HotKey) && null != Singleton<TroopMgr>.shared.TroopSelected && !GameUtility.AnyModifierKeyPressed())
				{
					item.Btn.onClick?.Invoke();
				}
			}
		}

		public void ResetBtnStatus(Troop t, bool show)
		{
			// Unity's bool conversion makes this return when the component has been destroyed.
			if (!this)
			{
				return;
			}
			base.gameObject.SetActive(show);
			if ((bool)ImgBackGroundBorder)
			{
				// The border shows only when a troop is given and it has operators or an escort
				// target.
				ImgBackGroundBorder.gameObject.SetActive((bool)t && (t.HasOperators || null != t.EscortTarget));
			}
			Init();
			foreach (InternalData item in ListData)
			{
				// Every button loses its listeners and is disabled here. UpdateAdvanced must run
				// afterwards for each available ability to enable it again.
				item.Btn.onClick.RemoveAllListeners();
				item.Btn.interactable = false;
				item.Valid = false;
				UI_BattleUI_TroopAbility_AdvancedCommand_BtnItem componentInChildren = item.Btn.GetComponentInChildren<UI_BattleUI_TroopAbility_AdvancedCommand_BtnItem>();
				if (null != componentInChildren)
				{
					componentInChildren.UpdateStatus(TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Disabled);
				}
			}
		}

		public bool Contains(string id)
		{
			return m_dict.ContainsKey(id);
		}

		public void UpdateAdvanced(Troop t, string id, ITroopAbility ability)
		{
			// Unknown IDs and entries whose button is missing are ignored. Contains lets callers
			// check first.
			if (!m_dict.TryGetValue(id, out var value) || !value.Btn)
			{
				return;
			}
			value.Btn.interactable = true;
			value.Btn.onClick.RemoveAllListeners();
			value.Ability = ability;
			value.Valid = true;
			value.t = t;
			UI_BattleUI_TroopAbility_AdvancedCommand_BtnItem componentInChildren = value.Btn.GetComponentInChildren<UI_BattleUI_TroopAbility_AdvancedCommand_BtnItem>();
			if (null != componentInChildren)
			{
				componentInChildren.TipsTitle = ability.Title;
				componentInChildren.TipsDescription = ability.Description;
				componentInChildren.Ability = ability;
				componentInChildren.UpdateStatus(TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Normal);
			}
			value.Btn.onClick.AddListener(delegate
			{
				if (value.t != null)
				{
					value.t.TriggerAbility(value.Ability);
				}
			});
		}

		private void OnDestroy()
		{
			UI_BattleUI_TroopAbility.AdvCommands.Remove(this);
			Share<MessageCenter>.shared.UnRegister("WM.GAME.END", OnMsgHideAdvCmd);
			Share<MessageCenter>.shared.UnRegister("WM.GAME.RESETSCENE", OnMsgHideAdvCmd);
			Share<MessageCenter>.shared.UnRegister("Troop.Remove.Operator", OnMsgHideAdvCmd);
			Share<MessageCenter>.shared.UnRegister("WM_Artillery_Command_Show", OnToggleArtilleryCommand);
		}

		/// <summary>
		/// A true payload saves the current active state and hides the strip. A false payload
		/// restores the last saved state, or does nothing if none is saved. Other payloads are
		/// ignored.
		/// </summary>
		private void OnToggleArtilleryCommand(object a, object l)
		{
			if (!(l is bool))
			{
				return;
			}
			if ((bool)l)
			{
				states.Push(base.gameObject.activeSelf);
				base.gameObject.SetActive(value: false);
			}
			else if (states.Count > 0)
			{
				base.gameObject.SetActive(states.Pop());
			}
		}

		private void OnMsgHideAdvCmd(object w, object a)
		{
			// The stack is cleared so that a later artillery "false" message cannot show the strip
			// again after a game end, scene reset or operator removal.
			states.Clear();
			base.gameObject.SetActive(value: false);
		}
	}
}
