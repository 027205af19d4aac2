/*
 * A panel background that locks input while enabled if hasLock is set, and on click broadcasts a
 * hero-selection change of -1 unless the ready flag is set.
 */
using UnityEngine;
using Mivador.UI;
using Mivador;
using HutongGames.PlayMaker;

public class UI_PanelBackground : PanelBaseView
{
    /// <summary>
    /// Static, so SetLock affects every instance at once.
    /// </summary>
    static bool _readyForBattle;

    void OnEnable()
    {
        if (hasLock)
        {
            Share<MessageCenter>.shared.SendMessage("WM_UI_LOCK_INPUT", gameObject.GetHashCode());
        }
    }
    void OnDisable()
    {
        if (hasLock)
        {
            Share<MessageCenter>.shared.SendMessage("WM_UI_UNLOCK_INPUT", gameObject.GetHashCode());
        }
    }

    public static void SetLock(bool l)
    {
        _readyForBattle = l;
    }
    public void OnButtonClick()
    {
        if (!_readyForBattle)
        {
            Share<MessageCenter>.shared.SendMessage("WM_UI_HERO_SELECTION_CHANGE", -1);
        }
    }
}
