/*
 * Defines a campaign-map event asset made of dialogue pages, each listing which selections it
 * offers, plus conditions that gate the event and responses applied when a selection is chosen.
 * OnTriggered checks conditions against the current save slot, records the trigger and asks
 * Game_CampaignMapEventMgr to show the event's UI. OnSelected applies the chosen selection's
 * rewards, then goes back to the previous event, closes the event, chains to another event, or
 * switches to another page of this one. currentDialogueIndex is shared state read by the
 * Illustration, DialogueText and Selections getters, so it must stay within ListDialogues.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador;
using System;

[CreateAssetMenu(fileName = "New CampaignMapEvent", menuName = "_Test/CampaignMap/Basic event")]
public class Game_CampaignMapEventBase : ScriptableObject
{
    // Title of the data in quest
    public string DataName = "默认名称";
    // Prefabs that loaded once triggered
    public GameObject UITemplate;

    // Index of currently showing dialogue, reset 0 when triggered.
    [HideInInspector]
    public int currentDialogueIndex = 0;

    // previous event, in order to become a back-able event.
    [NonSerialized]
    public Game_CampaignMapEventBase previousEvent;

    // conditions that must be fulfilled to trigger this event.
    public List<Condition> ListConditions;

    // events that can be triggered after this event is on display.
    public List<Selection> ListSelections;

    // dialogues list that changes view when switch dialogues.
    public string DataTitle;
    public List<DataDialogue> ListDialogues;

    [Serializable]
    // Condition is the prerequisite that prevent it from being trigger.
    public class Condition
    {
        public enum Source { Days, Hours, Coins, Gears, UnitCount, Supply, TriggeredTimes, EventTriggeredTimes }
        public enum Compare { GreaterThan, Equal, LessThan }
        public Source source;
        public Compare compare;
        /// <summary>
        /// One static value for all conditions: Checklist sets it before evaluating, and
        /// TriggeredTimes conditions read it as the button id.
        /// </summary>
        public static int ID;
        /// <summary>
        /// Reads one value from the current save slot according to source, then compares it with
        /// val; an unhandled source leaves the value at 0.
        /// </summary>
        private bool Satisfied
        {
            get
            {
                float currentValue = 0.0f;
                switch (source)
                {
                    case Source.Days:
                        currentValue = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.Days;
                        break;
                    case Source.Hours:
                        currentValue = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.Hours;
                        break;
                    case Source.Coins:
                        currentValue = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.Coins;
                        break;
                    case Source.Gears:
                        currentValue = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.Gears;
                        break;
                    case Source.UnitCount:
                        currentValue = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.UnitCount;
                        break;
                    case Source.Supply:
                        currentValue = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.Supply;
                        break;
                    case Source.TriggeredTimes:
                        currentValue = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.EventStatus.GetEventStatus(null, ID);
                        break;
                    case Source.EventTriggeredTimes:
                        currentValue = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.EventStatus.GetEventStatus(null, -1);
                        break;
                    default:
                        break;
                }
                switch (compare)
                {
                    case Compare.GreaterThan:
                        return currentValue > val;
                    case Compare.Equal:
                        // Equal floors first, so 2.7 hours counts as equal to val 2, while
                        // GreaterThan and LessThan compare the unfloored value.
                        return Mathf.FloorToInt(currentValue) == val;
                    case Compare.LessThan:
                        return currentValue < val;
                    default:
                        return false;
                }
            }
        }
        public int val;
        /// <summary>
        /// A null or empty list counts as satisfied. The &amp;&amp; short-circuits, so once one
        /// condition fails the remaining Satisfied getters are not read.
        /// </summary>
        public static bool Checklist(List<Condition> list, int buttonID = -1)
        {
            ID = buttonID;
            bool allSatisfied = true;
            if (list != null)
            {
                foreach (Condition con in list)
                {
                    allSatisfied = allSatisfied && con.Satisfied;
                }
            }
            return allSatisfied;
        }
    }

    // Selection defines next event.
    [Serializable]
    public class Selection
    {
        [Serializable]
        public class Respond
        {
            public int Exp;
            public int Flag;
            public int Coins;
            public int Units;
            public int Gears;
            public int Supply;
        }
        public List<EventListItem> ListEvents;
        public string Title;
        public GameObject ButtonObj;
        public List<Respond> ListResponds;
        public List<Condition> ListConditions;
        private int randomEventID;
        [Serializable]
        public class EventListItem
        {
            public Game_CampaignMapEventBase Event;
            /// <summary>
            /// Dialogue page to show after this choice; OnSelected treats -1 as going back and -99
            /// as closing the event.
            /// </summary>
            public int DialogueIndex;
            /// <summary>
            /// Relative weight among ListEvents, not a fraction that must sum to one.
            /// </summary>
            public float probability;
        }
        /// <summary>
        /// Weighted random pick into ListEvents. With weights 1 and 3 (total 4) and a roll of 0.5,
        /// the running value is 2, then 1 after the first item (not below 0, index 1), then -2
        /// after the second, so index 1 is chosen.
        /// </summary>
        public void generateRandomEventID()
        {
            if (ListEvents == null
                || ListEvents.Count == 0)
            {
                return;
            }
            float totalProbability = 0;
            foreach (var Item in ListEvents)
            {
                totalProbability += Item.probability;
            }
            // Reset before the zero-total check, so all-zero weights always pick the first item.
            randomEventID = 0;
            if (Mathf.Approximately(totalProbability, 0))
            {
                return;
            }

            float probabilityToChoose = UnityEngine.Random.value * totalProbability;
            foreach (var Item in ListEvents)
            {
                probabilityToChoose -= Item.probability;
                if (probabilityToChoose < 0)
                {
                    break;
                }
                randomEventID++;
            }

            // A roll of exactly 1.0 can leave nothing below zero; with weights 1 and 3 the value
            // ends at 0 and the index reaches 2, so it is pulled back to the last item.
            if (randomEventID >= ListEvents.Count)
            {
                randomEventID--;
            }
        }

        /// <summary>
        /// Returns the item from the most recent pick and does not roll again, so it follows
        /// whatever DialogueIndex last chose; the setter does nothing.
        /// </summary>
        public virtual Game_CampaignMapEventBase Event
        {
            get
            {
                return ListEvents[randomEventID].Event;
            }
            set
            {
            }
        }
        /// <summary>
        /// Each read rolls a new pick, which also decides what Event returns afterwards; OnSelected
        /// reads this before Event for that reason. An empty list gives -99, which closes the
        /// event.
        /// </summary>
        public virtual int DialogueIndex
        {
            get
            {
                if (ListEvents == null
                    || ListEvents.Count == 0)
                {
                    return -99;
                }
                generateRandomEventID();
                return ListEvents[randomEventID].DialogueIndex;
            }
        }
        //supposed to be use for debug, but is also helpful for connecting eventtrigger.
        public string EventName
        {
            get
            {
                if (Event == null)
                {
                    return "NULL";
                }
                else
                {
                    return Event.EventName;
                }
            }
            set
            {
            }
        }
    }
    // Dialogues defines everything about title and content.
    [Serializable]
    public class DataDialogue
    {
        [TextArea]
        public string text;
        public Sprite DataIllustration;
        public List<int> SelectionList;
    }
    /// <summary>
    /// Returns DataName; assignments are ignored.
    /// </summary>
    public virtual string EventName
    {
        get
        {
            return DataName;
        }
        set
        {
        }
    }
    public virtual Sprite Illustration
    {
        get
        {
            return ListDialogues[currentDialogueIndex].DataIllustration;
        }
        set
        {
        }
    }
    public virtual string Title { get { return DataTitle; } set { DataTitle = value; } }
    public virtual string DialogueText
    {
        get
        {
            return ListDialogues[currentDialogueIndex].text;
        }
        set
        {
        }
    }
    public virtual string EventType
    {
        get
        {
            return "BasicEvent";
        }
    }
    public List<int> Selections
    {
        get
        {
            return ListDialogues[currentDialogueIndex].SelectionList;
        }
        set
        {
        }
    }


    /// <summary>
    /// With back set, conditions are not rechecked, the trigger is not recorded and previousEvent
    /// stays as it was, and LoadEvent keeps the current page. Otherwise failed conditions restore
    /// pE as the current event and reload it with back = true so its page is kept; with pE null
    /// that load only unloads the shown event.
    /// </summary>
    public virtual void OnTriggered(Game_CampaignMapEventBase pE = null, bool back = false)
    {
        Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.EventStatus.CurrentEvent = this;
        //因为goback是消耗的代码，我们无法倒退和跳过经济的减免，所以加了一层判断来判断当前是否已经经过了检查。
        if (back)
        {
            //nothings here.
        }
        else
        {
            previousEvent = pE;
            if (!Condition.Checklist(ListConditions))
            {
                Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.EventStatus.CurrentEvent = pE;
                Game_CampaignMapEventMgr.instance.LoadEvent(pE, true);
                return;
            }
            // Records this trigger in the save slot's event status only after the conditions have
            // passed.
            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.EventStatus.UdpdateEventStatus(this);
        }

        Game_CampaignMapEventMgr.instance.LoadEvent(this, back);

    }

    //该函数会返回：本方法是（与预想的一样）正常的事件链（真）/非预期的异常行为（假）
    public virtual bool OnSelected(int ButtonID)
    {
        Debug.Log(Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.EventStatus.GetEventStatus(this, ButtonID));
        ApplyRespond(ListSelections[ButtonID].ListResponds);
        Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.EventStatus.UdpdateEventStatus(this, ButtonID);
        int back = ListSelections[ButtonID].DialogueIndex;
        if (back == -1)
        {
            if (previousEvent != null)
            {
                // Re-shows the previous event in back mode, passing this event as pE.
                previousEvent.OnTriggered(this, true);
                return false;
            }
            else
            {
                // With nowhere to go back to, a back request closes the event like -99.
                back = -99;
            }
        }
        if (back == -99)
        {
            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.EventStatus.CurrentEvent = null;
            Game_CampaignMapEventMgr.instance.UnloadEvent();
            return false;
        }
        // A target whose name equals this event's name is treated as this event, so only the page
        // changes below.
        if (ListSelections[ButtonID].Event != null && ListSelections[ButtonID].EventName != EventName)
        {
            ListSelections[ButtonID].Event.OnTriggered(this);
            return false;
        }
        currentDialogueIndex = back;
        return true;
    }
    /// <summary>
    /// Adds only Coins and Units from every response, then clamps UnitCount once; for example with
    /// 8 units, a maximum of 10 and responses of +2 and +3, it becomes 13 and is clamped to 10.
    /// </summary>
    public void ApplyRespond(List<Selection.Respond> ListRes)
    {
        var CurrentSlot = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot;
        foreach (var respond in ListRes)
        {
            CurrentSlot.Coins += respond.Coins;
            CurrentSlot.UnitCount += respond.Units;
        }
        if (CurrentSlot.UnitCount > CurrentSlot.MaxUnitCount)
        {
            CurrentSlot.UnitCount = CurrentSlot.MaxUnitCount;
        }
    }

}
