/*
 * On every WM.GAME.RESETSCENE, waits DelayDuration real-time seconds, or one frame when it is zero
 * or negative, then reactivates each non-null entry of ControlObjects. Objects hidden by
 * BattleSceneDisableAfterGameStart can be listed here to bring them back.
 */
using Mivador;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleSceneEnableAfterGameReset : MonoBehaviour
{
    public float DelayDuration;

    public List<GameObject> ControlObjects = new List<GameObject>();
    void Awake()
    {
        MessageCenter.shared.Register(this, true);
    }
    private void OnDestroy()
    {
        MessageCenter.shared.UnRegister(this);
    }

    [OnMessage("WM.GAME.RESETSCENE")]
    void OnMsgGameReset(object w, object l)
    {
        // There is no guard, so each reset message starts its own coroutine.
        StartCoroutine(CoEnable());
    }
    IEnumerator CoEnable()
    {
        if (DelayDuration > 0)
        {
            yield return new WaitForSecondsRealtime(DelayDuration);
        }
        else
        {
            yield return null;
        }
        if (ControlObjects != null && ControlObjects.Count > 0)
        {
            for (int i = 0; i < ControlObjects.Count; i++)
            {
                if( ControlObjects[i] != null)
                {
                    ControlObjects[i].SetActive(true);
                }
            }
        }
    }

}
