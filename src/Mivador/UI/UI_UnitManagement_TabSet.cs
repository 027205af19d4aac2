using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Networking;

using UnityEngine.UI;
using UnityEngine.UI.Extensions;

namespace Mivador.UI
{
	/// <summary>
	/// Side panel of set items that mirrors the sets in BaseView.ListUnitSet and reports selections
	/// back to the shared focus.
	/// </summary>
	public class UI_UnitManagement_TabSet : UI_UnitManagement_FoldTab,IUnitManageScroll
	{
		public UI_UnitManagementBaseView BaseView;
		public GameObject PrefabSetItem;
		public GameObject GOSetContainer;

		public bool UpdateButtonSibling;
		public Button BtnNewSet;

		public Dictionary<string, UI_UnitManagementBaseView.UnitListSetItem> ListUnitSet => BaseView.ListUnitSet;
		public void Init()
        {
			foreach (var unitListSetItem in ListUnitSet.Values)
			{
				AddSet(unitListSetItem, false);
			}			
			// The new-set button is kept as the last child, after every set item, and stays hidden
			// until set edit mode is entered.
			BtnNewSet.transform.SetAsLastSibling();
			BtnNewSet.gameObject.SetActive(false);
		}



		private Stack<UI_UnitManagement_SetItem> empiedSetItem = new Stack<UI_UnitManagement_SetItem>();
		private bool _showSetAddButton;
		private bool _SetEdit;
		/// <summary>
		/// Reuses a pooled item when one is available. The reused item is moved to the end so it
		/// follows the existing items in order.
		/// </summary>
		private GameObject GetNewPrefabSet()
		{
			if (empiedSetItem.TryPop(out var result))
			{
				result.transform.SetAsLastSibling();
				return result.gameObject;
			}
			return GameObject.Instantiate(PrefabSetItem, GOSetContainer.transform);
		}
		private void RecollectSet(UI_UnitManagement_SetItem item)
		{
			if (item == null)
			{
				return;
			}
			item.gameObject.SetActive(false);
			empiedSetItem.Push(item);
		}
		public void AddSet(UI_UnitManagementBaseView.UnitListSetItem set, bool updateSibling = true)
		{
			var prefab = GetNewPrefabSet();
			var comp = prefab.GetComponent<UI_UnitManagement_SetItem>();
			comp.Preferences = BaseView.Preferences;
			comp.Init(set.SetData);
			set.TargetItem = comp;
			comp.ActionOnSetSelected = OnSetSelected;
			prefab.SetActive(true);
			if (UpdateButtonSibling && updateSibling)
			{
				BtnNewSet.transform.SetAsLastSibling();
			}
		}
		public void DeleteSet(UI_UnitManagementBaseView.UnitListSetItem item)
		{
			// The view is returned to the pool and unlinked from the set. The set entry itself
			// stays in the dictionary.
			RecollectSet(item.TargetItem);
			item.TargetItem = null;
		}
		public void ClearList()
		{
			foreach (var item in ListUnitSet.Values)
			{
				DeleteSet(item);
			}
		}

		public void SetFocus(IUnitManageScroll self, UI_UnitManagementBaseView.UnitListSetItem targetSet)
		{
			foreach (var item in ListUnitSet.Values)
			{
				if (item.TargetItem == null) { continue; }
				item.TargetItem.SetFocus(item == targetSet);
			}
		}
		public void OnSetSelected(CustomUnitSetData data)
		{
			// When a select mode callback is installed, it takes the selection in place of the
			// usual focus sync.
			if (ActionOnSetSelected != null)
			{
				ActionOnSetSelected(data);
				return;
			}
			BaseView.SetFocus(this, ListUnitSet[data.SetID]);
		}
		private Action<CustomUnitSetData> ActionOnSetSelected;

		public void SetSelectMode(Action<CustomUnitSetData> actionOnSetSelected, bool resetSelecton = true)
        {
			ActionOnSetSelected = actionOnSetSelected;
			// Clearing the callback, or passing resetSelecton as false, leaves the current
			// highlights as they are.
			if(actionOnSetSelected == null || !resetSelecton) { return; }
			foreach (var item in ListUnitSet.Values)
			{
				item.TargetItem.SetFocus(false);
			}
		}

		public void OnEnterSetEdit()
        {
			_SetEdit = true;
			BtnNewSet.gameObject.SetActive(_showSetAddButton);
		}
		public void OnExitSetEdit()
		{
			_SetEdit = false;
			BtnNewSet.gameObject.SetActive(false); 
		}

		public override void ToggleTabFold(bool fold)
		{
			base.ToggleTabFold(fold);
			foreach (var item in ListUnitSet.Values)
			{
				item.TargetItem.ToggleTabFold(fold);
			}
		}
		public List<CustomUnitSetData.EnumSetSource> SetSourceFilter;

		public void UpdateSetFilter()
		{
			// New sets can only be added while custom sources are in the filter. The button also
			// requires set edit mode.
			_showSetAddButton = SetSourceFilter.Contains(CustomUnitSetData.EnumSetSource.CUSTOM);
			BtnNewSet.gameObject.SetActive(_showSetAddButton && _SetEdit);

		}


	}
}
