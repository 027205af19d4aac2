/*
 * Turns the number keys into troop shortcuts. Shift plus a key binds that key to the selected
 * troop, and a plain key selects the troop bound to it. A second press on the selected troop
 * within DoubleTapInterval sends a focus message. UserHotkeyInput drives this and reports what
 * happened, and AssignHotKey gives local troops a default key. The component registers with
 * MessageCenter in Awake and unregisters in OnDestroy.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using Mivador;

namespace Mivador.Unit
{
	public class TroopHotKeyMgr : CurrentBaseT<TroopHotKeyMgr>
	{
		// 快捷方式键盘
		private static KeyCode[] _hotkeys = new KeyCode[] {
			KeyCode.Alpha1, KeyCode.Alpha2, KeyCode.Alpha3, KeyCode.Alpha4, KeyCode.Alpha5,
			KeyCode.Alpha6, KeyCode.Alpha7, KeyCode.Alpha8, KeyCode.Alpha9, KeyCode.Alpha0
		};

		// 双击聚焦时间窗（秒）
		[Header("双击聚焦时间窗 单位:秒")]
		[SerializeField]
		private float DoubleTapInterval = 0.5f;
		// 上次按下的时间
		private float last_tap_time = 0;

		// 忽略热键的操作
		public bool IgnoreHotkey = false;

		protected void Awake()
		{
			base.Awake();
			Share<MessageCenter>.shared.Register(this, true);
		}

		protected void OnDestroy()
		{
			Share<MessageCenter>.shared.UnRegister(this, false);
			base.OnDestroy();
		}

		// 更新热键
		public bool CheckHotKeyUpdate(Troop troop_selected, KeyCode key)
		{
			// With Shift held, the key is cleared from every player troop's Hotkey before it goes
			// to the selected troop, so no other troop's Hotkey keeps it. Without Shift or a
			// selection, returns false.
			if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
			{
				if (null != troop_selected)
				{
					RemoveHotKey(key);
					Share<MessageCenter>.shared.SendMessage("WM_SYS_REMOVE_TROOP_HOTKEY", key, null);
					Share<MessageCenter>.shared.SendMessage("WM_SYS_UPDATE_TROOP_HOTKEY", null, null);
					troop_selected.Hotkey = key;
					Share<MessageCenter>.shared.SendMessage("WM_SYS_UPDATE_TROOP_HOTKEY", null, null);
					return true;
				}
				return false;
			}
			return false;
		}

		// return value 0. focus troop 1. switch hotkey  2. assign hotkey
		public int UserHotkeyInput()
		{
			// Returns -1, doing nothing, when hotkeys are ignored, the game is paused or the
			// camera is in chat state.
			if (IgnoreHotkey)
			{
				return -1;
			}

			if (GamePauseMgr.GamePaused)
			{
				return -1;
			}

			if (CurrentBaseT<PlatformSpecificController>.current && CurrentBaseT<PlatformSpecificController>.current.CurrentCameraControllerState == PlatformSpecificController.CameraControllerState.Chat)
				return -1;

			var troop_selected = Singleton<TroopMgr>.shared.TroopSelected;
			// 0. nothing
			int ret = -1;
			// Alpha0 to Alpha9 are consecutive KeyCode values; only the first pressed key is
			// handled in each call.
			for (KeyCode key = KeyCode.Alpha0; key <= KeyCode.Alpha9; key++)
			{
				if (Input.GetKeyDown(key))
				{
					// 1. 是否可以分配热键
					if (CheckHotKeyUpdate(troop_selected, key))
					{
						ret = 2;
						break;
					}
					// 2. 切换对应的队
					foreach (var it in Singleton<TroopMgr>.shared.AllPlayerTroops)
					{
						Troop tro = it;
						var hotkey = it.Hotkey;
						// A troop under an Operator answers to the operator's key, and escorting
						// troops are skipped.
						if (null != it.Operator)
						{
							hotkey = it.Operator.Hotkey;
						}
						if (null != it.EscortTarget)
							continue;
						if (key == hotkey)
						{
							// fly car, need switch onto fly car
							if (null != it.CarrierPlatform)
							{
								// Selection goes to the carrier's troop, and an evacuating troop
								// selects null.
								tro = it.CarrierPlatform.ParentTroop;
							}
							if (null != it._evacuatingRoutine)
							{
								tro = null;
							}
							if (tro == troop_selected)
							{
								// Pressing the key of the already selected troop twice within
								// DoubleTapInterval real-time seconds focuses it. last_tap_time is
								// updated on every matched press.
								if (Time.realtimeSinceStartup - last_tap_time < DoubleTapInterval)  // 双击
								{
									Share<MessageCenter>.shared.SendMessage("WM_SYS_FOCUS_TROOP", tro, null);
									ret = 0;
								}
								else // 单击
								{
									ret = -1;
								}
							}
							else
							{
								Singleton<TroopMgr>.shared.TroopSelected = tro;
								Share<MessageCenter>.shared.SendMessage("WM.TROOP.SELECTCHANGED", tro, null);
								ret = 1;
							}
							last_tap_time = Time.realtimeSinceStartup;
							break;
						}
					}
					break;
				}
			}
			return ret;
		}

		public void RemoveHotKey(KeyCode hotkey)
		{
			List<Troop> troops = Singleton<TroopMgr>.shared.AllPlayerTroops;
			if (troops == null)
				return;
			foreach (var it in troops)
			{
				if (hotkey == it.Hotkey)
				{
					it.Hotkey = KeyCode.None;
				}
			}
		}

		// 添加hotket
		public void AssignHotKey(Troop t)
		{
			// A troop whose Data is in GameData.ListTroopData takes the key at the same index. Any
			// other troop takes the first key that is neither among the first N keys (N being the
			// list's length) nor held by a player troop. E.g. with 3 listed troops and Alpha4 in
			// use, it gets Alpha5.
			if (null == t || null == t.Data || !Singleton<TroopMgr>.shared.IsLocalTroop(t))
			{
				return;
			}
			try
			{
				if (null == t.Data || !Singleton<GameData>.shared.ListTroopData.Any((e) => e == t.Data))
				{
					List<KeyCode> listAll = _hotkeys.ToList();
					List<KeyCode> listUsed = new List<KeyCode>(listAll.GetRange(0, Singleton<GameData>.shared.ListTroopData.Count));
					listUsed = listUsed.Union(Singleton<TroopMgr>.shared.AllPlayerTroops.Select((e) => e.Hotkey)).ToList();
					listAll = listAll.Except(listUsed).ToList();
					if (null != listAll && listAll.Count > 0)
					{
						t.Hotkey = listAll[0];
					}
				}
				else
				{
					int find = Singleton<GameData>.shared.ListTroopData.FindIndex((e) => e ==t.Data);
					if (find >= 0 && find < _hotkeys.Length)
					{
						t.Hotkey = _hotkeys[find];
					}
				}
			}
			catch { }
		}
	}
}
