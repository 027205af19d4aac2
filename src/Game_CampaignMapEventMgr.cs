/*
 * Hosts the single event UI on screen: LoadEvent replaces it with the event's template under this
 * transform and locks input, and UnloadEvent destroys it and unlocks, both keyed by this object's
 * hash code.
 */
using UnityEngine;
using Mivador;

public class Game_CampaignMapEventMgr : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; if several managers exist, the last one to wake is used.
    /// </summary>
    public static Game_CampaignMapEventMgr instance;
    public GameObject PlayerObj;
    Transform canvas;
    GameObject currentEvent;
    void Awake()
    {
        instance = this;
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    int defaultDialogIdx = 0;
    public void LoadEvent(Game_CampaignMapEventBase Event, bool back = false)
    {
        // Unloading first keeps each lock message matched by one unlock before the next lock.
        UnloadEvent();
        if (Event != null)
        {
            //如果不，说明这个不是goback回溯操作，而是因为当前事件cond不满足的而向前跳一下
            if (!back)
            {
                // Back loads keep the page the event was on; fresh loads start at page 0.
                Event.currentDialogueIndex = defaultDialogIdx;
            }

            currentEvent = Instantiate(Event.UITemplate, transform);
            currentEvent.GetComponent<Game_CampaignMapEventLoader>().SetEvent(Event);
            
            Share<MessageCenter>.shared.SendMessage("WM_UI_LOCK_INPUT", gameObject.GetHashCode());
        }
    }

    public string getCurrentEventName()
    {
        // Needs an event on screen; currentEvent is null otherwise.
        return currentEvent.GetComponent<Game_CampaignMapEventLoader>().DataEvent.EventName;
    }

    public void UnloadEvent()
    {
        if (currentEvent != null)
        {
            Share<MessageCenter>.shared.SendMessage("WM_UI_UNLOCK_INPUT", gameObject.GetHashCode());
            Destroy(currentEvent);
        }
        currentEvent = null;
    }
}
