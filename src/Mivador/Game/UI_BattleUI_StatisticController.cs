/*
 * Drives the end-of-battle statistics screen. A game-result message works out whether the local
 * group won and starts CoShowStatistic. That coroutine wires the buttons and applies the battle's
 * outcome to the save slot: hero fatigue, coin, gear and unit bonuses, and hero and unit statistic
 * experience. It then shows the result banner, the animated bonus counters and one row per troop.
 * Each apply step is guarded by a flag so repeated shows apply it only once, and it records the
 * prior values so the reset-scene message can undo them; the view supplies every widget.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.SceneManagement;
using Mivador.UI;

namespace Mivador.Game {
public class UI_BattleUI_StatisticController : MonoBehaviour, IMVCCallback {
	#region MVC
	[MVCMember]
	private UI_BattleUI_StatisticView _view;
	#endregion

	private bool _dealt = false;

	[Header("RuntimeParameters")]
	private IEnumerator current_statistic_anim;
	// animation completed
	private bool IsAnimFinish;

	private bool is_win;
	/// <summary>
	/// For each counter, x holds the save slot value before the level bonus and y the value after
	/// it; y stays 0 when the player lost or no bonus config exists.
	/// </summary>
	private Vector2Int days_data = Vector2Int.zero;
	private Vector2Int coins_data = Vector2Int.zero;
	private Vector2Int gears_data = Vector2Int.zero;
	private Vector2Int rookies_data = Vector2Int.zero;
	private Vector2Int max_unit_data = Vector2Int.zero;

	/// <summary>
	/// Each of these flags makes its update step run once per battle. The matching reset clears the
	/// flag, and a reset does nothing unless its flag is set.
	/// </summary>
	private bool IsButtonInit;
	private bool IsLegacySlotUpdated;
	private bool IsTeamBonusUpdated;
	private IEnumerator current_team_bonus_anim;

	private bool IsHeroStatusUpdated;
	private List<GameObject> list_hero_statistic_object;
	private List<UI_BattleUI_HeroStatisticView> list_hero_statistic = new List<UI_BattleUI_HeroStatisticView>();
	/// <summary>
	/// Per troop, x holds the HeroStatisticExperience and y the UnitStatisticExperience from before
	/// this battle's values were written, so ReseHeroStat can put them back.
	/// </summary>
	private Dictionary<Troop, Vector2Int> dict_troop_heroEXP_and_unitEXP = new Dictionary<Troop, Vector2Int>();
	private int survival_unit;
	/// <summary>
	/// StatisticUnitCount of the slot as it was before UpdateHeroStat overwrote it.
	/// </summary>
	private int previous_statistic_unit_count;
	private IEnumerator current_hero_status_anim;

	#region Message
	[OnMessage("WM.GAME.RESULT")]
	private void OnMsgGameResult(object w, object l) {
		// The message carries the winner bitmask boxed as an int; any other type throws
		// InvalidCastException here.
		int winner_group_mask = (int)w;
		is_win = GameServiceMgr.GetWinStatusFromMaskByGroupID(winner_group_mask, SWSNetworkManager.shared.LocalPlayerGroupID);
		ShowStatistic(is_win);
	}

	[OnMessage("WM.GAME.MULTIPLAYER.RESULT")]
	private void OnMsgMultiplayerGameResult(object w, object l) {
		HashSet<int> the_winner_player_actors = w as HashSet<int>;
		if (the_winner_player_actors == null)
			return;

		// Each winning actor number sets its own bit, giving the same mask form that
		// WM.GAME.RESULT passes. For actors {1, 3} the mask is (1<<1)|(1<<3) = 10.
		int winner_group_mask = 0;
		foreach(var the_actor_number in the_winner_player_actors) {
			winner_group_mask |= (1 << the_actor_number);
		}

		is_win = GameServiceMgr.GetWinStatusFromMaskByGroupID(winner_group_mask, SWSNetworkManager.shared.LocalPlayerGroupID);
		ShowStatistic(is_win);
	}

	[OnMessage("WM.GAME.RESETSCENE")]
	private void OnMsgGameReset(object w, object l) {
		_dealt = false;
		// Coroutines stop first so no running counter or row animation writes to the view while it
		// is being reset. The resets then undo the save slot changes to fatigue, bonuses and
		// statistic experience.
		StopAllCoroutines();
		_view.PanelStatistic.gameObject.SetActive(false);
		_view.PanelNextLevel.gameObject.SetActive(false);

		IsAnimFinish = false;
		ResetButtonEventListener();
		ResetLegacySlotData();
		ResetSuccessFailureUGUI();
		ResetTeamBonus();
		ReseHeroStat();
	}

	[OnMessage("WM_UI_MATCH_RESULT_TOGGLE_BATTLE_STATISTIC")]
	private void OnMsgToggleBattleStatistic(object w, object l) {
		// Both w and l must be boxed bools; a message missing either one is ignored.
		bool? t_visible = w as bool?;
		bool? t_use_anim = l as bool?;

		if (!t_visible.HasValue || !t_use_anim.HasValue)
			return;
			
		if (t_visible == true)
			ShowStatistic(is_win, (bool)t_use_anim);
		else
			HideStatistic();
	}

	[OnMessage("WM_UI_MATCH_RESULT_TOGGLE_NEXT_LEVEL_DETAIL")]
	private void OnMsgToggleNextLevelDetail(object w, object l) {
		bool? t_visible = w as bool?;

		if (!t_visible.HasValue)
			return;
		
		if (t_visible == true)
			_view.NextLevelDetail.DisplayLevelDetail();
		else
			_view.PanelNextLevel.gameObject.SetActive(false);
	}
	#endregion

	public void ShowStatistic(bool player_win, bool use_animation = true) {
		// IsAnimFinish is set only after a non-animated show, so later shows just reactivate the
		// panels. After an animated show the coroutine runs again, but the update flags keep the
		// save slot changes from being applied twice.
		if (IsAnimFinish) {
			_view.RootPanel.gameObject.SetActive(true);
			_view.PanelStatistic.gameObject.SetActive(true);
			return;
		}

		if (current_statistic_anim != null) {
			StopCoroutine(current_statistic_anim);
		}

		current_statistic_anim = CoShowStatistic(player_win, use_animation);
		// Unity runs the coroutine up to its first yield inside StartCoroutine, so without
		// animation every update and display finishes before this returns.
		StartCoroutine(current_statistic_anim);

		if (!use_animation)	IsAnimFinish = true;
	}

	// 註銷
	public void HideStatistic() {
		// This also stops the team bonus and hero row coroutines, because they are started on this
		// same component.
		StopAllCoroutines();
		_view.PanelStatistic.gameObject.SetActive(false);
	}

	private IEnumerator CoShowStatistic(bool player_win, bool use_animation = true) {
		// The wait uses real time, so it still elapses while Time.timeScale is zero.
		if (use_animation)
		yield return new WaitForSecondsRealtime(_view.SettleDelay);

		AudioMgr.AddLowPass("GameEnd");
		// Each update step must run before its show step. UpdateTeamBonus fills the before/after
		// pairs that CoShowTeamBonus animates, and UpdateHeroStat creates the rows that
		// CoShowHeroStat fills.
		InitButtonsEventListener(player_win);
		UpdateLegacySlotData(player_win);
		_view.PanelStatistic.gameObject.SetActive(true);
		ShowSuccessFailureUGUI(player_win, use_animation);
		UpdateTeamBonus(player_win);
		ShowTeamBonus(player_win, use_animation);
		UpdateHeroStat(player_win);
		ShowHeroStat(player_win, use_animation);
		string play_pro = player_win ? "Win" : "Lose";
		AudioMgr.CriPlayUISound("UI_FX", "UI_FX_Combat_" + play_pro + "_2D", false);
		yield return null;
	}

	private void InitButtonsEventListener(bool is_player_win) {
		// Listeners are added only once. ResetButtonEventListener removes them and clears the
		// flag, so a show after a reset wires them afresh instead of stacking duplicates.
		if (IsButtonInit) return;

		// 關卡內有制定按鈕動作
		if (!_view.UseListenerInScene) {
			_view.BtnContinue.onClick.AddListener(
				() => {
					// A failure in any PLAYAGAIN handler is swallowed, so the scene change below
					// still happens.
					try {Share<MessageCenter>.shared.SendMessage("WM.SYS.PLAYAGAIN");}
					catch {}
					Scene active_scene;

					// 標準遊戲模式重啟
					switch (GameSaveMgr.shared.CurrentGameMode) {
						// 多人遊戲回到MainMenu
						case GameSaveMgr.GameMode.Multiplayer:
							_view.BtnContinue.interactable = false;
							GameUtility.LoadScene(GameData.shared.MainMenuSceneName);
							break;
						case GameSaveMgr.GameMode.Campaign:
							//　關卡編輯器模式
							if (MapEditLevelLoader.ActiveLoaderCount > 0) {
								Share<MessageCenter>.shared.SendMessage("WM.MAPEDITOR.CLICKRESET");
							}
							// 一般重啟關卡
							else {
								var t_switcher = CurrentBaseT<UI_SceneSwitcher>.current;
								if (t_switcher != null)
									t_switcher.ReloadScene();
							}
							break;
						// 佣兵模式回到MainMenu
						case GameSaveMgr.GameMode.Mercenary:
							active_scene = SceneManager.GetActiveScene();

							// Disabling the button keeps a second click from starting another
							// load. The current save slot is then cleared and dropped before the
							// active scene is loaded again by name.
							_view.BtnContinue.interactable = false;
							GameSaveMgr.shared.CurrentGameSaveSlot?.Clear();
							GameSaveMgr.shared.CurrentGameSaveSlot = null;
							
							UnityEngine.Object.FindObjectOfType<UI_SceneSwitcher>().LoadSceneByName(active_scene.name);
							break;
						case GameSaveMgr.GameMode.Sandbox:
							//　沙盒編輯器模式
							if (MapEditLevelLoader.ActiveLoaderCount > 0) {
								Share<MessageCenter>.shared.SendMessage("WM.MAPEDITOR.CLICKRESET");
							}
							// 一般重啟關卡
							else {
								var t_switcher = CurrentBaseT<UI_SceneSwitcher>.current;
								if (t_switcher != null)
									t_switcher.ReloadScene();
							}
							break;
					}
				});
		} // if(!_view.UseListenerInScene)

		// 下個關卡橫幅
		if (_view.NextLevelDetail.CurrentProfile == null) {
			// The next-level banner is initialised only while its profile is still null.
			// GetNextLevel returns the level index and profile as a tuple.
			var level_data = UI_MenuLevelSelectController.GetNextLevel();
			int level_index = level_data.Item1;
			MenuLevelSelectProfile level_profile = level_data.Item2;
			_view.NextLevelDetail.Init(level_profile, level_index);
		}

		// 下個關卡橫幅預覽按鈕
		if (!_view.UseListenerInScene) {
			_view.BtnNext.onClick.AddListener(() => {
				if (_view.NextLevelDetail.CurrentProfile != null) {
					_view.NextLevelDetail.DisplayLevelDetail();
					_view.PanelNextLevel.SetActive(true);
					_view.PanelStatistic.SetActive(false);
					UI_MenuLevelSelectController.SetLastIndex(_view.NextLevelDetail.LevelIndex);
				}

				// Resets all input axes and buttons so this click's input state does not linger
				// into the panels shown next.
				UnityEngine.Input.ResetInputAxes();
			});

			_view.BtnNextPage.onClick.AddListener(
				() => {
					HideStatistic();
					Share<MessageCenter>.shared.SendMessage("WM_UI_MATCH_RESULT_TOGGLE_MATCH_RESULT", true);
				}
			);
			_view.BtnPreviousPage.interactable = false;
		}

		// 在多人遊戲＆自訂地圖結算畫面不顯示（再來一局）按鈕（因為沒有作用）
		_view.BtnContinue.gameObject.SetActive(GameSaveMgr.shared.CurrentGameMode != GameSaveMgr.GameMode.Campaign_Random && SWSNetworkManager.shared.CurMapInfo == null);

		// 挑戰模式下沒有隱藏下下一關按鈕的必要
		_view.BtnNext.gameObject.SetActive(_view.NextLevelDetail.CurrentProfile != null && is_player_win && GameSaveMgr.shared.CurrentGameMode != GameSaveMgr.GameMode.Multiplayer);

		// Assigning an empty delegate before += replaces any handler left by an earlier init.
		// Cancelling therefore sends exactly one message, which shows the statistics again without
		// animation.
		_view.NextLevelDetail.CancelAction = () => {};
		_view.NextLevelDetail.CancelAction += () => {
			Share<MessageCenter>.shared.SendMessage("WM_UI_MATCH_RESULT_TOGGLE_BATTLE_STATISTIC", true, false);
		};

		// The page buttons appear only when a cross-scene variables object exists and has
		// StatisticEnable set.
		bool v1 = CrossSceneEnvironmentVariables.Current != null && CrossSceneEnvironmentVariables.Current.StatisticEnable;
		_view.BtnNextPage.gameObject.SetActive(v1);
		_view.BtnPreviousPage.gameObject.SetActive(v1);

		IsButtonInit = true;
	}

	private void ResetButtonEventListener() {
		// When UseListenerInScene is set no listeners were added here, so none are removed.
		if (!IsButtonInit) return;

		if (!_view.UseListenerInScene) {
			_view.BtnContinue.onClick.RemoveAllListeners();
			_view.BtnNext.onClick.RemoveAllListeners();
			_view.BtnNextPage.onClick.RemoveAllListeners();
			_view.BtnPreviousPage.onClick.RemoveAllListeners();
		}
		
		IsButtonInit = false;
	}

	private void UpdateLegacySlotData(bool isPlayerWin) {
		// CurrentGameSaveSlot must be non-null here. Each hero ready for battle gains fatigue once
		// per battle, and ResetLegacySlotData recovers it.
		if(IsLegacySlotUpdated) return;
		// 積分屬於單局的，直接存單局遊戲的這個
		foreach (var hero in GameSaveMgr.shared.CurrentGameSaveSlot.ListHeroes) {
			if (hero != null && hero.IsReadyForBattle) {
				hero.HeroStatusMgr.AddFatigue();
			}
		}
		IsLegacySlotUpdated = true;
	}

	private void ResetLegacySlotData() {
		if (!IsLegacySlotUpdated) return;

		bool _ = this.is_win;
		// 積分屬於單局的，直接存單局遊戲的這個
		foreach (var hero in GameSaveMgr.shared.CurrentGameSaveSlot.ListHeroes) {
			if (hero != null && hero.IsReadyForBattle) {
				hero.HeroStatusMgr.RecoverFatigue();
			}
		}

		IsLegacySlotUpdated = false;
	}

	private void ShowSuccessFailureUGUI(bool playerWin, bool use_animation = true) {
		_view.SuccessFailure.gameObject.SetActive(true);
		_view.SuccessFailure.Show(playerWin ? 0 : 1);
		if (use_animation) {
			_view.AnimSuccessFailure.Play("FadeIn");
		} else {
			_view.AnimSuccessFailure.Play("Stastic");
		}
	}

	private void ResetSuccessFailureUGUI() {
		_view.SuccessFailure.gameObject.SetActive(false);
	}

	private void UpdateTeamBonus(bool player_win) {
		if (IsTeamBonusUpdated) return;

		// Negative UnitCountExceptHero values count as zero in the survivor total.
		int survivialCount = 0;
		GameHeroMgr.current.ListTroopAll.ForEach(e => {
			survivialCount += Mathf.Max(0, e.UnitCountExceptHero);
		});

		var slot = GameSaveMgr.shared.CurrentGameSaveSlot;
		// A missing slot returns before the flag is set, so a later call tries again.
		if (slot == null)
			return;

		// 這樣總數是對的（撤離的單位也有算）// 累加 關卡橫幅中的關卡單位獎勵
		slot.UnitCount = GameData.shared.RemainingUnitCount + survivialCount;

		// Init origin value
		days_data.x = slot.Days;
		coins_data.x = slot.Coins;
		gears_data.x = slot.Gears;
		rookies_data.x = slot.UnitCount;
		max_unit_data.x = slot.MaxUnitCount;

		var level_config = GameData.shared.LevelBonusConfig;
		// This return and the loss return below leave IsTeamBonusUpdated false, so ResetTeamBonus
		// restores nothing. UnitCount keeps the total written above, and every y stays 0.
		if (level_config == null)
			return;

		// Do not compare when player lose
		if (!player_win)
			return;

		days_data.y = slot.Days;
		coins_data.y = slot.Coins + level_config.Coins;
		gears_data.y = slot.Gears + level_config.Gears;
		// Rookies are capped by MaxUnitCount: with UnitCount 8, a bonus of 5 and a maximum of 10,
		// the 13 becomes 10.
		rookies_data.y = slot.UnitCount + level_config.Rookies;
		rookies_data.y = Mathf.Min(rookies_data.y, slot.MaxUnitCount);
		max_unit_data.y = slot.MaxUnitCount;

		// The bonus goes into the slot now; ResetTeamBonus writes the x values back.
		slot.Coins = coins_data.y;
		slot.Gears = gears_data.y;
		slot.UnitCount = rookies_data.y;

		IsTeamBonusUpdated = true;
	}

	private void ResetTeamBonus() {
		if (IsTeamBonusUpdated) {
			var slot = GameSaveMgr.shared.CurrentGameSaveSlot;
			if (slot != null) {
				slot.Coins = coins_data.x;
				slot.Gears = gears_data.x;
				slot.UnitCount = rookies_data.x;
			}
		}

		// The pairs are zeroed whether or not the bonus was applied.
		days_data = Vector2Int.zero;
		coins_data = Vector2Int.zero;
		gears_data = Vector2Int.zero;
		rookies_data = Vector2Int.zero;
		max_unit_data = Vector2Int.zero;

		IsTeamBonusUpdated = false;
	}

	private void ShowTeamBonusText(int days, int conins, int gears, int unit_count, int max_unit_count) {
		_view.TxtDays.text = days.ToString();
		_view.TxtCoins.text = conins.ToString();
		_view.TxtGears.text = gears.ToString();
		// Rookies are shown as count over capacity, for example "10/10".
		_view.TxtRookies.text = $"{unit_count}/{max_unit_count}";
	}

	private void ShowTeamBonusTextFromSlot() {
		var slot = GameSaveMgr.shared.CurrentGameSaveSlot;
		if (slot == null)
			return;

		ShowTeamBonusText(slot.Days, slot.Coins, slot.Gears, slot.UnitCount, slot.MaxUnitCount);
	}

	private void ShowTeamBonus(bool player_win, bool use_animation = true) {
		if (current_team_bonus_anim != null) {
			StopCoroutine(current_team_bonus_anim);
		}
		current_team_bonus_anim = CoShowTeamBonus(player_win, use_animation);
		StartCoroutine(current_team_bonus_anim);
	}

	private IEnumerator CoShowTeamBonus(bool player_win, bool use_animation = true) {
		// The starting values are shown first. Without animation the slot, which already holds the
		// bonus, is displayed at once.
		ShowTeamBonusText(days_data.x, coins_data.x, gears_data.x, rookies_data.x, max_unit_data.x);
		if (!use_animation) {
			ShowTeamBonusTextFromSlot();
			yield break;
		}

		var level_config = GameData.shared.LevelBonusConfig;
		if (level_config == null || !player_win)
			yield break;

		// Duration scales with the largest bonus at 400 per second, clamped to between 1 and 3
		// seconds. A largest bonus of 200 gives 1 s at 200 per second; 2000 gives 3 s at about 667
		// per second.
		const int max_speed = 400;
		int max_diff = Mathf.Max(level_config.Coins, level_config.Gears, level_config.Rookies);
		float duration = Mathf.Clamp((max_diff * 1.0f) / max_speed, 1.0f, 3.0f);

		float deltaTime = 0.0f;
		float increment = max_diff / duration;

		int calDays = days_data.x;
		int calCoins = coins_data.x;
		int calGears = gears_data.x;
		int calRookies = rookies_data.x;
		int calMaxUnit = max_unit_data.x;

		// Adds the frame's step, truncates to int and keeps the result between the current value
		// and the target, so each counter stops at its target.
		Func<int, int, float, int> lerpclamp = (int start, int end, float delta) => {
			return Mathf.Clamp((int)(start + delta), start, end);
		};

		while (deltaTime < duration) {
			// Unscaled time keeps the counters moving while Time.timeScale is zero.
			deltaTime += Time.unscaledDeltaTime;
			float delt_value = increment * Time.unscaledDeltaTime;
			calCoins = lerpclamp(calCoins, coins_data.y, delt_value);
			calGears = lerpclamp(calGears, gears_data.y, delt_value);
			calRookies = lerpclamp(calRookies, rookies_data.y, delt_value);
			ShowTeamBonusText(calDays, calCoins, calGears, calRookies, calMaxUnit);
			yield return null;
		}

		// The final display is taken from the slot, so truncation in the steps cannot leave a
		// counter short.
		ShowTeamBonusTextFromSlot();
	}

	private void UpdateHeroStat(bool player_win) {
		if (IsHeroStatusUpdated) return;

		// Rows from any earlier pass are destroyed and the bookkeeping is cleared before
		// rebuilding.
		foreach (var obj in list_hero_statistic_object) {
			GameObject.Destroy(obj);
		}
		list_hero_statistic_object.Clear();
		list_hero_statistic.Clear();
		dict_troop_heroEXP_and_unitEXP.Clear();

		var level_config = GameData.shared.LevelBonusConfig;
		var total_troops = new List<Troop>(GameHeroMgr.current.ListTroopSurvial);
		total_troops.AddRange(GameHeroMgr.current.ListTroopEvacuated);
		int total_count = total_troops.Count;

		int exps_to_earn = 0;
		if (level_config != null) {
			exps_to_earn = level_config.Experiences;
			// Without ShareExp the reward is multiplied by the troop count, so the later division
			// by that count gives each troop the full amount. Experiences 60 over 3 troops gives
			// 20 each when shared and 60 each otherwise.
			if (!level_config.ShareExp)
				exps_to_earn *= total_count;
		}

		// At least four rows are made. For indexes past ListTroopAll the lookup throws, and the
		// catch leaves that row empty.
		int totalCount = Mathf.Max(4, GameHeroMgr.current.ListTroopAll.Count);
		survival_unit = 0;
		for (int i = 0; i < totalCount; i++) {
			var obj = GameObject.Instantiate(_view.PrefabHeroStat);
			UI_BattleUI_HeroStatisticView view = obj.GetComponent<UI_BattleUI_HeroStatisticView>();
			list_hero_statistic_object.Add(obj);
			list_hero_statistic.Add(view);
			obj.transform.SetParent(_view.RootHeroStatItems);
            obj.transform.localScale = Vector3.one;
			try {
				Troop troop = GameHeroMgr.current.ListTroopAll[i];
				// 撤離傷亡 Or 陣亡
				// 戰力值 與 獲得經驗值
				if (!troop.Survival)
					continue;

				// 保證英雄不為空
				if (troop.Data == null || troop.Data.TheHeroSaveData == null || troop.Data.TheHeroSaveData.InstantiatedRuntimeForTemporaryPurpose)
					continue;

				// The old statistic values are stored before they are overwritten, so ReseHeroStat
				// can restore them.
				dict_troop_heroEXP_and_unitEXP.Add(troop, new Vector2Int(troop.Data.TheHeroSaveData.HeroStatisticExperience, troop.Data.TheHeroSaveData.UnitStatisticExperience));
				// 單位戰力值與經驗值
				troop.Data.TheHeroSaveData.HeroStatisticExperience = Mathf.RoundToInt(((player_win ? exps_to_earn : 0) + troop.ExpGain) * troop.ExpGainedRatio * 1.0f / total_count);
				// Unit statistic experience splits the level's DogTags the same way, without
				// ExpGain, and is 0 when there is no config.
				troop.Data.TheHeroSaveData.UnitStatisticExperience = Mathf.RoundToInt((level_config != null ? level_config.DogTags : 0) * troop.ExpGainedRatio * 1.0f / total_count);
				// 單位ID銜牌
				int troop_survivors = troop.UnitCountExceptHero;
				// Remark: 撤走時狀態會是陣亡，所以需要在加回來
				if (troop.Evacuated) {
					// Remark: in fact -1, because "Hero" counts as 1 unit
					troop_survivors = troop._evacuatingRoutine.EvacuatedUnitCount - 1;
				}
				survival_unit += troop_survivors;
			}
			catch {}
		}

		// The prior count is saved so ReseHeroStat can restore it; the new count adds this
		// battle's survivors to RemainingUnitCount.
		previous_statistic_unit_count = GameSaveMgr.shared.CurrentGameSaveSlot.StatisticUnitCount;
		GameSaveMgr.shared.CurrentGameSaveSlot.StatisticUnitCount = GameData.shared.RemainingUnitCount + survival_unit;

		IsHeroStatusUpdated = true;
	}

	private void ReseHeroStat() {
		if (!IsHeroStatusUpdated) return;

		// Only troops recorded by UpdateHeroStat are restored, each to its pre-battle values.
		foreach (Troop troop in dict_troop_heroEXP_and_unitEXP.Keys) {
			troop.Data.TheHeroSaveData.HeroStatisticExperience = dict_troop_heroEXP_and_unitEXP[troop].x;
			troop.Data.TheHeroSaveData.UnitStatisticExperience = dict_troop_heroEXP_and_unitEXP[troop].y;
		}
		// Restores the value held before the battle statistic was applied.
		GameSaveMgr.shared.CurrentGameSaveSlot.StatisticUnitCount = previous_statistic_unit_count;

		foreach (var obj in list_hero_statistic_object) {
			GameObject.Destroy(obj);
		}
		list_hero_statistic_object.Clear();
		list_hero_statistic.Clear();
		dict_troop_heroEXP_and_unitEXP.Clear();

		IsHeroStatusUpdated = false;
	}

	private void ShowHeroStat(bool player_win, bool use_animation = true) {
		if (current_hero_status_anim != null) {
			StopCoroutine(current_hero_status_anim);
		}
		current_hero_status_anim = CoShowHeroStat(player_win, use_animation);
		StartCoroutine(current_hero_status_anim);
	}

	private IEnumerator CoShowHeroStat(bool player_win, bool use_animation = true) {
		var level_config = GameData.shared.LevelBonusConfig;
		var total_troops = new List<Troop>(GameHeroMgr.current.ListTroopSurvial);
		total_troops.AddRange(GameHeroMgr.current.ListTroopEvacuated);
		int total_count = total_troops.Count;

		int exps_to_earn = 0;
		if (level_config != null) {
			exps_to_earn = level_config.Experiences;
			if (!level_config.ShareExp)
				exps_to_earn *= total_count;
		}

		// exp_per_hero 計算 EXP
		int exp_per_hero = (player_win && total_count > 0) ? Mathf.RoundToInt(exps_to_earn * 1.0f / total_count) : 0;
		// The rows come from UpdateHeroStat, so this must run after it. The per-hero gain above is
		// the reward split evenly and rounded, and it is 0 on a loss or when no troop survived or
		// evacuated; 180 over 3 troops gives 60.
		int totalCount = list_hero_statistic.Count;
		for (int i = 0; i < totalCount; i++) {
			var obj = list_hero_statistic_object[i];
			UI_BattleUI_HeroStatisticView view = list_hero_statistic[i];
			// Every row, including filler rows past the troop list, is activated and given its
			// portrait before the troop lookup. For filler rows that lookup throws, and the catch
			// swallows it.
			obj.SetActive(true);
			try {
				view.ShowPortraitAndKillCount(i, player_win, use_animation);

				Troop troop = GameHeroMgr.current.ListTroopAll[i];
				view.ShowCasualty(troop.Casualty, use_animation);

				// 撤離傷亡
				// 戰力值 與 獲得經驗值
				if (!troop.Survival) {
					// Fallen troops show their current experience with no gain, or zero when hero
					// data is missing.
					if (troop.Data != null && troop.Data.TheHeroSaveData != null) {
						view.ShowExperienceLevelAnimation(
							GameReadOnlyDataMgr.shared.DataHeroExperience, 
							troop.Data.TheHeroSaveData.Experience,
							0, use_animation);
					} else {
						view.ShowExperienceLevelAnimation(GameReadOnlyDataMgr.shared.DataHeroExperience, 0, 0, use_animation);
					}
				}
				else {
					// 保證英雄不為空
					if (troop.Data == null || troop.Data.TheHeroSaveData == null || troop.Data.TheHeroSaveData.InstantiatedRuntimeForTemporaryPurpose) {
						// Survivors without a persistent hero show the ratio-scaled per-hero gain
						// starting from 0. The others show exp_per_hero plus their own ExpGain
						// added to their current Experience.
						view.ShowExperienceLevelAnimation(GameReadOnlyDataMgr.shared.DataHeroExperience, 0, Mathf.RoundToInt(exp_per_hero * troop.ExpGainedRatio), use_animation);
					} else {
						view.ShowExperienceLevelAnimation(GameReadOnlyDataMgr.shared.DataHeroExperience, troop.Data.TheHeroSaveData.Experience, exp_per_hero + troop.ExpGain, use_animation);
					}
				}
			}
			catch {}
		}
		// The only yield comes after all rows are filled, so StartCoroutine completes the work
		// immediately.
		yield return null;
	}

	private void GetNextLevel() {
		UI_MenuLevelSelectController.GetNextLevel();
	}
	
	public void OnMVCReady() {
		// UpdateHeroStat iterates this list, so it must be created before the first result is
		// handled. A non-null CurMapInfo hides the Continue button.
		list_hero_statistic_object = new List<GameObject>();
		if (SWSNetworkManager.shared.CurMapInfo != null) {
			_view.BtnContinue.gameObject.SetActive(false);
		}
	}
}
}
