/*
 * Shows a scrolling list of units grouped by set. Each set gets a pooled title, then its units,
 * then an empty tail object marking its end. CoUpdateMapping waits for layout, turns each visible
 * title's position into a normalized top (SetTop) and span (SetLength), and pads the list with a
 * placeholder so the last set can reach the top of the viewport. Those values drive two-way sync:
 * scrolling picks the current set for the title bar and BaseView focus, while SetFocus calls from
 * other views scroll this list to a set or a unit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
	public class UI_UnitManagement_TabUnit : UI_UnitManagement_FoldTab, IUnitManageScroll
	{
		public UI_UnitManagementBaseView BaseView;
		public ScrollRect ScrollUnitContainer;
		public GameObject PrefabUnit;
		public GameObject PrefabSetTitle;
		public RectTransform RTUnitEmptyPlaceholder;

		public Dictionary<string, UI_UnitManagementBaseView.UnitListSetItem> ListUnitSet => BaseView.ListUnitSet;
		private List<UI_UnitManagementBaseView.UnitListSetItem> SetMapping = new List<UI_UnitManagementBaseView.UnitListSetItem>();

		public UI_UnitManagement_SetTitleItem TitleCurrentSet;
		public Button BtnAddUnit;


		private Stack<UI_UnitManagement_UnitItem> emptiedUnitItem = new Stack<UI_UnitManagement_UnitItem>();
		private Stack<UI_UnitManagement_SetTitleItem> emptiedSetTitleItem = new Stack<UI_UnitManagement_SetTitleItem>();

		/// <summary>
		/// This guard lets OnAwake be called before Awake without registering the scroll listener
		/// twice.
		/// </summary>
		private bool _init = false;

		private void Awake()
        {
			OnAwake();
        }
        public void OnAwake()
        {
			if (_init) { return; }
			_init = true;
			if (ScrollUnitContainer != null)
			{
				// Every existing onValueChanged listener is removed, including any set in the
				// inspector, before OnUnitListScroll is added.
				ScrollUnitContainer.onValueChanged.RemoveAllListeners();
				ScrollUnitContainer.onValueChanged.AddListener(OnUnitListScroll);
			}
			if (TitleCurrentSet != null)
			{
				TitleCurrentSet.Preferences = BaseView.Preferences;
			}
		}

		private GameObject GetNewPrefabUnit()
		{
			if (emptiedUnitItem.TryPop(out var result))
			{
				result.transform.SetAsLastSibling();
				return result.gameObject;
			}
			return GameObject.Instantiate(PrefabUnit, ScrollUnitContainer.content.transform);


		}
		private GameObject GetNewPrefabSetTitle()
		{
			if (emptiedSetTitleItem.TryPop(out var result))
			{
				result.transform.SetAsLastSibling();
				return result.gameObject;
			}
			return GameObject.Instantiate(PrefabSetTitle, ScrollUnitContainer.content);
		}
		private void RecollectUnit(UI_UnitManagement_UnitItem item)
		{
			if (item == null)
			{
				return;
			}
			item.gameObject.SetActive(false);
			emptiedUnitItem.Push(item);
		}
		private void RecollectSetTitle(UI_UnitManagement_SetTitleItem item)
		{
			item.gameObject.SetActive(false);
			emptiedSetTitleItem.Push(item);
		}




		public UI_UnitManagementBaseView.UnitListSetItem CreateSet(CustomUnitSetData data)
		{
			//初始化
			if (SetMapping == null)
			{
				SetMapping = new List<UI_UnitManagementBaseView.UnitListSetItem>();
			}

			//确定当前队伍是否已存在
			if (ListUnitSet.TryGetValue(data.SetID, out var result))
			{
				return result;
			}

			//队伍创建		
			var definedUnitSet = new UI_UnitManagementBaseView.UnitListSetItem();
			definedUnitSet.SetData = data;
			definedUnitSet.SetTitle = GetNewPrefabSetTitle().GetComponent<UI_UnitManagement_SetTitleItem>();
			definedUnitSet.SetTitle.Preferences = BaseView.Preferences;
			definedUnitSet.SetTitle.Init(data);
			// The tail is an empty object under the content. AddUnitToSet inserts units at its
			// sibling index, which keeps each set's units between its title and its tail.
			definedUnitSet.SetTail = new GameObject("Tail-" + data.SetName);
			definedUnitSet.SetTail.transform.SetParent(ScrollUnitContainer.content);

			//创建完毕后，推入记录列表。然后在末尾添加一个空物体，作为该队伍的结尾
			ListUnitSet.Add(data.SetID, definedUnitSet);
			SetMapping.Add(definedUnitSet);
			definedUnitSet.SetTitle.gameObject.SetActive(true);
			if (RTUnitEmptyPlaceholder != null)
			{
				// The placeholder is kept last so the padding stays below every set.
				RTUnitEmptyPlaceholder.SetAsLastSibling();
			}

			return definedUnitSet;
		}
		public UI_UnitManagement_UnitItem AddUnitToSet(CustomUnitData unit, string setID)
		{
			{
				var newUnit = GetNewPrefabUnit();
				var itemComponent = newUnit.GetComponent<UI_UnitManagement_UnitItem>();
				itemComponent.BaseView = BaseView;

				itemComponent.ItemSet = ListUnitSet[setID];
				itemComponent.ActionOnChangeSet = (i) => { BaseView.OnChangeUnitSet(i); };
				itemComponent.Init(unit);

				newUnit.SetActive(true);

				// Inserting at the tail's index pushes the tail down by one. For example, with the
				// title at 3 and the tail at 4, the first unit goes to 4 and the tail moves to 5,
				// and the next unit goes to 5.
				itemComponent.transform.SetSiblingIndex(ListUnitSet[setID].SetTail.transform.GetSiblingIndex());

				ListUnitSet[setID].ListUnit.Add(itemComponent);
				return itemComponent;
			}
		}

		public void RemoveUnit(UI_UnitManagement_UnitItem item)
        {
			item.ItemSet.ListUnit.Remove(item);
			// Units removed here are destroyed, not returned to the pool.
			Destroy(item.gameObject);
		}
		public void OnUnitListScroll(Vector2 val)
		{
			if (SetMapping == null) { return; }
			if (SetMapping.Count == 0) { return; }
			// ScrollRect reports 1 at the top, so this flips it: scroll is 0 at the top and 1 at
			// the bottom, the same scale as SetTop.
			float scroll = 1f - val.y;

			UI_UnitManagementBaseView.UnitListSetItem currentSetItem = null;
			// Picks the last visible set whose top is at or approximately at scroll. The first
			// visible set is always taken, even above its top. With tops 0, 0.4 and 0.8 and a
			// scroll of 0.5, the second set is current.
			for (int i = 0; i < SetMapping.Count; i++)
			{
				if (SetMapping[i].SetHidden) { continue; }

				if (currentSetItem != null)
				{
					if (scroll <= SetMapping[i].SetTop && !Mathf.Approximately(scroll, SetMapping[i].SetTop))
					{
						break;
					}
				}
				currentSetItem = SetMapping[i];
			}
			if (TitleCurrentSet != null)
			{
				TitleCurrentSet.Init(currentSetItem == null ? null : currentSetItem.SetData);
			}
			// BaseView is passed this view as the source, so this view's own SetFocus returns
			// early and does not move the scroll again.
			BaseView.SetFocus(this, currentSetItem);
		}

		public List<CustomUnitSetData.EnumSetSource> SetSourceFilter;
		public void UpdateSetFilter(Action actionAfterMapping = null)
		{

			foreach (var unitListSetItem in ListUnitSet.Values)
			{

				var setVisible = SetSourceFilter.Contains(unitListSetItem.SetData.SetSource);
				unitListSetItem.SetTitle.gameObject.SetActive(setVisible);
				unitListSetItem.TargetItem.gameObject.SetActive(setVisible);
				unitListSetItem.SetHidden = !setVisible;
				foreach (var unit in unitListSetItem.ListUnit)
				{
					unit.gameObject.SetActive(setVisible);
				}
			}

			//按钮
			if (BtnAddUnit != null)
			{
				// The add-unit button is shown only when the DEFAULT source is in the filter.
				BtnAddUnit.gameObject.SetActive(SetSourceFilter.Contains(CustomUnitSetData.EnumSetSource.DEFAULT));
			}
			UpdateMapping(actionAfterMapping);
		}
		public void UpdateMapping(Action actionAfterMapping = null)
        {
			// The mapping runs as a scene-lifetime coroutine on the shared CoroutineUtil. Results
			// are ready only when actionAfterMapping is called, not when this returns.
			Singleton<CoroutineUtil>.shared.StartCoroutine(CoUpdateMapping(actionAfterMapping), EnumLifeTime.LIFETIME_SCENE);
		}
		public void DeleteSet(UI_UnitManagementBaseView.UnitListSetItem item)
		{
			foreach (var unit in item.ListUnit)
			{
				RecollectUnit(unit);
			}
			RecollectSetTitle(item.SetTitle);
			// The tail is destroyed rather than pooled, because CreateSet always makes a new one.
			Destroy(item.SetTail);
			if (SetMapping != null)
			{
				SetMapping.Remove(item);
			}
		}
		public void ClearList()
		{
			foreach (var item in ListUnitSet.Values)
			{
				DeleteSet(item);
			}
			// Views and the mapping are cleared, but the shared dictionary keeps its entries.
			SetMapping = new List<UI_UnitManagementBaseView.UnitListSetItem>();
		}

		//UI更新
		private IEnumerator CoUpdateMapping(Action actionAfterMapping = null)
		{
			if (RTUnitEmptyPlaceholder != null&& RTUnitEmptyPlaceholder!=null) {
                //将占位符高度复原，避免布局计算受占位符影响
                var desiredHeight = RTUnitEmptyPlaceholder.sizeDelta;
				desiredHeight.y = 0;
				RTUnitEmptyPlaceholder.sizeDelta = desiredHeight;
			}
			// Two frames pass so the layout can rebuild with the zero-height placeholder before
			// positions are read.
			yield return null;
			yield return null;


			if (SetMapping == null) { yield break; }
			var rtContainer = ScrollUnitContainer.content;
			var rtViewport = ScrollUnitContainer.viewport;
			bool fillScrollSpace = false;
			// Scrollable distance is content height minus viewport height. If the content fits,
			// the full content height is used instead and padding must fill the viewport.
			var scrollFullLength = rtContainer.rect.height - rtViewport.rect.height;
			if (scrollFullLength <= 0)
			{
				scrollFullLength = rtContainer.rect.height;
				fillScrollSpace = true;
			}
			float maxValue = 0;
			foreach (var unitListSetItem in ListUnitSet.Values)
			{
				if (unitListSetItem.SetHidden)
				{
					continue;
				}
				if (scrollFullLength != 0)
				{
					// Titles sit below the content top, so their y is negative. For example, a
					// title at y = -300 with content 1000 and viewport 600 gives 300 / 400 = 0.75.
					var anchoredPosY = unitListSetItem.SetTitle.GetComponent<RectTransform>().anchoredPosition.y * -1;
					unitListSetItem.SetTop = anchoredPosY / scrollFullLength;
				}
				else
				{
					unitListSetItem.SetTop = 0;
				}
				if (unitListSetItem.SetTop > maxValue)
				{
					maxValue = unitListSetItem.SetTop;
				}
			}
			float desiredEmptyTailLength = 0;

			//策划需要排序从上至下生效，在这种情况下SetHeight统一添加一个空白
			if (fillScrollSpace)
			{

				// For example, with content 400, viewport 600 and the last title at y = -200,
				// maxValue is 0.5 and the padding is 600 - 200 = 400. The last title then sits
				// exactly at the end of the new 200 scroll range.
				desiredEmptyTailLength = rtViewport.rect.height - rtContainer.rect.height * (1 - maxValue);
			}
			else
			{
				// Padding is added only when the last title lies past the scroll range. With
				// content 1000, viewport 600 and the last title at -500, maxValue is 1.25 and the
				// padding is 100.
				desiredEmptyTailLength = Mathf.Max(0, (maxValue - 1) * scrollFullLength);
			}

			//优先将占位符高度设置好，这样可以节约一次布局计算
			if (RTUnitEmptyPlaceholder != null)
			{
				var desiredHeight = RTUnitEmptyPlaceholder.sizeDelta;
				desiredHeight.y = desiredEmptyTailLength;
				RTUnitEmptyPlaceholder.sizeDelta = desiredHeight;
			}

			// Rescaled to the final scroll range. When padding fills a short list that range is
			// maxValue of the measured height; otherwise it is clamped to at least 1.
			if (!fillScrollSpace || maxValue <= 0)
			{
				maxValue = Mathf.Max(1, maxValue);
			}
			foreach (var unitListSetItem in ListUnitSet.Values)
			{
				// Continuing the examples above, a top of 0.5 divided by 0.5, or 1.25 divided by
				// 1.25, gives 1, so the last visible set ends exactly at the bottom of the scroll
				// range.
				unitListSetItem.SetTop /= maxValue;
			}

			//Top排序
			SetMapping.Sort((i, j) => { return i.SetTop.CompareTo(j.SetTop); });

			UI_UnitManagementBaseView.UnitListSetItem prev = null;
			foreach (var item in SetMapping)
			{
				if (item.SetHidden) { continue; }
				if (prev != null)
				{
					// Each visible set spans up to the next visible set. The last visible set
					// spans to 1.
					prev.SetLength = item.SetTop - prev.SetTop;
				}
				prev = item;
			}
			if (prev != null)
			{
				prev.SetLength = 1.0f - prev.SetTop;
			}

			//强制刷新布局
			var contentSizeFilter = ScrollUnitContainer.content.GetComponent<ContentSizeFitter>();
			// Toggling the fitter forces it to refit the content to the new placeholder height.
			// One more frame passes before the callback runs.
			contentSizeFilter.enabled = false;
			contentSizeFilter.enabled = true;
			yield return null;
			actionAfterMapping?.Invoke();
		}

        #region 映射


        public void SetFocus(IUnitManageScroll self, UI_UnitManagementBaseView.UnitListSetItem targetSet)
		{
			// Requests that come from this view itself are ignored.
			if (self == this) { return; }
			if (targetSet == null) { return; }
			if (TitleCurrentSet != null)
			{
				TitleCurrentSet.Init(targetSet.SetData);
			}
			// SetTop is flipped back into ScrollRect's scale, where 1 is the top.
			ScrollUnitContainer.verticalNormalizedPosition = (1 - targetSet.SetTop);
		}
		public void SetFocus(IUnitManageScroll self, UI_UnitManagement_UnitItem targetUnit)
		{
			if (self == this) { return; }
			if (targetUnit == null) { return; }
			if (TitleCurrentSet != null)
			{
				TitleCurrentSet.Init(targetUnit.ItemSet.SetData);
			}
			//偏移纬度
			float unitXDimensional = targetUnit.ItemSet.ListUnit.IndexOf(targetUnit);
			// Units are treated as evenly spread across the set's span. For example, the third of
			// four units (index 2) with SetTop 0.2 and SetLength 0.4 is offset by 0.2, giving a
			// scroll position of 1 - 0.4 = 0.6.
			float unitOffsetY = Mathf.Lerp(0, targetUnit.ItemSet.SetLength, unitXDimensional / targetUnit.ItemSet.ListUnit.Count);
			ScrollUnitContainer.verticalNormalizedPosition = (1 - (targetUnit.ItemSet.SetTop + unitOffsetY));
		}
        #endregion
    }
}
