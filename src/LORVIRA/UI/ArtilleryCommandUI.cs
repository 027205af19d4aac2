/*
 * Runs the artillery command panel. Show binds a troop and its artillery and switches the
 * artillery into CommandMode. It lays out one ArtilleryAmmoUI per ammo, reusing existing children
 * and instantiating the rest, and hooks the fire event to start that slot's cooldown. It also
 * broadcasts MsgShow and listens for troop removal and selection changes. LateUpdate turns Escape
 * or a right click without drag into Exit, refreshes the selected ammo's count and polls slot
 * shortcuts. Hide undoes what Show set up and returns the battle state machine to Select.
 */
using System.Collections.Generic;
using Mivador;
using Mivador.Core;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using MessageCenter = Mivador.MessageCenter;

namespace LORVIRA.UI
{
	public class ArtilleryCommandUI : MonoBehaviour
	{
		[SerializeField] private ArtilleryAmmoUI ammoPrefab;
		[SerializeField] private Transform insertBefore;
		
		/// <summary>
		/// Sent with true from Show and false from Hide.
		/// </summary>
		public const string MsgShow = "WM_Artillery_Command_Show";

		public UnityEvent OnExit;
		public UnityEvent OnFire;

		[SerializeField] private Image icon;

		/// <summary>
		/// LateUpdate ignores input until this time: 0.15 s after Show so the input that opened the
		/// panel does not act on it, and pushed 0.2 s ahead by Exit.
		/// </summary>
		private float exitTime;
		
		private Troop troop;
		private Troop troopOperator;
		private IArtillery artillery;
		private RectTransform rect;

		private readonly List<Ammo> ammoList = new();
		private readonly List<ArtilleryAmmoUI> artilleryAmmoUIs = new();
		
		public void Show(Troop t, IArtillery art)
		{
			troop = t;
			troopOperator = t.Operator;

			if (!rect)
			{
				rect = GetComponent<RectTransform>();
			}

			artillery = art;
			icon.sprite = art.Icon;

			ammoList.Clear();
			ammoList.AddRange(art.Ammos);

			artilleryAmmoUIs.Clear();

			art.CommandMode = true;
			if (art is BaseArtillery baseArtillery)
			{
				baseArtillery.OnFire += StartCooldown;
			}

			var ammoUIs = GetComponentsInChildren<ArtilleryAmmoUI>(true);

			// Runs over the larger of the ammo count and the existing slots, e.g. 3 ammos and 5
			// children set up 3 slots and hide 2, while 4 ammos and 2 children instantiate 2 more.
			for (int i = 0, c = Mathf.Max(ammoList.Count, ammoUIs.Length); i < c; i++)
			{
				var inPool = i < ammoUIs.Length;
				var ammoUI = inPool ? ammoUIs[i] : Instantiate(ammoPrefab, rect);
				if (i < ammoList.Count)
				{
					var ammo = ammoList[i];
					ammoUI.Index = i;
					ammoUI.ShortCut = ammoPrefab.ShortCut + i;
					ammoUI.gameObject.SetActive(true);
					ammoUI.SetAmmo(ammo, art.CoolDownTime);
					ammoUI.Selected += UpdateAmmoIndex;
				}
				else
				{
					ammoUI.gameObject.SetActive(false);
				}

				if (!inPool && insertBefore)
				{
					// New slots are moved to insertBefore's sibling index, so they sit ahead of
					// that element.
					ammoUI.transform.SetSiblingIndex(insertBefore.GetSiblingIndex());
				}
				artilleryAmmoUIs.Add(ammoUI);
			}

			rect.anchoredPosition = new Vector2(0f, -180f);
			
			gameObject.SetActive(true);
			
			// Sets ammoIndex before the next line uses it; turning that slot on may raise Selected
			// and call UpdateAmmoIndex again with the same index.
			UpdateAmmoIndex(art.AmmoIndex);
			
			exitTime = Time.time + .15f;
			
			artilleryAmmoUIs[ammoIndex].Select();
			
			Share<MessageCenter>.shared.SendMessage(MsgShow, this, true);
			Share<MessageCenter>.shared.Register("WM.TROOP.REMOVE", OnTroopRemoved);
			Share<MessageCenter>.shared.Register("WM.TROOP.SELECTCHANGED", OnTroopSelected);
		}

		public void Fire()
		{
			OnFire.Invoke();
		}

		public void Hide()
		{
			if (artillery is BaseArtillery baseArtillery)
			{
				baseArtillery.OnFire -= StartCooldown;
			}

			// Drops any pending right click so the next Show starts clean.
			lastMousePos = default;
			
			artillery.CommandMode = false;
			gameObject.SetActive(false);

			Share<MessageCenter>.shared.SendMessage(MsgShow, this, false);
			Share<MessageCenter>.shared.UnRegister("WM.TROOP.REMOVE", OnTroopRemoved);
			Share<MessageCenter>.shared.UnRegister("WM.TROOP.SELECTCHANGED", OnTroopSelected);

			if (CurrentBaseT<BattleFSMController>.current)
			{
				CurrentBaseT<BattleFSMController>.current.SwitchState(BattleFSMController.BattleStateType.Select);
			}
		}

		public void Exit()
		{
			exitTime = Time.time + .2f;
			OnExit.Invoke();

			CurrentBaseT<PlatformSpecificController>.current.ExitOpratorMode();
			Share<MessageCenter>.shared.SendMessage("WM.TROOP.TOGGLEPORTRAIT", true);
		}

		private void StartCooldown(Vector3 _)
		{
			// The cooldown runs on the slot of the artillery's current ammo, not on the panel's
			// own ammoIndex.
			var ammoUI = artilleryAmmoUIs[artillery.AmmoIndex];
			
			StartCoroutine(ammoUI.CoStartCD());
		}

		private void OnTroopSelected(object w, object a)
		{
			var t = w as Troop;
			// Selecting any other troop closes the panel; null or the same troop is ignored.
			if (t is not null && t != troop)
			{
				Exit();
			}
		}

		private void OnTroopRemoved(object w, object a)
		{
			var t = w as Troop;
			// Removing either the artillery's troop or its operator closes the panel.
			if (t is not null && (t == troop || t == troopOperator))
			{
				Exit();
			}
		}
		
		/// <summary>
		/// Holds the right-button press position; it is cleared if the mouse moves while held, so a
		/// right drag does not close the panel but a still right click does.
		/// </summary>
		private Vector3? lastMousePos;
		private int ammoIndex;
		
		private void LateUpdate()
		{
			if (artillery == null || Time.time < exitTime)
			{
				return;
			}

			if (Input.GetMouseButtonDown(1))
			{
				lastMousePos = Input.mousePosition;
			}
			else if (Input.GetMouseButton(1) && lastMousePos.HasValue && lastMousePos.Value != Input.mousePosition)
			{
				lastMousePos = default;
			}
			
			if (Input.GetKeyDown(KeyCode.Escape) || (Input.GetMouseButtonUp(1) && lastMousePos.HasValue))
			{
				Exit();
				// Clears input state so the closing key or click does not also act elsewhere this
				// frame.
				Input.ResetInputAxes();
				return;
			}
			
			// Update Ammo
			var ammo = ammoList[ammoIndex];
			artilleryAmmoUIs[ammoIndex].UpdateAmmo(ammo.Count);

			// Shortcuts are not polled in the Chat or Unknown camera states, so keys typed there
			// do not switch ammo.
			if (CurrentBaseT<PlatformSpecificController>.current && (CurrentBaseT<PlatformSpecificController>.current.CurrentCameraControllerState == PlatformSpecificController.CameraControllerState.Chat 
			                                                         || CurrentBaseT<PlatformSpecificController>.current.CurrentCameraControllerState == PlatformSpecificController.CameraControllerState.Unknown))
			{
				return;
			}
			
			foreach (var artilleryAmmoUI in artilleryAmmoUIs)
			{
				artilleryAmmoUI.CheckShortcut();
			}
		}
		
		private void OnDestroy()
		{
			OnExit.RemoveAllListeners();

			// Hiding on destroy while active undoes CommandMode, the fire subscription and the
			// message registrations.
			if (gameObject.activeSelf)
			{
				Hide();
			}
		}

		private void UpdateAmmoIndex(int index)
		{
			// Reports the ammo-select tutorial step only when the index actually changes while
			// tutorials are on and at or before that step.
			if (ammoIndex != index && TroopAbilityBase.TutorialEnabled && Mivador.UI.TutorialManager.CurrentTutorial <= Mivador.UI.TutorialManager.TutorialType.ICON_ARTILLERY_AMMO_SELECT)
			{
				Share<MessageCenter>.shared.SendMessage("WM_TUTORIAL_COMPLETE", Mivador.UI.TutorialManager.TutorialType.ICON_ARTILLERY_AMMO_SELECT);
			}
			ammoIndex = index;
			artillery.ChangeAmmo(index);
		}
	}
}
