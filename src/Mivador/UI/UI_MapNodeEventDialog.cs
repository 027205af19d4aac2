/*
 * Runs the dialog for a map-node event chain. The update-event-key message creates a
 * MapNodeEventProgress stored on the shared MapNodeMgr, loads that key's event collection and
 * shows its first event. UpdateDialog either hands the event to the AVG dialog or fills in the
 * text and builds option cells or a single battle button, and each choice goes through
 * OnSelectOption, which applies loot and waits for the loot reveal panel to close before showing
 * the next event. A null next event ends the chain in OnEndEvent, which fires the end condition
 * listeners, reports the result and clears the progress. Battle outcomes come back through
 * ResumeFromBattle, which restores the collection and continues with the win or lose selection.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mivador.Campaign;
using System.Collections;

namespace Mivador.UI
{
    public class UI_MapNodeEventDialog: MonoBehaviour, INodeEventOption
    {
        // external
        public GameObject GOPanelRoot;
        public GameObject GOOptionContainer;

        // inner stuff
        public Text TxtEventTitle;
        public Text TxtEventContent;
        public Image ImgEventThumbnail;

        // chosen event object
        private MapNodeEventItem _CurrentItem;
        public MapChesspiece CurrentChess;
        public MapNode CurrentNode;
        /// <summary>
        /// Holds the selections that passed their conditions, in display order; the option indices
        /// passed to OnSelectOption(int) point into this list.
        /// </summary>
        private List<MapNodeEventSelectionItem> CurrentActiveSelection;

        private MapNodeEventItemCollection _CurrentCollection;

        /// <summary>
        /// Set by ResumeFromBattle and read, then reset, by OnEndEvent, so only an event ended
        /// after a battle result can resume the round.
        /// </summary>
        private bool resumeRoundOnEndEvent = false;

        public GameObject PrefabOptionTemplate;
        /// <summary>
        /// Pool of option cells: InitOptions grows it as needed and hides any surplus cells instead
        /// of destroying them.
        /// </summary>
        public List<UI_MapNodeEventOptionItem> ListOptions;
        public Button BattleOption;

        /// <summary>
        /// Records the event ID in the progress so ResumeFromBattle can find the event again after
        /// a battle. resume true skips rebuilding the dialog, and a null item hides the panel and
        /// ends the whole event.
        /// </summary>
        public void SetCurrentItem(MapNodeEventItem item, bool resume = false)
        {
            _CurrentItem = item;
            if (Progress != null)
            {
                if (item != null)
                {
                    Progress.CurrentEventItemID = item.EventID;
                }
                else
                {
                    Progress.CurrentEventItemID = "";
                }
            }
            if (item != null)
            {
                MapNodeMgr.CurrentStatus = EnumCampaignStatus.Event;
            }
            if (GOPanelRoot != null)
            {
                GOPanelRoot.SetActive(item != null);
            }
            if (item != null)
            {
                if (!resume)
                {
                    UpdateDialog(item);
                }
            }
            else
            {
                OnEndEvent();
            }
        }
        #region accessors

        /// <summary>
        /// The setter also shows or hides the panel, so assigning null hides the dialog.
        /// </summary>
        private MapNodeEventItemCollection CurrentCollection
        {
            get
            {
                return _CurrentCollection;
            }
            set
            {
                _CurrentCollection = value;
                bool hide = (value == null);
                if (GOPanelRoot != null)
                {
                    GOPanelRoot.SetActive(!hide);
                }
            }
        }

        /// <summary>
        /// The progress lives on the shared MapNodeMgr rather than on this dialog, so setting it to
        /// null in OnEndEvent clears it there.
        /// </summary>
        private MapNodeEventProgress Progress
        {
            get
            {
                return Share<MapNodeMgr>.shared._CurrentEventProgress;
            }
            set
            {
                Share<MapNodeMgr>.shared._CurrentEventProgress = value;
            }
        }
        #endregion

        #region UnityClass

        private void Awake()
        {
            Share<MessageCenter>.shared.Register(this, true);

            if (GOPanelRoot == null)
            {
                GOPanelRoot = this.gameObject;
            }
            // The panel starts hidden until an event key message arrives.
            GOPanelRoot.SetActive(false);
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }
        #endregion

        #region class functions

        public void UpdateDialog(MapNodeEventItem eventItem)
        {
            // inspect what quest it belongs to... 
            MapNodeEventBattleItem targetBattle = CurrentCollection.ListBattles.Find(x => x.BattleID == eventItem.BattleID);

            // Listeners of type Event fire every time an event is shown, including events reached
            // again after a battle.
            foreach (var TargetCondition in CurrentCollection.ListConditions)
            {
                if (TargetCondition.ListenerType == MapNodeEventConditionListener.EnumListenerType.Event)
                {
                    TargetCondition.TargetCondition.SetCondition();
                }
            }

            if (eventItem.UseAVG)
            {
                // The leader of the loot receiver's chesspiece is handed to the AVG dialog; it
                // stays null when no chesspiece matches the receiver ID.
                var recp = MapNodeMgr.ChesspieceByKey(Progress.LootReceiverID);
                HeroSaveData hsd = null;
                if (recp != null)
                {
                    hsd = recp.ChessLeader();
                }
                GOPanelRoot.SetActive(false);
                // Runs when the AVG dialog finishes: it enters the battle if one was found,
                // otherwise it applies the event's OnDialogOver selection.
                System.Action cb = () => {
                    if (targetBattle != null)
                    {
                        OnEnterBattle(targetBattle);
                    }
                    else
                    {
                        OnSelectOption(eventItem.OnDialogOver);
                    }
                };
                UI_AVGDialog.current.Init(eventItem.AVGDialog, cb, hsd, null);
            }
            else
            {

                if (TxtEventTitle != null)
                {
                    TxtEventTitle.text = eventItem.EventTitle;
                }
                if (TxtEventContent != null)
                {
                    TxtEventContent.text = eventItem.MainDialogue;
                }
                if (ImgEventThumbnail != null)
                {
                    ImgEventThumbnail.sprite = eventItem.EventThumbnail.Spr;
                }
                if (targetBattle == null)
                {
                    InitOptions(eventItem.ListSelectionItem);
                }
                else
                {
                    // A battle event with an empty title starts combat at once; a titled one waits
                    // for the player to press the battle button.
                    if (string.IsNullOrEmpty(eventItem.EventTitle))
                    {
                        // straight forward
                        OnEnterBattle(targetBattle);
                    }
                    else
                    {
                        InitBattleOption(targetBattle);
                    }
                }
            }
        }

        /// <summary>
        /// Hides every option cell and rewires the battle button; RemoveAllListeners stops an
        /// earlier battle's handler from firing as well.
        /// </summary>
        public void InitBattleOption(MapNodeEventBattleItem battle)
        {
            // clear current option cells
            foreach (var opt in ListOptions)
            {
                opt.gameObject.SetActive(false);
            }
            if (BattleOption != null)
            {
                BattleOption.gameObject.SetActive(true);
                BattleOption.onClick.RemoveAllListeners();
                BattleOption.onClick.AddListener(
                    ()=>{
                        OnEnterBattle(battle);
                    }
                );
            }
        }

        public void InitOptions(List<MapNodeEventSelectionItem> SelectionList)
        {
            if (PrefabOptionTemplate == null)
            {
                return;
            }

            // inspect all selections if they can be selected (At least one can be selected)
            CurrentActiveSelection = new List<MapNodeEventSelectionItem>();
            // A selection is available when it has no conditions or when every one of its
            // conditions is satisfied; the first failed condition excludes it.
            foreach (var sel in SelectionList)
            {
                bool available = true;
                if (sel.ListSelectionCondition != null && sel.ListSelectionCondition.Count > 0)
                {
                    foreach (var condition in sel.ListSelectionCondition)
                    {
                        if (!condition.Satisfied)
                        {
                            available = false;
                            break;
                        }
                    }
                }
                if (available)
                {
                    CurrentActiveSelection.Add(sel);
                }
            }
            // generate enough option cell
            if (CurrentActiveSelection.Count > 0) {
                // Example: three available selections and two pooled cells instantiate one more
                // cell; with one available selection, cells 1 and 2 are hidden in the loop below.
                while (ListOptions.Count < CurrentActiveSelection.Count)
                {
                    GameObject go = GameObject.Instantiate(PrefabOptionTemplate, GOOptionContainer.transform);
                    UI_MapNodeEventOptionItem newOption = go.GetComponentInChildren<UI_MapNodeEventOptionItem>();
                    if (newOption != null)
                    {
                        ListOptions.Add(newOption);
                    }
                }
            }

            for (int i = 0; i < ListOptions.Count; i ++)
            {
                var op = ListOptions[i];
                op.gameObject.SetActive(i < CurrentActiveSelection.Count);
                if (i < CurrentActiveSelection.Count)
                {
                    // The flags combine: a Loot plus Conquer selection gets LOOT and CLOSE, and an
                    // Event selection whose target event names a battle also gets BATTLE.
                    int type = 0;
                    if ((CurrentActiveSelection[i].SelectionType & EnumNodeEventSelectionType.Event) > 0)
                    {
                        // not a loot -> append battle sword icon...
                        MapNodeEventItem targetEvent = CurrentCollection.ListEvents.Find(e => e.EventID == CurrentActiveSelection[i].OnSelectEventID);
                        if (targetEvent != null)
                        {
                            if(! string.IsNullOrEmpty(targetEvent.BattleID))
                            {
                                type |= (int)UI_MapNodeEventOptionItem.OptionType.BATTLE;
                            }
                        }
                    }
                    if ((CurrentActiveSelection[i].SelectionType & EnumNodeEventSelectionType.Loot) > 0)
                    {
                        type |= (int)UI_MapNodeEventOptionItem.OptionType.LOOT;
                    }
                    if ((CurrentActiveSelection[i].SelectionType & EnumNodeEventSelectionType.Conquer) > 0)
                    {
                        type |= (int)UI_MapNodeEventOptionItem.OptionType.CLOSE;
                    }
                    // The index i passed here is what comes back through OnSelectOption(int).
                    op.Init(this, i, CurrentActiveSelection[i].SelectionTitle, type);
                }
            }
            if (BattleOption != null)
            {
                BattleOption.gameObject.SetActive(false);
            }
        }

        public void OnSelectOption(int val)
        {
            // An index beyond the active selections ends the event; for example, with two active
            // selections index 2 calls SetCurrentItem(null).
            if(CurrentActiveSelection.Count > val)
            {
                var sel = CurrentActiveSelection[val];
                OnSelectOption(sel);
            }
            else
            {
                SetCurrentItem(null);
            }
        }

        /// <summary>
        /// A selection may carry several flags at once. Without the Event flag, targetEvent stays
        /// null, so the chain ends once the loot panel closes.
        /// </summary>
        public void OnSelectOption(MapNodeEventSelectionItem sel)
        {
            MapNodeEventItem targetEvent = null;
            MapNodeEventLoot targetLoot = null;
            if(sel == null)
            {
                return;
            }
            if ((sel.SelectionType & EnumNodeEventSelectionType.Event) > 0)
            {
                // search for the next event
                string nextEventID = sel.OnSelectEventID;
                targetEvent = CurrentCollection.ListEvents.Find(i => i.EventID == nextEventID);
            }
            if ((sel.SelectionType & EnumNodeEventSelectionType.Loot) > 0)
            {
                // calc loot
                string lootID = sel.OnSelectLootID;
                targetLoot = CurrentCollection.ListLoots.Find(i => i.LootID == lootID);
            }
            if ((sel.SelectionType & EnumNodeEventSelectionType.Conquer) > 0)
            {
                // Conquer marks the whole event as complete, which later selects the End_Conquer
                // listeners in OnEndEvent.
                Progress.CurrentEventComplete = true;
            }

            // apply changes...
            var recp = MapNodeMgr.ChesspieceByKey(Progress.LootReceiverID);
            if (targetLoot != null)
            {
                targetLoot.ApplyLootToChess(recp);
            }
            // close this dialog and show next
            CoroutineUtil.shared.StartCoroutine(CoSetCurrentItem(targetEvent), EnumLifeTime.LIFETIME_SCENE);
        }

        public IEnumerator CoSetCurrentItem(MapNodeEventItem targetEvent)
        {
            // The one-frame wait gives the loot reveal panel time to open before its closed state
            // is polled.
            yield return null;  // wait a frame (incase to collect "Loot Totally")
            while (!CurrentBaseT<UI_NodeMapLootReveal>.current.IsPanelClosed)
            {
                yield return null;
            }
            SetCurrentItem(targetEvent);
        }

        public void OnEnterBattle(MapNodeEventBattleItem battle)
        {
            if (Debug.isDebugBuild)
            {
                // In debug builds, holding R simulates a win and F a loss; the false second
                // argument skips the round resume and the transfer of unit and experience
                // statistics.
                if (Input.GetKey(KeyCode.R))
                {
                    ResumeFromBattle(true, false);
                    return;
                }
                if (Input.GetKey(KeyCode.F))
                {
                    ResumeFromBattle(false, false);
                    return;
                }
            }
            var recp = MapNodeMgr.ChesspieceByKey(Progress.LootReceiverID);
            List<MapChesspiece> battleRes = new List<MapChesspiece>();
            // The loot receiver's chesspiece is the only participant passed to the battle.
            battleRes.Add(recp);
            battle.Battle.LoadBattle(battleRes);
        }
        public void OnEndEvent()
        {
            if (CurrentCollection != null)
            {
                // changeflags
                foreach (var listener in CurrentCollection.ListConditions)
                {
                    // A completed event fires the End_Conquer listeners, and any other ending
                    // fires the End_Fail listeners.
                    if (listener.ListenerType == (Progress.CurrentEventComplete ? MapNodeEventConditionListener.EnumListenerType.End_Conquer : MapNodeEventConditionListener.EnumListenerType.End_Fail))
                    {
                        listener.TargetCondition.SetCondition();
                    }
                }
            }
            // apply changes to status
            MapNodeMgr.CurrentStatus = EnumCampaignStatus.Idle;
            // The result is reported before the progress is cleared, since the key and the
            // completion flag are read from it.
            MapNodeMgr.ApplyEventResult(Progress.EventKey, Progress.CurrentEventComplete);
            Progress = null;

            if (resumeRoundOnEndEvent)
            {
                Share<MapNodeMgr>.shared.ResumeRound(false);
            }
            resumeRoundOnEndEvent = false;
        }
        #endregion

        #region events
        [OnMessage("WM.NODEMAP.UPDATE.EVENT.KEY")]
        public void OnMsgUpdateEventKey(object w = null, object l = null)
        {
            // The first argument is the event key and the second the loot receiver's ID.
            string EventKey = w as string;
            string ReceiverID = l as string;
            Progress = new MapNodeEventProgress(EventKey);
            Progress.LootReceiverID = ReceiverID;

            var thisSet = MapNodeMgr.EventByKey(EventKey);
            CurrentCollection = thisSet;
            // An unknown key gives a null collection, which hides the panel and immediately ends
            // the event through SetCurrentItem(null).
            SetCurrentItem(thisSet == null ? null : thisSet.GetFirstEvent());
        }

        /// <summary>
        /// Event end on battle result
        /// </summary>
        [OnMessage("WM.NODEMAP.BATTLE.RESULT")]
        public void ResumeFromBattle(object w = null, object l = null)
        {
            // The first argument must be a boxed bool giving the win; the second gives whether to
            // resume the round and defaults to true when null.
            Progress.CurrentEventComplete = (bool)w;

            string currentEventID = Progress.CurrentEventItemID;
            if (l == null)
            {
                l = true;
            } 
            resumeRoundOnEndEvent = (bool)l;

            MapChesspiece chess = MapNodeMgr.ChesspieceByKey(Progress.LootReceiverID);
            if (chess != null && resumeRoundOnEndEvent)
            {
                // Units are capped by the save slot's statistic count; example: 10 chess units
                // against a statistic of 7 leaves 7.
                chess.ChessUnits = Mathf.Min(Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.StatisticUnitCount, chess.ChessUnits);

                // Each hero's battle statistic experience is added to its totals and reset to
                // zero, so it is counted only once.
                foreach (var h in chess.HeroList)
                {
                    HeroSaveData val = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListHeroes.Find(i => i.HeroID == h);
                    if (val == null) continue;
                    val.Experience += val.HeroStatisticExperience;
                    val.HeroStatisticExperience = 0;
                    val.UnitExperience += val.UnitStatisticExperience;
                    val.UnitStatisticExperience = 0;
                    val.UpdateData(true);
                }
            }

            // The collection is looked up again by key, and the event is found by the ID
            // SetCurrentItem saved before the battle.
            CurrentCollection = MapNodeMgr.EventByKey(Progress.EventKey);
            var targetEvent = CurrentCollection.ListEvents.Find(e => e.EventID == currentEventID);

            // resume true keeps the dialog from being rebuilt, since the win or lose selection
            // below decides what comes next.
            SetCurrentItem(targetEvent, true);
            GOPanelRoot.SetActive(false);
            OnSelectOption(((bool)w) ? targetEvent.OnBattleWin : targetEvent.OnBattleLose);
        }
        #endregion
    }
}
