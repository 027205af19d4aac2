using I2.Loc;
using Mivador.Unit;
using LORVIRA;
using System;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace Mivador.UI {
	/// <summary>
	/// One ability button, used both in the ability pool and in the limited slots. It shows the
	/// ability icon, a "current/max" count, and button states driven through an Animator integer.
	/// </summary>
	public class UI_UnitManagement_AbilityItem : MonoBehaviour
		, IPointerEnterHandler
		, IPointerExitHandler
		, IPointerDownHandler
		, IPointerUpHandler
	{
		bool _interactable = true;
		public bool Interactable
		{
			set
			{
				_interactable = value;
				// Setting this reapplies the status, and the status turns into Disabled whenever
				// the button is not interactable.
				Internal_UpdateStatus(TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Normal);
			}
			get
			{
				return _interactable;
			}
		}

		public bool AlwaysShowCount;

		public GameObject GORoot;
		public GameObject GOAbility;
		public GameObject GOAbilityAdditional;
		public GameObject GoEmpty;
		public TroopAbilityTipsInstance TipsInstance;

		public Text AbilityName;
		public Text AbilityCount;
		public Image AbilityIcon;

		public GameObject GOSelected;

		float ToleranceDistance = 10.0f;
		Vector2 PosOnClick;

		bool _emptyAbility = true;

		int _currentCount = 0;
		int _maxCount = 0;
		bool _discardCount = false;

		public string Ability
		{
			set
			{
				if (m_AbilityName == value)
					return;
				// If the ability changes while FuncOnSelect is running, this flag stops OnBtnClick
				// from writing the old ability's count into the new ability.
				_discardCount = true;

				m_AbilityName = value;
				m_ability = CurrentBaseT<AbilityMgr>.current.AbilityByName(m_AbilityName);
				if(m_ability!=null)
					m_ability.Init();

				UpdateBtnAppearance(m_ability);
			}
			get
			{
				return m_AbilityName;
			}
		}

		bool _selected = false;
		public bool Selected
		{
			get
			{
				return _selected;
			}
			set
			{
				_selected = value;
				if (null != GOSelected)
					GOSelected.SetActive(_selected);
			}
		}

		string m_AbilityName;
		ITroopAbility m_ability;
		Animator m_animator;
		Button m_btn;
		TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum m_lastStatus = TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.None;
		bool m_hover = false;
		bool m_clicked = false;
		bool m_init = false;

		void Init()
		{
			if (m_init)
				return;
			m_init = true;

			m_animator = GetComponentInChildren<Animator>(true);
			m_btn = GetComponentInChildren<Button>(true);

			UpdateBtnAppearance(null);
		}


		void Awake()
		{
			Init();
		}

		void UpdateBtnAppearance(ITroopAbility a) {
			Init();
			_emptyAbility = (a == null);
			_maxCount = (a != null) ? a.MaxCount : 0;
			// The count goes back to zero on every ability change. Callers that show a saved count
			// must call UpdateCount after setting Ability.
			_currentCount = 0;

			GoEmpty.SetActive(_emptyAbility);
			GOAbility.SetActive(!_emptyAbility);
			if (GOAbilityAdditional != null)
				GOAbilityAdditional.SetActive(!_emptyAbility && (m_lastStatus != TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Disabled) && (_maxCount > 0));

			if (!_emptyAbility && AbilityIcon != null)
			{
				AbilityIcon.sprite = a.UIIcon;
			}

			UpdateCount();
		}

		public void OnBtnClick(int btn)
		{
			_discardCount = false;
			// btn is the pointer button index: 0 adds one and 1 removes one in TryAddAbility. If
			// no callback is set, the count becomes 0 and the item is deselected.
			int count = FuncOnSelect?.Invoke(Ability, btn) ?? 0;
			if (!_discardCount)
				_currentCount = count;

			Selected = _currentCount > 0;

			UpdateCount();
		}

		public Func<string, int, int> FuncOnSelect;

		public void ToggleButton(bool active) {
			if (m_btn != null)
				m_btn.SetEnabled(active);
		}

		void OnDisable() {
			if (TipsInstance != null) TipsInstance.HideTip();
		}

		public void UpdateCount() {
			UpdateCount(_currentCount);
		}

		public void UpdateCount(int count) {
			_currentCount = count;
			if (AbilityCount != null)
			{
				// The count shows only when the item is selected or AlwaysShowCount is set, and
				// only when the ability has a max. For example, count 2 with max 3 shows "2/3".
				// Otherwise the text is cleared.
				if (Selected || AlwaysShowCount)
				{
					if (_maxCount > 0)
					{
						AbilityCount.text = _currentCount.ToString() + "/" + _maxCount.ToString();
						return;
					}
				}

				AbilityCount.text = "";
			}
		}

		//Pointer Event Interface实作
		#region Pointer Event Interface实作
		public void OnPointerEnter(PointerEventData eventData)
		{
			Init();
			m_hover = true;

			if (m_clicked)
				Internal_UpdateStatus(TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Pressed);
			else
				Internal_UpdateStatus(TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Highlighted);

			// With no ability set, m_ability would be null, so the tooltip is skipped.
			if (Ability == null)
				return;

			string desc = m_ability.Description;
			if (TipsInstance != null)
			{
				TipsInstance.ShowTip(m_ability.Title, desc, GetComponent<RectTransform>().position);
			}
		}

		public void OnPointerExit(PointerEventData eventData)
		{
			Init();
			m_hover = false;

			if (!m_clicked)
				Internal_UpdateStatus(TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Normal);

			if (Ability == null)
				return;

			if (TipsInstance != null)
			{
				TipsInstance.HideTip();
			}
		}

		public void OnPointerDown(PointerEventData eventData)
		{
			Init();
			m_clicked = true;
			PosOnClick = eventData.position;
			Internal_UpdateStatus(TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Pressed);
		}

		//release 
		public void OnPointerUp(PointerEventData eventData)
		{
			Init();
			// A click counts only when the press began on this item (m_clicked) and Input reports
			// the release in this frame. The touch check covers a single finger lifting.
			bool mouseClick = UnityEngine.Input.GetMouseButtonUp((int)eventData.button);
			if (UnityEngine.Input.touchCount == 1)
			{
				mouseClick |= UnityEngine.Input.GetTouch(0).phase == TouchPhase.Ended;
			}
			// 发现使用eventData上的pointerId设置mouse button不太靠谱,因此改成直接检查Input

			if (m_clicked && Interactable && mouseClick)
			{
				OnBtnClick((int)eventData.button);
			}

			m_clicked = false;
			Internal_UpdateStatus(m_hover ? TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Highlighted : TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Normal);
		}
		#endregion

		void Internal_UpdateStatus(TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum status)
		{
			Init();

			if (!this.Interactable)
			{
				status = TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Disabled;
			}

			if (null != m_animator)
			{
				// The Animator is written only when the status changes, so its transitions are not
				// retriggered on every call.
				if (m_lastStatus != status)
					m_animator.SetInteger("Index", (int)status);

				m_lastStatus = status;
			}

			if (null != m_btn)
				m_btn.interactable = !(status == TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Disabled);

			if (GOAbilityAdditional != null)
				GOAbilityAdditional.SetActive(!_emptyAbility && (status != TroopAbilityUIBtn.TroopAbilityUIBtnStatusEnum.Disabled) && (_maxCount > 0));
		}
	}

}
