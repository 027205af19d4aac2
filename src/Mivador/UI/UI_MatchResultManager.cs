/*
 * Gathers per-player match statistics during a match and later turns them into titles, overall
 * scores, an MVP flag and a two-page results panel. OnEnable registers with the message center and
 * starts CoStart, which waits for game start and then creates one MatchResultData per player group
 * in DictData. OnMessage handlers add kills, deaths, key points, ability uses, coins and market
 * prices to those records, ignoring unknown group IDs. Result messages set the winner mask and
 * each record's IsTeamWin, which the title tie-breaks and the MVP pick read. A toggle message
 * wires the buttons and calls Display; a reset message clears everything and restarts the wait.
 */
using Cinemachine;
using Mivador;
using Mivador.Unit;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using Mivador.UI;



namespace Mivador.UI
{
/// <summary>
/// Owns every result record and every piece of spawned result UI for one match. Its state lives in
/// the public collections and flags below, and only ResetData empties it.
/// </summary>
public class UI_MatchResultManager : MonoBehaviour
{
    /// <summary>
    /// The two result pages. _currentPageTag holds the page on screen, and the page-turn buttons,
    /// the toggles and CancelAction all branch on it.
    /// </summary>
    public enum PageTag
    {
        Combat,
        Management,
    }

    /// <summary>
    /// Key point IDs that UpdateOverAllScore scores. Each beacon tower or stock destruction counts
    /// as a building worth 275, and each push car arrival is worth 150, both before the team-size
    /// multiplier. Any other key point ID adds nothing to the score.
    /// </summary>
    private const string ID_BEACON_TOWER_DESTROY = "KeyPoint_BeaconTower_Destroy";
    private const string ID_STOCK_DESTROY = "KeyPoint_Stock_Destroy";
    private const string ID_PUSH_CAR_ARRIVE = "KeyPoint_PushCar_Arrive";

    /// <summary>
    /// Source of the key point table. Once the game has started, CoStart replaces
    /// Dict_KeyPointDataBase with this object's GenerateDictFromDataList result.
    /// </summary>
    public MatchResultKeyPointDataBase KeyPointDataBaseScriptObject;

    [Header("Settings")]
    public float LatencyPerUnit = 0.2f;
    [Header("Runtime Parameters")]
    public Dictionary<int, MatchResultData> DictData = new Dictionary<int, MatchResultData>();
    /// <summary>
    /// Team containers in display order. InitDisplay sorts this list by TeamID, and the page
    /// methods walk it to reach every data unit.
    /// </summary>
    public List<UI_MatchResultTeamDataContainer> ListTeamDataContainer = new List<UI_MatchResultTeamDataContainer>();
    /// <summary>
    /// Maps team ID to container. InitDisplay uses it to reuse a team's container for the team's
    /// second and later groups.
    /// </summary>
    public Dictionary<int, UI_MatchResultTeamDataContainer> DictTeamDataContainer = new Dictionary<int, UI_MatchResultTeamDataContainer>();
    /// <summary>
    /// Maps GroupID to the data unit spawned for that group. InitDisplay writes it, and a later
    /// unit for the same group overwrites the entry.
    /// </summary>
    public Dictionary<int, UI_MatchResultDataUnitContainer> DictDataUnit = new Dictionary<int, UI_MatchResultDataUnitContainer>();
    /// <summary>
    /// Maps key point ID to its database entry. OnAddKeyPointInfo uses the entry's TitleType to
    /// pick which combat title counter to raise.
    /// </summary>
    public Dictionary<string, KeyPointData> Dict_KeyPointDataBase = new Dictionary<string, KeyPointData>();
    /// <summary>
    /// Lowest price seen for each ability ID across all recorded market lists. UpdateOverAllScore
    /// sums these prices for the abilities a player used.
    /// </summary>
    public Dictionary<string, int> DictMarketGoodsPrice = new Dictionary<string, int>();
    /// <summary>
    /// Market lists already merged into DictMarketGoodsPrice. A list that is sent again is skipped.
    /// </summary>
    public List<MarketGoodsList> ListRecordedGoodsListRef = new List<MarketGoodsList>();
    [Header("Component References")]
    public RectTransform OverallContainer;
    public UI_MatchResultTeamDataContainer TeamDataContainerPrefab;
    public RectTransform TeamDataSpawnContainer;
    public Toggle CombatToggle;
    public Toggle ManagementToggle;
    public Button BtnContinue;
    public Button BtnNext;
    public Button BtnMainMenu;
    public Button BtnNetworkMainMenu;
    public Button BtnPreviousPage;
    public Button BtnNextPage;
    public UI_LevelDetailController NextLevelDetail;
    /// <summary>
    /// One-shot guards. Buttons and display are built once per match. The two page flags tell the
    /// page methods whether the other page's panels have been shown and therefore need hiding.
    /// ResetData clears all four.
    /// </summary>
    public bool IsButtonInit = false;
    public bool IsDisplayInit = false;
    public bool IsCombatDisplayInit = false;
    public bool IsManagementDisplayInit = false;

    /// <summary>
    /// Page currently shown. Both page methods set it, and ResetData resets it to Combat.
    /// </summary>
    protected PageTag _currentPageTag = PageTag.Combat;

    /// <summary>
    /// Shows the combat panel of every data unit, team by team, passing each panel a growing delay
    /// so they appear in sequence. It flags every management panel as having had its combat page
    /// read and hides management panels when asked. It then records the page and refreshes the
    /// toggles. Display passes hide_others false; the page-turn buttons and CancelAction pass true.
    /// </summary>
    public void CombatDataDisplay(bool use_animation, bool hide_others = true)
    {
        float temp_delay = 0;
        for (int i = 0; i < ListTeamDataContainer.Count; ++i)
        {
            for (int j = 0; j < ListTeamDataContainer[i].ListDataUnitContainer.Count; ++j)
            {
                // The combat and management panels belong to the same data unit and are both fed
                // the unit's Data record.
                var combat = ListTeamDataContainer[i].ListDataUnitContainer[j].Combat;
                var management = ListTeamDataContainer[i].ListDataUnitContainer[j].Management;
                combat.gameObject.SetActive(true);
                combat.Display(ListTeamDataContainer[i].ListDataUnitContainer[j].Data, use_animation, temp_delay);
                // The flag is set on the panel of the page that is not being shown; what it
                // changes is decided in that panel's code.
                management.CombatPageAlreadyRead = true;
                // Management panels are hidden only if the management page was displayed at least
                // once; until then they have not been activated here.
                if (hide_others && IsManagementDisplayInit)
                {
                    ListTeamDataContainer[i].ListDataUnitContainer[j].Management.Hide();
                }
                // The delay is not reset per team. With the default latency, two teams of two
                // units get delays of 0, 0.2, 0.4 and 0.6.
                temp_delay += LatencyPerUnit;
            }
        }
        IsCombatDisplayInit = true;
        _currentPageTag = PageTag.Combat;
        AutoSetActiveToggle();
    }
    /// <summary>
    /// Mirror of CombatDataDisplay for the management page. It activates and shows each management
    /// panel with staggered delays and flags every combat panel as having had its management page
    /// read. It hides combat panels when asked, but only if the combat page was shown before. It
    /// then records the page and refreshes the toggles.
    /// </summary>
    public void ManagementDataDisplay(bool use_animation, bool hide_others = true)
    {
        float temp_delay = 0;
        for (int i = 0; i < ListTeamDataContainer.Count; ++i)
        {
            for (int j = 0; j < ListTeamDataContainer[i].ListDataUnitContainer.Count; ++j)
            {
                var combat = ListTeamDataContainer[i].ListDataUnitContainer[j].Combat;
                var management = ListTeamDataContainer[i].ListDataUnitContainer[j].Management;
                management.gameObject.SetActive(true);
                management.Display(ListTeamDataContainer[i].ListDataUnitContainer[j].Data, use_animation, temp_delay);
                combat.ManagementPageAlreadyRead = true;
                // Combat panels are hidden only once the combat page has been displayed at least
                // once.
                if (hide_others && IsCombatDisplayInit)
                {
                    ListTeamDataContainer[i].ListDataUnitContainer[j].Combat.Hide();
                }
                temp_delay += LatencyPerUnit;
            }
        }
        IsManagementDisplayInit = true;
        _currentPageTag = PageTag.Management;
        AutoSetActiveToggle();
    }
    /// <summary>
    /// Switches to the combat page, with animation, only when CombatToggle reads on and a different
    /// page is showing. A call made while the toggle is off does nothing, for example right after
    /// AutoSetActiveToggle has written false.
    /// </summary>
    public void Toggle_Combat()
    {
        if (CombatToggle.isOn == true && _currentPageTag != PageTag.Combat)
        {
            CombatDataDisplay(true, true);
            _currentPageTag = PageTag.Combat;
        }
    }
    /// <summary>
    /// Same rule for the management page. It needs ManagementToggle on and a different page
    /// showing, and then runs the management display with animation.
    /// </summary>
    public void Toggle_Manager()
    {
        if (ManagementToggle.isOn == true && _currentPageTag != PageTag.Management)
        {
            ManagementDataDisplay(true, true);
            _currentPageTag = PageTag.Management;
        }
    }

    /// <summary>
    /// Leaves only the toggle of the current page visible and switches it off; the other page's
    /// toggle is hidden. A page value other than the two cases changes nothing.
    /// </summary>
    protected void AutoSetActiveToggle()
    {
        switch (_currentPageTag)
        {
            case PageTag.Combat:
                CombatToggle.gameObject.SetActive(true);
                CombatToggle.isOn = false;
                ManagementToggle.gameObject.SetActive(false);
                break;
            case PageTag.Management:
                ManagementToggle.gameObject.SetActive(true);
                ManagementToggle.isOn = false;
                CombatToggle.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Wires the result buttons once per match and decides which of them are visible; is_player_win
    /// only affects whether BtnNext can appear. The IsButtonInit guard stops repeated toggle
    /// messages from stacking duplicate listeners, and ResetButtonEventListener removes them so the
    /// next match can rewire. The next level is looked up before visibility is decided, because
    /// BtnNext is shown only when a profile was found.
    /// </summary>
    protected void InitButtonsEventListener(bool is_player_win)
    {
        if (IsButtonInit)
            return;

        BtnContinue.onClick.AddListener(() =>
        {
            // Any exception from the play-again message is swallowed, so the mode-specific restart
            // below still runs.
            try
            {
                Share<MessageCenter>.shared.SendMessage("WM.SYS.PLAYAGAIN", null, null);
            }
            catch
            { }

            // How the restart works depends on the game mode. Multiplayer returns to the main menu
            // scene. Campaign and sandbox either reset an active map editor level or reload the
            // scene. Mercenary drops the save slot before reloading the active scene by name. Any
            // other mode does nothing beyond the message.
            switch (Singleton<GameSaveMgr>.shared.CurrentGameMode)
            {
                case GameSaveMgr.GameMode.Multiplayer:
                    // The button is disabled before the load so that a second click cannot start
                    // another scene load.
                    BtnContinue.interactable = false;
                    GameUtility.LoadScene(Singleton<GameData>.shared.MainMenuSceneName);
                    break;
                case GameSaveMgr.GameMode.Campaign:
                    // While any map editor loader is active, the editor is told to reset instead
                    // of the scene being reloaded. Otherwise the current scene switcher reloads
                    // the scene, and nothing happens if there is no switcher.
                    if (MapEditLevelLoader.ActiveLoaderCount > 0)
                    {
                        Share<MessageCenter>.shared.SendMessage("WM.MAPEDITOR.CLICKRESET", null, null);
                    }
                    else
                    {
                        var switcher = CurrentBaseT<UI_SceneSwitcher>.current;
                        if (switcher != null)
                        {
                            switcher.ReloadScene();
                        }
                    }
                    break;
                case GameSaveMgr.GameMode.Mercenary:
                    var current_scene = SceneManager.GetActiveScene();
                    BtnContinue.interactable = false;
                    // The slot is cleared and CurrentGameSaveSlot is set to null before the reload
                    // is requested.
                    Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot?.Clear();
                    Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot = null;
                    // Reloads the active scene by its name through the first UI_SceneSwitcher
                    // found in the scene.
                    FindObjectOfType<UI_SceneSwitcher>().LoadSceneByName(current_scene.name);
                    break;
                case GameSaveMgr.GameMode.Sandbox:
                    // Same editor-reset-or-reload choice as the campaign case.
                    if (MapEditLevelLoader.ActiveLoaderCount > 0)
                    {
                        Share<MessageCenter>.shared.SendMessage("WM.MAPEDITOR.CLICKRESET", null, null);
                    }
                    else
                    {
                        var switcher = CurrentBaseT<UI_SceneSwitcher>.current;
                        if (switcher != null)
                        {
                            switcher.ReloadScene();
                        }
                    }
                    break;
                default:
                    break;
            }
        });

        // The next level is resolved only when NextLevelDetail has no profile yet, so a profile
        // kept from an earlier match is reused. GetNextLevel returns the level index and its
        // profile. If NextLevelDetail still has no profile afterwards, BtnNext stays hidden and
        // its click does nothing.
        if (NextLevelDetail.CurrentProfile == null)
        {
            var next_level = UI_MenuLevelSelectController.GetNextLevel();
            int index = next_level.Item1;
            MenuLevelSelectProfile profile = next_level.Item2;
            NextLevelDetail.Init(profile, index);
        }
        // Leaves the results for the next level's detail view. It shows the detail, stores the
        // level index as the last selected level, hides every result panel and the container, and
        // announces the switch with a true argument. CancelAction below brings the results back.
        BtnNext.onClick.AddListener(() =>
        {
            if (NextLevelDetail.CurrentProfile != null)
            {
                NextLevelDetail.DisplayLevelDetail();
                UI_MenuLevelSelectController.SetLastIndex(NextLevelDetail.LevelIndex);
                Hide();
                Share<MessageCenter>.shared.SendMessage("WM_UI_MATCH_RESULT_TOGGLE_NEXT_LEVEL_DETAIL", true, null);
            }
        });

        // Steps back one page. From the combat page it hides every combat panel and the whole
        // container, then asks for the battle statistic view with the arguments true and false.
        // From the management page it returns to the combat page without animation and re-enables
        // BtnNextPage.
        BtnPreviousPage.onClick.AddListener(() =>
        {
            switch (_currentPageTag)
            {
                case PageTag.Combat:
                    for (int i = 0; i < ListTeamDataContainer.Count; ++i)
                    {
                        for (int j = 0; j < ListTeamDataContainer[i].ListDataUnitContainer.Count; ++j)
                        {
                            ListTeamDataContainer[i].ListDataUnitContainer[j].Combat.Hide();
                        }
                    }
                    OverallContainer.gameObject.SetActive(false);
                    Share<MessageCenter>.shared.SendMessage("WM_UI_MATCH_RESULT_TOGGLE_BATTLE_STATISTIC", true, false);
                    break;
                case PageTag.Management:
                    // Going back from management redraws combat without animation and hides the
                    // management panels.
                    CombatDataDisplay(false, true);
                    BtnNextPage.interactable = true;
                    break;
                default:
                    break;
            }
        });
        // Steps forward from combat to management with animation and disables the button, because
        // management is the last page. On the management page it does nothing.
        BtnNextPage.onClick.AddListener(() =>
        {
            switch (_currentPageTag)
            {
                case PageTag.Combat:
                    ManagementDataDisplay(true, true);
                    BtnNextPage.interactable = false;
                    break;
                case PageTag.Management:
                    break;
                default:
                    break;
            }
        });

        // The delegate is set to null before the handler is added, so a rewire after ResetData
        // does not stack a second handler. ResetButtonEventListener does not touch this delegate.
        NextLevelDetail.CancelAction = null;
        NextLevelDetail.CancelAction += () =>
        {
            // Runs when the next-level detail is cancelled. It shows the container that BtnNext
            // hid and redraws the page that was on screen without animation, hiding the other
            // page's panels.
            OverallContainer.gameObject.SetActive(true);
            switch (_currentPageTag)
            {
                case PageTag.Combat:
                    CombatDataDisplay(false, true);
                    break;
                case PageTag.Management:
                    ManagementDataDisplay(false, true);
                    break;
                default:
                    break;
            }
        };
        // Continue is shown unless the mode is random campaign or the network manager holds map
        // info.
        BtnContinue.gameObject.SetActive(Singleton<GameSaveMgr>.shared.CurrentGameMode != GameSaveMgr.GameMode.Campaign_Random && Singleton<SWSNetworkManager>.shared.CurMapInfo == null);
        // Next needs a resolved next level, a local win and any mode other than multiplayer. For
        // example, a lost campaign match hides it even when a next level exists.
        BtnNext.gameObject.SetActive(NextLevelDetail.CurrentProfile != null && is_player_win && Singleton<GameSaveMgr>.shared.CurrentGameMode != GameSaveMgr.GameMode.Multiplayer);
        // Both page-turn buttons share this single condition: cross-scene settings must exist and
        // must enable statistics.
        bool is_show_statistic_page = CrossSceneEnvironmentVariables.Current != null && CrossSceneEnvironmentVariables.Current.StatisticEnable;
        BtnNextPage.gameObject.SetActive(is_show_statistic_page);
        BtnPreviousPage.gameObject.SetActive(is_show_statistic_page);
        IsButtonInit = true;
    }
    /// <summary>
    /// Undoes InitButtonsEventListener so the next call can wire fresh listeners.
    /// RemoveAllListeners drops listeners added from code, not those set up in the inspector.
    /// CancelAction and button visibility are left as they are.
    /// </summary>
    private void ResetButtonEventListener()
    {
        if (!IsButtonInit)
            return;

        BtnContinue.onClick.RemoveAllListeners();
        BtnNext.onClick.RemoveAllListeners();
        BtnNextPage.onClick.RemoveAllListeners();
        BtnPreviousPage.onClick.RemoveAllListeners();
        IsButtonInit = false;
    }

    /// <summary>
    /// Builds the results once per match from the given records. Titles, overall scores and the MVP
    /// flag are computed before any data unit is spawned. The MVP step must follow the score step
    /// because it ranks OverAllScore. Each record then gets a data unit inside its team's
    /// container, and a team's container is created on that team's first record. Later calls return
    /// at once until ResetData clears IsDisplayInit.
    /// </summary>
    protected void InitDisplay(List<MatchResultData> data_list)
    {
        if (IsDisplayInit)
            return;

        UpdateTitle(data_list);
        UpdateOverAllScore(data_list);
        Update_MVP_OverallScore(data_list);
        foreach (var data in data_list)
        {
            // A team's container already exists once an earlier record of the same team was
            // placed; otherwise one is spawned and registered here.
            if (DictTeamDataContainer.TryGetValue(data.TeamID, out var team_data))
            {
                UI_MatchResultDataUnitContainer unit = team_data.SpawnDataUnit(data);
                DictDataUnit[data.GroupID] = unit;
            }
            else
            {
                UI_MatchResultDataUnitContainer unit = SpawnTeamDataContainer(data.TeamID).SpawnDataUnit(data);
                DictDataUnit[data.GroupID] = unit;
            }
        }
        // Containers are spawned in the order teams first appear, so they are sorted by TeamID and
        // their sibling order is reset to match. For example, teams spawned as 2 then 0 end up
        // with team 0 first under TeamDataSpawnContainer.
        ListTeamDataContainer.Sort((UI_MatchResultTeamDataContainer x, UI_MatchResultTeamDataContainer y) =>
        {
            return x.TeamID.CompareTo(y.TeamID);
        });
        for (int i = 0, len = ListTeamDataContainer.Count; i < len; ++i)
        {
            ListTeamDataContainer[i].transform.SetSiblingIndex(i);
        }
        foreach (var item in ListTeamDataContainer)
        {
            // Units inside each team are ordered by the container's own SortDataUnit.
            item.SortDataUnit();
        }
        IsDisplayInit = true;
    }
    /// <summary>
    /// Opens the results on the combat page. Only the first combat display of a match animates;
    /// reopening shows it without animation. The other page's panels are not hidden here.
    /// </summary>
    public void Display(List<MatchResultData> data_list, bool use_animation = true)
    {
        InitDisplay(data_list);
        CombatDataDisplay(!IsCombatDisplayInit && use_animation, false);
        _currentPageTag = PageTag.Combat;
    }
    /// <summary>
    /// Hides both panels of every data unit and then the container. BtnNext uses it when leaving
    /// for the next-level detail.
    /// </summary>
    private void Hide()
    {
        for (int i = 0; i < ListTeamDataContainer.Count; ++i)
        {
            for (int j = 0; j < ListTeamDataContainer[i].ListDataUnitContainer.Count; ++j)
            {
                ListTeamDataContainer[i].ListDataUnitContainer[j].Combat.Hide();
                ListTeamDataContainer[i].ListDataUnitContainer[j].Management.Hide();
            }
        }
        OverallContainer.gameObject.SetActive(false);
    }

    /// <summary>
    /// Instantiates a team container under TeamDataSpawnContainer, gives it the team ID, and
    /// registers it in both the dictionary and the list. A second call for the same team adds
    /// another list entry, while the dictionary points only at the newer container. InitDisplay
    /// avoids this by checking the dictionary first.
    /// </summary>
    public UI_MatchResultTeamDataContainer SpawnTeamDataContainer(int team_id)
    {
        var result = Instantiate(TeamDataContainerPrefab, TeamDataSpawnContainer.transform);
        result.UpdateTeamID(team_id);
        DictTeamDataContainer[team_id] = result;
        ListTeamDataContainer.Add(result);
        return result;
    }
    /// <summary>
    /// Counts one kill. w is the killer and l the victim; if either is not a TroopUnit, the call
    /// ends. A hero killer's group ID is appended to HeroKillGroupIDList. Any other killer adds one
    /// to the cavalry or the footman count, and every movement type other than cavalry is counted
    /// as footman.
    /// </summary>
    [OnMessage("WM_UI_MATCH_RESULT_ADD_KILL_COUNT")]
    protected void OnAddKillCount(object w = null, object l = null)
    {
        var killer = w as TroopUnit;
        var victim = l as TroopUnit;
        if (killer == null || victim == null)
        {
            return;
        }
        // Kills made by siege, carrier or any building unit type are not counted. The mask holds
        // those five flags, so a killer whose type shares any one of them is skipped, for example
        // a type that combines SIEGE with another flag.
        if ((killer.TroopUnitType & (TroopUnit.TroopUnitTypeEnum.SIEGE | TroopUnit.TroopUnitTypeEnum.CARRIER | TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT | TroopUnit.TroopUnitTypeEnum.FIRM_BUILDING_UNIT | TroopUnit.TroopUnitTypeEnum.IMMORTAL_BUILDING_UNIT)) != 0)
        {
            return;
        }
        int group_id = victim.GroupID;
        MatchResultData data;
        if (DictData.TryGetValue(group_id, out data))
        {
            if (killer.IsHero)
            {
                data.HeroKillGroupIDList.Add(killer.GroupID);
            }
            else
            {
                if (killer.TroopUnitMovementType == TroopUnit.TroopUnitMovementTypeEnum.CAVALRY)
                {
                    data.CavalryKillCount += 1;
                }
                else
                {
                    data.FootmanKillCount += 1;
                }
            }
        }
    }
    /// <summary>
    /// Records a key point event: w is the key point ID, and l is the group ID as a boxed int. A
    /// missing or non-int group ID, or an empty key point ID, is logged and dropped. If the group
    /// has a record, the ID is appended for scoring. If the key point database also knows the ID,
    /// the combat title counter of its TitleType grows by one.
    /// </summary>
    [OnMessage("WM_UI_MATCH_RESULT_ADD_KEY_POINT_INFO")]
    protected void OnAddKeyPointInfo(object w = null, object l = null)
    {
        // as int? yields a value only when l is a boxed int; any other type gives null and is
        // rejected below.
        int? group_id = l as int?;
        string key_point_id = w as string;

        if (group_id == null)
        {
            Debug.LogError("Can't add key point record to match result data. No GroupID to find corresponding data record to update.");
            return;
        }
        if (key_point_id == null || key_point_id == string.Empty)
        {
            Debug.LogError("Can't add key point record to match result data. Invalid Key Point ID.");
            return;
        }
        if (DictData.TryGetValue(group_id.Value, out var data))
        {
            data.KeyPointDataIDList.Add(key_point_id);
            if (Dict_KeyPointDataBase.TryGetValue(key_point_id, out var scr_obj))
            {
                data.CombatTitleDict[scr_obj.TitleType] += 1;
            }
        }
    }
    /// <summary>
    /// Counts one death for the troop's group. It skips siege, carrier and building unit types,
    /// using the same mask as kill counting. Heroes and other troops each add one in the same way.
    /// </summary>
    [OnMessage("WM_UI_MATCH_RESULT_ADD_DEAD_COUNT")]
    protected void OnAddDeadCount(object w = null, object l = null)
    {
        var troop = w as TroopUnit;
        if (troop == null)
        {
            return;
        }
        if ((troop.TroopUnitType & (TroopUnit.TroopUnitTypeEnum.SIEGE | TroopUnit.TroopUnitTypeEnum.CARRIER | TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT | TroopUnit.TroopUnitTypeEnum.FIRM_BUILDING_UNIT | TroopUnit.TroopUnitTypeEnum.IMMORTAL_BUILDING_UNIT)) != 0)
        {
            return;
        }

        int group_id = troop.GroupID;
        if (DictData.TryGetValue(group_id, out var data))
        {
            if (troop.IsHero)
            {
                data.DeadCount += 1;
            }
            else
            {
                data.DeadCount += 1;
            }
        }
    }
    /// <summary>
    /// Feeds one ability use into the title counters. The ability is fetched by ID from the current
    /// AbilityMgr. Its combat mark and its management mark each add one to the matching counter,
    /// unless the mark is NONE. One ability can therefore raise a counter in both dictionaries.
    /// Unknown IDs and a null record change nothing.
    /// </summary>
    protected void UpdateTitleFromAbilityID(string ability_id, MatchResultData target_data)
    {
        if (target_data == null)
        {
            return;
        }
        TroopAbilityBase ability = CurrentBaseT<AbilityMgr>.current.AbilityByID(ability_id);
        if (ability == null)
        {
            return;
        }
        if (ability.RecordMarkForCombatTitle != MatchResultData.CombatTitle.NONE)
        {
            target_data.CombatTitleDict[ability.RecordMarkForCombatTitle] += 1;
        }
        if (ability.RecordMarkForManagementTitle != MatchResultData.ManagementTitle.NONE)
        {
            target_data.ManagementTitleDict[ability.RecordMarkForManagementTitle] += 1;
        }
    }
    /// <summary>
    /// Records a used item ability: w is the ability ID, and l is the group ID as a boxed int. The
    /// ID is kept for the price sum in UpdateOverAllScore and is also fed to the title counters.
    /// </summary>
    [OnMessage("WM_UI_MATCH_RESULT_ADD_ITEM_ABILITY")]
    protected void OnAddItemAbility(object w = null, object l = null)
    {
        int? group_id = l as int?;
        string ability_id = w as string;
        if (group_id == null)
        {
            Debug.LogError("Can't add item ability record to match result data. No GroupID to find corresponding data record to update.");
            return;
        }
        if (ability_id == null || ability_id == string.Empty)
        {
            Debug.LogError("Can't add item ability record to match result data. Invalid Ability ID.");
            return;
        }
        if (DictData.TryGetValue(group_id.Value, out var data))
        {
            data.ItemAbilityIDList.Add(ability_id);
            UpdateTitleFromAbilityID(ability_id, data);
        }
    }
    /// <summary>
    /// Same validation and flow as OnAddItemAbility, but the ID goes to ConstructionAbilityIDList.
    /// </summary>
    [OnMessage("WM_UI_MATCH_RESULT_ADD_CONSTRUCTION_ABILITY")]
    protected void OnAddConstructionAbility(object w = null, object l = null)
    {
        int? group_id = l as int?;
        string ability_id = w as string;
        if (group_id == null)
        {
            Debug.LogError("Can't add construction ability record to match result data. No GroupID to find corresponding data record to update.");
            return;
        }
        if (ability_id == null || ability_id == string.Empty)
        {
            Debug.LogError("Can't add construction ability record to match result data. Invalid Ability ID.");
            return;
        }
        if (DictData.TryGetValue(group_id.Value, out var data))
        {
            data.ConstructionAbilityIDList.Add(ability_id);
            UpdateTitleFromAbilityID(ability_id, data);
        }
    }
    /// <summary>
    /// Same validation and flow as OnAddItemAbility, but the ID goes to SiegeMachineAbilityIDList.
    /// </summary>
    [OnMessage("WM_UI_MATCH_RESULT_ADD_SIEGE_MACHINE_ABILITY")]
    protected void OnAddSiegeMachineAbility(object w = null, object l = null)
    {
        int? group_id = l as int?;
        string ability_id = w as string;
        if (group_id == null)
        {
            Debug.LogError("Can't add siege machine ability record to match result data. No GroupID to find corresponding data record to update.");
            return;
        }
        if (ability_id == null || ability_id == string.Empty)
        {
            Debug.LogError("Can't add siege machine ability record to match result data. Invalid Ability ID.");
            return;
        }
        if (DictData.TryGetValue(group_id.Value, out var data))
        {
            data.SiegeMachineAbilityIDList.Add(ability_id);
            UpdateTitleFromAbilityID(ability_id, data);
        }
    }
    /// <summary>
    /// Merges a market goods list into DictMarketGoodsPrice, keeping the lowest price per ability
    /// ID. Equipment goods are priced under their siege weapon ability and consumables under their
    /// ability config; goods with neither are skipped. For example, offers of 120, then 90, then
    /// 150 for one ability leave 90.
    /// </summary>
    [OnMessage("WM_UI_MATCH_RESULT_UPDATE_MARKET_LIST")]
    protected void OnUpdateMarketList(object w = null, object l = null)
    {
        var goods_list = w as MarketGoodsList;
        if (goods_list == null || goods_list.ListGoods == null)
        {
            return;
        }
        // Each list is merged only once; sending the same list again returns here.
        if (ListRecordedGoodsListRef.Contains(goods_list))
        {
            return;
        }
        ListRecordedGoodsListRef.Add(goods_list);
        foreach (var goods in goods_list.ListGoods)
        {
            TroopAbilityBase scr_base = null;
            if (goods is MarketGoodsEquipmentItem equip_item)
            {
                scr_base = equip_item.TargetEquipment?.SiegeWeaponAbility?.GetComponent<TroopAbilityBase>();
            }
            else if (goods is MarketGoodsConsumableItem consume_item)
            {
                scr_base = consume_item.AbilityConfig;
            }
            if (scr_base == null)
            {
                continue;
            }
            if (DictMarketGoodsPrice.TryGetValue(scr_base.AbilityID, out int price))
            {
                // When the price is equal, the entry is rewritten with the same value, so the
                // stored price does not change.
                if (price >= goods.ItemPrice)
                {
                    DictMarketGoodsPrice[scr_base.AbilityID] = goods.ItemPrice;
                }
            }
            else
            {
                DictMarketGoodsPrice.Add(scr_base.AbilityID, goods.ItemPrice);
            }
        }
    }

    /// <summary>
    /// Copies each group's current coin amount into its record, replacing the earlier value rather
    /// than adding to it. Only a property of each stored record changes, not the dictionary itself,
    /// so writing while enumerating Keys is allowed.
    /// </summary>
    [OnMessage("WM_UI_MATCH_RESULT_UPDATE_COIN_ALL")]
    protected void OnUpdateCoinAll(object w = null, object l = null)
    {
        foreach (var group_id in DictData.Keys)
        {
            DictData[group_id].CoinCount = InGamePlayerResourcesMgr.GetPlayerResource(InGamePlayerResourcesMgr.EnumResourceType.Coin, group_id);
        }
    }

    /// <summary>
    /// Asks every record to recompute its combat and management values; which fields that touches
    /// is decided inside MatchResultData.
    /// </summary>
    [OnMessage("WM_UI_MATCH_RESULT_UPDATE_SCORE_ALL")]
    protected void OnUpdateScoreAll(object w = null, object l = null)
    {
        foreach (var group_id in DictData.Keys)
        {
            DictData[group_id].UpdateCombatCalData();
            DictData[group_id].UpdateManagementCalData();
        }
    }
    /// <summary>
    /// Sets IsTeamWin on each record from _winner_team_mask, using the record's TeamID, and returns
    /// the same list; a null list returns null. Records are changed in place, so a list copied from
    /// DictData.Values updates the stored records.
    /// </summary>
    protected List<MatchResultData> Update_TeamWinStatus(List<MatchResultData> data_list)
    {
        if (data_list == null)
        {
            return null;
        }
        foreach (var data in data_list)
        {
            data.IsTeamWin = GameServiceMgr.GetWinStatusFromMaskByTeamID(_winner_team_mask, data.TeamID);
        }
        return data_list;
    }
    /// <summary>
    /// Picks the War God. Records with at least one unit kill and at least one entry in
    /// HeroKillGroupIDList compete. A single pass keeps running highs for UnitKillCount and
    /// HeroKillCount. Whenever either high rises, the candidate list is emptied, and a record joins
    /// only if it is below neither high. A lone candidate wins outright, and several candidates are
    /// compared pairwise. The winner is dropped, not replaced by the runner-up, if it already holds
    /// a combat title.
    /// </summary>
    protected MatchResultData Find_Combat_War_God(List<MatchResultData> data_list)
    {
        MatchResultData result = null;
        List<MatchResultData> temp_data_list = new List<MatchResultData>();
        int temp_record = 0;
        int temp_record_2 = 0;
        foreach (var data in data_list)
        {
            if (data.UnitKillCount >= 1 && data.HeroKillGroupIDList.Count >= 1)
            {
                bool is_valid = true;
                if (data.UnitKillCount > temp_record)
                {
                    temp_data_list.Clear();
                    temp_record = data.UnitKillCount;
                }
                else if (data.UnitKillCount < temp_record)
                {
                    is_valid = false;
                }
                if (data.HeroKillCount > temp_record_2)
                {
                    temp_data_list.Clear();
                    temp_record_2 = data.HeroKillCount;
                }
                else if (data.HeroKillCount < temp_record_2)
                {
                    is_valid = false;
                }

                if (is_valid)
                {
                    temp_data_list.Add(data);
                }
            }
        }

        int len = temp_data_list.Count;
        if (len == 0)
        {
            return null;
        }
        else if (len == 1)
        {
            if (temp_data_list[0].CurrentCombatTitle != MatchResultData.CombatTitle.NONE)
            {
                return null;
            }
            return temp_data_list[0];
        }
        else
        {
            // Tie-break chain: more unit kills, then more cavalry kills, then more hero kills,
            // then fewer deaths, then a winning team, then the lower GroupID. For example, two
            // candidates equal on every count, groups 3 and 1, both on the winning team, give
            // group 1.
            result = temp_data_list[0];
            for (int i = 1; i < len; ++i)
            {
                if (temp_data_list[i].UnitKillCount < result.UnitKillCount)
                {
                    continue;
                }
                else if (temp_data_list[i].UnitKillCount > result.UnitKillCount)
                {
                    result = temp_data_list[i];
                    continue;
                }
                else
                {
                    if (temp_data_list[i].CavalryKillCount < result.CavalryKillCount)
                    {
                        continue;
                    }
                    else if (temp_data_list[i].CavalryKillCount > result.CavalryKillCount)
                    {
                        result = temp_data_list[i];
                        continue;
                    }
                    else
                    {
                        if (temp_data_list[i].HeroKillCount < result.HeroKillCount)
                        {
                            continue;
                        }
                        else if (temp_data_list[i].HeroKillCount > result.HeroKillCount)
                        {
                            result = temp_data_list[i];
                            continue;
                        }
                        else
                        {
                            if (temp_data_list[i].DeadCount > result.DeadCount)
                            {
                                continue;
                            }
                            else if (temp_data_list[i].DeadCount < result.DeadCount)
                            {
                                result = temp_data_list[i];
                                continue;
                            }
                            else
                            {
                                // Last step of the chain. A holder on a winning team is kept
                                // against a losing challenger, and a losing holder gives way to a
                                // winning one. When team status is equal, the challenger replaces
                                // the holder if its GroupID is lower or equal. With unique group
                                // IDs, this picks the lowest GroupID among the best team status,
                                // whatever the list order.
                                if (result.IsTeamWin && temp_data_list[i].IsTeamWin == false)
                                {
                                    continue;
                                }
                                else if ((result.IsTeamWin == false && temp_data_list[i].IsTeamWin) || temp_data_list[i].GroupID <= result.GroupID)
                                {
                                    result = temp_data_list[i];
                                    continue;
                                }
                            }
                        }
                    }
                }
            }
            // This check happens only at the end, so a picked record that already holds a combat
            // title blocks this title for everyone.
            if (result.CurrentCombatTitle != MatchResultData.CombatTitle.NONE)
            {
                return null;
            }
            return result;
        }
    }
    /// <summary>
    /// Gives the War God title to the record Find_Combat_War_God picked, if any, and returns that
    /// record.
    /// </summary>
    protected MatchResultData Update_Combat_War_God(List<MatchResultData> data_list)
    {
        var result = Find_Combat_War_God(data_list);
        if (result != null)
        {
            result.CurrentCombatTitle = MatchResultData.CombatTitle.WAR_GOD;
        }
        return result;
    }
    /// <summary>
    /// Picks Unrivalled: the most unit kills, with at least one required. Ties go to more cavalry
    /// kills, then more hero kills, then fewer deaths, then a winning team, then the lower GroupID.
    /// Because it runs after War God in UpdateTitle, if the picked record is already War God,
    /// nobody gets Unrivalled.
    /// </summary>
    protected MatchResultData Find_Combat_Unrivalled(List<MatchResultData> data_list)
    {
        MatchResultData result = null;
        List<MatchResultData> temp_data_list = new List<MatchResultData>();
        int temp_record = 0;
        foreach (var data in data_list)
        {
            if (data.UnitKillCount >= 1)
            {
                bool is_valid = true;
                if (data.UnitKillCount > temp_record)
                {
                    temp_data_list.Clear();
                    temp_record = data.UnitKillCount;
                }
                else if (data.UnitKillCount < temp_record)
                {
                    is_valid = false;
                }

                if (is_valid)
                {
                    temp_data_list.Add(data);
                }
            }
        }

        int len = temp_data_list.Count;
        if (len == 0)
        {
            return null;
        }
        else if (len == 1)
        {
            if (temp_data_list[0].CurrentCombatTitle != MatchResultData.CombatTitle.NONE)
            {
                return null;
            }
            return temp_data_list[0];
        }
        else
        {
            result = temp_data_list[0];
            for (int i = 1; i < len; ++i)
            {
                if (temp_data_list[i].CavalryKillCount < result.CavalryKillCount)
                {
                    continue;
                }
                else if (temp_data_list[i].CavalryKillCount > result.CavalryKillCount)
                {
                    result = temp_data_list[i];
                    continue;
                }
                else
                {
                    if (temp_data_list[i].HeroKillCount < result.HeroKillCount)
                    {
                        continue;
                    }
                    else if (temp_data_list[i].HeroKillCount > result.HeroKillCount)
                    {
                        result = temp_data_list[i];
                        continue;
                    }
                    else
                    {
                        if (temp_data_list[i].DeadCount > result.DeadCount)
                        {
                            continue;
                        }
                        else if (temp_data_list[i].DeadCount < result.DeadCount)
                        {
                            result = temp_data_list[i];
                            continue;
                        }
                        else
                        {
                            if (result.IsTeamWin && temp_data_list[i].IsTeamWin == false)
                            {
                                continue;
                            }
                            else if ((result.IsTeamWin == false && temp_data_list[i].IsTeamWin) || temp_data_list[i].GroupID <= result.GroupID)
                            {
                                result = temp_data_list[i];
                                continue;
                            }
                        }
                    }
                }
            }
            if (result.CurrentCombatTitle != MatchResultData.CombatTitle.NONE)
            {
                return null;
            }
            return result;
        }
    }
    /// <summary>
    /// Gives the Unrivalled title to the picked record, if any.
    /// </summary>
    protected MatchResultData Update_Combat_Unrivalled(List<MatchResultData> data_list)
    {
        var result = Find_Combat_Unrivalled(data_list);
        if (result != null)
        {
            result.CurrentCombatTitle = MatchResultData.CombatTitle.UNRIVALLED;
        }
        return result;
    }
    /// <summary>
    /// Picks Brave: the most hero kills by HeroKillCount, with at least one required. Ties go to
    /// more unit kills, then more cavalry kills, then fewer deaths, then a winning team, then the
    /// lower GroupID.
    /// </summary>
    protected MatchResultData Find_Combat_Brave(List<MatchResultData> data_list)
    {
        MatchResultData result = null;
        List<MatchResultData> temp_data_list = new List<MatchResultData>();
        int temp_record = 0;
        foreach (var data in data_list)
        {
            if (data.HeroKillCount >= 1)
            {
                bool is_valid = true;
                if (data.HeroKillCount > temp_record)
                {
                    temp_data_list.Clear();
                    temp_record = data.HeroKillCount;
                }
                else if (data.HeroKillCount < temp_record)
                {
                    is_valid = false;
                }

                if (is_valid)
                {
                    temp_data_list.Add(data);
                }
            }
        }

        int len = temp_data_list.Count;
        if (len == 0)
        {
            return null;
        }
        else if (len == 1)
        {
            if (temp_data_list[0].CurrentCombatTitle != MatchResultData.CombatTitle.NONE)
            {
                return null;
            }
            return temp_data_list[0];
        }
        else
        {
            result = temp_data_list[0];
            for (int i = 1; i < len; ++i)
            {
                if (temp_data_list[i].UnitKillCount < result.UnitKillCount)
                {
                    continue;
                }
                else if (temp_data_list[i].UnitKillCount > result.UnitKillCount)
                {
                    result = temp_data_list[i];
                    continue;
                }
                else
                {
                    if (temp_data_list[i].CavalryKillCount < result.CavalryKillCount)
                    {
                        continue;
                    }
                    else if (temp_data_list[i].CavalryKillCount > result.CavalryKillCount)
                    {
                        result = temp_data_list[i];
                        continue;
                    }
                    else
                    {
                        if (temp_data_list[i].DeadCount > result.DeadCount)
                        {
                            continue;
                        }
                        else if (temp_data_list[i].DeadCount < result.DeadCount)
                        {
                            result = temp_data_list[i];
                            continue;
                        }
                        else
                        {
                            if (result.IsTeamWin && temp_data_list[i].IsTeamWin == false)
                            {
                                continue;
                            }
                            else if ((result.IsTeamWin == false && temp_data_list[i].IsTeamWin) || temp_data_list[i].GroupID <= result.GroupID)
                            {
                                result = temp_data_list[i];
                                continue;
                            }
                        }
                    }
                }
            }
            if (result.CurrentCombatTitle != MatchResultData.CombatTitle.NONE)
            {
                return null;
            }
            return result;
        }
    }
    /// <summary>
    /// Gives the Brave title to the picked record, if any.
    /// </summary>
    protected MatchResultData Update_Combat_Brave(List<MatchResultData> data_list)
    {
        var result = Find_Combat_Brave(data_list);
        if (result != null)
        {
            result.CurrentCombatTitle = MatchResultData.CombatTitle.BRAVE;
        }
        return result;
    }
    /// <summary>
    /// Picks Unstoppable from the UNSTOPPABLE counter in CombatTitleDict, which key points and
    /// abilities raise. The highest count of at least one wins, and a record without the key is
    /// skipped. Ties go straight to a winning team and then to the lower GroupID.
    /// </summary>
    protected MatchResultData Find_Combat_Unstoppable(List<MatchResultData> data_list)
    {
        MatchResultData result = null;
        List<MatchResultData> temp_data_list = new List<MatchResultData>();
        int temp_record = 0;
        foreach (var data in data_list)
        {
            if (data.CombatTitleDict.TryGetValue(MatchResultData.CombatTitle.UNSTOPPABLE, out var record_count) && record_count >= 1)
            {
                bool is_valid = true;
                if (record_count > temp_record)
                {
                    temp_data_list.Clear();
                    temp_record = record_count;
                }
                else if (record_count < temp_record)
                {
                    is_valid = false;
                }

                if (is_valid)
                {
                    temp_data_list.Add(data);
                }
            }
        }

        int len = temp_data_list.Count;
        if (len == 0)
        {
            return null;
        }
        else if (len == 1)
        {
            if (temp_data_list[0].CurrentCombatTitle != MatchResultData.CombatTitle.NONE)
            {
                return null;
            }
            return temp_data_list[0];
        }
        else
        {
            result = temp_data_list[0];
            for (int i = 1; i < len; ++i)
            {
                if (result.IsTeamWin && temp_data_list[i].IsTeamWin == false)
                {
                    continue;
                }
                else if ((result.IsTeamWin == false && temp_data_list[i].IsTeamWin) || temp_data_list[i].GroupID <= result.GroupID)
                {
                    result = temp_data_list[i];
                    continue;
                }
            }

            if (result.CurrentCombatTitle != MatchResultData.CombatTitle.NONE)
            {
                return null;
            }
            return result;
        }
    }
    /// <summary>
    /// Gives the Unstoppable title to the picked record, if any.
    /// </summary>
    protected MatchResultData Update_Combat_Unstoppable(List<MatchResultData> data_list)
    {
        var result = Find_Combat_Unstoppable(data_list);
        if (result != null)
        {
            result.CurrentCombatTitle = MatchResultData.CombatTitle.UNSTOPPABLE;
        }
        return result;
    }
    /// <summary>
    /// Same selection as Find_Combat_Unstoppable, applied to the DEVASTOR counter.
    /// </summary>
    protected MatchResultData Find_Combat_Devastor(List<MatchResultData> data_list)
    {
        MatchResultData result = null;
        List<MatchResultData> temp_data_list = new List<MatchResultData>();
        int temp_record = 0;
        foreach (var data in data_list)
        {
            if (data.CombatTitleDict.TryGetValue(MatchResultData.CombatTitle.DEVASTOR, out var record_count) && record_count >= 1)
            {
                bool is_valid = true;
                if (record_count > temp_record)
                {
                    temp_data_list.Clear();
                    temp_record = record_count;
                }
                else if (record_count < temp_record)
                {
                    is_valid = false;
                }

                if (is_valid)
                {
                    temp_data_list.Add(data);
                }
            }
        }

        int len = temp_data_list.Count;
        if (len == 0)
        {
            return null;
        }
        else if (len == 1)
        {
            if (temp_data_list[0].CurrentCombatTitle != MatchResultData.CombatTitle.NONE)
            {
                return null;
            }
            return temp_data_list[0];
        }
        else
        {
            result = temp_data_list[0];
            for (int i = 1; i < len; ++i)
            {
                if (result.IsTeamWin && temp_data_list[i].IsTeamWin == false)
                {
                    continue;
                }
                else if ((result.IsTeamWin == false && temp_data_list[i].IsTeamWin) || temp_data_list[i].GroupID <= result.GroupID)
                {
                    result = temp_data_list[i];
                    continue;
                }
            }

            if (result.CurrentCombatTitle != MatchResultData.CombatTitle.NONE)
            {
                return null;
            }
            return result;
        }
    }
    /// <summary>
    /// Gives the Devastor title to the picked record, if any.
    /// </summary>
    protected MatchResultData Update_Combat_Devastor(List<MatchResultData> data_list)
    {
        var result = Find_Combat_Devastor(data_list);
        if (result != null)
        {
            result.CurrentCombatTitle = MatchResultData.CombatTitle.DEVASTOR;
        }
        return result;
    }
    /// <summary>
    /// Picks Centurion among records with at least 50 unit kills. Records with deaths are ranked by
    /// the integer ratio of kills to deaths in temp_set3. Both sets are merged, and the merged
    /// candidates are decided only by a winning team and then the lower GroupID, so a deathless
    /// record competes on equal terms with the best-ratio records.
    /// </summary>
    protected MatchResultData Find_Combat_Centurion(List<MatchResultData> data_list)
    {
        MatchResultData result = null;
        List<MatchResultData> temp_data_list = new List<MatchResultData>();
        HashSet<MatchResultData> temp_set = new HashSet<MatchResultData>();
        HashSet<MatchResultData> temp_set2 = new HashSet<MatchResultData>();
        HashSet<MatchResultData> temp_set3 = new HashSet<MatchResultData>();
        int temp_radio_record = 0;
        foreach (var data in data_list)
        {
            if (data.UnitKillCount >= 50)
            {
                bool is_valid = true;
                // Besides routing deathless records, this branch keeps the division below from
                // dividing by zero.
                if (data.DeadCount == 0)
                {
                    temp_set2.Add(data);
                }
                else
                {
                    // This is integer division: 57 kills and 10 deaths give 5, and 120 kills and
                    // 25 deaths give 4.
                    int temp_radio = data.UnitKillCount / data.DeadCount;
                    // A ratio of at least 5 that beats the running high empties temp_set3 and
                    // becomes the new high. A ratio below the high is left out.
                    if (temp_radio > temp_radio_record && temp_radio >= 5)
                    {
                        temp_set3.Clear();
                        temp_radio_record = temp_radio;
                    }
                    else if (temp_radio < temp_radio_record)
                    {
                        is_valid = false;
                    }
                }

                if (is_valid)
                {
                    temp_set3.Add(data);
                }
            }
        }
        // A deathless record is added to temp_set2 and, since is_valid stays true, to temp_set3 as
        // well. Keeping it in temp_set2 means a later clear of temp_set3 cannot remove it, and the
        // union keeps it only once.
        temp_set.UnionWith(temp_set2);
        temp_set.UnionWith(temp_set3);
        // HashSet order is not defined, but the tie-break below depends only on team status and
        // GroupID, so with unique group IDs the pick does not depend on that order.
        temp_data_list = temp_set.ToList<MatchResultData>();

        int len = temp_data_list.Count;
        if (len == 0)
        {
            return null;
        }
        else if (len == 1)
        {
            if (temp_data_list[0].CurrentCombatTitle != MatchResultData.CombatTitle.NONE)
            {
                return null;
            }
            return temp_data_list[0];
        }
        else
        {
            result = temp_data_list[0];
            for (int i = 1; i < len; ++i)
            {
                if (result.IsTeamWin && temp_data_list[i].IsTeamWin == false)
                {
                    continue;
                }
                else if ((result.IsTeamWin == false && temp_data_list[i].IsTeamWin) || temp_data_list[i].GroupID <= result.GroupID)
                {
                    result = temp_data_list[i];
                    continue;
                }
            }

            if (result.CurrentCombatTitle != MatchResultData.CombatTitle.NONE)
            {
                return null;
            }
            return result;
        }
    }
    /// <summary>
    /// Gives the Centurion title to the picked record, if any.
    /// </summary>
    protected MatchResultData Update_Combat_Centurion(List<MatchResultData> data_list)
    {
        var result = Find_Combat_Centurion(data_list);
        if (result != null)
        {
            result.CurrentCombatTitle = MatchResultData.CombatTitle.CENTURION;
        }
        return result;
    }
    /// <summary>
    /// Picks Dautless: the most deaths, with at least one required. Ties go to a winning team and
    /// then to the lower GroupID.
    /// </summary>
    protected MatchResultData Find_Combat_Dautless(List<MatchResultData> data_list)
    {
        MatchResultData result = null;
        List<MatchResultData> temp_data_list = new List<MatchResultData>();
        int temp_record = 0;
        foreach (var data in data_list)
        {
            if (data.DeadCount >= 1)
            {
                bool is_valid = true;
                if (data.DeadCount > temp_record)
                {
                    temp_data_list.Clear();
                    temp_record = data.DeadCount;
                }
                else if (data.DeadCount < temp_record)
                {
                    is_valid = false;
                }

                if (is_valid)
                {
                    temp_data_list.Add(data);
                }
            }
        }

        int len = temp_data_list.Count;
        if (len == 0)
        {
            return null;
        }
        else if (len == 1)
        {
            if (temp_data_list[0].CurrentCombatTitle != MatchResultData.CombatTitle.NONE)
            {
                return null;
            }
            return temp_data_list[0];
        }
        else
        {
            result = temp_data_list[0];
            for (int i = 1; i < len; ++i)
            {
                if (result.IsTeamWin && temp_data_list[i].IsTeamWin == false)
                {
                    continue;
                }
                else if ((result.IsTeamWin == false && temp_data_list[i].IsTeamWin) || temp_data_list[i].GroupID <= result.GroupID)
                {
                    result = temp_data_list[i];
                    continue;
                }
            }

            if (result.CurrentCombatTitle != MatchResultData.CombatTitle.NONE)
            {
                return null;
            }
            return result;
        }
    }
    /// <summary>
    /// Gives the Dautless title to the picked record, if any.
    /// </summary>
    protected MatchResultData Update_Combat_Dautless(List<MatchResultData> data_list)
    {
        var result = Find_Combat_Dautless(data_list);
        if (result != null)
        {
            result.CurrentCombatTitle = MatchResultData.CombatTitle.DAUTLESS;
        }
        return result;
    }

    /// <summary>
    /// Picks Pyromania from the PYROMANIA counter in ManagementTitleDict. Only counts of 6 or more
    /// compete; the highest wins, and ties go to a winning team, then the lower GroupID. It checks
    /// CurrentManagementTitle rather than the combat title, so one record can hold one combat and
    /// one management title.
    /// </summary>
    protected MatchResultData Find_Management_Pyromania(List<MatchResultData> data_list)
    {
        MatchResultData result = null;
        List<MatchResultData> temp_data_list = new List<MatchResultData>();
        int temp_record = 0;
        foreach (var data in data_list)
        {
            if (data.ManagementTitleDict.TryGetValue(MatchResultData.ManagementTitle.PYROMANIA, out var record_count) && record_count >= 6)
            {
                bool is_valid = true;
                if (record_count > temp_record)
                {
                    temp_data_list.Clear();
                    temp_record = record_count;
                }
                else if (record_count < temp_record)
                {
                    is_valid = false;
                }

                if (is_valid)
                {
                    temp_data_list.Add(data);
                }
            }
        }

        int len = temp_data_list.Count;
        if (len == 0)
        {
            return null;
        }
        else if (len == 1)
        {
            if (temp_data_list[0].CurrentManagementTitle != MatchResultData.ManagementTitle.NONE)
            {
                return null;
            }
            return temp_data_list[0];
        }
        else
        {
            result = temp_data_list[0];
            for (int i = 1; i < len; ++i)
            {
                if (result.IsTeamWin && temp_data_list[i].IsTeamWin == false)
                {
                    continue;
                }
                else if ((result.IsTeamWin == false && temp_data_list[i].IsTeamWin) || temp_data_list[i].GroupID <= result.GroupID)
                {
                    result = temp_data_list[i];
                    continue;
                }
            }

            if (result.CurrentManagementTitle != MatchResultData.ManagementTitle.NONE)
            {
                return null;
            }
            return result;
        }
    }
    /// <summary>
    /// Gives the Pyromania title to the picked record, if any.
    /// </summary>
    protected MatchResultData Update_Management_Pyromania(List<MatchResultData> data_list)
    {
        var result = Find_Management_Pyromania(data_list);
        if (result != null)
        {
            result.CurrentManagementTitle = MatchResultData.ManagementTitle.PYROMANIA;
        }
        return result;
    }
    /// <summary>
    /// Same selection as Find_Management_Pyromania, applied to the REGENERATOR counter, with the
    /// same minimum of 6.
    /// </summary>
    protected MatchResultData Find_Management_Regenerator(List<MatchResultData> data_list)
    {
        MatchResultData result = null;
        List<MatchResultData> temp_data_list = new List<MatchResultData>();
        int temp_record = 0;
        foreach (var data in data_list)
        {
            if (data.ManagementTitleDict.TryGetValue(MatchResultData.ManagementTitle.REGENERATOR, out var record_count) && record_count >= 6)
            {
                bool is_valid = true;
                if (record_count > temp_record)
                {
                    temp_data_list.Clear();
                    temp_record = record_count;
                }
                else if (record_count < temp_record)
                {
                    is_valid = false;
                }

                if (is_valid)
                {
                    temp_data_list.Add(data);
                }
            }
        }

        int len = temp_data_list.Count;
        if (len == 0)
        {
            return null;
        }
        else if (len == 1)
        {
            if (temp_data_list[0].CurrentManagementTitle != MatchResultData.ManagementTitle.NONE)
            {
                return null;
            }
            return temp_data_list[0];
        }
        else
        {
            result = temp_data_list[0];
            for (int i = 1; i < len; ++i)
            {
                if (result.IsTeamWin && temp_data_list[i].IsTeamWin == false)
                {
                    continue;
                }
                else if ((result.IsTeamWin == false && temp_data_list[i].IsTeamWin) || temp_data_list[i].GroupID <= result.GroupID)
                {
                    result = temp_data_list[i];
                    continue;
                }
            }

            if (result.CurrentManagementTitle != MatchResultData.ManagementTitle.NONE)
            {
                return null;
            }
            return result;
        }
    }
    /// <summary>
    /// Gives the Regenerator title to the picked record, if any.
    /// </summary>
    protected MatchResultData Update_Management_Regenerator(List<MatchResultData> data_list)
    {
        var result = Find_Management_Regenerator(data_list);
        if (result != null)
        {
            result.CurrentManagementTitle = MatchResultData.ManagementTitle.REGENERATOR;
        }
        return result;
    }
    /// <summary>
    /// Picks Builder God: the highest ConstructionCount, with at least 16 required. Ties go to a
    /// winning team, then the lower GroupID.
    /// </summary>
    protected MatchResultData Find_Management_Builder_God(List<MatchResultData> data_list)
    {
        MatchResultData result = null;
        List<MatchResultData> temp_data_list = new List<MatchResultData>();
        int temp_record = 0;
        foreach (var data in data_list)
        {
            if (data.ConstructionCount >= 16)
            {
                bool is_valid = true;
                if (data.ConstructionCount > temp_record)
                {
                    temp_data_list.Clear();
                    temp_record = data.ConstructionCount;
                }
                else if (data.ConstructionCount < temp_record)
                {
                    is_valid = false;
                }

                if (is_valid)
                {
                    temp_data_list.Add(data);
                }
            }
        }

        int len = temp_data_list.Count;
        if (len == 0)
        {
            return null;
        }
        else if (len == 1)
        {
            if (temp_data_list[0].CurrentManagementTitle != MatchResultData.ManagementTitle.NONE)
            {
                return null;
            }
            return temp_data_list[0];
        }
        else
        {
            result = temp_data_list[0];
            for (int i = 1; i < len; ++i)
            {
                if (result.IsTeamWin && temp_data_list[i].IsTeamWin == false)
                {
                    continue;
                }
                else if ((result.IsTeamWin == false && temp_data_list[i].IsTeamWin) || temp_data_list[i].GroupID <= result.GroupID)
                {
                    result = temp_data_list[i];
                    continue;
                }
            }

            if (result.CurrentManagementTitle != MatchResultData.ManagementTitle.NONE)
            {
                return null;
            }
            return result;
        }
    }
    /// <summary>
    /// Gives the Builder God title to the picked record, if any.
    /// </summary>
    protected MatchResultData Update_Management_Builder_God(List<MatchResultData> data_list)
    {
        var result = Find_Management_Builder_God(data_list);
        if (result != null)
        {
            result.CurrentManagementTitle = MatchResultData.ManagementTitle.BUILDER_GOD;
        }
        return result;
    }
    /// <summary>
    /// Same selection as Find_Management_Pyromania, applied to the TRAPPER counter, with a minimum
    /// of 6.
    /// </summary>
    protected MatchResultData Find_Management_Trapper(List<MatchResultData> data_list)
    {
        MatchResultData result = null;
        List<MatchResultData> temp_data_list = new List<MatchResultData>();
        int temp_record = 0;
        foreach (var data in data_list)
        {
            if (data.ManagementTitleDict.TryGetValue(MatchResultData.ManagementTitle.TRAPPER, out var record_count) && record_count >= 6)
            {
                bool is_valid = true;
                if (record_count > temp_record)
                {
                    temp_data_list.Clear();
                    temp_record = record_count;
                }
                else if (record_count < temp_record)
                {
                    is_valid = false;
                }

                if (is_valid)
                {
                    temp_data_list.Add(data);
                }
            }
        }

        int len = temp_data_list.Count;
        if (len == 0)
        {
            return null;
        }
        else if (len == 1)
        {
            if (temp_data_list[0].CurrentManagementTitle != MatchResultData.ManagementTitle.NONE)
            {
                return null;
            }
            return temp_data_list[0];
        }
        else
        {
            result = temp_data_list[0];
            for (int i = 1; i < len; ++i)
            {
                if (result.IsTeamWin && temp_data_list[i].IsTeamWin == false)
                {
                    continue;
                }
                else if ((result.IsTeamWin == false && temp_data_list[i].IsTeamWin) || temp_data_list[i].GroupID <= result.GroupID)
                {
                    result = temp_data_list[i];
                    continue;
                }
            }

            if (result.CurrentManagementTitle != MatchResultData.ManagementTitle.NONE)
            {
                return null;
            }
            return result;
        }
    }
    /// <summary>
    /// Gives the Trapper title to the picked record, if any.
    /// </summary>
    protected MatchResultData Update_Management_Trapper(List<MatchResultData> data_list)
    {
        var result = Find_Management_Trapper(data_list);
        if (result != null)
        {
            result.CurrentManagementTitle = MatchResultData.ManagementTitle.TRAPPER;
        }
        return result;
    }
    /// <summary>
    /// Same selection as Find_Management_Pyromania, applied to the BLOCKER counter, with a minimum
    /// of 6.
    /// </summary>
    protected MatchResultData Find_Management_Blocker(List<MatchResultData> data_list)
    {
        MatchResultData result = null;
        List<MatchResultData> temp_data_list = new List<MatchResultData>();
        int temp_record = 0;
        foreach (var data in data_list)
        {
            if (data.ManagementTitleDict.TryGetValue(MatchResultData.ManagementTitle.BLOCKER, out var record_count) && record_count >= 6)
            {
                bool is_valid = true;
                if (record_count > temp_record)
                {
                    temp_data_list.Clear();
                    temp_record = record_count;
                }
                else if (record_count < temp_record)
                {
                    is_valid = false;
                }

                if (is_valid)
                {
                    temp_data_list.Add(data);
                }
            }
        }

        int len = temp_data_list.Count;
        if (len == 0)
        {
            return null;
        }
        else if (len == 1)
        {
            if (temp_data_list[0].CurrentManagementTitle != MatchResultData.ManagementTitle.NONE)
            {
                return null;
            }
            return temp_data_list[0];
        }
        else
        {
            result = temp_data_list[0];
            for (int i = 1; i < len; ++i)
            {
                if (result.IsTeamWin && temp_data_list[i].IsTeamWin == false)
                {
                    continue;
                }
                else if ((result.IsTeamWin == false && temp_data_list[i].IsTeamWin) || temp_data_list[i].GroupID <= result.GroupID)
                {
                    result = temp_data_list[i];
                    continue;
                }
            }

            if (result.CurrentManagementTitle != MatchResultData.ManagementTitle.NONE)
            {
                return null;
            }
            return result;
        }
    }
    /// <summary>
    /// Gives the Blocker title to the picked record, if any.
    /// </summary>
    protected MatchResultData Update_Management_Blocker(List<MatchResultData> data_list)
    {
        var result = Find_Management_Blocker(data_list);
        if (result != null)
        {
            result.CurrentManagementTitle = MatchResultData.ManagementTitle.BLOCKER;
        }
        return result;
    }
    /// <summary>
    /// Picks Machine Crafter: the highest SiegeCount, with at least 4 required. Ties go to a
    /// winning team, then the lower GroupID.
    /// </summary>
    protected MatchResultData Find_Management_Machine_Crafter(List<MatchResultData> data_list)
    {
        MatchResultData result = null;
        List<MatchResultData> temp_data_list = new List<MatchResultData>();
        int temp_record = 0;
        foreach (var data in data_list)
        {
            if (data.SiegeCount >= 4)
            {
                bool is_valid = true;
                if (data.SiegeCount > temp_record)
                {
                    temp_data_list.Clear();
                    temp_record = data.SiegeCount;
                }
                else if (data.SiegeCount < temp_record)
                {
                    is_valid = false;
                }

                if (is_valid)
                {
                    temp_data_list.Add(data);
                }
            }
        }

        int len = temp_data_list.Count;
        if (len == 0)
        {
            return null;
        }
        else if (len == 1)
        {
            if (temp_data_list[0].CurrentManagementTitle != MatchResultData.ManagementTitle.NONE)
            {
                return null;
            }
            return temp_data_list[0];
        }
        else
        {
            result = temp_data_list[0];
            for (int i = 1; i < len; ++i)
            {
                if (result.IsTeamWin && temp_data_list[i].IsTeamWin == false)
                {
                    continue;
                }
                else if ((result.IsTeamWin == false && temp_data_list[i].IsTeamWin) || temp_data_list[i].GroupID <= result.GroupID)
                {
                    result = temp_data_list[i];
                    continue;
                }
            }

            if (result.CurrentManagementTitle != MatchResultData.ManagementTitle.NONE)
            {
                return null;
            }
            return result;
        }
    }
    /// <summary>
    /// Gives the Machine Crafter title to the picked record, if any.
    /// </summary>
    protected MatchResultData Update_Management_Machine_Crafter(List<MatchResultData> data_list)
    {
        var result = Find_Management_Machine_Crafter(data_list);
        if (result != null)
        {
            result.CurrentManagementTitle = MatchResultData.ManagementTitle.MACHINE_CRAFTER;
        }
        return result;
    }
    /// <summary>
    /// Picks Billionaire: the highest CoinCount, with at least 4001 required, so 4000 coins is not
    /// enough. CoinCount is the value last copied by OnUpdateCoinAll. Ties go to a winning team,
    /// then the lower GroupID.
    /// </summary>
    protected MatchResultData Find_Management_Billionaire(List<MatchResultData> data_list)
    {
        MatchResultData result = null;
        List<MatchResultData> temp_data_list = new List<MatchResultData>();
        int temp_record = 0;
        foreach (var data in data_list)
        {
            if (data.CoinCount >= 4001)
            {
                bool is_valid = true;
                if (data.CoinCount > temp_record)
                {
                    temp_data_list.Clear();
                    temp_record = data.CoinCount;
                }
                else if (data.CoinCount < temp_record)
                {
                    is_valid = false;
                }

                if (is_valid)
                {
                    temp_data_list.Add(data);
                }
            }
        }

        int len = temp_data_list.Count;
        if (len == 0)
        {
            return null;
        }
        else if (len == 1)
        {
            if (temp_data_list[0].CurrentManagementTitle != MatchResultData.ManagementTitle.NONE)
            {
                return null;
            }
            return temp_data_list[0];
        }
        else
        {
            result = temp_data_list[0];
            for (int i = 1; i < len; ++i)
            {
                if (result.IsTeamWin && temp_data_list[i].IsTeamWin == false)
                {
                    continue;
                }
                else if ((result.IsTeamWin == false && temp_data_list[i].IsTeamWin) || temp_data_list[i].GroupID <= result.GroupID)
                {
                    result = temp_data_list[i];
                    continue;
                }
            }

            if (result.CurrentManagementTitle != MatchResultData.ManagementTitle.NONE)
            {
                return null;
            }
            return result;
        }
    }
    /// <summary>
    /// Gives the Billionaire title to the picked record, if any.
    /// </summary>
    protected MatchResultData Update_Management_Billionaire(List<MatchResultData> data_list)
    {
        var result = Find_Management_Billionaire(data_list);
        if (result != null)
        {
            result.CurrentManagementTitle = MatchResultData.ManagementTitle.BILLIONAIRE;
        }
        return result;
    }
    /// <summary>
    /// Assigns titles in a fixed order, combat titles first and then management titles. Within each
    /// kind, a record keeps the first title it gets. A later title whose pick already holds one
    /// goes to nobody, so this order sets precedence: War God before Unrivalled before Brave, and
    /// so on. IsTeamWin should already be set by a result message, because the tie-breaks read it.
    /// </summary>
    protected void UpdateTitle(List<MatchResultData> data_list)
    {
        Update_Combat_War_God(data_list);
        Update_Combat_Unrivalled(data_list);
        Update_Combat_Brave(data_list);
        Update_Combat_Unstoppable(data_list);
        Update_Combat_Devastor(data_list);
        Update_Combat_Centurion(data_list);
        Update_Combat_Dautless(data_list);
        Update_Management_Pyromania(data_list);
        Update_Management_Regenerator(data_list);
        Update_Management_Builder_God(data_list);
        Update_Management_Trapper(data_list);
        Update_Management_Blocker(data_list);
        Update_Management_Machine_Crafter(data_list);
        Update_Management_Billionaire(data_list);
    }

    /// <summary>
    /// Computes OverAllScore for each record. masp_team_count is the largest number of groups with
    /// IDs 0 to 7 found in any team, never below 1. team_count is the size of the record's own
    /// team, counting all its groups. The score adds net unit kills, hero kills, key points scaled
    /// by team size, the lowest market prices of every used ability, and 5% of coins, then applies
    /// a bonus for teams smaller than the largest.
    /// </summary>
    protected void UpdateOverAllScore(List<MatchResultData> data_list)
    {
        var all_teams = CurrentBaseT<TroopTeamMgr>.current.GetAllTeams();
        int masp_team_count = 1;
        foreach (var team_id in all_teams)
        {
            var list = CurrentBaseT<TroopTeamMgr>.current._GetAllGroupsInTeam(team_id).ToList<int>();
            int temp_masp_team_count = 0;
            foreach (var group_id in list)
            {
                // Only group IDs 0 to 7 count toward the largest team size.
                if (group_id >= 0 && group_id <= 7)
                {
                    ++temp_masp_team_count;
                }
            }
            if (temp_masp_team_count > masp_team_count)
            {
                masp_team_count = temp_masp_team_count;
            }
        }

        foreach (var data in data_list)
        {
            // This counts every group in the team, not just IDs 0 to 7.
            int team_count = CurrentBaseT<TroopTeamMgr>.current._GetAllGroupsInTeam(data.TeamID).Count;
            int temp_push_call_count = 0;
            int temp_building_count = 0;

            // The continue statements inside the switch move on to the next key point ID.
            foreach (var item in data.KeyPointDataIDList)
            {
                switch (item)
                {
                    case ID_BEACON_TOWER_DESTROY:
                        ++temp_building_count;
                        continue;
                    case ID_STOCK_DESTROY:
                        ++temp_building_count;
                        continue;
                    case ID_PUSH_CAR_ARRIVE:
                        ++temp_push_call_count;
                        continue;
                    default:
                        continue;
                }
            }
            // Each recorded use adds the lowest known price for that ability, so an ability used
            // three times adds its price three times. Abilities never seen in a market list add 0.
            int item_use_sum = 0;
            foreach (var item_ability_id in data.ItemAbilityIDList)
            {
                item_use_sum += DictMarketGoodsPrice.TryGetValue(item_ability_id, out int price) ? price : 0;
            }
            foreach (var construction_id in data.ConstructionAbilityIDList)
            {
                item_use_sum += DictMarketGoodsPrice.TryGetValue(construction_id, out int price) ? price : 0;
            }
            foreach (var machine_id in data.SiegeMachineAbilityIDList)
            {
                item_use_sum += DictMarketGoodsPrice.TryGetValue(machine_id, out int price) ? price : 0;
            }
            // Worked example: 10 unit kills, 4 deaths, 1 hero kill, one push car, one beacon
            // tower, team_count 2, item_use_sum 300 and 1000 coins. That gives 6*25=150, +150,
            // +(150+275)*max(1, 1.4)=595, +300, +50, for a total of 1245. Net kills below zero
            // count as 0.
            float temp_score = Mathf.Max((data.UnitKillCount - data.DeadCount), 0) * 25 + data.HeroKillCount * 150 + (temp_push_call_count * 150 + temp_building_count * 275) * Mathf.Max(1, 0.7f * team_count) + item_use_sum + data.CoinCount * 0.05f;
            // team_count / masp_team_count is integer division. With 2 and 4 it is 0, and the
            // score is multiplied by 1.3. With 4 and 4, or 5 and 4, it is 1, and the score stays
            // as it is.
            data.OverAllScore = temp_score * (1 + (1 - team_count / masp_team_count) * 0.3f);
        }
    }

    /// <summary>
    /// Picks the MVP: the highest OverAllScore among records on a winning team only, returning null
    /// if no record has IsTeamWin. Scores must match exactly to count as a tie, and ties go to the
    /// lowest GroupID. Unlike the titles, no earlier title blocks this pick.
    /// </summary>
    protected MatchResultData Find_MVP_OverallScore(List<MatchResultData> data_list)
    {
        MatchResultData result = null;
        List<MatchResultData> temp_data_list = new List<MatchResultData>();
        // Starts at -1 so that a first eligible record with a score of 0 still becomes the leader.
        float temp_record = -1;
        // Nothing in this method changes it, so records on losing teams are always skipped.
        bool judge_by_team_win = true;
        foreach (var data in data_list)
        {
            if (judge_by_team_win && data.IsTeamWin == false)
            {
                continue;
            }
            bool is_valid = true;
            if (data.OverAllScore > temp_record)
            {
                temp_data_list.Clear();
                temp_record = data.OverAllScore;
            }
            else if (data.OverAllScore < temp_record)
            {
                is_valid = false;
            }

            if (is_valid)
            {
                temp_data_list.Add(data);
            }
        }

        int len = temp_data_list.Count;
        // Fewer than two candidates: none gives null, and one wins outright.
        if (len < 2)
        {
            if (len == 0)
            {
                return null;
            }
            return temp_data_list[0];
        }
        else
        {
            result = temp_data_list[0];
            for (int i = 1; i < len; ++i)
            {
                // A lower or equal GroupID replaces the holder, so the lowest GroupID among tied
                // scores wins.
                if (temp_data_list[i].GroupID <= result.GroupID)
                {
                    result = temp_data_list[i];
                    continue;
                }
            }
        }
        return result;
    }
    /// <summary>
    /// Marks the chosen record with IsHighestOverAllScore and returns it, or returns null when
    /// there is none.
    /// </summary>
    protected MatchResultData Update_MVP_OverallScore(List<MatchResultData> data_list)
    {
        var index = Find_MVP_OverallScore(data_list);
        if (index != null)
        {
            index.IsHighestOverAllScore = true;
        }
        return index;
    }
    /// <summary>
    /// Registers the OnMessage handlers and starts CoStart, so the records are built once the game
    /// starts.
    /// </summary>
    protected void OnEnable()
    {
        Share<MessageCenter>.shared.Register(this, true);
        StopCoroutine("CoStart");
        StartCoroutine(CoStart());
    }
    /// <summary>
    /// Unregisters from the message center when the component is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        Share<MessageCenter>.shared.UnRegister(this, false);
    }

    /// <summary>
    /// Each winner bit is 1 &lt;&lt; id, so the multiplayer handler turns a set {0, 2} into 5. The
    /// GameServiceMgr helpers read the mask by TeamID for records and by GroupID for the local
    /// player. ResetData sets it back to 0.
    /// </summary>
    protected int _winner_team_mask = 0;

    /// <summary>
    /// Takes the winner mask from w, which must be a boxed int or the cast throws. It works out
    /// whether the local player's group won and then updates IsTeamWin on every record.
    /// </summary>
    [OnMessage("WM.GAME.RESULT")]
    private void OnMsgGameResult(object w, object l)
    {
        _winner_team_mask = (int)w;
        _is_win = GameServiceMgr.GetWinStatusFromMaskByGroupID(_winner_team_mask, Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID);
        Update_TeamWinStatus(new List<MatchResultData>(DictData.Values));
    }
    /// <summary>
    /// Builds the winner mask from a set of IDs in w, setting bit 1 &lt;&lt; id for each ID; any
    /// payload other than a HashSet&lt;int&gt; is ignored. It then updates the local win flag and
    /// every record, as the single-result handler does.
    /// </summary>
    [OnMessage("WM.GAME.MULTIPLAYER.RESULT")]
    private void OnMsgMultiplayerGameResult(object w, object l)
    {
        HashSet<int> temp_record = w as HashSet<int>;
        if (temp_record == null)
        {
            return;
        }

        _winner_team_mask = 0;
        foreach (var item in temp_record)
        {
            _winner_team_mask |= (1 << item);
        }
        _is_win = GameServiceMgr.GetWinStatusFromMaskByGroupID(_winner_team_mask, Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID);
        Update_TeamWinStatus(new List<MatchResultData>(DictData.Values));
    }

    /// <summary>
    /// Set by the start message; CoStart also proceeds when GameServiceMgr reports that the game
    /// has started.
    /// </summary>
    protected bool _gameStart = false;
    /// <summary>
    /// The local player's win, captured by the result messages and passed to
    /// InitButtonsEventListener.
    /// </summary>
    protected bool _is_win = false;
    [OnMessage("WM.GAME.START")]
    private void OnMsgGameStart(object w, object l)
    {
        _gameStart = true;
    }
    /// <summary>
    /// Starts a new round of collection. ResetData clears the records, the UI and the flags and
    /// stops coroutines; the container is hidden, and CoStart waits again for the next start.
    /// </summary>
    [OnMessage("WM.GAME.RESETSCENE")]
    private void OnMsgGameReset(object w, object l)
    {
        ResetData();
        OverallContainer.gameObject.SetActive(false);
        StopCoroutine("CoStart");
        StartCoroutine(CoStart());
    }
    /// <summary>
    /// Only a true request opens the results. The container is shown, the buttons are wired once
    /// with the local win flag, and Display runs over a snapshot of DictData.Values. False or
    /// non-bool payloads do nothing here.
    /// </summary>
    [OnMessage("WM_UI_MATCH_RESULT_TOGGLE_MATCH_RESULT")]
    private void OnMsgToggleMatchResult(object w, object l)
    {
        var request = w as bool?;
        if (request == null)
        {
            return;
        }

        if (request == true)
        {
            OverallContainer.gameObject.SetActive(true);
            InitButtonsEventListener(_is_win);
            Display(new List<MatchResultData>(DictData.Values));
        }
    }

    /// <summary>
    /// Creates the records. In single player, one record is made for the local player and marked as
    /// local. Otherwise each network player gets a record, and the local player's record is marked
    /// afterwards. Dictionary.Add throws if a group ID appears twice, including when InitData is
    /// called a second time before ResetData has cleared DictData.
    /// </summary>
    protected void InitData()
    {
        if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
        {
            MatchResultData data = new MatchResultData();
            data.PlayerName = Singleton<SWSNetworkManager>.shared.PlayerNickName;
            data.GroupID = Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID;
            data.TeamID = CurrentBaseT<TroopTeamMgr>.current._GetTeamByGroupID(data.GroupID);
            data.IsLocalPlayer = true;
            DictData.Add(data.GroupID, data);
            return;
        }

        foreach (var player in Singleton<SWSNetworkManager>.shared.AllPlayers)
        {
            int group_id = Singleton<SWSNetworkManager>.shared.GetPlayerGroupIDFromCustomProperties(player);
            // A player whose group ID reads -1 gets no record.
            if (group_id == -1)
            {
                continue;
            }
            MatchResultData data = new MatchResultData();
            data.PlayerName = player.NickName;
            data.GroupID = group_id;
            data.TeamID = CurrentBaseT<TroopTeamMgr>.current._GetTeamByGroupID(group_id);
            DictData.Add(group_id, data);
        }
        int local_group_id = Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID;
        // The local record is marked only if the local group ID is not -1 and a record exists for
        // it.
        if (local_group_id != -1 && DictData.TryGetValue(local_group_id, out var result))
        {
            result.IsLocalPlayer = true;
        }
    }
    /// <summary>
    /// Returns the component to its pre-match state. Spawned team containers are destroyed before
    /// the list that holds them is cleared. Button listeners are removed through
    /// ResetButtonEventListener, which also clears IsButtonInit. Dict_KeyPointDataBase is kept
    /// here, and CoStart rebuilds it.
    /// </summary>
    protected void ResetData()
    {
        // This also stops CoStart, which is why OnMsgGameReset starts it again afterwards.
        StopAllCoroutines();
        foreach (var item in ListTeamDataContainer)
        {
            Destroy(item.gameObject);
        }
        DictData.Clear();
        ListTeamDataContainer.Clear();
        DictTeamDataContainer.Clear();
        DictDataUnit.Clear();
        DictMarketGoodsPrice.Clear();
        ListRecordedGoodsListRef.Clear();
        ResetButtonEventListener();

        IsDisplayInit = false;
        IsCombatDisplayInit = false;
        IsManagementDisplayInit = false;
        _currentPageTag = PageTag.Combat;
        // The page buttons are made interactable again, because the next-page button is left
        // disabled while the management page is showing.
        BtnNextPage.interactable = true;
        BtnPreviousPage.interactable = true;
        _gameStart = false;
        _is_win = false;
        _winner_team_mask = 0;
    }

    /// <summary>
    /// Waits frame by frame until either the start message has arrived or GameServiceMgr reports
    /// that the game has started. It then builds the records and the key point table. Stat messages
    /// that arrive before this point find no records and are dropped.
    /// </summary>
    private IEnumerator CoStart()
    {
        while (_gameStart == false && CurrentBaseT<GameServiceMgr>.current.bGameStart == false)
        {
            yield return null;
        }
        InitData();
        // Rebuilt every time the wait finishes, replacing any earlier table.
        Dict_KeyPointDataBase = KeyPointDataBaseScriptObject.GenerateDictFromDataList();

        yield break;
    }
}
}
