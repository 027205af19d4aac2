/*
 * Decides whether the player wins or loses by listening for MessageCenter messages and polling
 * troop state in a coroutine. Awake registers this object so the OnMessage-tagged handlers receive
 * messages, and OnDestroy unregisters it. "WM.GAME.START" starts CoCheck; castle-destroyed and
 * game-end messages only set flags, which CoCheck reads on each frame. "WM.GAME.RESETSCENE" clears
 * both flags and stops the coroutine, so a later start message begins a fresh check.
 */
using Mivador;
using Mivador.Unit;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameSuccessFailure : MonoBehaviour
{
    bool _castleDestroyed;
    bool _gameEnd;

    void Awake()
    {
        MessageCenter.shared.Register(this);
    }

    void OnDestroy()
    {
        MessageCenter.shared.UnRegister(this);
    }

    [OnMessage("WM.GAME.START")]
    void OnMsgStart(object w, object l)
    {
        StartCoroutine(CoCheck());
    }

    [OnMessage("WM.CASTLE.DESTROYED")]
    void OnMsgFortressDestroyed(object w, object l)
    {
        _castleDestroyed = true;
    }

    [OnMessage("WM.GAME.END")]
    void OnMsgGameEnd(object w, object l)
    {
        _gameEnd = true;
    }
    [OnMessage("WM.GAME.RESETSCENE")]
    void OnMsgGameReset(object w, object l)
    {
        // _castleDestroyed is cleared here, so it does not carry over a reset.
        _castleDestroyed = false;
        _gameEnd = false;
        StopAllCoroutines();
        
    }
    /// <summary>
    /// Each loop pass checks for a loss first, then the castle damage pass, and then a win; each
    /// outcome sends "WM.GAME.END" before the result message and ends the coroutine.
    /// </summary>
    System.Collections.IEnumerator CoCheck()
    {
        yield return new WaitForSeconds(1.0f);

        // The timer is never reset inside the loop, so after 30 seconds a single frame without
        // local troops is enough to lose.
        float timerTmp = 0;
        while (true)
        {
            var bNoAllianceTroop = true;
            foreach (var t in TroopMgr.shared.AllTroops)
            {
                if (TroopMgr.shared.IsLocalTroop(t))
                {
                    bNoAllianceTroop = false;
                }
            }
            
            // The 30 seconds are counted from the end of the one-second opening wait, not from the
            // last time a local troop existed.
            timerTmp += Time.deltaTime;

            if (!_gameEnd && bNoAllianceTroop && timerTmp > 30.0f)
            {
                MessageCenter.shared.SendMessage("WM.GAME.END");
                MessageCenter.shared.SendMessage("WM.PLAYER.LOSE.GAME");
                Debug.LogError("!!!!!!Player Lost The Game !!!!!!");
                yield break;
            }

            // If reading TroopMgr.shared.TroopSelected throws, the catch sets Time.timeScale back
            // to 1.
            try
            {
                _ = TroopMgr.shared.TroopSelected == null;
            }
            catch
            {
                Time.timeScale = 1;
            }

            if (_castleDestroyed)
            {

                try
                {
                    // Any exception thrown during this damage pass is swallowed by the empty
                    // catch, and the win check below still runs.
                    List<TroopUnit> allMonsters = TroopUnitMgr.shared.NearestUnits(transform.position, 7.3f, new Vector2(-10, 10), true, TroopUnitMgr.DetectTypeEnum.Cylinder, TroopUnit.TroopUnitTypeEnum.UNITS);
                    bool IsThreatens = false;
                    for (int i = allMonsters.Count - 1; i >= 0; i--)
                    {
                        var unit = allMonsters[i];
                        if (unit == null)
                            continue;
                        if (unit.IsUnitAlive)
                        {
                            if (unit.GroupID != 0)
                            {
                                var Position = GameUtility.HorizonOffset(unit.transform.position, Vector3.zero);
                                // A squared offset of 16 or less means that the HorizonOffset
                                // result for this unit, measured against the world origin, has a
                                // length of at most 4.
                                if (Position.sqrMagnitude <= 16f)
                                {
                                    unit.TakeDamage(10000);
                                    continue;
                                }
                            }

                            // A group 1 unit that was not killed by the check above stops the
                            // scan.
                            if (unit.GroupID == 1)
                            {
                                IsThreatens = true;
                                break;
                            }
                        }
                    }
                }
                catch { }

                // The one-second wait means a win is declared about a second after the castle flag
                // is seen, once nearby units have been damaged.
                yield return new WaitForSeconds(1.0f);
            }

            if (!_gameEnd && _castleDestroyed)
            {
                MessageCenter.shared.SendMessage("WM.GAME.END");
                MessageCenter.shared.SendMessage("WM.PLAYER.WIN.GAME");
                Debug.LogError("!!!!!!Player Won The Game !!!!!!");
                yield break;
            }
            yield return null;
        }
    }
}
