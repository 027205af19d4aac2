/*
 * Opens a gate's door when message-center events arrive and closes it again after Duration
 * seconds. The component registers for messages while it is enabled. A wall-break message counts
 * only when WallBreak is set. An enemy-enter message counts when its area is empty or is in
 * ListArea. Both handlers start the same coroutine, which wakes the listed troops and drives the
 * Animator and the parent gate unit's IsDoorOpen state.
 */
using Mivador;
using Mivador.Unit;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class InnerGate : MonoBehaviour
{
    public bool WallBreak;
    public float Duration = 60;
    public List<string> ListArea = new List<string>();
    private bool _flag;

    public List<Troop> ListActivateTroop = new List<Troop>();

    void OnEnable()
    {
        MessageCenter.shared.Register(this, true);
    }

    void OnDisable()
    {
        MessageCenter.shared.UnRegister(this, false);
    }

    [OnMessage("WM.WALL.BREAK")]
    void OnMsg2(object w, object l)
    {
        if (!WallBreak)
            return;
        StartCoroutine(CoOpenDoor());
    }

    [OnMessage("WM.ENEMY.ENTER")]
    void OnMsg(object w, object l)
    {
        var area = l as string;
        // A null or empty area passes this check, so an enemy-enter message with no area opens
        // every gate.
        if (!string.IsNullOrEmpty(area) && !ListArea.Contains(area))
            return;
        StartCoroutine(CoOpenDoor());
    }

    IEnumerator CoOpenDoor()
    {
        // _flag is set on the first run and never cleared, so later messages do nothing, even
        // after the door has closed.
        if (_flag)
        {
            yield break;
        }
        _flag = true;

        foreach (var t in ListActivateTroop)
        {
            if (t == null) continue;
            t.Init();
            // Each troop is given its current position as its destination, so it is woken without
            // being sent anywhere.
            t.SetDestination(t.transform.position, false, true, default(Vector3Int), false, false, true);
        }

        TroopUnitBuildingGate gate = GetComponentInParent<TroopUnitBuildingGate>();
        // A dead gate unit still lets the troops above wake, but the door animation and its open
        // state are left alone.
        if (gate != null && !gate.IsUnitAlive)
        {
            yield break;
        }

        var anim = GetComponent<Animator>();
        // Both triggers are reset first so that a stale trigger still queued on the Animator
        // cannot fire after the new one.
        anim.ResetTrigger("OpenDoor");
        anim.ResetTrigger("CloseDoor");
        anim.SetTrigger("OpenDoor");

        if (gate != null)
        {
            gate.IsDoorOpen = true;
        }

        // WaitForSeconds uses scaled game time, so with the default of 60 the door closes one game
        // minute after it opens.
        yield return new WaitForSeconds(Duration);
        anim.ResetTrigger("OpenDoor");
        anim.ResetTrigger("CloseDoor");
        anim.SetTrigger("CloseDoor");

        if (gate != null)
        {
            gate.IsDoorOpen = false;
        }
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


}
