/*
 * Manages the tavern's list of hireable mercenary candidates: it builds one candidate UI item per
 * entry in the current save slot's tavern hero list, tracks which item is selected, and broadcasts
 * selections through MessageCenter. The MVC connector calls OnMVCReady once the view is linked;
 * that clears any spawned items, caches the save slot and closes the panel. RefreshTavernHeroList
 * then re-indexes existing items and spawns missing ones. Selection arrives by message or from the
 * W/S and arrow keys through a coroutine. OnEnable and OnDisable add and remove an escape-key
 * action that closes the panel, and loading a slot rebuilds every item.
 */
using System.Collections;
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;
using Mivador.Unit;
using Mivador;
using Mivador.UI;

public class UI_MercenaryTavernModel : MonoBehaviour, IMVCCallback
{
    //MVC View
    [MVCMember]
    private UI_MercenaryTavernView _view;

    [HideInInspector]
    public const string MercenaryTavernPanelEscapePrefix = "MercenaryTavernPanel";

    //init flag
    private bool init = false;
    /// <summary>
    /// Becomes true only at the end of OnMVCReady, after old candidate items are destroyed and the
    /// save slot is cached.
    /// </summary>
    public bool Init => init;



    /// <summary>
    /// candidates
    /// </summary>
    private List<UI_Panel_MercenaryCandidate> Candidates = new List<UI_Panel_MercenaryCandidate>();

    //reference
    private UI_Scene_HeroConfigure hero_configure;
    /// <summary>
    /// Found among the parents in OnMVCReady; its HeroProperties object is shown on each selection
    /// and hidden in OnDisable.
    /// </summary>
    private UI_Scene_Mercenary_Configure mercenary_configure;

    /// <summary>
    /// selected candidate
    /// </summary>
    private GameSaveSlot CurrentSlot;
    /// <summary>
    /// Set to null by a deselect until ReselectCheck restores it one frame later; SelectedHero
    /// reads through it directly, so it needs a selected candidate.
    /// </summary>
    public UI_Panel_MercenaryCandidate SelectedCandidate;
    public HeroSaveData SelectedHero {get => SelectedCandidate.HeroData; }

    #region Debug Test Settings
    [SerializeField]
    private bool enable_debug = false;
    [SerializeField]
    private bool use_test_data = false;
    [SerializeField]
    private HeroKeys.HeroType test_troop_type;
    [SerializeField]
    private int test_troop_level;
    #endregion


    void IMVCCallback.OnMVCReady()
    {
        /// <summary>
        /// get all candidate mercenary data
        /// </summary>
        hero_configure = GetComponentInParent<UI_Scene_HeroConfigure>();
        mercenary_configure = GetComponentInParent<UI_Scene_Mercenary_Configure>();

        /// <summary>
        /// create mercenary candidate ui
        /// </summary>
        for (int i = 0, count = _view.t_CandidateSpawn.childCount; i < count; i++)
        {
            // Destroy is deferred to the end of the frame, so the child count and indices stay
            // stable while this loop runs.
            GameObject.Destroy(_view.t_CandidateSpawn.GetChild(i).gameObject);
        }
        Candidates.Clear();

        // Cached here and replaced in OnLoadSlot; every tavern list read and edit in this class
        // goes through this reference.
        CurrentSlot = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot;

        init = true;

        // The panel starts closed; OnEnable fills and selects the list when it is opened.
        _view.ClosePanel();
    }

    /// <summary>
    /// spawn a new candidate for rent
    /// </summary>
    /// <param name="candidate_index">the order at tavern</param>
    protected void SpawnCandidate(int candidate_index, string candidate_troop_key = "", int candidate_level = 0)
    {
        // Callers pass Candidates.Count as the index, and the item is appended before Initialize,
        // so its list position always equals the index it receives.
        UI_Panel_MercenaryCandidate new_candidate = Instantiate(_view.PrefabCandidateMercenary, _view.t_CandidateSpawn).GetComponent<UI_Panel_MercenaryCandidate>();
        new_candidate.gameObject.SetActive(true);
        Candidates.Add(new_candidate);
        new_candidate.Initialize(candidate_index, candidate_troop_key, candidate_level, _view.TavernToggleGroup);
        new_candidate.UpdateCandidate();
        new_candidate.UpdateDifficultyUI(_view.ShowDifficulty);
    }

    /// <summary>
    /// spawn new mercenary candidate (should only call by MercenaryBtnsEffect)
    /// </summary>
    /// <param name="hero_troop_key">assign candidate type</param>
    /// <param name="hero_level">assign candidate level</param>
    public void SpawnNewHero(string hero_troop_key = "", int hero_level = 0)
    {
        //use random generated mercenary
        if (Candidates == null || Candidates.Count < _view.MaxHeroInTavern)
        {
            // While below MaxHeroInTavern, the new candidate simply takes the next free index.
            SpawnCandidate(Candidates.Count, hero_troop_key, hero_level);
            return;
        }

        //Replace Candidate
        CurrentSlot.ListTavernHeroes.RemoveAt(0);
        // Once the tavern is full, the oldest entry at index 0 is dropped from the slot's tavern
        // list, its hired flag and the UI list. With a cap of 3 and indices 0, 1 and 2, the new
        // candidate is spawned at index 2 after the removal.
        CurrentSlot.HiredStatus.RemoveAt(0);
        UI_Panel_MercenaryCandidate reused_old_candidate = Candidates[0];
        Candidates.RemoveAt(0);
        // The removed item is destroyed rather than kept.
        GameObject.Destroy(reused_old_candidate.gameObject);
        SpawnCandidate(Candidates.Count, hero_troop_key, hero_level);
        // Re-numbers the remaining items so the shifted ones take indices 0 and 1 and redraw from
        // the slot data.
        RefreshTavernHeroList();
    }

    /// <summary>
    /// this will fire when hero been hired or user has changed slot
    /// </summary>
    public void RefreshTavernHeroList()
    {
        if (CurrentSlot == null || CurrentSlot.ListTavernHeroes == null)
            return;

        // Walks the slot's tavern list, not the UI list: existing items get their index reset and
        // redraw, and extra entries get new items; UI items beyond the slot list's length are left
        // as they are.
        for (int i = 0; i < CurrentSlot.ListTavernHeroes.Count; i++)
        {
            if (i < Candidates.Count)
            {
                Candidates[i].Index = i;
                Candidates[i].UpdateCandidate();
            }
            else
            {
                //spawn new candidate
                SpawnCandidate(i);
            }
        }

        int  max_hero = CurrentBaseT<MercenaryLevelMgr>.current.MaxHeroCount;
        var heroCount = CurrentSlot == null || CurrentSlot.ListHeroes == null ? 0 : CurrentSlot.ListHeroes.Count;
        // Shows the hired hero count against the cap after a localized label, for example "label
        // 2/4".
        _view.RemainHeroSelectionText.text = $"{LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "Challenge_SquadNumber")} {heroCount}/{max_hero}";
    }


    /// <summary>
    /// Refresh the candidate mercenary panel
    /// </summary>
    [OnMessage("WM_UI_REFRESH_TAVERN_LIST")]
    public void OnRefresh(object w = null, object l = null)
    {
        // w carries an optional boxed int index; null or any other type gives a plain refresh with
        // no reselection.
        var target_select_index = w as int?;

        //no selection to restore
        if (target_select_index == null)
        {
            RefreshTavernHeroList();
            return;
        }

        int current_select_index = target_select_index.Value;
        RefreshTavernHeroList();
        // Broadcasts the remembered index after the refresh so the selection is restored on the
        // rebuilt items.
        Share<MessageCenter>.shared.SendMessage("WM_UI_MERCENARY_TAVERN_HERO_SELECT", current_select_index);
    }

    [OnMessage("WM_UI_LOAD_SLOT")]
    public void OnLoadSlot(object w = null, object l = null)
    {
        // Remembered so that the panel's visibility before the rebuild is restored at the end.
        var old_active = gameObject.activeSelf;
        gameObject.SetActive(true);

        for (int i = 0, count = _view.t_CandidateSpawn.childCount; i < count; i++)
        {
            GameObject.Destroy(_view.t_CandidateSpawn.GetChild(i).gameObject);
        }
        // Cleared after the destroy calls so that RefreshTavernHeroList spawns a fresh item for
        // every tavern entry.
        Candidates.Clear();

        // Switches to the newly loaded slot before rebuilding the items from its tavern list.
        CurrentSlot = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot;
        RefreshTavernHeroList();
        gameObject.SetActive(old_active);
    }

    //select candidate
    [OnMessage("WM_UI_MERCENARY_TAVERN_HERO_SELECT")]
    public void OnSelectedCandidate(object w = null, object l = null)
    {
        // w is the index and l an optional focus flag; both are read with as, so values of another
        // type become null.
        var select_index = w as int?;
        var is_focus_candidate = l as bool?;

        if (select_index != null)
        {
            // Ignored while the panel is hidden, which leaves SelectedCandidate unchanged.
            if (!gameObject.activeInHierarchy) return;
            SelectedCandidate = Candidates[select_index ?? 0];
            // Turning the toggle on lets its ToggleGroup switch the other candidates off.
            SelectedCandidate.CandidateToggle.isOn = true;
            if (is_focus_candidate != null && (bool)is_focus_candidate)
            {
                // Only one focus animation runs at a time; a new request stops the previous one
                // before starting its own.
                if (current_focus_candidate != null)
                    StopCoroutine(current_focus_candidate);

                current_focus_candidate = CoFocusCandidate();
                StartCoroutine(current_focus_candidate);
            }

            mercenary_configure.HeroProperties.gameObject.SetActive(true);
            // Broadcasts the selected hero's save data so other panels can show it.
            Share<MessageCenter>.shared.SendMessage("WM_UI_HERO_SELECTION_CHANGE_FROM_TAVERN", SelectedHero);
        }
    }

    [OnMessage("WM_UI_MERCENARY_TAVERN_HERO_DESELECT")]
    public void OnDeselectedCandidate(object w = null, object l = null)
    {
        var select_index = w as int?;
        if (select_index != null)
        {
            // The coroutine captures the candidate before its first yield. The selection is then
            // cleared; if nothing selects another candidate within the frame, the same item is
            // reselected without firing its toggle callback.
            StartCoroutine(ReselectCheck((int)select_index));
            SelectedCandidate = null;
        }
    }

    protected IEnumerator ReselectCheck(int reselect_index)
    {
        // Captured before the yield, so it refers to the item at that index when the deselect
        // happened.
        var reselect_candidate = Candidates[reselect_index];

        yield return null;

        if (SelectedCandidate == null)
        {
            SelectedCandidate = reselect_candidate;
            SelectedCandidate.CandidateToggle.SetIsOnWithoutNotify(true);
        }
    }

    protected IEnumerator current_focus_candidate = null;
    protected IEnumerator CoFocusCandidate(UI_Panel_MercenaryCandidate candidate = null)
    {
        UI_Panel_MercenaryCandidate target_candidate;
        if (candidate == null)
            target_candidate = SelectedCandidate;
        else
            target_candidate = candidate;

        // Target y is the negated sum of the viewport's and the item's local y, while x keeps the
        // content's current x, so only the vertical scroll changes. Example: a viewport y of 0 and
        // an item y of -300 give a content y of 300.
        var scroll_root = _view.TavernScrollRect.viewport.localPosition;
        var target_reolve = target_candidate.GetComponent<RectTransform>().localPosition;

        var target_pose = new Vector2(-(scroll_root.x + target_reolve.x), -(scroll_root.y + target_reolve.y));
        target_pose = new Vector2(_view.TavernScrollRect.content.localPosition.x, target_pose.y);
        float time = 0.5f;
        float time_counter = 0f;
        while (time_counter < time)
        {
            // Lerping from the current position with a factor that grows toward 1 moves the
            // content a larger share each frame. The assignment after the loop snaps it to the
            // exact target.
            _view.TavernScrollRect.content.localPosition = Vector3.Lerp(_view.TavernScrollRect.content.localPosition, target_pose, time_counter / time);
            time_counter += Time.deltaTime;
            yield return null;
        }

        _view.TavernScrollRect.content.localPosition = target_pose;
    }

    void Awake()
    {
        // Registered in Awake rather than OnEnable so that slot loads still rebuild the list while
        // the panel is inactive; OnDestroy removes it.
        Share<MessageCenter>.shared.Register("WM_UI_LOAD_SLOT", OnLoadSlot);
    }


    protected void OnEnable()
    {
        // Escape action under a fixed key: it broadcasts close-all and blur-off, removes itself
        // and closes the panel.
        MapEditEscapeController.current?.RegisterAction(() =>
        {
            Share<MessageCenter>.shared.SendMessage("WM_UI_MERCENARY_PANEL_CLOSE_ALL");
            Share<MessageCenter>.shared.SendMessage("WM_UI_SWITCH_BLUR_EFFECT", false);
            MapEditEscapeController.current.UnregisterAction(MercenaryTavernPanelEscapePrefix);
            _view.ClosePanel();
        }, MercenaryTavernPanelEscapePrefix);

        RefreshTavernHeroList();

        //force cache 1st candidate
        if (Candidates != null && Candidates.Count > 0)
        {
            // Selects the first candidate each time the panel opens, so SelectedCandidate is set
            // before the navigation coroutine reads it.
            Candidates[0].CandidateToggle.isOn = true;
            Candidates[0].OnSelected();
        }

        StartCoroutine(SelectCandidateNavigate());
    }

    protected void OnDisable()
    {
        MapEditEscapeController.current?.UnregisterAction(MercenaryTavernPanelEscapePrefix);
        mercenary_configure.HeroProperties.gameObject.SetActive(false);
        // Stops the navigation, focus and reselect coroutines; OnEnable restarts navigation on the
        // next opening.
        StopAllCoroutines();
    }

    /// <summary>
    /// Key repeat: a new direction moves at once and sets the counter to 0.2 s. Holding the same
    /// direction counts down and moves again once the counter drops below zero, so holding W moves
    /// up immediately and then about every 0.2 s. Releasing the keys resets the counter.
    /// </summary>
    protected IEnumerator SelectCandidateNavigate()
    {
        float interval = 0.2f;
        float interval_counter = 0;

        float input_dir = 0f;
        float last_input_value = 0f;
        while (true)
        {
            input_dir = 0f;
            if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
            {
                input_dir = 1;
            }

            if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
            {
                // S is checked after W, so holding both counts as down.
                input_dir = -1;
            }

            if (input_dir == 0)
            {
                interval_counter = 0;
                last_input_value = input_dir;
                yield return null;
            }
            else
            {
                if(input_dir == last_input_value)
                {
                    // The first repeat waits until the counter falls below zero, and the counter
                    // starts from the interval on a new press.
                    if(interval_counter >= 0)
                    {
                        interval_counter -= Time.deltaTime;
                        yield return null;
                        continue;
                    }
                    else
                    {
                        interval_counter = interval;
                    }
                }
                else
                {
                    interval_counter = interval;
                }

                int new_select = SelectedCandidate.Index;
                if (input_dir > 0)
                {
                    // Up lowers the index, clamped at 0; down raises it, clamped at the last
                    // candidate.
                    new_select = Mathf.Max(0, SelectedCandidate.Index - 1);
                }
                else if (input_dir < 0)
                {
                    new_select = Mathf.Min(SelectedCandidate.Index + 1, Candidates.Count - 1);
                }

                last_input_value = input_dir;

                // At either end the clamped index equals the current one, so no reselection
                // happens.
                if (new_select != SelectedCandidate.Index)
                {
                    // Called directly with the focus flag set, so the scroll view follows the
                    // keyboard selection.
                    OnSelectedCandidate(new_select, true);
                }

                yield return null;
            }
        }
    }

    void OnDestroy()
    {
        Share<MessageCenter>.shared.UnRegister("WM_UI_LOAD_SLOT", OnLoadSlot);
    }


    /// <summary>
    /// With enable_debug set, keypad plus spawns a candidate from the configured test type and
    /// level, or with an empty key and level 0.
    /// </summary>
    void Update()
    {
        //Debug function, should be disable when out
        if (Input.GetKeyDown(KeyCode.KeypadPlus) && enable_debug)
        {
            if (use_test_data)
            {
                SpawnNewHero(HeroKeys.GetKeyByType(test_troop_type), test_troop_level);
            }
            else
            {
                //use randomize source
                SpawnNewHero("", 0);
            }
        }
    }
}
