/*
 * Counts down Duration seconds once the game has started, showing progress on TD and then
 * activating ActiveGo. CoStart runs on every enable and waits until WM.GAME.START arrives or
 * GameServiceMgr reports bGameStart. WM.GAME.END deactivates the object, which stops the coroutine
 * and hides both objects. WM.GAME.RESETSCENE clears _start and re-enables the object so a fresh
 * count begins.
 */
using System.Collections;
using System.Collections.Generic;
using Mivador;
using Mivador.UI;
using UnityEngine;

public class MainTowerCountDown : MonoBehaviour
{
    public float Duration = 300;

    float _timer;

    public GameObject ActiveGo;

    public TimerDisplay TD;


    bool _start;

    private void Awake()
    {
        MessageCenter.shared.Register(this, true);

        if (TD != null)
        {
            TD.gameObject.SetActive(false);
        }

    }

    private void OnDestroy()
    {
        MessageCenter.shared.UnRegister(this);
    }

    [OnMessage("WM.GAME.START")]
    void OnMsgGameStart(object w, object l)
    {
        _start = true;
    }

    [OnMessage("WM.GAME.END")]
    void OnMsgGameEnd(object w, object l)
    {
        gameObject.SetActive(false);
    }

    [OnMessage("WM.GAME.RESETSCENE")]
    void OnMsgGameReset(object w, object l)
    {
        _start = false;
        gameObject.SetActive(true);
    }
    protected void OnEnable()
    {
        StartCoroutine(CoStart());
    }
    protected void OnDisable()
    {
        if (null != TD)
        {
            TD.gameObject.SetActive(false);
        }
        if (null != ActiveGo)
        {
            ActiveGo.SetActive(false);
        }
    }
    IEnumerator CoStart()
    {
        // Reset on each enable, so re-enabling the object restarts the count from zero instead of
        // resuming it.
        _timer = 0;

        while (!_start && !GameServiceMgr.current.bGameStart)
        {
            yield return null;
        }
        _start = true;

        if (TD != null)
        {
            TD.gameObject.SetActive(true);
        }

        do {
            _timer += Time.deltaTime;

            if( TD != null)
            {
                // Fraction of the countdown elapsed: 150 of 300 seconds gives 0.5, and the last
                // frame can push it slightly past 1.
                TD.Percent = _timer / Duration;
            }

            yield return null;
        }while(_timer < Duration);

        if (TD != null)
        {
            TD.gameObject.SetActive(false);
        }

        if (ActiveGo != null)
        {
            ActiveGo.SetActive(true);
        }
    }
}
