/*
 * Builds a paged, scrollable list of campaign buttons from the campaign profiles and keeps one
 * selected through the inherited selection group. It shows the description of the selected or
 * hovered campaign. Selecting an item scrolls it into view, and a double-click or
 * ShowCurCampaignDetails passes the chosen profile to the level select controller. Static lists
 * keep each campaign's unlocked flag between instances, so campaigns whose state changed can be
 * found.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Linq;

namespace Mivador.UI {

	[DisallowMultipleComponent]
	public class UI_MenuCampaignSelectController : UI_PageScroll {

		/// <summary>
		/// Both lists are static, so they outlive this component: one holds the last recorded
		/// unlocked flags, the other the indices found changed at the last check.
		/// </summary>
		static readonly List<bool> status = new List<bool>();
		static readonly List<int> pendingUnlocked = new List<int>();

		public List<MenuLevelSelect_CampaignProfile> ListCampaign;
		public List<UI_MenuCampaignItem> ListUICampaignItem;
		UI_MenuCampaignItem _CurrentSelect;

		[SerializeField] Text descLabel;

		IEnumerable<bool> CurrentStatus => ListCampaign.Select(m => m.Unlocked);

		public static bool NewCampaignUnlocked => pendingUnlocked.Count > 0;

		/// <summary>
		/// Compares the flags by index and rebuilds pendingUnlocked; the first check has no stored
		/// flags and reports nothing. For example, stored [true,false] with new [true,true] gives
		/// [1].
		/// </summary>
		void CheckUnlockStatus(IEnumerable<bool> newStatus) {
			pendingUnlocked.Clear();
			if (status.Count > 0) {
				for (int i = 0; i < status.Count; i++) {
					if (status[i] != newStatus.ElementAt(i)) {
						pendingUnlocked.Add(i);
					}
				}
			}
			status.Clear();
			status.AddRange(newStatus);
		}

		void Awake() {
			container.GetComponentInParent<CanvasGroup>().alpha = 0f;
			base.Awake();
			Init();
			CheckUnlockStatus(CurrentStatus);
		}

		void OnEnable() {
			/// input mouse devices clean the target anyway after enabled
			if (Input.mousePresent) {
				var list = ListUICampaignItem;
				foreach (var item in list) {
					if (item.BtnSelectItem) {
						item.BtnSelectItem.isOn = false;
					}
				}
				// this should ensure next update cycle everything is clear.
				EventSystem.current.SetSelectedGameObject(null);
			}
		}

		[SerializeField] UnityEvent OnShowCampaignDetail;

		IEnumerator Start() {
			var scrollRect = container.GetComponentInParent<ScrollRect>();
			var group = container.GetComponentInParent<CanvasGroup>();
			yield return null;
			// Awake set alpha to zero; it rises by twice the frame time, so the fade takes about
			// half a second, and the scroll is held at the top meanwhile.
			while (group.alpha < 0.95f) {
				scrollRect.StopMovement();
				container.anchoredPosition = Vector2.zero;
				group.alpha += Time.deltaTime * 2;
				yield return null;
			}
			group.alpha = 1f;
		}

		void LateUpdate() {
			// While an item is selected, a left click clears the selection; while none is, a
			// strong horizontal axis input selects the first campaign.
			if (ListUICampaignItem.Any(m => m.BtnSelectItem && m.BtnSelectItem.isOn)) {
				if (Input.GetMouseButtonDown(0)) {
					var item = ListUICampaignItem.First(m => m.BtnSelectItem.isOn);
					item.BtnSelectItem.isOn = false;
					EventSystem.current.SetSelectedGameObject(null);
				}
			}
			else if (Mathf.Abs(Input.GetAxis("Horizontal")) > 0.5f) {
				selGroup.Select(0);
			}
			if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.A)) {
				UnlockAll();
			}
		}

		void UnlockAll() {
			foreach (var item in ListUICampaignItem) {
				item.Unlock();
			}
		}

		public override void Init() {
			base.Init();
			selGroup.Reset(ListCampaign.Count);
			selGroup.OnChanged += ToggleItem;
			if (selGroup.Cur >= 0) {
				UI_MenuLevelSelectController.InitLevels(ListCampaign[selGroup.Cur]);
			}
			ToggleGroup toggleGroup = container.GetComponent<ToggleGroup>();
			int pageIdx = 1;
			// Items go into the container's last child, which is the newest page. With
			// countPerPage 4, items 0-3 fill page 1 and item 4 creates page 2.
			for (int i = 0, pageCount = 0; i < ListCampaign.Count; i++) {
				if (pageCount == 0) {
					CreatePage(pageIdx);
				}
				if (++pageCount == countPerPage) {
					pageCount = 0;
					pageIdx++;
				}
				// Copied so that each listener captures its own index rather than the shared loop
				// variable.
				var idx = i;
				var item_obj = GameObject.Instantiate(PrefabBtn, container.GetChild(container.childCount - 1));
				UI_MenuCampaignItem item = item_obj.GetComponent<UI_MenuCampaignItem>();
				ListUICampaignItem.Add(item);
				bool hasLevel = i < ListCampaign.Count;
				item.gameObject.SetActive(hasLevel);
				if (hasLevel) {
					var profile = ListCampaign[i];
					item.Init(profile);
					item.BtnSelectItem.onValueChanged.AddListener(delegate (bool isOn) { if (isOn) selGroup.Select(idx); });
					item.OnMouseEnter += delegate (bool enter) { if (enter) { UpdateCampaignDesc(item, null); } else if (selGroup.Cur >= 0) { UpdateCampaignDesc(ListUICampaignItem[selGroup.Cur], null); } };
					item.OnDoubleClick += ShowCurCampaignDetails;
				}
				item.BtnSelectItem.group = toggleGroup;
			}
			// When the last page is exactly full, pageIdx already points past it. For example, 8
			// campaigns at 4 per page end with pageIdx 3, so 2 pages are indicated.
			InitPageIndicator(ListCampaign.Count > 0 && ListCampaign.Count % countPerPage == 0 ? pageIdx - 1 : pageIdx);
		}

		protected override void ToggleItem(int index) {
			if (index < 0 || index >= ListUICampaignItem.Count) {
				return;
			}
			for (int i = 0; i < ListUICampaignItem.Count; i++) {
				var item = ListUICampaignItem[i];
				if (!item || !item.BtnSelectItem) {
					continue;
				}
				if (i == index) {
					OnSelectItem(item);
					if (!item.BtnSelectItem.isOn) {
						item.BtnSelectItem.isOn = true;
						EventSystem.current.SetSelectedGameObject(item.gameObject);
					}
				}
				else {
					item.BtnSelectItem.isOn = false;
				}
			}
		}

		public void OnSelectItem(UI_MenuCampaignItem item) {
			_CurrentSelect = item;
			UpdateCampaignDesc(item, null);
			// Cancels any running scroll before starting a 0.1 second scroll that brings the
			// item's rect into view.
			var anchoredMoveOffset = AutoScrollFocus.Calculate(item.Rect, false);
			var targetLocalPos = container.anchoredPosition + anchoredMoveOffset;
			if (scrollRoutine != null) {
				StopCoroutine(scrollRoutine);
				scrollRoutine = null;
			}
			scrollRoutine = StartCoroutine(AutoScrollFocus.CoScrollTo(container, targetLocalPos, 0.1f));
		}

		/// <summary>
		/// Also runs on the language change message, where item is not a campaign item, so the
		/// current selection's description is refreshed; locked campaigns get an empty description.
		/// </summary>
		[OnMessage("WM_GAMESETTING_CHANGE_LANGUAGE_SETTINGS")]
		void UpdateCampaignDesc(object item, object a) {
			UI_MenuCampaignItem obj = item as UI_MenuCampaignItem;
			if (obj == null) {
				obj = _CurrentSelect;
			}
			if (obj) {
				descLabel.text = (obj.Profile.Unlocked) ? obj.Profile.MenuCampaignDescription : string.Empty;
			}
		}

		public void ShowCurCampaignDetails() {
			// Falls back to whichever toggle is on when nothing was recorded as selected; the
			// detail event fires even if no campaign is found.
			if (_CurrentSelect == null) {
				_CurrentSelect = ListUICampaignItem.FirstOrDefault(m => m.BtnSelectItem.isOn);
			}
			if (_CurrentSelect) {
				UI_MenuLevelSelectController.InitLevels(_CurrentSelect.Profile);
			}
			OnShowCampaignDetail?.Invoke();
		}

	}
}
