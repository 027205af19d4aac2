/*
 * Drives troop commands while a unit is possessed. PossessCommandInitiate starts a coroutine that
 * makes the possessed unit's own troop trail that unit, and it collects every other player troop
 * as the command target. When its input fires, CheckCommandInput stops those troops' follow
 * coroutines, moves them to the possessed unit's position and shows the order text. following_dict
 * maps each troop to its running follow coroutine so the Stop methods can cancel it. The component
 * is registered with MessageCenter only while enabled, so it receives the tutorial start message.
 */
using System.Collections;
using System.Collections.Generic;
using Mivador;
using Mivador.Core;
using Mivador.Unit;
using Mivador.UI;
using Mivador.UtilityEx;
using Rewired;
using LORVIRA;
using UnityEngine;

public class TroopCommandHotKeyMgr : CurrentBaseT<TroopCommandHotKeyMgr>
{
	[Header("指挥菜单组件")]
	[SerializeField]
	private UI_BattleUI_PossessCommand possess_command;

	[Header("指挥喊话文字显示组件")]
	[SerializeField]
	private UI_BattleUI_PossessDialog possess_dialog;

	private UI_BattleUI_PossessCommand.PossessCommandMenuType current_command_menu;

	private bool enable_tutorial_message;

	private List<Troop> select_troops = new List<Troop>();

	private string troop_name = string.Empty;

	private Dictionary<Troop, IEnumerator> following_dict = new Dictionary<Troop, IEnumerator>();

	public string PossessCommandLocalizeTable => "UI_Element";

	public void PossessCommandInitiate()
	{
		// Stopping and clearing first keeps the Add below from throwing on a troop that is already
		// in the dictionary.
		StopAllMovingCoroutine();
		Troop parentTroop = PossessController.current.PossessUnit.ParentTroop;
		IEnumerator enumerator = FollowTroopUnit(parentTroop, PossessController.current.PossessUnit);
		following_dict.Add(PossessController.current.PossessUnit.ParentTroop, enumerator);
		StartCoroutine(enumerator);
		select_troops.Clear();
		List<Troop> allPlayerTroops = TroopMgr.shared.AllPlayerTroops;
		for (int i = 0; i < allPlayerTroops.Count; i++)
		{
			if (allPlayerTroops[i] != parentTroop)
			{
				select_troops.Add(allPlayerTroops[i]);
			}
		}
		if (select_troops != null && select_troops.Count > 0)
		{
			// A single target troop is named by its character name; no targets or several use the
			// localized text for others.
			troop_name = ((select_troops.Count != 1) ? LocalizeUtil.GetLocalized(PossessCommandLocalizeTable, LocalizeUtil.Suffix, "KeyText", "PossessCommand_Name_Others") : select_troops[0].Data.CustomizedPortrait.CharacterName);
		}
		else
		{
			troop_name = LocalizeUtil.GetLocalized(PossessCommandLocalizeTable, LocalizeUtil.Suffix, "KeyText", "PossessCommand_Name_Others");
		}
	}

	public void CheckCommandInput()
	{
		if (((object)null != null) ? ((Player)null).GetButtonDown("Call") : Input.GetKeyDown(KeyCode.R))
		{
			StopTargetTroopMovingCoroutine(select_troops);
			Vector3 pos = GameUtility.NormalizePositionV3(PossessController.current.PossessUnit.transform.position);
			BattleUserMove.Move(select_troops, pos);
			string msg = troop_name + LocalizeUtil.GetLocalized(PossessCommandLocalizeTable, LocalizeUtil.Suffix, "KeyText", "PossessCommand_Order_MoveHere");
			possess_dialog.ShowDialog(msg);
			possess_command.ToggleMenu(UI_BattleUI_PossessCommand.PossessCommandMenuType.NONE);
			current_command_menu = UI_BattleUI_PossessCommand.PossessCommandMenuType.NONE;
			// Tutorial completion is sent only after the tutorial start message was received and
			// while the current tutorial step is at or before this one.
			if (enable_tutorial_message && TutorialManager.CurrentTutorial <= TutorialManager.TutorialType.KEYBOARD_POSSESS_COMMAND)
			{
				Share<MessageCenter>.shared.SendMessage("WM_TUTORIAL_COMPLETE", TutorialManager.TutorialType.KEYBOARD_POSSESS_COMMAND);
			}
		}
	}

	public void CheckTroopHotkeyInput()
	{
	}

	public void CloseCommandMenu()
	{
		possess_command.ToggleMenu(UI_BattleUI_PossessCommand.PossessCommandMenuType.NONE);
		current_command_menu = UI_BattleUI_PossessCommand.PossessCommandMenuType.NONE;
	}

	private IEnumerator FollowTroopUnit(Troop troop, TroopUnit follow_unit)
	{
		List<Vector3> normalize_follow_unit_cache = new List<Vector3>();
		Vector3 normalize_follow_unit_position = GameUtility.NormalizePositionV3(follow_unit.transform.position);
		Vector3 normalize_follow_unit_record = normalize_follow_unit_position;
		normalize_follow_unit_cache.Add(normalize_follow_unit_position);
		if (null != follow_unit && follow_unit.IsUnitAlive && null != troop && (troop.HasPossessUnit || troop.Units.Count > 0))
		{
			troop.ShowWayPoints(false);
			BattleUserMove.Move(troop, normalize_follow_unit_record);
		}
		// Records normalized positions in a cache of up to three. When the unit reaches a new
		// position and three are held, the troop moves to the newest cached point before the new
		// one is added. Example: with cache [A,B,C] and the unit at D, the troop moves to C and
		// the cache becomes [B,C,D].
		while (null != follow_unit && follow_unit.IsUnitAlive && (troop.HasPossessUnit || troop.Units.Count > 0))
		{
			normalize_follow_unit_position = GameUtility.NormalizePositionV3(follow_unit.transform.position);
			if (normalize_follow_unit_position != normalize_follow_unit_cache[normalize_follow_unit_cache.Count - 1])
			{
				if (normalize_follow_unit_cache.Count == 3)
				{
					troop.ShowWayPoints(false);
					BattleUserMove.Move(troop, normalize_follow_unit_cache[2]);
					normalize_follow_unit_cache.RemoveAt(0);
				}
				normalize_follow_unit_cache.Add(normalize_follow_unit_position);
			}
			yield return null;
		}
		// On exit the coroutine removes its own dictionary entry, so a later follow can be added
		// for this troop.
		if (null != troop)
		{
			if (following_dict.TryGetValue(troop, out var value))
			{
				StopCoroutine(value);
			}
			following_dict.Remove(troop);
		}
	}

	public void StopAllMovingCoroutine()
	{
		// Keys are copied first because removing from the dictionary while enumerating its Keys
		// would throw.
		List<Troop> list = new List<Troop>(following_dict.Keys);
		for (int i = 0; i < list.Count; i++)
		{
			if (following_dict.TryGetValue(list[i], out var value))
			{
				StopCoroutine(value);
				following_dict.Remove(list[i]);
			}
		}
		following_dict.Clear();
	}

	public void StopTargetTroopMovingCoroutine(Troop troop)
	{
		if (null == troop)
		{
			return;
		}
		if (following_dict.TryGetValue(troop, out var value))
		{
			StopCoroutine(value);
			following_dict.Remove(troop);
		}
	}

	/// <summary>
	/// A null or empty list does nothing; null entries are skipped by the single-troop overload.
	/// </summary>
	public void StopTargetTroopMovingCoroutine(List<Troop> troops)
	{
		if (troops != null && troops.Count != 0)
		{
			for (int i = 0; i < troops.Count; i++)
			{
				StopTargetTroopMovingCoroutine(troops[i]);
			}
		}
	}

	[OnMessage("WM_TUTORIAL_START_RECEIVE_MESSAGE")]
	private void OnTutorialStart(object w = null, object l = null)
	{
		enable_tutorial_message = true;
	}

	private void OnEnable()
	{
		Share<MessageCenter>.shared.Register(this);
	}

	private void OnDisable()
	{
		Share<MessageCenter>.shared.UnRegister(this);
	}
}
