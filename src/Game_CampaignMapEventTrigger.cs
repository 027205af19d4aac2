/*
 * Fires its event once when the player object enters a sector around this object: within radius
 * and within angle of the facing direction. entered latches after firing and resets only when the
 * player leaves the sector, which also clears the save slot's current event if it is this one.
 * When the save slot already names this event as current, the trigger counts as entered and does
 * not fire again.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using Mivador;

public class Game_CampaignMapEventTrigger : MonoBehaviour
{
    [Title("事件Prefab")]
    public Game_CampaignMapEventBase MapEvent;

    [Title("触发条件")]
    public float radius = 1f;
    public float angle = Mathf.PI;
    public Vector3 facing = Vector3.forward;
    public bool entered = false; // flag to only trigger once
    public GameObject trigger;
    float sqrRadius;
    // Start is called before the first frame update
    void Start()
    {
        // Squared radius is cached once, so changing radius after Start has no effect.
        sqrRadius = radius * radius;
        facing = facing.normalized;
        // Requires Game_CampaignMapEventMgr to have run Awake before this Start.
        trigger = Game_CampaignMapEventMgr.instance.PlayerObj;
    }

    // Update is called once per frame
    void Update()
    {
        CheckTriggered();
    }

    void CheckTriggered()
    {
        //在触发事件中message history退回后，重新激活该事件
        if (Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.EventStatus.CurrentEvent == MapEvent)
        {
            entered = true;
        }
        if ((trigger.transform.position - transform.position).sqrMagnitude > sqrRadius)
        {
            if (Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.EventStatus.CurrentEvent == MapEvent)
            {
                Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.EventStatus.CurrentEvent = null;
            }
            entered = false;
            return;
        }

        // Compares the direction to the player with facing against cos(angle); the default PI
        // gives -1, so every direction passes, while PI/4 limits the sector to 45 degrees either
        // side of facing.
        if (
        Vector3.Dot((trigger.transform.position - transform.position).normalized, facing) // 计算角度
        < Mathf.Cos(angle))
        {
            if (Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.EventStatus.CurrentEvent == MapEvent)
            {
                Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.EventStatus.CurrentEvent = null;
            }
            entered = false;
            return;
        }
        if (!entered)
        // if has already met the condition, and has not been activated.
        // MonoBehavior的变量是存在于内存中的，每次读档时都会初始化。
        {
            entered = true;
            if (MapEvent != null)
            {
                // Triggered with no previous event, so going back from it closes the event.
                MapEvent.OnTriggered(null);
            }
            Debug.Log("event triggered.");
        }
    }
}
